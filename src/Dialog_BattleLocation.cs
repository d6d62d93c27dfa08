using UnityEngine;

/// <summary>
/// The match part of the battle setting screen (Menu_BattleSetting): with both corners filled it
/// starts the match with the chosen wrestlers and the battle configuration, or it goes back to
/// the main menu.
/// </summary>
public class Dialog_BattleLocation : MonoBehaviour
{
	enum Cursor
	{
		Match,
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

	void Update()
	{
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
			cursor = (Cursor)(((int)cursor + 1) % (int)Cursor.Num);
			return;
		}

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			if (cursor == Cursor.Match)
			{
				SelectMatch();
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
