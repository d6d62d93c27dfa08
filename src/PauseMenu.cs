/*
 * Runs the in-match pause window as a state machine advanced in Update. Show picks one of four
 * menu kinds from the match setting, fills the item labels for the current language, and enters
 * Wait, which lets one frame pass before Exec reads input. From Exec the player can resume, enter
 * frame-advance, open the move list, open the gamepad or keyboard config dialog, or quit. Each
 * sub-screen state polls its own dialog every frame and returns to Exec when that dialog closes.
 * All input is read from the single PadPort given to Show. Resuming and leaving the match go
 * through MatchMain.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class PauseMenu : MonoBehaviour
{
	// ============================
	//  メンバ型宣言
	// ============================

	private enum MenuItem
	{
		Continue = 0,
		MoveList,
		ControllerSettings,
		Quit,

		Num,
	}

	private enum PauseMenuKind
	{
		Normal = 0,
		Mission,
		Story,
		MOR,

		Num,
	}

	private enum StateEnum
	{
		Sleep,			//スリープ
		Wait,			//最初のメインループは操作を禁止させます（Update順によっては、ResultMenu表示と重複するので）
		Exec,
		DispMoveList,	//技表を表示します。
		DispControllerSettings,		//コントローラ設定を表示します
		DispKeyboardSettings,	//キーボード設定を表示します
		ConfirmationWindow,	//終了確認ダイアログを表示しています
		FrameAdvanceMode,
	}

	// ============================
	//  staticメンバ
	// ============================

	public static PauseMenu inst;

	// ============================
	//  メンバ変数宣言
	// ============================

	StateEnum state;		//ステートマシン用変数（現在のステートを保管）

	private GameObject root;			//ルートのゲームオブジェクト

	private GameObject keyConfigUIRoot;		//キーボード設定のゲームオブジェクト

	private GameObject configFialog_GamePad;	//ゲームパッド設定ダイヤログ
	private GameObject configFialog_Keyboard;	//キーボード設定ダイヤログ

	/// <summary>
	/// These three arrays are indexed by PauseMenuKind. Normal, Story and MOR all point at the same
	/// window object, so only Mission has a separate cursor and item set.
	/// </summary>
	private GameObject[] pauseWindowObj = new GameObject[(int)PauseMenuKind.Num];
	private GameObject[] image_Cursor = new GameObject[(int)PauseMenuKind.Num];
	private GameObject[,] text_MenuItem = new GameObject[(int)PauseMenuKind.Num,(int)MenuItem.Num];

	private GameObject canvas_RenderTex;
	private GameObject canvas_Interface;
	private GameObject NewBG2;

	/// <summary>
	/// Both texts live on the Mission window and are filled only when kind is Mission.
	/// </summary>
	private Text text_MissionIdx;
	private Text text_Mission;

	/// <summary>
	/// Index into MenuItem. Update_PauseMenu wraps it to the range 0 to Num-1.
	/// </summary>
	private int CurPos;				//カーソルの位置

	PauseMenuKind kind;

	PadPort padPort;

	/// <summary>
	/// Indexed by the saved language value. Index 0 holds the Japanese line and index 1 the English
	/// one, as with keyboard_text.
	/// </summary>
	private static string[] controller_text = new string[]{
		"コントローラーセッティングを行います。",
		"Configure controller settings.",
	};

	private static string[] keyboard_text = new string[]{
		"キーボードセッティングを行います。",
		"Configure keyboard settings.",
	};

	private Guide GuideScript;

	// ============================
	//  メンバ関数宣言
	// ============================


	//============================================================
	//  Awake
	//============================================================
	void Awake(){

		// The Guide object may be absent; every later use checks GuideScript for null.
		var obj = GameObject.Find("Guide");

		if (obj != null) {
			GuideScript = obj.GetComponent<Guide> ();
		}

		inst = this;					//インスタンス作成

		// The menu stays in Sleep, ignoring input, until Show is called.
		state = StateEnum.Sleep;		//最初はスリープ状態

		//ルートのゲームオブジェクト
		root = GameObject.Find("Canvas/PauseMenu");

		pauseWindowObj[(int)PauseMenuKind.Normal] = root.transform.Find("Image_PauseWindow").gameObject;
		pauseWindowObj[(int)PauseMenuKind.Mission] = root.transform.Find("Image_PauseWindowForMission").gameObject;
		// Story and MOR reuse the normal window; only Mission has its own layout.
		pauseWindowObj[(int)PauseMenuKind.Story] = root.transform.Find("Image_PauseWindow").gameObject;
		pauseWindowObj[(int)PauseMenuKind.MOR] = root.transform.Find("Image_PauseWindow").gameObject;

		text_MissionIdx = pauseWindowObj[(int)PauseMenuKind.Mission].transform.Find("Text_Idx").gameObject.GetComponent<Text>();
		text_Mission = pauseWindowObj[(int)PauseMenuKind.Mission].transform.Find("Text_Mission").gameObject.GetComponent<Text>();

		// Because three kinds share one window, this loop looks up the same children three times
		// and stores identical references.
		for( int i=0; i<(int)PauseMenuKind.Num; ++i ){

			var t = pauseWindowObj[i].transform;

			//カーソル
			image_Cursor[i] = t.Find("Image_Cursor").gameObject;

			//メニュー項目
			text_MenuItem[i,(int)MenuItem.Continue] = t.Find("Text_Continue").gameObject;
			text_MenuItem[i,(int)MenuItem.MoveList] = t.Find("Text_MoveList").gameObject;
			text_MenuItem[i,(int)MenuItem.ControllerSettings] = t.Find("Text_ControllerSettings").gameObject;
			text_MenuItem[i,(int)MenuItem.Quit] = t.Find("Text_Quit").gameObject;
		}

		//キーコンフィグのダイアログ
		keyConfigUIRoot = GameObject.Find("UI Root");
		// Deactivated only after Find, since GameObject.Find does not return inactive objects. The
		// children found below are reached through transform.Find, which still works while the
		// root is inactive.
		keyConfigUIRoot.SetActive(false);

		//ゲームパッド設定を見つける
		configFialog_GamePad = keyConfigUIRoot.transform.Find("Dialog_KeyConfig").gameObject;

		//キーボード設定を見つける
		configFialog_Keyboard = keyConfigUIRoot.transform.Find("Dialog_KeyBordConfig").gameObject;

		canvas_RenderTex = GameObject.Find("Canvas_RenderImage");
		canvas_Interface = GameObject.Find("Canvas");
		// May be null when that background is not in the scene; every use is guarded.
		NewBG2 = GameObject.Find("NewBG2a(Clone)");


		//ルートのゲームオブジェクトをオフ
		root.SetActive(false);
	}

	/*
	  ポーズメニューを表示します
		この関数はMatchMainクラスから呼ばれます
	*/
	public void Show(PadPort port){

		// lang indexes StringData.PauseMenuItem here and the mission title arrays below.
		int lang = (int)SaveData.GetLanguage();

		MatchSetting mset = GlobalWork.inst.MatchSetting;

		padPort = port;

		root.SetActive(true);

		// Hiding Normal and Mission covers all four kinds, because Story and MOR share Normal's
		// object.
		pauseWindowObj[(int)PauseMenuKind.Normal].SetActive(false);
		pauseWindowObj[(int)PauseMenuKind.Mission].SetActive(false);

		// Story mode is checked first, and becomes Mission if its story match has a missionNo of 0
		// or more. The org mode is checked next, then a regular mission, and Normal is the
		// default.
		if (GlobalParam.IsStoryMode()) {

			var storyMatchSetting = StoryMatchSettingManager.inst.GetStoryMatchSetting (mset.storyMatchID);
			if (storyMatchSetting.missionNo >= 0) {
				kind = PauseMenuKind.Mission;
			} else {
				kind = PauseMenuKind.Story;
			}

		} else if (Org_GlobalParam.isPlayOrg) { // 機構
			kind = PauseMenuKind.MOR;
		} else if (mset.missionNo >= 0) {
			kind = PauseMenuKind.Mission;
		} else {
			kind = PauseMenuKind.Normal;
		}

		// Every kind's items get labels from the current kind's row, so the shared window shows
		// the labels for whichever kind is active.
		for (int i = 0; i < (int)PauseMenuKind.Num; ++i) {
			Text text;

			//表示する言語対応
			text = text_MenuItem [i, (int)MenuItem.Continue].GetComponent<Text>();
			text.text = StringData.PauseMenuItem[(int)kind,lang,(int)MenuItem.Continue];

			text = text_MenuItem [i, (int)MenuItem.MoveList].GetComponent<Text>();
			text.text = StringData.PauseMenuItem[(int)kind,lang,(int)MenuItem.MoveList];

			text = text_MenuItem [i, (int)MenuItem.ControllerSettings].GetComponent<Text>();
			text.text = StringData.PauseMenuItem[(int)kind,lang,(int)MenuItem.ControllerSettings];

			text = text_MenuItem [i, (int)MenuItem.Quit].GetComponent<Text>();
			text.text = StringData.PauseMenuItem[(int)kind,lang,(int)MenuItem.Quit];
		}

		Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

		//表示のゲームオブジェクトをオン
		pauseWindowObj[(int)kind].SetActive(true);
		// Regular missions take the header from MissionManager. Story missions take it from the
		// story setting, with button keywords replaced in the description.
		if (kind == PauseMenuKind.Mission) {
			if (!GlobalParam.IsStoryMode()) {
				var m = MissionManager.inst.GetMissionData (mset.missionNo);

				text_MissionIdx.text = "Mission "+m.missionIndexText;
				text_Mission.text = m.titleText[lang];
			} else {

				var info = StoryMatchSettingManager.inst.GetStoryMatchSetting (mset.storyMatchID);

				text_MissionIdx.text = "Story Mission No."+info.missionNo;
				text_Mission.text = ChangeCommand.ReplaceKeyWordsOfButtons (info.missionDescription [lang]);
			}
		}
		// Each opening starts on Continue. The cursor image moves there on the first Exec frame,
		// when UpdateCursor runs.
		CurPos = 0;

		//ステート切り替え
		state = StateEnum.Wait;
	}

	//============================================================
	//  非表示
	//============================================================
	public void Hide(){

		// Unlike Disp, this also returns the state to Sleep, so Update stops reading input.
		root.SetActive(false);

		//非表示にします
		state = StateEnum.Sleep;
	}

	/// <summary>
	/// Shows or hides the menu without changing state. Used while the confirmation window covers
	/// it.
	/// </summary>
	public void Disp(bool sw){
		//ルート以下のゲームオブジェクトのオン/オフ
		root.SetActive(sw);
	}

	//============================================================
	//  カーソルの位置を更新して表示位置の変更を行います
	//============================================================
	void UpdateCursor(){
		// Places the cursor image on the selected item's text within the current kind's window.
		image_Cursor[(int)kind].transform.position = text_MenuItem[(int)kind, CurPos].transform.position;
	}

	//============================================================
	//  ポーズメニューの更新
	//============================================================
	void Update_PauseMenu(){

		// The branches are else-if, so at most one action runs per frame, in this order: resume,
		// frame-advance, up, down, confirm.
		if( GamePadMan.GetButtonDown(padPort, ButtonAct.Start) ||
			GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			MatchMain.inst.EndPause();
		}
		else if( GamePadMan.GetButtonDown(padPort, ButtonAct.FrameAdvance) ){
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Only the window is hidden; root stays active, and Update now handles
			// FrameAdvanceMode.
			pauseWindowObj[(int)kind].SetActive(false);
			state = StateEnum.FrameAdvanceMode;
		}
		else if (GamePadMan.GetButtonRepeating (padPort, ButtonAct.CursorUp) ){ //上移動
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// May drop to -1, which the wrap below turns into the last item.
			CurPos--;
		}
		else if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown) ){ //下移動
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			CurPos++;
		}
		else if( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) ){ // 決定ボタン

			switch( (MenuItem)CurPos ){
			case MenuItem.Continue:
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				MatchMain.inst.EndPause();
				break;

			case MenuItem.MoveList:
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				MoveList.inst.Show(padPort);
				state = StateEnum.DispMoveList;
				break;

			case MenuItem.ControllerSettings:
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				// Both match canvases are hidden while a config dialog is open, and restored in
				// the matching Disp state once the dialog closes.
				canvas_RenderTex.SetActive (false);
				canvas_Interface.SetActive (false);

				// If Return or KeypadEnter is held at the moment of confirming, the keyboard
				// dialog opens; otherwise the gamepad dialog opens for padPort.
				if (Input.GetKey (KeyCode.Return) || Input.GetKey (KeyCode.KeypadEnter)) {  // キーボード操作中
						keyConfigUIRoot.SetActive (true);
					configFialog_GamePad.SetActive (false);
					configFialog_Keyboard.SetActive (true);

					if (NewBG2 != null) {
						NewBG2.SetActive (true);
					}
					// Ambient light is raised for the config screen and set back to 0 when Update
					// sees the dialog close.
					RenderSettings.ambientIntensity = 1.0f;

					if (GuideScript != null) {
						GuideScript.SetText (keyboard_text [(int)SaveData.inst.optionSettings.language]);
					}

					Dialog_KeyBordConfig.inst.ChangeReturnButtonLabelForPause ();

					state = StateEnum.DispKeyboardSettings;
				} else {

					Dialog_KeyConfig.inst.ButtonInit (padPort);

					if (NewBG2 != null) {
						NewBG2.SetActive (true);
					}
					RenderSettings.ambientIntensity = 1.0f;

					keyConfigUIRoot.SetActive (true);

					configFialog_GamePad.SetActive (true);
					configFialog_Keyboard.SetActive (false);

					state = StateEnum.DispControllerSettings;

					if (GuideScript != null) {
						GuideScript.ChangeID (97);
						GuideScript.SetText (controller_text [(int)SaveData.inst.optionSettings.language]);
					}
				}
				break;

			case MenuItem.Quit:
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				// In the org mode, quitting does not leave the match. Every existing player is
				// switched to AI with no pad or vibration, fast-forward is set, and the pause
				// ends.
				if (kind == PauseMenuKind.MOR) {
					// 「機構」で遊ぶはトレーニングモード相当の操作を行う
					MatchMain.inst.isFastForwardMatch = true;

					for (int i = 0; i < Const.PlayerMax; ++i) {
						var pl = PlayerMan.inst.GetPlObj (i);
						if (!pl) {
							continue;
						}

						pl.SetPlayerController (PlayerControllerKind.AI);

						pl.plCont_Pad = null;
						pl.isVibratePad = false;
					}

					MatchMain.inst.EndPause();
				} else if (GlobalParam.IsStoryMode ()) {
					// Story, tournament and league quits ask for confirmation first. The menu is
					// hidden and the ConfirmationWindow state polls for the answer.
					ConfirmationWindow.inst.Show (ConfirmationWindow.MessageKind.Story, padPort);
					Disp (false);
					state = StateEnum.ConfirmationWindow;

				} else if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament) {
					// トーナメント戦
					ConfirmationWindow.inst.Show (ConfirmationWindow.MessageKind.Tournament, padPort);
					Disp (false);
					state = StateEnum.ConfirmationWindow;
				} else if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague) {
					// 公式戦
					ConfirmationWindow.inst.Show (ConfirmationWindow.MessageKind.League, padPort);
					Disp (false);
					state = StateEnum.ConfirmationWindow;
				} else {
					// Other modes leave immediately, marking the match as interrupted.
					MatchMain.inst.isInterruptedMatch = true;
					MatchMain.inst.ExitMatch ();
					state = StateEnum.Sleep;
				}
				break;
			}
		}

		//カーソル位置の制限
		if(CurPos<0){
			// Wraps both ways: from Continue (0) moving up gives -1, which becomes Quit (3);
			// moving down from Quit gives 4, which becomes 0.
			CurPos=(int)MenuItem.Num-1;
		}
		if(CurPos>=(int)MenuItem.Num){
			CurPos=0;
		}

		//カーソルの位置を更新
		UpdateCursor();
	}

	void Update(){
		// Sleep does nothing. Every other state reads input only from padPort.
		switch (state) {
		case StateEnum.Sleep:
			break;

		case StateEnum.FrameAdvanceMode:
			// Start resumes. While FrameAdvance is held, each repeat sets frameAdvance for
			// MatchMain to act on.
			if (GamePadMan.GetButtonDown (padPort, ButtonAct.Start)) {
				MatchMain.inst.EndPause ();
			} else if (GamePadMan.GetButtonRepeating (padPort, ButtonAct.FrameAdvance)) {
				MatchMain.inst.frameAdvance = true;
			} 
			break;

		case StateEnum.Wait:
			// Wait lasts exactly one frame before menu input is read.
			state = StateEnum.Exec;
			break;

		case StateEnum.Exec:
			Update_PauseMenu ();
			break;

		case StateEnum.DispMoveList:
			// Either Cancel or Back closes the move list and returns to the menu.
			if (GamePadMan.GetButtonDown (padPort, ButtonAct.Cancel) || GamePadMan.GetButtonDown (padPort, ButtonAct.Back)) {
				MoveList.inst.Hide ();
				state = StateEnum.Exec;
			}
			break;

		case StateEnum.DispControllerSettings:

			// The dialog clears flg_Active when it closes. This branch restores the match view and
			// sets the flag back to true, ready for the next opening.
			if (Dialog_KeyConfig.inst.flg_Active == false) {

				canvas_RenderTex.SetActive (true);
				canvas_Interface.SetActive (true);

				keyConfigUIRoot.SetActive (false);

				//メニュー画面に戻す
				state = StateEnum.Exec;

				if (NewBG2 != null) {
					NewBG2.SetActive (false);
				}
				RenderSettings.ambientIntensity = 0.0f;

				Dialog_KeyConfig.inst.flg_Active = true;

				// The new button mapping is applied before the texts below refresh, so they show
				// the remapped buttons.
				GamePadMan.ApplyRemappingData_GamePad ();

				// These objects exist only in some matches, so each is checked before its text
				// refresh.
				if (CutSceneMessage.GetInst () != null) {
					CutSceneMessage.GetInst ().UpdateText ();
				}
				if (DispMissionBrief.inst != null) {
					DispMissionBrief.inst.UpdateText ();
				}

				// The save file is written only when the dialog reports a change.
				if (Dialog_KeyConfig.inst.flg_Modify == true) {
					SaveData.inst.Save ();
				}
			}

			break;

		case StateEnum.DispKeyboardSettings:

			if (Dialog_KeyBordConfig.inst.flg_Active == false) {

				canvas_RenderTex.SetActive (true);
				canvas_Interface.SetActive (true);

				keyConfigUIRoot.SetActive (false);

				state = StateEnum.Exec;

				if (NewBG2 != null) {
					NewBG2.SetActive (false);
				}
				RenderSettings.ambientIntensity = 0.0f;

				Dialog_KeyBordConfig.inst.flg_Active = true;

				// The keyboard layout is read back from SaveData, where the dialog's edits are
				// kept.
				GamePadMan.ApplyRemappingData_Keyboard (SaveData.inst.remapData_Keyboard);

				if (Dialog_KeyBordConfig.inst.flg_Modify == true) {
					// The modify flag is cleared before saving, so the next visit saves only after
					// a new change.
					Dialog_KeyBordConfig.inst.flg_Modify = false;
					SaveData.inst.Save ();
				}
			}

			break;

		case StateEnum.ConfirmationWindow:
			// Polled every frame. Any result other than Cancel or OK leaves the state unchanged.
			var ret = ConfirmationWindow.inst.GetResult ();

			if (ret == ConfirmationWindow.MenuItem.Cancel) {
				state = StateEnum.Exec;
			} else if (ret == ConfirmationWindow.MenuItem.OK) {
				// Confirming quits the same way as the direct path in Update_PauseMenu: the match
				// is marked interrupted and exited.
				MatchMain.inst.isInterruptedMatch = true;
				MatchMain.inst.ExitMatch ();
				state = StateEnum.Sleep;
			}
			break;
		}
	}
}
