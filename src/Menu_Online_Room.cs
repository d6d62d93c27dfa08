using System;
using Steamworks;

/// <summary>
/// One online room as the room list, the search and the create window see it: the lobby's
/// settings (Network.SetLobbyData writes them, SteamGameClient reads them back into a Lobby) and
/// its Steam lobby id. The Compare* methods order the room list by one column each.
/// </summary>
public class Menu_Online_Room
{
	public enum MaxPlayer
	{
		Two,
		Three,
		Four,
	}

	public enum VS
	{
		CPU,
		Human,
	}

	public enum PlayStyle
	{
		ProWres,
		Cement,
	}

	public enum PlayMode
	{
		Single,
		Tag,
		Royal,
	}

	/// <summary>In MatchType order.</summary>
	public enum MatchSingle
	{
		Normal,
		Cage,
		Barbed,
		Land,
		SWA,
		Gruesome,
		Rule_S1,
	}

	/// <summary>In GlobalParam.BattleRule_BR order.</summary>
	public enum MatchRoyal
	{
		Normal,
		FirsWin,
		Endless,
		OverRope,
		Time,
	}

	public enum Skill
	{
		Rookie,
		Experienced,
		Veteran,
		HallofFamer,
		Unlimited,
	}

	public enum Point
	{
		Unlimited,
		TwoEightZero,
		OneEightZero,
	}

	public enum LanQuality
	{
		Unlimited,
		Two,
		Three,
		Four,
	}

	public int			id;
	public bool			key;
	public string		password;
	public string		name;
	public MaxPlayer	allPlayer;
	public int			player;
	public VS			vs;
	public PlayStyle	style;
	public PlayMode		mode;
	public MatchSingle	match1;
	public MatchRoyal	match2;
	public Skill		skill;
	public Point		point;
	public LanQuality	lanQuality;
	public int			lan;
	public CSteamID		SteamIDLobby = CSteamID.Nil;

	/// <summary>
	/// allPlayer is the room's size in players (2 to 4, as the lobby's PLAYER_NUM holds it);
	/// player is how many are in; the other settings are their enums' values.
	/// </summary>
	public Menu_Online_Room(int id, bool lock_, string password, string name, int allPlayer, int player, int vs, int style, int mode, int match1, int match2, int skill, int point, int lanQuality, int lan)
	{
		this.id = id;
		this.key = lock_;
		this.password = password;
		this.name = name;
		switch (allPlayer)
		{
			case 3:
				this.allPlayer = MaxPlayer.Three;
				break;
			case 4:
				this.allPlayer = MaxPlayer.Four;
				break;
			default:
				this.allPlayer = MaxPlayer.Two;
				break;
		}
		this.player = player;
		this.vs = (VS)vs;
		this.style = (PlayStyle)style;
		this.mode = (PlayMode)mode;
		this.match1 = (MatchSingle)match1;
		this.match2 = (MatchRoyal)match2;
		this.skill = (Skill)skill;
		this.point = (Point)point;
		this.lanQuality = (LanQuality)lanQuality;
		this.lan = lan;
	}

	public void Set_SteamID(CSteamID steamIDLobby)
	{
		SteamIDLobby = steamIDLobby;
	}

	// The match column shows match1 for single and tag rooms, match2 for battle royals.
	private int MatchValue()
	{
		return (mode == PlayMode.Royal) ? (int)match2 : (int)match1;
	}

	// The skill/point column shows the point limit for CPU rooms, the skill limit for human ones.
	private int SkillPointValue()
	{
		return (vs == VS.CPU) ? (int)point : (int)skill;
	}

	public static int CompareKeyAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.key.CompareTo(b.key);
	}

	public static int CompareKeyDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareKeyAsc(b, a);
	}

	public static int CompareNameAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return string.Compare(a.name, b.name, StringComparison.Ordinal);
	}

	public static int CompareNameDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareNameAsc(b, a);
	}

	public static int CompareNumAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		int result = a.player.CompareTo(b.player);
		return (result != 0) ? result : a.allPlayer.CompareTo(b.allPlayer);
	}

	public static int CompareNumDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareNumAsc(b, a);
	}

	public static int CompareVsAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.vs.CompareTo(b.vs);
	}

	public static int CompareVsDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareVsAsc(b, a);
	}

	public static int CompareStyleAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.style.CompareTo(b.style);
	}

	public static int CompareStyleDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareStyleAsc(b, a);
	}

	public static int CompareModeAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.mode.CompareTo(b.mode);
	}

	public static int CompareModeDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareModeAsc(b, a);
	}

	public static int CompareMatchAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		int result = a.mode.CompareTo(b.mode);
		return (result != 0) ? result : a.MatchValue().CompareTo(b.MatchValue());
	}

	public static int CompareMatchDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareMatchAsc(b, a);
	}

	public static int CompareSkillPointAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		int result = a.vs.CompareTo(b.vs);
		return (result != 0) ? result : a.SkillPointValue().CompareTo(b.SkillPointValue());
	}

	public static int CompareSkillPointDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareSkillPointAsc(b, a);
	}

	public static int CompareConnectAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.lanQuality.CompareTo(b.lanQuality);
	}

	public static int CompareConnectDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareConnectAsc(b, a);
	}

	public static int CompareLineAsc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return a.lan.CompareTo(b.lan);
	}

	public static int CompareLineDesc(Menu_Online_Room a, Menu_Online_Room b)
	{
		return CompareLineAsc(b, a);
	}
}
