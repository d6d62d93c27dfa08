/*
 * Runs the referee edit menu, a three-button list for starting a new referee, loading a saved one,
 * or returning to the main menu. Start stays disabled while it loads prefabs and builds the
 * buttons. After that, Update either polls an open dialog or handles pad and mouse input. Both the
 * new and load paths fill the static referee_data before LoadNext fades out and switches scenes.
 * The load path also records the chosen save index in select_data_num.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// レフェリーエディットメニュー.
/// </summary>
public class Menu_RefereeCreate : MonoBehaviour {

    // 外部 static 参照.
    public static RefereeData referee_data = null;

    /// <summary>
    /// Parent transform for the generated menu buttons; it is looked up in Awake, so it must exist
    /// before Start parents the buttons to it.
    /// </summary>
    GameObject Base_Plane;

    // 各パネル.
    GameObject[] Obj_Button;

    // プレハブ.
    GameObject prefab_button_filter;
    GameObject prefab_Dialog_SaveLoad;
    GameObject prefab_Dialog_OK;

	ScrollText script_ScrollText;
    ButtonSelect edit_button_select;

    // NGUI Manager.
    Ngui_Lib ngui;



    // メンバ.
    int Active_Cursor;  //カーソル
    int mouse_pos;      //マウス
    int Before_Curosor;

    int button_max;

	bool flg_Dialog;        // ダイアログ中.
    bool flg_SceneRefereeEdit;
    /// <summary>
    /// Stays -1 when the referee was created fresh; otherwise it holds the save index returned by
    /// the load dialog.
    /// </summary>
    public static int select_data_num; //ロードしたのがセーブファイルから何番目か

    Guide GuideScript;
    RefereeLoad script_load;
	GameObject Obj_Dialog;

    // 警告
    Dialog_OK edit_Dialog_OK;
    GameObject Obj_Warning;

    // Use this for initialization
    void Awake () {
        Base_Plane = GameObject.Find("UI_Root/UI_Camera");
        // スクロールテキスト.
		GameObject ScrollLabel = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText = ScrollLabel.GetComponent<ScrollText> ();
        // The array length of 3 later becomes button_max, so the cursor range, the label tables
        // and the switch cases all assume exactly three buttons.
        Obj_Button = new GameObject[3];
	}

	//スクロールテキスト反映
	void ScrollText(){
		string[,] str = {
		{
				"新しくエディットレフェリーを作成します。ミスタージャッジメントを素体としてエディットします。",
				"作成済のエディットレフェリーを読み込んで再編集します。セーブは別ファイルでも行えるので上書きの有無も選べます。",
				"メインメニューに戻ります。"
			}
			, {
                "Start your edit with the blank template referee, 'Mr. Judgement.'",
                "Load custom referee for further edits. You can overwrite the current data or create new save data.",
                "Return to Main Menu"
            }
		};
		// Row 0 of the table holds the Japanese texts and row 1 the English ones; the column is
		// the cursor index, so Active_Cursor must stay within 0..2 here.
		script_ScrollText.SetText( str[(int)SaveData.inst.optionSettings.language, Active_Cursor ] );
	}

	// 左メニューの更新
	void ChangeState() {
        for (int i = 0; i < button_max; i++){
            edit_button_select = Obj_Button[i].GetComponent<ButtonSelect>();
            if (i == Active_Cursor) {
                // Before_Curosor starts at -1, so the first call turns button 0 on; later calls
                // skip re-activating a button that is already on, while every other button is
                // forced Off each frame.
                if (Active_Cursor == Before_Curosor)
                    continue;

                edit_button_select.Set_Active(ButtonSelect.State.On);
                Before_Curosor = Active_Cursor;
                continue;
            }
            edit_button_select.Set_Active(ButtonSelect.State.Off);
        }
    }//ChangeState()

    //エディットレフェリーの初期化
    void Init_Referee()
    {
        // Resets the static referee_data to default values before the edit scene starts, so
        // nothing left from an earlier load carries over.
        RefereeDataManager.inst.SetDefaultRefereeData(referee_data);
        StartCoroutine("LoadNext", "Scene_RefereeEdit");
    }

    //メニュー内の操作
    void UserInput() {
        // Blocks menu input once a scene change has been started; LoadNext
        // clears this flag just before the new scene activates.
        if(flg_SceneRefereeEdit)
            return;

        ChangeState();

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Wraps around the list: with button_max 3, pressing up from 0 gives -1, which becomes
            // 2.
            Active_Cursor = (--Active_Cursor < 0) ? button_max - 1 : Active_Cursor;
			ScrollText();
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Pressing down from 2 gives 3, which is >= button_max, so the cursor goes back to 0.
            Active_Cursor = (++Active_Cursor >= button_max) ? 0 : Active_Cursor;
			ScrollText();
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            switch (Active_Cursor)
            {
                case 0:
                    Init_Referee();
                    break;
                case 1:
                    Wakeup_Dialog_Load();
                    break;
                case 2:
                    StartCoroutine("LoadNext", "Scene_MainMenu");
                    break;
            }
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            // The first cancel only moves the cursor to the last button (Return); a second cancel
            // while it is there leaves for the main menu.
            if (Active_Cursor != button_max - 1)
            {
                Active_Cursor = button_max - 1;
                ChangeState();
				ScrollText();
            }
            else{
                StartCoroutine("LoadNext", "Scene_MainMenu");
            }
            return;
        }

        if (Mouse_Input())
            return;
    }//ButtonInput


    /// <summary>
    /// マウスカーソルの処理
    /// </summary>
    /// <returns>押したかどうか(true:押した)</returns>
    bool Mouse_Input() {
        // miss_count reaches button_max only when the pointer is over none of the buttons;
        // mouse_pos then becomes -1, so the next hover counts as a new one and plays the cursor
        // sound.
        int miss_count = 0;
        for (int i = 0; i < button_max; i++) {
            ButtonSelect button = Obj_Button[i].GetComponent<ButtonSelect>();
            if (!button.IsHitMousePointer()) {
                // どのボタンにも乗っていない.
                if (++miss_count >= button_max)
                    mouse_pos = -1;
                continue;
            }

            // A click acts on the hovered button directly, moving the cursor to it first if
            // needed, and returns true so the caller stops processing this frame.
            if (Input.GetMouseButtonDown(0)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                if (Active_Cursor != i) {
                    mouse_pos = i;
                    Active_Cursor = mouse_pos;
                    ChangeState();
                    ScrollText();
                }
                switch (i)
                {
                    case 0:
                        Init_Referee();
                        break;
                    case 1:
                        Wakeup_Dialog_Load();
                        break;
                    case 2:
                        StartCoroutine("LoadNext", "Scene_MainMenu");
                        break;
                }
                return true;
            }

            // Hovering the same button as last frame does nothing; a new hover either just records
            // the position when the cursor is already there, or moves the cursor with a sound.
            if (i == mouse_pos)
                continue;

            if (Active_Cursor == i)
                mouse_pos = Active_Cursor;
            else {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                mouse_pos = i;
                Active_Cursor = mouse_pos;
                ChangeState();
                ScrollText();
            }
        }

        return false;
    }


    // シーン遷移
    IEnumerator LoadNext(string _scene_name) {
        flg_SceneRefereeEdit = true;
        // Input is blocked by the flag set above while the fade runs; loading starts only after
        // the screen is fully faded out.
        Fade.GetInst().FadeOut(10, -1);
        while (!Fade.GetInst().IsFadeFinish())
            yield return new WaitForSeconds(0.0f);

        var async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_scene_name);
        // With activation held back, Unity stops the reported progress at 0.9 once loading is
        // done, which is what the loop below waits for.
        async.allowSceneActivation = false;

        // 読み込み終わるまで待つ
        while (async.progress < 0.9f) {
            yield return new WaitForSeconds(0.0f);
        }
        // 読み込み完了

        async.allowSceneActivation = true;

        flg_SceneRefereeEdit = false;
        yield return async;
    }

	//初期化
	IEnumerator Start () {

		// 2重起動防止.
		this.enabled = false;

		// 各プレハブ.
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Select", (asset) => { prefab_button_filter = asset as GameObject; }));
		// Each prefab is awaited in turn, so all three are assigned before the buttons or dialogs
		// can be created.
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SaveLoad", (asset) => { prefab_Dialog_SaveLoad = asset as GameObject; }));
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_OK", (asset) => { prefab_Dialog_OK = asset as GameObject; }));

        // メインメニューボタンを載せる.
        Vector3 pos;
        // Buttons are stacked downward from this point in 40-unit steps: y = 240, 200 and 160.
        pos.x = -390f;
        pos.y = 240f;
        pos.z = 0f;

        string[,] button_label = {
            { "新規でレフェリーエディット", "エディットレフェリーをロード", "戻る" }
            , { "Create Referee", "Load Edit Referee", "Return" }
        };

        for (int i = 0; i < Obj_Button.Length; i++){
            Obj_Button[i] = Instantiate(prefab_button_filter);
            edit_button_select = Obj_Button[i].GetComponent<ButtonSelect>();
            edit_button_select.Set_Label(
                                    button_label[(int)SaveData.inst.optionSettings.language, i]
                                   , Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP);

            // Parenting happens after Instantiate, so scale and local position are reset
            // afterwards to place the button relative to Base_Plane.
            Obj_Button[i].transform.parent = Base_Plane.transform;
            Obj_Button[i].transform.localScale = new Vector3(1f, 1f, 1f);
            Obj_Button[i].transform.localPosition = pos;

            pos.y -= 40f;
        }

        // ガイドオブジェクトを探す.
        GameObject GuideObj = GameObject.Find("Guide");
        if (GuideObj != null) {
            GuideScript = GuideObj.GetComponent<Guide>();
        }

		ngui = Menu_ResourceManager.Get_Ngui();

		//1:変数初期化
        button_max = Obj_Button.Length; //ボタンの最大数
        // -1 never equals a valid cursor index, so the first ChangeState lights the starting
        // button.
        Before_Curosor = -1;    //カーソル一致しない数値
        Active_Cursor = 0;      //開始カーソル位置

        select_data_num = -1;   //ロードしたファイルの番号初期化.

       	referee_data = new RefereeData();

		ScrollText();

		// Update only starts running here, once the prefabs, buttons and cursor state are all
		// ready.
		this.enabled = true;
        Fade.GetInst().FadeIn(10, 0);
    }//Start()

    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
        ResourceRequest resReq = Resources.LoadAsync(path);
        // Polls once per frame; the callback receives resReq.asset, which is null when nothing is
        // found at the path.
        while (!resReq.isDone)
            yield return 0;

        if (callback != null)
            callback(resReq.asset);
    }

    // Update is called once per frame
    void Update () {
        // ダイアログ中.
        if (flg_Dialog) {
            // An open OK warning takes priority and blocks everything else until it closes.
            if (WarnigActive())
                return;
            // Result_Load returns true only when the load dialog has closed with a valid
            // selection; the flag stops a second LoadNext from starting on later frames.
            if (Result_Load() && !flg_SceneRefereeEdit) {
                StartCoroutine("LoadNext", "Scene_RefereeEdit");
                flg_SceneRefereeEdit = true;
            }
            return;
        }

        UserInput();
    }//Update

    void Wakeup_Dialog_Load()
    {
        int count = 0;
        // Counts the referee save entries whose index does not match the item id of any subscribed
        // item that is not of the Wrestler type; only those entries count toward allowing the load
        // dialog.
        for(int i = 0; i < SaveData.GetInst().editRefereeData.Count; i++)
        {
            bool sub_flg = false;
            foreach(SubscribeItemInfo info in SaveData.GetInst().subscribeItemInfoData)
            {
                if (info.GetItemType() == Workshop_Item.Wrestler)
                    continue;
                if (i == info.GetItemId())
                {
                    sub_flg = true;
                    break;
                }
            }

            if (sub_flg)
                continue;
            count++;
        }
        // With nothing loadable, a warning dialog is shown instead, and the menu stays in dialog
        // mode until WarnigActive sees that it has closed.
        if (count <= 0)
        {
            WakeUp_Dialog_OK();
            return;
        }

        // UI ダイアログを起動する.
        Transform ui_root = ngui.GetTransform_CC();
        Obj_Dialog = Instantiate(prefab_Dialog_SaveLoad);
        Obj_Dialog.transform.parent = ui_root;
        Obj_Dialog.transform.localScale = Vector3.one;
        script_load = Obj_Dialog.AddComponent<RefereeLoad>();

        // While the dialog is open, the menu buttons are registered with the mouse input helper
        // for cancel handling.
        Menu_MouseInput.RegistCancelButton(Obj_Button, true);

        flg_Dialog = true;

        if (GuideScript != null) {
            GuideScript.ChangeID(55);
        }
    }

    // ロード結果.
    bool Result_Load()
    {
        if (script_load == null)
            return false;

        // The dialog stays open while its flg_Active is true; Update calls this every frame until
        // it clears.
        if (script_load.flg_Active)
            return false;

        Destroy(Obj_Dialog);
        flg_Dialog = false;

        // Puts the guide back to ID 54 after the dialog switched it to 55.
        if (GuideScript != null) {
            GuideScript.ChangeID(54);
        }

        //ダイアログの結果.
        int result = script_load.result;
        // A negative result means no entry was chosen, so the menu simply resumes.
        if(result < 0)
            return false;

        RefereeData temp = SaveData.inst.GetEditRefereeData_Idx(result);
        // Prm is cloned and the appearance is copied with Set into the existing referee_data
        // rather than sharing the saved object.
        referee_data.Prm = temp.Prm.Clone();
        referee_data.appearanceData.Set(temp.appearanceData);
        select_data_num = result;

        // Hides the menu buttons while the scene change to the editor runs.
        foreach (var data in Obj_Button)
            data.SetActive(false);

        return true;
    }//Result_Load()

    // ロード警告.
    bool WarnigActive()
    {
        if (edit_Dialog_OK == null)
            return false;

        if (edit_Dialog_OK.flg_Active)
            return true;

        // Once the warning has closed, this clears the reference and the dialog flag so normal
        // menu input resumes on the next frame.
        edit_Dialog_OK = null;
        Destroy(Obj_Warning);
        flg_Dialog = false;

        return false;
    }//WarnigActive()

    void WakeUp_Dialog_OK()
    {
        Obj_Warning = Instantiate(prefab_Dialog_OK);
        edit_Dialog_OK = Obj_Warning.GetComponent<Dialog_OK>();
        flg_Dialog = true;
        // Index 0 holds the Japanese label and index 1 the English one, matching the language
        // setting.
        string[] Label = { "レフェリーのデータがありません",
                            "No referee data."}; 
        edit_Dialog_OK.Set_Label(
           Label[(int)SaveData.inst.optionSettings.language] );
    }//WakeUp_Dialog_OK()
}//class Menu_RefereeCreate
