/*
 * Runs a three-choice mission prompt as a frame-driven state machine. It fades in, moves a cursor
 * over the buttons from pad or mouse input, and on a choice does one of three things: fills
 * wrestler slots and fades the screen out, opens a mission-settings child dialog, or fades itself
 * out. Start loads the settings prefab asynchronously and keeps the component disabled until the
 * load finishes. The owner passes data through GetMissionData and a title through WakeupDialog,
 * then polls flg_Exit, flg_Cancel and flg_MatchStart. While flg_MatchSetting is set, Update only
 * polls the child dialog.
 */
using UnityEngine;
using System.Collections;

public class Dialog_MissionStart : MonoBehaviour {
	public bool flg_Pause;
	public bool flg_MatchStart;
	public bool flg_Active;
	public bool flg_Cancel;
	/// <summary>
	/// Set at once when option 0 or the Cancel button is chosen; otherwise set in EXIT_DLG_2 after
	/// the fade-out.
	/// </summary>
	public bool flg_Exit;

	public bool flg_WestlerSelect;
	public bool flg_WestlerEdit;
	public bool flg_MatchSetting;

	private enum SeqEnum
	{
		WaitFadeIn,
		Selecting,

		MATCH_START_0,
		MATCH_START_1,
		MATCH_START_2,

		EXIT_DLG_0,
		EXIT_DLG_1,
		EXIT_DLG_2
	};

	private SeqEnum Dlg_Seq;
    
	private GameObject Obj_Parent;

	private GameObject Obj_Base;
	private GameObject Obj_Title;

	private GameObject[] Obj_Select;
	private GameObject[] Obj_Select_Label;
    private GameObject prefab_MissionConfig;


	/// <summary>
	/// Highlighted button index, 0 to 2; index 1 is stepped over in tutorial mode.
	/// </summary>
	private int Cursor;

	private float Dlg_Alpha;


	/// <summary>
	/// Button under the pointer at the last check, or -1 when nothing is hit, so the hover sound
	/// plays once per newly entered button.
	/// </summary>
	private int mouse_pos;
	/// <summary>
	/// Original local position of button 2, saved in Awake so Init_Param can undo the tutorial
	/// layout.
	/// </summary>
	private Vector3 cursor_pos;

    private bool flg_tutorial;
    private MissionData mission_data;

    private Guide GuideScript;

    private GameObject Obj_Dialog;
    private Dialog_MissionConfig script_Dialog_MissionConfig;
	
	/// <summary>
	/// Resets the flags and restarts at WaitFadeIn; returning from a mission puts the cursor on
	/// option 2. If the tutorial layout is active, option 1 is shown again and option 2 goes back
	/// to cursor_pos.
	/// </summary>
	public void Init_Param() {
		flg_MatchStart = false;
		flg_Active = false;
		flg_Cancel = false;
		flg_Exit = false;

		flg_WestlerSelect = false;
		flg_WestlerEdit = false;
		flg_MatchSetting = false;

		Dlg_Seq = SeqEnum.WaitFadeIn;
		Dlg_Alpha = 0f;
        Cursor = 0;

        if (GlobalParam.flg_ReturnMission) Cursor = 2;

        if (flg_tutorial)
        {
            flg_tutorial = false;
            Obj_Select[1].SetActive(true);
            Obj_Select[2].transform.localPosition = cursor_pos;
        }
        
	}

	void Awake() {
		// Obj_Select is not built yet; this works because flg_tutorial is still false, so
		// Init_Param does not touch the buttons.
		Init_Param();
        flg_Active = true;

		Obj_Parent	= gameObject;
		Obj_Base	= transform.Find("Dialog_Base").gameObject;
		Obj_Title	= transform.Find("Dialog_Base/Title_Label").gameObject;

		Obj_Base		.SetActive(false);

		Obj_Select		= new GameObject[4];
		Obj_Select_Label= new GameObject[4];

		for(int i = 0; i < 4; i++) {
			Obj_Select[i]			= transform.Find("Dialog_Base/Obj_Select" + (i+1)).gameObject;
			Ngui_Lib.AddBoxCollider(Obj_Select[i]);
			Obj_Select_Label[i]		= transform.Find("Dialog_Base/Obj_Select" + (i+1) + "/Label").gameObject;
		}

        // The row is chosen by the language setting cast to int, the column by the button.
        string[,] str = { { "挑戦", "ルール確認", "戻る" }, { "Challenge", "Check Match Rule", "Return" } };
        
        Ngui_Lib.setText(Obj_Select_Label[0], str[(int)SaveData.inst.optionSettings.language, 0]);
        Ngui_Lib.setText(Obj_Select_Label[1], str[(int)SaveData.inst.optionSettings.language, 1]);
		Ngui_Lib.setText(Obj_Select_Label[2], str[(int)SaveData.inst.optionSettings.language, 2]);

		Obj_Select[3].SetActive(false);

		cursor_pos		= Obj_Select[2].transform.localPosition;

        // Outside story mode, all eight wrestler slots are cleared here; option 0 writes the
        // entries back in Choice_Mode.
        if (!GlobalParam.IsStoryMode())
        {
            for (int i = 0; i < 8; i++)
            {
                GlobalParam.Set_WrestlerData(i, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, 65535f, 65535f, 65535f, 65535f, 65535f, 65535f);
            }
        }

        var Obj_Guide       = GameObject.Find("Guide");
        GuideScript         = Obj_Guide.GetComponent<Guide>();
	}
    
    IEnumerator Start()
    {
        ((Behaviour)this).enabled = false;
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_MissionSetting", (asset) => { prefab_MissionConfig = asset as GameObject; }));
        Update_Curosor();
        Obj_Base.SetActive(true);        
        ((Behaviour)this).enabled = true;
    }

	void Update () {
        // When the child closes, Update_MissionConfig returns false, the flag clears, and the
        // sequence resumes on the next frame.
        if (flg_MatchSetting)
        {
            if (Update_MissionConfig()) return;
            flg_MatchSetting = false;
        }
        else
            Update_Dialog_Sequence();
    }

    // Resources フォルダからアセットをロードする
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        var resReq = Resources.LoadAsync(path);

        while (!resReq.isDone) yield return 0;
        if (callback != null) callback(resReq.asset);
    }

	void Update_Curosor() {
		for(int i = 0; i < 4; i++) {
			Ngui_Lib.ChangeTexture(Obj_Select[i], "button_012_off");
		}
		Ngui_Lib.ChangeTexture(Obj_Select[Cursor], "button_012_on");
	}

	// 画面モードを変更する
	void Choice_Mode() {
		// 0 starts the match, 1 opens settings, 2 cancels.
		switch(Cursor) {
			case 0		:
                if (!GlobalParam.IsStoryMode())
                {
                    // Reads mission_data, so GetMissionData must come first. Only entries with
                    // entry set are written, and the player's own index is forced onto pad value
                    // 1.
                    for (int i = 0; i < mission_data.matchSetting.matchWrestlerInfo.Length; i++)
                    {
                        if (mission_data.matchSetting.matchWrestlerInfo[i].entry)
                        {
                            int pad = (int)mission_data.matchSetting.matchWrestlerInfo[i].assignedPad;
                            if (i == mission_data.myPlIdx) pad = 1;
                            bool second = mission_data.matchSetting.matchWrestlerInfo[i].isSecond;
                            GlobalParam.Set_WrestlerData(i, (MenuPadKind)pad, mission_data.matchSetting.matchWrestlerInfo[i].wrestlerID, second, 0, 65535f, 65535f, 65535f, 65535f, 65535f, 65535f);
                        }
                    }
                }                
				flg_MatchStart	= true;
                flg_Exit = true;
                break;
            case 1:
                flg_MatchSetting = true;
                Wakeup_MissionConfig();
			break;
			case 2			:
				flg_Cancel		= true;
			break;
		}
	}


	void Update_UserInput() {

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // In tutorial mode steps of two jump between 0 and 2. From 0, Up gives -2, which wraps
            // to 2. From 2, Down gives 4, which wraps to 0.
            if (flg_tutorial) Cursor-=2;
            else Cursor--;
            if (Cursor < 0) Cursor = 2;
            Update_Curosor();
            return;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            if (flg_tutorial) Cursor+=2;
            else Cursor++;
            if (Cursor >= 3) Cursor = 0;
            Update_Curosor();
            return;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Cancel = true;
            flg_Exit = true;

            Update_Curosor();

            return;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Choice_Mode();
            return;
        }

		// The mouse is read only on frames with no pad input, because each pad branch returns.
		Mouse_Inout();
	}

	// マウスによる処理
	void Mouse_Inout() {
		// A right click forces option 2 and runs it as a cancel, wherever the pointer is.
		if(Input.GetMouseButtonDown(1) == true) {
			Cursor = 2;
            Choice_Mode();
		}
		
        if (Menu_MouseInput.Check_HitObject() == false) {
            mouse_pos = -1;
            return;
        }

		for ( int i = 0; i < Obj_Select.Length; i++ )
		{
			if ( Obj_Select[i] == Menu_MouseInput.GetHiTObject() )
			{
				if ( Input.GetMouseButtonDown( 0 ) )
				{
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					// 決定処理
					if(mouse_pos != Cursor) {
						mouse_pos = i;
						Cursor = mouse_pos;
						Update_Curosor();
					}

					Choice_Mode();
                    return;
				}
				else if(mouse_pos != i)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

					mouse_pos = i;

					Cursor = mouse_pos;
					Update_Curosor();
				}
			}	
		}
	}

	public void GetMissionData(MissionData md) { mission_data = md; }


	// アニメーションさせる
	bool Update_Dialog_Animation(bool flg) {
		bool ret = false;
		if(flg == false) {
			if(Dlg_Alpha < 0.01f) {
				// Raises the depth of -1 set by WakeupDialog on the first fade-in frame.
				Obj_Parent.GetComponent<UIPanel>().depth = 10;
				Dlg_Alpha = 0.01f;
			}

			Dlg_Alpha *= 2f;
			if(Dlg_Alpha > 1f) {
				Dlg_Alpha	= 1f;
				ret			= true;
			}
		}
		else {
			Dlg_Alpha	*= 0.75f;
			if(Dlg_Alpha < 0.01f) {
				Dlg_Alpha	= 0f;
				ret		= true;
			}
		}
		Obj_Parent.GetComponent<UIPanel>().alpha	= Dlg_Alpha;
		return(ret);
	}


	// ダイアログのシーケンス
	void Update_Dialog_Sequence() {
		switch(Dlg_Seq) {
			case SeqEnum.WaitFadeIn			:
				if(Update_Dialog_Animation(false) == true) {
					Dlg_Seq = SeqEnum.Selecting;
				}
			break;

			case SeqEnum.Selecting			:
				Update_UserInput();
				
				if ( flg_Cancel )
				{
					Dlg_Seq = SeqEnum.EXIT_DLG_0;
				}
				else if ( flg_MatchStart )
				{
                    // In story mode the dialog fades out and flg_MatchStart stays set. Otherwise
                    // the flag is cleared during the screen fade and set again once Fade reports
                    // it finished.
                    if (GlobalParam.IsStoryMode())
                    {
                        Dlg_Seq = SeqEnum.EXIT_DLG_0;  
                    }
                    else
                    {
                        flg_MatchStart = false;
                        Fade.inst.FadeOut(10);
                        Dlg_Seq = SeqEnum.MATCH_START_0;
                    }
                }
			break;

			case SeqEnum.MATCH_START_0      :
				if ( Fade.inst.IsFadeFinish() )
				{
                    flg_MatchStart  = true;
                    Dlg_Seq = SeqEnum.MATCH_START_1;
				}
			break;

			case SeqEnum.MATCH_START_1		:
			break;




			case SeqEnum.EXIT_DLG_0			:
				if(Update_Dialog_Animation(true) == true) {
					Dlg_Seq = SeqEnum.EXIT_DLG_1;
				}
			break;

			// Adds one frame that forces alpha to exactly 0 before flg_Exit is raised.
			case SeqEnum.EXIT_DLG_1			:
				Dlg_Seq			= SeqEnum.EXIT_DLG_2;
				Obj_Parent.GetComponent<UIPanel>().alpha	= 0f;
			break;

			case SeqEnum.EXIT_DLG_2			:
				flg_Exit	= true;
			break;
		}
	}

	// チュートリアルモードをセットする
	public void SetTutorial()
	{
		// Hides option 1 and moves option 2 into its place; Init_Param later restores it from
		// cursor_pos.
		flg_tutorial = true;
        Obj_Select[1].SetActive(false);
		Obj_Select[2].transform.localPosition = Obj_Select[1].transform.localPosition;
        Update_Curosor();
	}

	// ダイアログの起動
	public void WakeupDialog(string message)
	{
		Obj_Parent.GetComponent<UIPanel>().alpha	= 0f;
		Obj_Parent.GetComponent<UIPanel>().depth	= -1;
        Obj_Title.GetComponent<UILabel>().text = message;
		Update_Curosor();
		Dlg_Seq		= SeqEnum.WaitFadeIn;
		Dlg_Alpha	= 0f;
	}

	// カメラの設定を行う
	void SetWrestlerCamera(int size = 4) {
		var Obj_Camera = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
		Camera camera = Obj_Camera.GetComponent<Camera>();

		// The size becomes the dialog camera's orthographic size, 4 by default.
		camera.orthographicSize = (float)size;
	}

    void Wakeup_MissionConfig()
    {
        // Needs prefab_MissionConfig from Start. The instance is parented under the dialog camera
        // at unit scale and given mission_data.
        Obj_Dialog = Instantiate(prefab_MissionConfig);
        Obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        Obj_Dialog.transform.localScale = Vector3.one;
        script_Dialog_MissionConfig = Obj_Dialog.GetComponent<Dialog_MissionConfig>();

        script_Dialog_MissionConfig.ButtonInit(mission_data);

        GuideScript.ChangeID(32);
        GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_032_00);
    }

    bool Update_MissionConfig()
    {
        // On close, destroys the instance and drops both references so the next open starts fresh,
        // and restores the guide state.
        if (!script_Dialog_MissionConfig.flg_Active)
        {
            Destroy(Obj_Dialog);
            Obj_Dialog = null;
            script_Dialog_MissionConfig = null;

            GuideScript.ChangeID(31);
            GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_031_00);
            return false;
        }
        else return true;
    }

}
