using UnityEngine;

/// <summary>
/// The match part of the battle setting screen (Menu_BattleSetting): with both corners filled it
/// starts the match with the chosen wrestlers and the battle configuration, opens the title list
/// (prefab_BeltList) and the rules (Dialog_BattleConfig, prefab Dialog_BattleSetting) as its child
/// dialogs, or it goes back to the main menu.
/// </summary>
public class Dialog_BattleLocation : MonoBehaviour
{
	enum Cursor
	{
		Match,
		Title,
		Rule,
		Return,
		Num
	}

	public bool randomEntry;		///< 空きスロットをランダムなレスラーで埋めて始める
	public bool skipInput;			///< このフレームの入力は他で処理済み
	public bool flg_ThisActive;		///< このダイアログが操作対象
	public bool flg_OpenDialog;		///< 子ダイアログ表示中

	private PadPort padPort = PadPort.Any;
	private Cursor cursor = Cursor.Match;
	private bool isLaunching;

	private GameObject prefab_BattleConfig;
	private GameObject prefab_BeltList;

	void Start()
	{
		// The screen starts without a title (Menu_BattleSetting clears the belt), as the other setting dialogs do.
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, 0);
		GlobalParam.flg_TitleMatch_Ready = false;
		prefab_BattleConfig = (GameObject)Resources.Load("Interface/Prefab/Dialog_BattleSetting");
		prefab_BeltList = (GameObject)Resources.Load("Interface/Prefab/prefab_BeltList");
	}

	public void SetPadPort(PadPort pad)
	{
		padPort = pad;
	}

	public void Set_Active(bool sw)
	{
		flg_ThisActive = sw;
		if (!sw)
		{
			cursor = Cursor.Match;
		}
	}

	/// <summary>
	/// The screen moved its cursor: the press that did it is not taken again here.
	/// </summary>
	public void ChangeState()
	{
		skipInput = true;
	}

	public void SelectReturn()
	{
		cursor = Cursor.Return;
	}

	/// <summary>
	/// A pad dialog of the screen opened over this one; back on this one the cursor is on return.
	/// </summary>
	public void Get_Dialog_ReturnButton()
	{
		cursor = Cursor.Return;
	}

	/// <summary>
	/// The referee of the battle configuration, or the preset one when that edit referee is gone.
	/// </summary>
	public void Set_PresetReferee()
	{
		GlobalParam.Check_EditReferee();
		GlobalWork.GetInst().MatchSetting.RefereeID = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
	}

	/// <summary>
	/// Starts the match when both corners have a wrestler (or random entry fills them).
	/// </summary>
	public void SelectMatch()
	{
		if (isLaunching)
		{
			return;
		}

		if (randomEntry)
		{
			GlobalParam.SetRandomWrestler();
		}

		if (GlobalParam.GetEntriedWrestlerNum(CornerSide.Blue) == 0 || GlobalParam.GetEntriedWrestlerNum(CornerSide.Red) == 0)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			return;
		}

		GlobalParam.Check_EditRing();
		GlobalParam.Check_EditReferee();
		// A story match keeps the rules its flowchart step set (StoryMatchSettingManager.ApplyStoryMatchSetting).
		if (!GlobalParam.IsStoryMode())
		{
			GlobalParam.Set_MatchSetting_Rule();
		}
		GlobalParam.Set_MatchSetting_Wrestler(false);

		isLaunching = true;
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		GlobalParam.Call_BattleScene();
	}

	/// <summary>
	/// Opens the rules and settings dialog for the current mode and rule.
	/// </summary>
	private void Wakeup_BattleConfig()
	{
		Instantiate(prefab_BattleConfig);
		Dialog_BattleConfig.inst.Init();
		Dialog_BattleConfig.inst.SetPadPort(padPort);
		flg_OpenDialog = true;
	}

	private bool Update_BattleConfig()
	{
		if (Dialog_BattleConfig.inst == null)
			return false;

		if (Dialog_BattleConfig.inst.flg_Active)
			return true;

		Destroy(Dialog_BattleConfig.inst.gameObject);
		flg_OpenDialog = false;
		skipInput = true;
		return false;
	}

	/// <summary>
	/// Opens the belt list: no title, or one of the save's belts.
	/// </summary>
	private void Wakeup_Dialog_Select_TitleMatch()
	{
		GameObject cam = GameObject.Find("UI_DialogCamera");
		GameObject go = Instantiate<GameObject>(prefab_BeltList, cam.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		int title_id = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
		GlobalParam.Get_BeltData_List();
		Dialog_Select_TitleMatch.inst.Init(Dialog_Select_TitleMatch.MenuType.Normal, GlobalParam.BeltData_List, null, title_id, true, false, true);
		Dialog_Select_TitleMatch.inst.SetPadPort(padPort);
		flg_OpenDialog = true;
	}

	/// <summary>
	/// The belt list closed: a chosen belt (0 is no title) becomes the title of the match and the
	/// screen's slots follow its entry count. A held belt's champions take the red corner, which the
	/// screen then keeps (Menu_BattleSetting picks no other red wrestler while flg_TitleMatch_Ready).
	/// </summary>
	private bool Check_Dialog_Select_TitleMatch()
	{
		if (Dialog_Select_TitleMatch.inst == null)
			return false;

		int result = Dialog_Select_TitleMatch.inst.GetResult();
		if (result == (int)Dialog_Select_TitleMatch.Result.Selecting)
			return true;

		if (result >= 0)
		{
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, result);
			GlobalParam.TitleMatch_BeltData = result == 0 ? null : SaveData.inst.titleMatch_Data[GlobalParam.BeltData_List[result - 1]];
			TitleMatch_Data belt = GlobalParam.TitleMatch_BeltData;
			GlobalParam.flg_TitleMatch_Ready = belt != null && !belt.IsVacant();
			for (int i = 0; GlobalParam.flg_TitleMatch_Ready && i < 4; i++)
			{
				GlobalParam.Set_WrestlerData(4 + i, belt.CtrlNo[i], belt.wrestlerID[i], belt.IsSecond[i], belt.Costume[i]);
			}
			Menu_BattleSetting menu = GameObject.Find("Scene_Manager").GetComponent<Menu_BattleSetting>();
			menu.Erase_Different_DispWrestler();
			menu.flg_Update_WrestlerModel = true;
			menu.Set_WrestlerSlot();
		}

		Destroy(Dialog_Select_TitleMatch.inst.gameObject);
		flg_OpenDialog = false;
		skipInput = true;
		return false;
	}

	void Update()
	{
		if (Update_BattleConfig() || Check_Dialog_Select_TitleMatch())
		{
			return;
		}

		if (!flg_ThisActive || flg_OpenDialog || isLaunching)
		{
			return;
		}

		if (skipInput)
		{
			skipInput = false;
			return;
		}

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.CursorUp) || GamePadMan.GetButtonDown(padPort, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			int step = GamePadMan.GetButtonDown(padPort, ButtonAct.CursorUp) ? (int)Cursor.Num - 1 : 1;
			cursor = (Cursor)(((int)cursor + step) % (int)Cursor.Num);
			return;
		}

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			if (cursor == Cursor.Match)
			{
				SelectMatch();
			}
			else if (cursor == Cursor.Title)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				Wakeup_Dialog_Select_TitleMatch();
			}
			else if (cursor == Cursor.Rule)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				Wakeup_BattleConfig();
			}
			else
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				isLaunching = true;
				GlobalParam.LoadScene("Scene_MainMenu");
			}
		}
	}
}
