using System;

/// <summary>
/// Lobby chat message "MRDY": a player is ready for the match.
/// </summary>
[Serializable]
public class Send_MatchReadyData
{
	public string	type;
	public int		player_no;
	public int		slot_no;
}
