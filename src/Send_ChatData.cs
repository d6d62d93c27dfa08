using System;

/// <summary>
/// Lobby chat message "CHAT": a line of room chat.
/// </summary>
[Serializable]
public class Send_ChatData
{
	public string	type;
	public string	user_name;
	public int		lobby_no;
	public string	message;
}
