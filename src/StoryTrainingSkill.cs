/*
 * Builds and drives a training menu with three buttons, a 22-item skill grid in two columns of 11
 * and a sub window listing up to three prerequisite skills. Start creates every object, and after
 * that the component only acts when something calls InputMain, which dispatches on m_Mode. The
 * first two buttons open the grid for their category; the third clears the active flag that
 * callers read through IsActive. Picking an item whose state is STANDBY or GET opens a
 * confirmation dialog. On acceptance the screen fades to white, the skill is written into SaveData
 * (costing exp only when STANDBY), the acquisition effect plays behind a fade-in, and control
 * returns to the mode saved in m_ReturnMode.
 */
using UnityEngine;

public class StoryTrainingSkill : MonoBehaviour {
	// ボタン一覧.
	private GameObject		m_PrefabButton		= null;			//!< プレハブデータ.
	/// <summary>
	/// Button objects and their ButtonSelect components are parallel arrays indexed by m_CursorPos,
	/// filled in Start from the prefab loaded in Awake.
	/// </summary>
	private GameObject[]	m_ObjectButton		= null;			//!< ボタン.
	private ButtonSelect[]	m_ObjectButtonSelect	= null;		//!< ボタン.

	// メニュー.
	private static int		MAX_BUTTON			= 3;			//!< ボタンの最大数.
	/// <summary>
	/// Number of prerequisite slots shown in the sub window, which is also the number of columns
	/// read from each StoryTrainingData.m_NeedSkill row. MAX_BUTTON above fixes the three menu
	/// entries: index 0 is critical, 1 is special skill, and 2 is the last entry that Cancel jumps
	/// to.
	/// </summary>
	private static int		MaxNeedSkill		= 3;			//!< 必要スキルの最大数.

	/// <summary>
	/// The grid holds 22 items in two columns of 11, and a flat index is column * 11 + row, so 13
	/// means column 1, row 2.
	/// </summary>
	private const int		MAX_ITEM			= 22;			//!< アイテムの最大数.
	/// <summary>
	/// The base panel (title, exp text, gauge) is shown only while the menu cursor is on 0 or 1.
	/// </summary>
	private GameObject		m_ObjectBase		= null;			//!< 基本情報.
	private GameObject		m_ObjectBaseTitle	= null;			//!< 見出し.
	private GameObject		m_ObjectBaseExp		= null;			//!< 経験値.
	private GameObject		m_ObjectBaseGauge	= null;			//!< ゲージ.

	// スキルリスト.
	private GameObject[]			m_ObjectItem	= null;
	/// <summary>
	/// m_SkillItem[i] shows the skill id StoryTrainingData.m_SkillTable[m_CursorPos, i], so the
	/// same slot shows a different skill for each category.
	/// </summary>
	private StoryTrainingSkillItem[]		m_SkillItem		= null;

	// サブウィンドウ.
	private GameObject				m_ObjectSubWindow			= null;
	/// <summary>
	/// Sub window parts: a title, one centered and one left-aligned message where only one is
	/// visible at a time, and the prerequisite items.
	/// </summary>
	private GameObject				m_ObjectSubWindowTitle		= null;
	private GameObject				m_ObjectSubWindowTextC		= null;
	private GameObject				m_ObjectSubWindowTextL		= null;
	private GameObject[]			m_ObjectSubWindowSkill		= null;
	private StoryTrainingSkillItem[]		m_SubWindowSkillItem		= null;

	// 確認ダイアログ.
	private GameObject						m_ObjectSkillDialog = null;
	/// <summary>
	/// InputMain polls this component's IsActive and IsCancel to learn when and how the dialog
	/// closed.
	/// </summary>
	private StoryTrainingSkillDialog		m_SkillDialog		= null;

	// スキル取得演出.
	private GameObject						m_ObjectSkillGet	= null;
	/// <summary>
	/// InputMain polls IsActive on this component and destroys its object once the effect ends.
	/// </summary>
	private StoryTrainingSkillGet			m_SkillGet			= null;

	// ガイド表示.
	private Guide							m_Guide	= null;

	////////////////////////////////////////

	private int			m_CursorPos		= 0;				//!< カーソルの位置インデックス.
	/// <summary>
	/// Starts at -1 so that the first ChangeState call turns on the button under the cursor.
	/// </summary>
	private int			m_BeforePos		= -1;				//!< 更新用に保持する位置インデックス.
	/// <summary>
	/// Button last hovered by the mouse, so hovering only plays a sound and moves the cursor when
	/// it changes to another button.
	/// </summary>
	private int			m_MousePos		= 0;				//!< マウスカーソルの位置インデックス.

	/// <summary>
	/// Flat grid index, recomputed from X and Y by CursorUpdate in grid modes; -1 means nothing is
	/// selected and the sub window is hidden.
	/// </summary>
	private int			m_SkillCursor	= -1;				//!< スキルカーソルの位置インデックス.
	/// <summary>
	/// Column 0 or 1; both grid modes wrap it within that range.
	/// </summary>
	private int			m_SkillCursorX	= 0;				//!< スキルカーソルの位置X座標.
	/// <summary>
	/// Row, which wraps within 0..2 in Critical mode and within 0..10 in Skill mode.
	/// </summary>
	private int			m_SkillCursorY	= 0;				//!< スキルカーソルの位置Y座標.

	/// <summary>
	/// Grid item last hovered by the mouse; -1 after cancel, so the next hover always counts as a
	/// change.
	/// </summary>
	private int			m_SkillCursorMouse	= -1;			//!< スキルカーソルの位置インデックス.

	/// <summary>
	/// InputMain runs only the block matching this value, and each step of the acquire sequence
	/// advances it.
	/// </summary>
	private Mode		m_Mode			= Mode.Menu;		//!< 処理段階.
	/// <summary>
	/// Grid mode (Critical or Skill) to restore after the dialog is cancelled or the acquisition
	/// effect finishes.
	/// </summary>
	private Mode		m_ReturnMode	= Mode.Menu;		//!< 処理段階.

	/// <summary>
	/// Cleared when the menu should close; read by callers through IsActive.
	/// </summary>
	private bool		m_IsActive		= true;				//!< 制御フラグ.

	/// <summary>
	/// Menu, Critical and Skill take player input, while Dloag through SkillGet wait on the dialog,
	/// the fades and the effect.
	/// </summary>
	private enum Mode {
		Menu,				//!< メニュー入力.
		Critical,			//!< クリティカル選択.
		Skill,				//!< スキル選択.
		Dloag,				//!< ダイアログ.
		SkillFadeOut,		//!< スキル取得フェードアウト.
		SkillFadeIn,		//!< スキル取得フェードイン.
		SkillGet,			//!< スキル取得演出.
	}

	void Awake() {
		m_PrefabButton	= (GameObject)Resources.Load( "Interface/Prefab/Button_Select" , typeof(GameObject) );
	}

	/// <summary>
	/// Objects are found by fixed hierarchy paths, so renaming any of these scene or prefab nodes
	/// makes Find return null here.
	/// </summary>
	void Start () {
		GameObject Root	    = GameObject.Find( "UI_Root/UI_Camera/TrainingSkill(Clone)" );
		
		// ボタンの生成.
		m_ObjectButton			= new GameObject[MAX_BUTTON];
		m_ObjectButtonSelect	= new ButtonSelect[MAX_BUTTON];
		// The first button sits at (-360, 270) and each next one is 40 lower, giving y = 270, 230,
		// 190.
		Vector3 Position		= new Vector3( -360 , 270 , 0 );
		for( int i = 0 ; i < MAX_BUTTON ; i++ ) {
			m_ObjectButton[i]					= Object.Instantiate( m_PrefabButton ) as GameObject;
			m_ObjectButton[i].transform.parent	= Root.transform;
			m_ObjectButton[i].transform.localScale	= Vector3.one;
			m_ObjectButton[i].transform.localPosition	= Position;
			
			m_ObjectButtonSelect[i]				= m_ObjectButton[i].GetComponent<ButtonSelect>();
			// Label ids are consecutive from SkillMenuCritical, so button i shows text id
			// SkillMenuCritical + i; SetTitle relies on the same ordering.
			m_ObjectButtonSelect[i].Set_Label( StoryTextResource.GetText( StoryText.SkillMenuCritical + i ) , Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP );
			m_ObjectButtonSelect[i].SetDepth( 12 );
			
			Position.y				-= 40;
		}

// 基本情報.
		m_ObjectBase			= transform.Find( "Base" ).gameObject;
		m_ObjectBaseTitle		= transform.Find( "Base/Title" ).gameObject;
		m_ObjectBaseExp			= transform.Find( "Base/Exp/ExpBase/Name" ).gameObject;
		m_ObjectBaseGauge		= transform.Find( "Base/Exp/ExpBase/Gauge" ).gameObject;

		// スキルリストの生成.
		const float	TOP		= 0;
		const float	OFFSET	= 35;
		m_ObjectItem		= new GameObject[MAX_ITEM];
		m_SkillItem			= new StoryTrainingSkillItem[MAX_ITEM];
		for( int i = 0 ; i < MAX_ITEM ; i++ ) {
			// Items 0..10 form the left column at x = -175, and 11..21 the right column at x = 175
			// with row i - 11. For example, i = 13 lands at (175, -70).
			if( i < 11 ) {
				m_ObjectItem[i]							= (GameObject)( Object.Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingSkillItem" , typeof(GameObject) ) ) );
				m_ObjectItem[i].transform.parent		= transform.Find( "Menu" ).transform;
				m_ObjectItem[i].transform.localPosition	= new Vector3( -175 , TOP + ( i * -OFFSET ) , 0 );
				m_ObjectItem[i].transform.localScale	= Vector3.one;
				m_SkillItem[i]							= m_ObjectItem[i].GetComponent<StoryTrainingSkillItem>();
				// m_CursorPos is still 0 here, so items start with the critical row; SetSkill
				// refreshes them at the end of Start.
				m_SkillItem[i].SetItem( m_CursorPos , StoryTrainingData.m_SkillTable[m_CursorPos,i] );
			}
			else {
				m_ObjectItem[i]							= (GameObject)( Object.Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingSkillItem" , typeof(GameObject) ) ) );
				m_ObjectItem[i].transform.parent		= transform.Find( "Menu" ).transform;
				m_ObjectItem[i].transform.localPosition	= new Vector3( 175 , TOP + ( ( i - 11 ) * -OFFSET ) , 0 );
				m_ObjectItem[i].transform.localScale	= Vector3.one;
				m_SkillItem[i]							= m_ObjectItem[i].GetComponent<StoryTrainingSkillItem>();
				m_SkillItem[i].SetItem( m_CursorPos , StoryTrainingData.m_SkillTable[m_CursorPos,i] );
			}
		}


// サブウィンドウ.
		m_ObjectSubWindow			= transform.Find( "SubWindow" ).gameObject;
		m_ObjectSubWindowTitle		= transform.Find( "SubWindow/Window/Title" ).gameObject;
		m_ObjectSubWindowTextC		= transform.Find( "SubWindow/Window/Message" ).gameObject;
		m_ObjectSubWindowTextL		= transform.Find( "SubWindow/Window/MessageL" ).gameObject;
		m_ObjectSubWindowSkill		= new GameObject[MaxNeedSkill];
		m_SubWindowSkillItem		= new StoryTrainingSkillItem[MaxNeedSkill];
		for( int i = 0 ; i < MaxNeedSkill ; i++ ) {
			m_ObjectSubWindowSkill[i]					= (GameObject)Object.Instantiate( Resources.Load("Interface/Story/Prefabs/TrainingSkillItem" , typeof(GameObject) ) );
			m_ObjectSubWindowSkill[i].transform.parent	= transform.Find( "SubWindow/Window/Menu" ).transform;
			// Prerequisite slots are stacked 45 apart and hidden; CursorUpdate shows them only for
			// items whose state is NO.
			m_ObjectSubWindowSkill[i].transform.localPosition	= new Vector3( 0 , i * -45 , 0 );
			m_ObjectSubWindowSkill[i].transform.localScale	= Vector3.one;
			m_ObjectSubWindowSkill[i].SetActive( false );
		
			m_SubWindowSkillItem[i]						= m_ObjectSubWindowSkill[i].GetComponent<StoryTrainingSkillItem>();
			m_SubWindowSkillItem[i].SetItem( 1 , StoryTrainingData.m_SkillTable[1,i] );
		}

		// ガイドを取得.
		GameObject	GuideObject	= GameObject.Find( "UI_Root/Guide" );
		m_Guide		= GuideObject.GetComponent<Guide>();
		// The initial guide matches Menu mode; ConfirmSkill and Confirm change it, and closing the
		// dialog restores it.
		m_Guide.ChangeID( (int)StoryGuideID.SELECT_MENU );


		// The cursor fields are reset before SetTitle and SetSkill, which read m_CursorPos to fill
		// the panel and the grid.
		m_CursorPos		= 0;
		m_BeforePos		= -1;
		m_MousePos		= 0;

		m_IsActive		= true;

		// These calls must come after the base panel and all 22 items have been created, because
		// both methods touch those objects.
		SetTitle();
		SetSkill();

		m_ObjectSubWindow.SetActive( false );
	}

	/// <summary>
	/// Empty; all per-frame handling lives in the public InputMain.
	/// </summary>
	void Update () {
	}

	/// <summary>
	/// Every call turns off each button that is not under the cursor. The button under the cursor
	/// is turned on only when it differs from m_BeforePos, which then records it. Example: moving
	/// from 0 to 1 turns button 1 On and buttons 0 and 2 Off, and sets m_BeforePos to 1.
	/// </summary>
	private void ChangeState() {
		for( int i = 0 ; i < MAX_BUTTON ; i++ ) {
			if( m_CursorPos == i ) {
				if( m_CursorPos == m_BeforePos ) {
					continue;
				}
				m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.On );
				m_BeforePos = m_CursorPos;
			}
			else {
				m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.Off );			
			}
		}
	}

	//---------------------------------------------------------------.
	//!	入力処理.
	//---------------------------------------------------------------.
	public void InputMain() {
		// メニューのカーソル処理.
		if( m_Mode == Mode.Menu ) {
			// The mode checks below are separate ifs, not else-ifs, so a mode set by one block can
			// be handled by a later block in the same call. ChangeState runs before the keys are
			// read, so a cursor moved by Up or Down is highlighted on the next call.
			ChangeState();
			if( InputMainMenuKey() ) {
				return;
			}
			if( InputMouse() ) {
				return;
			}
		}

		// クリティカルの入力処理.
		if( m_Mode == Mode.Critical ) {
			if( InputCriticalKey() ) {
				return;
			}
			if( InputCriticalMouse() ) {
				return;
			}
		}

		// スキルの入力処理.
		if( m_Mode == Mode.Skill ) {
			if( InputSkillKey() ) {
				return;
			}
			if( InputSkillMouse() ) {
				return;
			}
		}

		// 確認ダイアログ中.
		if( m_Mode == Mode.Dloag && !m_SkillDialog.IsActive() ) {
			// The dialog has closed once it reports inactive. Either way the guide goes back to
			// the menu text.
			m_Guide.ChangeID( (int)StoryGuideID.SELECT_MENU );	// ガイドを変更.

			// キャンセルなら戻る.
			if( !m_SkillDialog.IsCancel() ) {
				// Accepted: fade from transparent black to opaque white over 30, and apply the
				// skill only once that fade has finished.
				Fade.GetInst().FadeOut( 30 , -1 );
				Fade.GetInst().SetFadeColor( new Color( 0.0f , 0.0f , 0.0f , 0.0f ) );
				Fade.GetInst().SetDestColor( new Color( 1.0f , 1.0f , 1.0f , 1.0f ) );
				m_Mode	= Mode.SkillFadeOut;
			}
			else {
				// Cancelled: drop the dialog and go back to the grid the player came from, with
				// the cursor unchanged.
				Destroy( m_ObjectSkillDialog );
				m_Mode	= m_ReturnMode;
			}
		}

		// スキル取得演出へ移行.
		if( m_Mode == Mode.SkillFadeOut && Fade.GetInst().IsFadeFinish() ) {
			// The skill id comes from the category row at the grid cursor. The state is read
			// before SetSkill below refreshes the items, so it still says whether the skill was
			// STANDBY or GET.
			int		no		= StoryTrainingData.m_SkillTable[m_CursorPos,m_SkillCursor];
			StoryWork.SKILL_STATE		state	= m_SkillItem[m_SkillCursor].GetState();

			// スキルの更新.
			if( m_CursorPos == 0 ) {	// クリティカルは1つのみ.
				// Category 0 marks the critical as owned and equips it. Only STANDBY pays its
				// m_CriticalExp cost, while GET means it is already owned, so it is only equipped
				// again.
				SaveData.story_data.m_pc.storyWrestlerGrowthInfo.criticalType[no]	= true;	// 取得データを更新.
				if( state == StoryWork.SKILL_STATE.STANDBY )	// 使用EXP減少.
				{
					SaveData.story_work.m_data.m_exp[m_CursorPos] -= (ushort)StoryTrainingData.m_CriticalExp[no];
				}

				// クリティカルは1つのみ.
				SaveData.story_data.m_pc.wrestlerParam.criticalType		= (CriticalTypeEnum)no;
			}

			// Category 1 follows the same rule with specialSkill and m_SpecialSkillExp, and writes
			// into the exp slot at index 1.
			if( m_CursorPos == 1 ) {
				SaveData.story_data.m_pc.storyWrestlerGrowthInfo.specialSkill[no]	= true;	// 取得データを更新.
				if( state == StoryWork.SKILL_STATE.STANDBY )	// 使用EXP減少.
				{
					SaveData.story_work.m_data.m_exp[m_CursorPos] -= (ushort)StoryTrainingData.m_SpecialSkillExp[no];
				}

				SaveData.story_data.m_pc.wrestlerParam.specialSkill		= (SpecialSkillEnum)no;
			}
			// The dialog has stayed alive behind the white fade and is destroyed only now.
			Destroy( m_ObjectSkillDialog );
			
			// スキル取得演出へ移行.
			m_ObjectSkillGet				= (GameObject)( Object.Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingSkillGet" , typeof(GameObject) ) ) );
			// The effect is parented to the UI camera and receives the category, skill id and the
			// state from before acquisition.
			m_ObjectSkillGet.transform.parent		= GameObject.Find( "UI_Root/UI_Camera" ).transform;
			m_ObjectSkillGet.transform.localScale	= Vector3.one;
			m_SkillGet						= m_ObjectSkillGet.GetComponent<StoryTrainingSkillGet>();
			m_SkillGet.SetSkill( m_CursorPos , no , state );

			// These refreshes run after the save data has changed, so the exp gauge and the item
			// states show the new values.
			SetTitle();
			SetSkill();

			// Fade back from opaque white to transparent over 30; the effect's activity is checked
			// only after this fade ends.
			Fade.GetInst().FadeIn( 30 , 0 );
			Fade.GetInst().SetFadeColor( new Color( 1.0f , 1.0f , 1.0f , 1.0f ) );
			Fade.GetInst().SetDestColor( new Color( 0.0f , 0.0f , 0.0f , 0.0f ) );
			m_Mode	= Mode.SkillFadeIn;
		}

		// フェードイン完了.
		if( m_Mode == Mode.SkillFadeIn && Fade.GetInst().IsFadeFinish() ) {
			// The fade-in has finished, so the next step waits for the acquisition effect to end.
			m_Mode	= Mode.SkillGet;
		}

		// スキル取得演出中.
		if( m_Mode == Mode.SkillGet && !m_SkillGet.IsActive() ) {
			// The effect has ended, so its object is removed and control returns to the grid mode
			// saved in m_ReturnMode.
			Destroy( m_ObjectSkillGet );
			m_Mode	= m_ReturnMode;
		}

	}


	//---------------------------------------------------------------.
	//!	メインメニューのキーを処理.
	//---------------------------------------------------------------.
	private bool InputMainMenuKey() {
		// Returns true when a key was consumed so that InputMain skips mouse handling this call.
		// Up and Down wrap the cursor, so Up from 0 gives 2, and each move refreshes the title and
		// the grid.
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_CursorPos--;
			if( m_CursorPos < 0 ) {
				m_CursorPos	= MAX_BUTTON - 1;
			}
			SetTitle();
			SetSkill();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_CursorPos++;
			if( MAX_BUTTON <= m_CursorPos ) {
				m_CursorPos	= 0;
			}
			SetTitle();
			SetSkill();
			return true;
		}
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			Confirm();
			return true;
		}
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			// The first Cancel moves the cursor to the last button; a Cancel while already on it
			// runs Confirm, which reaches case 2.
			if( m_CursorPos == MAX_BUTTON - 1 ) {
				Confirm();
			}
			else {
				m_CursorPos	= MAX_BUTTON - 1;
				ChangeState();
			}
			return true;
		}
		return false;
	}


	//---------------------------------------------------------------.
	//!	マウスの処理.
	//---------------------------------------------------------------.
	private bool InputMouse() {
		// Hovering a button moves the cursor and plays a sound once per change of button, and a
		// left click confirms the hovered button. A right click anywhere clears the active flag
		// directly, without changing the guide the way Confirm case 2 does.
		for( int i = 0 ; i < MAX_BUTTON ; i++ ) {
			if( m_ObjectButtonSelect[i].IsHitMousePointer() ) {
				if( m_MousePos != i ) {
					// SE を再生.
				    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

					m_MousePos		= i;
					m_CursorPos	= i;
					ChangeState();
					SetTitle();
					SetSkill();
				}

				if( Input.GetMouseButtonDown(0) ) {
					// If the keys moved the cursor after the last hover, m_MousePos still equals i
					// and the hover block is skipped, so the cursor is brought back to i here
					// before Confirm.
					if( m_CursorPos != i ) {
						m_CursorPos	= i;
						ChangeState();
						SetTitle();
						SetSkill();
					}
					// SE を再生.
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

					Confirm();
					return true;
				}
			}
		}

		
		if( Input.GetMouseButtonDown(1) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
			m_IsActive	= false;
			return true;
		}

		return false;
	}



	//---------------------------------------------------------------.
	//!	決定処理.
	//---------------------------------------------------------------.
	private void Confirm() {
		// Cases 0 and 1 put the grid cursor at column 0, row 0 and enter their grid mode;
		// CursorUpdate then computes index 0 and opens the sub window. Case 2 sets the town guide
		// and clears the active flag.
		switch( m_CursorPos ) {
		// クリティカル.
		case 0:
			m_SkillCursor		= 0;
			m_SkillCursorMouse	= 0;
			m_SkillCursorX		= 0;
			m_SkillCursorY		= 0;
			m_Mode				= Mode.Critical;
			CursorUpdate();
			break;

		// スキル.
		case 1:
			m_SkillCursor		= 0;
			m_SkillCursorMouse	= 0;
			m_SkillCursorX		= 0;
			m_SkillCursorY		= 0;
			m_Mode				= Mode.Skill;
			CursorUpdate();
			break;

		case 2:
			m_Guide.ChangeID( (int)StoryGuideID.SELECT_TOWN );	// ガイドを変更.
			m_IsActive		= false;
			break;
		}
	}





	//---------------------------------------------------------------.
	//!	タイトルを更新.
	//---------------------------------------------------------------.
	private void SetTitle() {
		// クリティカル・スペシャルなら表示.
		if( 0 <= m_CursorPos && m_CursorPos <= 1 ) {
			// The title uses the same consecutive text ids as the buttons, and the gauge maximum
			// passed to SetExp differs by category.
			Ngui_Lib.setText( m_ObjectBaseTitle , StoryTextResource.GetText( StoryText.SkillMenuCritical + m_CursorPos ) );
			m_ObjectBase.SetActive( true );
		
			if( m_CursorPos == 0 ) {
				int Exp = SaveData.story_work.m_data.m_exp[0];
				SetExp( Exp , 1650 );
			}

			if( m_CursorPos == 1 ) {
				int Exp = SaveData.story_work.m_data.m_exp[1];
				SetExp( Exp , 850 );
			}

		}
		else {
			m_ObjectBase.SetActive( false );
		}
	}



	//---------------------------------------------------------------.
	//!	経験値を更新.
	//---------------------------------------------------------------.
	private void SetExp( int Exp , int Max ) {
		{
			// The exp number is shown as it is; only the gauge below is clamped.
			string		s	= string.Format( "Exp {0}" , Exp );
			Ngui_Lib.setText( m_ObjectBaseExp , s );
		}

		{
			// The gauge width is Exp / Max clamped to 1. For example, 825 / 1650 gives 0.5, and
			// 2000 / 1650 gives 1.0.
			float	scale	= (float)Exp / Max;
			if( 1.0f < scale ) {
				scale	= 1.0f;
			}
			m_ObjectBaseGauge.transform.localScale	= new Vector3( scale , 1.0f , 1.0f );
		}
	}



	//---------------------------------------------------------------.
	//!	スキルを更新.
	//---------------------------------------------------------------.
	private void SetSkill() {
		// Every item is first rebound to the current category row; afterwards only the items that
		// the category can reach get UpdateInfo.
		for( int i = 0 ; i < MAX_ITEM ; i++ ) {
			m_SkillItem[i].SetItem( m_CursorPos , StoryTrainingData.m_SkillTable[m_CursorPos,i] );
		}

		// クリティカルならデータを更新.
		if( m_CursorPos == 0 ) {
			// These six are rows 0..2 of both columns, which matches the three-row wrap in
			// InputCriticalKey.
			int[]	CriticalList	= { 0 , 1 , 2 , 11 , 12 , 13};
			for( int i = 0 ; i < CriticalList.Length ; i++ ) {
				m_SkillItem[CriticalList[i]].UpdateInfo();
			}
		}

		// スペシャルならデータを更新.
		if( m_CursorPos == 1 ) {
			for( int i = 0 ; i < MAX_ITEM ; i++ ) {
				m_SkillItem[i].UpdateInfo();
			}
		}
	}


	//---------------------------------------------------------------.
	//!	クリティカルのキーを処理.
	//---------------------------------------------------------------.
	private bool InputCriticalKey() {
		// Critical mode moves on a 2 x 3 grid, with Y wrapping within 0..2 and X within 0..1. For
		// example, X = 1 and Y = 2 gives flat index 13.
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp  ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorY--;
			if( m_SkillCursorY < 0 ) {
				m_SkillCursorY	= 2;
			}
			CursorUpdate();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorY++;
			if( 3 <= m_SkillCursorY ) {
				m_SkillCursorY	= 0;
			}
			CursorUpdate();
			return true;
		}

		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft  ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorX--;
			if( m_SkillCursorX < 0 ) {
				m_SkillCursorX	= 1;
			}
			CursorUpdate();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorX++;
			if( 2 <= m_SkillCursorX ) {
				m_SkillCursorX	= 0;
			}
			CursorUpdate();
			return true;
		}


		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			// ConfirmSkill may return early without opening a dialog, and m_ReturnMode is set
			// either way; it is read only after a dialog closes.
			ConfirmSkill();
			m_ReturnMode	= Mode.Critical;
			return true;
		}
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			// Resetting both cursors to -1 before CursorUpdate deselects every item and hides the
			// sub window.
			m_SkillCursor		= -1;
			m_SkillCursorMouse	= -1;
			m_Mode				= Mode.Menu;
			CursorUpdate();
			return true;
		}
		return false;
	}






	//---------------------------------------------------------------.
	//!	クリティカルのマウス処理.
	//---------------------------------------------------------------.
	private bool InputCriticalMouse() {
		// A right click cancels before any hit test. Item hits are only examined when
		// Menu_MouseInput reports the pointer over an object.
		if( Input.GetMouseButtonDown(1) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursor		= -1;
			m_SkillCursorMouse	= -1;
			m_Mode				= Mode.Menu;
			CursorUpdate();
			return true;
		}

		if( !Menu_MouseInput.Check_HitObject() ) {
			return false;
		}

		// All 22 items are tested here, not only the six rows used in Critical mode.
		for( int i = 0 ; i < MAX_ITEM ; i++ ) {
			// マウスの場所を更新.
			if( m_SkillItem[i].IsHit() && m_SkillCursorMouse != i ) {
				// SE を再生.
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

				m_SkillCursorMouse	= i;
				// The hovered index is split back into column and row so that key input continues
				// from it; for example, i = 12 gives X = 1, Y = 1.
				m_SkillCursorX		= i / 11;	// X座標.
				m_SkillCursorY		= i % 11;	// Y座標.
				CursorUpdate();
			}

			if( m_SkillItem[i].IsHit() && Input.GetMouseButtonDown(0) ) {
				// SE を再生.
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
				
				// Here m_ReturnMode is set before ConfirmSkill, the reverse of the key path; the
				// outcome is the same.
				m_ReturnMode	= Mode.Critical;
				ConfirmSkill();
				return true;
			}
		}

		return false;
	}






	//---------------------------------------------------------------.
	//!	スキルを選択中.
	//---------------------------------------------------------------.
	private bool InputSkillKey() {
		// Skill mode uses the full two columns of 11 rows, so Y wraps within 0..10; otherwise it
		// matches InputCriticalKey.
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp  ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorY--;
			if( m_SkillCursorY < 0 ) {
				// Up from row 0 wraps to the bottom row, 10.
				m_SkillCursorY	= 10;
			}
			CursorUpdate();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorY++;
			if( 11 <= m_SkillCursorY ) {
				m_SkillCursorY	= 0;
			}
			CursorUpdate();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft  ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorX--;
			if( m_SkillCursorX < 0 ) {
				m_SkillCursorX	= 1;
			}
			CursorUpdate();
			return true;
		}
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursorX++;
			if( 2 <= m_SkillCursorX ) {
				m_SkillCursorX	= 0;
			}
			CursorUpdate();
			return true;
		}


		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			ConfirmSkill();
			m_ReturnMode	= Mode.Skill;
			return true;
		}
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel ) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursor		= -1;
			m_SkillCursorMouse	= -1;
			m_Mode				= Mode.Menu;
			CursorUpdate();
			return true;
		}
		return false;
	}






	//---------------------------------------------------------------.
	//!	スキルを選択中のマウス処理.
	//---------------------------------------------------------------.
	private bool InputSkillMouse() {
		// Same flow as InputCriticalMouse, except that a click plays no extra select sound here,
		// leaving ConfirmSkill to play it.
		if( Input.GetMouseButtonDown(1) ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

			m_SkillCursor		= -1;
			m_SkillCursorMouse	= -1;
			m_Mode				= Mode.Menu;
			CursorUpdate();
			return true;
		}

		if( !Menu_MouseInput.Check_HitObject() ) {
			return false;
		}

		for( int i = 0 ; i < MAX_ITEM ; i++ ) {
			// マウスの場所を更新.
			if( m_SkillItem[i].IsHit() && m_SkillCursorMouse != i ) {
				// SE を再生.
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

				m_SkillCursorMouse	= i;
				m_SkillCursorX		= i / 11;	// X座標.
				m_SkillCursorY		= i % 11;	// Y座標.
				CursorUpdate();
			}

			// A click acts on the first hit item in index order and then stops the loop.
			if( m_SkillItem[i].IsHit() && Input.GetMouseButtonDown(0) ) {
				m_ReturnMode	= Mode.Skill;
				ConfirmSkill();
				return true;
			}
		}

		return false;
	}




	//---------------------------------------------------------------.
	//!	カーソルのアイテムから確定処理.
	//---------------------------------------------------------------.
	private void ConfirmSkill() {
		// Only items in state STANDBY (can learn) or GET (owned) open the dialog. Any other state
		// plays an error sound and leaves the mode unchanged.
		StoryWork.SKILL_STATE	state	= m_SkillItem[m_SkillCursor].GetState();
		if( state != StoryWork.SKILL_STATE.STANDBY && state != StoryWork.SKILL_STATE.GET ) {
			// SE を再生.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2 , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
			return;
		}


		// SE を再生.
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );

		// ダイアログを作成.
		m_ObjectSkillDialog				= (GameObject)( Object.Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingSkillDialog" , typeof(GameObject) ) ) );
		m_ObjectSkillDialog.transform.parent		= GameObject.Find( "UI_Root/UI_Camera" ).transform;
		m_ObjectSkillDialog.transform.localScale	= Vector3.one;
		m_SkillDialog					= m_ObjectSkillDialog.GetComponent<StoryTrainingSkillDialog>();
		// The dialog receives the category, the skill id from the table and the state, and
		// InputMain then waits in Dloag mode until it closes.
		int		no		= StoryTrainingData.m_SkillTable[m_CursorPos,m_SkillCursor];
		m_SkillDialog.SetSkill( m_CursorPos , no );
		m_SkillDialog.SetState( state );
		m_Mode			= Mode.Dloag;

		// ガイドを変更.
		m_Guide.ChangeID( (int)StoryGuideID.SELL_SKILL );
	}





	//---------------------------------------------------------------.
	//!	カーソルを移動したときの更新.
	//---------------------------------------------------------------.
	private void CursorUpdate() {
		// カーソルの現在位置を更新.
		if( ( m_Mode == Mode.Critical ) || ( m_Mode == Mode.Skill ) ) {
			// In Menu mode the flat index is not recomputed, so the -1 set by cancel stays and
			// clears every highlight.
			m_SkillCursor	= m_SkillCursorX * 11 + m_SkillCursorY;
		}

		// Exactly one item is selected when m_SkillCursor is between 0 and 21, and none when it is
		// -1.
		for( int i = 0 ; i < MAX_ITEM ; i++ ) {
			if( m_SkillCursor == i ) {
				m_SkillItem[i].SetSelect( true );
			}
			else {
				m_SkillItem[i].SetSelect( false );
			}
		}

		// サブウィンドウの演出.
		if( 0 <= m_SkillCursor ) {
			// The sub window is visible exactly when a grid item is selected.
			m_ObjectSubWindow.SetActive( true );
		}
		else {
			m_ObjectSubWindow.SetActive( false );
		}

		// この先の処理は、カーソルが移動したときのみ処理する.
		if( m_SkillCursor < 0 ) {
			// With no selection, the text and prerequisite slots are left as they were, since the
			// window is hidden.
			return;
		}

		Ngui_Lib.setText( m_ObjectSubWindowTitle , StoryTextResource.GetText( StoryText.SkillMessageTitle ) );

		// 取得変数に応じて処理が変化.
		StoryWork.SKILL_STATE	state	= m_SkillItem[m_SkillCursor].GetState();
		// NORMAL, STANDBY, GET and SELECT use the centered message with one text each (GET and
		// SELECT share one) and hide the prerequisite slots.
		if( state == StoryWork.SKILL_STATE.NORMAL || state == StoryWork.SKILL_STATE.STANDBY || state == StoryWork.SKILL_STATE.GET || state == StoryWork.SKILL_STATE.SELECT ) {
			m_ObjectSubWindowTextC.SetActive( true );
			m_ObjectSubWindowTextL.SetActive( false );
			if( state == StoryWork.SKILL_STATE.NORMAL ) {
				Ngui_Lib.setText( m_ObjectSubWindowTextC , StoryTextResource.GetText( StoryText.SkillMessageNormal ) );
			}
			if( state == StoryWork.SKILL_STATE.STANDBY ) {
				Ngui_Lib.setText( m_ObjectSubWindowTextC , StoryTextResource.GetText( StoryText.SkillMessageAvailable ) );
			}
			if( state == StoryWork.SKILL_STATE.GET || state == StoryWork.SKILL_STATE.SELECT ) {
				Ngui_Lib.setText( m_ObjectSubWindowTextC , StoryTextResource.GetText( StoryText.SkillMessageLearned ) );
			}

			for( int i = 0 ; i < MaxNeedSkill ; i++ ) {
				m_ObjectSubWindowSkill[i].SetActive( false );
			}
		}
		// State NO switches to the left-aligned message and lists the prerequisites for the
		// selected item.
		if( state == StoryWork.SKILL_STATE.NO ) {
			m_ObjectSubWindowTextL.SetActive( true );
			m_ObjectSubWindowTextC.SetActive( false );
			Ngui_Lib.setText( m_ObjectSubWindowTextL , StoryTextResource.GetText( StoryText.SkillMessageUnavailable ) );

			for( int i = 0 ; i < MaxNeedSkill ; i++ ) {
				// Prerequisites come from the m_NeedSkill row at the flat cursor index, and a
				// negative entry leaves that slot hidden. Each shown slot is drawn as a category 1
				// item.
				if( 0 <= StoryTrainingData.m_NeedSkill[m_SkillCursor,i] ) {
					m_ObjectSubWindowSkill[i].SetActive( true );
					m_SubWindowSkillItem[i].SetItem( 1 , StoryTrainingData.m_NeedSkill[m_SkillCursor,i] );
					m_SubWindowSkillItem[i].UpdateInfo();
				}
				else {
					m_ObjectSubWindowSkill[i].SetActive( false );
				}
			}
		}
	}




	//---------------------------------------------------------------.
	//!	処理実行の有無を設定.
	//---------------------------------------------------------------.
	public void SetActive( bool IsActive ) {
		// Lets an owner switch the active flag, for example to set it again before reopening the
		// menu.
		m_IsActive	= IsActive;
	}


	//---------------------------------------------------------------.
	//!	処理実行の有無を返す.
	//---------------------------------------------------------------.
	public bool IsActive() {
		// Becomes false after the third button, a Cancel on it, or a right click in Menu mode.
		return m_IsActive;
	}
}
