/// <summary>
/// Holds per-tier broadcaster parameters and looks them up for organizations and popularity gains.
/// BroadcasterParam bundles one tier's two-language label and its numbers. BroadcasterData keeps
/// one row per tier in a static array indexed by the Broadcaster value cast to int, so the rows
/// must stay in that enum's order. Get_BroadCasterMp reads an organization's broadcaster from the
/// current progress data and returns that row's Installation_Point. Get_AddPopularityPercent picks
/// from two parallel five-entry percent arrays that use the same index.
/// </summary>
public class BroadcasterParam
{
	public string[]	label;
	public int		Installation_Point;
	public int		audience_up;		//視聴者数増加率	地域 +1%/地方 +2%/全国 +3%/衛星 +4%
	public Rank		wrestler_popularity;//この階級以上で選手人気上昇	地域 +0.1%/地方 +0.2%/全国 +0.4%/衛星 +0.5%
	public int		wrestler_popularity_up;//選手人気上昇率
	public Rank		org_popularity;		//この階級以上で団体人気上昇	地域 +0.25%/地方 +0.5%/全国 +0.75%/衛星 +0.75%
	public int		org_popularity_up;	//団体人気上昇率
	public int		Necessary_point;	//入場料にかかる最低MP	
	public int		Necessary_people;	//興行をこなすのに必要な人数

	public BroadcasterParam(string label_J, string label_E, int Installation_Point, int audience_up, Rank wrestler_popularity, int wrestler_popularity_up, Rank org_popularity, int org_popularity_up, int Necessary_point, int Necessary_people)
	{
		// label[0] holds the Japanese text and label[1] the English text, in the order the
		// constructor receives them.
		label				= new string[2];
		label[0]			= label_J;
		label[1]			= label_E;
		this.Installation_Point	= Installation_Point;
		this.audience_up	= audience_up;
		this.wrestler_popularity = wrestler_popularity;
		this.org_popularity	= org_popularity;
		this.Necessary_point	= Necessary_point;
		this.Necessary_people	= Necessary_people;
	}
}

public class BroadcasterData
{
	/// <summary>
	/// Returns audience exactly as passed; country is not read.
	/// </summary>
	public static int Get_Audience(int audience, FP_Country country)
	{
		return audience;
	}

	public const float AUDIENCE_PERCENT		= 0.05f;

	public const float WRESTLER_POPULARITY	= 0.1f;
	public const float ORG_POPULARITY		= 0.25f;

	/// <summary>
	/// Rows run None, Local, Regional, National, Satellite, so each array index must equal the
	/// matching Broadcaster value.
	/// </summary>
	static BroadcasterParam[] param	= {
		new BroadcasterParam("無し","None" ,0,		0,Rank.D,0,Rank.D,0,0,0),
		new BroadcasterParam("地域","Local",150,	1,Rank.D,1,Rank.D,1,0,4),
		new BroadcasterParam("地方","Regional",500,	2,Rank.D,2,Rank.C,2,3000,6),
		new BroadcasterParam("全国","National",1500,3,Rank.C,3,Rank.B,3,15000,10),
		new BroadcasterParam("衛星","Satellite",3000,4,Rank.B,4,Rank.A,3,30000,14)
	};

	public static int Get_BroadCasterMp(int org_id)
	{
		FP_ProgressData current		= FP_ProgressData.GetCurrent();
		int bc						= (int)current.orgList[org_id].broadcaster;
		return param[bc].Installation_Point;
	}

	static float[] org_percent		= {
											0f,
											0.25f,
											0.5f,
											0.75f,
											0.75f
										}; 

	static float[] wrestler_percent	= {
											0f,
											0.1f,
											0.2f,
											0.4f,
											0.5f
										};

	/// <summary>
	/// Returns 0 for a show outside the home country unless the broadcaster is Satellite. Otherwise
	/// flg true selects the organization rate and false the wrestler rate. Example: National, index
	/// 3, at home gives 0.75 with flg true and 0.4 with flg false.
	/// </summary>
	public static float Get_AddPopularityPercent(FP_Country home, Broadcaster broadcaster, FP_Country country, bool flg)
	{
		if(broadcaster != Broadcaster.Satellite && home != country){
			return 0f;
		}

		if(flg){
			return org_percent[(int)broadcaster];
		}
		return wrestler_percent[(int)broadcaster];
	}

	public static BroadcasterParam GetBroadcasterParam(Broadcaster bc)
	{
		return param[(int)bc];
	}
}
