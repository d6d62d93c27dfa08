using System;

/// <summary>
/// Lobby chat message "RESP": a member's send time and connection quality, from which the host
/// rates each member's line.
/// </summary>
[Serializable]
public class Send_NetWorkRespose
{
	public string	type;
	public int		slot_no;
	public float	start_time;
	public int		lan_quality;
	public string	user_name;
}
