using System.IO;
using UnityEngine;

/// <summary>
/// Tables of story-mode training: the menus of each training type and their icons, what a menu
/// raises (experience per parameter) and costs, the experience each parameter level needs, and the
/// critical / special skills that experience buys. The numbers are read from DataBase/StoryTraining*
/// (GetTrainingEffect, GetTrainingParamExp, GetTrainingSkillExp); a parameter index is the index of
/// StoryWork.ScpData.m_exp.
/// </summary>
public class StoryTrainingData
{
	/// <summary>
	/// Training type, the cursor of the training menu (Scene_StoryTraining).
	/// </summary>
	public enum Type
	{
		Unknown = -1,
		Power,
		Agility,
		Mental,
		Stamina,
		Technique,
	}

	/// <summary>
	/// Training menus, five of strength, three each of agility, mental and stamina, five of technique.
	/// </summary>
	public enum Menu
	{
		Unknown = -1,
		Bridge,
		PikePushup,
		HinduSquat,
		RopePullUp,
		BenchPress,
		Shadowboxing,
		SideToSideHops,
		HeavyRopeWork,
		AsceticMeditation,
		ActingLesson,
		SportsMedicineLesson,
		Running,
		JumpRope,
		CircuitTraining,
		SparringStrikes,
		SparringGrapple,
		SubmissionMoves,
		UkemiTraining,
		Sandbag,
		Num,
	}

	/// <summary>
	/// Parameters 0 to 14 (skills); 15 to 26 are the attack parameters and 27 to 38 the defence
	/// parameters (WrestlerParam.atkParam / defParam).
	/// </summary>
	public enum Param
	{
		None = -1,
		FinishingTilted,
		SpecialSkill,
		HpRecovery,
		HpRecoveryBleeding,
		BpRecovery,
		BpRecoveryBleeding,
		SpRecovery,
		SpRecoveryBleeding,
		DefNeck,
		DefArm,
		DefWaist,
		DefLeg,
		WalkSpeed,
		CornerUpSpeed,
		UpDownSpeed,
	}

	/// <summary>
	/// Kind of a rank-up row of the training result (StoryTrainingExecItem).
	/// </summary>
	public enum RankupInfoType
	{
		Skill,
		Etc,
		Defence,
	}

	const string CSVPath = "DataBase/";
	const int PARAM_NUM = 39;
	const int ATK_TOP = 15;
	const int DEF_TOP = 27;
	const int LEVEL_COLUMN = 12;
	const int CRITICAL_NUM = 6;
	const int SPECIAL_NUM = 22;
	const int NEED_SKILL_NUM = 3;

	/// <summary>Menu of each icon of a type; the icons fill a 2 x 3 grid row by row.</summary>
	public static readonly Menu[,] m_TrainingIconMenu = {
		{ Menu.Bridge, Menu.PikePushup, Menu.HinduSquat, Menu.RopePullUp, Menu.BenchPress, Menu.Unknown },
		{ Menu.Shadowboxing, Menu.SideToSideHops, Menu.HeavyRopeWork, Menu.Unknown, Menu.Unknown, Menu.Unknown },
		{ Menu.AsceticMeditation, Menu.ActingLesson, Menu.SportsMedicineLesson, Menu.Unknown, Menu.Unknown, Menu.Unknown },
		{ Menu.Running, Menu.JumpRope, Menu.CircuitTraining, Menu.Unknown, Menu.Unknown, Menu.Unknown },
		{ Menu.SparringStrikes, Menu.SparringGrapple, Menu.SubmissionMoves, Menu.UkemiTraining, Menu.Sandbag, Menu.Unknown },
	};

	/// <summary>Icon at [type, row, column], -1 where the grid cell is empty.</summary>
	public static readonly int[,,] m_TrainingIconTable = {
		{ { 0, 1 }, { 2, 3 }, { 4, -1 } },
		{ { 0, 1 }, { 2, -1 }, { -1, -1 } },
		{ { 0, 1 }, { 2, -1 }, { -1, -1 } },
		{ { 0, 1 }, { 2, -1 }, { -1, -1 } },
		{ { 0, 1 }, { 2, 3 }, { 4, -1 } },
	};

	/// <summary>Icon texture of each menu; its animation frames add "_NN".</summary>
	public static readonly string[] m_IconFileName = MakeNames("training_icon_", (int)Menu.Num);

	/// <summary>Updates each of the 24 icon animation frames stays on.</summary>
	public static readonly int[,] m_IconAnim = MakeIconAnim();

	/// <summary>Frame the icon animation returns to after the last one.</summary>
	public static readonly int[] m_IconAnimLoop = new int[(int)Menu.Num];

	public static readonly string[] m_CriticalFileName = MakeNames("skill_critical_", CRITICAL_NUM);
	public static readonly string[] m_SpecialSkillFileName = MakeNames("skill_special_", SPECIAL_NUM);

	/// <summary>Skill of each row of the skill list: [0, row] criticals (the first three rows of each 11-row column), [1, row] special skills, [2, row] none (the Exit button), -1 for none.</summary>
	public static readonly int[,] m_SkillTable = MakeSkillTable();

	/// <summary>Training points a menu costs.</summary>
	public static int[] m_MenuCost = new int[(int)Menu.Num];

	/// <summary>Experience a menu adds to each parameter.</summary>
	public static int[,] m_Param = new int[(int)Menu.Num, PARAM_NUM];

	/// <summary>Experience each level of a parameter starts at; a level out of reach holds int.MaxValue.</summary>
	public static int[,] m_ParamExp = new int[PARAM_NUM, LEVEL_COLUMN];

	public static int[] m_ParamMaxLevel = new int[PARAM_NUM];

	/// <summary>Experience (parameter 0) a critical type costs.</summary>
	public static int[] m_CriticalExp = new int[CRITICAL_NUM];

	/// <summary>Experience (parameter 1) a special skill costs; one learned through other skills costs none.</summary>
	public static int[] m_SpecialSkillExp = new int[SPECIAL_NUM];

	/// <summary>Special skills a special skill needs, -1 for none.</summary>
	public static int[,] m_NeedSkill = MakeNeedSkill();

	static readonly string[][,] RankupSkillText = {
		new string[,] { { "遅い", "Slow" }, { "普通", "Medium" }, { "早い", "Fast" } },
		new string[,] { { "下手", "Below" }, { "普通", "Normal" }, { "上手い", "Good" } },
		new string[,] { { "弱い", "Poor" }, { "普通", "Medium" }, { "強い", "Strong" } },
		new string[,] { { "低い", "Low" }, { "普通", "Normal" }, { "高い", "High" } },
		new string[,] { { "遅い", "Slow" }, { "やや遅い", "Medium Slow" }, { "普通", "Medium" }, { "やや速い", "Medium Fast" }, { "速い", "Fast" } },
		new string[,] { { "上れない", "Disable" }, { "上れる", "Enable" }, { "駆け上がり", "Run" } },
	};

	/// <summary>Row of RankupSkillText for parameters 0 to 14, -1 where the rank is shown as a number.</summary>
	static readonly int[] RankupSkillTextRow = { -1, -1, 0, 0, 1, 1, 2, 2, 3, 3, 3, 3, 4, 5, 4 };

	static string[] MakeNames(string head, int num)
	{
		string[] names = new string[num];
		for (int i = 0; i < num; i++) {
			names[i] = head + i.ToString("00");
		}
		return names;
	}

	static int[,] MakeIconAnim()
	{
		int[,] anim = new int[(int)Menu.Num, 24];
		for (int m = 0; m < (int)Menu.Num; m++) {
			for (int f = 0; f < 24; f++) {
				anim[m, f] = 2;
			}
		}
		return anim;
	}

	static int[,] MakeSkillTable()
	{
		int[,] table = new int[3, SPECIAL_NUM];
		for (int i = 0; i < SPECIAL_NUM; i++) {
			table[0, i] = i % 11 < 3 ? i / 11 * 3 + i % 11 : -1;
			table[1, i] = i;
			table[2, i] = -1;
		}
		return table;
	}

	static int[,] MakeNeedSkill()
	{
		int[,] need = new int[SPECIAL_NUM, NEED_SKILL_NUM];
		for (int i = 0; i < SPECIAL_NUM; i++) {
			for (int j = 0; j < NEED_SKILL_NUM; j++) {
				need[i, j] = -1;
			}
		}
		return need;
	}

	static string[][] ReadTable(string name)
	{
		TextAsset textAsset = Resources.Load(CSVPath + name) as TextAsset;
		StringReader reader = new StringReader(textAsset.text);
		// 一行目は説明行
		reader.ReadLine();
		var rows = new System.Collections.Generic.List<string[]>();
		string line;
		while ((line = reader.ReadLine()) != null) {
			string[] cells = line.Split(',');
			if (cells[0] == "end") {
				break;
			}
			rows.Add(cells);
		}
		Resources.UnloadAsset(textAsset);
		return rows.ToArray();
	}

	/// <summary>
	/// StoryTrainingEffect: menu, cost, then the experience it adds to parameters 0 to 38.
	/// </summary>
	public static void GetTrainingEffect()
	{
		string[][] rows = ReadTable("StoryTrainingEffect");
		for (int m = 0; m < (int)Menu.Num; m++) {
			m_MenuCost[m] = int.Parse(rows[m][1]);
			for (int p = 0; p < PARAM_NUM; p++) {
				m_Param[m, p] = int.Parse(rows[m][2 + p]);
			}
		}
	}

	/// <summary>
	/// StoryTrainingParamExp: parameter, max level, then the experience levels 0 to 11 start at
	/// ("-" for a level out of reach).
	/// </summary>
	public static void GetTrainingParamExp()
	{
		string[][] rows = ReadTable("StoryTrainingParamExp");
		for (int p = 0; p < PARAM_NUM; p++) {
			m_ParamMaxLevel[p] = int.Parse(rows[p][1]);
			for (int l = 0; l < LEVEL_COLUMN; l++) {
				string cell = rows[p][2 + l];
				m_ParamExp[p, l] = cell == "-" ? int.MaxValue : int.Parse(cell);
			}
		}
	}

	/// <summary>
	/// StoryTrainingSkillExp: kind (critical / special), skill number, experience, then up to three
	/// special skills it needs (empty for none).
	/// </summary>
	public static void GetTrainingSkillExp()
	{
		string[][] rows = ReadTable("StoryTrainingSkillExp");
		m_NeedSkill = MakeNeedSkill();
		foreach (string[] row in rows) {
			int no = int.Parse(row[1]);
			int exp = int.Parse(row[2]);
			if (row[0] == "critical") {
				m_CriticalExp[no] = exp;
				continue;
			}
			m_SpecialSkillExp[no] = exp;
			for (int i = 0; i < NEED_SKILL_NUM; i++) {
				if (!string.IsNullOrEmpty(row[3 + i])) {
					m_NeedSkill[no, i] = int.Parse(row[3 + i]);
				}
			}
		}
	}

	/// <summary>
	/// Number of skill parameters (0 to 14) the menu raises.
	/// </summary>
	public static int GetMenuSkillCount(Menu menu)
	{
		int count = 0;
		for (int p = 0; p < ATK_TOP; p++) {
			if (m_Param[(int)menu, p] != 0) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Number of attack and defence parameters (15 to 38) the menu raises.
	/// </summary>
	public static int GetMenuParamCount(Menu menu)
	{
		int count = 0;
		for (int p = ATK_TOP; p < PARAM_NUM; p++) {
			if (m_Param[(int)menu, p] != 0) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The index-th parameter the menu raises, skills first; None past the last one.
	/// </summary>
	public static Param GetMenuParamIndex(Menu menu, int index)
	{
		for (int p = 0; p < PARAM_NUM; p++) {
			if (m_Param[(int)menu, p] == 0) {
				continue;
			}
			if (index == 0) {
				return (Param)p;
			}
			index--;
		}
		return Param.None;
	}

	public static RankupInfoType GetRankupInfoType(Menu menu, int index)
	{
		int p = (int)GetMenuParamIndex(menu, index);
		if (p >= DEF_TOP) {
			return RankupInfoType.Defence;
		}
		if (p >= ATK_TOP) {
			return RankupInfoType.Etc;
		}
		return RankupInfoType.Skill;
	}

	/// <summary>
	/// The story wrestler's current level of a parameter.
	/// </summary>
	public static int GetLevelFromIndex(Param param)
	{
		EditWrestlerData pc = SaveData.story_data.m_pc;
		StoryWrestlerGrowthInfo growth = pc.storyWrestlerGrowthInfo;
		int p = (int)param;
		if (p >= DEF_TOP) {
			return pc.wrestlerParam.defParam[p - DEF_TOP];
		}
		if (p >= ATK_TOP) {
			return pc.wrestlerParam.atkParam[p - ATK_TOP];
		}
		switch (param) {
		case Param.HpRecovery:			return growth.hpRecovery;
		case Param.HpRecoveryBleeding:	return growth.hpRecovery_Bleeding;
		case Param.BpRecovery:			return growth.bpRecovery;
		case Param.BpRecoveryBleeding:	return growth.bpRecovery_Bleeding;
		case Param.SpRecovery:			return growth.spRecovery;
		case Param.SpRecoveryBleeding:	return growth.spRecovery_Bleeding;
		case Param.DefNeck:				return growth.defNeck;
		case Param.DefArm:				return growth.defArm;
		case Param.DefWaist:			return growth.defWaist;
		case Param.DefLeg:				return growth.defLeg;
		case Param.WalkSpeed:			return growth.walkSpeed;
		case Param.CornerUpSpeed:		return (int)growth.cornerPostActType;
		case Param.UpDownSpeed:			return growth.upDownSpeed;
		}
		return 0;
	}

	/// <summary>
	/// Name of a skill parameter's level (e.g. "Fast"); empty for a parameter ranked by number.
	/// </summary>
	public static string GetRankupSkillText(int param, int level)
	{
		if (param < 0 || param >= RankupSkillTextRow.Length || RankupSkillTextRow[param] < 0) {
			return string.Empty;
		}
		string[,] texts = RankupSkillText[RankupSkillTextRow[param]];
		if (level < 0 || level >= texts.GetLength(0)) {
			return string.Empty;
		}
		return texts[level, SaveData.GetLanguage() == Language.JP ? 0 : 1];
	}

	/// <summary>
	/// Whether the special skill is learned through other special skills instead of experience.
	/// </summary>
	public static bool IsNeedSkill(int skill)
	{
		for (int i = 0; i < NEED_SKILL_NUM; i++) {
			if (0 <= m_NeedSkill[skill, i]) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Whether every special skill the skill needs has been learned.
	/// </summary>
	public static bool IsEnableGetSkill(int skill)
	{
		bool[] learned = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.specialSkill;
		for (int i = 0; i < NEED_SKILL_NUM; i++) {
			int need = m_NeedSkill[skill, i];
			if (0 <= need && !learned[need]) {
				return false;
			}
		}
		return true;
	}
}
