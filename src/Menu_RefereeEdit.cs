/*
 * Runs the referee edit menu: five entries (save, name and skill, appearance, delete, back) chosen
 * by gamepad or mouse, each with a help line in the scrolling guide text. Awake finds the UI
 * objects and, when GlobalParam.befor_scene names this scene, copies the costume editor's context
 * back into the shared referee data. Start loads the dialog prefabs asynchronously and only then
 * enables Update. Update steps through Seq: fade the base plane in, take input or poll the open
 * dialog, fade out, delete the referee preview and load the chosen scene. Static fields in
 * Menu_RefereeCreate, Dialog_Create and Cos_CoseditSetting carry the referee and costume between
 * scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Menu_RefereeEdit : MonoBehaviour {

	/// <summary>
	/// Used as the first index of the two-row text tables below, row 0 Japanese and row 1 English;
	/// only 0 replaces the button labels in Awake.
	/// </summary>
	private int language;

	GameObject	Obj_Base_Plane = null;
	GameObject	Obj_RefereeView = null;
	GameObject Referee_Name = null;
	/// <summary>
	/// Index in this array equals Active_Cursor and the case numbers 0 to 4 in both input switches.
	/// </summary>
	GameObject[] Obj_ListButton = null;
	
	GameObject	Obj_Dialog = null;

	GameObject	prefab_DialogSelect = null;
	GameObject prefab_Dialog_SaveLoad = null;
	GameObject prefab_Dialog_RefereeSkil = null;

	ScrollText	script_ScrollText;

	RefereeData data;

	Ngui_Lib ngui = null;

	/// <summary>
	/// Before_Cursor is saved when a confirm dialog opens and restored on cancel; mouse_pos is the
	/// entry last hovered, -1 when the mouse hits nothing.
	/// </summary>
	int Active_Cursor;
	int Before_Cursor;
	int mouse_pos;
	int button_max;

	/// <summary>
	/// Starts at 0 and is raised by Update_AlphaAnim while Seq is 0.
	/// </summary>
	float	Plane_alpha;

	/// <summary>
	/// 0 fade in, 1 menu or dialog, 2 start fade out, 3 wait for fade then delete preview, 4 start
	/// scene load, 5 idle.
	/// </summary>
	int Seq;

	/// <summary>
	/// While true, Seq 1 polls the Result_ methods instead of calling UserInput.
	/// </summary>
	bool	flg_Dialog;

    /// <summary>
    /// Scene to load in Seq 4; "COSEDIT" also routes through GlobalParam.Call_ToolSceneAsync.
    /// </summary>
    string scene;

    enum ConfirmDialogType
    {
        Delete,
        DeleteWarning,
        Exit,
    }

    /// <summary>
    /// Static so Getdisp can hand the preview to other scripts; it is created in Start and deleted
    /// and nulled in Seq 3.
    /// </summary>
    static CreateRefereeDisp create_refereedisp = null;

    Guide GuideScript = null;
    
    void Awake()
    {
        language = (int)SaveData.GetLanguage();

        GameObject GuideObj = GameObject.Find("Guide");
        if (GuideObj != null)
        {
            GuideScript = GuideObj.GetComponent<Guide>();
        }

        Obj_Base_Plane = GameObject.Find("BasePlane");
        // Kept hidden until Start has loaded the prefabs and fetched ngui, then shown again there.
        Obj_Base_Plane.SetActive(false);

        Obj_RefereeView = GameObject.Find("UI_Root/UI_Camera/BasePlane/RefereeView");
        Referee_Name = GameObject.Find("UI_Root/UI_Camera/BasePlane/RefereeView/RefereeName");

        if (language == 0)
        {
            GameObject[] label = new GameObject[5];
            string[] str = new string[]
            {
                "セーブ",
                "レフェリーネーム＆スキル",
                "レフェリーメイク",
                "このレフェリーを削除",
                "戻る",
            };
            for (int i = 0; i < label.Length; i++)
            {
                label[i] = GameObject.Find("UI_Root/UI_Camera/BasePlane/Curosr" + i + "/BasePlane/Label");
                Ngui_Lib.setText(label[i], str[i]);
            }           
        }

        // Reads Menu_RefereeCreate.referee_data, so that data must already be set when this scene
        // wakes.
        Ngui_Lib.setText(Referee_Name, Menu_RefereeCreate.referee_data.Prm.name);

        GameObject Obj_ScrollText = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
        script_ScrollText = Obj_ScrollText.GetComponent<ScrollText>();

        Obj_ListButton = new GameObject[5];
        for (int i = 0; i < Obj_ListButton.Length; i++)
        {
            Obj_ListButton[i] = GameObject.Find("UI_Root/UI_Camera/BasePlane/Curosr" + i + "/BasePlane");
            // The colliders let Mouse_Input compare the mouse hit object with these planes.
            Ngui_Lib.AddBoxCollider(Obj_ListButton[i], 0.0f);
        }

        // Coming back into this scene imports the edited costume and clears the marker so a later
        // entry does not import again; any other entry clears leftover costume handoff state.
        if (GlobalParam.befor_scene == "Scene_RefereeEdit")
        {
            GetCos();
            GlobalParam.befor_scene = string.Empty;
        }
        else
        {
            Cos_CoseditSetting.costume = null;
            Dialog_Create.g_cos_data = null;
        }
    }

    static public CreateRefereeDisp Getdisp()
    {
        return create_refereedisp;
    }

    IEnumerator Start()
    {
        // Disabling stops Update until the three prefabs are loaded, since every dialog
        // instantiates one of them.
        enabled = false;

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SaveLoad", (asset) =>
        {
            prefab_Dialog_SaveLoad = asset as GameObject;
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_RefereeSkil", (asset) =>
        {
            prefab_Dialog_RefereeSkil = asset as GameObject;
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Select", (asset) =>
        {
            prefab_DialogSelect = asset as GameObject;
        }));

        // Set in Menu_ResourceManager.Awake; ChangeState below needs it, so it is fetched before
        // the first call.
        ngui = Menu_ResourceManager.Get_Ngui();

		Active_Cursor = 0;

		button_max = Obj_ListButton.Length;
		scene = string.Empty;

		ChangeState();

		ScrollText();

        Obj_Base_Plane.SetActive(true);

        enabled = true;

        create_refereedisp = gameObject.AddComponent <CreateRefereeDisp>();
        create_refereedisp.flg_view = true;
        Vector2 pos = new Vector2(0.65f, 0.05f);
        // Preview is drawn at (0.65, 0.05) with -1 passed as the index.
        create_refereedisp.InitReferee_EditIdx(-1, pos);

        Fade.GetInst().FadeIn(10);
	}

    /// <summary>
    /// Polls the request once per frame until done, then hands the loaded asset to the callback.
    /// </summary>
    private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        var resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }
        if (callback != null)
        {
            callback(resReq.asset);
        }
    }

	//-------------------------------------------------------------------------------
	void ScrollText()
	{
		// Rows follow language, columns follow the cursor index 0 to 4.
		string[,] str = new string[,]
		{	
			{
				"現在編集しているレフェリーを保存します。新規／他のレフェリーデータへの上書き、どちらも可能です。",
				"レフェリー名／ダウン時間／フォールカウント／反則カウント／場外カウント／移動速度／乱入時間チェック／干渉時間／かけ声、が設定できます。",
				"体格やコスチュームなどの見た目が設定できます。コスチュームは４パターン作成できます。",
				"現在編集中のレフェリーを削除します。データをロードして編集している場合は、セーブデータごと削除するので気をつけてください。",
				"メインメニューに戻ります。",
			},
			{
				"Save current edit referee. Can be saved as a new referee or overwrite an existing custom referee.",
				"Set referee name, down time, fall count, DQ count, ringout, move speed, run-in check, involvement, and voice.",
				"Edit physical appearance and costume. Each referee can have up to four costumes.",
				"Delete current edit referee. Deleted data can not be recovered, so make sure you really want to delete it!",
				"Return to Main Menu",
			},
		};

		script_ScrollText.SetText(str[language,Active_Cursor]);
	}


	//-------------------------------------------------------------------------------

	bool Update_AlphaAnim(bool flg)
	{
		bool flg_ret = false;

		if(!flg)
		{
			Plane_alpha += 0.1f;

			if(Plane_alpha > 1.0f)
			{
				flg_ret = true;
				Plane_alpha = 1.0f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;

			if(Plane_alpha < 0.02f)
			{
				flg_ret = true;
				Plane_alpha = 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return flg_ret;
	}

    /// <summary>
    /// Replaces null texture names with empty strings in all 9 × 16 layer slots of costume num.
    /// </summary>
    void TexNameCheck(int num)
    {
        for (int i = 0; i < 9; i++)
        {
            for (int texNum = 0; texNum < 16; texNum++)
            {
                if (data.appearanceData.costumeData[num].layerTex[i, texNum] == null)
                {
                    data.appearanceData.costumeData[num].layerTex[i, texNum] = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Converts costume 0 highlights between the two forms: flg true maps stored intensities to
    /// table indices in cos_data's contrast (data to editor), flg false maps contrast indices back
    /// through ContrastAlpha (editor to data).
    /// </summary>
    void Sethighlight(Cos_GlobalContext cos_data,bool flg = false)
    {
        if (flg)
        {
            for (int i = 0; i < 9; i++)
            {
                for (int texNum = 0; texNum < 16; texNum++)
                {
                    cos_data.parts[0].contrast[i, texNum] = Cos_CmnConst.GetHighlightIntensityTblIdx(data.appearanceData.costumeData[0].highlightIntensity[i, texNum]);
                }
            }
        }
        else
        {
            for (int i = 0; i < 9; i++)
            {
                for (int texNum = 0; texNum < 16; texNum++)
                {
                    data.appearanceData.costumeData[0].highlightIntensity[i, texNum] = Cos_CmnConst.ContrastAlpha[cos_data.parts[0].contrast[i, texNum]];
                }
            }
        }
    }

    /// <summary>
    /// Copies costume 0 from the editor context into the referee data: layer textures, highlights,
    /// color, form size and parts scale, then clears the handoff fields.
    /// </summary>
    private void GetCos()
	{
        Cos_GlobalContext cos_data = Cos_Main.Context;

        // The data field must be set first, because TexNameCheck and Sethighlight read it.
        data = Menu_RefereeCreate.referee_data;
        // Assigns the editor's array itself, so the TexNameCheck pass below changes the array that
        // the editor context also holds.
        data.appearanceData.costumeData[0].layerTex = cos_data.parts[0].layerTex;
        TexNameCheck(0);
        Sethighlight(cos_data);
        data.appearanceData.costumeData[0].color = cos_data.parts[0].color;

        data.appearanceData.formSize = (FormSizeEnum)cos_data.size;
        cos_data.parameter[0].GetPartsScale(data.appearanceData.costumeData[0].partsScale);

        Cos_CoseditSetting.costume = null;

        Menu_RefereeCreate.referee_data = data;

		Dialog_Create.g_cos_data = null;
	}

	/// <summary>
	/// Builds a fresh editor context from referee_data with only bank 0 valid, filling stance, size
	/// and costume 0. Called just before scene is set to "COSEDIT".
	/// </summary>
	private void SendCos()
    {
        data = Menu_RefereeCreate.referee_data;

        Dialog_Create.g_cos_data = new Cos_GlobalContext();

        Dialog_Create.g_cos_data.bank.number = 0;
        Dialog_Create.g_cos_data.bank.valid[0] = true;

		Dialog_Create.g_cos_data.kamae = (int)data.appearanceData.stance;
		Dialog_Create.g_cos_data.size = (int)data.appearanceData.formSize;

        Cos_CoseditSetting.wrestlerName = Menu_RefereeCreate.referee_data.Prm.name;

        CostumeData costumeData = data.appearanceData.costumeData[0];

        Dialog_Create.g_cos_data.parts[0].layerTex = costumeData.layerTex;
        Dialog_Create.g_cos_data.parts[0].color = costumeData.color;
        // Needs the data field set above, since the true branch reads its intensities.
        Sethighlight(Dialog_Create.g_cos_data, true);

        Cos_CoseditSetting.costume = costumeData;

        Dialog_Create.g_cos_data.parameter[0].SetPartsScale(costumeData.partsScale);
    }

	/// <summary>
	/// Called every UserInput frame, so the textures always follow Active_Cursor.
	/// </summary>
	private void ChangeState()
	{
		for(int i = 0; i < button_max; i++)
		{
			if(i == Active_Cursor)
			{
				ngui.changeTexture(Obj_ListButton[i], "button_012_active");
			}
			else
			{
				ngui.changeTexture(Obj_ListButton[i], "button_012_off");
			}
		}
	}

    /// <summary>
    /// A select_data_num of -1 means the referee has no save slot, so only a slot that the file
    /// list reports as participating gets the warning dialog.
    /// </summary>
    void ProcessDelete()
    {

        // 「削除しますか」
        ConfirmDialogType dialogType = ConfirmDialogType.Delete;
        if (Menu_RefereeCreate.select_data_num >= 0)
        {
            RefereeID id = SaveData.inst.editRefereeData[Menu_RefereeCreate.select_data_num].editRefereeID;
            // 「リーグで使われているから、登録が抹消されるけど削除しますか」
            if (FP_SaveFileListManager.inst.IsParticipating_Referee(id))
            {
                dialogType = ConfirmDialogType.DeleteWarning;
            }
        }
        Set_Dialog(dialogType);
    }

	/// <summary>
	/// Returns true only when the appearance entry is chosen, which sends Update to Seq 2; dialogs
	/// are opened here and their results are handled by polling.
	/// </summary>
	bool UserInput()
	{
		bool flg_ret = false;

		ChangeState();

		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Wraps around: up from 0 goes to 4 and down from 4 goes to 0. Both branches return
			// early, so a move and a confirm never happen in the same frame.
			Active_Cursor--;

			if(Active_Cursor < 0)
			{
				Active_Cursor = button_max-1;
			}

			ScrollText();

			return flg_ret;
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Active_Cursor++;

			if(Active_Cursor >= button_max)
			{
				Active_Cursor = 0;
			}

			ScrollText();

			return flg_ret;
		}

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            switch (Active_Cursor)
            {
                case 0: // セーブ
                    Set_SaveDialog();
                    break;
                case 1: // レフェリーネーム＆スキル
                    Set_RefereeSkilDialog();
                    break;
                case 2: // レフェリーメイク
                    flg_ret = true;
                    SendCos();
                    scene = "COSEDIT";
                    break;
                case 3: // 削除
                    ProcessDelete();
                    break;
                case 4: // 戻る
                    ReturnMenu_Dialog();
                    break;
            }
		}

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

			// The first cancel only jumps to the back entry, for example from 1 to 4; a cancel
			// while already on 4 opens the exit dialog.
			if(Active_Cursor != button_max-1)
			{
				Active_Cursor = button_max-1;
				ChangeState();
				ScrollText();
				return flg_ret;
			}

			ReturnMenu_Dialog();

			return false;
		}

		// マウス用
		if(Mouse_Input())
		{
			flg_ret = true;
		}

		return flg_ret;
	}

	//-------------------------------------------------------------------------------

	bool Mouse_Input()
	{
		if(!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
			return false;
		}

		for(int i = 0; i < button_max; i++)
		{
			if(Obj_ListButton[i] != Menu_MouseInput.GetHiTObject())
			{
				// pass
			}
			else
			{

				if(Input.GetMouseButtonDown(0))
				{
					bool flg_ret = false;
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					if(Active_Cursor != i)
					{
						mouse_pos = i;
						Active_Cursor = mouse_pos;

						ChangeState();
						ScrollText();
					}

                    switch (Active_Cursor)
                    {
                        case 0: // セーブ
                            Set_SaveDialog();
                            break;
                        case 1: // レフェリーネーム＆スキル
                            Set_RefereeSkilDialog();
                            break;
                        case 2: // レフェリーメイク
                            SendCos();
                            scene = "COSEDIT";
                            flg_ret = true;
                            break;
                        case 3: // 削除
                            ProcessDelete();
                            break;
                        case 4: // 戻る
                            ReturnMenu_Dialog();
                            break;
                    }

					return flg_ret;
				}
				else if(i != mouse_pos)
				{
					// Hovering over the entry the pad already selected only syncs mouse_pos,
					// silently.
					if(Active_Cursor == i)
					{
						mouse_pos = Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
						ScrollText();
					}
				}
			}
		}

		return false;
	}

	//-------------------------------------------------------------------------------

	IEnumerator LoadNext(string _scene_name, System.Action<string> onLoad = null)
	{
		Fade.GetInst().FadeOut(10);

		while(!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds(0);
		}

		var async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;

		// With activation held back, Unity reports loading progress up to 0.9, so this waits until
		// the load is ready to activate.
		while(async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0);
		}

		if (onLoad != null)
		{
			onLoad(_scene_name);
		}

		async.allowSceneActivation = true;
		
		if(_scene_name != "Scene_CreateReferee" && _scene_name != "COSEDIT" && _scene_name != "Scene_MainMenu")
		{
			Fade.GetInst().FadeIn(10);
		}

		yield return async;
	}

    /// <summary>
    /// Opens the save slot dialog under the ngui camera transform, adds a RefereeSave to it, and
    /// hides the preview and view until Result_SaveDialog closes it.
    /// </summary>
    void Set_SaveDialog()
    {

		flg_Dialog = true;
		Transform	Obj_Trans = ngui.GetTransform_CC();
		Obj_Dialog = GameObject.Instantiate(prefab_Dialog_SaveLoad) as GameObject;

		Obj_Dialog.transform.parent = Obj_Trans;
		Obj_Dialog.transform.localScale = Vector3.one;

        edit_dialog_save = Obj_Dialog.AddComponent<RefereeSave>();

        create_refereedisp.Draw(false);
        Obj_RefereeView.SetActive(false);

        flg_Dialog = true;

        Menu_MouseInput.RegistCancelButton(Obj_ListButton, false);

        string[] str = new string[]
        {
            "レフェリーデータをセーブする場所を選んでください。「新規作成」以外はすでにあるレフェリーデータの上書きになります。",
            "Select where to save edit referee. Note: Selecting an existing edit referee will overwrite that data.",
        };

        if (GuideScript != null)
        {
            GuideScript.ChangeID(57);
        }

        if (GuideScript != null)
        {
            GuideScript.SetText(str[language]);
        }
    }
	Dialog_Select edit_dialog_select;
	RefereeSave edit_dialog_save;
    /// <summary>
    /// Polled every Seq 1 frame while flg_Dialog is set. It returns false until the save dialog
    /// closes; a cancel restores the view and clears flg_Dialog, and a confirm saves SaveData and
    /// returns true with flg_Dialog still set.
    /// </summary>
    bool Result_SaveDialog()
    {
		if (null == edit_dialog_save)
		{
			return false;
		}

		// ダイアログの実行待ち
		if (edit_dialog_save.flg_Active)
		{
			return false;
		}

        Destroy(Obj_Dialog);
        if (GuideScript != null)
        {
            GuideScript.ChangeID(56);
        }

		ScrollText();

        if (edit_dialog_save.flg_Cancel)					// Cancel
        {
			edit_dialog_save = null;
            Obj_RefereeView.SetActive(true);
            create_refereedisp.Draw(true);
        	flg_Dialog = false;
			return false;
        }

        // セーブ処理
        SaveData.GetInst().Save();

        return true;
    }

    /// <summary>
    /// レフェリーネーム＆スキルダイアログを出します
    /// </summary>
    void Set_RefereeSkilDialog()
    {
        Transform trans = ngui.GetTransform_CC();
        Obj_Dialog = GameObject.Instantiate(prefab_Dialog_RefereeSkil) as GameObject;
        Obj_Dialog.transform.parent = trans;
        Obj_Dialog.transform.localScale = Vector3.one;

        // The prefab is expected to carry its Dialog_RefereeSkil component, unlike the save
        // dialog, which gets one added.
        edit_Dialog_RefereeSkil = Obj_Dialog.GetComponent<Dialog_RefereeSkil>();

        create_refereedisp.Draw(false);
        Obj_RefereeView.SetActive(false);

        flg_Dialog = true;

        if (GuideScript != null)
        {
            GuideScript.ChangeID(58);
        }
    }

    Dialog_RefereeSkil edit_Dialog_RefereeSkil;
    /// <summary>
    /// レフェリー名スキルダイアログの結果
    /// </summary>
    /// <returns>trueなら完了</returns>
    bool Result_RefereeSkilDialog()
    {
        if (null == edit_Dialog_RefereeSkil)
        {
            return false;
        }

        if (edit_Dialog_RefereeSkil.flg_Active)
        {
            return false;
        }

        // Refreshes the label from referee_data, which the dialog may have renamed.
        Ngui_Lib.setText(Referee_Name, Menu_RefereeCreate.referee_data.Prm.name);

        if (GuideScript != null)
        {
            GuideScript.ChangeID(56);
        }

        return true;
    }

	/// <summary>
	/// Set_Dialog stores Before_Cursor first and then sets Yes/No labels, which are overridden
	/// here. Setting the cursor to 4 afterwards lets Result_Dialog tell exit apart from delete, and
	/// a cancel still restores the earlier cursor.
	/// </summary>
	void ReturnMenu_Dialog()
	{
		Set_Dialog(ConfirmDialogType.Exit);
		edit_dialog_select.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		Active_Cursor = 4;
	}
    /// <summary>
    /// 確認ダイアログを出します
    /// </summary>
    /// <param name="type">ダイアログの種類</param>
    void Set_Dialog(ConfirmDialogType type)
    {
        flg_Dialog = true;

        Obj_Dialog = GameObject.Instantiate(
            prefab_DialogSelect,
            ngui.GetTransform_CC()) as GameObject;

        Obj_Dialog.transform.localScale = Vector3.one;

        edit_dialog_select
            = Obj_Dialog.GetComponent<Dialog_Select>();

        switch (type)
        {
            case ConfirmDialogType.Delete:
                {
                    string text
                        = Menu_RefereeCreate.referee_data.Prm.name
                        + "\n\n"
                        + StringData.RefereeCreate_ConfirmDelete[language];
                    edit_dialog_select.Set_Label(text);
                    break;
                }
            case ConfirmDialogType.DeleteWarning:
                {
                    string text
                        = Menu_RefereeCreate.referee_data.Prm.name
                        + "\n\n"
                        + StringData.RefereeCreate_ConfirmDeleteWarning[language];
                    edit_dialog_select.Set_Label(text);
                    // The warning text gets a taller dialog, 320.
                    edit_dialog_select.SetHeight(320);
                    break;
                }
            case ConfirmDialogType.Exit:
                {
                    edit_dialog_select.Set_Label(StringData.RefereeCreate_ConfirmExit[language]);
                    break;
                }
        }
        edit_dialog_select.Set_ButtonLabel(StringData.Yes[language], StringData.No[language]);

        Before_Cursor = Active_Cursor;

        create_refereedisp.Draw(false);

        Obj_RefereeView.SetActive(false);
    }

    /// <summary>
    /// Shared by the delete and exit confirms. A cancel restores the view and the cursor; a confirm
    /// with the cursor on 4 returns true to exit. A delete of a referee with no slot (-1) just
    /// returns true.
    /// </summary>
    bool Result_Dialog()
    {
        if (null == edit_dialog_select)
        {
            return false;
        }

        // Dialog_Selectの実行待ち
        if (edit_dialog_select.flg_Active)
        {
            return false;
        }

        flg_Dialog = false;

		if(edit_dialog_select.GetResult() == false)					// Cancel
		{
			Obj_RefereeView.SetActive(true);

			Destroy(Obj_Dialog);

            create_refereedisp.Draw(true);

			Active_Cursor = Before_Cursor;
			return false;
		}

		if(Active_Cursor == 4)
		{
			return true;
		}

		// 削除処理
        if (Menu_RefereeCreate.select_data_num == -1)
        {
            return true;
        }

        SaveData save_data = SaveData.inst;

        // フロントに登録されているかどうか調べるため
        RefereeData data = SaveData.inst.GetEditRefereeData_Idx(Menu_RefereeCreate.select_data_num);
        RefereeID item_id = data.editRefereeID;

        // 消す
        save_data.DeleteEditReferee(Menu_RefereeCreate.select_data_num);

        // 課金アイテム削除
        int idx = Menu_RefereeCreate.select_data_num;
        // The subscribed item is removed at the same slot index as the referee.
        SubscribeItemManager.GetInst().DeleteEditItem(Workshop_Item.Referee, idx);

        // トーナメント
        bool flg = false;
        if (GlobalParam.Tournament_ModifyEditRefereeID(item_id))
        {
            flg = true;
        }
        // リーグ
        if (LeagueController.League_ModifyEditRefereeID(item_id))
        {
            flg = true;
        }

        // If the tournament or league was changed, only progress data is saved here; otherwise
        // SaveData is saved.
        if (flg)
        {
            LeagueTournamentProgressData.Save_ProgressData();
        }
        else
        {
            save_data.Save();
        }

        return true;
    }

    void Update()
	{
		switch(Seq)
		{
			case 0:
				if(Update_AlphaAnim(false))
				{
					Seq = 1;
				}
				break;

			case 1:
				{
					// All three polls run each frame; each returns false while its dialog
					// reference is null or still active.
					if(flg_Dialog)	// ダイアログ表示
					{
                        // レフェリーネーム＆スキルでの結果
                        if (Result_RefereeSkilDialog())
                        {

                            Obj_RefereeView.SetActive(true);
                            Destroy(Obj_Dialog);
                            create_refereedisp.Draw(true);
                            flg_Dialog = false;
                        }

                        // セーブ
                        if (Result_SaveDialog())
                        {
							edit_dialog_save = null;
                            scene = "Scene_CreateReferee";
                            Seq = 2;
                        }

                        // メニューに戻る
						if (Result_Dialog())
						{
							Destroy(Obj_Dialog);
							// Cursor 4 means the exit confirm went back to the main menu; a delete
							// goes to the create-referee scene.
							if (4 == Active_Cursor)
							{
								scene = "Scene_MainMenu";
							}
							else
							{
								scene = "Scene_CreateReferee";
							}
							Seq = 2;
						}

					}
					else if(UserInput())
					{
						Seq = 2;
					}
				}
				break;

			case 2:
				// Reached from a save, a confirm dialog or the appearance entry, each of which has
				// set scene first.
				Fade.inst.FadeOut(10);
				Seq = 3;
				break;

			case 3:
				if(Fade.inst.IsFadeFinish())
				{
                    // The preview is removed only after the fade-out has finished.
                    create_refereedisp.Delete();
                    create_refereedisp = null;
					Seq = 4;
				}
				break;
			case 4:
				// Seq moves on before the coroutine starts, so the load begins only once.
				Seq = 5;
				if(scene == "COSEDIT")
				{
					// For the costume editor, onLoad passes the scene name to
					// GlobalParam.Call_ToolSceneAsync before activation.
					StartCoroutine(LoadNext("COSEDIT",
					(_scene) =>
					{
						GlobalParam.Call_ToolSceneAsync(_scene);
					}
					));
				}
				else
				{
					StartCoroutine(LoadNext(scene));
				}
				break;
			case 5:
				break;
		}
	}
}
