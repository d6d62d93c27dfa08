/*
 * Runs the mission-select menu. It builds a scrolling list of 56 mission plates, moves a cursor
 * over them with the gamepad or the mouse, shows the selected mission's format, opponents and
 * advice, and opens a start dialog that can load the match scene. Awake gathers scene objects and
 * resets the shared match settings. Start works out how many missions are unlocked from the saved
 * clear ranks, creates the plates and, after a mission, queues result and reward dialogs. Update
 * first waits for the fade-in, then runs one of these per frame in priority order: the reward
 * dialog sequence, exit to the main menu, the start dialog, or input with scroll easing. Scene
 * loads go through LoadNextExclusion, and callers only start one while asyncEx is null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class Menu_Mission : MonoBehaviour {
	/// <summary>
	/// One queued dialog entry. The type picks which dialog object is shown. The value holds the
	/// clear rank cast to int for RESULT, a SkillID for SKILL, a WrestlerID for WRESTLER and 0 for
	/// OPEN_MISSION.
	/// </summary>
	public struct MISSION_REWARD
	{
		public Menu_Mission.REWARD_TYPE		type;
		public int							value;
	};

	private const int	MISSION_OPEN_REGULATION	= 5;
	/// <summary>
	/// After the tutorials, missions unlock in blocks of this size; see the rounding in Start and
	/// Set_Dialog_Sequence.
	/// </summary>
	private const int	MISSION_OPEN_NUM		= 5;
	/// <summary>
	/// The first six indices are tutorials. They are labelled "T. n", unlock one at a time and put
	/// the start dialog into tutorial mode. Later indices are labelled "No. n", counting from 1
	/// again.
	/// </summary>
	private const int	TUTORIAL_NUM			= 6;

	// 非アクティブ時の透明度
	private const float NO_ACTIVE_ALPHA_RATE = 0.3f;

	public GameObject	prefab_QuestPlate;
	public GameObject	Dialog_Success;
	public GameObject	Dialog_NewWrestler;
	public GameObject	Dialog_Reward;
	public GameObject	Dialog_MissionOpen;

	public GameObject	Back;

	private GameObject Obj_MatchFormat;
	private GameObject Obj_MatchOpponent;
	private GameObject Obj_MatchAdvice;

	// 選択メニュー
	private enum MenuFocus {
		MissionList,
		Exit
	};

	// ミッション数。
	private const int QUEST_MAX = 50;
	/// <summary>
	/// One instantiated plate per mission index. Start allocates and fills 56 entries, and every
	/// loop over plates relies on that count.
	/// </summary>
	private GameObject[]	Quest_Plane;


	private GameObject	Result_Plane;

	private GameObject	Obj_Panel_Dialog;
	private GameObject	Obj_QuestInfomation;
	private GameObject	Obj_ScrollPanel;
	private GameObject	Obj_ReturnButton;
	private GameObject	Obj_CursorUp;
	private GameObject	Obj_CursorDown;

	/// <summary>
	/// Set by Confirm or a click on the return button, or by Cancel while focus is on Exit. Update
	/// then resets the match settings and loads the main menu.
	/// </summary>
	private bool		flg_Exit;

	/// <summary>
	/// Set when a keyboard or gamepad move scrolls the window while the mouse is not keeping the
	/// cursor. While it is true, Update_UserInput skips Mouse_Input, so a still pointer cannot pick
	/// the plate that slides under it. Update_Scroll clears it when the easing ends.
	/// </summary>
	private bool		flg_chnage_mouse_pos;
	/// <summary>
	/// Index of the plate the pointer last hovered, or -1 when the pointer hits nothing.
	/// </summary>
	private int			mouse_pos;
	/// <summary>
	/// Tracks whether the pointer is already over the return button, so the hover sound and focus
	/// change happen once per entry.
	/// </summary>
	private MenuFocus	flg_hit_return;

	/// <summary>
	/// Index of the first uncleared mission; it stays 55 when every slot is cleared.
	/// </summary>
	private int			Stage_Progress;
	/// <summary>
	/// Highest selectable mission index, inclusive. Plates above it are shown as locked and have no
	/// collider.
	/// </summary>
	private int			Stage_Open;
	/// <summary>
	/// Number used to cap Stage_Open and to hide the down arrow near the end of the list.
	/// </summary>
	private int			misson_max;

	/// <summary>
	/// Countdown started when the cursor moves. When it runs out, Update redraws the opponent
	/// wrestler. Wakeup_DialogStart forces the redraw early if the countdown is still running.
	/// </summary>
	private float		delay;


	private WrestlerDraw_Dialog	script_WrestlerDraw_Dialog;

	private Guide GuideScript;

	/// <summary>
	/// Selected mission index. While the list has focus it stays within 0..Stage_Open.
	/// </summary>
	private int Cursor;
	private MenuFocus menuFocus;

	/// <summary>
	/// Remaining easing distance in pixels. Update_Scroll draws the panel at Scroll_Target minus
	/// this value and shrinks it each frame.
	/// </summary>
	private float Scroll_Offset;
	/// <summary>
	/// Resting scroll position in pixels, always Scroll_Rect_Top * offset_y.
	/// </summary>
	private float Scroll_Target;
	/// <summary>
	/// The panel's y position in the scene when Start runs; every scroll position is added to it.
	/// </summary>
	private float Scroll_Limit_Top;
	/// <summary>
	/// Row height used for scrolling. It matches the 40-pixel plate spacing used in Start.
	/// </summary>
	private float offset_y = 40f;
	private const int Scroll_Rect_Size = 4;
	/// <summary>
	/// The visible window is the inclusive range Top..Bottom, with Bottom = Top + 4, which gives
	/// five rows.
	/// </summary>
	public	int	Scroll_Rect_Top;
	public	int	Scroll_Rect_Bottom = Scroll_Rect_Size;

	public GameObject			Obj_Dialog_MissionStart;
	private Dialog_MissionStart	script_Dialog_MissionStart;



	// ダイアログ
	private float dlg_delay;
	/// <summary>
	/// Vertical scale of the current reward dialog. While the dialog closes, it is also used as the
	/// alpha of the dialog panel.
	/// </summary>
	private float dlg_scale;


	/// <summary>
	/// False until the first Update has started the fade-in.
	/// </summary>
	private bool fadeInAfterFlag = false;
	/// <summary>
	/// Bounce offset for the scroll arrows; Update_ScrollCursor decays it and resets it.
	/// </summary>
	private float Anim_Work;

	/// <summary>
	/// Step of the reward dialog state machine in Update_Dialog_Sequence; 100 means the queue has
	/// been shown.
	/// </summary>
	private int Dlg_Seq;
	/// <summary>
	/// Selects which dialog object Animation_Dialog_Sequence scales.
	/// </summary>
	private	int	Dlg_Kind;
	private const int DIALOG_TYPE_RESULT		= 0;
	private const int DIALOG_TYPE_NEWWRESTLER	= 1;
	private const int DIALOG_TYPE_REWARD		= 2;
	private const int DIALOG_TYPE_OPENMISSION	= 3;
	/// <summary>
	/// True while the result and reward dialogs are running. Update then runs nothing else.
	/// </summary>
	private bool	flg_Dlg_Exit;

	private bool	flg_MissionResult;

	public enum REWARD_TYPE {
		RESULT,
		SKILL,
		WRESTLER,
		PARTS,
		OPEN_MISSION,
	};
	private bool	flg_Reward;

	/// <summary>
	/// Queue of dialogs to show after a mission. Set_Dialog_Sequence appends at Reward_Record_Count
	/// and Check_Dialog_Sequence reads at Reward_Disp_Count. The shown code queues at most seven
	/// entries: one result, up to five skills and one unlock.
	/// </summary>
	private MISSION_REWARD[]	MissionReward_List = new MISSION_REWARD[16];
	private int					Reward_Record_Count;
	private int					Reward_Disp_Count;

	/// <summary>
	/// Indexed as [language cast to int, field]. Field 0 is the format header, field 1 the opponent
	/// header and field 2 the advice header.
	/// </summary>
	private static string[,] mission_label = new string[,] {
		{
			"試合形式 : ",
			"対戦相手 : \n",
			"アドバイス : \n"
		},
		{
			"FORMAT : ",
			"OPPONENT : \n",
			"ADVICE : \n"
		}
	};


	/// <summary>
	/// The pending scene load. While it is non-null, Update does not start another exit or start
	/// check.
	/// </summary>
	AsyncOperation asyncEx = null;
	/// <summary>
	/// Alternates between LoadNextExclusion runs. See that method.
	/// </summary>
	bool sceneLoadEndFlag = false;
	void Awake()
	{
		
		// GameObject.Find returns null when no active object has the name, so every object looked
		// up here must exist in the scene or the next call throws.
		GameObject GuideObj = GameObject.Find("Guide");
		GuideScript = GuideObj.GetComponent<Guide>();
		GuideScript.ChangeID(30);
		GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_030_00);

		Obj_MatchFormat		= GameObject.Find("Obj_MatchFormat");
		Obj_MatchOpponent	= GameObject.Find("Obj_MatchOpponent");
		Obj_MatchAdvice		= GameObject.Find("Obj_MatchAdvice");
		// The Find results are replaced by their "Label" children, so these fields hold the text
		// widgets that Update_MatchValue writes to.
		Obj_MatchFormat		= Obj_MatchFormat.transform.Find("Label").gameObject;
		Obj_MatchOpponent	= Obj_MatchOpponent.transform.Find("Label").gameObject;
		Obj_MatchAdvice		= Obj_MatchAdvice.transform.Find("Label").gameObject;

		Obj_ReturnButton	= GameObject.Find("Obj_Return");
		Ngui_Lib.AddBoxCollider(Obj_ReturnButton);

		Obj_Panel_Dialog		= GameObject.Find("Panel_Dialog");
		Obj_QuestInfomation		= GameObject.Find("Obj_QuestInfomation");
		Obj_CursorUp			= GameObject.Find("Obj_CursorUp");
		Obj_CursorDown			= GameObject.Find("Obj_CursorDown");

		Init_DialogStart();

		// 設定
		MatchSetting	MatchSetting = GlobalWork.GetInst().MatchSetting;
		// -1 clears any mission number left in the shared match settings by an earlier match.
		MatchSetting.missionNo	= -1;

		//タイムカウント計測可能化
		MatchSetting.isDisableTimeCount = false;
		MatchSetting.isCarryOverHP = false;

		// Counts the missions that have data. If index i is the first with no MissionData,
		// misson_max becomes i-1; for example, data for 0..39 gives 39. If all 56 exist, it stays
		// 56.
		misson_max = 56;
		for( int i = 0; i < misson_max; i++ ) {
			MissionData MissionStart  = MissionManager.GetInst().GetMissionData(i);
			if( null == MissionStart ) {
				misson_max = (i - 1);
				break;
			}
		}

		// プレイヤー初期化
		script_WrestlerDraw_Dialog = gameObject.AddComponent<WrestlerDraw_Dialog>();

		// バトルモードをミッションに設定
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.MissionMode;

		// 日本語設定なら戻る変える
		if( SaveData.inst.optionSettings.language == Language.EN ) return;
		GameObject Obj_Return = GameObject.Find("Obj_Return/Label");
		Ngui_Lib.setText(Obj_Return,"戻る");

		Ngui_Lib NguiLib = Menu_ResourceManager.Get_Ngui();
		GameObject obj = GameObject.Find("UI_Root/UI_Camera/Panel_Dialog/Dialog_MissionOpen/UnderLine");
		NguiLib.changeTexture(obj,"Mission_open_line_j");
	}

	void Start () {

		// Scans the saved ranks for the first uncleared mission. If all are cleared, the default
		// of 55 stays.
		Stage_Progress = 55;
		for( int i=0; i<56; i++ ) {
			MissionClearRank ClearRank = SaveData.GetInst().missionClearRank[i];
			if( ClearRank == MissionClearRank.NotCleared ) {		// 未クリア
				Stage_Progress = i;
				break;
			}
		}
		
		// Tutorials unlock one past the last clear. After them, progress rounds up to a multiple
		// of 5 as ((p-1+5)/5)*5. Progress 6 gives 10, progress 10 stays 10 and progress 11 gives
		// 15. The result is capped at misson_max.
		if( Stage_Progress < TUTORIAL_NUM ) {
			Stage_Open = Stage_Progress;
		} else {
			Stage_Open = (((Stage_Progress-1+MISSION_OPEN_NUM)/MISSION_OPEN_NUM)*MISSION_OPEN_NUM);
		}
		if( Stage_Open >= misson_max ) {
			Stage_Open = misson_max;
		}

		// Records the panel's resting y so every scroll position can be added to it.
		Obj_ScrollPanel	= GameObject.Find("Panel_Parent");
		Vector3 pos			= Obj_ScrollPanel.transform.localPosition;
		Scroll_Limit_Top	= pos.y;


		// プレートプレハブ化
		Quest_Plane = new GameObject[56];
		// Plates are stacked downward from y 184, 40 pixels apart, so plate i sits at 184 - 40i.
		float	y_offset	= 40;
		pos = Vector3.zero;
		pos.x	= -236f;
		pos.y	= 184;
		for( int i=0; i<56; i++ ) {
			Quest_Plane[i] = Instantiate( prefab_QuestPlate );
			Ngui_Lib.AddBoxCollider(Quest_Plane[i]);

			// Control
			if (i > Stage_Open) {
				// 操作(Collider)無効
				Ngui_Lib.ChangeWidgetCollider(Quest_Plane[i], false);
			}

			Quest_Plane[i].SetActive(true);
			Quest_Plane[i].transform.parent			= Obj_ScrollPanel.transform;
			Quest_Plane[i].transform.localPosition	= pos;
			Quest_Plane[i].transform.localScale		= Vector3.one;

			// Needs Quest_Plane[i] to be assigned first, because it looks up the plate's child
			// labels.
			Update_QuestElement(i);

			pos.y	-= y_offset;
		}
		Update_Side();


		// バックグラウンド
		Cursor		= GlobalParam.Mission_No;
		if( Cursor > Scroll_Rect_Size ) {
			Scroll_Rect_Top		= Cursor-Scroll_Rect_Size;
			Scroll_Rect_Bottom	= Scroll_Rect_Top + Scroll_Rect_Size;

			Scroll_Target = Scroll_Rect_Top * offset_y;
			Scroll_Offset = -offset_y;

			Update_Scroll();
		}

		Menu_SoundManager.StopBGM();
		Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU2, true, true);
		Update_Plane();
		Update_MatchValue();

		// プレイヤー情報
		WretelerActive(Cursor);

		// リターンからの場合はレコードスキップ（MissionResult）
		if( GlobalParam.flg_ReturnMission ) {
			script_WrestlerDraw_Dialog.Draw(false);
			GlobalParam.flg_ReturnMission = false;
		} else {
			Update_Side();

			// ダイアログシーケンス
			Set_Dialog_Sequence();
		}
	}







	/// <summary>
	/// Draws the panel at Target - Offset + Limit_Top, then multiplies Offset by 0.65. Starting
	/// from 40, Offset falls below 0.1 after about 14 frames. It then snaps to 0 and lets mouse
	/// input resume. When Offset is already 0, the method returns without moving the panel.
	/// </summary>
	void Update_Scroll() {
		if( Mathf.Abs(Scroll_Offset) < 0.1f ) {
			if( Scroll_Offset != 0 ) {
				flg_chnage_mouse_pos = false;
			}
			Scroll_Offset = 0f;
			return;
		}

		float pos_y = Scroll_Target - Scroll_Offset + Scroll_Limit_Top;
		Vector3 pos = Obj_ScrollPanel.transform.localPosition;
		pos.y = pos_y;
		Obj_ScrollPanel.transform.localPosition = pos;

		Scroll_Offset *= 0.65f;

		UIPanel panel = Obj_ScrollPanel.GetComponent<UIPanel>();
		// The clip offset moves opposite to the panel, so the clipped region stays fixed on screen
		// while the contents scroll.
		panel.clipOffset = new Vector2( 0, pos_y*-1 );
	}






	/// <summary>
	/// Assumes the object has a UILabel; otherwise the assignment throws.
	/// </summary>
	public void Set_Label( GameObject obj, string text )
	{
		UILabel	No = obj.GetComponent<UILabel>();
		No.text = text;
	}






	// ミッション内容を更新する
	void Update_QuestElement( int index )
	{
		// The same local holds the title text and then the rank-mark texture name.
		string	texture  = "";
		MissionData		 QuestData = MissionManager.GetInst().GetMissionData(index);

		// Plane設定
		if( index < TUTORIAL_NUM ) {
			// Tutorial plates show T. 1..6. Plate 7 shows "No. 2" because numbering restarts after
			// the tutorials.
			Set_Label( Quest_Plane[index].transform.Find("Label_No").gameObject, "T. "+(index+1) );
		} else {
			Set_Label( Quest_Plane[index].transform.Find("Label_No").gameObject, "No. "+(index-TUTORIAL_NUM+1) );
		}

		// Locked plates show a grey placeholder in the current language, hide the rank mark and
		// stop here, so no mission data is read for them.
		if( index > Stage_Open ) {
			string[] unlock_text = new string[] {
				"[808080]未解放[-]",
				"[808080]Hidden[-]"
			};
			Set_Label( Quest_Plane[index].transform.Find("Label_String").gameObject, unlock_text[(int)SaveData.inst.optionSettings.language] );
			Quest_Plane[index].transform.Find("Mark").gameObject.SetActive(false);
			return;
		}
		// The language enum is cast to an int and used as an index into the per-language text
		// arrays.
		texture	 = QuestData.titleText[(int)SaveData.inst.optionSettings.language];
		Set_Label( Quest_Plane[index].transform.Find("Label_String").gameObject, texture );

		// 自己ベスト記録参照
		MissionClearRank ClearRank = SaveData.GetInst().missionClearRank[index];
		if(ClearRank == MissionClearRank.NotCleared) {
			Quest_Plane[index].transform.Find("Mark").gameObject.SetActive(false);
			return;
		}

		// The small rank textures; the result dialog uses the large ones.
		switch(ClearRank) {
		case MissionClearRank.S:	texture = "Rank_S_S";
			break;
		case MissionClearRank.A:	texture = "Rank_A_S";
			break;
		case MissionClearRank.B:	texture = "Rank_B_S";
			break;
		case MissionClearRank.C:	texture = "Rank_C_S";
			break;
		}
		Ngui_Lib.ChangeTexture( Quest_Plane[index].transform.Find("Mark").gameObject, texture );
		Quest_Plane[index].transform.Find("Mark").gameObject.SetActive(true);
	}





	/// <summary>
	/// Fills the three info labels for Cursor. When focus is on Exit, only the headers are shown.
	/// </summary>
	void Update_MatchValue() {
		// ミッションデータ取得
		int language  = (int)SaveData.GetLanguage();
		MissionData MissionData = MissionManager.GetInst().GetMissionData(Cursor);


		// 形式
		string rule_text = mission_label[language,0];
		if( menuFocus == MenuFocus.MissionList )	rule_text += MissionData.matchRuleText[language];
		Set_Label( Obj_MatchFormat, rule_text );


		// 対戦相手
		string name_text = mission_label[language,1];
		WrestlerID wrestler_id;
		// Opponents come from match slots 4 to 7, and only slots with their entry flag set are
		// listed. When focus is on Exit, each entered opponent still adds a blank line.
		for( int i=0; i<4; i++ ) {
			wrestler_id = Get_WrestlerData( Cursor, (i+4) );
			if( wrestler_id != WrestlerID.Invalid ) {
				if( menuFocus == MenuFocus.Exit ) {
					name_text += "\n";
				} else {
					name_text += GlobalParam.Get_WrestlerName(wrestler_id) + "\n";
				}
			}
		}
		Set_Label( Obj_MatchOpponent, name_text );


		// アドバイス
		string advice_text = mission_label[language,2];
		// Advice text goes through ChangeCommand.ReplaceKeyWordsOfButtons before display.
		if( menuFocus == MenuFocus.MissionList )	advice_text += ChangeCommand.ReplaceKeyWordsOfButtons(MissionData.adviceText[language]);
		Set_Label( Obj_MatchAdvice, advice_text );
	}







	// ミッション情報の更新
	void Update_Plane( bool flg_input_mouse=false )
	{

		// Resets every plate to the normal line texture and then highlights the plate under the
		// cursor.
		for( int i=0; i<56; i++ ) {
			Ngui_Lib.ChangeTexture( Quest_Plane[i], "line_01");
		}
		Ngui_Lib.ChangeTexture( Quest_Plane[Cursor], "line_02");

		Update_MatchValue();

		// マウス入力の場合スクロールをしない
		if( flg_input_mouse ) return;

		// Scroll
		int stage_max = Stage_Open;

		// スクロールできる範囲内なら入る
		if( Cursor < Scroll_Rect_Top ) {
			// Moving up to index 0 snaps the window to 0..4 and eases in from one row away.
			if( Cursor == 0 ) {
				Scroll_Rect_Top		= 0;
				Scroll_Rect_Bottom	= Scroll_Rect_Size;

				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = -offset_y;

				return;
			}
			// Otherwise the window moves up one row. If it would go below 0, it is clamped to 0..4
			// without setting a new target.
			Scroll_Rect_Top--;
			Scroll_Rect_Bottom--;
			if( Scroll_Rect_Top < 0 ) {
				Scroll_Rect_Top		= 0;
				Scroll_Rect_Bottom	= Scroll_Rect_Size;
			} else {
				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = -offset_y;
			}
		}

		// スクロールできる範囲内なら入る
		if( Cursor > Scroll_Rect_Bottom ) {
			// Reaching the last open mission snaps the window so that it ends there. For example,
			// Stage_Open 15 gives Top 11 and Bottom 15.
			if( Cursor == stage_max ) {
				Scroll_Rect_Top		= stage_max - Scroll_Rect_Size;
				Scroll_Rect_Bottom	= stage_max;

				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = offset_y;

				return;
			}
			// Otherwise the window moves down one row. Once Bottom reaches stage_max, it is
			// clamped to end there without setting a new target.
			Scroll_Rect_Top++;
			Scroll_Rect_Bottom++;
			if( Scroll_Rect_Bottom >= stage_max ) {
				Scroll_Rect_Top		= stage_max - Scroll_Rect_Size;
				Scroll_Rect_Bottom	= stage_max;
			} else {
				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = offset_y;
			}
		}
	}




	// カーソル
	void Update_ScrollCursor()
	{
		// Anim_Work shrinks by a quarter each frame and resets to 7 once it falls below 0.01. This
		// makes the arrows bounce outward by up to 7 units.
		Anim_Work *= 0.75f;
		if( Anim_Work < 0.01f )	Anim_Work = 7;

		// Arrows stay hidden while only tutorials are open.
		if( Stage_Open < TUTORIAL_NUM ) {
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
			return;
		}

		Obj_CursorUp.SetActive(true);
		Obj_CursorDown.SetActive(true);
		// The up arrow hides when Top is below 2. The down arrow hides when Bottom is at least
		// misson_max-4; for example, misson_max 55 hides it from Bottom 51.
		if( (Scroll_Rect_Top) < 2 ) {
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(true);
		}
		if( Scroll_Rect_Bottom >= (misson_max-Scroll_Rect_Size) ) {
			Obj_CursorUp.SetActive(true);
			Obj_CursorDown.SetActive(false);
		}

		Vector3 pos;
		pos = Obj_CursorUp.transform.localPosition;
		pos.y = 262+Anim_Work;
		Obj_CursorUp.transform.localPosition = pos;

		pos = Obj_CursorDown.transform.localPosition;
		pos.y = -262-Anim_Work;
		Obj_CursorDown.transform.localPosition = pos;
	}



	/// <summary>
	/// Toggles focus between the list and the return button. The caller must call Update_Side
	/// afterward to refresh the button texture.
	/// </summary>
	void SwapMenuFocus() {
		if( menuFocus == MenuFocus.MissionList ) {
			SetMenuFocus( MenuFocus.Exit );
		} else {
			SetMenuFocus( MenuFocus.MissionList );
		}
	}
	void SetMenuFocus( MenuFocus focus ) {
		menuFocus = focus;
	}





	// ユーザー入力
	void Update_UserInput() {

		// Page moves (NextPage held) are checked before single steps, because both respond to a
		// repeating CursorUp or CursorDown.
		Update_ScrollCursor();

		if( menuFocus == MenuFocus.MissionList ) {
			// ページ送り
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				// Jumps 10 rows. A result between -9 and -1 clamps to 0. Cursor 0 gives -10, which
				// moves focus to Exit and returns Cursor to 0.
				Cursor -= 10;
				if( Cursor < 0 && Cursor > -10 ) Cursor = 0;
				int old_cursor = Scroll_Rect_Top;
				if( Cursor <= -10 ) {
					SetMenuFocus( MenuFocus.Exit );
					Update_Side();
					Cursor = 0;
					return;
				}

				// If the cursor leaves the window, the window moves so that Top equals Cursor. For
				// example, Top 10 and Cursor 4 give Top 4 and Bottom 8.
				if( Cursor < Scroll_Rect_Top ) {
					int count = Cursor - Scroll_Rect_Top;
					Scroll_Rect_Top		+= count;
					Scroll_Rect_Bottom	= Scroll_Rect_Top + Scroll_Rect_Size;
				}

				Update_Plane( true );	// Scroll無し
				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = offset_y;

				delay = GlobalParam.WRESTLER_DRAW_WAIT;
				// If the window did not move, the pointer does not need to follow.
				if( old_cursor == Scroll_Rect_Top )	return;


				// マウスがある場合は強制移動しない
				if( Menu_MouseInput.flg_keep_cursor ) {
					return;
				}
				flg_chnage_mouse_pos=true;
				// Shifts mouse_pos by the same number of rows as the window, and pauses mouse
				// input until the scroll settles.
				mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
				return;
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				Cursor += 10;
				// With Stage_Open 20, Cursor 15 becomes 25 and clamps to 20. Cursor 20 becomes 30,
				// which moves focus to Exit.
				if( Cursor > Stage_Open && Cursor < Stage_Open + 10 ) Cursor = Stage_Open;
				int old_cursor = Scroll_Rect_Top;
				if( Cursor >= Stage_Open + 10 ) {
					SetMenuFocus( MenuFocus.Exit );
					Update_Side();
					Cursor = Stage_Open;
					return;
				}

				// If the cursor passes the window, the window moves so that Bottom equals Cursor.
				if( Cursor > Scroll_Rect_Bottom ) {
					int count = Cursor - Scroll_Rect_Bottom;
					Scroll_Rect_Bottom	+= count;
					Scroll_Rect_Top		= Scroll_Rect_Bottom - Scroll_Rect_Size;
				}

				Update_Plane( true );	// Scroll無し
				Scroll_Target = Scroll_Rect_Top * offset_y;
				Scroll_Offset = offset_y;

				delay = GlobalParam.WRESTLER_DRAW_WAIT;
				if( old_cursor == Scroll_Rect_Top )	return;


				// マウスがある場合は強制移動しない
				if( Menu_MouseInput.flg_keep_cursor ) {
					return;
				}
				flg_chnage_mouse_pos=true;
				mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
				return;
			}


			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				Cursor--;
				// Stepping above the first mission moves focus to the return button and keeps
				// Cursor at 0.
				if( Cursor < 0 ) {
					SetMenuFocus( MenuFocus.Exit );
					Update_Side();
					Cursor = 0;
				} else {
					int old_cursor = Scroll_Rect_Top;

					Update_Plane();
					delay = GlobalParam.WRESTLER_DRAW_WAIT;
					if( old_cursor == Scroll_Rect_Top )	return;

					// マウスがある場合は強制移動しない
					if( Menu_MouseInput.flg_keep_cursor ) {
						return;
					}
					flg_chnage_mouse_pos=true;
					mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
					// A negative value wraps mouse_pos to the last open mission.
					if( mouse_pos < 0 ) mouse_pos = Stage_Open;
				}
				return;
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				Cursor++;
				// Stepping past the last open mission moves focus to the return button and keeps
				// Cursor at Stage_Open.
				if( Cursor > Stage_Open ) {
					SetMenuFocus( MenuFocus.Exit );
					Update_Side();
					Cursor = Stage_Open;
				} else {
					int old_cursor = Scroll_Rect_Top;

					Update_Plane();
					delay = GlobalParam.WRESTLER_DRAW_WAIT;
					if( old_cursor == Scroll_Rect_Top )	return;

					// マウスがある場合は強制移動しない
					if( Menu_MouseInput.flg_keep_cursor ) {
						return;
					}
					flg_chnage_mouse_pos=true;
					mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
				}
				return;
			}


			// 決定
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				// Opens the start dialog for Cursor. Update then polls the dialog instead of the
				// menu.
				Wakeup_DialogStart();	// 初期化処理
				return;
			}

		} else {
			// From the return button, Up wraps to the last open mission.
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				SetMenuFocus( MenuFocus.MissionList );
				Update_Side();
				Cursor = Stage_Open;

				int old_cursor = Scroll_Rect_Top;
				Update_Plane();
				delay = GlobalParam.WRESTLER_DRAW_WAIT;
				if( old_cursor == Scroll_Rect_Top )	return;

				// マウスがある場合は強制移動しない
				if( Menu_MouseInput.flg_keep_cursor ) {
					return;
				}
				flg_chnage_mouse_pos=true;
				mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
				return;
			}
			// From the return button, Down wraps to the first mission.
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				SetMenuFocus( MenuFocus.MissionList );
				Update_Side();
				Cursor = 0;

				int old_cursor = Scroll_Rect_Top;
				Update_Plane();
				delay = GlobalParam.WRESTLER_DRAW_WAIT;
				if( old_cursor == Scroll_Rect_Top )	return;

				// マウスがある場合は強制移動しない
				if( Menu_MouseInput.flg_keep_cursor ) {
					return;
				}
				flg_chnage_mouse_pos=true;
				mouse_pos = (mouse_pos - old_cursor) + Scroll_Rect_Top;
				return;
			}
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				flg_Exit	= true;
				Ngui_Lib.ChangeTexture( Obj_ReturnButton, "button_012_rect_on");
				return;
			}
		}
		// Cancel first moves focus from the list to the return button; a second Cancel exits.
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			if( menuFocus == MenuFocus.MissionList ) {
				SwapMenuFocus();

				Update_Side();
			}else {
				flg_Exit	= true;
			}
			return;
		}



		// マウス操作が有効ならマウス操作を行う
		if( flg_chnage_mouse_pos ) {
			return;
		}
		Mouse_Input();
	}
    




	// スクロールホイールで動かしたとき
	void ScrollWheel() {
		// Input_ScrollWheel returns the new top row. If it is unchanged, nothing moves.
		int Rect_Temp = Scroll_Rect_Top;
		Scroll_Rect_Top = Menu_MouseInput.Input_ScrollWheel(Scroll_Rect_Top);
		Scroll_Rect_Bottom = (Scroll_Rect_Top + Scroll_Rect_Size);
		if( Rect_Temp == Scroll_Rect_Top )	return;

		// The wheel wraps around: scrolling above the top jumps to the last window, and scrolling
		// past the last window jumps back to the top. When every open mission fits in one window,
		// the top stays at 0.
		if( Scroll_Rect_Top < 0 ) {
			// For example, with Stage_Open 20, scrolling above the top gives Top 16 and Bottom 20,
			// and scrolling past 16 returns to 0..4.
			Scroll_Rect_Top = Mathf.Max(0, Stage_Open - Scroll_Rect_Size);
			Scroll_Rect_Bottom = Stage_Open;
		}
		if( Scroll_Rect_Top > (Stage_Open - Scroll_Rect_Size) ) {
			Scroll_Rect_Top = 0;
			Scroll_Rect_Bottom = Scroll_Rect_Size;
		}

		Scroll_Target = Scroll_Rect_Top * offset_y;
		Scroll_Offset = offset_y;
	}






	// マウス(タッチパネル)操作
	void Mouse_Input() {
		// With nothing under the pointer, the hover state is cleared, so the next hover plays its
		// sound again.
		if( Menu_MouseInput.Check_HitObject() == false ) {
			mouse_pos = -1;
			flg_hit_return = MenuFocus.MissionList;
			return;
		}

		// マウスが触れているオブジェクト
		for( int i=Scroll_Rect_Top; i<(Scroll_Rect_Top+11); i++ ) {
			if( i >= 56 )	break;
			if( Quest_Plane[i] != Menu_MouseInput.GetHiTObject() ) continue;
			ScrollWheel();

			// マウスがクリックされたとき
			if( Input.GetMouseButtonDown(0) ) {
				if( Cursor != mouse_pos ) {
					mouse_pos = i;
					Cursor = mouse_pos;
					Update_Plane(true);
					delay=GlobalParam.WRESTLER_DRAW_WAIT;
				}
				if( menuFocus == MenuFocus.Exit ) {
					menuFocus = MenuFocus.MissionList;
					Update_Side();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				Wakeup_DialogStart();	// 初期化処理
				return;
			}


			// マウスに触れてるオブジェクトが前と同じなら終了
			if( mouse_pos == i ) continue;

			// マウスカーソルと選択メニューのカーソルの位置が違うならマウスを優先させる
			if( Cursor != i ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				
				menuFocus = MenuFocus.MissionList;
				Update_Side();

				mouse_pos = i;
				Cursor = mouse_pos;
				Update_Plane(true);
				if( menuFocus == MenuFocus.MissionList ) {
					script_WrestlerDraw_Dialog.Change_Bright( 0, false );
				} else {
					script_WrestlerDraw_Dialog.Change_Bright( 0, true );
				}
				delay=GlobalParam.WRESTLER_DRAW_WAIT;
			} else {
				mouse_pos = Cursor;
			}
			return;
		}

		// Clicking the return button exits. Hovering it moves focus to Exit once per entry.
		if( Obj_ReturnButton == Menu_MouseInput.GetHiTObject() ) {
			if( Input.GetMouseButtonDown(0) ) {
				if( menuFocus == MenuFocus.MissionList ) {
					SetMenuFocus( MenuFocus.Exit );
					Update_Side();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				flg_Exit	= true;
				Ngui_Lib.ChangeTexture( Obj_ReturnButton, "button_012_rect_on");
				return;
			}
			if( flg_hit_return != MenuFocus.Exit ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				flg_hit_return = MenuFocus.Exit;
				SetMenuFocus( flg_hit_return );
				Update_Side();
			}
		}
	}




	// Collider操作
	void ActiveCollider( bool flg ) {
		// リスト
		for( int i=0; i<Stage_Open+1; i++ ) {
			Ngui_Lib.ChangeWidgetCollider( Quest_Plane[i], flg );
		}
	}







	// サイドメニュー
	void Update_Side()
	{
		// The return button texture shows whether it has focus.
		if( menuFocus == MenuFocus.MissionList ) {
				Ngui_Lib.ChangeTexture( Obj_ReturnButton, "button_012_rect_off");
		} else {
				Ngui_Lib.ChangeTexture( Obj_ReturnButton, "button_012_rect_active");
		}
	}





	// プレイヤーを表示
	void WretelerActive( int index ) {
		// Draws the wrestler from match slot 4 of the mission at index, facing right, in dialog
		// position slot 0.
		MissionData MissionStart  = MissionManager.GetInst().GetMissionData(index);

		script_WrestlerDraw_Dialog.Draw(true);
		script_WrestlerDraw_Dialog.Set( 0, MissionStart.matchSetting.matchWrestlerInfo[4].wrestlerID, WrestlerDraw_Dialog.POS_TYPE.DIALOG2, 0, PlDirEnum.Right );
		script_WrestlerDraw_Dialog.WresterDirection( 0, true );
		script_WrestlerDraw_Dialog.SetPosition( 0, 5, 0 );
	}





	// ミッション開始時、結果シーケンスをダイアログで表示
	void Set_Dialog_Sequence() {
		// Runs once after coming back from a mission, because the flag is cleared at once.
		if( !GlobalParam.flg_Mission_Start )	return;

		GlobalParam.flg_Mission_Start	= false;

		// Always true at this point, so a new record always dims the list and refreshes every
		// plate below.
		flg_MissionResult	= true;
		int			Mission_No	= GlobalParam.Mission_No;
		MissionData MissionStart  = MissionManager.GetInst().GetMissionData(Mission_No);

		MissionClearRank MissionResult = MissionManager.GetInst().GetMissionClearRank(Mission_No);

		// ポーズから戻るとミッション失敗
		if( GlobalParam.flg_ReturnPoseMenu ) {
			GlobalParam.flg_ReturnPoseMenu	= false;
			MissionResult = MissionClearRank.NotCleared;
		}
		MissionReward_List[Reward_Record_Count].type	= REWARD_TYPE.RESULT;
		MissionReward_List[Reward_Record_Count].value	= (int)MissionResult;
		Reward_Record_Count++;

		// If the mission was already cleared before, only the result dialog is queued, and a
		// higher enum value replaces the saved rank. No skills or unlocks are queued in this case.
		if( SaveData.GetInst().missionClearRank[Mission_No] != MissionClearRank.NotCleared ) {
			// 前のミッション結果が良い場合は、情報を上書き更新
			if( MissionResult > SaveData.GetInst().missionClearRank[Mission_No] ) {
				SaveData.GetInst().missionClearRank[Mission_No] = MissionResult;
				SaveData.GetInst().Save();
			}

			// チュートリアルの場合はオープンを進めない
			if( Mission_No < TUTORIAL_NUM ) {
				return;
			}

			// 結果のみ表示
			flg_Dlg_Exit	= true;

			// Control
			Obj_ScrollPanel.GetComponent<UIPanel>().alpha		= NO_ACTIVE_ALPHA_RATE;
			Obj_QuestInfomation.GetComponent<UIPanel>().alpha	= NO_ACTIVE_ALPHA_RATE;
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);


			// Plane Update
			for( int i=TUTORIAL_NUM; i<56; i++ ) {
				Update_QuestElement(i);
			}

			AchievementManager.inst.CheckUnlock(AchievementEnum.TutorialClear);
			AchievementManager.inst.CheckUnlock(AchievementEnum.ClearedHalfOfMissions);
			AchievementManager.inst.CheckUnlock(AchievementEnum.MissionComplete);
			AchievementManager.inst.CheckUnlock(AchievementEnum.MissionMaster);

			return;
		}
		// 新規記録の場合は保存
		SaveData.GetInst().missionClearRank[Mission_No] = MissionResult;

		AchievementManager.inst.CheckUnlock(AchievementEnum.TutorialClear);
		AchievementManager.inst.CheckUnlock(AchievementEnum.ClearedHalfOfMissions);
		AchievementManager.inst.CheckUnlock(AchievementEnum.MissionComplete);
		AchievementManager.inst.CheckUnlock(AchievementEnum.MissionMaster);

		// スキル取得
		for( int i=0; i<5; i++ ) {
			// ミッション成功していなければ飛ばす
			if( MissionResult == MissionClearRank.NotCleared ) {
				break;
			}

			if( MissionStart.rewardSkills[i] == SkillID.Invalid )	continue;

			foreach( SkillID skill in SaveData.GetInst().subscrib_wrestler_move_id ) {
				if( skill == MissionStart.rewardSkills[i] ) {
					flg_Reward = true;
					break;
				}
			}
			if( flg_Reward )	break;

			MissionReward_List[Reward_Record_Count].type	= REWARD_TYPE.SKILL;
			MissionReward_List[Reward_Record_Count].value	= (int)MissionStart.rewardSkills[i];
			Reward_Record_Count++;
		}



		// 一番新しいクリアを探索
		// Stage更新
		int		progress = 55;
		int		stage_open = 0;
		for( int i=0; i<56; i++ ) {
			MissionResult = SaveData.GetInst().missionClearRank[i];
			if( MissionResult == MissionClearRank.NotCleared ) {		// 未クリア
				progress = i;
				break;
			}
		}

		if( progress < TUTORIAL_NUM ) {
			stage_open = progress;
		} else {
			stage_open = (((progress-1+MISSION_OPEN_NUM)/MISSION_OPEN_NUM)*MISSION_OPEN_NUM);
		}
		if( stage_open >= misson_max ) {
			stage_open = misson_max;
		}

		if( stage_open != Stage_Open ) {
			MissionReward_List[Reward_Record_Count].type	= REWARD_TYPE.OPEN_MISSION;
			MissionReward_List[Reward_Record_Count].value	= 0;

			// 操作(Collider)有効
			for( int i=0; i<(stage_open+1); i++ ) {
				Ngui_Lib.ChangeWidgetCollider( Quest_Plane[i], true );
			}

			Reward_Record_Count++;
		}
		// Stage_Open is updated here so that the plate refresh below shows the newly unlocked
		// titles.
		Stage_Open	= stage_open;


		// 結果のみ表示
		if( flg_MissionResult ) {
			flg_Dlg_Exit	= true;

			// Control
			Obj_ScrollPanel.GetComponent<UIPanel>().alpha		= NO_ACTIVE_ALPHA_RATE;
			Obj_QuestInfomation.GetComponent<UIPanel>().alpha	= NO_ACTIVE_ALPHA_RATE;
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);


			// Plane Update
			for( int i=0; i<56; i++ ) {
				Update_QuestElement(i);
			}
		}
		SaveData.GetInst().Save();
	}





	// ダイアログ内容を更新する
	void Set_Dialog_Element() {
		// Reads the entry at Reward_Disp_Count, which Check_Dialog_Sequence increments only after
		// this call.
		int			Mission_No	= GlobalParam.Mission_No;
		int			Index		= Reward_Disp_Count;
		MissionData MissionStart  = MissionManager.GetInst().GetMissionData(Mission_No);

		GameObject	obj;
		string		str  = "";
		int			value = MissionReward_List[Index].value;
		Back.SetActive(true);
		switch( MissionReward_List[Index].type ) {
		case REWARD_TYPE.RESULT:
			obj = Dialog_Success.transform.Find("Label_No").gameObject;
			str = "Mission "+MissionStart.missionIndexText;
			Set_Label( obj, str );

			obj = Dialog_Success.transform.Find("Label_String").gameObject;
			str = MissionStart.titleText[(int)SaveData.inst.optionSettings.language];
			Set_Label( obj, str );

			// 成功失敗の判定
			if( value == 0 ) {
				// 失敗
				obj = Dialog_Success.transform.Find("Rank_Mark").gameObject;
				obj.SetActive(false);

				obj = Dialog_Success.transform.Find("UnderLine").gameObject;
				obj.SetActive(false);

				obj = Dialog_Success.transform.Find("Rank_Mark_Failed").gameObject;
				obj.SetActive(true);

				obj = Dialog_Success.transform.Find("Line_Failed").gameObject;
				obj.SetActive(true);
			} else {
				// 成功
				obj = Dialog_Success.transform.Find("Rank_Mark_Failed").gameObject;
				obj.SetActive(false);

				obj = Dialog_Success.transform.Find("Line_Failed").gameObject;
				obj.SetActive(false);

				obj = Dialog_Success.transform.Find("Rank_Mark").gameObject;
				// Success shows the large rank texture for the saved rank.
				switch( (MissionClearRank)value ) {
				case MissionClearRank.S:	str = "Rank_S_L";
											break;
				case MissionClearRank.A:	str = "Rank_A_L";
											break;
				case MissionClearRank.B:	str = "Rank_B_L";
											break;
				case MissionClearRank.C:	str = "Rank_C_L";
											break;
				}
				Ngui_Lib.ChangeTexture( obj, str );

			}
			break;
		case REWARD_TYPE.WRESTLER:
			obj = Dialog_NewWrestler.transform.Find("Label_WrestlerGroup").gameObject;
			str = "NEW JAPAN PRO-WRESTLING";
			Set_Label( obj, str );

			obj = Dialog_NewWrestler.transform.Find("Label_WrestlerName").gameObject;
			str = DataBase.GetWrestlerFullName( (WrestlerID)value );
			Set_Label( obj, str );
			break;
		case REWARD_TYPE.SKILL:
			SkillInfo			 skill_info	= new SkillInfo();
			skill_info = SkillInfoManager.inst.GetSkillInfo((SkillID)MissionReward_List[Index].value);

			obj = Dialog_Reward.transform.Find("Label_Category").gameObject;
			string[] skill_text_get = new string[] {
				"新技入手！",
				"Get New Move!",
			};
			Set_Label( obj, skill_text_get[(int)SaveData.inst.optionSettings.language] );

			obj = Dialog_Reward.transform.Find("Label_PartsName").gameObject;
			// The category label comes from the first skill slot whose sortingOrder is positive.
			for( int j=0; j<(int)SkillSlotEnum.Num; j++ ) {
				if( skill_info.sortingOrder[j] > 0 ) {
					SkillSlotData skill_slot_data = SkillSlotDataMan.GetSkillSlotData( (SkillSlotEnum)j );

					str = ChangeCommand.ChangeCommandName( skill_slot_data.name[(int)SaveData.inst.optionSettings.language] );
					Set_Label( obj, str );
					break;
				}
			}

			obj = Dialog_Reward.transform.Find("Label_Name").gameObject;
			Set_Label( obj, skill_info.skillName[(int)SaveData.inst.optionSettings.language] );
			break;
		// PARTS entries show fixed text; OPEN_MISSION has no case here, so its dialog keeps its
		// static content.
		case REWARD_TYPE.PARTS:
			obj = Dialog_Reward.transform.Find("Label_Category").gameObject;
			Set_Label( obj, "新パーツ入手！" );

			obj = Dialog_Reward.transform.Find("Label_PartsName").gameObject;
			Set_Label( obj, "上腕" );

			obj = Dialog_Reward.transform.Find("Label_Name").gameObject;
			Set_Label( obj, "パーツ名" );
			break;
		}
	}
	void Close_Dialog() {
		Dialog_Success.SetActive( false );
		Dialog_NewWrestler.SetActive( false );
		Dialog_Reward.SetActive( false );
		Dialog_MissionOpen.SetActive( false );
	}
	/// <summary>
	/// Hides all four dialogs and returns false once every queued entry has been shown. Otherwise
	/// it opens the next entry's dialog at zero scale, fills it and advances the read index.
	/// </summary>
	bool Check_Dialog_Sequence() {
		Close_Dialog();
		Vector3 scale	= Vector3.zero;

		if( Reward_Record_Count == Reward_Disp_Count ) {	// 終了
			return false;
		}
		switch( MissionReward_List[Reward_Disp_Count].type ) {
		case REWARD_TYPE.RESULT:
			Dialog_Success.SetActive(true);
			Dialog_Success.transform.localScale = scale;
			Dlg_Kind = DIALOG_TYPE_RESULT;
			break;
		case REWARD_TYPE.WRESTLER:
			Dialog_NewWrestler.SetActive(true);
			Dialog_NewWrestler.transform.localScale = scale;
			Dlg_Kind = DIALOG_TYPE_NEWWRESTLER;
			break;
		case REWARD_TYPE.SKILL:
			Dialog_Reward.SetActive(true);
			Dialog_Reward.transform.localScale = scale;
			Dlg_Kind = DIALOG_TYPE_REWARD;
			break;
		case REWARD_TYPE.PARTS:
			Dialog_Reward.SetActive(true);
			Dialog_Reward.transform.localScale = scale;
			Dlg_Kind = DIALOG_TYPE_REWARD;
			break;
		case REWARD_TYPE.OPEN_MISSION:
			Dialog_MissionOpen.SetActive(true);
			Dialog_MissionOpen.transform.localScale = scale;
			Dlg_Kind = DIALOG_TYPE_OPENMISSION;
			break;
		}

		Set_Dialog_Element();
		dlg_scale	= 0;
		Reward_Disp_Count++;

		return true;
	}




	// ダイアログ表示アニメーション
	bool Animation_Dialog_Sequence( bool flg )
	{
		// When opening, the scale starts from a floor of 0.01 and is multiplied by 2.5 each frame:
		// 0.025, 0.0625, 0.156, 0.39, 0.98, then clamped to 1 on the sixth call. When closing, it
		// is multiplied by 0.7 from 1 and reaches 0 after 13 calls.
		bool	flg_End = false;
		if( !flg ) {
			if( dlg_scale <= 0.01f ) {
				dlg_scale = 0.01f;
			}
			dlg_scale *= 2.5f;
			if( dlg_scale >= 1.0f ) {
				dlg_scale	= 1;
				flg_End		= true;
			}
		} else {
			dlg_scale *= 0.7f;
			if( dlg_scale <= 0.01f ) {
				dlg_scale	= 0.0f;
				flg_End		= true;
			}
		}

		// Only the y axis is scaled, so the dialog unfolds vertically.
		Vector3	scale = new Vector3(1,dlg_scale,1);
		switch( Dlg_Kind ) {
		case DIALOG_TYPE_RESULT:
			Dialog_Success.transform.localScale = scale;
			break;
		case DIALOG_TYPE_NEWWRESTLER:
			Dialog_NewWrestler.transform.localScale = scale;
			break;
		case DIALOG_TYPE_REWARD:
			Dialog_Reward.transform.localScale = scale;
			break;
		case DIALOG_TYPE_OPENMISSION:
			Dialog_MissionOpen.transform.localScale = scale;
			break;
		}


		// While closing, the dialog panel fades with the scale. While opening, it stays fully
		// opaque.
		if( flg ) {
			Obj_Panel_Dialog.GetComponent<UIPanel>().alpha = dlg_scale;
		} else {
			Obj_Panel_Dialog.GetComponent<UIPanel>().alpha = 1;
		}
		return flg_End;
	}
		



	// ダイアログシーケンス
	void Update_Dialog_Sequence() {
		if( !flg_Dlg_Exit )	return;

		// Steps: 0 takes the next entry or finishes, 1 opens it, 2 waits one second, 3 waits for
		// any key, 4 closes it, and 5 waits half a second before going back to 0.
		switch( Dlg_Seq ) {
		case 0:	if( !Check_Dialog_Sequence() ) {	// 終了
					Dlg_Seq		= 100;
				} else {
					script_WrestlerDraw_Dialog.Draw(false);
					Dlg_Seq++;
					dlg_delay	= 0;
				}
				break;
		case 1:	if( Animation_Dialog_Sequence(false) ) {	// 表示終了
					Dlg_Seq++;
				}
				break;
		case 2:	dlg_delay += Time.deltaTime;
				if( dlg_delay > 1f ) {
					dlg_delay	= 0;
					Dlg_Seq++;
				}
				break;
		case 3:	if( Input.anyKey ) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
					Dlg_Seq++;
				}
				break;
		case 4:	if( Animation_Dialog_Sequence( true ) ) {	// 表示終了
					Dlg_Seq++;
					dlg_delay	= 0;
				}
				break;
		case 5: dlg_delay += Time.deltaTime;
				if( dlg_delay > 0.5f ) {
					dlg_delay	= 0;
					Dlg_Seq		= 0;
				}
				break;


		// Restores the list and the wrestler. Clearing flg_Dlg_Exit gives control back to normal
		// Update processing on the next frame.
		case 100:	Close_Dialog();
					Back.SetActive(false);
					Obj_ScrollPanel.GetComponent<UIPanel>().alpha		= 1;
					Obj_QuestInfomation.GetComponent<UIPanel>().alpha	= 1;
					Obj_CursorUp.SetActive(true);
					Obj_CursorDown.SetActive(true);
					flg_Dlg_Exit = false;

					// プレイヤー情報
					script_WrestlerDraw_Dialog.Draw(true);
					break;
		}
	}










	/// <summary>
	/// Called from Awake. flg_Pause stays true until Wakeup_DialogStart, so Update does not poll
	/// the dialog before then.
	/// </summary>
	void Init_DialogStart() {
		script_Dialog_MissionStart			= Obj_Dialog_MissionStart.GetComponent<Dialog_MissionStart>();
		script_Dialog_MissionStart.flg_Pause= true;
		Obj_Dialog_MissionStart.SetActive(false);
	}
	void Wakeup_DialogStart() {
		Obj_ScrollPanel.GetComponent<UIPanel>().alpha		= NO_ACTIVE_ALPHA_RATE;
		Obj_QuestInfomation.GetComponent<UIPanel>().alpha	= NO_ACTIVE_ALPHA_RATE;
		Obj_CursorUp.SetActive(false);
		Obj_CursorDown.SetActive(false);
		// If a cursor move is still waiting for its wrestler redraw, the redraw happens now so the
		// dialog shows the right opponent.
		if( delay > 0 ) {		// 再検索
			WretelerActive( Cursor );
			delay = 0;
		}

		MissionData MissionStart  = MissionManager.GetInst().GetMissionData(Cursor);

		Obj_Dialog_MissionStart.SetActive(true);
		script_WrestlerDraw_Dialog.Change_Bright( 0, true );
		script_Dialog_MissionStart.Init_Param();
		script_Dialog_MissionStart.GetMissionData(MissionStart);
		// Mission_No is recorded here so Start can restore the cursor on return.
		GlobalParam.Mission_No = Cursor;
		if( Cursor < TUTORIAL_NUM )	script_Dialog_MissionStart.SetTutorial();

		string	title;
		title	 = "Mission "+MissionStart.missionIndexText+"\n";
		title	+= MissionStart.titleText[(int)SaveData.inst.optionSettings.language];
		script_Dialog_MissionStart.WakeupDialog(title);
		// Unpausing makes Update call Check_DialogStart each frame instead of reading menu input.
		script_Dialog_MissionStart.flg_Pause	= false;

		// スクロールバー停止
		ActiveCollider( false );

		GuideScript.ChangeID(31);
		GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_031_00);
	}


	// レスラーを取得する
	WrestlerID Get_WrestlerData(int index, int slot_no ) {
		MissionData MissionStart  = MissionManager.GetInst().GetMissionData(index);
		MatchWrestlerInfo wrestler_data = MissionStart.matchSetting.matchWrestlerInfo[slot_no];
		// Returns the slot's wrestler only if its entry flag is set; otherwise it returns Invalid.
		if( true == wrestler_data.entry ) {
			return wrestler_data.wrestlerID;
        }
		return WrestlerID.Invalid;
	}


	void Check_DialogStart() {
		// Does nothing until the start dialog reports that it is finished.
		if( false == script_Dialog_MissionStart.flg_Exit ) return;

		if( true == script_Dialog_MissionStart.flg_MatchStart && asyncEx == null ) {
			script_WrestlerDraw_Dialog.Erase( 0 );
			// The callback runs once the load reaches 0.9 and before the scene activates. It sets
			// flg_Mission_Start and Mission_No, so this scene's Set_Dialog_Sequence shows the
			// result when the player comes back.
			StartCoroutine( LoadNextExclusion( "Match", ( _scene ) =>
			{	// ファイルを非同期ロードしつつなんかする
				Menu_SoundManager.StopBGM();
				MissionManager.GetInst().InitMatchSettingForMission(Cursor);
				GlobalParam.flg_Mission_Start	= true;
				GlobalParam.Mission_No			= Cursor;
				GlobalParam.Call_BattleSceneAsync( _scene );
			} ) );
			return;
        }
		// Cancel undoes Wakeup_DialogStart: it pauses and hides the dialog, restores the guide,
		// brightness, panel alpha and colliders, and resets Mission_No to 0.
		if( true == script_Dialog_MissionStart.flg_Cancel ) {
			script_Dialog_MissionStart.Init_Param();
			script_Dialog_MissionStart.flg_Pause = true;
			Obj_Dialog_MissionStart.SetActive(false);

			GuideScript.ChangeID(30);
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_030_00);

			script_WrestlerDraw_Dialog.Change_Bright( 0, false );
			GlobalParam.Mission_No = 0;

			Obj_ScrollPanel.GetComponent<UIPanel>().alpha		= 1;
			Obj_QuestInfomation.GetComponent<UIPanel>().alpha	= 1;

			// スクロールバー停止
			ActiveCollider( true );

			if( Stage_Open >= TUTORIAL_NUM ) {
				Obj_CursorUp.SetActive(true);
				Obj_CursorDown.SetActive(true);
			}
		}
	}



	/// <summary>
	/// シーンの非同期読み込み
	/// </summary>
	IEnumerator LoadNextExclusion( string _scene_name, System.Action<string> onLoad = null )
	{
		// Starts the load only if none is pending. Activation is held back so the scene cannot
		// switch before the fade and the callback.
		if( asyncEx == null )
		{
			asyncEx = SceneManager.LoadSceneAsync( _scene_name );
		}
		asyncEx.allowSceneActivation = false;

		if( _scene_name == "Scene_MainMenu" )
		{
			// Only the main-menu exit fades out first, and the coroutine polls about once per
			// frame until the fade ends.
			Fade.GetInst().FadeOut( 10, -1 );
			while( !Fade.GetInst().IsFadeFinish() )
			{
				yield return new WaitForSeconds( 0f );
			}
		}

		// With activation held, Unity stops the load progress at 0.9, so this loop waits for the
		// load to be ready.
		while( asyncEx.progress < 0.9f )
		{
			yield return new WaitForSeconds( 0f );
		}
		if( onLoad != null ) onLoad( _scene_name );

		asyncEx.allowSceneActivation = true;
		// The first run sets the flag and yields on the operation. A later run that finds the flag
		// set clears the flag and asyncEx instead.
		if( sceneLoadEndFlag )
		{
			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		}
		sceneLoadEndFlag = true;
		yield return asyncEx;
	}






	void Update () {
		// The first frame only starts the fade-in, and later frames wait until it has finished.
		if( false == fadeInAfterFlag ) {
			Fade.GetInst().FadeIn( 10, 3 );
			fadeInAfterFlag = true;
			return;
		} else {
			if( false == Fade.GetInst().IsFadeFinish() ) return;
		}

		// ダイアログシーケンス
		if( flg_Dlg_Exit ) {
			Update_Dialog_Sequence();
			return;
		}

		// 戻る
		if( flg_Exit && asyncEx == null )
		{
			// 設定
			MatchSetting	MatchSetting = GlobalWork.GetInst().MatchSetting;
			MatchSetting.missionNo			= -1;
			MatchSetting.BattleRoyalKind	= BattleRoyalKindEnum.Off;
			MatchSetting.isShowGrappleInputTiming = false;
			GlobalParam.Mission_No			= 0;

			//タイムカウント計測可能化
			GlobalWork.GetInst().MatchSetting.isDisableTimeCount	= false;
			GlobalWork.GetInst().MatchSetting.isCarryOverHP			= false;

			GlobalParam.flg_Mission_Start	= false;
			script_WrestlerDraw_Dialog.Erase( 0 );
			StartCoroutine( LoadNextExclusion( "Scene_MainMenu" ) );
			return;
		}

		// While the start dialog is active, menu input and scrolling are suspended.
		if( script_Dialog_MissionStart != null ) {
			if( script_Dialog_MissionStart.flg_Pause == false && asyncEx == null )	{
				Check_DialogStart();
				return;
			}
		}


		// コントローラー操作
		Update_UserInput();
		// Scroll easing runs after input, so a move made this frame starts drawing at once.
		Update_Scroll();

		// プレイヤー情報(初期化)
		if( delay > 0.0f ) {
			delay -= Time.deltaTime;
			if( delay <= 0.0f ) {
				WretelerActive( Cursor );
				delay = 0.0f;
			}
		}
	}
}
