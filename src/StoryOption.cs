/*
 * Runs an in-story options screen with six menu buttons, a wrestler profile panel, owned-belt
 * icons and a clear-rate panel, and each edit choice opens its own dialog. Start builds everything
 * only when StoryScpWork.m_is_option is set, and it keeps the component disabled until the dialog
 * prefabs have loaded and the UI exists. Update drives a small sequence in Seq: it fades the panel
 * in, then routes input to the menu or waits for the open dialog in m_ObjectDialog to close. After
 * an edit dialog closes it refreshes the profile; after a confirmed return it starts a delayed
 * scene load. Confirm on the last button sets Mode.End, which callers poll through IsEnd.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.Collections;
using Rewired;

/// <summary>
/// Menu owner that keeps the cursor, dialog flags and fade state shared by Update, the input
/// handlers and the dialog create/delete pairs.
/// </summary>
public class StoryOption : MonoBehaviour {

	/// <summary>
	/// Chosen in Confirm; within this class only End is read, by IsEnd.
	/// </summary>
	enum Mode{
		MainMenu,
		WrestlerNameAndProfile,
		Skill,
		Parameter,
		Moveset,
		ReturnToMenu,
		End,
	}


    /// <summary>
    /// Must match the column count of m_ButtonText, because Start reads the label for button i from
    /// column i.
    /// </summary>
    static int MAX_BUTTON = 6;            // ボタンの数
    private GameObject m_PrefabButton;			// ボタンのプレハブ
	private GameObject[]           m_ObjectButton;			// ボタンのオブジェクト
	private ButtonSelect[]         m_ObjectButtonSelect;	// ボタンのセレクト

	/// <summary>
	/// Used as BACK_BUTTON - 1, which is index 5, the last button ("Close").
	/// </summary>
	static int BACK_BUTTON = 6;

	/// <summary>
	/// Ranges 0..MAX_BUTTON-1 and wraps in InputKey; Confirm and SetScrollText branch on it.
	/// </summary>
	private int         m_CursorPos;            // 現在のカーソルの位置
	/// <summary>
	/// Lets ChangeState highlight a button only when the cursor has moved; CreateDialog also saves
	/// the cursor here so DeleteDialog can restore it.
	/// </summary>
	private int         m_BeforePos;            // 1フレーム前のカーソルの位置
	/// <summary>
	/// Button that was last hovered by the mouse, so hovering stays on a button without replaying
	/// the cursor sound each frame.
	/// </summary>
	private int         m_MousePos;             // マウスのポジション 

	/// <summary>
	/// Row is the integer value of the language setting (row 0 Japanese, row 1 English) and the
	/// column is the button index.
	/// </summary>
	private string[,] m_ButtonText = new string[,] {
		{"レスラーネーム＆プロフィール", "スキル", "パラメータ", "技装備", "メニューに戻る", "戻る"},
		{"Wrestler Name and Profile", "Skill", "Parameter", "Moveset", "Return to Menu", "Close"},
	};

    // キャラクターのポーズ
	static CreateWrestlerDisp	script_CreateWrestlerDisp;
	/// <summary>
	/// Static so other scripts can reach the display that Awake creates; it holds the last instance
	/// that ran Awake.
	/// </summary>
	public static CreateWrestlerDisp Get_Disp(){ return script_CreateWrestlerDisp; }

	// なまえ・プロフィール---------------------------
	private GameObject[] m_ObjectWrestlerLabel;
	private GameObject m_PrefabWrestlerProfile;
	private Dialog_WrestlerProfile m_DialogWrestlerProfile;

	// スキル-----------------------------------------
	private GameObject m_PrefabSkill;
	private Dialog_Skill m_DialogSkill;


	// パラメータ-------------------------------------
	private GameObject m_PrefabParameter;
	private Dialog_Parameter m_DialogParameter;


	// 技装備-----------------------------------------
	private GameObject m_PrefabArts;
	private Dialog_ArtsSetting m_DialogArtsSetting;


	// 汎用・選択肢
	private GameObject		m_PrefabDialogSelect;
	private Dialog_Select	edit_dialog_select;


	/// <summary>
	/// Set by Confirm to record which entry was chosen.
	/// </summary>
	private	Mode		m_Mode;
	/// <summary>
	/// Non-null means a scene change is pending; Update then only counts m_ChangeWait down and
	/// skips all other work.
	/// </summary>
	private	string		m_ChangeScene;
	/// <summary>
	/// Countdown in frames, not seconds: one step per Update call.
	/// </summary>
	private	float		m_ChangeWait;
	/// <summary>
	/// Current alpha of the base plane, 0 to 1, advanced by Update_AlphaAnim.
	/// </summary>
	float			Plane_alpha = 0f;

	// 現在ダイアログを開いているのか
	private  bool m_IsDialog;
	// 確認ダイアログを開いているのか
	private bool m_IsConfirmationDialog;
	// 汎用分類 / クラス
    Ngui_Lib ngui;

	// 作成したダイアログのオブジェクト
	private GameObject m_ObjectDialog;

	// 親オブジェクト
	private GameObject m_ObjectBasePlane;
	private GameObject m_BlackBG;
	private UIWidget ui_BlackBG;

	// 編集ポイント ラベル
	private GameObject m_ObjectEditPointLabel;

	// ベルト
	private GameObject[] m_ObjectBelt;
	
	// シナリオクリア率
	private GameObject m_ObjectScenarioClearRate;

	// オプションから
	public static bool m_IsFromOption;

	// ガイド用プレートオブジェクト.
	private GameObject m_ObjectPlate;

	/// <summary>
	/// Looked up by name in Awake and may stay null; only some callers check for that.
	/// </summary>
	Guide	m_guide;

	// レスラー情報の表示テキスト
	private string[] wrestler_data;


	// 初期化
	void Awake(){
        // Cached here because Start and the dialog creators use it for sprites and the centre
        // parent transform.
        ngui = Menu_ResourceManager.Get_Ngui();
        // Created here so the static accessor is ready before Start, but it stays disabled until
        // Start has built the menu.
        script_CreateWrestlerDisp = gameObject.AddComponent<CreateWrestlerDisp>();

		// Hidden until Start finishes building, so a half-built panel never shows.
		m_ObjectBasePlane = transform.Find("BasePlane").gameObject;
		m_ObjectBasePlane.SetActive(false);
		// Seeds the critical-move name that the dialogs edit; SetWrestlerData copies it back into
		// the save when Dialog_Create flags it as edited.
		Dialog_Create.critical_arts_name = SaveData.story_data.m_pc.criticalMoveName;

		script_CreateWrestlerDisp.enabled = false;

		// The guide is optional, so a missing "Guide" object leaves m_guide null.
		GameObject obj_guide = GameObject.Find("Guide");
		if(obj_guide != null){
			m_guide = obj_guide.GetComponent<Guide>();
		}
    }

	/// <summary>
	/// Step of the Update sequence: 0 fade in, 1 menu or dialog active, 2 short wait, 3 fade out, 4
	/// erase the display, then nothing.
	/// </summary>
	private int Seq;
	/// <summary>
	/// Seconds waited in Seq 2; the wait passes once it exceeds 0.25.
	/// </summary>
	private float delay;
	/// <summary>
	/// Coroutine so the prefab loads can yield; disabling the component first stops Update from
	/// touching fields that are still null.
	/// </summary>
	private IEnumerator Start(){

		if(StoryScpWork.m_is_option)
		{
			this.enabled = false;

			m_BlackBG = GameObject.Find("BlackBG");
			if(m_BlackBG != null){
				ui_BlackBG = m_BlackBG.GetComponent<UIWidget>();
			}
			// Darkens the shared background to 75% opacity behind the options panel.
			if(ui_BlackBG != null){
				Color col = ui_BlackBG.color;
				col.a = 0.75f;
				ui_BlackBG.color = col;
			}
			// Pushes the background's widgets up by the same depth offset as the rest of this
			// screen.
			UIWidget(m_BlackBG);

			// 非同期ロード

			yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Skill", asset => m_PrefabSkill = asset as GameObject));
			// Each load waits for the previous one, so all five prefabs exist before any Confirm
			// can instantiate them.
			yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_WrestlerProfile", asset => m_PrefabWrestlerProfile = asset as GameObject));
			yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Parameter", asset => m_PrefabParameter = asset as GameObject));
			yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_ArtsSetting", asset => m_PrefabArts = asset as GameObject));
			yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Select", asset => m_PrefabDialogSelect = asset as GameObject));

			// SetWrestlerData needs Skill_List.GetInst() for the edit-point total, so one is added
			// if none exists yet.
			if (Skill_List.GetInst() == null) {
				gameObject.AddComponent<Skill_List> ();
			}

			// ウレスラーラベルを取得
			string[] wrestler_data = new string[]{
				"Wrestler_Name",
				"Wrestler_ShortName",
				"Label_BirthPlace",
				"Label_BirthDay",
				"Label_HeightWeight",
				"Label_WeightClass",
				"Label_Sex",
				"Label_TrainingPoint",
				"SkillSp_Label",
				"Skill1_Label",
				"Skill2_Label",
				"Skill3_Label",
				"Skill4_Label",
				"Edit_Point"
			};

			// Index order here is the order SetWrestlerData fills: 0 name, 1 short name, 2
			// birthplace, 3 birthday, 4 height/weight, 5 weight class, 6 sex, 7 training points, 8
			// special skill, 9-12 skills, 13 edit points.
			m_ObjectWrestlerLabel = new GameObject[wrestler_data.Length];
			for (int i=0;i<m_ObjectWrestlerLabel.Length;i++) {
				m_ObjectWrestlerLabel[i] = transform.Find ("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/" + wrestler_data[i]).gameObject;
			}

			// Indices 5 and 6 are the weight-class and sex labels; they still receive text but are
			// hidden in story mode.
			if (GlobalParam.IsStoryMode ()) {
				m_ObjectWrestlerLabel [5].SetActive (false);
				m_ObjectWrestlerLabel [6].SetActive (false);
			}

			// ストーリ以外なら
			if (!GlobalParam.IsStoryMode()) {
				GameObject obj_parent = transform.Find ("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo").gameObject;

				// Japanese keeps this local position; English moves the icon to (-216, 227). The
				// position is applied only after parenting, so it is local to the character panel.
				Vector3 pos = new Vector3 (-180f, 223f, 0f);
				m_ObjectEditPointLabel = new GameObject ();
				if (SaveData.inst.optionSettings.language == Language.JP) {
					ngui.create_sprite (m_ObjectEditPointLabel, "Obj_EditPoint_Label", "edit_point_j", pos, 2, Ngui_Lib.POS.CC);
				} else {
					ngui.create_sprite (m_ObjectEditPointLabel, "Obj_EditPoint_Label", "edit_point_e", pos, 2, Ngui_Lib.POS.CC);
					pos = new Vector3 (-216f, 227f, 0f);
				}

				m_ObjectEditPointLabel.transform.parent = obj_parent.transform;
				m_ObjectEditPointLabel.transform.localScale = Vector3.one;
				m_ObjectEditPointLabel.transform.localPosition = pos;
			}

			// The plate texture follows the language: "c_window" for English and "c_window_j"
			// otherwise.
			m_ObjectPlate = transform.Find ("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo").gameObject;
			if (SaveData.inst.optionSettings.language == Language.EN) {
				ngui.changeTexture (m_ObjectPlate, "c_window");
			} else {
				ngui.changeTexture (m_ObjectPlate, "c_window_j");
			}

			// ベルト画像を起動
			CreateBelt();

			// シナリオクリア記録表示
			m_ObjectScenarioClearRate = (GameObject)Instantiate(Resources.Load("Interface/Story/Prefabs/ScenarioClearRate", typeof(GameObject)));
			// Sits under the UI camera rather than under this object, so Confirm's Close branch
			// must destroy it on its own.
			m_ObjectScenarioClearRate.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
			m_ObjectScenarioClearRate.transform.localScale = Vector3.one;

			m_ObjectBasePlane = transform.Find("BasePlane").gameObject;
			InitCamera();
			// Widgets get the depth offset only after the belt and edit-point objects have been
			// added under the base plane.
			UIWidget(m_ObjectBasePlane);

			UIWidget(m_ObjectScenarioClearRate);


			// 編集用変数を初期化
			CreateMenu_SceneManager.edit_data = SaveData.story_data.m_pc;

			GameObject Parent = GameObject.Find ("UI_Root/UI_Camera/Option(Clone)");
            // Buttons are parented under the options root, start at (-390, 240) and step down 40
            // each, so the six sit at y 240, 200, 160, 120, 80 and 40.
            m_PrefabButton = (GameObject)Resources.Load("Interface/Prefab/Button_Select", typeof(GameObject));
            m_ObjectButton = new GameObject[MAX_BUTTON];
            m_ObjectButtonSelect = new ButtonSelect[MAX_BUTTON];

            Vector3 Pos = new Vector3(-390f, 240f, 0f);
            for (int i = 0; i < MAX_BUTTON; i++)
            {

				m_ObjectButton[i] = Instantiate(m_PrefabButton) as GameObject;

				m_ObjectButton[i].transform.parent = Parent.transform;
				m_ObjectButton[i].transform.localScale = Vector3.one;
				m_ObjectButton[i].transform.localPosition = Pos;
				m_ObjectButtonSelect[i] = m_ObjectButton[i].GetComponent<ButtonSelect>();
                m_ObjectButtonSelect [i].Set_Label (m_ButtonText [(int)SaveData.inst.optionSettings.language, i], Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP);

                Pos.y -= 40f;

				UIWidget(m_ObjectButton[i]);
			}

			// With m_BeforePos at -1, the first ChangeState sees the cursor as moved, highlights
			// button 0 and shows its guide text.
			m_CursorPos = 0;
			m_BeforePos = -1;
			m_MousePos = 0;

			// Shows the wrestler model and fills the labels before the panel is made visible.
			WretelerActive(true);
			SetWrestlerData(false);

			Menu_MouseInput.RegistCancelButton(m_ObjectButton, false);

			m_ObjectBasePlane.SetActive(true);
			// Re-enabled only now, so Update first runs with every button and label in place.
			this.enabled = true;

			script_CreateWrestlerDisp.enabled = true;
		}

	}

	/// <summary>
	/// Polls once per frame until Resources.LoadAsync finishes, then passes the asset, which is
	/// null if the path held nothing, to the callback.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync (path);

		while (!resReq.isDone) {
			yield return 0;
		}

		if (callback != null) {
			callback (resReq.asset);
		}
	}

	//　次のシーンに遷移
	void ChangeScene(string scene_name)
	{
		// At one step per frame, the load starts after 20 Update calls, which lets the current
		// frame's teardown finish first.
		m_ChangeScene = scene_name;
		m_ChangeWait = 20;
	}

	/// <summary>
	/// Does nothing unless StoryScpWork.m_is_option is set, matching Start.
	/// </summary>
	void Update(){

		if(StoryScpWork.m_is_option)
		{

			// シーン遷移
			if(m_ChangeScene != null) {
				if(m_ChangeWait > 0) {
					m_ChangeWait--;
					if(m_ChangeWait <= 0) {
						m_ChangeWait = 0;

						StartCoroutine("LoadNext", m_ChangeScene);
					}
				}

				// While a scene change is pending, the sequence, belt refresh and input are all
				// skipped.
				return;
			}

			switch( Seq )
			{
			case 0:
				// Fade in; Update_AlphaAnim(false) reports done once alpha passes 1.
				if( Update_AlphaAnim( false ) ) Seq++;
				break;

			case 1:
				// While any dialog is open the menu is hidden and the method returns before
				// UserInput, so menu input is ignored.
				if (m_IsDialog) {

					m_ObjectBasePlane.SetActive (false);
					m_ObjectScenarioClearRate.SetActive (false);
					for (int i = 0; i < MAX_BUTTON; i++) {
						m_ObjectButton [i].SetActive (false);
					}

					// 確認ダイアログを出して、
					if (m_IsConfirmationDialog) {
						// Confirmation path: after a positive answer, the dialog is destroyed and
						// the fade-out steps run from Seq 2.
						if (DeleteConfirmationDialog ()) {
							m_IsDialog = false;
							m_IsConfirmationDialog = false;

							// 編集用ダイアログを削除
							Destroy (m_ObjectDialog);
							delay = 0f;
							Seq++;
						}
						return;
					}

					// Yes on the return-to-menu dialog: tears down the model, clears the shared
					// edit target and schedules the story main menu.
					if(DeleteDialog())
					{
						Dialog_Create.is_cos = false;
		    			Destroy(m_ObjectDialog);
						script_CreateWrestlerDisp.Erase(0);
						script_CreateWrestlerDisp.Delete();
						CreateMenu_SceneManager.edit_data = null;
						ChangeScene("Scene_StoryMainMenu");

						Seq++;
					}
					// Checks the edit dialogs in order; || stops at the first one that reports
					// closed, so DeleteDialogArts runs its camera reset only when the three before
					// it return false.
					delay = 0f;

					if( DeleteDialogWrestlerNameAndProfile() || DeleteDialogParameter() || DeleteDialogSkill() || DeleteDialogArts() ) {
						m_IsDialog = false;

						// 編集用ダイアログを削除
		    			Destroy(m_ObjectDialog);

						m_ObjectBasePlane.SetActive( true );
						m_ObjectScenarioClearRate.SetActive (true);

						WretelerActive(true);
						// Reloads every label so values changed in the dialog show on the panel.
						SetWrestlerData(true);

						for(int i=0;i<MAX_BUTTON;i++){
							m_ObjectButton[ i ].SetActive( true );
						}

						SetScrollText();
					    // Puts the guide back to the menu's ID once an edit dialog closes.
					    m_guide.ChangeID(205);

					}
					return;
				}
				break;

			case 2:
				delay += Time.deltaTime;
				// Quarter-second pause before the fade-out starts.
				if( delay > 0.25f ) Seq++;
				break;
			case 3:
				// Fade out by factor 0.8 per frame; from full alpha this takes 18 frames to fall
				// below 0.02.
				if( Update_AlphaAnim( true ) ) Seq++;
				break;
			case 4:
				// Final cleanup runs once; Seq then moves to 5, which no case handles.
				script_CreateWrestlerDisp.Erase(0);
				script_CreateWrestlerDisp.Delete();
				CreateMenu_SceneManager.edit_data = null;
				Seq++;
				break;
			}

			// Belt icons are rebuilt every frame from the save, so newly gained belts show at
			// once.
			UpdateBeltImage();

			UserInput();

		}

	}

	/// <summary>
	/// Fades out and waits for that fade to finish, then preloads the scene with activation held
	/// back.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name) {
		Fade.GetInst( ).FadeOut( 10, -1 );

		//明け待ち
		while( Fade.GetInst( ).IsFadeFinish( ) == false ) {
			// WaitForSeconds(0) just waits one frame between checks.
			yield return new WaitForSeconds( 0f );
		}

		var async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;

		//読み込み待ち
		while( async.progress < 0.9f )
		{
			yield return new WaitForSeconds( 0f );
		}

		async.allowSceneActivation = true;

		// Starts the fade-in as activation is allowed, then waits for the load operation to
		// finish.
		Fade.GetInst().FadeIn( 10, 10 );

		yield return async;
	}


	/// <summary>
	/// ChangeState runs every frame so mouse or key cursor moves made in the previous frame get
	/// highlighted.
	/// </summary>
	void UserInput(){
		// パッドの上下でカーソル変更
		ChangeState();

		// キー入力の時は処理しない
		if( InputKey() ) { return; }
		// マウス入力
		if( InputMouse() ) { return; }
	}

	/// <summary>
	/// Returns true when a pad or key action was handled, so the mouse is not checked in the same
	/// frame.
	/// </summary>
	private bool InputKey()
    {
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            m_CursorPos--;
            // Wraps from the top to the last button: cursor 0 up becomes 5.
            if (m_CursorPos < 0) m_CursorPos = MAX_BUTTON - 1;
            return true;
        }
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            m_CursorPos++;
            // Wraps from the bottom to the first button: cursor 5 down becomes 0.
            if (MAX_BUTTON <= m_CursorPos) m_CursorPos = 0;
            return true;
        }

		if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm )) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Confirm();
            return true;
        }
		if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel )) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Cancel on the last button activates it; otherwise it only moves the cursor there, so
            // two Cancels are needed from any other button.
            if (m_CursorPos == BACK_BUTTON - 1) {
				Confirm ();
				return true;
			} else {
	            m_CursorPos = BACK_BUTTON - 1;
				ChangeState();
				return true;
			}
		}
        return false;
    }

	/// <summary>
	/// Hovering moves the cursor; a left click on a hovered button runs Confirm for the current
	/// m_CursorPos.
	/// </summary>
	private bool InputMouse()
	{
		for(int i = 0; i < MAX_BUTTON; i++)
		{
			if ( m_ObjectButtonSelect[ i ].IsHitMousePointer() )
			{
				// The click is checked before the hover update below, so Confirm uses the cursor
				// as it stood when this frame began.
				if( Input.GetMouseButtonDown( 0 ) )
				{
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    Confirm();
                    return true;
                }

                // No change while the pointer stays on the same button.
                if (m_MousePos == i) continue;
                if (m_CursorPos == i)
                {
                    // Cursor already here from keys: record the hover without playing the sound
                    // again.
                    m_MousePos = m_CursorPos;
                }
                else
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    m_MousePos = i;
                    m_CursorPos = i;
                    ChangeState();
                    continue;
                }
            }
		}

		return false;
	}

	/// <summary>
	/// Maps each menu button index to its guide scroll text; any other cursor value clears the
	/// text.
	/// </summary>
	void SetScrollText( ) {
		if(m_guide != null){
			int num = -1;
			switch(m_CursorPos){
			case 0:
				num = 2;
				break;
			case 1:
				num = 15;
				break;
			case 2:
				num = 16;
				break;
			case 3:
				num = 6;
				break;
			case 4:
				num = 14;
				break;
			case 5:
				num = 13;
				break;
			}
			
			if(num == -1){
				m_guide.SetText(null);
			} else {
				m_guide.SetText( Dialog_Create.GetScrollText(num) );
			}
		}
	}

	/// <summary>
	/// Buttons other than the cursor are set Off on every call, but the cursor's button is set On,
	/// with guide text refreshed, only when it differs from m_BeforePos.
	/// </summary>
	void ChangeState()
	{
		for(int i = 0; i < MAX_BUTTON; i++)
		{
            if(m_CursorPos == i)
            {
				if( m_CursorPos == m_BeforePos ) { continue; }
				m_ObjectButtonSelect[ i ].Set_Active( ButtonSelect.State.On );
				SetScrollText( );
				m_BeforePos = m_CursorPos;
			}else
			{
				m_ObjectButtonSelect[ i ].Set_Active( ButtonSelect.State.Off );
			}
		}
	}

	/// <summary> 選択処理 </summary>
	void Confirm()
	{
		// Clears the guide first, so only the chosen dialog's setup or UpdateGuide writes new
		// text.
		if(m_guide != null){
			m_guide.SetText(null);
		}

		if(m_CursorPos == 0)
		{
			CreateDialogWrestlerNameAndProfile();
			m_Mode = Mode.WrestlerNameAndProfile;
		}

		if(m_CursorPos == 1)
		{
			CreateDialogSkill();
			m_Mode = Mode.Skill;
		}

		if(m_CursorPos == 2){
			CreateDialogParameter();
			m_Mode = Mode.Parameter;
		}

		if(m_CursorPos == 3){
			CreateDialogArts();
			m_Mode = Mode.Moveset;
		}
		// Runs for every choice, but only cursors 0-3 change the guide ID.
		UpdateGuide();

		if(m_CursorPos == 4)
		{
			CreateReturnMenuDialog();
			m_Mode = Mode.ReturnToMenu;
		}
		
		// Close: marks End for IsEnd and removes the model, its dialog layer and the clear-rate
		// panel, which lives outside this object.
		if(m_CursorPos == 5)
		{
			m_Mode = Mode.End;
			script_CreateWrestlerDisp.Delete();

			Destroy (GameObject.Find ("WrestlerLayer_Dialog"));
			Destroy (m_ObjectScenarioClearRate);
		}
	}

	// 処理終了を送る
	public bool IsEnd(){
		return (m_Mode == Mode.End ? true : false);
	}

	/// <summary>
	/// flg false fades in linearly at 10 per second (about 0.1 s to full); flg true fades out
	/// geometrically. Returns true on the frame the target is reached and applies the alpha to the
	/// base plane every call.
	/// </summary>
	private bool Update_AlphaAnim( bool flg ) {
		bool ret = false;

		if( !flg )
		{
			Plane_alpha += Time.deltaTime * 10;
			
			if( Plane_alpha > 1f ) {
				ret = true;
				Plane_alpha = 1f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if( Plane_alpha < 0.02f )
			{
				ret = true;
				Plane_alpha = 0f;
			}
		}
		
		Ngui_Lib.change_color_alpha( m_ObjectBasePlane, Plane_alpha );

		return ret;
	}

	// レスラーデータをセット
	private void SetWrestlerData(bool update_edit_skill_name){
		// Rebuilt sized to the label count, so unfilled entries stay null and are passed to their
		// labels that way.
		wrestler_data = new string[m_ObjectWrestlerLabel.Length];

		wrestler_data[0] = GetWrestlerFullName();
		wrestler_data[1] = SaveData.story_data.m_pc.wrestlerParam.nickName;
		wrestler_data[2] = CountryDataManager.inst.GetCountryName( SaveData.story_data.m_pc.wrestlerParam.country );
		wrestler_data[3] = GetBirth();
		wrestler_data[4] = GlobalParam.BodySize( SaveData.story_data.m_pc.wrestlerParam.height, SaveData.story_data.m_pc.wrestlerParam.weight );
		string[,] weight_class_text = new string[,] {
			{"ヘビー級", "ジュニアヘビー級"},
			{"Heavy", "Junior"}
		};
		// Weight class and sex are looked up by [language, enum value]; the tables hold 2 and 4
		// columns.
		wrestler_data[5] = weight_class_text[ (int)SaveData.inst.optionSettings.language, (int)SaveData.story_data.m_pc.wrestlerParam.weightClass ];

		string[,] SEX_TEXT = new string[,] {
			{"男", "女", "男？", "女？"},
			{"Male", "Female", "Male(?)", "Female(?)"}
		};
		wrestler_data[6] = SEX_TEXT [(int)SaveData.inst.optionSettings.language, (int)SaveData.story_data.m_pc.wrestlerParam.sex];
		string[] TP_Text = new string[] {
			"[ff0000]トレーニングポイント[-]\n{0}pts.",
			"[ff0000]Training Points[-]\n{0}pts."
		};
		// Example: 120 points in English gives "[ff0000]Training Points[-]" on one line and
		// "120pts." on the next; the bracket tags are NGUI colour markup.
		wrestler_data [7] = string.Format (TP_Text[(int)SaveData.inst.optionSettings.language], SaveData.story_data.m_tra_point );		// TP

		// スキルの取得
		int cnt = 0;
		// Scans all 91 skill slots, skipping empty ones. Special-move slots fill labels 9, 10 and
		// so on in slot order; any other used slot writes label 8, so the last such slot wins.
		for (int i=0; i<91; ++i) {
			SkillID id = SkillID.Empty;

			id = SaveData.story_data.m_pc.wrestlerParam.skillSlot[i];
			if( SaveData.story_data.m_pc.wrestlerParam.skillAttr[i] == SkillSlotAttr.None) continue;
			string s = DataBase.GetSkillName( id );

			if( SaveData.story_data.m_pc.wrestlerParam.skillAttr[i] == SkillSlotAttr.SpecialMove ){
				wrestler_data[ 9 + cnt ] = s;
				cnt++;
			} else {
				// Copies a pending critical-move name from the dialog into the save once, then
				// clears the flag.
				if(Dialog_Create.isValid_EditCriticalMoveName){
					SaveData.story_data.m_pc.criticalMoveName = Dialog_Create.critical_arts_name;
					Dialog_Create.isValid_EditCriticalMoveName = false;
				}
				// A custom critical-move name replaces the skill's database name; an empty one
				// falls back to it.
				if(string.IsNullOrEmpty(SaveData.story_data.m_pc.criticalMoveName)){
					wrestler_data[ 8 ] = s;
				} else {
					wrestler_data[ 8 ] = SaveData.story_data.m_pc.criticalMoveName;
				}
			}
		}

		if( !GlobalParam.IsStoryMode() ) {
			// Outside story mode, label 13 shows used versus available edit points, e.g. "12  /
			// 30", and its position depends on the language.
			CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint( Dialog_Create.wparam );
			CreateMenu_SceneManager.user_edit_point = SaveData.GetInst().GetEditPoint();
			wrestler_data[ 13 ] = CreateMenu_SceneManager.edit_data.editPoint + "  / " + CreateMenu_SceneManager.user_edit_point;
			
			if( SaveData.inst.optionSettings.language == Language.JP ) {
				m_ObjectWrestlerLabel[ 13 ].transform.localPosition = new Vector3( -6f, 224f, 0f );
			}
			else {
				m_ObjectWrestlerLabel[ 13 ].transform.localPosition = new Vector3( -38f, 224f, 0f );
			}
		}
		else {
			// In story mode, label 7 (training points) moves to (234, 64).
			m_ObjectWrestlerLabel[ 7 ].transform.localPosition = new Vector3( 234f, 64f, 0f );
		}

		// 情報のセット
		int i_wl = 0;
		// Label i gets wrestler_data[i], so both arrays must keep the same order.
		foreach(string str in wrestler_data){
			Ngui_Lib.setText( m_ObjectWrestlerLabel[ i_wl ], str );
			i_wl++;
		}

	}

	private string GetWrestlerFullName(){
		// Reverse order puts name2 first, e.g. name1 "A", delimiter " ", name2 "B" gives "B A".
		if(SaveData.story_data.m_pc.wrestlerParam.isReverseNameDispOrder){
			return SaveData.story_data.m_pc.wrestlerParam.name2 + SaveData.story_data.m_pc.wrestlerParam.nameDelimiter + SaveData.story_data.m_pc.wrestlerParam.name1;
		} 
		return SaveData.story_data.m_pc.wrestlerParam.name1 + SaveData.story_data.m_pc.wrestlerParam.nameDelimiter + SaveData.story_data.m_pc.wrestlerParam.name2;
	}

	/// <summary>
	/// English is month/day/year, e.g. 3/14/1990, Japanese is year/month/day, 1990/3/14, and a
	/// birth year of 1899 shows "Unknown" instead.
	/// </summary>
	private string GetBirth(){
		string str = SaveData.story_data.m_pc.wrestlerParam.birthMonth + "/" + SaveData.story_data.m_pc.wrestlerParam.birthDay + "/" + SaveData.story_data.m_pc.wrestlerParam.birthYear;
		if( SaveData.inst.optionSettings.language == Language.JP ) {
			str = SaveData.story_data.m_pc.wrestlerParam.birthYear + "/" + SaveData.story_data.m_pc.wrestlerParam.birthMonth + "/" + SaveData.story_data.m_pc.wrestlerParam.birthDay;
		}
		if (SaveData.story_data.m_pc.wrestlerParam.birthYear == 1899) {
			string[] Text = new string[] {"不明", "Unknown"};
			str = Text [(int)SaveData.inst.optionSettings.language];
		}
		return str;
	}

	/// <summary> ダイアログ作成：メニューに戻る確認ダイアログ</summary>
	void CreateReturnMenuDialog( )
	{
		// The message is chosen by language index; CreateDialog's Yes/No labels are then replaced
		// with Decide/Cancel.
		int language = (int)SaveData.GetLanguage( );
		string[] text = new string[ ] {
			"ファイティングロード2017\n新日本プロレス・激動の2017年 ヘビー級編\n\nを終了します。\n後で続きをプレイする場合は\n前の画面でセーブしておいてください\n\n終了してよろしいですか？",
			"Exit Fighting Road 2017\n\nNJPW 2017: Battle for the Heavyweight Belt.\n\nBe sure to save your data first.\n\nAre you sure you want to exit game mode?"
		};
		CreateDialog( text[ language ] );
		edit_dialog_select.Set_ButtonLabel( StringData.Decide[ language ], StringData.Cancel[ language ] );
		// Keeps the cursor on Return to Menu so DeleteDialog's cancel path puts it back there.
		m_CursorPos = 4;
		WretelerActive ( false );
	}

	/// <summary>
	/// Turns model drawing on or off with flg and resets the display to slot 0 with player 0 at a
	/// fixed spot; every dialog opener calls it with false.
	/// </summary>
	void WretelerActive ( bool flg ) {
		script_CreateWrestlerDisp.Draw(flg);
		script_CreateWrestlerDisp.Erase(1);
		script_CreateWrestlerDisp.Set(0, false);

		// プレイヤーの位置を調整
		Player player = PlayerMan.inst.GetPlObj( 0 );
		player.PlPos = new Vector3 ( -0.5f, 0f, -0.4f );
	}

	/// <summary>
	/// ダイアログ作成：主に本編モードへ行く時に。
	/// </summary>
	/// <param name="name">Name.</param>
	private void CreateDialog( string name ) {
		int language = (int)SaveData.GetLanguage( );
		m_IsDialog = true;
		
		Transform parent = ngui.GetTransform_CC( );
		m_ObjectDialog = Instantiate( m_PrefabDialogSelect ) as GameObject;
		m_ObjectDialog.transform.parent = parent;
		m_ObjectDialog.transform.localScale = Vector3.one;
		edit_dialog_select = m_ObjectDialog.GetComponent<Dialog_Select>();
		
		edit_dialog_select.Set_Label( name );
		edit_dialog_select.Set_SpriteScale( 510 );
		edit_dialog_select.Set_LabelScale( 470 );
		edit_dialog_select.Set_FontSize( 16 );

		edit_dialog_select.Set_ButtonLabel( StringData.Yes[ language ], StringData.No[ language ] );
		
		// Saves the cursor for DeleteDialog to restore, clamped so -1 never comes back as a cursor
		// value.
		m_BeforePos = m_CursorPos;
		if( m_BeforePos < 0 ) { m_BeforePos = 0; }

		UIWidget( m_ObjectDialog );
	}

	/// <summary>
	/// Returns false while no dialog exists or it is still active. A negative answer restores the
	/// menu and returns false; only a positive answer returns true, and the caller then does the
	/// teardown.
	/// </summary>
	private bool DeleteDialog( ) {
		if( edit_dialog_select == null ) { return false; }
		if( edit_dialog_select.flg_Active ) { return false; }
		
		// キャンセルの時は削除しない / 選択肢前の場所に戻る。
		if( !edit_dialog_select.GetResult( ) ) {
			m_IsDialog = false;
			Destroy( m_ObjectDialog );
			m_ObjectBasePlane.SetActive( true );
			m_ObjectScenarioClearRate.SetActive (true);

			WretelerActive(true);

			for(int i=0;i<MAX_BUTTON;i++){
				m_ObjectButton[ i ].SetActive( true );
			}

			m_CursorPos = m_BeforePos;
				// Returning to Return to Menu needs its guide text set here, because no button's
				// cursor change is seen on this path.
				if(m_CursorPos == 4){
					m_guide.SetText(Dialog_Create.GetScrollText(13));
				}

		  	return false;
		}
		
		// 次の処理へ
		return true;
	}

	// 確認ダイアログの 仕様
	private bool DeleteConfirmationDialog( )
	{
		if( edit_dialog_select == null ) { return false; }
		if( edit_dialog_select.flg_Active ) { return false; }
		
		// いいえはダイアログを閉じる
		if( !edit_dialog_select.GetResult( ) )
		{
			m_IsDialog = false;
			m_IsConfirmationDialog = false;
			Destroy( m_ObjectDialog );
			WretelerActive( true );
			return false;
		}
		
		// 次の処理へ
		return true;
	}

	/// <summary>
	/// Opens the name/profile editor and shows its guide text; m_guide is used here without a null
	/// check.
	/// </summary>
	private void CreateDialogWrestlerNameAndProfile( )
	{
		WretelerActive ( false );
		m_IsDialog = true;
		
		Transform parent = ngui.GetTransform_CC( );
		
		m_ObjectDialog = Instantiate( m_PrefabWrestlerProfile ) as GameObject;
		
		m_ObjectDialog.transform.parent = parent;
		m_ObjectDialog.transform.localScale = Vector3.one;
		
		m_DialogWrestlerProfile = m_ObjectDialog.GetComponent<Dialog_WrestlerProfile>( );

		m_guide.SetText( Dialog_Create.GetScrollText( 1 ) );

		UIWidget( m_ObjectDialog );
	}
	
	// ダイアログを削除する
	private bool DeleteDialogWrestlerNameAndProfile( )
	{
		if( m_DialogWrestlerProfile == null ) { return false; }
		if( m_DialogWrestlerProfile.flg_Active ) { return false; }
		
		return true;
	}

	/// <summary>
	/// ダイアログ作成：スキル編集ダイアログ生成
	/// </summary>
	private void CreateDialogSkill( )
	{
		m_IsDialog = true;
		WretelerActive ( false );
		
		Transform parent = ngui.GetTransform_CC( );
		
		m_ObjectDialog = Instantiate( m_PrefabSkill ) as GameObject;
		
		m_ObjectDialog.transform.parent = parent;
		m_ObjectDialog.transform.localScale = Vector3.one;
		
		m_DialogSkill = m_ObjectDialog.GetComponent<Dialog_Skill>();
		UIWidget( m_ObjectDialog );
	}
	
	/// <summary>
	/// ダイアログ削除：スキル編集ダイアログ
	/// </summary>
	private bool DeleteDialogSkill( )
	{
		if( m_DialogSkill == null ) { return false; }
		if( m_DialogSkill.flg_Active ) { return false; }
		
		return true;
	}

	/// <summary>
	/// ダイアログ作成：パラメータ編集ダイアログ生成
	/// </summary>
	private void CreateDialogParameter( )
	{
		m_IsDialog = true;
		WretelerActive ( false );
		
		Transform parent = ngui.GetTransform_CC( );
		
		m_ObjectDialog = Instantiate( m_PrefabParameter ) as GameObject;
		
		m_ObjectDialog.transform.parent = parent;
		m_ObjectDialog.transform.localScale = Vector3.one;
		
		m_DialogParameter = m_ObjectDialog.GetComponent<Dialog_Parameter>();
		UIWidget( m_ObjectDialog );
	}
	
	/// <summary>
	/// ダイアログ削除：パラメータ編集ダイアログ
	/// </summary>
	private bool DeleteDialogParameter( )
	{
		if( m_DialogParameter == null ) { return false; }
		if( m_DialogParameter.flg_Active ) { return false; }
		
		return true;
	}

	/// <summary>
	/// ダイアログ作成：技編集ダイアログ
	/// </summary>
	private void CreateDialogArts( )
	{
		WretelerActive ( false );
		m_IsDialog = true;
		
		Transform parent = ngui.GetTransform_CC( );
		m_ObjectDialog = Instantiate( m_PrefabArts ) as GameObject;
		
		m_ObjectDialog.transform.parent = parent;
		m_ObjectDialog.transform.localPosition = new Vector3(0, 35, 0);
		m_ObjectDialog.transform.localScale = Vector3.one;

		m_DialogArtsSetting = m_ObjectDialog.GetComponent<Dialog_ArtsSetting>( );

		m_DialogArtsSetting.InitCamera();

		UIWidget( m_ObjectDialog );
	}

	/// <summary>
	/// ダイアログ削除：技編集ダイアログ
	/// </summary>
	private bool DeleteDialogArts( )
	{
		if( m_DialogArtsSetting == null ) { return false; }
		if( m_DialogArtsSetting.flg_Active ) { return false; }

		InitCamera();

		script_CreateWrestlerDisp.Erase(2);
		script_CreateWrestlerDisp.Erase(3);

		return true;
	}

	//ダイアログ用カメラを設定
	private void InitCamera()
	{
		//カメラを設定
		GameObject cam = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
		
		cam.transform.localPosition		= new Vector3(0.0f, 0.0f, -1000.0f);
		cam.transform.rotation			= Quaternion.Euler(0.0f, 0.0f, 0.0f);
		
		Camera camera			= cam.GetComponent<Camera>();
		camera.orthographic		= true;
		camera.orthographicSize	= 3.0f;
		camera.rect				= new Rect(0f, 0f, 1f, 1f);

	}

	/// <summary>
	/// Adds 21 to the depth of every UIWidget that GetComponentsInChildren finds under obj, so this
	/// screen draws above lower layers. The offset stacks, so each call on the same widgets adds it
	/// again.
	/// </summary>
	private void UIWidget( GameObject obj ) {
		
		if( obj != null )
		{
			UIWidget[] objs = obj.GetComponentsInChildren< UIWidget >( );
			
			if( objs != null ) {
				foreach( UIWidget s in objs ) {
					s.depth += 21;
				}
			}
		}
	}

	/// <summary>
	/// Instantiates the Belt prefab under the character panel, then finds its six slots by path
	/// through "Belt(Clone)", the name Unity gives an instantiated copy, and hides them.
	/// </summary>
	private void CreateBelt(){
		GameObject obj_parent;
		GameObject obj;

		// ペアレント
		obj_parent = m_ObjectBasePlane.transform.Find("WrestlerParam/BasePlane/Plane_CharacterInfo").gameObject;
		Vector3 pos = new Vector3(-5, 25, 0);
		obj = (GameObject)Resources.Load ("Interface/Story/Prefabs/Belt", typeof(GameObject));
		GameObject belt = Instantiate (obj) as GameObject;
		belt.transform.parent = obj_parent.transform;
		belt.transform.localPosition = pos;
		belt.transform.localScale = new Vector3 (1, 1, 1);


		string[] bn = new string[] {
			"belt1",
			"belt2",
			"belt3",
			"belt4",
			"belt5",
			"belt6"
		};

		m_ObjectBelt = new GameObject[bn.Length];
		for (int i=0;i<m_ObjectBelt.Length;i++) {
			m_ObjectBelt[i] = transform.Find ("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/Belt(Clone)/" + bn[i]).gameObject;
			m_ObjectBelt[i].SetActive(false);
			UIWidget(m_ObjectBelt[i]);
		}

		UIWidget(belt);
	}

	/// <summary>
	/// Each frame, hides all six slots, then fills them in order with the belts owned among IDs
	/// 0-7, stopping at six; e.g. owning IDs 1 and 4 shows PresetBelt_001 in slot 0 and
	/// PresetBelt_004 in slot 1.
	/// </summary>
	private void UpdateBeltImage(){
		for (int i = 0; i < 6; i++) {
			m_ObjectBelt[i].SetActive(false);
		}

		int cnt = 0;
		for (int i = 0; i < 8; i++) {
			if(cnt >= 6){
				break;
			}
			if(SaveData.story_data.IsBelt((PresetBeltID)i)){
				m_ObjectBelt[cnt].SetActive(true);
				string tex = "PresetBelt_" + string.Format ("{0:D3}", i);
				Ngui_Lib.ChangeTexture(m_ObjectBelt[cnt], tex);
				cnt++;
			}
		}
	}

	/// <summary>
	/// Sets the guide ID for the four edit dialogs, cursors 0-3; any other cursor leaves the ID
	/// unchanged.
	/// </summary>
	void UpdateGuide(){
		if(m_guide == null){
			return;
		}
		switch(m_CursorPos){
		case 0:
			m_guide.ChangeID(43);
			break;
		case 1:
			m_guide.ChangeID(47);
			break;
		case 2:
			m_guide.ChangeID(48);
			break;
		case 3:
			m_guide.ChangeID(49);
			break;
		}
	}

}
