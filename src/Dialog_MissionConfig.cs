/*
 * Shows a read-only summary of a match's rule settings taken from a MissionData. Awake finds
 * BasePlane, loads the row prefab from Resources and sets flg_Active. The caller then passes the
 * data to ButtonInit, which instantiates ten label/value rows in the current language and moves an
 * existing return button below them. Update fades the dialog in, waits for confirm, cancel or a
 * click on the return button, pauses, fades out, destroys the rows and clears flg_Active. None of
 * the settings are changed; input only closes the dialog.
 */
using UnityEngine;
//	[概　要] : 「マッチに約束事を取り入れる」の役割を担う、ダイアログのクラス

public class Dialog_MissionConfig : MonoBehaviour {
    public bool flg_Active;  // Dialogが終了するまでのフレーム

    GameObject  Obj_BasePlane;
    GameObject[]    ButtonLabel;
    GameObject[]    ButtonLabel_Element;
    GameObject      prefab_ButtonLabel;

    Ngui_Lib ngui;
    float       Plane_alpha;
    MissionData data;

    int Seq;
    float delay;

    //---------------------------------------
    // "勝ち抜け条件"のボタンを表示
    //---------------------------------------
    private void Set_WinCondition()
    {
        // The table is indexed [language, option]: the numeric Language value picks the row and
        // VictoryCondition picks the column, so they must stay within 0–1 and 0–4.
        string[,] str = new string[,] {
            { "３カウント", "２カウント", "フォールのみ", "ギブアップのみ", "脱出のみ" },
            { "3 Count", "2 Count", "Pinfall Only", "Give Up Only", "Only Escape"  } };

        SetElement(ButtonLabel[0], str[(int)SaveData.inst.optionSettings.language, (int)data.matchSetting.VictoryCondition]);
    }


    //---------------------------------------
    // "試合時間"のボタンを表示
    //---------------------------------------
    private void Set_Time()
    {
        string[] time = new string[] { "無制限", "Unlimited" };

        // 0 means no limit; any other value is the number followed by the unit, for example 10
        // shows "10分" or "10 Minutes".
        if (data.matchSetting.MatchTime == 0) {
            SetElement(ButtonLabel[2], time[(int)SaveData.inst.optionSettings.language]);
            return;
        }

        time = new string[] { "分", " Minutes" };
        SetElement(ButtonLabel[2], data.matchSetting.MatchTime + time[(int)SaveData.inst.optionSettings.language]);
    }

    //---------------------------------------
    // ルールのボタンを表示
    //---------------------------------------
    private void Set_Rule(bool flg, int button_num)
    {
        // Value rows for the flags are passed by index: 1 and 3 to 9; rows 0 and 2 are filled by
        // Set_WinCondition and Set_Time.
        if (flg == true)    SetElement(ButtonLabel[button_num], "ON");
        else                SetElement(ButtonLabel[button_num], "OFF");
    }


    private void SetElement(GameObject obj, string text)
    {
        // Every row prefab must contain this child path, or Find returns null and the lookup
        // throws.
        GameObject  lbl = obj.transform.Find("Button_Element/Label").gameObject;

        // 表示切替
        UILabel lblTmp = lbl.GetComponent<UILabel>();
        lblTmp.text = text;
    }

    public void ButtonInit(MissionData md)
    {
        data = md;

        // First row at x -140; the loop lowers each following row by 40.
        Vector3 pos = new Vector3(-140,0,1);

        // The table is [2,10], so str.Length is 20 and halving it gives ten rows; ButtonLabel gets
        // an eleventh slot for the return button.
        string[,] str = {   { "決着方法", "オーバー・ザ・トップロープ", "試合時間", "ロープチェック", "イリミネーション"
            , "ランバージャック", "トルネードバトル", "カットプレイ", "反則カウント", "場外カウント" },
        
            { "Win Condition", "Over-Top Rope", "Time", "Rope", "Elimination"
            ,"Lumber", "Tornado", "Cut Play", "DQ Count", "Outside"      } };

        // ------------------------------------------
        // ボタン生成
        // ------------------------------------------
        ButtonLabel = new GameObject[str.Length / 2 + 1];
        ButtonLabel_Element = new GameObject[str.Length/2];
        // Runs ten times, leaving the last slot for the return button.
        for( int i = 0; i < ButtonLabel.Length-1; ++i ) {
            ButtonLabel[i] = (GameObject)Instantiate(prefab_ButtonLabel);
            // Setting the parent keeps the world transform, so the next two lines reset the local
            // position and scale explicitly.
            ButtonLabel[i].transform.parent = Obj_BasePlane.transform;
            ButtonLabel[i].transform.localPosition = pos;	//	アタッチしたゲームオブジェクトの位置に
            ButtonLabel[i].transform.localScale = Vector3.one;

            ButtonLabel_Element[i] = ButtonLabel[i].transform.Find("Button_Element").gameObject;

            //ボタンテクスチャ入れ替え
            ngui.changeTexture(ButtonLabel[i], "button_012_off");
            ngui.changeTexture(ButtonLabel_Element[i], "button_012_rect_off");

            //テキスト表示用
            GameObject  lbl = ButtonLabel[i].transform.Find("Label").gameObject;

            // 表示切替
            UILabel lblTmp = lbl.GetComponent<UILabel>();
            // The row title comes from the same language row used for the value text.
            lblTmp.text = str[(int)SaveData.inst.optionSettings.language, i];

            // 座標位置
            pos.y -= 40;
        }

        // "勝ち抜け条件"
        Set_WinCondition();

        // "試合時間"
        Set_Time();

        // "OTTルール"
        Set_Rule(data.matchSetting.isOverTheTopRopeOn, 1);

        // "ロープチェック"
        Set_Rule(data.matchSetting.isRopeCheck, 3);

        // "脱落"
        Set_Rule(data.matchSetting.isElimination, 4);

        // "ランバージャック"
        Set_Rule(data.matchSetting.isLumberjack, 5);

        // "トルネードバトル"
        Set_Rule(data.matchSetting.isTornadoBattle, 6);

        // "カットプレイ"
        Set_Rule(data.matchSetting.isCutPlay, 7);

        // "反則カウント"
        Set_Rule(data.matchSetting.isFoulCount, 8);

        // "場外カウント"
        Set_Rule(data.matchSetting.isOutOfRingCount, 9);

        // "戻る"ボタン
        ButtonLabel[ButtonLabel.Length - 1] = transform.Find("BasePlane/Obj_Return").gameObject;
        // The return button already exists in the scene; the collider lets Mouse_Input detect it.
        Ngui_Lib.AddBoxCollider(ButtonLabel[ButtonLabel.Length - 1],0);
        pos.x = -10;
        // After ten rows pos.y is -400, so the return button sits at y -460, x -10.
        pos.y -= 60;
        ButtonLabel[ButtonLabel.Length - 1].transform.localPosition = pos;

        // English keeps the prefab's label text; any other language gets the Japanese text.
        if (SaveData.inst.optionSettings.language == Language.EN) return;
        GameObject lblReturn = ButtonLabel[ButtonLabel.Length - 1].transform.Find("Label").gameObject;
        Ngui_Lib.setText(lblReturn, "戻る");
    }

	void Awake () {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_BasePlane = transform.Find("BasePlane").gameObject;
        // Loaded once here; ButtonInit instantiates every row from it.
        prefab_ButtonLabel = (GameObject)Resources.Load("Interface/Prefab/Button_Label", typeof(GameObject));

        // Set before ButtonInit runs, so the dialog counts as live from creation.
        flg_Active = true;
    }

    /// <summary>
    /// 開閉処理
    /// </summary>
    /// <param name="flg">閉じる場合true</param>
    private bool Update_AlphaAnim(bool flg)
    {
        bool flg_finish = false;

        if (flg == false) {
            // Opens at 10 per second, about six or seven frames at 60 fps. Closing multiplies by
            // 0.8 per frame and falls below 0.02 after 18 frames.
            Plane_alpha += Time.deltaTime * 10.0f;
            if (Plane_alpha > 1.0f) {
                flg_finish = true;
                Plane_alpha = 1.0f;
            }
        } else {
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f) {
                flg_finish = true;
                Plane_alpha = 0.0f;
            }
        }
        Ngui_Lib.change_color_alpha(Obj_BasePlane, Plane_alpha);

        return flg_finish;
    }

    private void DeleteElement()
    {
        // Destroys the ten rows and the scene return button; BasePlane itself is left in place.
        for( int i = 0; i < ButtonLabel.Length; ++i ) {
            Destroy(ButtonLabel[i]);
        }

        ButtonLabel = null;

        // Asks Unity to release assets that nothing references any more.
        Resources.UnloadUnusedAssets();
    }

    //---------------------------------------
    // ユーザー入力
    //---------------------------------------
    // B   : 戻るボタン
    //---------------------------------------
    private bool UserInput()
    {
        // Any closing input ends input polling; no result value is recorded, because the dialog
        // only displays data.
        bool flg_done = false;

        // 決定ボタン
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            flg_done = true;
        }

        //--------------------
        // 戻るボタン
        //--------------------
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            flg_done = true;
        }

        if (Mouse_Input() == true) {
            flg_done = true;
        }

        return flg_done;
    }

    private bool Mouse_Input()
    {
        // Without a hit object, clicks are ignored, unlike the list dialogs, where such a click
        // cancels.
        if (Menu_MouseInput.Check_HitObject() == false) {
            return false;
        }

        // The loop runs once and checks only the return button in the last slot.
        int max = 1;

        for (int i = 0; i < max; ++i) {
            if (ButtonLabel[ButtonLabel.Length - 1] == Menu_MouseInput.GetHiTObject()) {   // マウスで指された
                if (Input.GetMouseButtonDown(0)) {                     // 左クリック
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    return true;
                }
            }
        }

        return false;
    }

    //---------------------------------------
    // 各種初期化
    //---------------------------------------
	void Start () 
    {
        // Start runs before the first Update, so the first frame takes two opening steps.
        Update_AlphaAnim(false);
	}

    //---------------------------------------
    // 毎フレーム処理
    //---------------------------------------
	void Update () 
    {
        //--------------
        // シーケンス管理
        //--------------
        switch(Seq) {
            case 0: // 開き終わるまで
                if (Update_AlphaAnim(false)) ++Seq;
                break;

            case 1: // ユーザー入力管理
                if ( UserInput() ) {
                    delay = 0.0f;
                    ++Seq;
                }
                break;

            case 2: // 戻る場合には、一瞬時間を空ける
                // Every close path waits until the delay exceeds 0.25 s; there is no cancel
                // shortcut here.
                delay += Time.deltaTime;
                if(delay > 0.25f) ++Seq;
                break;

            case 3:
                if (Update_AlphaAnim(true)) ++Seq;
                break;

            case 4: // 該当オブジェクトの削除
                // flg_Active turns false only after the rows are destroyed, and case 5 then idles.
                DeleteElement();
                flg_Active = false;
                ++Seq;
                break;

            case 5: // 一時退却
                break;
        }
	}
}
