using UnityEngine;
using System.Collections;

public class Dialog_ArtsSetting : MonoBehaviour
{
    private static int REGISTER_BUTTON_MAX = 92;
    private static int MAX_LIST_BUTTON = 13;

    static string[] finisher = { "必", "F" };
    static string[] signature = { "得", "S" };

    private float delay = 0.0f;


    public bool flg_Active = true;
    public bool flg_Return = false;

    public static Dialog_ArtsSetting inst;

    Ngui_Lib ngui;

    GameObject Obj_Base_Plane;
    GameObject Obj_Scroll;
    GameObject Obj_ScrollView;
    GameObject Obj_ScrollBar;
    GameObject Obj_Profile;

    GameObject[] Obj_Button = { };
    GameObject[] Obj_ButtonName = { };
    GameObject[] Obj_Cursor = { };
    GameObject[] Obj_Label = { };

    GameObject prefab_button_arts;

    public static int Now_Active_Cursor = 0;
    public static int deadly_arts_num = 0;
    public static int favorite_arts_num = 0;

    int Active_Cursor = 0;
    int before_Cursor = -1;
    int mouse_pos = 0;
    int scroll_limit_num = 12;
    int deadly_arts_number = 0;

    public static Button_Arts.MenuItem cursor_pos = Button_Arts.MenuItem.Voice;

    static string[,] atktype_name = {
        { "突き技", "蹴り技", "投げ技", "関節技", "絞め技", "馬力", "瞬発力", "腕力", "攻撃テクニック", "ラフ攻撃", "総合系攻撃", "エンタメ攻撃" },
        { "Punch","Kick","Throw","Joint","Stretch","Power","Agility","Arm","Technical","Rough","MMA Overall","Entertain" } };

    SkillID originally_finish_move_no = SkillID.Empty;

    SkillID[] arts_number = new SkillID[91];

    float Plane_alpha = 0.0f;
    float move_time = 0.0f;

    public static SkillID before_anim = SkillID.Invalid;

    //Camera関係
    float scale_num = 10.0f;
    float barShift_num = 0.0f;
    Vector3 wrestler_pos = new Vector3(0.0f, 4875.0f, -6000.0f);

    static string[] input_finish_move = { "必殺技名入力", "Enter Finisher Name" };
    bool flg_arts_set = false; //技の設定
    bool flg_input_text = false; //Input
	string orgCriticalMoveName = string.Empty;

    bool flg_drag_on = false;
    Button_Arts edit_button_arts;
    Dialog_InputText edit_dialog_inputText;

    string[,] label_name = {
        { "相性:  ", "主攻撃:  ", "副攻撃:  "},
        { "Compatibility:  ", "Main Attribute:  ", "Sub Attribute:   " } };

    string[,] compatibility_list = {
        { "C", "C", "C", "C", "C", "C", "C", "C", "B", "D", "C", "B" },
        { "C", "D", "B", "C", "C", "C", "B", "D", "A", "E", "B", "B" },
        { "C", "E", "A", "C", "C", "D", "D", "D", "C", "D", "A", "C" },
        { "D", "E", "D", "A", "A", "E", "E", "E", "B", "D", "A", "C" },
        { "C", "E", "D", "D", "D", "A", "E", "A", "E", "B", "D", "C" },
        { "C", "D", "C", "D", "C", "D", "B", "C", "B", "A", "C", "B" },
        { "C", "C", "C", "B", "B", "E", "A", "E", "A", "C", "C", "B" },
        { "D", "D", "D", "C", "A", "E", "A", "E", "A", "C", "C", "B" },
        { "C", "E", "C", "D", "C", "C", "D", "C", "E", "A", "E", "B" },
        { "C", "D", "C", "D", "D", "C", "A", "D", "B", "A", "D", "E" },

        { "B", "B", "B", "B", "B", "E", "E", "E", "E", "D", "B", "E" },
        { "A", "A", "E", "E", "D", "E", "E", "E", "E", "B", "C", "E" },
        { "A", "D", "D", "A", "A", "E", "E", "E", "E", "A", "A", "E" },
        { "C", "A", "C", "B", "B", "D", "A", "E", "A", "E", "B", "C" },
        { "B", "D", "D", "D", "D", "D", "E", "D", "D", "A", "E", "E" },
        { "C", "B", "C", "B", "A", "D", "D", "E", "B", "A", "B", "E" }
    };
    CreateWrestlerDisp script_CreateWrestlerDisp;

    Vector3 base_pos;
    Vector3 base_barpos;
    Vector3[] base_curosrpos;

    Camera editCam;
    float camDist;
    Vector3 camDir;
    Vector3 targetPos;

    WrestlerParam m_wparam;

    Guide GuideScript;

    string infoh_tmp;
    int before_scroll_limit_num;
    Button_Arts.MenuItem beforepos;
    SkillID before_num = SkillID.Invalid;
    GameObject prefab_DialogInput;
    int Seq;

    void Awake()
    {
        inst = this;
        if (!GlobalParam.IsStoryMode())
            script_CreateWrestlerDisp = Dialog_Create.Get_Disp();
        else
            script_CreateWrestlerDisp = StoryOption.Get_Disp();

        this.script_CreateWrestlerDisp.enabled = false;
        flg_Active = true;
    }

    IEnumerator Start()
    {
        int lang = (int)(SaveData.inst.optionSettings).language;

        // Update stays off until the prefabs are loaded and the buttons are built. It is enabled
        // again near the end of Start.
        this.enabled = false;

        GameObject GuideObj = GameObject.Find("Guide");
        GuideScript = GuideObj.GetComponent<Guide>();
        infoh_tmp = GuideScript.GetText();

        Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;
        Obj_Base_Plane.SetActive(false);

        Obj_Scroll = this.transform.Find("BasePlane/Scroll").gameObject;
        Obj_ScrollView = this.transform.Find("BasePlane/Scroll/ScrollView/BasePlane").gameObject;

        Obj_Button = new GameObject[REGISTER_BUTTON_MAX];
        Obj_ButtonName = new GameObject[REGISTER_BUTTON_MAX];

        arts_number = new SkillID[91];
        Obj_Cursor = new GameObject[2];
        Obj_Label = new GameObject[3];

        base_pos = Obj_ScrollView.transform.localPosition;

        if (!GlobalParam.IsStoryMode())
            script_CreateWrestlerDisp = Dialog_Create.Get_Disp();
        else
            script_CreateWrestlerDisp = StoryOption.Get_Disp();

        // create button
        yield return StartCoroutine(
            LoadAsyncAsset(
                "Interface/Prefab/Button_Arts",
                delegate (object asset)
                {
                    prefab_button_arts = asset as GameObject;
                }
            ));
        yield return StartCoroutine(
            LoadAsyncAsset(
                "Interface/Prefab/Dialog_InputText",
                delegate (object asset)
                {
                    prefab_DialogInput = asset as GameObject;
                }
            ));

        if (!GlobalParam.IsStoryMode())
            m_wparam = Dialog_Create.wparam;
        else
            m_wparam = SaveData.story_data.m_pc.wrestlerParam;

        Vector3 pos = new Vector3(-360.0f, 380.0f, 0.0f);
        deadly_arts_num = 0;
        favorite_arts_num = 0;

        //パッド初期化
        ChangeCommand.InitPad(PadPort.Pad1);

        bool is_story = GlobalParam.IsStoryMode();
        int uskill = 0;
        if (is_story)
            uskill = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase;

        for (int i = 0; i < REGISTER_BUTTON_MAX; ++i)
        {
            // Index 91 is the return button already in the scene, not a prefab copy. It is placed
            // just below the last slot, and the loop ends there.
            if (i == 91)//戻る設定
            {
                var obj = this.transform.Find("BasePlane/Scroll/ScrollView/BasePlane/Button_Arts_Return").gameObject;
                Obj_Button[i] = this.transform.Find("BasePlane/Scroll/ScrollView/BasePlane/Button_Arts_Return/BasePlane").gameObject;
                Ngui_Lib.AddBoxCollider(Obj_Button[i], 0);
                Obj_ButtonName[i] = this.transform.Find("BasePlane/Scroll/ScrollView/BasePlane/Button_Arts_Return/BasePlane/Label").gameObject;

                string[] name = { "戻る", "Return to Menu" };

                Ngui_Lib.setText(Obj_ButtonName[i], name[lang]);
                obj.transform.localPosition = pos;
                break;
            }
            // create button
            Obj_Button[i] = (GameObject)UnityEngine.Object.Instantiate(prefab_button_arts);

            edit_button_arts = Obj_Button[i].GetComponent<Button_Arts>();
            edit_button_arts.SetLabel(i.ToString(), Button_Arts.MenuItem.Num);

            Obj_Button[i].transform.parent = Obj_ScrollView.transform;
            Obj_Button[i].transform.localPosition = pos;
            Obj_Button[i].transform.localScale = Vector3.one;

            {
                // set parameters

                //スロット系//ここから
                SkillSlotData data = SkillSlotDataMan.GetSkillSlotData((SkillSlotEnum)i);
                string str = ChangeCommand.ChangeCommandName(data.name[lang]);
                edit_button_arts.SetLabel(str, Button_Arts.MenuItem.Num);
				if (is_story && StoryScpWork.CheckStoryNewSkill(i, SkillFilteringType.Num))
					edit_button_arts.Active_TitleNewIcon(true);
				else
					edit_button_arts.Active_TitleNewIcon(false);

				if (m_wparam.skillVoice[i] < 0)
					edit_button_arts.SetLabel(string.Empty, Button_Arts.MenuItem.Voice);
				else
				{ edit_button_arts.SetLabel(StringData.WrestlerEdit_VoiceSlotName[lang] + (m_wparam.skillVoice[i] + 1), Button_Arts.MenuItem.Voice); }

                SkillID skill = m_wparam.skillSlot[i];
                arts_number[i] = skill;
				//技名
				string skillname = DataBase.GetSkillName(skill);
				// The database name for an empty slot is replaced with a readable label.
				if (skillname == "Nonuse") skillname = "Not Used";
				if (is_story && uskill > 0)
				{
					SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skill);
					if (DataBase.IsStoryNewSkill(skillInfo, uskill))
						edit_button_arts.Active_NewIcon(true);
					else
						edit_button_arts.Active_NewIcon(false);
				}
                edit_button_arts.SetLabel(skillname, Button_Arts.MenuItem.Move);

                //追加技関係
                if (!DataBase.CheckValidation_DLCMove(skill))
                    edit_button_arts.SetFontColor(Button_Arts.MenuItem.Move, Color.red);
                else
                    edit_button_arts.SetFontColor(Button_Arts.MenuItem.Move, Color.white);
                //スロット系//ここまで
                pos.y -= 40.0f;

                // Only finisher and signature slots get a mark. Slots with no attribute skip the
                // rest of the setup.
                SkillSlotAttr skillslotattr = m_wparam.skillAttr[i];
                if (skillslotattr == SkillSlotAttr.None)
                    continue;

                if (skillslotattr == SkillSlotAttr.SpecialMove)
                {
                    edit_button_arts.SetLabel(signature[lang], Button_Arts.MenuItem.MoveAttr);
                    // Signatures are counted here, but the finisher count is set by
                    // CheckDeadlyAarts.
                    favorite_arts_num++;
                }
                else
                    edit_button_arts.SetLabel(finisher[lang], Button_Arts.MenuItem.MoveAttr);
            }
        }
        string[] label_name = {
            "congeniality_label",
            "Attack_label",
            "SubAttack_label"
        };

        for (int i = 0; i < Obj_Label.Length; ++i)
            Obj_Label[i] = this.transform.Find("BasePlane/Arts/" + label_name[i]).gameObject;


        this.base_curosrpos = new Vector3[this.Obj_Cursor.Length];

        string str_tmp = "Up";
        for (int i = 0; i < Obj_Cursor.Length; ++i)
        {
            Obj_Cursor[i] = this.transform.Find("BasePlane/Scroll/Cursor/" + str_tmp).gameObject;
            this.base_curosrpos[i] = this.Obj_Cursor[i].transform.localPosition;
            str_tmp = "Down";
        }

        int Scroll_size = 530;
        int scale = 7;
        Obj_ScrollBar = this.transform.Find("BasePlane/Scroll/ScrollBar/ScrollBarNob").gameObject;
        UISprite scroll = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget sp_widget = scroll.GetComponent<UIWidget>();

        // The knob height uses integer division: 530 / 7 = 75 pixels.
        sp_widget.height = Scroll_size / scale;

        pos = Obj_ScrollBar.transform.localPosition;
        // The knob is placed at the top of the track. 265 is half of the 530-pixel track, so the
        // knob's centre is at 265 − 37.5 = 227.5.
        pos.y = 265.0f - ((float)sp_widget.height / 2.0f);
        Obj_ScrollBar.transform.localPosition = pos;

        base_barpos = pos;

        Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0);

        //バーのスクロールしていく大きさ決める
        barShift_num = (Scroll_size - (float)sp_widget.height) / 79.0f;

        // The finisher slot and its move are recorded before any editing. CheckChangeDeadlyAarts
        // compares against these to decide whether to ask for a new finisher name.
        deadly_arts_number = CheckDeadlyAarts();

        if (deadly_arts_number < 0)
            originally_finish_move_no = SkillID.Empty;
        else
            originally_finish_move_no = arts_number[deadly_arts_number];

        ngui = Menu_ResourceManager.Get_Ngui();
        Active_Cursor = 0;
        before_Cursor = -1;
        scroll_limit_num = 12;
        cursor_pos = Button_Arts.MenuItem.Voice;
        move_time = 0.0f;
        scale_num = 10.0f;
        before_num = SkillID.Invalid;
        wrestler_pos = new Vector3(0.0f, 4875.0f, -6000.0f);

        WretelerActive(true);

        ChangeState();
        ScrollCursor_Shift();

        for (int i = 0; i < 5; ++i)
            Menu_SoundManager.Load_WrestlerVoice(0, i, m_wparam.voiceType[i], m_wparam.voiceID[i]);

        Obj_Base_Plane.SetActive(true);
        this.enabled = true;

        Update_AlphaAnim(false);
        this.script_CreateWrestlerDisp.enabled = true;
    }

    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback )
    {
        // Load asset
        ResourceRequest resReq = Resources.LoadAsync(path);
        // Waits one frame at a time until the asynchronous load finishes, then gives the asset,
        // possibly null, to the callback.
        while (!resReq.isDone)
        {
            yield return 0;
        }
        if(callback != null)
            callback(resReq.asset);
    }

    //カメラ設定系
    public void InitCamera()
    {
        editCam = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").GetComponent<Camera>();
        // カメラ位置 & 向きの設定
        editCam.transform.localPosition = new Vector3(0.0f, 4300.0f, -6000.0f);
        editCam.transform.rotation = Quaternion.Euler(33.0f, 0.0f, 0.0f);
        editCam.orthographic = false;
        editCam.orthographicSize = 2.7f;

        // ビューポート矩形の設定
        editCam.rect = new Rect(0.664f, 0.28f, 0.280f, 0.600f);

        // カメラ設定保存
        camDist = editCam.transform.position.magnitude;
        camDir = editCam.transform.position.normalized;

        // カメラをリセット
        ResetCamera(Vector3.zero);
    }

    public void ResetCamera(Vector3 tar_pos)
    {
        targetPos = tar_pos;
        // The camera keeps the fixed direction and distance saved in InitCamera, measured from the
        // target.
        editCam.transform.position = tar_pos + camDir * camDist;
    }

    /// <summary>
    /// The target follows player 1 with the y and z of PlPos swapped. It moves 30% of the remaining
    /// distance each frame, so the camera eases in.
    /// </summary>
    public void UpdateCamera()
    {
        Player player = PlayerMan.GetInst().GetPlObj(0);
        Vector3 curTargetPos = new Vector3(player.PlPos.x, player.PlPos.z, player.PlPos.y);

        targetPos += (curTargetPos - targetPos) * 0.3f;
        editCam.transform.position = targetPos + camDir * camDist;
    }

    /// <summary>
    /// Returns the first of the 91 slots marked as finisher in the current language, or -1 when
    /// there is none. It sets deadly_arts_num to 1 or 0 to match, and leaves edit_button_arts
    /// pointing at the last button checked.
    /// </summary>
    int CheckDeadlyAarts()
    {
        for (int i = 0; i < 91; ++i)
        {
            edit_button_arts = Obj_Button[i].GetComponent<Button_Arts>();
            string str = edit_button_arts.GetResultName(1);
            if (str == finisher[(int)SaveData.inst.optionSettings.language])
            {
                deadly_arts_num = 1;
                return i;
            }
        }

        deadly_arts_num = 0;
        return -1;
    }

    //必殺技名入力
    void Set_Input()
    {
        int language = (int)(SaveData.inst.optionSettings).language;

        GameObject Ngui_Root = GameObject.Find("UI_Root_Peculiar/UI_PeculiarCamera");

        Obj_Profile = (GameObject)UnityEngine.Object.Instantiate(prefab_DialogInput);
        Obj_Profile.transform.parent = Ngui_Root.transform;
        Obj_Profile.transform.localScale = Vector3.one;

        edit_dialog_inputText = Obj_Profile.GetComponent<Dialog_InputText>();
        // Finisher names are limited to 30 characters. The dialog starts with the name currently
        // shown on the button.
        edit_dialog_inputText.Set_TextLimit(30);

        orgCriticalMoveName = edit_button_arts.GetResultName(2);
        edit_dialog_inputText.SetInputText(orgCriticalMoveName);

        edit_dialog_inputText.Set_Label(input_finish_move[language]);
        edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);

        Camera ui_cam = Ngui_Root.GetComponent<Camera>();
        Menu_MouseInput.Set_Camera(ui_cam);

        // The list is made unclickable while the name dialog is open, and is restored only on
        // cancel.
        Change_Collider(false);
        Dialog_Create.isValid_EditCriticalMoveName = false;
    }

    void Delete_Input()
    {
        //完全に消去
        UnityEngine.Object.Destroy(this.Obj_Profile);
        this.edit_dialog_inputText = null;
    }

    //カウンターを持っているボタンの取得&入力
    bool CheckChangeDeadlyAarts()
    {
        if (flg_input_text)
        {
            if (!edit_dialog_inputText.flg_Active)
            {
                Menu_MouseInput.Set_DefaultCamera();

                // A cancelled name entry goes back to browsing in state 1 and re-enables the list
                // colliders. The finisher mark itself stays where the player put it.
                if (edit_dialog_inputText.flg_Cancel)
                {
                    flg_input_text = false;
                    Delete_Input();
                    this.Seq = 1;

                    Change_Collider(true);
                    return false;
                }
                else
                {
					// An unchanged name is stored as empty, so only an edited name reaches
					// Dialog_Create.critical_arts_name.
					string criticalMoveName = edit_dialog_inputText.Get_Text();
					if (criticalMoveName != orgCriticalMoveName)
						Dialog_Create.critical_arts_name = criticalMoveName;
					else
						Dialog_Create.critical_arts_name=string.Empty;

                    Dialog_Create.isValid_EditCriticalMoveName = true;

                    return true;
                }
            }

            return false;
        }

        // The finisher slot is found by reading the mark shown on each button, not from m_wparam.
        // The comparison uses the current language's mark.
        int num = CheckDeadlyAarts();

        // With no finisher set there is nothing to name, so the dialog may close.
        if (num == -1)
            return true;

        edit_button_arts = Obj_Button[num].GetComponent<Button_Arts>();

        //他のカウンター技をクリックした場合
        if (num != this.deadly_arts_number ||
            originally_finish_move_no != arts_number[deadly_arts_number])
        {
            Set_Input();
            flg_input_text = true;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Points the two players at each other by setting each one's target index to the other.
    /// </summary>
    void WretelerActive(bool flg)
    {
        script_CreateWrestlerDisp.Draw(flg);
        script_CreateWrestlerDisp.Set(0, true);
        script_CreateWrestlerDisp.Set(1, true);
        script_CreateWrestlerDisp.Set(2, true);
        script_CreateWrestlerDisp.Set(3, true);
        script_CreateWrestlerDisp.WresterDirection(1, false);

        Player pl = PlayerMan.GetInst().GetPlObj((int)PlayerNum.PL_1P);

        //1P向きを反対に
        if (pl)
            pl.TargetPlIdx = ((int)PlayerNum.PL_2P);

        pl = PlayerMan.GetInst().GetPlObj((int)PlayerNum.PL_2P);

        //2P向きを反対に
        if (pl)
            pl.TargetPlIdx = ((int)PlayerNum.PL_1P);
    }

    //レスラーと技情報の更新
    void DispArtsData(bool flg = false)
    {
        //ポーズ中は更新しない
        if (flg)
        {
            for (int i = 0; i < Obj_Label.Length; ++i)
            {
                Ngui_Lib.setText(Obj_Label[i], label_name[(int)(SaveData.inst.optionSettings).language, i]);
            }
            return;
        }

        Ngui_Lib.setText(Obj_Label[0], label_name[(int)(SaveData.inst.optionSettings).language, 0] + CheckCompatibility(m_wparam));
        Ngui_Lib.setText(Obj_Label[1], label_name[(int)(SaveData.inst.optionSettings).language, 1] + GetMoveset(true, m_wparam));
        Ngui_Lib.setText(Obj_Label[2], label_name[(int)(SaveData.inst.optionSettings).language, 2] + GetMoveset(false, m_wparam));
    }

    string CheckCompatibility(WrestlerParam wparam)
    {
        SkillInfo info = new SkillInfo();
        info = SkillInfoManager.inst.GetSkillInfo(arts_number[Active_Cursor]);

        // While the move picker is open, the move being previewed in the slot is rated instead of
        // the committed one.
        if (flg_arts_set)
            info = SkillInfoManager.inst.GetSkillInfo(wparam.skillSlot[Now_Active_Cursor]);

        // Performance moves have no attack type, so no rating is shown for them.
        if (info.skillType == SkillTypeEnum.Performance)
            return string.Empty;

        // Rows of compatibility_list are fight styles (16 rows) and columns are attack types (12).
        // The column order matches atktype_name.
        return compatibility_list[(int)wparam.fightStyle, (int)info.atkPrmType_Main];
    }

    string GetMoveset(bool flg, WrestlerParam wparam)
    {
        SkillInfo info = new SkillInfo();
        info = SkillInfoManager.inst.GetSkillInfo(arts_number[Active_Cursor]);

        if (flg_arts_set)
            info = SkillInfoManager.inst.GetSkillInfo(wparam.skillSlot[Now_Active_Cursor]);

        if (info.skillType == SkillTypeEnum.Performance)
            return string.Empty;

        int num = 0;
        string move = string.Empty;

        if (flg)
        {
            num = (int)info.atkPrmType_Main;
        }
        else
        {
            num = (int)info.atkPrmType_Sub;
        }

        // atkParam is shown 1-based, so a stored 0 reads as 1.
        move = atktype_name[(int)(SaveData.inst.optionSettings).language, num] + " " + (wparam.atkParam[num] + 1);
        return move;
    }

    void ReqArtsAnim(int cursor)
    {
        Player pl = PlayerMan.GetInst().GetPlObj((int)PlayerNum.PL_1P);

        if (cursor == 91)
        {
            MoveAnmPlayer.ReqStandAnim();
            ResetCamera(new Vector3(pl.PlPos.x, pl.PlPos.z, pl.PlPos.y));
            DispArtsData(true);
            return;
        }

        SkillSlotEnum slotenum = (SkillSlotEnum)Now_Active_Cursor;
        SkillID skill = pl.WresParam.skillSlot[(int)slotenum];

        // An empty slot plays the standing pose and shows only the label captions without values.
        if (skill == 0)
        {
            DispArtsData(true);
            MoveAnmPlayer.ReqStandAnim();
        }
        else
        {
            DispArtsData();
            MoveAnmPlayer.ReqArtsAnim(slotenum);
        }

        ResetCamera(new Vector3(pl.PlPos.x, pl.PlPos.z, pl.PlPos.y));
    }

    bool Update_AlphaAnim(bool flg)
    {
        bool flg_fini = false;

        if (!flg)
        {
            // The fade-in is time-based and completes in about 0.1 s. The fade-out multiplies by
            // 0.8 each frame and finishes below 0.02, so its length depends on frame rate.
            Plane_alpha += Time.deltaTime * 10.0f;

            if (Plane_alpha > 1.0f)
            {
                flg_fini = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            Plane_alpha *= 0.8f;

            if (Plane_alpha < 0.02f)
            {
                flg_fini = true;
                Plane_alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return flg_fini;
    }
    //State 状態を変更する
    void ChangeState()
    {
        // scroll_limit_num is the index of the lowest visible row, and the window holds 13 rows.
        // At 12 rows 0–12 are shown; at 91 rows 79–91 are shown, with 91 being the return button.
        int limit = 0;
        int max_num = MAX_LIST_BUTTON;

        if (scroll_limit_num >= MAX_LIST_BUTTON)
        {
            limit = scroll_limit_num - 12;//min
            max_num = scroll_limit_num + 1;//max
        }

        for (int i = 0; i < REGISTER_BUTTON_MAX; ++i)
        {
            if (limit <= i && max_num > i)
                Obj_Button[i].SetActive(true);
            else
                Obj_Button[i].SetActive(false);
        }

        if (Active_Cursor == 91)
            ngui.changeTexture(Obj_Button[91], "None_button_on");
        else
            ngui.changeTexture(Obj_Button[91], "tournament_Nameplate");

        // Confirming on the already-selected slot passes input to that button instead of moving
        // the cursor. If the button has opened its move picker, Update switches to picker mode.
        if (before_Cursor == Active_Cursor)
        {
            // Index 91 is the return button, which has no Button_Arts, so it must not be fed to
            // Result.
            if (before_Cursor == 91)
                return;

            edit_button_arts = Obj_Button[before_Cursor].GetComponent<Button_Arts>();
            edit_button_arts.ChangeState(true);
            edit_button_arts.Result();

            if (edit_button_arts.flg_arts_set)
                flg_arts_set = true;

            return;
        }

        for (int i = 0; i < 91; ++i)
        {
            edit_button_arts = Obj_Button[i].GetComponent<Button_Arts>();
            edit_button_arts.SetCursorPosition(cursor_pos);

            if (i == Active_Cursor)
            {
                edit_button_arts.ChangeState(true);
                // before_anim captures the move shown in the slot at the moment it becomes
                // selected, for the preview animation.
                before_Cursor = Active_Cursor;
                //for anim
                before_anim = arts_number[before_Cursor];
            }
            else
                edit_button_arts.ChangeState(false);
        }

        // The loop stops at 90, so the return button has to be recorded as the current cursor
        // here.
        if (Active_Cursor == 91)
            before_Cursor = 91;

        Now_Active_Cursor = before_Cursor;
        ReqArtsAnim(before_Cursor);
    }
    //スクロールバー
    void ScrollBar_Shift()
    {
        int cursor_num = 0;
        Vector3 tmppos = base_barpos;
        cursor_num = scroll_limit_num - 12;

        if (cursor_num <= 0)
            cursor_num = 0;

        // The knob moves down from its top position by one barShift_num for each row scrolled past
        // the first window.
        tmppos.y -= barShift_num * cursor_num;

        Obj_ScrollBar.transform.localPosition = tmppos;
    }
    //スクロール
    void Scroll_Shift()
    {
        int cursor_num = 0;
        Vector3 tmppos = base_pos;
        cursor_num = scroll_limit_num - 12;

        if (cursor_num <= 0)
            cursor_num = 0;

        // Rows are 40 units apart, matching the spacing used when the buttons were created, so the
        // list moves by one row per step past 12.
        tmppos.y += 40.0f * cursor_num;

        Obj_ScrollView.transform.localPosition = tmppos;
    }

    void ScrollCursor_Shift()
    {
        // The scroll arrows bob outward from 0 to 4 units at 8 units per second, so each cycle
        // lasts about half a second.
        move_time += Time.deltaTime * 8.0f;
        Vector3 pos;

        for (int i = 0; i < 2; ++i)
        {
            Obj_Cursor[i].SetActive(true);
            pos = this.base_curosrpos[i];

            //Up
            if (i == 0)
                pos.y += move_time;
            else
                pos.y -= move_time;//Down

            Obj_Cursor[i].transform.localPosition = pos;
        }

        // The up arrow is hidden when the first window is shown. The down arrow is hidden when the
        // list reaches the return button.
        if (scroll_limit_num == 0 || scroll_limit_num == 12)
            Obj_Cursor[0].SetActive(false);

        if (scroll_limit_num == 91)
            Obj_Cursor[1].SetActive(false);

        if (move_time > 4.0f)
            move_time = 0;
    }

    //レスラーのどっちが何の攻撃するか
    void Set_WretlerData(WrestlerParam wparam)
    {
        int language = (int)(SaveData.inst.optionSettings).language;

        for (int i = 0; i < 91; ++i)
        {
            edit_button_arts = Obj_Button[i].GetComponent<Button_Arts>();
            string str = edit_button_arts.GetResultName(1);

            if (str == finisher[language])
                wparam.skillAttr[i] = SkillSlotAttr.CriticalMove;
            else if (str == signature[language])
                wparam.skillAttr[i] = SkillSlotAttr.SpecialMove;
            else
                wparam.skillAttr[i] = SkillSlotAttr.None;
        }
    }

    //ユーザー入力
    bool UserInput()
    {
        bool flg = false;

        //Mouse
        Mouse_Drag_Input();

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            Active_Cursor -= 10;

            // Paging up by 10 clamps to row 0 when the cursor was within the first 10 rows. From
            // row 0 the result is −10 or lower, which wraps to the return button.
            if (Active_Cursor < 0 && Active_Cursor > -10)
            {
                Active_Cursor = 0;
                mouse_pos = this.UpdateCursorPos(mouse_pos);
            }

            if (Active_Cursor <= -10)
            {
                Active_Cursor = 91;
                scroll_limit_num = Active_Cursor;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }

            // The window scrolls only once the cursor leaves its top, putting the cursor in the
            // top row.
            if (Active_Cursor <= scroll_limit_num - 13)
            {
                scroll_limit_num = Active_Cursor + 12;
                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }

            return false;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            Active_Cursor += 10;

            // Paging down reaches 101 or more only from row 91, so this wraps to the top. Results
            // from 92 to 100 clamp to the return button.
            if (Active_Cursor >= 101)
            {
                Active_Cursor = 0;
                scroll_limit_num = 12;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            else if (Active_Cursor > 91 && Active_Cursor < 101)
            {
                Active_Cursor = 91;
            }

            scroll_limit_num = Active_Cursor;

            // When the new cursor is still inside the current window, the earlier window position
            // is kept and the list does not scroll.
            if (before_scroll_limit_num > scroll_limit_num)
            {
                scroll_limit_num = before_scroll_limit_num;
                return false;
            }

            mouse_pos = this.UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return false;
        }
        //up//
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            Active_Cursor -= 1;

            // Moving up one row past the top of the window scrolls by one row.
            if (Active_Cursor == scroll_limit_num - 13)
            {
                scroll_limit_num -= 1;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }

            // Going up from row 0 wraps to the return button at the bottom.
            if (Active_Cursor < 0)
            {
                Active_Cursor = 91;
                scroll_limit_num = Active_Cursor;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }
            return flg;
        }
        //down//
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            Active_Cursor += 1;

            // Going down past the return button wraps to row 0 and the first window.
            if (Active_Cursor > 91)
            {
                Active_Cursor = 0;
                scroll_limit_num = 12;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return flg;
            }

            scroll_limit_num = Active_Cursor;

            // scroll_limit_num never goes below 12, because rows 0–12 always fill the first
            // window.
            if (scroll_limit_num < 12)
                scroll_limit_num = 12;

            if (before_scroll_limit_num > scroll_limit_num)
            {
                scroll_limit_num = before_scroll_limit_num;
                return flg;
            }

            mouse_pos = this.UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return flg;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            if (Active_Cursor == 91)
                return true;

            return false;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            //最下げから上げる
            if (Active_Cursor != 91)
            {
                Active_Cursor = 91;
                scroll_limit_num = Active_Cursor;

                mouse_pos = this.UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                ChangeState();
                return flg;
            }

            return true;
        }
        else
        {
            if (Mouse_Input())
                flg = true;
        }

        return flg;
    }

    //スクロール位置更新
    int UpdateCursorPos(int cursor)
    {
        if (Menu_MouseInput.flg_keep_cursor)
            return cursor;

        cursor = before_scroll_limit_num - cursor;
        return scroll_limit_num - cursor;
    }

    void ScrollWheel()
    {
        // The wheel wraps: going above the first window jumps to the end (91), and going past the
        // end jumps back to 12.
        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

        if (scroll_limit_num != before_scroll_limit_num)
        {
            if (scroll_limit_num < 12)
                scroll_limit_num = 91;
            else if (scroll_limit_num > 91)
                scroll_limit_num = 12;

            before_scroll_limit_num = scroll_limit_num;
        }
    }

    //マウス入力
    bool Mouse_Input()
    {
        int miss_count = 0;

        // While the scroll-bar knob is being dragged, button hover and clicks are ignored.
        if (flg_drag_on)
            return false;

        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            if (i == 91)//戻る
            {
                if (!Menu_MouseInput.Check_HitObject())
                {
                    miss_count++;
                    continue;
                }

                if (Obj_Button[i] != Menu_MouseInput.GetHiTObject())
                {
                    miss_count++;
                    continue;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    mouse_pos = i;
                    Active_Cursor = mouse_pos;
                    Now_Active_Cursor = Active_Cursor;

                    ChangeState();
                    return true;
                }
                else
                {
                    if (mouse_pos != i)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        Now_Active_Cursor = Active_Cursor;
                    }
                }
            }
            else
            {
                Button_Arts button_arts = Obj_Button[i].GetComponent<Button_Arts>();
                button_arts.GetMouseCursor(i);

                if (button_arts.Mouse_Input())
                {
                    // When the hovered column within a row changes, mouse_pos is set to −2. This
                    // suppresses the cursor sound for that move.
                    if (beforepos != button_arts.mouse_pos &&
                        beforepos != Button_Arts.MenuItem.Invalid)
                        mouse_pos = -2;

                    beforepos = button_arts.mouse_pos;

                    ScrollWheel();

                    if (Input.GetMouseButtonDown(0))
                    {
                        // Clicking the row that is already active does nothing here. Repeated
                        // clicks reach the button through its own input.
                        if (i != Active_Cursor)
                        {
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                            Now_Active_Cursor = Active_Cursor;

                            ChangeState();
                        }

                        break;
                    }
                    else
                    {
                        if (mouse_pos != i)
                        {
                            if (mouse_pos != -2)
                                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                            Now_Active_Cursor = Active_Cursor;
                        }
                    }
                }
                else miss_count++;
            }
        }

        // When nothing in the list is hovered, mouse_pos becomes −1, so entering any row next
        // counts as a change.
        if (miss_count >= REGISTER_BUTTON_MAX)
            mouse_pos = -1;

        if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
        {
            if (Input.GetMouseButton(0))
            {
                // Holding the left button on the knob starts a drag, which Mouse_Drag_Input tracks
                // until the button is released.
                flg_drag_on = true;
                return false;
            }
        }

        return false;
    }

    void Mouse_Drag_Input()
    {
        if (!flg_drag_on)
            return;

        if (Input.GetMouseButton(0))
        {
            Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);

            // The reverse of ScrollBar_Shift: the knob's offset in pixels divided by the step size
            // gives the rows scrolled. For example, 57.6 / 5.76 = 10 gives scroll_limit_num 22.
            float dist = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
            dist /= barShift_num;

            scroll_limit_num = (int)dist + 12;

            if (scroll_limit_num < 12)
                scroll_limit_num = 12;
            if (scroll_limit_num > 91)
                scroll_limit_num = 91;

            // The selected row keeps its place in the window while dragging. UpdateCursorPos
            // shifts it by the same number of rows the list moved.
            Active_Cursor = UpdateCursorPos(Active_Cursor);
            before_scroll_limit_num = scroll_limit_num;
        }
        else
            flg_drag_on = false;
    }

    void Change_Collider(bool flg)
    {
        for (int i = 0; i < REGISTER_BUTTON_MAX; ++i)
        {
            if (i == 91)//戻る
            {
                Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], flg);
            }
            else
            {
                edit_button_arts = Obj_Button[i].GetComponent<Button_Arts>();
                edit_button_arts.Active_Collider(flg);
            }
        }
    }

    void SetWrestlerCamera()
    {
        GameObject Camera_Wrestler;
        Camera_Wrestler = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
        Camera_Wrestler.transform.localPosition = wrestler_pos;

        Camera Edit_Camera;
        Edit_Camera = Camera_Wrestler.GetComponent<Camera>();
        Edit_Camera.fieldOfView = scale_num;
    }

    //設定したモードのアニメ再生
    void SelectAnim()
    {
        //今までポーズをして確認していた技
        SkillID skill = edit_button_arts.now_anim_num;

        // The slot is written only when the previewed move changes. An invalid ID means the picker
        // has no move to show.
        if (before_num == skill)
            return;

        if (skill == SkillID.Invalid)
            return;

        //それの技ナンバー代入
        m_wparam.skillSlot[Now_Active_Cursor] = skill;
        before_num = skill;

        // レスラー設定反映
        script_CreateWrestlerDisp.WresterDirection(0, true);

        ReqArtsAnim(Now_Active_Cursor);
    }

    void ScaleInput()
    {
        const float scaleSpeed = 0.05f;
        const float scaleMinFov = 5.0f;
        const float scaleMaxFov = 15.0f;

        const float moveScale = 20.0f;
        
        // The camera pans by 20 units per repeat, limited to y 3160–6600 and x ±1300. The sound
        // plays only while the camera is not at a limit.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Performance_1))
        {
            wrestler_pos.y -= moveScale;

            if (wrestler_pos.y < 3160.0f)
                wrestler_pos.y = 3160.0f;

            SetWrestlerCamera();

            if (wrestler_pos.y != 3160.0f)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Performance_3))
        {
            wrestler_pos.y += moveScale;

            if (wrestler_pos.y > 6600.0f)
                wrestler_pos.y = 6600.0f;

            SetWrestlerCamera();

            if (wrestler_pos.y != 6600.0f)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Performance_4))
        {
            wrestler_pos.x -= moveScale;

            if (wrestler_pos.x < -1300.0f)
                wrestler_pos.x = -1300.0f;

            SetWrestlerCamera();

            if (wrestler_pos.x != -1300.0f)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Performance_2))
        {
            wrestler_pos.x += moveScale;

            if (wrestler_pos.x > 1300.0f)
                wrestler_pos.x = 1300.0f;

            SetWrestlerCamera();

            if (wrestler_pos.x != 1300.0f)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.HideTime))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            scale_num = 10.0f;
            wrestler_pos = new Vector3(0.0f, 4875.0f, -6000.0f);

            SetWrestlerCamera();
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.NextPage))
        {
            // The field of view changes by 0.05 degrees per repeat, within 5–15 degrees; 10 is the
            // default.
            scale_num -= scaleSpeed;

            if (scale_num < scaleMinFov)
                scale_num = scaleMinFov;

            SetWrestlerCamera();

            if (scale_num != scaleMinFov)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.PrevPage))
        {
            scale_num += scaleSpeed;

            if (scale_num > scaleMaxFov)
                scale_num = scaleMaxFov;

            SetWrestlerCamera();

            if (scale_num != scaleMaxFov)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
    }

    /// <summary>
    /// Runs in two modes. While a slot's move picker is open (flg_arts_set), only that picker is
    /// serviced. Otherwise the Seq state machine runs: 0 fade in, 1 browse, 2 finisher check and
    /// name entry, 3 fade out, 4 restore the guide and mark the dialog inactive, 5 idle.
    /// </summary>
    void Update()
    {
        //ポーズしてる相手が技を右押したら。
        if (flg_arts_set)
        {
            edit_button_arts.Result();

            SelectAnim();

            if (edit_button_arts.flg_arts_set)
            {
                Obj_Scroll.SetActive(false);
                GuideScript.ChangeID(50);
            }
            else
            {
                //キャンセルボタン押していたら

				if (edit_button_arts.flg_Cancel)
				{
					m_wparam.skillSlot[Now_Active_Cursor] = arts_number[Now_Active_Cursor];
                    edit_button_arts.now_anim_num = arts_number[Now_Active_Cursor];
                }
                else
                {
                    arts_number[Now_Active_Cursor] = m_wparam.skillSlot[Now_Active_Cursor];
                    //for anim
                    before_anim = arts_number[Now_Active_Cursor];
                }

                Obj_Scroll.SetActive(true);
                GuideScript.ChangeID(49);

                ReqArtsAnim(Now_Active_Cursor);
                // Closing the picker always resets the preview zoom and framing to the defaults
                // from Start.
                scale_num = 10.0f;
                wrestler_pos = new Vector3(0.0f, 4875.0f, -6000.0f);

                SetWrestlerCamera();
                // Resetting before_num lets SelectAnim react again the next time the picker opens,
                // even if the same move is previewed first.
                before_num = SkillID.Invalid;
                flg_arts_set = false;
            }

            return;
        }

        switch (Seq)
        {
            case 0:
                if (Update_AlphaAnim(false))
                {
                    //一度リロさせる
                    if (GlobalParam.IsStoryMode())
                    {
                        // In story mode every button is toggled off and on once after the fade-in.
                        // This re-runs each button's enable handling before the New icons are
                        // refreshed each frame in state 1.
                        for (int i = 0, cnt = Obj_Button.Length; i < cnt; i++)
                        {
                            Obj_Button[i].SetActive(false);
                            Obj_Button[i].SetActive(true);
                        }
                    }

                    Seq++;
                }
                break;

            //カーソルが上下左右押した時
            case 1:
                // New更新
                if (GlobalParam.IsStoryMode())
                {
                    for (int i = 0, cnt = Obj_Button.Length; i < cnt; i++)
                    {
                        var btn = Obj_Button[i].GetComponent<Button_Arts>();
                        if (btn != null)
                        {
                            btn.Update_TitleNewIcon();
                            btn.Update_NewIcon();
                        }
                    }
                }

                if (UserInput())
                {
                    delay = 0.0f;
                    Seq++;
                }
                {// 戻るボタン on
                    if (Active_Cursor == 91)
                        GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_058_10);
                }
                break;
            //カウンターした時
            case 2:
                // This stays false while the finisher-name dialog is open, which keeps the
                // sequence in state 2. The attributes are written back and the 0.25 s delay starts
                // only once the finisher check passes.
                if (CheckChangeDeadlyAarts())
                {
                    Set_WretlerData(m_wparam);

                    delay += Time.deltaTime;
                    if (delay > 0.25f)
                    {
                        script_CreateWrestlerDisp.Draw(false);
                        Seq++;
                    }
                }
                break;

            case 3:
                if (Update_AlphaAnim(true))
                {
                    Seq++;
                }

                // Delete_Input is called on every frame of the fade-out, whether or not a name
                // dialog was opened.
                Delete_Input();
                break;

            case 4:
                if (GuideScript != null)
                {
                    GuideScript.SetText(infoh_tmp);
                }
                flg_Active = false;
                Menu_SoundManager.Destroy_Match_SeData(true);
                Seq++;
                break;

            case 5:
                break;
        }
        // ChangeState runs every frame and also shows or hides the 13 buttons in the scroll
        // window. Scrolling therefore takes effect on the next frame even when the cursor has not
        // moved.
        ChangeState();
        ScrollBar_Shift();
        Scroll_Shift();
        ScrollCursor_Shift();
        UpdateCamera();
    }
}
