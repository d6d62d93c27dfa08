/*
 * Builds and runs a debug menu for editing the global match rules before a match. Start copies the
 * shared MatchSetting into the integer array menuValue, creates one label per row and one value
 * label per editable row, then draws the values. Each frame Update places the cursor and steps a
 * fade-in, input and fade-out state machine; in the input state, left and right step the selected
 * value and then UpdateText redraws. Confirming on the first row, or pressing Start on any row,
 * writes menuValue back into MatchSetting through ApplySetting before the scene change; Cancel or
 * Back leaves without writing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugRuleSelector : MonoBehaviour
{
	/// <summary>
	/// Template that is instantiated once for every row label and once more for every row with a
	/// value, so it must carry a Text and a RectTransform.
	/// </summary>
	[SerializeField]
	public GameObject Prefab_DebugMenuItemText = null;

	/// <summary>
	/// Drives Update; only Exec reads input, and Finished stops the state machine so the scene load
	/// is requested once.
	/// </summary>
	private StateEnum state;

	private Text text_Cursor;
	/// <summary>
	/// Index of the selected row in DebugMenuItemList, kept within 0 to MenuItemEnum.Num - 1 by
	/// wrapping at both ends.
	/// </summary>
	private int curPos;

	/// <summary>
	/// Rows that point at a value table can only take the listed entries, and ChangeValue steps
	/// through them by position rather than by one.
	/// </summary>
	private static int[] ValTbl_MatchTime = new int[] { 0, 3, 5, 10, 15, 20, 30, 45, 60 };
	private static int[] ValTbl_GameSpeed = new int[] { 100, 125, 150, 175, 200, 400, 800 };
	private static int[] ValTbl_RoundNum = new int[] { 0, 1, 2, 3, 5, 10, 12, 15 };
	private static int[] ValTbl_ExplosionTime = new int[] { 0, 1, 5, 10, 15, 30, 45, 60 };
	/// <summary>
	/// One row per MenuItemEnum member and in the same order, since every lookup indexes this array
	/// by the enum. Rows are read through name, x and y (grid cells), hasValue, min_val, max_val
	/// and valTbl; min and max are ignored when a table is set. The Ring and Referee maxima are
	/// replaced in Start.
	/// </summary>
	private static DebugMenuItem[] DebugMenuItemList = new DebugMenuItem[]
	{
		new DebugMenuItem("OK",                 3, 3, false, 0, 0, null),
		new DebugMenuItem("会場",               4, 5, true, 0, 10, null),
		new DebugMenuItem("リング",             4, 6, true, 0, 1,  null),
		new DebugMenuItem("レフェリー",         4, 7, true, 0, 0,  null),
		new DebugMenuItem("勝利条件",           4, 8, true, 0, 4,  null),
		new DebugMenuItem("ゲームスピード",     4, 9, true, 0, 0,  ValTbl_GameSpeed),
		new DebugMenuItem("早送り",             4,10, true, 0, 1,  null),
		new DebugMenuItem("COMレベル",          4,11, true, 0, 9,  null),
		new DebugMenuItem("試合時間",           4,12, true, 0, 0,  ValTbl_MatchTime),
		new DebugMenuItem("ラウンド数",         4,13, true, 0, 0,  ValTbl_RoundNum),
		new DebugMenuItem("試合本数",           4,14, true, 0, 1,  null),
		new DebugMenuItem("打撃の応酬",         4,15, true, 0, 1,  null),
		new DebugMenuItem("返し技",             4,16, true, 0, 1,  null),
		new DebugMenuItem("ロープチェック",     4,17, true, 0, 1,  null),
		new DebugMenuItem("場外カウント",       4,18, true, 0, 1,  null),
		new DebugMenuItem("反則カウント",       4,19, true, 0, 1,  null),
		new DebugMenuItem("カットプレイ",       4,20, true, 0, 1,  null),
		new DebugMenuItem("OverTheTopRope",     4,21, true, 0, 1,  null),
		new DebugMenuItem("トルネードバトル",   4,22, true, 0, 1,  null),
		new DebugMenuItem("ランバージャック",   4,23, true, 0, 1,  null),
		new DebugMenuItem("イリミネーション",   4,24, true, 0, 1,  null),
		new DebugMenuItem("10カウントKO",       4,25, true, 0, 1,  null),
		new DebugMenuItem("TKO",                4,26, true, 0, 5,  null),
		new DebugMenuItem("爆破時間",           4,27, true, 0, 0,  ValTbl_ExplosionTime),
		new DebugMenuItem("設置凶器数",         4,28, true, 0, 8,  null),
		new DebugMenuItem("クリティカル確率",   4,29, true, 0, 3,  null),
		new DebugMenuItem("バトルロイヤル",     4,30, true, 0, 5,  null),
		new DebugMenuItem("打撃判定表示",       4,31, true, 0, 1,  null),
		new DebugMenuItem("ライフゲージ",       4,32, true, 0, 1,  null),
		new DebugMenuItem("通信遅延対応",       4,33, true, 0, 1,  null),
		new DebugMenuItem("タイムアウト",       4,34, true, 1, 1000,  null)
    };
	/// <summary>
	/// Indexed directly by a 0 or 1 menu value.
	/// </summary>
	private static string[] Str_OnOff = new string[]
		{
			"なし",
			"あり"
		};
	/// <summary>
	/// Each string array below is indexed directly by the menu value, so its length must be its
	/// row's max_val + 1: here 6 strings for a maximum of 5.
	/// </summary>
	private static string[] Str_BattleRoyal = new string[]
		{
			"なし",
			"ノーマル",
			"エンドレス",
			"オーバーザトップロープ",
			"ロイヤルランブル",
			"先勝式"
		};
	private static string[] Str_VictoryCond = new string[]
		{
			"３カウント",
			"２カウント",
			"フォールのみ",
			"ギブアップのみ",
			"金網脱出のみ"
		};
	private static string[] Str_TKOCount = new string[]
		{
			"なし",
			"ダウン１回",
			"ダウン２回",
			"ダウン３回",
			"ダウン４回",
			"ダウン５回"
		};
	private static string[] Str_MatchNum = new string[]
		{
			"一本勝負",
			"三本勝負"
		};
	private static string[] Str_CriticalRate = new string[]
		{
			"なし",
			"低い",
			"普通",
			"高い"
		};
	/// <summary>
	/// Only rows with hasValue get an entry in text_MenuValue; the StartMatch slot stays null and
	/// UpdateText never writes it.
	/// </summary>
	private Text[] text_MenuItem = new Text[(int)MenuItemEnum.Num];
	private Text[] text_MenuValue = new Text[(int)MenuItemEnum.Num];

	/// <summary>
	/// Working copy of every setting as an integer: booleans as 0 or 1, enums as their numeric
	/// value, table rows as the table entry itself, and Ring and Referee as serial menu indexes
	/// rather than IDs.
	/// </summary>
	private int[] menuValue = new int[(int)MenuItemEnum.Num];
	
	/// <summary>
	/// Scene loaded once the fade-out finishes; the input handler sets it before every fade-out.
	/// </summary>
	private SceneEnum NextScene = SceneEnum.DebugWrestlerSelector_Blue;

	/// <summary>
	/// Passed to every Fade call and also added to CharW to space the value column: a row at x = 4
	/// has its label at 64 and its value at (16 + 30) * 4 = 184.
	/// </summary>
	private const int ValPosX = 30;

	/// <summary>
	/// Size of one layout grid cell in canvas units; rows use negative y so that higher row numbers
	/// sit lower on the screen.
	/// </summary>
	private const float CharW = 16.0f;
	private const float CharH = 16.0f;

	enum LifeSettingEnum
	{
		Life_100,
		Life_50,
		Life_10,
		Num
	}

	enum MenuItemEnum
	{
		StartMatch,
		Venue,
		Ring,
		Referee,
		VictoryCond,
		GameSpeed,
		FastForward,
		ComLevel,
		MatchTime,
		RoundNum,
		MatchNum,
		ExchangeOfStriking,
		Reversal,
		RopeCheck,
		OutOfRingCount,
		FoulCount,
		CutPlay,
		OverTheTopRope,
		TornadoBattle,
		Lumberjack,
		Elimination,
		_10CountKO,
		TKOCount,
		ExplosionTime,
		InitialWeaponNum,
		CriticalRate,
		BattleRoyal,
		ShowAtkCol,
		LifeGauge,
		ComDelayMode,
		ComDelayModeTimeOut,
		Num
	}

	enum StateEnum
	{
		FadeIn,
		Exec,
		FadeOut,
		Finished
	}
	
	/// <summary>
	/// Set in Start, so GetInst returns null until this component has started.
	/// </summary>
	private static DebugRuleSelector Inst;
	
	public static DebugRuleSelector GetInst()
	{
		return Inst;
	}

	// Use this for initialization
	void Start()
	{
		// Starts the fade-in at once, so Update keeps input off until Fade reports the fade is
		// finished.
		Inst = this;
		state = StateEnum.FadeIn;
		Fade.GetInst().FadeIn(ValPosX, 0);

		text_Cursor = GameObject.Find("Text_Cursor").GetComponent<Text>();
		
		var canvas = GameObject.Find("Canvas");

		// Menu values must be loaded before UpdateText runs at the end of Start, because every
		// value label is filled from them.
		GetSetting();

		for (int i = 0;i < (int)MenuItemEnum.Num;i++)
		{
			DebugMenuItem item = DebugMenuItemList[i];
			GameObject obj = Instantiate<GameObject>(Prefab_DebugMenuItemText);
			obj.transform.SetParent(canvas.transform);

			text_MenuItem[i] = obj.GetComponent<Text>();
			text_MenuItem[i].text = item.name;

			RectTransform trs = obj.GetComponent<RectTransform>();
			trs.anchoredPosition = new Vector2(CharW * item.x, -CharH * item.y);

			// The value label shares the row's y but goes in the wider value column.
			if (item.hasValue == true)
			{
				obj = Instantiate<GameObject>(Prefab_DebugMenuItemText);
				obj.transform.SetParent(canvas.transform);
				text_MenuValue[i] = obj.GetComponent<Text>();

				trs = obj.GetComponent<RectTransform>();
				trs.anchoredPosition = new Vector2((CharW + ValPosX) * item.x, -CharH * item.y);
			}
		}

		// Row maxima cover preset and edit entries as one serial range: with 5 preset referees and
		// 2 edit referees the menu indexes run 0 to 6. These are set before any input, so wrapping
		// in ChangeValue uses the current counts.
		DebugMenuItemList[(int)MenuItemEnum.Referee].max_val = RefereeDataManager.inst.GetPresetRefereeNum() + SaveData.inst.editRefereeData.Count - 1;
		DebugMenuItemList[(int)MenuItemEnum.Ring].max_val = PresetRingDataManager.inst.presetRingList.Count + SaveData.inst.editRingData.Count - 1;

		UpdateText();
	}


	/// <summary>
	/// Inverse of MenuRefereeIdxToRefereeID: IDs at or above 10000 are treated as edit referees and
	/// placed after the presets, and all other IDs map to their own number as the index.
	/// </summary>
	int RefereeIDToMenuRefereeIdx(RefereeID rid)
	{
		int idx = (int)rid;
		if ((int)rid >= 10000)
		{
			int edit_idx = SaveData.inst.GetEditRefereeIdx(rid);
			idx = RefereeDataManager.GetInst().GetPresetRefereeNum() + edit_idx;
		}

		return idx;
	}

	/// <summary>
	/// With P preset referees, indexes below P cast straight to RefereeID, and index P + k takes
	/// the ID of the k-th saved edit referee.
	/// </summary>
	RefereeID MenuRefereeIdxToRefereeID(int idx)
	{
		RefereeID rid;
		if (idx >= RefereeDataManager.GetInst().GetPresetRefereeNum())
		{
			rid = SaveData.inst.editRefereeData[idx - RefereeDataManager.GetInst().GetPresetRefereeNum()].editRefereeID;
		}
		else
		{
			rid = (RefereeID)idx;
		}

		return rid;
	}

	void GetSetting()
	{
		MatchSetting setting = GlobalWork.GetInst().MatchSetting;

		// Ring and Referee are turned from IDs into serial menu indexes here; ApplySetting turns
		// them back.
		menuValue[(int)MenuItemEnum.Venue] = (int)setting.arena;
		menuValue[(int)MenuItemEnum.Ring] = DataBase.IDToSerialIdx_Ring(setting.ringID);
		menuValue[(int)MenuItemEnum.Referee] = RefereeIDToMenuRefereeIdx(setting.RefereeID);

		menuValue[(int)MenuItemEnum.VictoryCond] = (int)setting.VictoryCondition;
		menuValue[(int)MenuItemEnum.ComLevel] = setting.ComLevel;
		menuValue[(int)MenuItemEnum.GameSpeed] = (int)setting.GameSpeed;
		if (setting.isFastForwardMatch ==  false) menuValue[(int)MenuItemEnum.FastForward] = 0; else menuValue[(int)MenuItemEnum.FastForward] = 1;
		menuValue[(int)MenuItemEnum.MatchTime] = setting.MatchTime;
		menuValue[(int)MenuItemEnum.RoundNum] = setting.RoundNum;
		if (setting.is3GameMatch == false) menuValue[(int)MenuItemEnum.MatchNum] = 0; else menuValue[(int)MenuItemEnum.MatchNum] = 1;
		if (setting.isExchangeOfStriking == false) menuValue[(int)MenuItemEnum.ExchangeOfStriking] = 0; else menuValue[(int)MenuItemEnum.ExchangeOfStriking] = 1;
		// The stored flag means reversals are off, so 1 here means off; UpdateText shows this row
		// with inverted labels.
		if (setting.isReversalOff == false) menuValue[(int)MenuItemEnum.Reversal] = 0; else menuValue[(int)MenuItemEnum.Reversal] = 1;
		if (setting.isRopeCheck == false) menuValue[(int)MenuItemEnum.RopeCheck] = 0; else menuValue[(int)MenuItemEnum.RopeCheck] = 1;
		if (setting.isOutOfRingCount == false) menuValue[(int)MenuItemEnum.OutOfRingCount] = 0; else menuValue[(int)MenuItemEnum.OutOfRingCount] = 1;
		if (setting.isFoulCount == false) menuValue[(int)MenuItemEnum.FoulCount] = 0; else menuValue[(int)MenuItemEnum.FoulCount] = 1;
		if (setting.isCutPlay == false) menuValue[(int)MenuItemEnum.CutPlay] = 0; else menuValue[(int)MenuItemEnum.CutPlay] = 1;
		if (setting.isOverTheTopRopeOn == false) menuValue[(int)MenuItemEnum.OverTheTopRope] = 0; else menuValue[(int)MenuItemEnum.OverTheTopRope] = 1;
		if (setting.isTornadoBattle == false) menuValue[(int)MenuItemEnum.TornadoBattle] = 0; else menuValue[(int)MenuItemEnum.TornadoBattle] = 1;
		if (setting.isLumberjack == false) menuValue[(int)MenuItemEnum.Lumberjack] = 0; else menuValue[(int)MenuItemEnum.Lumberjack] = 1;
		if (setting.isElimination == false) menuValue[(int)MenuItemEnum.Elimination] = 0; else menuValue[(int)MenuItemEnum.Elimination] = 1;
		if (setting.is10CountKO == false) menuValue[(int)MenuItemEnum._10CountKO] = 0; else menuValue[(int)MenuItemEnum._10CountKO] = 1;
		menuValue[(int)MenuItemEnum.TKOCount] = setting.TKOCount;
		menuValue[(int)MenuItemEnum.ExplosionTime] = setting.ExplosionTime;
		menuValue[(int)MenuItemEnum.InitialWeaponNum] = setting.InitialWeaponNum;
		menuValue[(int)MenuItemEnum.CriticalRate] = (int)setting.CriticalRate;
		menuValue[(int)MenuItemEnum.BattleRoyal] = (int)setting.BattleRoyalKind;
		if (setting.isShowAtkCol == false) menuValue[(int)MenuItemEnum.ShowAtkCol] = 0; else menuValue[(int)MenuItemEnum.ShowAtkCol] = 1;
		if (setting.isShowLifeGauge == false) menuValue[(int)MenuItemEnum.LifeGauge] = 0; else menuValue[(int)MenuItemEnum.LifeGauge] = 1;
		if (setting.isComDelayMode == false) menuValue[(int)MenuItemEnum.ComDelayMode] = 0; else menuValue[(int)MenuItemEnum.ComDelayMode] = 1;
		menuValue[(int)MenuItemEnum.ComDelayModeTimeOut] = setting.comDelayModeTimeOut;

		// For table rows the stored value is looked up through GetValTblIdx_Int and replaced by
		// the table entry at the returned index, so menuValue always holds an entry of the table
		// that ChangeValue can step from.
		for (int i = 0; i < (int)MenuItemEnum.Num; i++)
		{
			DebugMenuItem item = DebugMenuItemList[i];

			if (item.valTbl != null)
			{
				int idx = DebugMenuItem.GetValTblIdx_Int(item.valTbl, menuValue[i]);
				menuValue[i] = item.valTbl[idx];
			}
		}
	}

	/// <summary>
	/// Writes every menu value back into the shared MatchSetting, which is changed in place; it
	/// runs only when leaving towards wrestler selection, never on Cancel or Back.
	/// </summary>
	void ApplySetting()
	{
		MatchSetting setting = GlobalWork.GetInst().MatchSetting;

		setting.arena = (VenueEnum)menuValue[(int)MenuItemEnum.Venue];
		// Converts the serial menu index back into a ring ID, the reverse of the conversion in
		// GetSetting.
		setting.ringID = DataBase.SerialIdxToID_Ring(menuValue[(int)MenuItemEnum.Ring]);
		setting.RefereeID = MenuRefereeIdxToRefereeID(menuValue[(int)MenuItemEnum.Referee]);

		setting.VictoryCondition = (VictoryConditionEnum)menuValue[(int)MenuItemEnum.VictoryCond];
		setting.ComLevel = menuValue[(int)MenuItemEnum.ComLevel];
		setting.GameSpeed = (uint)menuValue[(int)MenuItemEnum.GameSpeed];
		if (menuValue[(int)MenuItemEnum.FastForward] == 0) setting.isFastForwardMatch = false; else setting.isFastForwardMatch = true;
		setting.MatchTime = menuValue[(int)MenuItemEnum.MatchTime];
		setting.RoundNum = menuValue[(int)MenuItemEnum.RoundNum];
		if (menuValue[(int)MenuItemEnum.MatchNum] == 0) setting.is3GameMatch = false; else setting.is3GameMatch = true;
		if (menuValue[(int)MenuItemEnum.ExchangeOfStriking] == 0) setting.isExchangeOfStriking = false; else setting.isExchangeOfStriking = true;
		if (menuValue[(int)MenuItemEnum.Reversal] == 0) setting.isReversalOff = false; else setting.isReversalOff = true;
		if (menuValue[(int)MenuItemEnum.RopeCheck] == 0) setting.isRopeCheck = false; else setting.isRopeCheck = true;
		if (menuValue[(int)MenuItemEnum.OutOfRingCount] == 0) setting.isOutOfRingCount = false; else setting.isOutOfRingCount = true;
		if (menuValue[(int)MenuItemEnum.FoulCount] == 0) setting.isFoulCount = false; else setting.isFoulCount = true;
		if (menuValue[(int)MenuItemEnum.CutPlay] == 0) setting.isCutPlay = false; else setting.isCutPlay = true;
		if (menuValue[(int)MenuItemEnum.OverTheTopRope] == 0) setting.isOverTheTopRopeOn = false; else setting.isOverTheTopRopeOn = true;
		if (menuValue[(int)MenuItemEnum.TornadoBattle] == 0) setting.isTornadoBattle = false; else setting.isTornadoBattle = true;
		if (menuValue[(int)MenuItemEnum.Lumberjack] == 0) setting.isLumberjack = false; else setting.isLumberjack = true;
		if (menuValue[(int)MenuItemEnum.Elimination] == 0) setting.isElimination = false; else setting.isElimination = true;
		if (menuValue[(int)MenuItemEnum._10CountKO] == 0) setting.is10CountKO = false; else setting.is10CountKO = true;
		setting.TKOCount = menuValue[(int)MenuItemEnum.TKOCount];
		setting.ExplosionTime = menuValue[(int)MenuItemEnum.ExplosionTime];
		setting.InitialWeaponNum = menuValue[(int)MenuItemEnum.InitialWeaponNum];
		setting.CriticalRate = (CriticalRateEnum)menuValue[(int)MenuItemEnum.CriticalRate];
		setting.BattleRoyalKind = (BattleRoyalKindEnum)menuValue[(int)MenuItemEnum.BattleRoyal];
		if (menuValue[(int)MenuItemEnum.ShowAtkCol] == 0) setting.isShowAtkCol = false; else setting.isShowAtkCol = true;
		if (menuValue[(int)MenuItemEnum.LifeGauge] == 0) setting.isShowLifeGauge = false; else setting.isShowLifeGauge = true;
		if (menuValue[(int)MenuItemEnum.ComDelayMode] == 0) setting.isComDelayMode = false; else setting.isComDelayMode = true;
		setting.comDelayModeTimeOut = menuValue[(int)MenuItemEnum.ComDelayModeTimeOut];
	}

	/// <summary>
	/// Rebuilds the text of every value label from menuValue; Update_Exec calls it every frame in
	/// the input state, whether or not anything changed.
	/// </summary>
	void UpdateText()
	{
		// Used only for the venue name, which is the single value looked up per language here.
		int langIdx = (int)SaveData.inst.optionSettings.language;

		VenueSetting venueSetting = VenueData.GetVenueSetting((VenueEnum)menuValue[(int)MenuItemEnum.Venue]);
		text_MenuValue[(int)MenuItemEnum.Venue].text = venueSetting.Name[langIdx];

		{
			int pos = (int)MenuItemEnum.Ring;
			RingID ring_id = DataBase.SerialIdxToID_Ring(menuValue[pos]);
			string ring_name = DataBase.GetRingName(ring_id);

			// Edit rings show their edit index, while preset rings show their serial menu index
			// next to the name.
			if ((int)ring_id >= 10000)
			{
				int edit_idx = SaveData.inst.GetEditRingIdx(ring_id);
				text_MenuValue[pos].text = "Edit " + edit_idx + " : " + ring_name;
			}
			else
			{
				text_MenuValue[pos].text = menuValue[pos].ToString() + " : " + ring_name;
			}
		}

		// Inverted on purpose: a value of 1 means reversals are switched off, so it shows the
		// first Str_OnOff label, and 0 shows the second.
		if (menuValue[(int)MenuItemEnum.Reversal] == 1)
			text_MenuValue[(int)MenuItemEnum.Reversal].text = "なし";
		else
			text_MenuValue[(int)MenuItemEnum.Reversal].text = "あり";

		{
			int pos = (int)MenuItemEnum.Referee;
			RefereeID refID = MenuRefereeIdxToRefereeID(menuValue[pos]);
			RefereeParam param = RefereeDataManager.GetInst().GetRefereeParam(refID);
			if ((int)refID >= 10000)
			{
				int edit_idx = SaveData.inst.GetEditRefereeIdx(refID);
				text_MenuValue[pos].text = "Edit " + edit_idx.ToString() + " : " + param.name;
			}
			else
			{
				text_MenuValue[pos].text = menuValue[pos].ToString() + " : " + param.name;
			}
		}
		
		text_MenuValue[(int)MenuItemEnum.VictoryCond].text = Str_VictoryCond[menuValue[(int)MenuItemEnum.VictoryCond]];

		// COM level is stored from 0 and shown from 1, so the range 0 to 9 is displayed as 1 to
		// 10.
		text_MenuValue[(int)MenuItemEnum.ComLevel].text = (menuValue[(int)MenuItemEnum.ComLevel] + 1).ToString();
		text_MenuValue[(int)MenuItemEnum.GameSpeed].text = menuValue[(int)MenuItemEnum.GameSpeed].ToString() + "%";
		text_MenuValue[(int)MenuItemEnum.FastForward].text = Str_OnOff[menuValue[(int)MenuItemEnum.FastForward]];

		// Zero is the first entry of the match time table and is shown as unlimited rather than as
		// a number of minutes.
		if (menuValue[(int)MenuItemEnum.MatchTime] <= 0)
			text_MenuValue[(int)MenuItemEnum.MatchTime].text = "無制限";
		else
			text_MenuValue[(int)MenuItemEnum.MatchTime].text = menuValue[(int)MenuItemEnum.MatchTime].ToString() + "分";

		if (menuValue[(int)MenuItemEnum.RoundNum] <= 0)
			text_MenuValue[(int)MenuItemEnum.RoundNum].text = "なし";
		else
			text_MenuValue[(int)MenuItemEnum.RoundNum].text = menuValue[(int)MenuItemEnum.RoundNum].ToString();

		text_MenuValue[(int)MenuItemEnum.MatchNum].text = Str_MatchNum[menuValue[(int)MenuItemEnum.MatchNum]];
		text_MenuValue[(int)MenuItemEnum.ExchangeOfStriking].text = Str_OnOff[menuValue[(int)MenuItemEnum.ExchangeOfStriking]];
		text_MenuValue[(int)MenuItemEnum.RopeCheck].text = Str_OnOff[menuValue[(int)MenuItemEnum.RopeCheck]];
		text_MenuValue[(int)MenuItemEnum.OutOfRingCount].text = Str_OnOff[menuValue[(int)MenuItemEnum.OutOfRingCount]];
		text_MenuValue[(int)MenuItemEnum.FoulCount].text = Str_OnOff[menuValue[(int)MenuItemEnum.FoulCount]];
		text_MenuValue[(int)MenuItemEnum.CutPlay].text = Str_OnOff[menuValue[(int)MenuItemEnum.CutPlay]];
		text_MenuValue[(int)MenuItemEnum.OverTheTopRope].text = Str_OnOff[menuValue[(int)MenuItemEnum.OverTheTopRope]];
		text_MenuValue[(int)MenuItemEnum.TornadoBattle].text = Str_OnOff[menuValue[(int)MenuItemEnum.TornadoBattle]];
		text_MenuValue[(int)MenuItemEnum.Lumberjack].text = Str_OnOff[menuValue[(int)MenuItemEnum.Lumberjack]];
		text_MenuValue[(int)MenuItemEnum.Elimination].text = Str_OnOff[menuValue[(int)MenuItemEnum.Elimination]];
		text_MenuValue[(int)MenuItemEnum._10CountKO].text = Str_OnOff[menuValue[(int)MenuItemEnum._10CountKO]];
		text_MenuValue[(int)MenuItemEnum.TKOCount].text = Str_TKOCount[menuValue[(int)MenuItemEnum.TKOCount]];
		// Zero, the first entry of the explosion table, is shown as no explosion.
		if (menuValue[(int)MenuItemEnum.ExplosionTime] <= 0)
			text_MenuValue[(int)MenuItemEnum.ExplosionTime].text = "爆破なし";
		else
			text_MenuValue[(int)MenuItemEnum.ExplosionTime].text = menuValue[(int)MenuItemEnum.ExplosionTime].ToString() + "分";
		text_MenuValue[(int)MenuItemEnum.InitialWeaponNum].text = menuValue[(int)MenuItemEnum.InitialWeaponNum].ToString();
		text_MenuValue[(int)MenuItemEnum.CriticalRate].text = Str_CriticalRate[menuValue[(int)MenuItemEnum.CriticalRate]];
		text_MenuValue[(int)MenuItemEnum.BattleRoyal].text = Str_BattleRoyal[menuValue[(int)MenuItemEnum.BattleRoyal]];
		text_MenuValue[(int)MenuItemEnum.ShowAtkCol].text = Str_OnOff[menuValue[(int)MenuItemEnum.ShowAtkCol]];
		text_MenuValue[(int)MenuItemEnum.LifeGauge].text = Str_OnOff[menuValue[(int)MenuItemEnum.LifeGauge]];
		text_MenuValue[(int)MenuItemEnum.ComDelayMode].text = Str_OnOff[menuValue[(int)MenuItemEnum.ComDelayMode]];
		text_MenuValue[(int)MenuItemEnum.ComDelayModeTimeOut].text = menuValue[(int)MenuItemEnum.ComDelayModeTimeOut].ToString();

	}


	/// <summary>
	/// Steps one row's value by one: p_or_n equal to 0 means back and anything else means forward.
	/// Both paths wrap around instead of clamping.
	/// </summary>
	void ChangeValue(int item, int p_or_n)
	{
		DebugMenuItem debugItem = DebugMenuItemList[item];

		if (debugItem.valTbl != null)
		{
			// For table rows the current value is turned back into its table position before
			// stepping.
			int idx = DebugMenuItem.GetValTblIdx_Int(debugItem.valTbl, menuValue[item]);

			if (p_or_n == 0)
				idx--;
			else
				idx++;

			// Wraps the table position: at 60 minutes, the last of 9 match times, stepping forward
			// gives 9, which wraps to 0, so the value becomes 0 and shows as unlimited.
			if (idx < 0) idx = debugItem.valTbl.Length - 1;
			if (idx > debugItem.valTbl.Length - 1) idx = 0;

			menuValue[item] = debugItem.valTbl[idx];
		}
		else
		{
			if (p_or_n == 0)
				menuValue[item]--;
			else
				menuValue[item]++;

			// Plain rows wrap between min_val and max_val: COM level 0 stepped back becomes -1,
			// which is below the minimum of 0, so it becomes 9; the timeout row wraps between 1
			// and 1000.
			if (menuValue[item] < debugItem.min_val) menuValue[item] = debugItem.max_val;
			if (menuValue[item] > debugItem.max_val) menuValue[item] = debugItem.min_val;
		}
	}
	
	void Update_Exec()
	{
		// Captured before the cursor moves; the else-if chain handles only one input per frame, so
		// it always matches the row that left and right change.
		DebugMenuItem curItem = DebugMenuItemList[curPos];

		// The else-if order sets the priority when several inputs arrive together: down, up,
		// Start, Confirm, right, left, then Cancel or Back.
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) == true)
		{
			curPos++;
			if (curPos >= (int)MenuItemEnum.Num) curPos = 0;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) == true)
		{
			curPos--;
			if (curPos < 0) curPos = (int)MenuItemEnum.Num - 1;
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Start) == true)
		{
			ApplySetting();

			NextScene = SceneEnum.DebugWrestlerSelector_Blue;

			Fade.GetInst().FadeOut(ValPosX, -1);
			state = StateEnum.FadeOut;
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) == true)
		{
			// Confirm does nothing on rows other than the first one.
			if (curPos == (int)MenuItemEnum.StartMatch)
			{
				ApplySetting();
				NextScene = SceneEnum.DebugWrestlerSelector_Blue;
				
				Fade.GetInst().FadeOut(ValPosX, -1);
				state = StateEnum.FadeOut;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight) == true)
		{
			// Value changes are ignored while up or down is held, and on rows with no value, which
			// here is only the first row.
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp) == false
				&& GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown) == false
				&& curItem.hasValue == true)
			{
				ChangeValue(curPos, +1);
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) == true)
		{
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp) == false
				&& GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown) == false
				&& curItem.hasValue == true)
			{
				ChangeValue(curPos, 0);
			}
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true
			|| GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Back) == true)
		{
			Fade.GetInst().FadeOut(ValPosX, -1);
			NextScene = SceneEnum.DebugMenu;
			state = StateEnum.FadeOut;
		}

		// Runs even after a fade-out starts, so the labels show the final values while the fade
		// plays.
		UpdateText();
	}
	
	// Update is called once per frame
	void Update()
	{
		// The cursor is repositioned every frame in every state, two grid cells to the left of the
		// selected row's label.
		var currentItem = DebugMenuItemList[curPos];

		RectTransform trs = text_Cursor.GetComponent<RectTransform>();
		trs.anchoredPosition = new Vector2(CharW * (currentItem.x - 2), -CharH * 			currentItem.y);

		switch (state)
		{
			case StateEnum.FadeIn:
				// Input is ignored until the fade-in reports that it has finished.
				if (Fade.GetInst().IsFadeFinish() == true)
				{
					state = StateEnum.Exec;
				}

				break;
			case StateEnum.Exec:
				Update_Exec();
				break;
			case StateEnum.FadeOut:
				if (Fade.GetInst().IsFadeFinish() == true)
				{
					// Loads the scene picked by the input handler; moving to Finished right after
					// keeps the next frames from requesting the load again.
					SceneManager.LoadScene(SceneData.SceneName[(int)NextScene]);
					state = StateEnum.Finished;
				}
				break;
			case StateEnum.Finished:
				break;
		}
	}

	/// <summary>
	/// Loads a scene in the background and holds back activation until the reported progress
	/// reaches 0.9, polling once per frame, then lets the scene activate and waits for the
	/// operation to finish.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0.0f);
		}
		async.allowSceneActivation = true;
		yield return async;
	}

}
