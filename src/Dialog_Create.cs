/*
 * Drives the wrestler edit menu. Awake builds the button column and info labels for the current
 * mode (normal, overwrite, preset or story). Start loads the sub-dialog prefabs one by one and
 * only then enables the component. Update then walks SeqEnum from fade-in through selection to
 * fade-out and scene loading. While a sub-dialog is open, flg_dialog and the shared Obj_Dialog
 * slot switch Update from menu input to polling the matching Result_ method, which reports done
 * once the dialog clears flg_Active. The static GetCos and SendCos copy costume data between
 * CreateMenu_SceneManager.edit_data and the costume editor's context around the COSEDIT scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Rewired;

public class Dialog_Create : MonoBehaviour
{
	/// <summary>
	/// Button count without the overwrite entry; Awake adds one when overwriting, giving ten, which
	/// matches the ten label columns of Button_Tbl.
	/// </summary>
	private const int REGISTER_BUTTON_MAX = 9;

	/// <summary>
	/// Phases Update steps through in order; Finished is also set directly by Input_Confirm when a
	/// COSEDIT load takes over the scene change.
	/// </summary>
	private enum SeqEnum
	{
		FadeIn,
		Selecting,
		FadeOut,
		WaitFadeOut,
		TransitToNextScene,
		Finished,
	}

	/// <summary>
	/// Picks the warning header in GetMessage_WrestlerDeleteWarning and how many list lines it may
	/// add: three for Overwrite, four for Delete.
	/// </summary>
	public enum WrestlerDataOp
	{
		Overwrite = 0,
		Delete = 1,
	}

	/// <summary>
	/// Starts at FadeIn, the enum's first member, so the first enabled Update runs the alpha fade.
	/// </summary>
	SeqEnum Seq;

	/// <summary>
	/// Row index into every two-row text table here: row 0 holds the Japanese texts, row 1 the
	/// English ones.
	/// </summary>
	int language = 0;
	public bool flg_Exit = false;

	//レスラー選択で戻ってくるとき
	public bool flg_Return = false;


	Ngui_Lib ngui;

	/// <summary>
	/// Static so Get_Disp can hand the model display to other code; Awake either adds one to this
	/// object or takes the one StoryOption exposes.
	/// </summary>
	static CreateWrestlerDisp script_CreateWrestlerDisp = null;

	GameObject Obj_Base_Plane;

	GameObject Obj_Dialog = null;

	float Plane_alpha = 0;

	/// <summary>
	/// Index i maps to child Button(i+1) normally, or Button(i) when overwrite is on, so index 0 is
	/// always the first visible button.
	/// </summary>
	GameObject[] Obj_Button;
	/// <summary>
	/// Filled in the order of Wrestler_Label in Awake; SetWrestlerData writes wrestler_data into
	/// them by the same index.
	/// </summary>
	GameObject[] Obj_WrestlerLabel;

	GameObject Obj_EditPoint_Label;
	GameObject Obj_TrainingPoint_Label;


	/// <summary>
	/// Highlighted menu index; OverWrite_Dialog sets it to -1, the delete case to 7 and
	/// ReturnMenu_Dialog to 8, so Result_Dialog can tell which question was answered.
	/// </summary>
	int Active_Cursor = 0;
	/// <summary>
	/// Cursor recorded by Set_Dialog and put back when a dialog is answered No.
	/// </summary>
	int Before_Cursor = 0;
	/// <summary>
	/// Last position reached by cursor keys or the mouse; a second Cancel in story mode jumps back
	/// to it.
	/// </summary>
	int Return_Cursor = 0;

	/// <summary>
	/// Button last seen under the mouse, -1 when nothing is hit; lets Mouse_Input play the cursor
	/// sound only when the hover changes.
	/// </summary>
	int mouse_pos = 0;

	/// <summary>
	/// While true, Update services the open dialog instead of reading menu input, and hides the
	/// base plane each frame.
	/// </summary>
	bool flg_dialog = false;
	/// <summary>
	/// Set when a delete needs the second, reference warning dialog;
	/// ProcessDialog_WrestlerDeleteWarning then handles input instead of Result_Dialog.
	/// </summary>
	bool flg_confirmation_dialog = false;

	/// <summary>
	/// Filled by IsReferemcedWrestler_InTournamentLeague before an overwrite or delete; they pick
	/// the warning text and whether progress data is deleted and the progress save written.
	/// </summary>
	bool isWrestlerReferenced_Tournament = false;
	bool isWrestlerReferenced_League = false;
	bool isUsedInFirePromoter = false;
	int fpSaveDataID_WrestlerReferenced = -1;
	/// <summary>
	/// Championship belts the edited wrestler currently holds, from TitleMatch_Data; any entry
	/// makes the overwrite and delete paths show a warning.
	/// </summary>
	List<int> belt_num = new List<int>(); 

	Dialog_Select edit_dialog_select;
	Dialog_WrestlerProfile edit_dialog_wrestlerProfile;
	Dialog_Parameter edit_dialog_Parameter;
	Dialog_Skill edit_dialog_Skill;
	Dialog_ArtsSetting edit_dialog_ArtsSetting;
	Dialog_CpuLogic edit_dialog_CpuLogic;

	EditWrestlerData data;
	public static bool is_cos = false;

	GameObject prefab_DialogSelect;
	GameObject prefab_WrestlerProfile;
	GameObject prefab_Parameter;
	GameObject prefab_Skill;
	GameObject prefab_Arts;
	GameObject prefab_Dialog_CpuLogic;
	GameObject prefab_Dialog_Save;
	GameObject prefab_Dialog_TeamSetting;
	GameObject prefab_Label_TrainingPoint;


	//初めてのキャラ作成
	public static bool flg_NewWrestler = false;

	/// <summary>
	/// Working parameter set; Awake starts from a preset wrestler and replaces it with edit_data's
	/// parameters when edit data exists.
	/// </summary>
	public static WrestlerParam wparam;

	//必殺技変更時、技名表示用
	public static string critical_arts_name;
	public static bool isValid_EditCriticalMoveName = false;
	/// <summary>
	/// Set before jumping to COSEDIT when a name exists, so the next Awake keeps critical_arts_name
	/// instead of reloading it from edit_data; Awake clears it afterwards, so it holds for one
	/// reload only.
	/// </summary>
	public static bool critical_arts_name_already_set = false;

	//コス
	public static int cos_no = 0;

	/// <summary>
	/// Number of menu buttons in use, fixed by Awake: 9, or 10 with overwrite.
	/// </summary>
	int button_max = 9;

	WrestlerSave edit_dialog_save;

	/// <summary>
	/// Six belt slots created by CreateBelt in story mode only; UpdateStoryBeltImage reads them
	/// every frame there.
	/// </summary>
	GameObject[] m_ObjectBelt;

	/// <summary>
	/// Guide ID to restore when a sub-dialog closes; 0 means nothing is pending.
	/// </summary>
	int return_guide = 0;
	Guide GuideScript = null;


	/// <summary>
	/// Costume context built by SendCos for the costume editor.
	/// </summary>
	public static Cos_GlobalContext g_cos_data;

	/// <summary>
	/// Display texts by label index, rebuilt on each SetWrestlerData call.
	/// </summary>
	string[] wrestler_data;

	Dialog_TransferWrestler edit_dialog_transfer_wrestler;
	/// <summary>
	/// Scene to load when leaving; Input_Confirm treats empty as staying on this menu, and Update's
	/// outcomes write it before fading out.
	/// </summary>
	string scene = string.Empty;

	/// <summary>
	/// Applies the saved guide ID once and clears it, so later closes do not apply it again.
	/// </summary>
	void ReturnGuide()
	{
		if( return_guide > 0 )
		{
			GuideScript.ChangeID( return_guide );
			return_guide = 0;
		}
	}

	/// <summary>
	/// Returns null until an Awake has assigned the display.
	/// </summary>
	public static CreateWrestlerDisp Get_Disp()
	{
		return script_CreateWrestlerDisp;
	}

	/// <summary>
	/// Builds the menu before Start loads prefabs. Labels are looked up by child path, so the
	/// training point label has to be created before that lookup.
	/// </summary>
	void Awake()
	{
		language = (int)SaveData.GetLanguage();

		// ScrollText and the confirm cases call GuideScript directly, so the scene is expected to
		// contain a Guide object.
		GameObject obj_guide = GameObject.Find( "Guide" );
		if( obj_guide != null )
		{
			GuideScript = obj_guide.GetComponent<Guide>();
		}
			

		ngui = Menu_ResourceManager.Get_Ngui();

		button_max = REGISTER_BUTTON_MAX;
		// Story mode turns the shared overwrite flag off, so story menus always use the layout
		// without Button0.
		if( GlobalParam.IsStoryMode() )
		{
			CreateMenu_SceneManager.flg_Overwrite = false;
		}

		// One extra button for Overwrite.
		if( CreateMenu_SceneManager.flg_Overwrite )
		{
			button_max++;
		}

		Obj_Base_Plane = this.transform.Find( "BasePlane" ).gameObject;

		Obj_Button = new GameObject[button_max];

        //プリセットレスラーはメニューが異なるので
        string[,] Button_Tbl = new string[,]
        {
            {
                //0
                "上書きセーブ",
                "セーブ",
                "レスラーネーム＆プロフィール",
                "レスラーメイク",
                "スキル",
                "パラメータ",
                "技装備",
                "CPUロジック",
                "このレスラーを削除",
                "戻る",
            },
            {
                //1
                "Overwrite",
                "Save",
                "Wrestler Name and Profile",
                "Wrestler Appearance",
                "Skill",
                "Parameter",
                "Moveset",
                "CPU Logic",
                "Delete Wrestler",
                "Return",
            },
        };

		// Button_Tbl rows are languages and columns are button slots, column 0 being Overwrite.
		// Story tables are read from column 1 because overwrite is off there. Entries named dummy
		// fill each row to ten columns and belong to buttons SetStoryMode hides.
		if( GlobalParam.IsStoryMode() )
		{
			//パラメータ変更は削除
            if (SaveData.story_work.m_is_training_before)
            {
                Button_Tbl = new string[,]
				{
					{
                		"上書きセーブ",
						"レスラーネーム＆プロフィール",
						"レスラーメイク",
						"スキル",
						"パラメータ",
						"技装備",
                        "トレーニングに戻る",
                        "トレーニング終了",
						"ダミー",
						"ダミー"
                	},
					{
                		"Overwrite",
						"Wrestler Name and Profile",
						"Wrestler Appearance",
						"Skill",
						"Parameter",
						"Moveset",
                        "Return to Training",
                        "Leave Training",
						"Dummy",
						"Dummy"
                	},
                };
            }
            else
            {
				Button_Tbl = new string[,]
				{
					{
						"上書きセーブ",
						"レスラーネーム＆プロフィール",
						"レスラーメイク",
						"スキル",
						"パラメータ",
						"技装備",
						"キャラクターエディット終了",
						"ダミー",
						"ダミー",
						"ダミー"
					},
					{
						"Overwrite",
						"Wrestler Name and Profile",
						"Wrestler Appearance",
						"Skill",
						"Parameter",
						"Moveset",
						"Finalize Edit",
						"Dummy",
						"Dummy",
						"Dummy"
					},
                };
            }

			// Story edits always target the story's player wrestler.
			CreateMenu_SceneManager.edit_data = SaveData.story_data.m_pc;

			Destroy( GameObject.Find("New_Title") );
		}

		// Without overwrite the loop starts at Button1, so Button0 is hidden.
		if( CreateMenu_SceneManager.flg_Overwrite == false )
		{
			GameObject Obj_Button0 = this.transform.Find( "BasePlane/Button0" ).gameObject;
			Obj_Button0.SetActive( false );
		}

		for( int i = 0;i < button_max;i++ )
		{
			// Example: with overwrite off, i = 0 reads Button1 and label column 1 (Save); with it
			// on, i = 0 reads Button0 and column 0 (Overwrite).
			int j = i + 1;

			if( CreateMenu_SceneManager.flg_Overwrite )
			{
				j = i + 0;
			}

			Obj_Button[i] = this.transform.Find( "BasePlane/Button" + j ).gameObject;
			Ngui_Lib.AddBoxCollider( Obj_Button[i] );

			Ngui_Lib.setText( Obj_Button[i].transform.Find( "Label" ).gameObject , Button_Tbl[language,j] );

			//上書き有りのとき
			if( CreateMenu_SceneManager.flg_Overwrite == true && i > 0 )
			{
				// With overwrite on, every button after the first moves down 40 units, making room
				// for the added top button.
				Vector3 vec = Obj_Button[i].transform.localPosition;
				vec.y -= 40.0f;

				Obj_Button[i].transform.localPosition = vec;
			}
		}

        //プリセットレスラーは職業が変えられないので
        if (CreateMenu_SceneManager.presetEditMode)
        {
            // With overwrite off, index 7 is Button8, the delete entry, which Input_Confirm's case
            // 7 skips in preset mode; its label becomes a dash.
            Ngui_Lib.setText(Obj_Button[7].transform.Find("Label").gameObject , "-" );
        }
				

		//トレーニングポイントラベル生成
		CreateTrainingPoint();

		//レスラーラベルを取得
		string[] Wrestler_Label = new string[]
		{
			"Wrestler_Name",
			"Wrestler_ShortName",
			"Label_BirthPlace",
			"Label_BirthDay",
			"Label_HeightWeight",
			"Label_WeightClass",
			"Label_Sex",


			"SkillSp_Label",
			"Skill1_Label",
			"Skill2_Label",
			"Skill3_Label",
			"Skill4_Label",
			"Edit_Point",
			"Label_TrainingPoint(Clone)"
		};
		// The last name is the instance made by CreateTrainingPoint, which Unity names with a
		// (Clone) suffix, so that call must come before this lookup.
		Obj_WrestlerLabel = new GameObject[Wrestler_Label.Length];

		for( int i = 0;i < Obj_WrestlerLabel.Length;i++ )
		{
			// A missing child makes Find return null and .gameObject throw, so the prefab
			// hierarchy must contain every one of these paths.
			Obj_WrestlerLabel[i] = this.transform.Find( "BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/" + Wrestler_Label[i] ).gameObject;
		}
        //ウェイトクラス・性別(つかむ時に持って帰る用のものなのでエディットメニューでは不要)
        Obj_WrestlerLabel[5].SetActive(false);
        // Weight class and sex labels stay hidden, although SetWrestlerData still fills them.
        Obj_WrestlerLabel[6].SetActive(false);

        GameObject Plane_CharacterInfo = GameObject.Find("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo");

		//エディターポイント部分のテクスチャ張り分け
		Vector3 ep_localPos = new Vector3(-180, 223, 0);
		// The sprite is created at the Japanese position; for English the position changes to
		// (-216, 227, 0), and the final value is applied after reparenting under the character
		// info panel.
		Obj_EditPoint_Label = new GameObject();
		if (language == 0) {
			ngui.create_sprite( Obj_EditPoint_Label, "Obj_EditPoint_Label", "edit_point_j", ep_localPos, 2, Ngui_Lib.POS.CC );
		}
		else{
			ngui.create_sprite( Obj_EditPoint_Label, "Obj_EditPoint_Label", "edit_point_e", ep_localPos, 2, Ngui_Lib.POS.CC );
			ep_localPos = new Vector3(-216, 227, 0);
		}
		Obj_EditPoint_Label.transform.parent = Plane_CharacterInfo.transform;
		Obj_EditPoint_Label.transform.localScale = Vector3.one;
		Obj_EditPoint_Label.transform.localPosition = ep_localPos;

		// Stays hidden until Start has loaded the prefabs and filled the labels.
		Obj_Base_Plane.SetActive(false);

		// Fallback parameters for when no edit data is present.
		wparam = PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith);
		if( CreateMenu_SceneManager.edit_data != null )
		{
			wparam = CreateMenu_SceneManager.edit_data.wrestlerParam;
			if( !critical_arts_name_already_set )
			{
				critical_arts_name = CreateMenu_SceneManager.edit_data.criticalMoveName;
			}
		}
		// Cleared on every Awake, whether or not edit data existed.
		critical_arts_name_already_set = false;


		// Caps the first twelve attack and twelve defense values at 10: i from 0 to 11 reads
		// atkParam, 12 to 23 reads defParam at i - 12. Example: i = 15 checks defParam[3], and a
		// value of 12 there becomes 10.
		for( int i = 0;i < 24;i++ )
		{
			if( i < 12 )
			{
				if( wparam.atkParam[i] > 10 )
				{
					wparam.atkParam[i] = 10;
				}
			}
			else
			{
				int idx = i - 12;
				if( wparam.defParam[idx] > 10 )
				{
					wparam.defParam[idx] = 10;
				}
			}
		}

		// Outside story mode this object gets its own display; in story mode StoryOption is added
		// and its display is reused. Either way it stays disabled until Start finishes.
		if( GlobalParam.IsStoryMode() == false )
		{
			script_CreateWrestlerDisp = this.gameObject.AddComponent<CreateWrestlerDisp>();
		}
		else
		{
			this.gameObject.AddComponent<StoryOption>();
			script_CreateWrestlerDisp = StoryOption.Get_Disp();
		}
		script_CreateWrestlerDisp.enabled = false;

		// SetWrestlerData and OverWrite_Wrestler compute edit points through Skill_List, so one
		// instance must exist.
		if( Skill_List.GetInst() == null )
		{
			this.gameObject.AddComponent<Skill_List>();
		}

		// Japanese gets its own panel texture; other languages keep the prefab's.
		if( language == 0 )
		{
			GameObject Plane = this.transform.Find( "BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo" ).gameObject;
			ngui.changeTexture( Plane , "c_window_j" );
		}



		//コスメッセージ表示前のシーンが以下の場合
		if( GlobalParam.befor_scene == "Scene_WrestlerEditMenu" )
		{		
			// Coming back from the costume editor: costume edits are merged into edit_data, and
			// Awake stops here, skipping InitCamera and the cos_no reset. In story mode is_cos is
			// set, so the next story Awake also takes the merge branch below.
			if( GlobalParam.IsStoryMode() )
			{
				GetCos( SaveData.story_data.m_pc );

				is_cos = true;
				GlobalParam.befor_scene = string.Empty;
			}
			else
			{
				GetCos( data );

				GlobalParam.befor_scene = string.Empty;
			}
			return;
		}
		else if( GlobalParam.IsStoryMode() && is_cos )
		{
			GetCos( SaveData.story_data.m_pc );
			return;
		}

		// Normal entry: reset the dialog camera and start the costume editor at bank 0.
		InitCamera();
		cos_no = 0;
	}

	/// <summary>
	/// Loads the eight dialog prefabs one after another, then fills the labels, starts the music
	/// and enables input. Disabling the component first keeps Update from running while the prefab
	/// fields are still null.
	/// </summary>
	IEnumerator Start()
	{
		enabled = false;

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Select", (asset) =>
		{
			this.prefab_DialogSelect = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_WrestlerProfile", (asset) =>
		{
			this.prefab_WrestlerProfile = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Parameter", (asset) =>
		{
			this.prefab_Parameter = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Skill", (asset) =>
		{
			this.prefab_Skill = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_ArtsSetting", (asset) =>
		{
			this.prefab_Arts = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_CpuLogic", (asset) =>
		{
			this.prefab_Dialog_CpuLogic = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SaveLoad", (asset) =>
		{
			this.prefab_Dialog_Save = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_TeamSetting", (asset) =>
		{
			this.prefab_Dialog_TeamSetting = asset as GameObject;
		}));
		
		// Highlight the first button and show its guide text.
		Active_Cursor = 0;
		ChangeState();

		WretelerActive( true );

        // Story mode shows the story player's data with story music; other modes show wparam with
        // the menu music.
        if (GlobalParam.IsStoryMode())
        {
			//ストーリー
			SetWrestlerData(SaveData.story_data.m_pc.wrestlerParam);
            Menu_SoundManager.Change_BGM_Story("BGIN_005");
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_STORY, Menu_SoundManager.PLAY_TYPE.LOOP);
        }
        else
        {
            SetWrestlerData(wparam);
            Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU1);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
        }
        Obj_Base_Plane.SetActive(true);

        // Re-enabled only now; the rest of this step runs without yielding, so SetStoryMode
        // creates the belt slots before any Update reads them.
        enabled = true;
		// First fade step; Update's FadeIn phase continues from this alpha.
		Update_AlphaAnim( false );
		script_CreateWrestlerDisp.enabled = true;
		
		SetStoryMode();
        
		// The scene's main camera is switched off while this menu is shown.
		GameObject MainCamera = GameObject.Find("Main Camera");
		MainCamera.gameObject.SetActive( false );

		//ストーリー関連
		if( GlobalParam.IsStoryMode() == true )
		{
			// A story scene that arrives faded out fades back in here.
			Fade fade = Fade.GetInst();
			if( fade != null )
			{
				if( fade.IsFadeOut() == true )
				{
					fade.FadeIn(10, 0);
				}
			}
		}		
	}

	/// <summary>
	/// Polls the request once per frame, then passes the loaded asset to the callback; Resources
	/// gives a null asset when nothing is at the path.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<System.Object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone)
		{
			yield return 0;
		}

		if (callback != null)
		{
			callback(resReq.asset);
		}
	}

    //===============================================
    //  テクスチャなしパーツはインデックスを０にする
    //===============================================
    public static void TexNameCheck( int num , EditWrestlerData data  )
	{
		// Costume layer texture names form a 9 by 16 grid; null entries become empty strings, so
		// every slot of the given costume holds a string.
		for( int j = 0;j < 9;j++)
		{
    		for( int k = 0;k < 16;k++ )
    		{
				if( data.appearanceData.costumeData[num].layerTex[j,k] == null )
				{
					data.appearanceData.costumeData[num].layerTex[j,k] = "";
				}
    		}
		}
	}

    //=============================
    // ハイライトの値をセットする
    //=============================
    public static void Sethighlight( Cos_GlobalContext cos_data , int num , bool flg , EditWrestlerData data  )
    {
		// With flg true, data's highlight intensities go into the costume context as table
		// indices; with false, the context's indices turn back into alpha values from
		// ContrastAlpha. Both walk the 9 by 16 grid of costume num.
		if( flg == true )
		{
			for( int j = 0;j < 9;j++)
			{
				for( int k = 0;k < 16;k++ )
				{
					cos_data.parts[num].contrast[j,k] = Cos_CmnConst.GetHighlightIntensityTblIdx( data.appearanceData.costumeData[num].highlightIntensity[j,k] );
				}
			}
		}
		else
		{
			for( int j = 0;j < 9;j++)
			{
				for( int k = 0;k < 16;k++ )
				{
					data.appearanceData.costumeData[num].highlightIntensity[j,k] = Cos_CmnConst.ContrastAlpha[ cos_data.parts[num].contrast[j,k] ];
				}
			}
		}
	}

	//============================
	// データにコスちゃんデータ保存
	//============================
	public static void GetCos( EditWrestlerData data )
	{
		// The argument is replaced at once: outside story mode a clone of edit_data is filled, in
		// story mode the story player's data itself, and the result becomes edit_data.
		if( GlobalParam.IsStoryMode() == false )
		{
			data = CreateMenu_SceneManager.edit_data.Clone();
		}
		else
		{
			data = SaveData.story_data.m_pc;
		}

		// Cos_Main.Context holds the costume editor's current state.
		Cos_GlobalContext cos_data = Cos_Main.Context;

		//構え・サイズ
		data.appearanceData.stance    = (StanceEnum)cos_data.kamae;
		data.appearanceData.formSize  = (FormSizeEnum)cos_data.size;

		//コスチュームレイヤーデータ
		for( int i = 0;i < 4;i++ )
		{
			// Four costume banks, each copied field by field from the matching context part.
			CostumeData cosdata = data.appearanceData.costumeData[i];

			//有効かどうか
            cosdata.valid = cos_data.bank.valid[i];

			//レイヤー
			cosdata.layerTex = cos_data.parts[i].layerTex;
			// Runs after the layer assignment, so null names coming from the editor become empty
			// strings.
			TexNameCheck( i , data );

			//ハイライト
			Sethighlight( cos_data , i , false , data );

			//色
			cosdata.color = cos_data.parts[i].color;

			//パーツごとのスケール
			cos_data.parameter[i].GetPartsScale(cosdata.partsScale);
		}

		// Non-story edits only take effect through this assignment, since they were written into a
		// clone.
		CreateMenu_SceneManager.edit_data = data;
	}

	//============================
	// コスちゃんにコスしゅたりゅ送る
	//============================
	public static void SendCos( EditWrestlerData data )
	{
		// As in GetCos, the argument is replaced, here by a clone of edit_data, and the new
		// context starts on bank cos_no. Input_Confirm calls this from LoadNext's callback, after
		// copying the current parameters into edit_data.
		data = CreateMenu_SceneManager.edit_data.Clone();

		//コスデータ生成
		g_cos_data = new Cos_GlobalContext();

		//バンク
		g_cos_data.bank.number = cos_no;

		//構え・サイズ
		g_cos_data.kamae = (int)data.appearanceData.stance;
		g_cos_data.size = (int)data.appearanceData.formSize;
	
		//レスラー名
		if( GlobalParam.IsStoryMode() == true )
		{
			// The editor gets the full name of whichever parameter set the current mode edits.
			Cos_CoseditSetting.wrestlerName = GetWrestlerFullName( SaveData.story_data.m_pc.wrestlerParam );	
		}
		else
		{
			Cos_CoseditSetting.wrestlerName = GetWrestlerFullName( wparam );	
		}
		
		//コスチュームレイヤーデータ
		for( int i = 0;i < 4;i++ )
		{
			// Same four banks as GetCos, copied in the other direction.
			CostumeData cosdata = data.appearanceData.costumeData[i];

			//有効かどうか
			g_cos_data.bank.valid[i] = cosdata.valid;

			//テクスチャ
			g_cos_data.parts[i].layerTex = cosdata.layerTex;

			//色
			g_cos_data.parts[i].color = cosdata.color;

			//ハイライト
			Sethighlight( g_cos_data , i , true , data );

			//パーツごとのスケール
			g_cos_data.parameter[i].SetPartsScale(cosdata.partsScale);
		}
	}

	//==========================
	// スクロールテキスト取得
	//==========================
	public static string GetScrollText( int idx )
	{
		// Rows are languages, columns are guide texts by index: 0 to 9 follow the menu buttons
		// with overwrite on, 10 to 12 are story exits, 15 and 16 are the story views of skills and
		// parameters, and 17 is the save slot prompt.
		string[,] scrtxt = new string[,]
		{
			{
				"現在編集しているレスラーを上書き保存します。",
				"現在編集しているレスラーを保存します。新規／他のレスラーデータへの上書き、どちらも可能です。",
				"名前／ニックネーム／階級／性別／出身地／生年月日／身長／体重、が設定できます。",
				"体格やコスチュームなどの見た目が設定できます。コスチュームは４パターン作成できます。",
				"レスラーのスキルを設定できます。スキル設定はエディットポイントが必要なものが多いです。また入場曲、かけ声も設定できます。",
				"レスラーの能力をパラメータとして設定できます。パラメータはエディットポイントを使用して設定します。",
				"レスラーの使う技を設定します。技を設定する箇所は状況や操作をベースにして91種類あり、その全てが編集可能です。",
				"レスラーのＡＩが設定できます。ＣＯＭでレスラーを動作させる場合は、このＣＰＵロジックで設定したＡＩを使用します。",
				"現在編集中のレスラーを削除します。データをロードして編集している場合は、セーブデータごと削除するので気をつけてください。",
				"メインメニューに戻ります。",
				"トレーニング画面に移動します。",
				"トレーニングを終了し、ストーリーを先に進めます。",
				"キャラクターエディットを終了して、ストーリーを先に進めます。",
				"1つ前のメニューに戻ります。",
				"ファイティングロードのメインメニューに戻ります。",
				"レスラーのスキルが閲覧できます。また一部のスキルを設定します。",
				"レスラーの能力パラメータが閲覧できます。",
				"レスラーデータをセーブする場所を選んでください。「新規作成」以外はすでにあるレスラーデータの上書きになります。",
			},
			{
				"Overwrite current edit wrestler.",
				"Save current edit wrestler. Can be saved as a new wrestler or overwrite an existing custom wrestler.",
				"Set name, nickname, rank, gender, country of origin, date of birth, height and weight.",
				"Edit physical appearance and costume. Each wrestler can have up to four costumes.",
				"Set wrestler skills. Most skills require skill points. You can also set the entrance theme and voice clips.",
				"Set wrestler abilities and attack/defense parameters. Parameters require skill points.",
				"Set wrestler's move list. There are 91 categories total.",
				"Set wrestler's CPU logic. If the wrestler is set to CP control, the computer will control the wrestler based on these settings.",
				"Delete current edit wrestler. Deleted data can not be recovered, so make sure you really want to delete it!",
				"Return to Main Menu",
				"Return to training mode.",
				"End training and return to the story.",
				"Confirm character edits and return to story.",
				"Return to previous menu.",
				"Return to Fighting Road main menu.",
				"View and equip skills.",
				"View wrestler parameters.",
				"Select where to save edit wrestler. Note: Selecting an existing edit wrestler will overwrite that data."
			}
		};

		// The language comes from SaveData rather than an instance field because the method is
		// static.
		return scrtxt[(int)SaveData.GetLanguage(),idx];
	}

	//スクロールテキスト
	void ScrollText()
	{
		// With overwrite on, the cursor already matches the table columns.
		if( CreateMenu_SceneManager.flg_Overwrite )
		{
			int i = Active_Cursor;
			GuideScript.SetText( GetScrollText(i) );
		}
		else
		{
			int i = Active_Cursor;
			if( GlobalParam.IsStoryMode() == false )
			{
				// Without overwrite, button 0 is Save, which is text 1, so the cursor is shifted
				// by one; cursor 8 (Return) gives text 9.
				i = Active_Cursor + 1;
			}
			else
			{
				i = Active_Cursor;

                // Story layouts map by hand: 0 profile (2), 1 appearance (3), 2 skill view (15), 3
                // parameter view (16), 4 moveset (6), then 5 return to training (10) and 6 leave
                // training (11).
                if (SaveData.story_work.m_is_training_before)
                {
                	switch( i )
                	{
                		case 0:i = 2;break;
                		case 1:i = 3;break;
                		case 2:i = 15;break;
                		case 3:i = 16;break;
                		
                		case 4:i = 6;break;
                		case 5:i = 10;break;
                		case 6:i = 11;break;
                	}
                }
                else
                {
                    // Without training, the fifth entry is the finish button, text 12.
                    switch (i)
                    {
                        case 0: i = 2; break;
                        case 1: i = 3; break;
                        case 2: i = 15; break;
                        case 3: i = 16; break;

                        case 4: i = 6; break;
                        case 5: i = 12; break;
                    }
                }

			}

			GuideScript.SetText( GetScrollText(i) );
		}
	}

	/// <summary>
	/// Runs once Start re-enables the component. Outside the dialog branch each phase sets the next
	/// and waits for a frame; the story belt refresh at the end is skipped whenever the dialog
	/// branch returns early.
	/// </summary>
	void Update ()
	{
		switch( Seq )
		{
		case SeqEnum.FadeIn:

			// Alpha rises 0.1 per frame until full, then input is accepted.
			if( Update_AlphaAnim( false ) == true )
			{
                Seq = SeqEnum.Selecting;
			}

			break;

		//入力受付中
		case SeqEnum.Selecting:

			// Dialog open: only the open dialog is serviced this frame, ending in the return
			// below.
			if( flg_dialog )
			{
				Obj_Base_Plane.SetActive( false );

				//上書き・離脱不可にする警告ダイアログ表示
				if( flg_confirmation_dialog )
				{
					//ダイアログ入力処理
					if( ProcessDialog_WrestlerDeleteWarning() )
					{
						// Yes on the warning: ProcessDialog_WrestlerDeleteWarning has already
						// deleted and saved, so the reference state is reset and the menu leaves
						// to the create menu.
						flg_dialog = false;
						flg_confirmation_dialog = false;

						//bool,listのクリア
						belt_num.Clear();
						isWrestlerReferenced_League = false;
						isWrestlerReferenced_Tournament = false;
						fpSaveDataID_WrestlerReferenced = -1;

						Destroy( Obj_Dialog );

						scene = "Scene_CreateMenu";
                        Seq = SeqEnum.FadeOut;
					}
				}
				else
				{
					//ダイアログ入力処理
					if( Result_Dialog() )
					{
						// Result_Dialog returned true: Yes on overwrite, on return, or on a delete
						// that needed no warning.
						Destroy( Obj_Dialog );

						//見返し用・保存を行わない・トランスファーレスラー画面に行かない（情報を保存しない）ので
						if( CreateMenu_SceneManager.presetEditMode )
						{
							//プリセットレスラー・エディットの場合
							if (Active_Cursor == 0)
							{
								// A preset save stays on this menu: parameters go into edit_data,
								// then into the preset store, which is saved, and the preset's
								// texture cache file is removed.
								WrestlerID pwid = CreateMenu_SceneManager.presetWrestlerID;
								//プリセットレスラーセーブデータ更新・保存
								CreateMenu_SceneManager.edit_data.wrestlerParam.Set( wparam );
								PresetWrestlerDataMan.inst.ApplyEditData(CreateMenu_SceneManager.edit_data, pwid);
								PresetWrestlerDataMan.inst.SavePresetWrestlerData(pwid);
								WrestlerTexCache.DeleteCahceFile(pwid);

								flg_dialog = false;
								Obj_Base_Plane.SetActive(true);
								WretelerActive(true);
								Active_Cursor = Before_Cursor;
							}
							else if (Active_Cursor == 8)
							{
								//メニューの戻るの場合
								scene = "PresetWrestlerEditMenu";
								// Return from a preset edit goes to the preset list; other
								// outcomes go to the create menu.
								Seq = SeqEnum.FadeOut;
							}
							else//前のsceneに戻る
							{
								scene = "Scene_CreateMenu";
								Seq = SeqEnum.FadeOut;
							}
						}
						else//通常のエディット
						{
							//メニューの戻るの場合
							if (Active_Cursor == 8)
							{
								// Return (cursor 8) goes to the main menu; overwrite and delete go
								// back to the create menu.
								scene = "Scene_MainMenu";
							}
							else//前のsceneに戻る
							{
								scene = "Scene_CreateMenu";
							}

							Seq = SeqEnum.FadeOut;
						}
						//見返し用・ここまで
					}

					//セーブ関連
					if (Result_SaveDialog() || Result_TransferWrestler())
					{
						// A finished save or transfer dialog leaves at once; returning here also
						// skips the checks below.
						Destroy(Obj_Dialog);
						scene = "Scene_CreateMenu";
                        Seq = SeqEnum.FadeOut;
						return;
					}

					//以下１つでもダイアログが開いているとき
					else if( Result_Profile() || Result_Parameter() || Result_Skill() || Result_Arts() || Result_CpuLogic() )
					{
						// The editing dialogs share Obj_Dialog, so the || chain handles the first
						// one that reports done. Unity treats a destroyed component as null, so
						// after this Destroy that dialog's Result_ check returns false again.
						ReturnGuide();

						flg_dialog = false;
						Destroy( Obj_Dialog );

						Obj_Base_Plane.SetActive( true );
						WretelerActive(true);

						if( GlobalParam.IsStoryMode() )
						{
							// Labels are refreshed because the dialog may have changed the
							// parameters; story mode also redraws the guide text.
							SetWrestlerData(SaveData.story_data.m_pc.wrestlerParam);
							this.ScrollText();
						}
						else
						{
							SetWrestlerData(wparam);
						}
					}
				}

				return;
			}
			else
			{
				// UserInput is true only when a confirm chose a scene to load; outside story mode
				// the model is hidden before fading.
				if( UserInput() )
				{
                    if (!GlobalParam.IsStoryMode())
                    {
						WretelerActive( false );
						Seq = SeqEnum.FadeOut;
                    }
                    else
                    {
                        Seq = SeqEnum.FadeOut;
                    }
				}
			}

			break;


		case SeqEnum.FadeOut:
            // Starts the fade once; the next phase polls for its end.
            Fade.inst.FadeOut(10, -1);
           	Seq = SeqEnum.WaitFadeOut;
			break;

		case SeqEnum.WaitFadeOut:
            if (Fade.inst.IsFadeFinish())
            {
                Seq = SeqEnum.TransitToNextScene;
			}
			break;

		case SeqEnum.TransitToNextScene:

			// The model display is torn down before the scene changes.
			script_CreateWrestlerDisp.Erase(0);
			script_CreateWrestlerDisp.Delete();

			if( GlobalParam.IsStoryMode() == false )
			{
				//シーン追加
				if( GlobalParam.flg_ReturnMission )
				{
					// Outside story mode, a pending return to a mission overrides the chosen
					// scene.
					scene = "Scene_Mission";
				}
			}
			else
			{
				//ストーリー
			}

            // LoadNext fades and loads asynchronously; edit_data is cleared right after the load
            // starts.
            StartCoroutine(LoadNext(scene));

            CreateMenu_SceneManager.edit_data = null;

            Seq = SeqEnum.Finished;
            break;

        case SeqEnum.Finished:
			break;

		}

		if( GlobalParam.IsStoryMode() )
		{
			// Story belts are redrawn every frame from the story save.
			UpdateStoryBeltImage();
		}
	}

	/// <summary>
	/// Joins the name parts with nameDelimiter; isReverseNameDispOrder puts name2 first. Example:
	/// name1 A, a space as delimiter and name2 B give "A B", or "B A" when reversed.
	/// </summary>
	public static string GetWrestlerFullName( WrestlerParam WrestlerParamData )
	{
		if(WrestlerParamData.isReverseNameDispOrder)
		{
			return WrestlerParamData.name2 + WrestlerParamData.nameDelimiter + WrestlerParamData.name1;
		}

		return WrestlerParamData.name1 + WrestlerParamData.nameDelimiter + WrestlerParamData.name2;
	}

	private string GetBirth( WrestlerParam wp )
	{
		return DataBase.GetBirthDayString( wp.birthYear , wp.birthMonth , wp.birthDay );
	}

	/// <summary>
	/// Fills wrestler_data with one text per label, then writes them to the labels in order. Name
	/// and birth date come from the story player or wparam depending on the mode, not from the
	/// argument; the other fields use the argument.
	/// </summary>
	void SetWrestlerData( WrestlerParam WrestlerParamData )
	{
		wrestler_data = new string[Obj_WrestlerLabel.Length];

        if( GlobalParam.IsStoryMode() == true )
		{
            wrestler_data[0] = GetWrestlerFullName( SaveData.story_data.m_pc.wrestlerParam );
		}
		else
		{
			wrestler_data[0] = GetWrestlerFullName( wparam );
		}

		wrestler_data[1] = WrestlerParamData.nickName;
		wrestler_data[2] = CountryDataManager.inst.GetCountryName(WrestlerParamData.country);
		

        if (GlobalParam.IsStoryMode() == true)
		{
			wrestler_data[3] = GetBirth( SaveData.story_data.m_pc.wrestlerParam );
		}
		else
		{
			wrestler_data[3] = GetBirth( wparam );
		}

		wrestler_data[4] = GlobalParam.BodySize( WrestlerParamData.height , WrestlerParamData.weight );
		wrestler_data[5] = StringData.WeightClass[language,(int)WrestlerParamData.weightClass];

		// Sex values 0 to 3 index these columns; 2 and 3 are the question-marked variants.
		string[,] SexTbl = new string[,]
		{
			{
				"男",		//0
				"女",		//1
				"男？",		//2
				"女？",		//3
			},
			{
				"Male",		//0
				"Female",	//1
				"Male(?)",		//2
				"Female(?)",//3
			}
		};
		wrestler_data[6] = SexTbl[language,(int)WrestlerParamData.sex ];

		//必殺技追加スキルスロット用
		int sp_idx = 0;

		// Walks all 91 skill slots and skips empty ones. The n-th special-move slot fills label 8
		// + n (Skill1 onward). Every other used slot writes label 7, so the last such slot wins,
		// and a custom critical move name is shown in place of its skill name.
		for( int i = 0;i < 91;i++ )
		{
			SkillSlotAttr attr = WrestlerParamData.skillAttr[i];

			if( attr == SkillSlotAttr.None )
			{
				continue;
			}

			SkillID skill = WrestlerParamData.skillSlot[i];

			string name = DataBase.GetSkillName( skill );

			if( attr == SkillSlotAttr.SpecialMove )
			{
				wrestler_data[8+sp_idx] = name;
				sp_idx++;
			}
			else
			{
    			//自分でつけた必殺技のディスク名があるなら
    			if( critical_arts_name != string.Empty )
    			{
					wrestler_data[7] = critical_arts_name;
    			}
    			else
    			{
					wrestler_data[7] = name;
    			}

				// In story mode the shown name is also stored back as edit_data's critical move
				// name.
				if( GlobalParam.IsStoryMode() == true )
				{
					CreateMenu_SceneManager.edit_data.criticalMoveName = wrestler_data[7];
				}
			}
		}

        if( GlobalParam.IsStoryMode() == false )
        {
            // Outside story mode, edit_data's edit points are recomputed from wparam and shown
            // against SaveData's total, e.g. 120 and 380 give "120  / 380"; English moves the
            // label further left.
            CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint(wparam);
            CreateMenu_SceneManager.user_edit_point = SaveData.GetInst().GetEditPoint();

			wrestler_data[12] = CreateMenu_SceneManager.edit_data.editPoint.ToString() + "  / " + CreateMenu_SceneManager.user_edit_point.ToString();

			if( language == 0 )
			{
            	Obj_WrestlerLabel[12].transform.localPosition = new Vector3( -6 , 224 , 0 );
			}
			else
			{
            	Obj_WrestlerLabel[12].transform.localPosition = new Vector3( -38 , 224 , 0 );
			}
	
		}
        else//ストーリー
        {
			// Story mode shows training points instead; [ff0000] and [-] are NGUI colour markup,
			// so 25 points reads as the title in red, then 25pts. on the next line.
			string[] TraPointText = new string[]
			{
				"[ff0000]トレーニングポイント[-]\n{0}pts.",
				"[ff0000]Training Points[-]\n{0}pts.",
			};

            wrestler_data[13] = string.Format(TraPointText[language], SaveData.story_data.m_tra_point);
            Obj_WrestlerLabel[13].transform.localPosition = new Vector3(234, 64, 0);

            //ベルト被らないように、文字寄せ
            UILabel nameLabel = Obj_WrestlerLabel[0].GetComponent<UILabel>();
            UILabel nickNameLabel = Obj_WrestlerLabel[1].GetComponent<UILabel>();
            nameLabel.alignment = NGUIText.Alignment.Right;
            nickNameLabel.alignment = NGUIText.Alignment.Right;

        }

		int wrestler_label_idx = 0;
		// Label order matches wrestler_data's index order; entries the current mode leaves unset
		// are passed as null.
		foreach( string sth in wrestler_data )
		{
			Ngui_Lib.setText( Obj_WrestlerLabel[wrestler_label_idx] , sth );
			wrestler_label_idx++;
		}
	}

	/// <summary>
	/// Only the active button gets the active texture; the guide text follows the cursor.
	/// </summary>
	void ChangeState()
	{
		for( int i = 0;i < button_max;i++ )
		{
			if( i == Active_Cursor )
			{
				ngui.changeTexture( Obj_Button[i] , "button_012_active" );
			}
			else
			{
				ngui.changeTexture( Obj_Button[i] , "button_012_off" );
			}
		}	

		//スクロールテキスト
		ScrollText();
	}

	/// <summary>
	/// Reads one action per frame, in priority order: up, down, confirm, cancel, then the mouse.
	/// Returns true only when a confirm chose a scene to leave to.
	/// </summary>
	bool UserInput()
	{
		bool ret = false;

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			Active_Cursor--;


			//ストーリー
			if( GlobalParam.IsStoryMode() == true )
			{
				if (SaveData.story_work.m_is_training_before)
				{
					if ( Active_Cursor < 0)
					{
						// Story training menus have seven live buttons (0 to 6), other story menus
						// six; up from 0 wraps to the last live one, skipping the hidden dummies.
						Active_Cursor = 7-1;//ダミー２つ分
					}
				}
				else
				{
					if (Active_Cursor < 0)
					{
						Active_Cursor = 6 - 1;//ダミー３つ分
					}
				}
			}
			else
			{
				if( Active_Cursor < 0 )
				{
					Active_Cursor = button_max - 1;
				}
			}

			// Remembered so a second story Cancel can return here.
			Return_Cursor = Active_Cursor;

			ChangeState();
		}
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );

			Active_Cursor++;
			//ストーリー
			if( GlobalParam.IsStoryMode() == true )
			{
				if (SaveData.story_work.m_is_training_before)
				{
					// Down past the last live button wraps to 0, e.g. from 6 to 0 in the training
					// menu.
					if (Active_Cursor >= 7)
					{
						Active_Cursor = 0;
					}
				}
				else
				{
					if (Active_Cursor >= 6)
					{
						Active_Cursor = 0;
					}
				}
			}
			else
			{
				if( Active_Cursor >= button_max )
				{
					Active_Cursor = 0;
				}
			}

			Return_Cursor = Active_Cursor;

			ChangeState();
		}
		else if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );

			if( Input_Confirm() )
			{
				ret = true;
			}
			return ret;
		}
		else if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );

            // Story Cancel toggles: the first press jumps to the last live button, the next
            // returns to where the cursor was before.
            if (GlobalParam.IsStoryMode())
            {
				int t_num = 7;
			    if (!SaveData.story_work.m_is_training_before) {
                    t_num = 6;
                }
                if (Active_Cursor != t_num-1)
                {
                    Active_Cursor = t_num - 1;
                    ChangeState();
                }
                else
                {
                    Active_Cursor = Return_Cursor;
                    ChangeState();
                }

                return ret;
            }

			// Outside story mode the first Cancel moves to Return, and a second opens the return
			// dialog.
			if( Active_Cursor != button_max - 1 )
			{
				Active_Cursor = button_max - 1;
				ChangeState();
			}
			else
			{
				ReturnMenu_Dialog();
				WretelerActive(false);
			}

			return ret;			
		}
		else
		{
			if( Mouse_Input() )
			{
				ret = true;
				return ret;
			}
		}

		return ret;
	}

	bool Mouse_Input()
	{
		// Only this menu's buttons react; when nothing is hit, the hover tracking resets.
		if( Menu_MouseInput.Check_HitObject() == false )
		{
			mouse_pos = -1;
			return false;
		}
		
		for( int i = 0;i < button_max;i++ )
		{
			if( Obj_Button[i] == Menu_MouseInput.GetHiTObject() )
			{

				//左クリック押した時
				if( Input.GetMouseButtonDown(0) )
				{
						
					// A click first moves the cursor to the clicked button, then confirms it just
					// like the confirm button.
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );

					//初期ポジション以外を押したとき
					if( i != Active_Cursor )
					{
						mouse_pos = i;

						Active_Cursor = mouse_pos;
						Return_Cursor = Active_Cursor;

						ChangeState();
					}


					if( Input_Confirm() )
					{
						return true;
					}
				}

				// Hover without a click: a newly hovered button takes the cursor with a sound;
				// hovering the current one only syncs the tracking.
				if( mouse_pos != i )
				{
					if( Active_Cursor == i )
					{
						mouse_pos = Active_Cursor;
						Return_Cursor = Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );

						mouse_pos = i;
						Active_Cursor = mouse_pos;

						Return_Cursor = Active_Cursor;

						ChangeState();
					}
				}
			}
		}

		return false;
	}

	#region 選択

	/// <summary>
	/// Acts on the selected entry: opens a dialog, starts the costume editor or picks a scene.
	/// Returns true only when scene names a scene for Update to fade to; false leaves the menu, or
	/// the COSEDIT load, in charge.
	/// </summary>
	bool Input_Confirm()
	{

		int lang = language;

		int active_cursor = Active_Cursor;

		if( CreateMenu_SceneManager.flg_Overwrite )
		{
			// With overwrite on, cursor 0 becomes -1 (Overwrite) and the rest line up with the
			// layout without it, so the same cases serve both.
			active_cursor = Active_Cursor - 1;
		}

		//ストーリー用
		if( GlobalParam.IsStoryMode() == true )
        {
            switch( active_cursor )
            {
                case -1:	
			        OverWrite_Dialog();
			    	edit_dialog_select.Set_ButtonLabel( StringData.Decide[lang] , StringData.Cancel[lang] );
                    break;

			    case 0:
                    // return_guide 40 is restored by ReturnGuide when the dialog closes; the ID
                    // given to ChangeID shows while the dialog is open.
                    return_guide = 40;
					GuideScript.ChangeID(43);
				    Set_Profile();
				    break;

			    case 1:
                    if( !string.IsNullOrEmpty( critical_arts_name ) )
                    {
                    	critical_arts_name_already_set = true;
                    }

                    // Finished stops the state machine. LoadNext runs the fade and the load, and
                    // its callback starts the tool scene and hands over costume data before the
                    // new scene activates.
                    Seq = SeqEnum.Finished;

                    StartCoroutine( 
                        LoadNext( "COSEDIT" , ( scene ) => {
                            return_guide = 40;
                            GuideScript.ChangeID(44);
                            GlobalParam.Call_ToolSceneAsync( scene );
						    // The story player's parameters are copied into edit_data before
						    // SendCos clones it.
						    CreateMenu_SceneManager.edit_data.wrestlerParam.Set( SaveData.story_data.m_pc.wrestlerParam );
						    SendCos( data );
                        } 
                   ) );
                    break;

			    case 2:
                    return_guide = 40;
					GuideScript.ChangeID(47);
				    Set_Skill();
				    break;

                case 3:
                    return_guide = 40;
					GuideScript.ChangeID(48);
                    Set_Parameter();
                    break;

			    case 4:
                    return_guide = 40;
					GuideScript.ChangeID(49);
				    Set_Arts();
				    break;

                case 5:
                    // Button 5 is Return to Training in the training menu and Finalize otherwise.
                    if (SaveData.story_work.m_is_training_before)
                    {
                        this.scene = "Scene_StoryTraining";
                    }
                    else
                    {
                        this.scene = Scene_StoryMain.GetNext();
                    }
                    break;

			    // Only the training menu has a button 6, Leave Training.
			    case 6:
					this.scene = Scene_StoryMain.GetNext();
				    break;
			}
		}
		else
		{
			switch( active_cursor )
			{
				case -1:	
					OverWrite_Dialog();
					edit_dialog_select.Set_ButtonLabel( StringData.Decide[lang] , StringData.Cancel[lang] );
                    return_guide = 40;
					GuideScript.ChangeID(42);
					break;

				case 0:
                    return_guide = 40;
					GuideScript.ChangeID(42);

			        //プリセットレスラー・エディットの場合は不味いので処理を調整する
			        if( CreateMenu_SceneManager.presetEditMode )
			        {
				        // Preset edits ask for confirmation with the wrestler name and preset file
				        // name; Update's preset branch saves on Yes when Active_Cursor is 0.
				        string fileName = PresetWrestlerDataMan.inst.GetPresetWrestlerFileName_Host( CreateMenu_SceneManager.presetWrestlerID );
				        string label;

				        if( GlobalParam.IsStoryMode() == true )
				        {
					        label = GetWrestlerFullName(SaveData.story_data.m_pc.wrestlerParam) + "\n" + fileName + "\n\nこのプリセットレスラーをセーブします。\nよろしいですか？";
				        }
				        else
				        {
					        label = GetWrestlerFullName(wparam) + "\n" + fileName + "\n\nこのプリセットレスラーをセーブします。\nよろしいですか？";
				        }

						Set_Dialog( label );
				        WretelerActive(false);
			        }
			        else//通常のエディットの場合
			        {
						// Normal saves open the slot picker and take down the model display; a
						// cancelled save adds a fresh display component.
						Set_SaveDialog();
				        script_CreateWrestlerDisp.Erase(0);
					    script_CreateWrestlerDisp.Delete();
				    }
					break;

				case 1:
                    return_guide = 40;
					GuideScript.ChangeID(43);
					Set_Profile();
					break;

				case 2:
                    if( !string.IsNullOrEmpty( critical_arts_name ) )
                    {
                    	critical_arts_name_already_set = true;
                    }

                    // As in story mode, the state machine stops and the COSEDIT load takes over.
                    Seq = SeqEnum.Finished;

                    StartCoroutine(LoadNext("COSEDIT" , ( _scene_name ) =>
                    {
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
                        CreateMenu_SceneManager.edit_data.wrestlerParam.Set(wparam);
                        SendCos(data);
                    }
                    ) );
					break;

				case 3:
                    return_guide = 40;
					GuideScript.ChangeID(47);
					Set_Skill();
					break;

				case 4:
                    return_guide = 40;
					GuideScript.ChangeID(48);
					Set_Parameter();
					break;

				case 5:
                    return_guide = 40;
					GuideScript.ChangeID(49);
					Set_Arts();
					break;

				case 6:
                    return_guide = 40;
					GuideScript.ChangeID(43);
					Set_CpuLogic();
					break;

                case 7:
                    // Deletion is not offered for preset wrestlers.
                    if( !CreateMenu_SceneManager.presetEditMode )
                    {
                        return_guide = 40;
                        GuideScript.ChangeID(42);
                        string name;

                        if (GlobalParam.IsStoryMode() == true)
						{
							name = GetWrestlerFullName(SaveData.story_data.m_pc.wrestlerParam);
						}
						else
						{
							name = GetWrestlerFullName(wparam);
						}

						string[] txt = new string[]
						{
							"\nこのエディットレスラーを削除します。\nよろしいですか？",	
							"\nDelete this wrestler edit?",
						};

						name += txt[lang];
						Set_Dialog( name );
                        // Set after Set_Dialog recorded Before_Cursor; 7 makes Result_Dialog,
                        // which checks -1 and 8 first, fall through to deletion, even when
                        // overwrite placed this button at index 8.
                        Active_Cursor = 7;
                    }
                    break;

                case 8:
					ReturnMenu_Dialog();
					break;
			}
		}

        // A dialog was opened instead of a scene: the model is hidden, except in preset mode,
        // where only Return hides it here.
        if (this.scene == string.Empty)
        {
            if( !CreateMenu_SceneManager.presetEditMode )
            {
            	WretelerActive( false );
			}
			else//プリセットレスラーなので戻るボタン以外で３Dモデルは待機させます
            {	
            	if( Active_Cursor == 8 )
            	{
            		WretelerActive( false );
            	}
			}
			return false;
        }
        else if (this.scene == "COSEDIT")
        {
            // LoadNext already handles this scene change.
            return false;
        }

        return true;
    }
    #endregion

    void OnDestroy(){
	}

	/// <summary>
	/// Story mode hides the edit point display and the buttons past the last live entry (index 6
	/// unless training, 7 and 8 always), then builds the belt row.
	/// </summary>
	void SetStoryMode()
	{
		//ストーリーでは異なるのでボタンを差し替えます
		if( GlobalParam.IsStoryMode() == true )
		{
			GameObject obj_EditPoint = GameObject.Find( "Edit_Point" );
			obj_EditPoint.SetActive( false );
			Obj_EditPoint_Label.SetActive(false);

			//トレーニングからのストーリー、だったら残す
			if (!SaveData.story_work.m_is_training_before)
			{
				Obj_Button[6].SetActive(false);
			}

			Obj_Button[7].SetActive(false);
			Obj_Button[8].SetActive(false);

			//エディットベルト用
			CreateBelt();

		}
	}


	void WretelerActive( bool flg )
	{
		// Draw gets the flag and Erase(0) runs either way; when showing, Set(0, false) runs and
		// player 0 is placed at (0.5, 0, -0.4).
		script_CreateWrestlerDisp.Draw( flg );
		script_CreateWrestlerDisp.Erase( 0 );

		if( flg )
		{
			script_CreateWrestlerDisp.Set(0 , false);
			Player player = PlayerMan.inst.GetPlObj(0);
            player.PlPos = new Vector3(0.5f, 0.0f, -0.4f);
		}
	}

	//===============================
	//エディットレスラー消去
	//===============================
	void DeleteEditWrestler_AndModifyConcerinigData( WrestlerID wid )
	{
		// Negative IDs are ignored. The list index is read before DeleteEditWrestlerData, and that
		// index, not the ID, is what the workshop item removal receives; callers save afterwards.
		if( (int)wid < 0 )
		{
			return;
		}

		SaveData save = SaveData.GetInst();

		int listIdx = SaveData.inst.GetEditWrestlerIdx(wid);

		save.DeleteEditWrestlerData(wid);

		SubscribeItemManager.GetInst().DeleteEditItem( Workshop_Item.Wrestler , listIdx );
	}

	//---------------------------------------------------
	//フェードダイアログ用
	//---------------------------------------------------
	bool Update_AlphaAnim( bool flg )
	{
		// Returns true when the fade ends. Fading in adds 0.1 per call until past 1, about ten
		// calls; fading out multiplies by 0.8 until below 0.02, which from 1.0 takes 18 calls
		// (0.8^17 ≈ 0.0225, 0.8^18 ≈ 0.018). The end value is snapped to 1 or 0.
		bool ret = false;

		if( flg == false )
		{
			Plane_alpha += 0.1f;
			
			if( Plane_alpha > 1.0f )
			{
				ret = true;
				Plane_alpha = 1.0f;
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

		Ngui_Lib.change_color_alpha( Obj_Base_Plane , Plane_alpha );
		return ret;
	}

	#region 名前つけて保存

	/// <summary>
	/// Opens the save slot picker: the prefab goes under the centre anchor and gets a new
	/// WrestlerSave component, which Result_SaveDialog polls.
	/// </summary>
	void Set_SaveDialog()
	{
		flg_dialog = true;

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_Save) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_save = Obj_Dialog.AddComponent<WrestlerSave>();

		GuideScript.SetText( GetScrollText(17) );

	}

	/// <summary>
	/// A new wrestler hands over to the transfer dialog; Cancel restores the menu; any other finish
	/// saves and returns true, so Update leaves to the create menu.
	/// </summary>
	bool Result_SaveDialog()
	{
		if( edit_dialog_save == null )
		{
			return false;
		}

		if( edit_dialog_save.flg_Active )
		{
			return false;
		}

        if( edit_dialog_save.flg_CreateNewWrestler )
        {
        	Destroy(Obj_Dialog);
			Set_TransferWrestler();
        	flg_NewWrestler = true;
            return false;
        }

		GuideScript.SetText( GetScrollText(1) );

		if( edit_dialog_save.flg_Cancel )
        {
        	ReturnGuide();

			// Input_Confirm deleted the display before opening this dialog, so a fresh one is
			// added.
			script_CreateWrestlerDisp = this.gameObject.AddComponent<CreateWrestlerDisp>();

			flg_dialog = false;
			Destroy( Obj_Dialog );

			Obj_Base_Plane.SetActive( true );
			WretelerActive(true);
			return false;
		}

        // When the dialog deleted progress data, the progress save is written; otherwise the main
        // save.
        if (edit_dialog_save.isProgressDataDeleted)
        {
            LeagueTournamentProgressData.Save_ProgressData();
        }
        else
        {
            SaveData.GetInst().Save();
        }
		
		return true;
	}
	#endregion

	#region ダイアログ系

	//上書き保存ダイアログ
	void OverWrite_Dialog()
	{
		// Active_Cursor -1 tells Result_Dialog this is the overwrite question. If the wrestler
		// appears in tournament or league progress or holds a belt, the taller 520 dialog shows
		// the warning instead of the plain text.
		string[] text = new string[]
		{
			"データを上書きセーブします。\nよろしいですか？",		//0
			"Overwrite save data?",		//1
		};

		Active_Cursor = -1;
		
		WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;
		IsReferemcedWrestler_InTournamentLeague( wid , out isWrestlerReferenced_Tournament , out isWrestlerReferenced_League );
		belt_num = TitleMatch_Data.MakeBeltList_CurrentChampion_List( wid );


		if( isWrestlerReferenced_League || isWrestlerReferenced_Tournament || belt_num.Count > 0 )
		{
			Set_Dialog( GetMessage_WrestlerDeleteWarning( WrestlerDataOp.Overwrite , false , isWrestlerReferenced_Tournament , isWrestlerReferenced_League , belt_num ) , 520 );
		}
		else
		{
			Set_Dialog( text[language] );
		}
	}

	//=============================================
	//レスラー上書き・削除時の共通警告メッセージ
	//=============================================
	public static string GetMessage_WrestlerDeleteWarning( WrestlerDataOp op , bool firepromoter , bool tournament , bool league , List<int> belt_list )
	{
		// Builds the header, then the reference lines, then as many belt names as the remaining
		// budget allows. Example: Delete with the firepromoter and tournament flags set and three
		// belts gives num 4 - 2 = 2, so only the first two belt names appear.
		int lang = (int)SaveData.GetLanguage();
		string warning = string.Empty;

		int num = 3;//リスト３つまで
		if( op == WrestlerDataOp.Overwrite )
		{
			warning = StringData.WrestlerCreate_OverwriteWarning[lang] + "\n\n";
		}
		else
		{
			num = 4;//リスト４つまで
			warning = StringData.WrestlerCreate_DeleteWarning[lang] + "\n\n";
		}

		if( firepromoter )
		{
			warning += StringData.WrestlerCreate_DeleteWarning_FirePromoter[lang];
			num--;
		}

        if( tournament )
        {
            warning += GlobalParam.Tournament_CheckWrestler(CreateMenu_SceneManager.editWrestlerID) + StringData.WrestlerCreate_DeleteWarning_TournamentSaveData[lang];
			num--;
        }

        if( league )
        {
            warning += LeagueController.League_CheckWrestler(CreateMenu_SceneManager.editWrestlerID) + StringData.WrestlerCreate_DeleteWarning_LeagueSaveData[lang];
			num--;
        }
			
		if( belt_list.Count > 0 )
		{
			for( int i = 0; i < num; i++ )
			{
				if( i >= belt_list.Count )
				{
					break;
				}

				warning += DataBase.GetString_ChampionBelt( belt_list[i] ) + "\n";
			}
		}

		return warning;
	}

	void ReturnMenu_Dialog()
	{
		// Buttons read Decide and Cancel instead of Yes and No, and cursor 8 marks this question
		// for Result_Dialog.
		string[] text = new string[]
		{
			"前のメニューに戻りますか？\n（セーブしていない変更は失われます。）",		//0
			"Return to previous menu?\n(All unsaved changes will be lost.)",		//1
		};

		Set_Dialog( text[language] );
		edit_dialog_select.Set_ButtonLabel( StringData.Decide[language] , StringData.Cancel[language] );

		Active_Cursor = 8;
		
	}
	#endregion ダイアログ

	#region ダイアログ

	//ダイアログ表示
	void Set_Dialog( string text , int h = 254 )
	{
		// Opens a yes/no dialog of height h (254 unless given) and records the cursor to restore
		// on No; -1 from OverWrite_Dialog is recorded as 0, the top button.
		flg_dialog = true;

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_DialogSelect,t) as GameObject;
		Obj_Dialog.transform.localScale = Vector3.one;

		edit_dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();
		edit_dialog_select.Set_Label( text );
		edit_dialog_select.Set_SpriteScale( 510 );
		edit_dialog_select.Set_LabelScale( 470 );
		edit_dialog_select.Set_FontSize( 16 );
		edit_dialog_select.Set_ButtonLabel( StringData.Yes[language] , StringData.No[language] );
		edit_dialog_select.SetHeight(h);

		Before_Cursor = Active_Cursor;

		if( Before_Cursor < 0 )//上書き保存（キャンセル）処理用
		{
			//初期位置にカーソルを移動
			Before_Cursor = 0;
		}

	}

	/// <summary>
	/// Both flags stay false when progress data fails to load; otherwise a non-empty string from
	/// either check marks the wrestler as referenced there.
	/// </summary>
	public static void IsReferemcedWrestler_InTournamentLeague( WrestlerID wid , out bool tournament , out bool league )
	{
		tournament = false;
		league = false;

        if (!GlobalParam.Load_progress_data())
        {
            return;
        }
		
		if( GlobalParam.Tournament_CheckWrestler( wid ) != "" )
		{
			tournament = true;
		}

		if( LeagueController.League_CheckWrestler( wid ) != "" )
		{
			league = true;
		}
	}

	/// <summary>
	/// No restores the menu. Yes on overwrite writes the wrestler, Yes on return just returns true,
	/// and any other Yes is taken as delete. Deleting a referenced wrestler switches to the warning
	/// dialog and returns false; otherwise it deletes, saves and returns true.
	/// </summary>
	bool Result_Dialog()
	{
		if( edit_dialog_select == null )
		{
			return false;
		}

		if( edit_dialog_select.flg_Active )
		{
			return false;
		}

		//NO
		if( edit_dialog_select.GetResult() == false )
		{
			flg_dialog = false;
			Destroy( Obj_Dialog );

			Obj_Base_Plane.SetActive( true );
			WretelerActive(true);
			Active_Cursor = Before_Cursor;

			ReturnGuide();

			return false;
		}

		if( Active_Cursor == -1 )
		{			
			//上書き

			if( GlobalParam.IsStoryMode() )
			{
				OverWrite_Wrestler( SaveData.story_data.m_pc.wrestlerParam );
			}
			else
			{
				OverWrite_Wrestler( wparam );
			}
			return true;
		}
		else if( Active_Cursor == 8 )
		{
			return true;
		}

		//削除確認
		WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;
		// IDs of 0 or below are not deleted, yet true still makes Update leave the menu.
		if( (int)wid <= 0 )
		{
			return true;
		}

		// Deletion also checks FP save files, which the overwrite question does not.
		IsReferemcedWrestler_InTournamentLeague( wid , out isWrestlerReferenced_Tournament , out isWrestlerReferenced_League );
		belt_num = TitleMatch_Data.MakeBeltList_CurrentChampion_List( wid );
		isUsedInFirePromoter = FP_SaveFileListManager.inst.IsParticipating_Wrestler( wid );
		if( isUsedInFirePromoter || isWrestlerReferenced_League || isWrestlerReferenced_Tournament || belt_num.Count > 0 )
		{
			flg_confirmation_dialog = true;
			Destroy(Obj_Dialog);
			CreateDialog_WrestlerDeleteWarning();
			return false;
		}
		else
		{
			//レスラー情報を削除
			DeleteEditWrestler_AndModifyConcerinigData(wid);
			SaveData.GetInst().Save();
		}

		return true;
	}

	/// <summary>
	/// Same layout as Set_Dialog at height 512, showing the delete warning; flg_dialog is already
	/// set, and Before_Cursor keeps the value Set_Dialog recorded.
	/// </summary>
	void CreateDialog_WrestlerDeleteWarning()
	{
		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_DialogSelect,t) as GameObject;
		Obj_Dialog.transform.localScale = Vector3.one;
		
		edit_dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();
		edit_dialog_select.Set_SpriteScale( 510 );
		edit_dialog_select.Set_LabelScale( 470 );
		edit_dialog_select.Set_FontSize( 16 );
		edit_dialog_select.SetHeight(512);
		edit_dialog_select.Set_Label(GetMessage_WrestlerDeleteWarning( WrestlerDataOp.Delete , isUsedInFirePromoter , isWrestlerReferenced_Tournament , isWrestlerReferenced_League , belt_num ));
		edit_dialog_select.Set_ButtonLabel( StringData.Yes[language] , StringData.No[language] );
	}

	/// <summary>
	/// No clears the reference state and restores the menu. Yes deletes and writes the progress
	/// save when tournament or league data referred to the wrestler, the main save otherwise.
	/// </summary>
	bool ProcessDialog_WrestlerDeleteWarning()
	{
		if( edit_dialog_select == null )
		{
			return false;
		}

		if( edit_dialog_select.flg_Active )
		{
			return false;
		}

		//NO
		if( edit_dialog_select.GetResult() == false )
		{
			flg_dialog = false;
			flg_confirmation_dialog = false;

			//bool,listのクリア
			belt_num.Clear();
			isWrestlerReferenced_League = false;
			isWrestlerReferenced_Tournament = false;
			fpSaveDataID_WrestlerReferenced = -1;

			Destroy( Obj_Dialog );

			Obj_Base_Plane.SetActive( true );
			WretelerActive(true);
		
			return false;
		}

		DeleteEditWrestler_AndModifyConcerinigData( CreateMenu_SceneManager.editWrestlerID );

		//トーナメント・リーグ進行データ内のレスラーも消える
		if( isWrestlerReferenced_Tournament || isWrestlerReferenced_League )
		{
			LeagueTournamentProgressData.Save_ProgressData();
		}
		else
		{
			SaveData.GetInst().Save();
		}

		return true;
	}
	#endregion

	#region プロフィール

	/// <summary>
	/// Each Set_ method below raises flg_dialog, instantiates its prefab under the centre anchor
	/// and keeps the dialog component for its Result_ method; Update destroys Obj_Dialog once that
	/// method reports done.
	/// </summary>
	void Set_Profile()
	{
		flg_dialog = true;

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_WrestlerProfile) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_wrestlerProfile = Obj_Dialog.GetComponent<Dialog_WrestlerProfile>();   

	}

	/// <summary>
	/// Done once the dialog has cleared flg_Active; a dialog never opened, or already destroyed,
	/// counts as null and gives false.
	/// </summary>
	bool Result_Profile()
	{
		if( edit_dialog_wrestlerProfile == null )
		{
			return false;
		}

		if( edit_dialog_wrestlerProfile.flg_Active )
		{
			return false;
		}

		return true;

	}

	#endregion

	#region パラメータ

	void Set_Parameter()
	{
		flg_dialog = true;
		// The model is hidden for parameters, skills and CPU logic, but stays for profile and
		// moveset.
		WretelerActive(false);

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Parameter) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;

		edit_dialog_Parameter = Obj_Dialog.GetComponent<Dialog_Parameter>();

	}

	bool Result_Parameter()
	{
		if( edit_dialog_Parameter == null )
		{
			return false;
		}

		if( edit_dialog_Parameter.flg_Active )
		{
			return false;
		}
		return true;
	}

	#endregion パラメータ

	#region スキル

	void Set_Skill()
	{
		flg_dialog = true;
		WretelerActive( false );

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate( prefab_Skill) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;

		edit_dialog_Skill = Obj_Dialog.GetComponent<Dialog_Skill>();
	}

	bool Result_Skill()
	{
		if( edit_dialog_Skill == null )
		{
			return false;
		}

		if( edit_dialog_Skill.flg_Active )
		{
			return false;
		}

		return true;

	}


	#endregion スキル

	#region 技装備

	void Set_Arts()
	{
		flg_dialog = true;

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Arts) as GameObject;
		Obj_Dialog.transform.parent = t;
		// The moveset dialog sits 35 units up and sets up its own camera; Result_Arts resets the
		// camera when it closes.
		Obj_Dialog.transform.localPosition = new Vector3( 0f , 35f , 0f );
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_ArtsSetting = Obj_Dialog.GetComponent<Dialog_ArtsSetting>();
		edit_dialog_ArtsSetting.InitCamera();
	}

	bool Result_Arts()
	{
		if( edit_dialog_ArtsSetting == null )
		{
			return false;
		}

		if( edit_dialog_ArtsSetting.flg_Active )
		{
			return false;
		}

		// The camera is put back before Update restores the menu.
		InitCamera();

		return true;
	}
	#endregion 技装備
	
	/// <summary>
	/// Puts the UI dialog camera at z -1000 with no rotation, orthographic with size 3, over the
	/// full viewport.
	/// </summary>
	void InitCamera()
	{
		GameObject Camera = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" );
		Camera.transform.localPosition = new Vector3( 0.000f , 0.000f , -1000f );
		Camera.transform.rotation = Quaternion.Euler( 0f , 0f , 0f );
		UnityEngine.Camera camera = Camera.GetComponent<UnityEngine.Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 3f;
		camera.rect = new Rect( 0 , 0 , 1 , 1 );	
	}

	#region CPU編集

	void Set_CpuLogic()
	{
		flg_dialog = true;
		WretelerActive(false);

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_CpuLogic) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;

		edit_dialog_CpuLogic = Obj_Dialog.GetComponent<Dialog_CpuLogic>();
	}

	bool Result_CpuLogic()
	{
		if( edit_dialog_CpuLogic == null )
		{
			return false;
		}

		if( edit_dialog_CpuLogic.flg_Active )
		{
			return false;
		}

		return true;

	}

	#endregion CPU編集

	#region チームエディット

	/// <summary>
	/// Uses the team setting prefab with a new Dialog_TransferWrestler component; it opens when the
	/// save dialog chooses a new wrestler.
	/// </summary>
	void Set_TransferWrestler()
	{
		flg_dialog = true;

		Transform t = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate( prefab_Dialog_TeamSetting ) as GameObject;
		Obj_Dialog.transform.parent = t;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_transfer_wrestler = Obj_Dialog.AddComponent<Dialog_TransferWrestler>();
	}

	/// <summary>
	/// When finished, saves, checks the edit achievements and clears the reference so the result is
	/// handled once; Update then leaves to the create menu.
	/// </summary>
	bool Result_TransferWrestler()
	{
		if( edit_dialog_transfer_wrestler == null )
		{
			return false;
		}

		if( edit_dialog_transfer_wrestler.flg_Active )
		{
			return false;
		}

		SaveData.GetInst().Save();

        AchievementManager.inst.CheckUnlock(AchievementEnum.FirstWrestlerEdit);
        AchievementManager.inst.CheckUnlock(AchievementEnum.EditMaster);
        AchievementManager.inst.CheckUnlock(AchievementEnum.EditGod);

		edit_dialog_transfer_wrestler = null;
		Destroy( Obj_Dialog );
		return true;
	}
	#endregion チームエディット

	#region ベルト

	/// <summary>
	/// レスラーを上書き保存します。
	/// （グループID保存なども行います。）
	/// </summary>
	void OverWrite_Wrestler( WrestlerParam WrestlerParamData )
	{
		// Replaces the stored edit wrestler with edit_data, keeping the stored entry's sorting
		// order, group ID, texture cache IDs and edit wrestler ID.
		SaveData save = SaveData.inst;
		EditWrestlerData editWrestler = new EditWrestlerData();

		int listIdx = SaveData.inst.GetEditWrestlerIdx( CreateMenu_SceneManager.editWrestlerID );
		
		WrestlerParamData.sortingOrder = SaveData.GetInst().editWrestlerData[listIdx].wrestlerParam.sortingOrder;

		CreateMenu_SceneManager.edit_data.wrestlerParam = WrestlerParamData;

        if (GlobalParam.IsStoryMode())
        {
        	CreateMenu_SceneManager.edit_data.criticalMoveName = SaveData.story_data.m_pc.criticalMoveName ;
        }
        else
        {
        	CreateMenu_SceneManager.edit_data.criticalMoveName = critical_arts_name;
        }
            
        // Example of the cap below: 395 recomputed points are stored as 380.
        CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint( WrestlerParamData );

        //380超えてた場合補正
        if( CreateMenu_SceneManager.edit_data.editPoint > 380 )
        {
            CreateMenu_SceneManager.edit_data.editPoint = 380;
        }

		//saveの情報を参照して、groupIDなどを加える
		editWrestler = CreateMenu_SceneManager.edit_data.Clone();
		editWrestler.wrestlerParam.groupID = SaveData.GetInst().editWrestlerData[listIdx].wrestlerParam.groupID;
		save.editWrestlerData[listIdx].texCacheID.CopyTo(editWrestler.texCacheID, 0);
		editWrestler.editWrestlerID = save.editWrestlerData[listIdx].editWrestlerID;

		WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;

		//エディットレスラーのデータを上書きして保存します
		SaveData.GetInst().SetEditWrestlerData( wid , editWrestler );

		//テクスチャキャッシュ作成
        if( save.optionSettings.useTextureCache == true )
        {
            WrestlerTexCache.MakeTextureCache_EditWrestler( wid , true );
        }

		//ベルト戻す（削除分）
		save.ReturnBelt( wid );

        //進行データ中のレスラー情報も更新する
        if (isWrestlerReferenced_Tournament)
        {
            // Progress data referring to this wrestler is deleted, and then the progress save is
            // written instead of the main save.
            GlobalParam.DeleteProgressData_Tournament();
        }

        if (isWrestlerReferenced_League)
        {
            LeagueController.DeleteProgressData_League();
        }

        if (isWrestlerReferenced_Tournament || isWrestlerReferenced_League)
        {
            LeagueTournamentProgressData.Save_ProgressData();
        }
        else
        {
            SaveData.GetInst().Save();
        }

		// 上書きしたレスラーのコスチュームがオプション(レスラー作成画面で設定できる)で有効にしてるコスチュームより増えてたら対応しましょう
		Check_Costume();
	}

    /// <summary>
    /// Counts valid costumes after costume 0 and resets any stored opponent costume choice for this
    /// wrestler that exceeds the count. Example: costumes 0, 1 and 2 valid give 2, so a stored
    /// costume_no of 3 becomes 0 while 2 is kept. The stored table is 7 by 8.
    /// </summary>
    void Check_Costume()
    {
		WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;
		int costume_num = 0;

		// 上書きしたレスラーのコスチュームのコスチューム数が何個か取得
        EditWrestlerData data = SaveData.inst.GetEditWrestlerData(CreateMenu_SceneManager.editWrestlerID).Clone();
        for (int i = 1; i < data.appearanceData.costumeData.Length; ++i) 
        {
            if (data.appearanceData.costumeData[i].valid)
            {
                ++costume_num;
            }
        }

        // オプションで設定してる対戦レスラーのコスチュームが最大数を超えていたら初期化し、とりあえず０にします
        for (int j = 0; j < 7; ++j )
        {
            for (int k = 0; k < 8; ++k)
            {
                if (GlobalParam.backup_WrestlerData[j][k].wrestlerID == wid)
                {
                    //オプション画面で設定されてるレスラーコスチューム数が対戦レスラーのコスチューム数超えてたら０に初期化
                    if (GlobalParam.backup_WrestlerData[j][k].costume_no > costume_num)
                    {
                        GlobalParam.backup_WrestlerData[j][k].costume_no = 0;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Loaded synchronously; the instance gets Unity's (Clone) suffix, which Awake's label lookup
	/// relies on.
	/// </summary>
	void CreateTrainingPoint()
	{
		GameObject Plane_CharacterInfo = GameObject.Find("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo");
        prefab_Label_TrainingPoint = (GameObject)Resources.Load( "Interface/Story/Prefabs/Label_TrainingPoint" , typeof(GameObject) );
		Obj_TrainingPoint_Label = Instantiate( prefab_Label_TrainingPoint );
		Obj_TrainingPoint_Label.transform.parent = Plane_CharacterInfo.transform;
		Obj_TrainingPoint_Label.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Adds the belt row under the character info panel and collects its six belt children, all
	/// hidden until UpdateStoryBeltImage shows them.
	/// </summary>
	void CreateBelt()
	{
		GameObject Plane_CharacterInfo = GameObject.Find("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo");
		Vector3 v = new Vector3(-5f, 25f, 0f);

		GameObject belt;
		GameObject BeltPrefab;

		BeltPrefab = (GameObject)Resources.Load("Interface/Story/Prefabs/Belt", typeof(GameObject));
		belt = Instantiate(BeltPrefab);
		belt.transform.parent = Plane_CharacterInfo.transform;
		belt.transform.localPosition = v;
		belt.transform.localScale = Vector3.one;


		//ベルト配列に格納
		string[] BeltLabel = new string[]
		{
			"belt1",
			"belt2",
			"belt3",
			"belt4",
			"belt5",
			"belt6"
		};
		m_ObjectBelt = new GameObject[BeltLabel.Length];

		for (int i = 0; i < m_ObjectBelt.Length; i++)
		{
			m_ObjectBelt[i] = this.transform.Find("BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/Belt(Clone)/" + BeltLabel[i]).gameObject;
			m_ObjectBelt[i].SetActive( false );
		}
	}

	/// <summary>
	/// Each frame, all six slots are hidden and then filled in order with the owned preset belts
	/// among IDs 0 to 7, stopping at six. Example: owning belts 1 and 4 shows PresetBelt_001 in
	/// slot 0 and PresetBelt_004 in slot 1.
	/// </summary>
	void UpdateStoryBeltImage()
	{
		//ベルト関連(UpdateBelt)
		for( int i = 0; i < 6; i++ )
		{
			m_ObjectBelt[i].SetActive( false );
		}

		//0からchampion_max_num(タイトル:8種類)まで
		int belt_count = 0;
		for( int i = 0; i < 8; i++ )
		{
            //テクスチャの表示数はマックス６までなので
            if( belt_count >= 6 )
            {
            	break;
            }

            //ベルト表示判定
		    if( SaveData.story_data.IsBelt( (PresetBeltID)i ) )
			{
                
				//対象のベルトアクティブにして所有中になっているベルトのテクスチャ変更
				m_ObjectBelt[belt_count].SetActive( true );
            	string belt_texName = "PresetBelt_" + string.Format("{0:D3}", i);
            	Ngui_Lib.ChangeTexture( m_ObjectBelt[belt_count] , belt_texName );
				belt_count++;
			}
		}
	}
	#endregion ベルト

    //------------------------
    //  シーン移行
    //------------------------
    IEnumerator LoadNext(string _scene_name, System.Action< string > onLoad = null)
    {
        // Fades out, waits, then loads with activation held back; Unity holds async progress at
        // 0.9 until allowSceneActivation is set, which gives onLoad a point to run before the
        // switch.
        Fade.GetInst().FadeOut(10, -1);

        while (!Fade.GetInst().IsFadeFinish() )
        {
            yield return new WaitForSeconds(0);
        }
        
        //シーン読み込みを始める
        //isActiveフラグをfalseにして０．９まで遅延させる
        var async = SceneManager.LoadSceneAsync(_scene_name);
        async.allowSceneActivation = false;

        while (async.progress < 0.9f )
        {
            yield return new WaitForSeconds(0);
        }
        if(onLoad != null)
        {
            onLoad(_scene_name);
        }

        //シーンによっては ここでフェードインします
        //falseの間に別の処理を入れます
        async.allowSceneActivation = true;

        // These scenes skip the fade-in here; every other scene gets FadeIn as it activates.
        if( !( _scene_name == "COSEDIT" || _scene_name == "Scene_StoryTraining" || _scene_name == "Scene_StorySave" || _scene_name == "Scene_CreateMenu" ) )
        {
            Fade.GetInst().FadeIn(10, 3);
        }

        yield return async;
    }
}
