using System;

/// <summary>
/// Lobby chat message "GEST", with no payload.
/// </summary>
[Serializable]
public class Send_Guest
{
	public string	type;
}
