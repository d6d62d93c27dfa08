using System;

/// <summary>
/// Lobby chat message "INFO": the host's view of the room (name, members, wrestlers, settings,
/// rules) that every member copies into its Lobby. "type" stays the first field, as
/// SteamGameClient reads the message type from the start of the JSON.
/// </summary>
[Serializable]
public class Send_RoomInfomation
{
	public string	type;
	public bool		flg_IsHost;
	public int		lobby_no;
	public string	RoomName;
	public string	Password;
	public int[]	RoomNo = new int[4];
	public int[]	Lan = new int[4];
	public int[]	Wrestler_No = new int[4];
	public int[]	Wrestler_Slot = new int[4];
	public int[]	Wrestler_Combination = new int[4];
	public bool		LockRoom;
	public int		player;
	public int		num_player;
	public int		VS;
	public int		PlayStyle;
	public int		Mode;
	public int		Skill;
	public int		EditPoint;
	public int		Connection;
	public int		Player;
	public int		MatchSingle;
	public int		MatchRoyal;
	public int[]	Rule = new int[32];
	public int		RandomSeed;
	public int		MatchSpeed;
}
