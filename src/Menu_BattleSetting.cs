/*
 * Runs the battle-setup screen, where eight slot plates (0–3 blue, 4–7 red) are filled with
 * wrestlers or seconds and each is given a controller, while standing portraits for the filled
 * slots load in the background. Keyboard, pad and mouse input move a horizontal cursor over five
 * columns and a per-corner vertical cursor. Dialogs opened from them write the choices into
 * GlobalParam.Select_WrestlerData. Edits that affect portraits mostly raise request flags and
 * erase requests rather than acting at once; Update applies them only when no portrait load step
 * is in flight. Update_WrestlerModel queues the missing portraits and CoLoadWrestler loads them
 * one at a time, recording each finished one in LoadedWrestlerData so later edits can compare and
 * erase. Start keeps the component disabled until its prefabs have loaded, so Update and input
 * never see half-initialised fields.
 */
using UnityEngine;
using Rewired;
using System.Collections;
using System.Collections.Generic;
using System;

public class Menu_BattleSetting : MonoBehaviour
{
    /// <summary>
    /// Horizontal cursor columns, left to right. UpdateCursor steps through them with ++/-- and
    /// wraps, so the declaration order is the on-screen order and Num must stay last as the count.
    /// Index 0 (Control_Blue) wraps to Control_Red when stepping left.
    /// </summary>
    public enum CurPos_H
    {
        Control_Blue,
        Wrestler_Blue,
        MatchSetting,
        Wrestler_Red,
        Control_Red,
        Num
    }

    /// <summary>
    /// Record of a portrait that has finished loading into a slot. Other methods compare its
    /// wrestler, costume and position against Select_WrestlerData to decide whether the portrait
    /// must be erased and loaded again.
    /// </summary>
    private class WrestlerDrawData
    {
        public int slot_no;
        public WrestlerID wrestlerID;
        public WrestlerDraw.POS_TYPE posType;
        public int costumeIdx;

        public WrestlerDrawData(int slot, WrestlerID wid, WrestlerDraw.POS_TYPE pos_type, int cos_no)
        {
            slot_no = slot;
            wrestlerID = wid;
            posType = pos_type;
            costumeIdx = cos_no;
        }
    }


    private Ngui_Lib ngui;
    private ScrollText script_ScrollText;
    private GameObject Obj_Title, Obj_SubTitle;

    private GameObject prefab_DialogOK, prefab_DialogSelect, prefab_DialogList, prefab_Title_Name, prefab_Dialog_WrestlerSelect;

    //レスラーのプレートポジション
    private GameObject Obj_CornerLeft, Obj_CornerRight;
    /// <summary>
    /// The eight plate objects: indices 0–3 are Plate1–4 under the left (blue) base, 4–7 are
    /// Plate1–4 under the right (red) base. Slot numbers everywhere else in this class use the same
    /// indexing.
    /// </summary>
    private GameObject[] Obj_Wrestler;
    /// <summary>
    /// The "Mark" child of each plate, showing the controller icon. ChangeCtrl keeps every mark
    /// gray except the one under a focused controller column, which is white.
    /// </summary>
    private GameObject[] Obj_Mark;

    //カーソルの位置
    private int[] SelectCursor = new int[2];
    /// <summary>
    /// Highest vertical cursor row per corner (index 0 blue, 1 red). The cursor wraps between 0 and
    /// this value, and plates on rows above it are painted as unavailable.
    /// </summary>
    private int[] maxCurPos_V = new int[2];
    /// <summary>
    /// Set when a corner's entry count had to be clipped to the row limit. In story mode the
    /// up/down handlers only shrink the reachable range when this is false.
    /// </summary>
    private bool[] CurPos_V_limit = new bool[2];

    /// <summary>
    /// True while a dialog started from this screen is open. The cancel button does not return to
    /// the match-setting column while it is set.
    /// </summary>
    public bool flg_open_dialog = false;
    bool flg_Exit = false;

    /// <summary>
    /// Slot the mouse last focused on a plate (56) or a mark (57), or -1. Clearing them when the
    /// mouse leaves lets hovering the same plate again replay the cursor sound.
    /// </summary>
    private int mouse_wrestler_pos = -1;
    private int mouse_control_pos = -1;
    /// <summary>
    /// Object the mouse hit last frame; a repeat hit on the same object is ignored so hover
    /// handling and sounds fire once per new target.
    /// </summary>
    private GameObject Obj_hit;

    private GameObject Obj_Dialog_BattleLocation;
    private Dialog_BattleLocation script_Dialog_BattleLocation;

    //立ち絵スクリプト
    private WrestlerDraw script_WrestlerDraw;

    //ポートの選択管理
    private List<MenuPadKind> selectablePadList;
    /// <summary>
    /// Display names for selectablePadList, in the same order, built when the controller dropdown
    /// opens.
    /// </summary>
    private string[] selectablePadNameList;

    //操作方法の表示名
    private static readonly string[] Text_ControllerKind = new string[] { "CP", "1P", "2P", "3P", "4P", "5P", "6P", "7P", "8P" };

    //定数
    private const int WC_NOENTRY = -1;
    private const int WC_COM = 0;       //COM
    private const int WC_PLAYER1 = 1;   //プレイヤー1
    private const int WC_PLAYER2 = 3;   //プレイヤー2
    private const int WC_PLAYER3 = 4;   //プレイヤー3
    private const int WC_PLAYER4 = 5;   //プレイヤー4
    private const int WC_PLAYER5 = 6;   //プレイヤー5
    private const int WC_PLAYER6 = 7;   //プレイヤー6
    private const int WC_PLAYER7 = 8;   //プレイヤー7

    /// <summary>
    /// Seconds during which cursor input is ignored; Update_PadSelectDialog sets it to 0.5 after a
    /// controller choice so the confirm press does not carry over.
    /// </summary>
    private float wait_time = 0.0f;

    private const int CUR_POS_V_MAX = 3;

    // 更新停止指示から更新停止までの最大経過フレーム数
    private const int STOP_COROUTINE_WAIT_TIME = 0;

    // 更新再開指示から更新再開までの経過フレーム数
    private int Stop_Coroutine_Wait_Cnt;

    // 更新停止指示フラグ
    private bool flg_Stop_Coroutine_WaitFlag;

    // 更新停止許可フラグ
    private bool flg_Stop_Coroutine_Flag;

    // 更新発生フラグ
    private bool flg_Coroutine_Loading;

    // 更新要求フラグ：レスラーモデル再生成
    private bool flg_Regist_Wrestler_Model;

    // 更新要求フラグ：レスラー読み込み中止
    private bool flg_CancelLoadWrestler_Request;

    // 更新要求フラグ：レスラースロット設定
    private bool flg_SetWrestlerSlot_Request;

    // 更新要求フラグ：コンテンツ更新
    private bool flg_UpdateContents_Request;

    // 更新要求フラグ：レスラー登録
    private bool flg_RegistWrestler_Request;

    /// <summary>
    /// The Wrestler/Second dropdown; non-null only while that choice is pending.
    /// </summary>
    private Dialog_List script_DialogWresType_List;
    /// <summary>
    /// When true, Update stops before the cursor and mouse handling, though dialogs and portrait
    /// loading still run.
    /// </summary>
    public bool m_dialog_stop = false;


    /// <summary>
    /// Set by StopUpdate. Update then only finishes stopping the loader and sets Update_Stopped
    /// once nothing is pending.
    /// </summary>
    private bool m_update_stop = false;


    /// <summary>
    /// Step of Check_Fade: 0 starts the fade-in, 1 waits for it, 2 means done.
    /// </summary>
    int fade_seq;

    //コントローラー管理用ドロップダウン
    private Dialog_List dialog_list;

    //ガイド
    private Guide GuideScript;

    /// <summary>
    /// Steps of the wrestler-entry flow driven by Update_WrestlerSelect: optional Wrestler/Second
    /// dropdown, then the wrestler dialog, then a short finalize delay.
    /// </summary>
    private enum WresSelSeq
    {
        Init,
        WresSecontSelMenu_Init,
        WresSecontSelMenu_Selecting,
        WrestlerSelect_Init,
        WrestlerSelect_Selecting,
        WrestlerSelect_Finalize,
        Finished,
    }

    /// <summary>
    /// While true, Update_WrestlerSelect runs the flow and Update takes no cursor input.
    /// </summary>
    public bool flg_Wres_Select;
    /// <summary>
    /// Current step; reset to Init by Init_WrestlerSelect and Reset_WrestlerSelect.
    /// </summary>
    private WresSelSeq Wres_Select_Seq;
    private int Wres_SelectSlot_No = 0;                   //選択中スロット
    private CurPos_H curPos_H = CurPos_H.MatchSetting;

    public CurPos_H m_SelectCursor = CurPos_H.MatchSetting;       //連想前に持っていたカーソル位置

    /// <summary>
    /// Controller of the slot being edited; it is passed to the wrestler dialog and written into
    /// the slot together with the chosen wrestler.
    /// </summary>
    private MenuPadKind selectedPad;
    private WrestlerID Wres_Select_no;
    /// <summary>
    /// Page the wrestler dialog was last left on (organisation, group, wrestler); -1 or Invalid
    /// until a wrestler has been chosen. Reused when an empty slot opens the dialog.
    /// </summary>
    private int lastPage_Org = -1;
    private int lastPage_Group = -1;
    private WrestlerID lastPage_WrestlerID = WrestlerID.Invalid;
    /// <summary>
    /// Seconds spent in WrestlerSelect_Finalize; the flow ends once this passes 0.2.
    /// </summary>
    private float Wres_delay;
    /// <summary>
    /// Whether the entry being chosen is a second rather than a wrestler; it decides the dialog
    /// mode and the stored isSecond flag.
    /// </summary>
    private bool flg_Wres_isSecond;
    private PadPort padPort = PadPort.Any;

    /// <summary>
    /// Becomes true after StopUpdate once every pending request and load has drained; from then on
    /// Update only logs and returns.
    /// </summary>
    public bool Update_Stopped = false;

    // ロード済みレスラーデータ
    private List<WrestlerDrawData> LoadedWrestlerData =
        new List<WrestlerDrawData>();

    // 立ち絵削除リクエス
    private List<int> EraseWrestlerRequest =
        new List<int>();

    /// <summary>
    /// Pending portrait loads, each an int[4] of {slot, wrestler ID, position type, costume}.
    /// Update_WrestlerModel keeps at most one entry per slot; CoLoadWrestler consumes it and clears
    /// it.
    /// </summary>
    private List<int[]> queue_wrestlerDrawSet =
        new List<int[]>();
    /// <summary>
    /// Request for Update_WrestlerModel to rebuild the load queue; it stays set until the rebuild
    /// actually runs.
    /// </summary>
    public bool flg_Update_WrestlerModel = false;
    /// <summary>
    /// Seconds left before the next rebuild may run; set to 0.1 after each rebuild.
    /// </summary>
    private float Delay_Update_WrestlerModel = 0f;
    /// <summary>
    /// The running CoLoadWrestler coroutine, or null when none.
    /// </summary>
    Coroutine coLoadWrestler;

    //ピートの位置
    GameObject Obj_BasePartsPos_Left, Obj_BasePartsPos_Right;
    /// <summary>
    /// Resting local positions of the two corner bases, captured before the slide-in animation
    /// moves them.
    /// </summary>
    Vector3 BasePartsPos_Left, BasePartsPos_Right;
    /// <summary>
    /// ScrollLength is the current horizontal offset of the bases from rest; ScrollAlpha is their
    /// current opacity.
    /// </summary>
    float ScrollLength, ScrollAlpha;

    //DialogOK
    private GameObject Obj_DialogOk;
    private Dialog_OK script_DialogOK;
    /// <summary>
    /// True from Wakeup_DialogOk until Check_DialogOk sees the dialog close and destroys it.
    /// </summary>
    bool flg_Dialog_Ok;

    //Dialog_Select
    private GameObject Obj_Dialog_Select;
    private Dialog_Select script_Dialog_Select;
    /// <summary>
    /// True from Wakeup_Dialog_Select until the exit dialog closes.
    /// </summary>
    bool flg_Dialog_Select;

    //ベルト
    [SerializeField] private GameObject[] Obj_Belt;

    /// <summary>
    /// Picks the pad port and caches scene components before Start runs, since Start passes padPort
    /// to the location dialog.
    /// </summary>
    private void Awake()
    {
        // Story mode reads input from PadPort.Any, other modes from PadPort.All; every later input
        // query and dialog uses this value.
        if (GlobalParam.IsStoryMode())
        {
            //プレイヤー認識は全体から
            padPort = PadPort.Any;
        }
        else
        {
            padPort = PadPort.All;
        }

        Application.targetFrameRate = 60;            //フレームレートを60fpsに設定

        //カーソルを見えるようにする
        Cursor.visible = true;

        Menu_SoundManager.StopBGM();
        Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU2, true, true);

        // These Find paths must exist in the scene; a missing object makes the following
        // GetComponent call throw.
        GameObject scroll_obj = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
        script_ScrollText = scroll_obj.GetComponent<ScrollText>();

        GameObject Scene_Manager = GameObject.Find("Scene_Manager");
        script_WrestlerDraw = Scene_Manager.GetComponent<WrestlerDraw>();

        flg_Exit = false;

        // Moves the corner bases off-screen and makes them transparent, so the slide-in that
        // Update plays starts from hidden.
        Init_ScrollAnim();

        // ベルトメーカー・選手権者データ取得
        GlobalParam.Get_BeltData_List();

        //ガイド
        GameObject gscem_obj = GameObject.Find("Guide");
        GuideScript = gscem_obj.GetComponent<Guide>();

        // Story-mode up/down handling reads these flags; they start cleared and only
        // Set_WrestlerSlot sets them.
        for (int i = 0; i < CurPos_V_limit.Length; i++)
        {
            CurPos_V_limit[i] = false;
        }

        m_dialog_stop = false;
    }

    /// <summary>
    /// Coroutine start: it loads the dialog prefabs and builds the plates before enabling the
    /// component, so Update never runs against null prefabs or plate arrays.
    /// </summary>
    IEnumerator Start()
    {
        bool is_story = GlobalParam.IsStoryMode();
        // Only story mode can be a story title match; the title-name prefab is loaded and shown
        // only in that case.
        bool is_story_tmatch = false;
        if (is_story)
        {
            is_story_tmatch = StoryMatchSettingManager.inst.IsStoryTitleMatch(SaveData.story_work.m_fight_no);
        }

        // Disabled until the end of this coroutine so Update does not run while assets are still
        // loading.
        enabled = false;

        Obj_SubTitle = GameObject.Find("Label_SubTitle");
        // The subtitle stays hidden until setup finishes and is shown again together with
        // enabling.
        Obj_SubTitle.SetActive(false);

        // prefabロード
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_Ok",
            (asset) => {
                prefab_DialogOK = asset as GameObject;
            }
        ));
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_Select",
            (asset) => {
                prefab_DialogSelect = asset as GameObject;
            }
        ));
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_SelectList",
            (asset) => {
                prefab_DialogList = asset as GameObject;
            }
        ));
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_WrestlerSelect",
            (asset) => {
                prefab_Dialog_WrestlerSelect = asset as GameObject;
            }
        ));

        // Stays null unless the title-name prefab is loaded for a story title match.
        prefab_Title_Name = null;
        if (is_story_tmatch)
        {
            yield return StartCoroutine(LoadAsyncAsset(
                "Interface/Prefab/prefab_Title_Name",
                (asset) =>
                {
                    prefab_Title_Name = asset as GameObject;
                }
            ));
        }

        ngui = Menu_ResourceManager.Get_Ngui();

        //タイトルテクスチャ
        Vector3 pos = Vector3.zero;
        Ngui_Lib.POS ParentPos = Ngui_Lib.POS.CC;       //親要素の中心を指定する場合はこれ

        pos.x = -230.0f;
        pos.y = 310.0f;
        Obj_Title = new GameObject();

        ngui.create_sprite(Obj_Title, "Obj_Title", "title_01", pos, 1, ParentPos);

        //CornerBaseの中央へ
        pos.x = 14.0f;
        pos.y = 298.0f;

        //レスラーのプレートオブジェクトを取得
        Obj_CornerLeft = GameObject.Find("Corner_Left_Base");
        Obj_CornerRight = GameObject.Find("Corner_Right_Base");

        // Fixed order: left base plates first, then right, matching slot numbers 0–7.
        Obj_Wrestler = new GameObject[8];

        Obj_Wrestler[0] = GameObject.Find("Corner_Left_Base/Plate1");
        Obj_Wrestler[1] = GameObject.Find("Corner_Left_Base/Plate2");
        Obj_Wrestler[2] = GameObject.Find("Corner_Left_Base/Plate3");
        Obj_Wrestler[3] = GameObject.Find("Corner_Left_Base/Plate4");
        Obj_Wrestler[4] = GameObject.Find("Corner_Right_Base/Plate1");
        Obj_Wrestler[5] = GameObject.Find("Corner_Right_Base/Plate2");
        Obj_Wrestler[6] = GameObject.Find("Corner_Right_Base/Plate3");
        Obj_Wrestler[7] = GameObject.Find("Corner_Right_Base/Plate4");

        // Box colliders let Menu_MouseInput hit-test the plates for hover and clicks.
        foreach (GameObject obj in Obj_Wrestler)
        {
            Ngui_Lib.AddBoxCollider(obj);
        }

        Obj_Mark = new GameObject[8];

        Color col = new Color(0.5f, 0.5f, 0.5f);

        // Each plate must have a child named "Mark"; it is dimmed and given a collider for
        // controller clicks.
        for (int i = 0; i < Obj_Mark.Length; i++)
        {
            Obj_Mark[i] = Obj_Wrestler[i].transform.Find("Mark").gameObject;

            Ngui_Lib.change_color(Obj_Mark[i], col);
            Ngui_Lib.AddBoxCollider(Obj_Mark[i]);            //当たり判定追加
        }

        //レスラーのボタンプレート系情報更新(画像セット系)
        Update_Button();

        Obj_Dialog_BattleLocation = GameObject.Find("Dialog_BattleLocation");
        script_Dialog_BattleLocation = Obj_Dialog_BattleLocation.GetComponent<Dialog_BattleLocation>();
        script_Dialog_BattleLocation.SetPadPort(padPort);

        // curPos_H starts at MatchSetting, so this call opens the match-setting dialog and leaves
        // both corners unlit.
        Update_Contents();

        //スロットにセットされているレスラー情報取得
        GlobalParam.Resume_WrestlerData();

        // Story mode replaces the resumed slot data with the story match's eight entries and hides
        // unused plates.
        if (is_story)
        {
            SetStoryModeData();							//ストーリーモードはストーリーモード画面からデータを受け取る。
        }

        // Computes the per-corner row limits and paints the plates before any portrait is
        // requested.
        Set_WrestlerSlot();

        // Update_WrestlerModel also requires flg_Stop_Coroutine_WaitFlag, which starts false, so
        // this call returns early; the request flag stays set and the first queue rebuild happens
        // from Update once it sees the screen idle.
        flg_Update_WrestlerModel = true;
        // Cleared after Set_WrestlerSlot, so the row limits above were computed with any belt data
        // still present.
        GlobalParam.TitleMatch_BeltData = null;
        Update_WrestlerModel();

        if (is_story_tmatch)
        {
            // The field is replaced by the live instance, which is parented under the UI camera
            // with unit scale.
            prefab_Title_Name = Instantiate(prefab_Title_Name);
            prefab_Title_Name.transform.parent = GameObject.Find("UI_Camera").transform;
            prefab_Title_Name.transform.localScale = Vector3.one;
            Dialog_Title_Name dialog_title = prefab_Title_Name.GetComponent<Dialog_Title_Name>();

            // Stays empty when the story match has no belt, giving a title frame with no name.
            string debug_title_name = string.Empty;
            StoryMatchSetting set = StoryMatchSettingManager.inst.GetStoryMatchSetting(SaveData.story_work.m_fight_no);
            if (set.beltID != PresetBeltID.Invalid)
            {
                PresetBeltData belt = PresetBeltDataManager.inst.GetPresetBeltData(set.beltID);
                debug_title_name = belt.name[(int)SaveData.GetLanguage()];
            }

            dialog_title.Set_TitleMatch_FrameSize(420, 65);
            dialog_title.Set_TitleMatch_Name(debug_title_name);
            dialog_title.Set_TitleMatch_NamePosition(new Vector3(430, 265, 0));
        }

        // 初期化したコンポーネントを有効化
        enabled = true;
        Obj_SubTitle.SetActive(true);
    }

    /// <summary>
    /// Polls once per frame until Resources.LoadAsync finishes, then passes the loaded asset, which
    /// is null if nothing exists at the path, to the callback.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, Action<object> callback)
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


    public void Set_ScrollText(string str)
    {
        script_ScrollText.SetText(str);
    }

    //カーソル位置を切り替える。
    public void Set_SelectCurosr(CurPos_H select_num)
    {
        curPos_H = select_num;
    }

    /****
     * レスラー選択スロットの表示更新
     */
    public void Set_WrestlerSlot()
    {
        if (IsSingleMatchOnly(GlobalParam.m_BattleRule))
        {
            maxCurPos_V[0] = 0;
            maxCurPos_V[1] = 0;

            // Only the first plate of each corner (slots 0 and 4) is used in single-match rules.
            int[] slot_no = new int[] { 0, 4 };

            for (int i = 0; i < slot_no.Length; i++)
            {
                if (GlobalParam.Select_WrestlerData[slot_no[i]].wrestlerID == WrestlerID.Invalid)
                {
                    // 取得中の処理を破棄する
                    script_WrestlerDraw.WrestlerLoadIcon[slot_no[i]].SetActive(false);
                }
            }
        }
        else
        {
            // Rows 0–3 per corner unless a title match that allows no seconds sets the limit from
            // the belt's player count.
            int max_entry_num = 3;

            if (!IsSecondSelectableMode() && GlobalParam.TitleMatch_BeltData != null)
            {
                max_entry_num = (int)GlobalParam.TitleMatch_BeltData.playerNum;
            }

            CornerSide corner;

            // Iterates Blue then Red; their int values index maxCurPos_V and CurPos_V_limit.
            for (corner = CornerSide.Blue; corner <= CornerSide.Red; corner++)
            {
                //セカンドを後に並ぶようにソートする(並び替え)
                GlobalParam.SortEntryOrder_WrestlerToSecond(corner);

                //コーナー選手数にセカンド選手数追加して最大試合数作成
                maxCurPos_V[(int)corner] = GlobalParam.GetEntriedWrestlerNum(corner) + GlobalParam.GetEntriedSecondNum(corner);

                if (maxCurPos_V[(int)corner] > max_entry_num)
                {
                    maxCurPos_V[(int)corner] = max_entry_num;

                    CurPos_V_limit[(int)corner] = true;
                }

                // スロットと実エントリの差分を消す
                EntryDifferenceWrestlerEraseRequest();
            }

            // For each empty slot, its load icon and portrait are removed at once and its loaded
            // record is dropped.
            for (int slot_no = 0; slot_no < 8; slot_no++)
            {
                //選手検索
                if (GlobalParam.Select_WrestlerData[slot_no].wrestlerID == WrestlerID.Invalid)
                {
                    // 取得中の処理も破棄する
                    script_WrestlerDraw.WrestlerLoadIcon[slot_no].SetActive(false);
                    script_WrestlerDraw.Erase(slot_no, false);
                    WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
                    if (target != null)
                    {
                        LoadedWrestlerData.Remove(target);
                    }
                }
                else if (slot_no < LoadedWrestlerData.Count && LoadedWrestlerData[slot_no].wrestlerID != WrestlerID.Invalid)
                {
                    // 立ち絵ロード中アイコンを無効化
                    script_WrestlerDraw.WrestlerLoadIcon[LoadedWrestlerData[slot_no].slot_no].SetActive(false);
                }
            }

            // Once a title match is ready, the red limit becomes the number of filled slots among
            // 5–7; for example two filled gives a limit of 2. Empty slots in that range also have
            // their portraits removed.
            if (GlobalParam.TitleMatch_BeltData != null && GlobalParam.flg_TitleMatch_Ready)
            {
                maxCurPos_V[1] = 0;

                for (int slot_no = 5; slot_no < 8; slot_no++)
                {
                    //選手検索
                    if (GlobalParam.Select_WrestlerData[slot_no].wrestlerID == WrestlerID.Invalid)
                    {
                        // 立ち絵消去
                        script_WrestlerDraw.Erase(slot_no, false);
                        WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
                        if (target != null)
                        {
                            LoadedWrestlerData.Remove(target);
                        }
                    }
                    else
                    {
                        maxCurPos_V[1]++;
                    }
                }
            }
        }

        Set_WrestlerObject();

        return;
    }

    /// <summary>
    /// Repaints each plate's name, name colour, controller icon and second mark from
    /// Select_WrestlerData and maxCurPos_V, then leaves both corners unlit.
    /// </summary>
    private void Set_WrestlerObject()
    {
        Color normal_col = Color.white;
        Color empty_col = new Color(0.3f, 0.3f, 0.3f, 1f);

        //各スロット処理
        for (int i = 0; i < 8; i++)
        {
            //スロットにセットされているレスラー情報を取得
            GlobalParam.WRESTLER_DATA wres_data = GlobalParam.GetSelectedWrestlerData(i);
            //レスラー名欄取得
            GameObject Label_Name = Obj_Wrestler[i].transform.Find("Name").gameObject;
            GameObject Obj_mark_second = Obj_Wrestler[i].transform.Find("Mark_Second").gameObject;
            UILabel wres_name_label = Label_Name.GetComponent<UILabel>();

            wres_name_label.text = "No Entry";
            // Rows at or below the corner's limit get white text, the rest gray; for example with
            // a blue limit of 1, plates 0 and 1 are white and 2 and 3 gray.
            if (i < 4) //青コーナー
            {
                if (i <= maxCurPos_V[(int)CornerSide.Blue])
                {
                    wres_name_label.color = normal_col;
                }
                else
                {
                    wres_name_label.color = empty_col;
                }
            }
            else //赤コーナー
            {
                if (i - 4 <= maxCurPos_V[(int)CornerSide.Red])
                {
                    wres_name_label.color = normal_col;
                }
                else
                {
                    wres_name_label.color = empty_col;
                }
            }

            // 操作ボタン設定表示更新
            UpdatePadIcon(i);

            // In single-match rules every plate except 0 and 4 shows a dash, gray, with no second
            // mark.
            if (IsSingleMatchOnly(GlobalParam.m_BattleRule))
            {
                if (i != 0 && i != 4)
                {
                    //スロットでスロットにマーク描画をなくす。
                    Obj_mark_second.SetActive(false);
                    wres_name_label.text = "―";
                    wres_name_label.color = empty_col;
                    continue;
                }
            }
            else if (!IsSecondSelectableMode() && GlobalParam.TitleMatch_BeltData != null)
            {
                // Row within the corner; rows above the belt's player count are shown as
                // unavailable. For example with playerNum 2, rows 0–2 stay usable and row 3 shows
                // a dash.
                int entry_idx = i % 4;

                if (entry_idx > (int)GlobalParam.TitleMatch_BeltData.playerNum)
                {
                    //スロットでスロットにマーク描画をなくす。
                    Obj_mark_second.SetActive(false);
                    wres_name_label.text = "―";
                    wres_name_label.color = empty_col;
                    continue;
                }
            }

            if (wres_data.wrestlerID == WrestlerID.Invalid)
            {
                //レスラー名変更
                wres_name_label.text = "No Entry";

                //スロットでスロットにマーク描画をなくす。
                Obj_mark_second.SetActive(false);
                continue;
            }
            else
            {
                //レスラーデータベースから氏名取得
                wres_name_label.text = GlobalParam.CheckFullName_Newline(wres_data.wrestlerID);

                Obj_mark_second.SetActive(wres_data.isSecond);
            }
        }

        //スロット非表示
        Active_WrestlerSlot(1, false);      //青コーナー管理中
        Active_WrestlerSlot(3, false);      //赤コーナー管理中
    }



    /*
     * レスラー選択スロットを有効/無効
     * index:有効/無効を切り替えたいコーナー。1:青/3:赤。
     * flg:true=有効,false=無効
     */
    private void Active_WrestlerSlot(int index, Boolean flg)
    {
        string img_txt = string.Empty;
        GameObject LabelObj;
        UILabel label;

        Color normal_col = Color.white;
        Color empty_col = new Color(0.3f, 0.3f, 0.3f, 1f);

        if (index == 1)
        {
            for (int i = 0; i < 4; i++)
            {
                img_txt = "blue_corner";

                LabelObj = Obj_Wrestler[i].transform.Find("Name").gameObject;
                label = LabelObj.GetComponent<UILabel>();

                if (!flg)
                {
                    img_txt += "_off";

                    if (GlobalParam.Select_WrestlerData[i].wrestlerID == WrestlerID.Invalid)
                    {
                        label.color = empty_col;
                    }
                }
                else
                {
                    if (i <= maxCurPos_V[0])
                    {
                        label.color = normal_col;
                        img_txt += "_on";
                        if (i == SelectCursor[0])
                            img_txt += "_active";
                    }
                    else
                    {
                        img_txt += "_off";
                        ngui.changeTexture(Obj_Wrestler[i], img_txt);
                        continue;
                    }
                }
                ngui.changeTexture(Obj_Wrestler[i], img_txt);

            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                img_txt = "red_corner";

                LabelObj = Obj_Wrestler[i + 4].transform.Find("Name").gameObject;
                label = LabelObj.GetComponent<UILabel>();

                if (!flg)
                {
                    img_txt += "_off";

                    if (GlobalParam.Select_WrestlerData[i + 4].wrestlerID == WrestlerID.Invalid)
                    {
                        label.color = empty_col;
                    }
                }
                else
                {
                    if (i <= maxCurPos_V[1])
                    {
                        label.color = normal_col;
                        img_txt += "_on";
                        if (i == SelectCursor[1])
                            img_txt += "_active";
                    }
                    else
                    {
                        img_txt += "_off";
                        ngui.changeTexture(Obj_Wrestler[i + 4], img_txt);
                        continue;
                    }
                }
                ngui.changeTexture(Obj_Wrestler[i + 4], img_txt);

            }
        }



    }

    //ストーリーモードからデータをストックし直す
    private void SetStoryModeData()
    {
        for (int i = 0; i < 8; i++)
        {
            MatchWrestlerInfo info = GlobalWork.inst.MatchSetting.matchWrestlerInfo[i];
            if (info.entry)
            {
                // An assignedPad value of 0 becomes MenuPadKind value 1, and any other value
                // becomes MenuPadKind value 0.
                MenuPadKind pad = (MenuPadKind)((int)info.assignedPad == 0 ? 1 : 0);
                GlobalParam.Set_WrestlerData(i, pad, info.wrestlerID, false, info.costume_no, info.HP, info.SP, info.HP_Neck, info.HP_Arm, info.HP_Waist, info.HP_Leg);
            }
            else
            {
                // Cleared slots get no pad, no wrestler and ushort.MaxValue in every stat field,
                // the same fill this class uses for fresh entries.
                GlobalParam.Set_WrestlerData(i, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
            }
            // Plates hidden here stay hidden for the rest of the scene, since nothing in this
            // class reactivates them.
            Obj_Wrestler[i].SetActive(info.entry);
        }
    }

    /// <summary>
    /// Sets the title texture from the battle mode (outside story) or the story match caption (in
    /// story), then the subtitle text from the match rule.
    /// </summary>
    private void Update_Button()
    {
        bool is_story = GlobalParam.IsStoryMode();
        string img_txt = string.Empty;

        if (!is_story)
        {
            switch (GlobalParam.m_BattleMode)
            {
                case GlobalParam.BattleMode.OneNightMatch:
                    img_txt = "title_11";
                    break;
                case GlobalParam.BattleMode.Tournament:
                    img_txt = "title_12";
                    break;
                case GlobalParam.BattleMode.OpenLeague:
                    img_txt = "title_13";
                    break;
                case GlobalParam.BattleMode.BattleRoyal:
                    img_txt = "title_14";
                    break;
            }
        }
        else
        {
            StoryMatchSetting story_setting = StoryMatchSettingManager.inst.GetStoryMatchSetting(SaveData.story_work.m_fight_no);
            switch (story_setting.matchCaption)
            {
                // Exhibition and any unlisted caption share the one-night title texture.
                case StoryMatchSetting.MatchCaption.Exhibition:
                default:
                    img_txt = "title_11";
                    break;

                case StoryMatchSetting.MatchCaption.TitleMatch:
                    img_txt = "title_15";
                    break;

                case StoryMatchSetting.MatchCaption.Tournament:
                    img_txt = "title_12";
                    break;

                case StoryMatchSetting.MatchCaption.League:
                    img_txt = "title_13";
                    break;

                case StoryMatchSetting.MatchCaption.BattleRoyal:
                    img_txt = "title_14";
                    break;
            }
        }

        ngui.changeTexture_SizeAdjust(Obj_Title, img_txt);

        int lang = (int)SaveData.inst.optionSettings.language;

        if (!is_story)
        {
            img_txt = StringData.MatchType[lang, (int)GlobalParam.m_BattleRule];
        }
        else
        {
            if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
            {
                // Rows are indexed by BattleRoyalKind and columns by language, so the row order
                // must follow that enum and only language values 0 and 1 fit.
                string[,] bm_tbl = { { "ノーマル", "Normal" }, { "先勝式", "First Win" }, { "エンドレス", "Endless" }, { "オーバー・ザ・ロープ", "Over-Rope" }, { "時間差式", "Time" } };
                MatchSetting ms = GlobalWork.GetInst().MatchSetting;
                img_txt = bm_tbl[(int)(ms.BattleRoyalKind), (int)SaveData.GetLanguage()];
            }
            else
            {
                img_txt = StringData.MatchType[lang, (int)GlobalParam.m_BattleRule];
            }
        }
        Ngui_Lib.setText(Obj_SubTitle, img_txt);
    }

    /// <summary>
    /// Applies the current column: it lights the focused corner or opens the match-setting dialog,
    /// recolours the controller marks and updates the guide text.
    /// </summary>
    public void Update_Contents()
    {
        switch (curPos_H)
        {
            case CurPos_H.Wrestler_Blue:
                Active_WrestlerSlot(1, true);                   //青コーナーのスロット有効
                Active_WrestlerSlot(3, false);                  //赤コーナーのスロット無効
                script_Dialog_BattleLocation.Set_Active(false);   //試合設定のダイアログ無効
                ChangeCtrl();                                   //カーソル位置、選択スロットの番号に変更
                break;

            case CurPos_H.MatchSetting:
                Active_WrestlerSlot(1, false);                  //青コーナーのスロット無効
                Active_WrestlerSlot(3, false);                  //赤コーナーのスロット無効
                script_Dialog_BattleLocation.Set_Active(true);    //試合設定のダイアログ有効
                ChangeCtrl();                                   //カーソル位置を無効
                break;

            case CurPos_H.Wrestler_Red:
                Active_WrestlerSlot(1, false);                  //青コーナーのスロット無効
                Active_WrestlerSlot(3, true);                   //赤コーナーのスロット有効
                script_Dialog_BattleLocation.Set_Active(false);   //試合設定のダイアログ無効
                ChangeCtrl();                                   //カーソル位置、選択スロットの番号に変更
                break;

            case CurPos_H.Control_Blue:
            case CurPos_H.Control_Red:
            default:
                Active_WrestlerSlot(1, false);                  //青コーナーのスロット無効
                Active_WrestlerSlot(3, false);                  //赤コーナーのスロット無効
                script_Dialog_BattleLocation.Set_Active(false);   //試合設定のダイアログ無効
                ChangeCtrl();                                   //カーソル位置、選択スロットの番号に変更
                break;
        }

        // Runs for every column after the active flag above has been set, so the location dialog
        // can react to being opened or closed.
        script_Dialog_BattleLocation.ChangeState();

        if (GuideScript != null)
        {
            // Guide info ID is 59 plus dx: 0 for controller columns, 1 for wrestler columns. Match
            // setting leaves dx at -1 and skips the update.
            int dx = -1;
            switch (curPos_H)
            {
                case CurPos_H.Control_Blue:
                case CurPos_H.Control_Red:
                    dx = 0;
                    break;

                case CurPos_H.Wrestler_Blue:
                case CurPos_H.Wrestler_Red:
                    dx = 1;
                    break;

            }

            if (dx >= 0)
            {
                GuideScript.SetInfoh((GlobalParam.IFH_VAL)(59 + dx));
            }

        }

    }

    /// <summary>
    /// Clears entries and queues portrait erasure. The slot refresh and repaint are only raised as
    /// request flags and run in Update once no load step is in flight.
    /// </summary>
    public void All_Entry_Reset()
    {
        script_Dialog_BattleLocation.randomEntry = false;

        for (int i = 0; queue_wrestlerDrawSet.Count > i; i++)
        {
            script_WrestlerDraw.WrestlerLoadIcon[i].SetActive(false);
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
            Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

        // In a title match whose belt names a wrestler, only the blue corner's four slots are
        // cleared and the red side is kept.
        if (GlobalParam.TitleMatch_BeltData != null && GlobalParam.TitleMatch_BeltData.wrestlerID[0] != WrestlerID.Invalid)		//タイトルマッチ時は特殊対応
        {
            SelectCursor[0] = 0;

            //四人分リセット
            for (int i = 0; i < 4; i++)
            {
                GlobalParam.Select_WrestlerData[i].ctrl_no = MenuPadKind.Invalid;
                GlobalParam.Select_WrestlerData[i].wrestlerID = WrestlerID.Invalid;
                GlobalParam.Select_WrestlerData[i].costume_no = 0;

                GlobalParam.Select_WrestlerData[i].isSecond = false;
                GlobalParam.Select_WrestlerData[i].life =
                GlobalParam.Select_WrestlerData[i].hp_neck =
                GlobalParam.Select_WrestlerData[i].hp_arm =
                GlobalParam.Select_WrestlerData[i].hp_waist =
                GlobalParam.Select_WrestlerData[i].hp_leg = ushort.MaxValue;
            }

            flg_SetWrestlerSlot_Request = true;
            flg_UpdateContents_Request = true;

            // Under Gruesome or S1 only slot 0 is in use, so only that portrait is hidden and
            // queued for erasure.
            if (GlobalParam.m_BattleRule == MatchType.Gruesome || GlobalParam.m_BattleRule == MatchType.S1)
            {
                script_WrestlerDraw.Draw_Wrestler(0, false);
                if (!EraseWrestlerRequest.Contains(0))
                {
                    EraseWrestlerRequest.Add(0);
                }
            }
        }
        else
        {
            // Outside a title match every slot is reset and both cursors return to row 0.
            GlobalParam.Init_WrestlerData();

            SelectCursor[0] = 0;
            SelectCursor[1] = 0;

            flg_CancelLoadWrestler_Request = true;
            flg_SetWrestlerSlot_Request = true;
            flg_UpdateContents_Request = true;

            // Portraits are hidden now; the queued erase removes them and their loaded records
            // later in Update.
            for (int i = 0; i < 8; i++)
            {
                script_WrestlerDraw.Draw_Wrestler(i, false);
                if (!EraseWrestlerRequest.Contains(i))
                {
                    EraseWrestlerRequest.Add(i);
                }
            }

            // Makes CoLoadWrestler pause before its next load, and lets Update stop it once
            // nothing else is pending.
            flg_Stop_Coroutine_Flag = true;
        }
    }

    /// <summary>
    /// Handles one action per frame in priority order: Start, X (remove entry), Y (reset all),
    /// left/right, up/down. Confirm and cancel run only if none of those returned, and mouse
    /// handling runs last.
    /// </summary>
    void UpdateCursor()
    {
        bool is_story = GlobalParam.IsStoryMode();
        //なにもないとこおしてシングル受付に戻る処理
        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Start))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
            Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            // Start jumps straight to the match-setting column and triggers the dialog's match
            // selection.
            curPos_H = CurPos_H.MatchSetting;

            Update_Contents();											//ページ更新

            script_Dialog_BattleLocation.SelectMatch();
            return;
        }

        if (!is_story && GamePadMan.GetButtonDown(padPort, ButtonAct.XButton))
        {
            // X only removes an entry when a wrestler column is focused.
            if (curPos_H != CurPos_H.Wrestler_Blue && curPos_H != CurPos_H.Wrestler_Red)
            {
                return;
            }

            Wrestler_Deregistration();
            return;
        }
        if (!is_story && GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
        {
            All_Entry_Reset();
            return;
        }

        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                    Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            // Stepping left from Control_Blue (value 0) gives -1, which wraps to Control_Red;
            // stepping right from Control_Red reaches Num and wraps to Control_Blue.
            curPos_H--;

            if (curPos_H < 0)
            {
                curPos_H = CurPos_H.Control_Red;
            }

            script_Dialog_BattleLocation.ChangeState();
            Update_Contents();											//ページ更新
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                    Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            curPos_H++;

            if (curPos_H >= CurPos_H.Num)
            {
                curPos_H = CurPos_H.Control_Blue;
            }

            script_Dialog_BattleLocation.ChangeState();
            Update_Contents();											//ページ更新
            return;
        }

        // The up and down branches move only the cursor of the corner that owns the focused
        // column; controller and wrestler columns of a corner share it.
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
        {
            //レスラー用の上限値
            int max_pos_up_value = maxCurPos_V[0];
            int max_pos_up_value_2 = maxCurPos_V[1];

            // In story mode, when the corner was not clipped, the empty row past the last entry is
            // excluded. For example a limit of 2 becomes 1, so the cursor cycles over rows 0 and
            // 1.
            if (is_story)
            {
                if (!CurPos_V_limit[0] && max_pos_up_value > 0)
                    max_pos_up_value--;

                if (!CurPos_V_limit[1] && max_pos_up_value_2 > 0)
                    max_pos_up_value_2--;
            }

            //青コーナーカーソルがあるとき
            if (curPos_H == CurPos_H.Control_Blue)
            {
                SelectCursor[0]--;

                // Wraps from the top row to the corner's limit.
                if (SelectCursor[0] < 0)
                {
                    SelectCursor[0] = max_pos_up_value;
                }

                // 選択パッド変更
                if (max_pos_up_value != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            if (curPos_H == CurPos_H.Wrestler_Blue)
            {
                SelectCursor[0]--;

                if (SelectCursor[0] < 0)
                {
                    SelectCursor[0] = max_pos_up_value;
                }

                // Repaints the corner so the _active plate follows the cursor.
                Active_WrestlerSlot(1, true);

                // スロット変更
                if (max_pos_up_value != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            //赤コーナーカーソルがあるとき
            if (curPos_H == CurPos_H.Wrestler_Red)
            {
                SelectCursor[1]--;

                if (SelectCursor[1] < 0)
                {
                    SelectCursor[1] = max_pos_up_value_2;
                }

                Active_WrestlerSlot(3, true);

                // スロット変更
                if (max_pos_up_value_2 != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            if (curPos_H == CurPos_H.Control_Red)
            {
                SelectCursor[1]--;

                if (SelectCursor[1] < 0)
                {
                    SelectCursor[1] = max_pos_up_value_2;
                }

                // 選択パッド変更
                if (max_pos_up_value_2 != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            ChangeCtrl();											//カーソル位置変更
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
        {
            //レスラー用の下限値
            int max_pos_down_value = maxCurPos_V[0];
            int max_pos_down_value_2 = maxCurPos_V[1];

            if (is_story)
            {
                if (!CurPos_V_limit[0] && max_pos_down_value > 0)
                    max_pos_down_value--;

                if (!CurPos_V_limit[1] && max_pos_down_value_2 > 0)
                    max_pos_down_value_2--;
            }

            if (curPos_H == CurPos_H.Control_Blue)
            {
                SelectCursor[0]++;

                // Wraps past the limit back to row 0.
                if (SelectCursor[0] > max_pos_down_value)
                {
                    SelectCursor[0] = 0;
                }

                // 選択パッド変更
                if (max_pos_down_value != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            if (curPos_H == CurPos_H.Wrestler_Blue)
            {
                SelectCursor[0]++;

                if (SelectCursor[0] > max_pos_down_value)
                {
                    SelectCursor[0] = 0;
                }

                Active_WrestlerSlot(1, true);

                // スロット変更
                if (max_pos_down_value != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            if (curPos_H == CurPos_H.Wrestler_Red)
            {
                SelectCursor[1]++;

                if (SelectCursor[1] > max_pos_down_value_2)
                {
                    SelectCursor[1] = 0;
                }

                Active_WrestlerSlot(3, true);

                // スロット変更
                if (max_pos_down_value_2 != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            if (curPos_H == CurPos_H.Control_Red)
            {
                SelectCursor[1]++;

                if (SelectCursor[1] > max_pos_down_value_2)
                {
                    SelectCursor[1] = 0;
                }

                // 選択パッド変更
                if (max_pos_down_value_2 != 0)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            }

            ChangeCtrl();											//カーソル位置変更
            return;
        }

        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
        {
            switch (curPos_H)
            {
                case CurPos_H.Wrestler_Blue:
                case CurPos_H.Wrestler_Red:
                    // Story mode cannot edit entries, so confirm does nothing on these columns.
                    if (is_story) break;
                    flg_open_dialog = true;											//ダイアログ出現中

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    if (curPos_H == CurPos_H.Wrestler_Blue)
                    {
                        // Blue rows map to slots 0–3 and red rows to 4–7.
                        Wres_SelectSlot_No = SelectCursor[0];
                    }
                    else
                    {
                        Wres_SelectSlot_No = SelectCursor[1] + 4;
                    }
                    // Only arms the entry flow; the dialogs open from Update_WrestlerSelect on
                    // following frames.
                    Init_WrestlerSelect();

                    break;

                case CurPos_H.Control_Blue:
                case CurPos_H.Control_Red:
                    if (is_story) break;
                    flg_open_dialog = true;											//ダイアログ出現中
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    // Opens the controller dropdown for the focused row; Update_PadSelectDialog
                    // handles its result.
                    Wakeup_WrestlerSelect_Control();
                    break;

                case CurPos_H.MatchSetting:
                    //Dialog_BattleLocation.csで処理済み
                    break;


            }

        }

        if (!is_story && GamePadMan.IsCancelButtonPushed(padPort))
        {

            if (!flg_open_dialog)
            {
                // Slot under the current cursor: the blue row, or the red row plus 4 when the red
                // wrestler column is focused.
                int tmp = SelectCursor[0];
                int tmp2 = 0;
                if (curPos_H == CurPos_H.Wrestler_Red)
                {
                    tmp = SelectCursor[1];
                    tmp2 = 4;
                }

                // Cancel returns to match setting except when it is a right-click on the focused
                // filled plate, which Mouse_Input handles as removal instead.
                if (curPos_H != CurPos_H.MatchSetting
                    && !(Input.GetMouseButtonDown(1)
                        && Obj_Wrestler[tmp + tmp2] == Menu_MouseInput.GetHiTObject()
                        && GlobalParam.Select_WrestlerData[tmp + tmp2].wrestlerID != WrestlerID.Invalid)
                    )
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    // Remembers the column being left; the location dialog's return handling can
                    // read it.
                    m_SelectCursor = curPos_H;
                    curPos_H = CurPos_H.MatchSetting;

                    script_Dialog_BattleLocation.SelectReturn();
                    Update_Contents();	//ページ更新
                    // Stops the location dialog from acting on the same cancel press this frame.
                    script_Dialog_BattleLocation.skipInput = true;
                }
            }
        }

        Mouse_Input();
    }


    //マウス入力
    private void Mouse_Input()
    {
        if (!Menu_MouseInput.Check_HitObject())
        {
            mouse_wrestler_pos = -1;   //カーソル被り防止-1代入
            mouse_control_pos = -1;   //カーソル被り防止-1代入
            Obj_hit = null;
            return;
        }

        // While the location dialog is active, the stored mouse positions are cleared so the next
        // hover over a plate or mark is handled as new.
        if (script_Dialog_BattleLocation.flg_ThisActive)
        {
            mouse_wrestler_pos = -1;   //カーソル被り防止-1代入
            mouse_control_pos = -1;   //カーソル被り防止-1代入
        }

        bool is_story = GlobalParam.IsStoryMode();
        for (int i = 0; i < 8; i++)
        {
            if (Obj_Wrestler[i] == Menu_MouseInput.GetHiTObject())
            {
                mouse_control_pos = -1;   //カーソル被り防止-1代入
                if (!is_story && Input.GetMouseButtonDown(0))   //左クリック
                {
                    // Check_MouseButton refuses rows past the corner's limit, so clicks there are
                    // ignored.
                    if (!Check_MouseButton(i)) return;				//レスラーエントリー
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    flg_open_dialog = true;							//ダイアログ呼び出し
                    // Check_MouseButton just stored the clicked slot (0–7) here.
                    Wres_SelectSlot_No = mouse_wrestler_pos;
                    Init_WrestlerSelect();							//ダイアログ呼び出し
                    break;
                }
                else if (!is_story && Input.GetMouseButtonDown(1))      //右クリック
                {
                    // The condition checks the slot under the cursor before the click;
                    // Check_MouseButton then moves the cursor to the clicked plate, and
                    // Wrestler_Deregistration removes the entry at that new position.
                    if ((curPos_H == CurPos_H.Wrestler_Blue
                            && GlobalParam.Select_WrestlerData[SelectCursor[0]].wrestlerID != WrestlerID.Invalid)
                            || (curPos_H == CurPos_H.Wrestler_Red
                                    && GlobalParam.Select_WrestlerData[SelectCursor[1] + 4].wrestlerID != WrestlerID.Invalid))
                    {
                        if (!Check_MouseButton(i)) return;
                        Wrestler_Deregistration();
                    }
                    break;
                }
                else if (Obj_hit == Menu_MouseInput.GetHiTObject())
                {
                    break;
                }
                else
                {
                    script_Dialog_BattleLocation.flg_ThisActive = false;

                    if (mouse_wrestler_pos != i)
                    {
                        Obj_hit = Menu_MouseInput.GetHiTObject();

                        // Hovering the slot the cursor already sits on changes nothing and plays
                        // no sound; red plates compare i minus 4 with the red cursor.
                        if (curPos_H == CurPos_H.Wrestler_Blue && SelectCursor[0] == i) break;
                        if (curPos_H == CurPos_H.Wrestler_Red && SelectCursor[1] == i - 4) break;

                        Check_MouseButton(i); //レスラーエントリー
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                            Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    }
                }

            }

        }

        // Same handling for the controller marks, which move the cursor to a controller column and
        // open the controller dropdown on left-click.
        for (int i = 0; i < 8; i++)
        {
            if (Obj_Mark[i] == Menu_MouseInput.GetHiTObject())
            {
                mouse_wrestler_pos = -1;   //カーソル被り防止-1代入

                if (!is_story && Input.GetMouseButtonDown(0))   //左クリック
                {
                    if (!Check_MouseButton(i, true)) return;				//コントロールエントリー

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
                        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    flg_open_dialog = true;							//ダイアログ呼び出し
                    Wakeup_WrestlerSelect_Control();
                    break;
                }
                else if (Obj_hit == Menu_MouseInput.GetHiTObject())
                {
                    break;
                }
                else
                {
                    script_Dialog_BattleLocation.flg_ThisActive = false;

                    if (mouse_control_pos != i)
                    {
                        Obj_hit = Menu_MouseInput.GetHiTObject();

                        if (curPos_H == CurPos_H.Control_Blue && SelectCursor[0] == i) break;
                        if (curPos_H == CurPos_H.Control_Red && SelectCursor[1] == i - 4) break;

                        Check_MouseButton(i, true); //コントロールエントリー
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                            Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                    }
                }

            }

        }

        Update_Contents();
    }

    //マウスで指したスロットにカーソルを合わせる
    private Boolean Check_MouseButton(int select_num, Boolean flg = false)
    {
        if (select_num < 4) //青コーナー
        {
            if (select_num > maxCurPos_V[0])
            {
                return false;
            }
            if (flg)    //コントロール
            {
                mouse_control_pos = select_num;
                curPos_H = CurPos_H.Control_Blue;
            }
            else        //レスラー
            {
                mouse_wrestler_pos = select_num;
                curPos_H = CurPos_H.Wrestler_Blue;
            }

            SelectCursor[0] = select_num;
        }
        else //赤コーナー
        {
            if (select_num - 4 > maxCurPos_V[1])
            {
                return false;
            }
            if (flg)    //コントロール
            {
                mouse_control_pos = select_num;
                curPos_H = CurPos_H.Control_Red;
            }
            else        //レスラー
            {
                mouse_wrestler_pos = select_num;
                curPos_H = CurPos_H.Wrestler_Red;
            }
            SelectCursor[1] = select_num - 4;
        }

        ChangeCtrl();

        return true;
    }

    /// <summary>
    /// Clears the wrestler and controller of the focused slot, clears controllers on rows past the
    /// corner's limit, and queues erasure of that slot's portrait and every later one in its
    /// corner. The slot refresh and repaint are raised as request flags, and the load queue is then
    /// rebuilt.
    /// </summary>
    private void Wrestler_Deregistration()
    {
        script_Dialog_BattleLocation.randomEntry = false;
        // In a title match whose belt names a wrestler, red entries cannot be removed.
        if (GlobalParam.TitleMatch_BeltData != null && GlobalParam.TitleMatch_BeltData.wrestlerID[0] != WrestlerID.Invalid && curPos_H == CurPos_H.Wrestler_Red)		//タイトルマッチ時は特殊対応
        {
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
        Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

        int wrestler_no = 0;
        int base_no = 0;

        CornerSide side;

        if (curPos_H == CurPos_H.Wrestler_Blue)
        {
            base_no = 0;
            side = CornerSide.Blue;
        }
        else
        {
            base_no = 4;
            side = CornerSide.Red;
        }

        wrestler_no = SelectCursor[(int)side] + base_no;

        if (GlobalParam.Select_WrestlerData[wrestler_no].wrestlerID != WrestlerID.Invalid)
        {
            GlobalParam.Select_WrestlerData[wrestler_no].wrestlerID = WrestlerID.Invalid;
            GlobalParam.Select_WrestlerData[wrestler_no].ctrl_no = MenuPadKind.Invalid;
        }
        else
        {
            GlobalParam.Select_WrestlerData[wrestler_no].ctrl_no = MenuPadKind.Invalid;
        }

        flg_CancelLoadWrestler_Request = true;
        flg_SetWrestlerSlot_Request = true;
        flg_UpdateContents_Request = true;

        // Uses the limit from before this removal; the recomputed one arrives with the slot
        // refresh request. For example a blue limit of 1 clears controllers on slots 2 and 3.
        for (int i = maxCurPos_V[(int)side] + 1; i < 4; i++)
        {
            GlobalParam.Select_WrestlerData[i + base_no].ctrl_no = MenuPadKind.Invalid;
        }
        UpdateAllPadIcon();

        // Later slots in the corner are erased too, since the removal can shift entries and
        // portrait positions.
        int end = wrestler_no <= 3 ? 3 : 7;
        for (int slot = wrestler_no; slot <= end; slot++)
        {
            script_WrestlerDraw.Draw_Wrestler(slot, false);
            if (!EraseWrestlerRequest.Contains(slot))
            {
                EraseWrestlerRequest.Add(slot);
            }
        }

        flg_Update_WrestlerModel = true;
        Update_WrestlerModel();

        Update_Contents();
    }

    //戻るボタン等登録
    public void Get_Menu_ReturnButton()
    {
        Menu_MouseInput.RegistCancelButton(Obj_Wrestler, false);
        foreach (GameObject obj in Obj_Mark)
        {
            Menu_MouseInput.AddReturnButton(obj, false);
        }
    }

    //カーソル位置、選択スロットの番号に変更
    private void ChangeCtrl()
    {
        int wrestler_no = 0;
        Color col = new Color(0.5f, 0.5f, 0.5f);
        for (int i = 0; i < Obj_Mark.Length; i++)
        {
            col = new Color(0.5f, 0.5f, 0.5f);
            Ngui_Lib.change_color(Obj_Mark[i], col);
        }

        if (curPos_H == CurPos_H.MatchSetting)
        {
            return;
        }

        if (curPos_H == CurPos_H.Control_Blue)
        {
            wrestler_no = SelectCursor[0];
        }
        else if (curPos_H == CurPos_H.Control_Red)
        {
            wrestler_no = SelectCursor[1] + 4;
        }
        else
        {
            return;
        }

        col = new Color(1, 1, 1);
        Ngui_Lib.change_color(Obj_Mark[wrestler_no], col);

    }

    /// <summary>
    /// Records the resting positions of the corner bases, sets a 1024-unit slide offset and makes
    /// the bases fully transparent.
    /// </summary>
    void Init_ScrollAnim()
    {
        Obj_BasePartsPos_Left = GameObject.Find("Corner_Left_Base");
        Obj_BasePartsPos_Right = GameObject.Find("Corner_Right_Base");
        BasePartsPos_Left = Obj_BasePartsPos_Left.transform.localPosition;
        BasePartsPos_Right = Obj_BasePartsPos_Right.transform.localPosition;

        ScrollLength = 1024.0f;
        ScrollAlpha = 0.0f;

        Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Left, ScrollAlpha);
        Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Right, ScrollAlpha);
    }

    /// <summary>
    /// Plays one frame of the corner slide-in and returns true while it runs, which makes Update
    /// skip everything after it. Each frame places the bases at the current offset (left base
    /// shifted left, right base shifted right), halves the offset and raises alpha by 2.5 per
    /// second. Starting from 1024, the offset drops below 0.1 after 14 frames; the next frame snaps
    /// alpha to 1 and returns false.
    /// </summary>
    bool Update_ScrollAnim()
    {
        if (ScrollLength < 0.1f)
        {
            if (ScrollAlpha < 1.0f)
            {
                ScrollAlpha = 1.0f;
                Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Left, ScrollAlpha);
                Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Right, ScrollAlpha);
            }
            return false;
        }

        Vector3 new_pos = BasePartsPos_Left;

        new_pos.x -= ScrollLength;
        Obj_BasePartsPos_Left.transform.localPosition = new_pos;

        new_pos = BasePartsPos_Right;
        new_pos.x += ScrollLength;
        Obj_BasePartsPos_Right.transform.localPosition = new_pos;

        ScrollLength *= 0.5f;

        ScrollAlpha += Time.deltaTime * 2.5f;
        if (ScrollAlpha > 1.0f)
        {
            ScrollAlpha = 1.0f;
        }
        Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Left, ScrollAlpha);
        Ngui_Lib.change_color_alpha(Obj_BasePartsPos_Right, ScrollAlpha);

        return true;
    }

    /// <summary>
    /// Returns true while the fade-in is still running, which blocks the rest of Update. It returns
    /// false at once when no Fade instance exists. Outside story mode the fade-in always starts; in
    /// story mode it starts only if the screen is currently faded out.
    /// </summary>
    private bool Check_Fade(bool flg)
    {
        if (Fade.inst == null)
        {
            return false;
        }

        bool ret = true;


        switch (fade_seq)
        {
            case 0:
                if (!GlobalParam.IsStoryMode())
                {
                    Fade.GetInst().FadeIn(10);
                }
                else
                {
                    Fade fade = Fade.GetInst();
                    if (fade != null)
                    {
                        if (fade.IsFadeOut())
                        {
                            fade.FadeIn(10);
                        }
                    }
                }
                fade_seq++;
                break;

            case 1:
                if (Fade.GetInst().IsFadeFinish())
                {
                    fade_seq++;
                }
                break;
            case 2:
                ret = false;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Every slot controlled by a pad that is no longer connected is switched to COM. The loop
    /// relies on Pad1 to Pad8 being consecutive enum values.
    /// </summary>
    private void CheckPadDisconnection()
    {
        bool need_update = false;
        for (MenuPadKind pad = MenuPadKind.Pad1; pad <= MenuPadKind.Pad8; pad++)
        {
            if (!PadSettingCoordinator.IsPadConnected(pad))
            {
                for (int i = 0; i < 8; i++)
                {
                    if (GlobalParam.Select_WrestlerData[i].ctrl_no == pad)
                    {
                        GlobalParam.Select_WrestlerData[i].ctrl_no = MenuPadKind.COM;
                        need_update = true;
                    }
                }
            }
        }
        if (need_update)
        {
            UpdateAllPadIcon();
        }
    }

    /// <summary>
    /// Per-frame order matters. First the deferred requests are applied, then the loader is stopped
    /// when asked, then a pending StopUpdate is handled. After that come pad checks, fade,
    /// slide-in, dialogs, portrait queue and the entry flow; the cursor only runs if none of these
    /// consumed the frame.
    /// </summary>
    void Update()
    {
        if (Update_Stopped)
        {
            Debug.Log("！！！アップデートしない");
            return;
        }

        // Requests are applied only between load steps, while no Set_Async call is waiting on its
        // callback, so erasing or rebuilding slots never overlaps a portrait being set.
        if (!flg_Coroutine_Loading)
        {
            // 要求処理を反映する
            if (flg_CancelLoadWrestler_Request)
            {
                Cancel_LoadWrestler();
                flg_CancelLoadWrestler_Request = false;
            }
            // Walks backwards so RemoveAt does not skip entries; each erased slot also loses its
            // loaded record so it is queued again on the next rebuild.
            for (int i = EraseWrestlerRequest.Count - 1; i >= 0; i--)
            {
                int slot_no = EraseWrestlerRequest[i];
                script_WrestlerDraw.Erase(slot_no, false);
                EraseWrestlerRequest.RemoveAt(i);
                WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
                if (target != null)
                {
                    LoadedWrestlerData.Remove(target);
                }
            }
            if (flg_SetWrestlerSlot_Request)
            {
                Set_WrestlerSlot();
                flg_SetWrestlerSlot_Request = false;
            }
            if (flg_UpdateContents_Request)
            {
                Update_Contents();
                flg_UpdateContents_Request = false;
            }
            if (flg_RegistWrestler_Request)
            {
                Regist_Wrestler_Model();
                flg_RegistWrestler_Request = false;
            }
        }

        // Stop_Coroutine_Wait_Cnt is compared against STOP_COROUTINE_WAIT_TIME; with that constant
        // at 0, the idle check below is reached on the same frame.
        if (Stop_Coroutine_Wait_Cnt < STOP_COROUTINE_WAIT_TIME)
        {
            // 処理が終わるまで停止しない
            Stop_Coroutine_Wait_Cnt++;
        }
        else if (!flg_Coroutine_Loading
            && !flg_CancelLoadWrestler_Request
            && !flg_SetWrestlerSlot_Request
            && !flg_UpdateContents_Request
            && !flg_RegistWrestler_Request
            && EraseWrestlerRequest.Count == 0)
        {

            // Marks the screen as idle; Update_WrestlerModel needs this before it rebuilds the
            // queue, and the stop logic below needs it too.
            flg_Stop_Coroutine_WaitFlag = true;
        }

        // A requested stop of the loader takes effect only when idle and not during a random
        // entry; both flags are then consumed.
        if (flg_Stop_Coroutine_WaitFlag
            && flg_Stop_Coroutine_Flag
            && coLoadWrestler != null
            && script_Dialog_BattleLocation.randomEntry == false)
        {
            Debug.Log("！！！レスラー読み込み停止");
            StopCoroutine(coLoadWrestler);
            coLoadWrestler = null;
            flg_Stop_Coroutine_WaitFlag = false;
            flg_Stop_Coroutine_Flag = false;
        }

        // 更新を停止させている場合
        if (m_update_stop)
        {
            if (flg_Stop_Coroutine_WaitFlag
            && flg_Stop_Coroutine_Flag)
            {
                if (coLoadWrestler != null)
                {
                    Debug.Log("！！！レスラー読み込み停止");
                    StopCoroutine(coLoadWrestler);
                    coLoadWrestler = null;
                }
                flg_Stop_Coroutine_WaitFlag = false;
                flg_Stop_Coroutine_Flag = false;
            }

            if (!flg_Coroutine_Loading
            && !flg_CancelLoadWrestler_Request
            && !flg_SetWrestlerSlot_Request
            && !flg_UpdateContents_Request
            && !flg_RegistWrestler_Request
            && !flg_Stop_Coroutine_Flag
            && EraseWrestlerRequest.Count == 0)
            {
                Update_Stopped = true;
            }

            return;
        }

        CheckPadDisconnection();

        if (Check_Fade(false)) return;

        if (Update_ScrollAnim()) return;

        if (Check_DialogOk()) return;

        if (Check_Dialog_Select()) return;

        if (Update_PadSelectDialog()) return;

        // Runs even while the entry flow is open, so portraits keep loading behind the dialogs.
        Update_WrestlerModel();

        if (Update_WrestlerSelect()) return;   //ダイアログ開いてるとき用

        if (script_Dialog_BattleLocation != null && script_Dialog_BattleLocation.flg_OpenDialog)      //ダイアログ開き中操作無効
        {
            return;
        }

        if (m_dialog_stop)
        {
            return;
        }

        if (wait_time > 0.0f)
        {
            wait_time -= Time.deltaTime;
            return;
        }

        // Assumes a Fade instance exists by now; Check_Fade above tolerates its absence but this
        // line does not.
        if (!Fade.inst.IsFadeFinish()) return;

        if (!flg_Exit)
        {
            UpdateCursor();
        }
    }

    // レスラーの選択しを開始する
    private void Init_WrestlerSelect()
    {
        flg_Wres_Select = true;
        Wres_Select_Seq = WresSelSeq.Init;
    }

    // レスラーの選択を終了する
    private void Reset_WrestlerSelect()
    {
        flg_Wres_Select = false;
        Wres_Select_Seq = WresSelSeq.Init;

        Set_WrestlerSlot();

        if (curPos_H == CurPos_H.Wrestler_Blue)
        {
            Active_WrestlerSlot(1, true);
        }

        if (curPos_H == CurPos_H.Wrestler_Red)
        {
            Active_WrestlerSlot(3, true);
        }
    }

    // 操作パッドを変更する
    public void ApplySelectedPad(MenuPadKind sel_pad)
    {
        int entry_idx;
        if (curPos_H == CurPos_H.Control_Blue)
        {
            entry_idx = SelectCursor[(int)CornerSide.Blue];
        }
        else
        {
            entry_idx = SelectCursor[(int)CornerSide.Red] + 4;
        }

        selectedPad = sel_pad;
        GlobalParam.Set_Ctrl(entry_idx, selectedPad);

        UpdatePadIcon(entry_idx);
    }

    public void UpdateAllPadIcon()
    {
        for (int i = 0; i < 8; i++)
        {
            UpdatePadIcon(i);
        }
    }
    // アイコンの見た目も変更
    public void UpdatePadIcon(int entry_idx)
    {
        MenuPadKind pad_kind = GlobalParam.Select_WrestlerData[entry_idx].ctrl_no;
        if (pad_kind == MenuPadKind.Invalid)
        {
            pad_kind = MenuPadKind.COM;
        }
        GameObject Obj_Mark = this.Obj_Mark[entry_idx];

        Obj_Mark.SetActive(true);
        string img_txt;
        if (entry_idx <= 3)     //青コーナー
        {
            if (pad_kind == MenuPadKind.COM)
            {
                img_txt = "L2_cp";
            }
            else
            {
                img_txt = "L2_0" + (int)pad_kind;
            }
        }
        else //赤コーナー
        {
            if (pad_kind == MenuPadKind.COM)
            {
                img_txt = "R2_cp";
            }
            else
            {
                img_txt = "R2_0" + (int)pad_kind;
            }
        }

        ngui.changeTexture(Obj_Mark, img_txt);
    }

    /// <summary>
    /// In a title match, when the focused slot is empty or holds a second, it counts the corner's
    /// non-second wrestlers. If that count exceeds the belt's player count, the entry is forced to
    /// be a second and the flow jumps to the wrestler dialog. For example with playerNum 1 and two
    /// non-second wrestlers already in blue, a new blue entry must be a second.
    /// </summary>
    private void Check_TitleMatch_Wrestler()
    {
        //タイトルマッチ時は例外処理入る
        if (GlobalParam.TitleMatch_BeltData == null)
        {
            return;
        }

        TitleMatch_Data tournament_data = GlobalParam.TitleMatch_BeltData;

        // Each filled slot adds one and each filled second takes it back, leaving only non-second
        // wrestlers counted.
        int wrestler_count = 0;

        if (curPos_H == CurPos_H.Wrestler_Blue)
        {
            if (GlobalParam.Select_WrestlerData[SelectCursor[0]].wrestlerID != WrestlerID.Invalid
                        && !GlobalParam.Select_WrestlerData[SelectCursor[0]].isSecond)
            {
                return;
            }

            for (int i = 0; i < 4; i++)
            {
                if (GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid)
                {
                    wrestler_count++;
                }

                if (GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid
                    && GlobalParam.Select_WrestlerData[i].isSecond)
                {
                    wrestler_count--;
                }
            }

            if (wrestler_count > (int)tournament_data.playerNum)
            {
                flg_Wres_isSecond = true;
                Wres_Select_Seq = WresSelSeq.WrestlerSelect_Init;
            }
        }
        else
        {
            if (GlobalParam.Select_WrestlerData[SelectCursor[1] + 4].wrestlerID != WrestlerID.Invalid
                        && !GlobalParam.Select_WrestlerData[SelectCursor[1] + 4].isSecond)
            {
                return;
            }

            for (int i = 4; i < 8; i++)
            {
                if (GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid)
                {
                    wrestler_count++;
                }

                if (GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid
                    && GlobalParam.Select_WrestlerData[i].isSecond)
                {
                    wrestler_count--;
                }
            }

            if (wrestler_count > (int)tournament_data.playerNum)
            {
                flg_Wres_isSecond = true;
                Wres_Select_Seq = WresSelSeq.WrestlerSelect_Init;
            }
        }
    }

    // レスラーの選択の進行を処理する
    // ダイアログが開いている間は操作可能状態にしない
    private bool Update_WrestlerSelect()
    {
        if (!flg_Wres_Select)
        {
            return false;
        }

        switch (Wres_Select_Seq)
        {
            case WresSelSeq.Init:
                {
                    // 選手権試合のとき赤コーナー選択は行わないので、ここで終了する
                    CornerSide side;
                    if (curPos_H == CurPos_H.Wrestler_Blue)
                    {
                        side = CornerSide.Blue;
                    }
                    else
                    {
                        side = CornerSide.Red;
                    }
                    // Once a title match is ready, red entries cannot be chosen, so the flow ends
                    // immediately.
                    if (GlobalParam.flg_TitleMatch_Ready && side == CornerSide.Red)
                    {
                        flg_Wres_Select = false;
                        flg_open_dialog = false;
                        break;
                    }

                    int entry_idx = SelectCursor[(int)side];
                    // Under SWA, every row after the first is entered as a second without asking.
                    if (GlobalParam.m_BattleRule == MatchType.SWA
                        && entry_idx >= 1)
                    {
                        flg_Wres_isSecond = true;
                        Wres_Select_Seq = WresSelSeq.WrestlerSelect_Init;
                    }
                    else if (IsSecondSelectable(side, entry_idx))
                    {
                        Wres_Select_Seq = WresSelSeq.WresSecontSelMenu_Init;
                    }
                    else
                    {
                        flg_Wres_isSecond = false;
                        Wres_Select_Seq = WresSelSeq.WrestlerSelect_Init;
                    }
                    // Runs after the branch above and can override it with the title-match second
                    // rule.
                    Check_TitleMatch_Wrestler();
                }
                break;

            case WresSelSeq.WresSecontSelMenu_Init:
                Wakeup_WrestlerSelect_Type();
                Wres_Select_Seq = WresSelSeq.WresSecontSelMenu_Selecting;
                break;

            // When the dropdown closes, the next step is the wrestler dialog. On cancel,
            // Reset_WrestlerSelect has already cleared flg_Wres_Select, so that step never runs.
            case WresSelSeq.WresSecontSelMenu_Selecting:
                // セコンドかレスラーのドロップダウンをだす
                if (!Check_WrestlerSelect_Type())
                {
                    Wres_Select_Seq = WresSelSeq.WrestlerSelect_Init;
                }
                break;

            case WresSelSeq.WrestlerSelect_Init:
                Wakeup_WrestlerSelect_Dialog();
                Wres_Select_Seq = WresSelSeq.WrestlerSelect_Selecting;
                break;

            case WresSelSeq.WrestlerSelect_Selecting:
                // Returns false once the wrestler dialog has closed and been destroyed.
                if (!Check_WrestlerSelect_Dialog())
                {
                    Wres_Select_Seq = WresSelSeq.WrestlerSelect_Finalize;
                    Wres_delay = 0;
                }

                break;

            // Waits just over 0.2 seconds before ending the flow; the dialog flag is cleared on
            // every frame of this step.
            case WresSelSeq.WrestlerSelect_Finalize:
                Wres_delay += Time.deltaTime;
                if (Wres_delay > 0.2f)
                {
                    Wres_Select_Seq = WresSelSeq.Finished;
                    Reset_WrestlerSelect();
                    ChangeCtrl();
                }
                flg_open_dialog = false;
                break;

            case WresSelSeq.Finished:
                break;
        }

        return true;

    }

    //コントロールダイアログの起動
    private void Wakeup_WrestlerSelect_Control()
    {
        int slot_no = 0;
        CornerSide side;
        Vector3 pos = Vector3.zero;
        if (curPos_H == CurPos_H.Control_Blue)
        {
            side = CornerSide.Blue;
            slot_no = SelectCursor[(int)side];

            pos = new Vector3(-590f, 30f, 0);
        }
        else
        {
            side = CornerSide.Red;
            slot_no = SelectCursor[(int)side] + 4;

            pos = new Vector3(590f, 30f, 0);
        }

        GlobalParam.WRESTLER_DATA wrestler_data = GlobalParam.GetSelectedWrestlerData(slot_no);

        GameObject dialog_list_obj = Instantiate(prefab_DialogList);
        dialog_list = dialog_list_obj.GetComponent<Dialog_List>();
        dialog_list.SetPadPort(padPort);

        // Tornado mode or a second uses the per-slot battle-royal list; otherwise the list is
        // built for the whole corner.
        if (GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO) == 1
            || GlobalParam.Select_WrestlerData[slot_no].isSecond)
        {
            selectablePadList = PadSettingCoordinator.EnumerateAvailablePads_BattleRoyal(slot_no);
        }
        else
        {
            selectablePadList = PadSettingCoordinator.EnumerateAvailablePads_OneNight(side);
        }

        // Up to 3 entries open beside the mark, 4–7 open at the corner side at y -30, and 8 or
        // more at the corner side at y 30.
        if (selectablePadList.Count <= 3)
        {
            dialog_list.Set_Position(Get_ButtonPosition_Wrestler_Control());
        }
        else if (selectablePadList.Count <= 7)
        {
            pos.y = -30;
            dialog_list.Set_Position(pos);
        }
        else if (selectablePadList.Count >= 8)
        {
            dialog_list.Set_Position(pos);
        }

        MenuPadKind pad_kind = wrestler_data.ctrl_no;
        if (pad_kind == MenuPadKind.Invalid)
        {
            pad_kind = MenuPadKind.COM;
        }
        // If the slot's pad is no longer offered, the slot is set to COM and COM is preselected.
        int index = selectablePadList.IndexOf(pad_kind);
        if (index < 0)
        {
            // 直前に選択していた操作方法がすでに選択できなくなっている場合
            // コンピュータ制御にする
            GlobalParam.Select_WrestlerData[slot_no].ctrl_no = MenuPadKind.COM;
            pad_kind = MenuPadKind.COM;
        }
        int select_pos = 0;
        for (int i = 0; i < selectablePadList.Count; i++)
        {
            if (pad_kind == selectablePadList[i])
            {
                select_pos = i;
                break;
            }
        }

        selectablePadNameList = new string[selectablePadList.Count];
        for (int i = 0; i < selectablePadList.Count; i++)
        {
            selectablePadNameList[i] = Text_ControllerKind[(int)selectablePadList[i]];
        }
        if (selectablePadNameList.Length == 1)
        {
            select_pos = 0;
        }

        dialog_list.Set_List(selectablePadNameList, select_pos);                  //テキスト配列・選択項目(0から配列番号)
        dialog_list.Change_Size(90);
        Get_Menu_ReturnButton();

        script_Dialog_BattleLocation.Get_Dialog_ReturnButton();
    }

    //コントロールダイアログ終了時の処理
    private bool Update_PadSelectDialog()
    {
        int slot_no;
        CornerSide side;
        if (curPos_H == CurPos_H.Control_Blue)
        {
            side = CornerSide.Blue;
            slot_no = SelectCursor[(int)side];
        }
        else
        {
            side = CornerSide.Red;
            slot_no = SelectCursor[(int)side] + 4;
        }

        if (dialog_list == null)
        {
            return false;
        }
        if (dialog_list.flg_Active)
        {
            return true;
        }
        // The chosen pad is read before the cancel check, so result_num must index
        // selectablePadList even on cancel.
        selectedPad = selectablePadList[dialog_list.result_num];
        flg_open_dialog = false;

        if (dialog_list.flg_Cancel)
        {
            flg_Wres_Select = false;
            Reset_WrestlerSelect();

            Destroy(dialog_list.gameObject);
            dialog_list = null;
            return true;
        }

        ApplySelectedPad(selectedPad);

        // 選手が登録されている場合（レスラーの追加を行わない場合）
        if (GlobalParam.Select_WrestlerData[slot_no].wrestlerID != WrestlerID.Invalid
            && !GlobalParam.Select_WrestlerData[slot_no].isSecond)
        {
            // プレイヤ操作可能性判定＆自動設定
            PadSettingCoordinator.EntryInfo[] entry_info =
                PadSettingCoordinator.MakeEntryInfo_OneNight(side, true);
            PadSettingCoordinator.CheckConsistency(slot_no, entry_info);
            for (int i = 0; i < entry_info.Length; i++)
            {
                GlobalParam.Select_WrestlerData[entry_info[i].entryIdx].ctrl_no = entry_info[i].assignedPad;
            }
            UpdateAllPadIcon();
        }

        Destroy(dialog_list.gameObject);
        dialog_list = null;
        wait_time = 0.5f;

        // Returns false so the rest of Update continues on the frame the dropdown closes.
        return false;
    }

    //ドロップダウン呼び出し
    private void Wakeup_WrestlerSelect_Type()
    {
        //ドロップダウンを開く
        GameObject dialog_list_obj = Instantiate(prefab_DialogList);
        script_DialogWresType_List = dialog_list_obj.GetComponent<Dialog_List>();
        script_DialogWresType_List.SetPadPort(padPort);

        string[] key_list = new string[] { "WRESTLER", "SECOND" };
        if ((int)SaveData.inst.optionSettings.language == 0)
        {
            key_list = new string[] { "レスラー", "セコンド" };
        }
        script_DialogWresType_List.Set_List(key_list, 0);                  //テキスト配列・選択項目(0から配列番号)
        script_DialogWresType_List.Set_Position(Get_ButtonPosition_Wrestler_Plate());

    }

    //レスラーかセコンドでダイアログ分岐用
    private bool Check_WrestlerSelect_Type()
    {
        if (script_DialogWresType_List == null)
        {
            return false;
        }
        else if (script_DialogWresType_List.flg_Active) //ダイアログ動作中True
        {
            return true;
        }
        else
        {

            if (script_DialogWresType_List.result_num == 0)//レスラー選択結果
            {
                flg_Wres_isSecond = false;
            }
            else
            {
                flg_Wres_isSecond = true;
            }

            if (script_DialogWresType_List.flg_Cancel)
            {
                Reset_WrestlerSelect();
                flg_open_dialog = false;
            }

            Destroy(script_DialogWresType_List.gameObject);
            script_DialogWresType_List = null;
        }

        return false;
    }

    //ダイアログ呼び出し
    private void Wakeup_WrestlerSelect_Dialog()
    {
        GuideScript.ChangeID(5);
        GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_005_00);

        int slot_no = 0;
        if (curPos_H == CurPos_H.Wrestler_Blue)
        {
            slot_no = SelectCursor[0];
        }
        else
        {
            slot_no = SelectCursor[1] + 4;
        }

        selectedPad = GlobalParam.Select_WrestlerData[slot_no].ctrl_no;
        // A negative pad value, such as the one stored for no pad, is passed to the dialog as COM.
        if ((int)selectedPad < 0)
        {
            // CPU
            selectedPad = MenuPadKind.COM;
        }

        int lastorg;
        int lastgroup;
        WrestlerID lastwid;
        WrestlerID slot_wid = GlobalParam.Select_WrestlerData[slot_no].wrestlerID;
        if (slot_wid != WrestlerID.Invalid)
        {
            // 登録済みレスラーの現在ページ情報を取得する
            lastgroup = DataBase.GerWrestlerGroupID(slot_wid);
            if (lastgroup >= 0)
            {
                lastorg = SaveData.inst.groupList[lastgroup].organizationID;
                if (lastPage_Group == -1)
                    lastgroup = lastPage_Group;
            }
            else
            {
                lastorg = -1;
                lastgroup = -1;
            }
        }
        else
        {
            // 未登録の場合は直近のページ情報を入れる
            lastorg = lastPage_Org;
            lastgroup = lastPage_Group;
            slot_wid = lastPage_WrestlerID;
        }

        Instantiate(prefab_Dialog_WrestlerSelect);
        Dialog_WrestlerSelect.inst.Init(Dialog_WrestlerSelect.MenuMode.Normal, padPort,
            selectedPad, WrestlerSelectCommon.PromoterListElm.All, 0, lastorg, lastgroup, slot_wid, flg_Wres_isSecond, false, false, false, true);
    }

    /// <summary>
    /// True for rules where each corner has a single entry. Any rule not listed here falls into the
    /// default and counts as single-match.
    /// </summary>
    private static bool IsSingleMatchOnly(MatchType match_type)
    {
        switch (match_type)
        {
            case MatchType.Normal:
            case MatchType.Cage:
            case MatchType.BarbedWire:
            case MatchType.Landmine:
            case MatchType.SWA:
                return false;

            // シングルマッチ限定
            case MatchType.Gruesome:
            case MatchType.S1:
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns 4 entries per corner, or 1 under SWA, Gruesome or S1.
    /// </summary>
    public int Check_Entry_Num()
    {
        int max_entry_num = 4;

        switch (GlobalParam.m_BattleRule)
        {
            case MatchType.SWA:
                max_entry_num = 1;		//スリーウェイ
                break;
            case MatchType.Gruesome:
                max_entry_num = 1;
                break;
            case MatchType.S1:
                max_entry_num = 1;
                break;
        }

        return max_entry_num;
    }

    /* 選手が0人以上いれば選択できるようにする。
     コーナーの符号と、何番目のスロットかを引数で渡す
      */
    public bool IsSecondSelectable(CornerSide side, int entry_idx)
    {
        //エントリーされているか0以上でないと明示はできないようにする
        int wrestlerNum = GlobalParam.GetEntriedWrestlerNum(side) + GlobalParam.GetEntriedSecondNum(side);
        if (wrestlerNum == 0)
        {
            return false;
        }

        if (entry_idx == 0)
        {
            return false;				//1P入るスロットは常に初期
        }

        if (!IsSecondSelectableMode())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Cage, BarbedWire, Landmine, Gruesome and S1 allow no seconds; every other rule does.
    /// </summary>
    private bool IsSecondSelectableMode()
    {
        if (GlobalParam.m_BattleRule == MatchType.Cage
        || GlobalParam.m_BattleRule == MatchType.BarbedWire
        || GlobalParam.m_BattleRule == MatchType.Landmine
        || GlobalParam.m_BattleRule == MatchType.Gruesome
        || GlobalParam.m_BattleRule == MatchType.S1)
        {
            return false;
        }

        return true;
    }

    // レスラーモデルを再生成する
    private void Regist_Wrestler_Model()
    {
        if (!Dialog_WrestlerSelect.inst.flg_Cancel)
        {
            Wres_Select_no = Dialog_WrestlerSelect.inst.selectedWrestler;
            int costume_num = Dialog_WrestlerSelect.inst.result_costume_num;
            Dialog_WrestlerSelect.inst.GetCurrentPage(out lastPage_Org, out lastPage_Group, out lastPage_WrestlerID);

            GlobalParam.Set_WrestlerData(Wres_SelectSlot_No, selectedPad, Wres_Select_no, flg_Wres_isSecond, costume_num, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);

            CornerSide side = CornerSide.Blue;
            int entry_no = Wres_SelectSlot_No;
            if (entry_no >= 4)
            {
                side = CornerSide.Red;
            }
            if (GlobalParam.Select_WrestlerData[Wres_SelectSlot_No].isSecond)
            {
                // セカンドの場合

                MenuPadKind ctrl_no = GlobalParam.Select_WrestlerData[Wres_SelectSlot_No].ctrl_no;
                PadSettingCoordinator.EntryInfo[] entry_info =
                    PadSettingCoordinator.MakeEntryInfo_OneNight(side, false);
                // A second whose pad is already used elsewhere in the corner (count of 2 or more)
                // falls back to COM.
                if (PadSettingCoordinator.GetPadNum(entry_info, ctrl_no) >= 2)
                {
                    GlobalParam.Select_WrestlerData[Wres_SelectSlot_No].ctrl_no = MenuPadKind.COM;
                }
                UpdateAllPadIcon();
            }
            else
            {
                // レスラーの場合

                // プレイヤ操作可能性判定＆自動設定
                PadSettingCoordinator.EntryInfo[] entry_info =
                    PadSettingCoordinator.MakeEntryInfo_OneNight(side, true);
                // For a wrestler, the corner's pad assignment is rechecked and written back to
                // every slot it covers.
                PadSettingCoordinator.CheckConsistency(entry_no, entry_info);
                for (int i = 0; i < entry_info.Length; i++)
                {
                    GlobalParam.Select_WrestlerData[entry_info[i].entryIdx].ctrl_no = entry_info[i].assignedPad;
                }
                UpdateAllPadIcon();
            }

            if (IsSingleMatchOnly(GlobalParam.m_BattleRule))
            {
                maxCurPos_V[0] = 0;
                maxCurPos_V[1] = 0;
            }
            else
            {
                int max_entry_num = 3;

                if (!IsSecondSelectableMode() && GlobalParam.TitleMatch_BeltData != null)
                {
                    max_entry_num = (int)GlobalParam.TitleMatch_BeltData.playerNum;
                    max_entry_num = (int)GlobalParam.TitleMatch_BeltData.playerNum;
                }

                if (curPos_H == CurPos_H.Wrestler_Blue)
                {
                    GlobalParam.SortEntryOrder_WrestlerToSecond(CornerSide.Blue);

                    maxCurPos_V[0] = GlobalParam.GetEntriedWrestlerNum(CornerSide.Blue) + GlobalParam.GetEntriedSecondNum(CornerSide.Blue);

                    // Clips the limit like Set_WrestlerSlot but does not set CurPos_V_limit.
                    if (maxCurPos_V[0] >= max_entry_num)
                    {
                        maxCurPos_V[0] = max_entry_num;
                    }
                }

                if (curPos_H == CurPos_H.Wrestler_Red)
                {
                    GlobalParam.SortEntryOrder_WrestlerToSecond(CornerSide.Red);

                    maxCurPos_V[1] = GlobalParam.GetEntriedWrestlerNum(CornerSide.Red) + GlobalParam.GetEntriedSecondNum(CornerSide.Red);

                    if (maxCurPos_V[1] >= max_entry_num)
                    {
                        maxCurPos_V[1] = max_entry_num;
                    }
                }

                // スロットと実エントリの差分を消す
                EntryDifferenceWrestlerEraseRequest();
            }
        }

        // Makes the next Cancel_LoadWrestler stop the running loader at once instead of waiting
        // for idle.
        flg_Regist_Wrestler_Model = true;

        flg_Update_WrestlerModel = true;
    }

    // レスラーの追加
    private bool Check_WrestlerSelect_Dialog()
    {
        if (Dialog_WrestlerSelect.inst == null)
        {
            return false;
        }
        else if (Dialog_WrestlerSelect.inst.flg_Active)
        {
            if (Dialog_WrestlerSelect.inst.flg_SettingFinishAndDeleteWrestler)
            {
                if (!Dialog_WrestlerSelect.inst.flg_Cancel)
                {
                    WrestlerDrawData data = LoadedWrestlerData.Find(x => x.slot_no == Wres_SelectSlot_No);
                    if (data != null)
                    {
                        WrestlerID new_wid = Dialog_WrestlerSelect.inst.selectedWrestler;
                        int new_costume_num = Dialog_WrestlerSelect.inst.result_costume_num;
                        if (data.wrestlerID != new_wid || data.costumeIdx != new_costume_num)
                        {
                            // 立ち絵消去リクエスト
                            script_WrestlerDraw.Draw_Wrestler(Wres_SelectSlot_No, false);
                            if (!EraseWrestlerRequest.Contains(Wres_SelectSlot_No))
                            {
                                EraseWrestlerRequest.Add(Wres_SelectSlot_No);
                            }
                        }
                    }
                }
                // 立ち絵更新
                flg_RegistWrestler_Request = true;
            }
            return true;
        }
        else
        {
            GuideScript.ChangeID(2);
            Destroy(Dialog_WrestlerSelect.inst.gameObject);
        }

        return false;
    }

    // 既に描画されているレスラーを消す
    public void Erase_Wrestler()
    {
        for (int i = 0; i < 8; i++)
        {
            script_WrestlerDraw.Erase(i, false);
        }
        LoadedWrestlerData.Clear();
    }

    /// <summary>
    /// Erases portraits whose slot now holds a different wrestler or costume and drops their
    /// records. An emptied slot or a slot with no record is also erased, but an emptied slot keeps
    /// its record.
    /// </summary>
    public void Erase_Different_DispWrestler()            //表示されるレスラーが異なっていたら消すように呼び出し。
    {
        // スロットに入っているデータと違っていたら消す
        for (int loop = 0; loop < 8; loop++)
        {
            WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == loop);
            if (target != null)
            {
                if (GlobalParam.Select_WrestlerData[loop].wrestlerID != WrestlerID.Invalid)
                {
                    if (GlobalParam.Select_WrestlerData[loop].wrestlerID != target.wrestlerID
                        || GlobalParam.Select_WrestlerData[loop].costume_no != target.costumeIdx)
                    {
                        script_WrestlerDraw.Erase(loop, false);
                        LoadedWrestlerData.Remove(target);
                    }
                }
                else
                {
                    script_WrestlerDraw.Erase(loop, false);
                }
            }
            else
            {
                script_WrestlerDraw.Erase(loop, false);
            }
        }
    }

    // レスラー読み込み中止
    public void Cancel_LoadWrestler()
    {
        if (coLoadWrestler != null)
        {
            for (int i = 0; i < 8; i++)
            {
                bool is_canceled = script_WrestlerDraw.Cancel_WrestlerData(i);
                if (is_canceled)
                {
                    WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == i);
                    if (target != null)
                    {
                        LoadedWrestlerData.Remove(target);
                    }
                }
            }

            Debug.Log("！！！レスラー読み込みキャンセル " + flg_Regist_Wrestler_Model);
            if (flg_Regist_Wrestler_Model)
            {
                StopCoroutine(coLoadWrestler);
                coLoadWrestler = null;

                Stop_Coroutine_Wait_Cnt = 0;
                flg_Stop_Coroutine_WaitFlag = true;
                flg_Stop_Coroutine_Flag = false;
                flg_Regist_Wrestler_Model = false;
            }
            else
            {
                flg_Stop_Coroutine_Flag = true;

            }

            queue_wrestlerDrawSet.Clear();
        }
    }

    /// <summary>
    /// Rebuilds the portrait load queue only when a rebuild is requested, the screen is idle, no
    /// stop is pending and the 0.1-second throttle has expired; the request flag survives until all
    /// of these hold.
    /// </summary>
    private void Update_WrestlerModel()
    {
        LoadWrestler();

        if (!flg_Update_WrestlerModel) return;

        if (!flg_Stop_Coroutine_WaitFlag) return;

        // 処理中レスラーの中止
        if (flg_Stop_Coroutine_Flag && flg_Stop_Coroutine_WaitFlag)
        {
            Debug.Log("！！！レスラー読み込み停止（代わり）");
            if (coLoadWrestler != null)
            {
                StopCoroutine(coLoadWrestler);
                coLoadWrestler = null;
            }

            flg_Stop_Coroutine_WaitFlag = false;
            flg_Stop_Coroutine_Flag = false;
            return;
        }

        // Counts down the throttle set after the previous rebuild, so back-to-back requests are at
        // least about 0.1 seconds apart.
        if (Delay_Update_WrestlerModel > 0) // 遅延 (0.1sec/time)
        {
            Delay_Update_WrestlerModel -= Time.deltaTime;
            if (Delay_Update_WrestlerModel < 0)
            {
                Delay_Update_WrestlerModel = 0;
            }
            return;
        }
        flg_Update_WrestlerModel = false;
        Delay_Update_WrestlerModel = 0.1f;

        // スロット情報更新
        // シングルマッチの場合は各列の１番目にレスラーを詰める
        // それ以外の場合も１番目が未選択になると詰められてしまう
        GlobalParam.WRESTLER_DATA wrestler;
        WrestlerDraw.POS_TYPE pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK1;
        int frontNum = 0;
        int backNum = 0;
        bool update_UI_flag = false;
        for (int i = 0; i < 8; i++)
        {
            //エディットレスラーデータがある場合は処理しない
            if (SaveData.GetInst().editWrestlerData.Count != 0)
            {
                break;
            }

            wrestler = GlobalParam.GetSelectedWrestlerData(i);
            // A slot whose wrestler ID value is 10000 or more is cleared and refilled from the
            // first later slot in its range that has both a wrestler and a pad. Blue looks up to
            // slot 3, red up to slot 7. The moved entry gets costume 0, loses its second flag and
            // its old slot is cleared.
            if ((int)wrestler.wrestlerID >= 10000) // 詰まっている場合
            {
                update_UI_flag = true;

                // 下の階層から詰める
                GlobalParam.Set_WrestlerData(i, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
                int layerCnt = ((i > 3) ? 2 : 1);
                for (int loop = i; loop < (4 * layerCnt); loop++)
                {
                    GlobalParam.WRESTLER_DATA loop_wrestler = GlobalParam.GetSelectedWrestlerData(loop);
                    if (loop_wrestler.wrestlerID == WrestlerID.Invalid)
                    {
                        continue;
                    }
                    if (loop_wrestler.ctrl_no == MenuPadKind.Invalid)
                    {
                        continue;
                    }
                    GlobalParam.Set_WrestlerData(i, loop_wrestler.ctrl_no, loop_wrestler.wrestlerID, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
                    GlobalParam.Set_WrestlerData(loop, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
                    break;
                }
            }
        }
        // After compaction the cursors reset, the referee preset is refreshed and the plates are
        // repainted.
        if (update_UI_flag)
        {
            SelectCursor[0] = 0;
            SelectCursor[1] = 0;
            script_Dialog_BattleLocation.Set_PresetReferee();

            // UI更新
            Set_WrestlerSlot();
        }

        // Stops or pauses any running load and empties the queue before it is rebuilt below.
        Cancel_LoadWrestler();

        //新しいレスラーのセット
        for (int i = 0; i < 8; i++)
        {
            //スロットにセットされているレスラー情報を取得
            wrestler = GlobalParam.GetSelectedWrestlerData(i);

            // A slot needs both a pad and a wrestler to get a portrait.
            if (wrestler.ctrl_no == MenuPadKind.Invalid)
            {
                continue;
            }

            if (wrestler.wrestlerID == WrestlerID.Invalid)
            {
                continue;
            }

            // 青 → 赤
            if (i == 4)
            {
                frontNum = 0;
                backNum = 0;
            }

            // Positions follow entry order within the corner. For example blue slots wrestler,
            // wrestler, second map to LEFT_FRONT1, LEFT_FRONT2 and LEFT_BACK1.
            pos_type = GetWrestlerPosType(i, wrestler.isSecond, frontNum, backNum);

            if (wrestler.isSecond)
            {
                backNum++;
            }
            else
            {
                frontNum++;
            }

            // ロード済みレスラーに新しくロードするレスラーと同じものがあるかを探す
            WrestlerDrawData target = LoadedWrestlerData.Find(x => x.slot_no == i);
            if (target == null)
            {
                // 新しくロードするレスラーが、ロードされていないレスラー
                WrestlerID wrestler_id = wrestler.wrestlerID;
                int costume_num = wrestler.costume_no;

                int[] wrestlerDrawSet = queue_wrestlerDrawSet.Find(x => x[0] == i);
                if (wrestlerDrawSet != null)
                {
                    queue_wrestlerDrawSet.Remove(wrestlerDrawSet);
                }

                queue_wrestlerDrawSet.Add(new int[] { i, (int)wrestler_id, (int)pos_type, costume_num });
            }
        }

        // A non-empty queue restarts the loader, and the idle flag is cleared so no new rebuild
        // starts until Update sees the screen idle again.
        if (queue_wrestlerDrawSet.Count > 0)
        {
            if (coLoadWrestler != null)
            {
                Debug.Log("！！！レスラー読み込みエラー");
                StopCoroutine(coLoadWrestler);
                coLoadWrestler = null;
            }

            coLoadWrestler = StartCoroutine(CoLoadWrestler());
            Stop_Coroutine_Wait_Cnt = 0;
            flg_Stop_Coroutine_WaitFlag = false;
        }

    }

    private void LoadWrestler()
    {
    }

    /// <summary>
    /// Loads queued portraits one at a time. Load icons are set from how many front and back
    /// portraits each corner already shows. Portraits whose slot object is already cached go first
    /// (Set_Async with false), then the rest (with true). Each load pauses while a stop is
    /// requested and waits for its callback before the slot is recorded as loaded.
    /// </summary>
    IEnumerator CoLoadWrestler()
    {
        Debug.Log("！！！レスラー読み込み開始");

        // 立ち絵ロード中アイコン有効化
        int frontBlueNum = 0;
        int frontRedNum = 0;
        int backBlueNum = 0;
        int backRedNum = 0;
        for (int i = 0; i < LoadedWrestlerData.Count; i++)
        {
            if (IsFront(LoadedWrestlerData[i].posType))
            {
                if (IsBlue(LoadedWrestlerData[i].posType))
                {
                    frontBlueNum++;
                }
                else
                {
                    frontRedNum++;
                }
            }
            else
            {
                if (IsBlue(LoadedWrestlerData[i].posType))
                {
                    backBlueNum++;
                }
                else
                {
                    backRedNum++;
                }
            }
        }
        script_WrestlerDraw.WrestlerLoadIconActiveUpdate(queue_wrestlerDrawSet, frontBlueNum, frontRedNum, backBlueNum, backRedNum);

        // キャッシュ済みのものから読み込みを行う
        List<int[]> noCacheQueue_wrestlerDrawSet = new List<int[]>();
        foreach (int[] data in queue_wrestlerDrawSet)
        {
            if (script_WrestlerDraw.Pl_Wrestler[data[0]] != null)
            {
                if (PlayerCache.CheckCache(script_WrestlerDraw.Pl_Wrestler[data[0]]))
                {
                    // Pauses here while a stop is requested; Update can stop the coroutine during
                    // this wait.
                    while (flg_Stop_Coroutine_Flag)
                    {
                        yield return null;
                    }
                    // Set while Set_Async is in progress; Update defers every request until the
                    // callback clears it.
                    flg_Coroutine_Loading = true;
                    script_WrestlerDraw.Set_Async(data[0], (WrestlerID)data[1], (WrestlerDraw.POS_TYPE)data[2], data[3], () =>
                    {
                        flg_Coroutine_Loading = false;
                    }, false
                        );
                    while (flg_Coroutine_Loading)
                    {
                        yield return new WaitForSeconds(0);
                    }
                    WrestlerDrawData wd = new WrestlerDrawData(data[0], (WrestlerID)data[1], (WrestlerDraw.POS_TYPE)data[2], data[3]);
                    LoadedWrestlerData.Add(wd);
                }
                else
                {
                    noCacheQueue_wrestlerDrawSet.Add(data);
                }
            }
            else
            {
                noCacheQueue_wrestlerDrawSet.Add(data);
            }
        }
        // 新しいレスラーの読み込みリクエストを処理する
        foreach (int[] data in noCacheQueue_wrestlerDrawSet)
        {
            while (flg_Stop_Coroutine_Flag)
            {
                yield return null;
            }
            flg_Coroutine_Loading = true;
            script_WrestlerDraw.Set_Async(data[0], (WrestlerID)data[1], (WrestlerDraw.POS_TYPE)data[2], data[3], () =>
            {
                flg_Coroutine_Loading = false;
            }, true
                );
            while (flg_Coroutine_Loading)
            {
                yield return new WaitForSeconds(0);
            }
            WrestlerDrawData wd = new WrestlerDrawData(data[0], (WrestlerID)data[1], (WrestlerDraw.POS_TYPE)data[2], data[3]);
            LoadedWrestlerData.Add(wd);
        }
        // Reached only if every queued load completed without the coroutine being stopped.
        queue_wrestlerDrawSet.Clear();
        Debug.Log("！！！レスラー読み込み終了");
    }

    // 前列のレスラーかどうか
    private bool IsFront(WrestlerDraw.POS_TYPE pos)
    {
        bool bRet = false;
        switch (pos)
        {
            case WrestlerDraw.POS_TYPE.LEFT_FRONT1:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT2:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT3:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT4:
            case WrestlerDraw.POS_TYPE.RIGHT_FRONT1:
            case WrestlerDraw.POS_TYPE.RIGHT_FRONT2:
            case WrestlerDraw.POS_TYPE.RIGHT_FRONT3:
            case WrestlerDraw.POS_TYPE.RIGHT_FRONT4:
                bRet = true;
                break;
        }
        return bRet;
    }

    // 青コーナーのレスラーかどうか
    private bool IsBlue(WrestlerDraw.POS_TYPE pos)
    {
        bool bRet = false;
        switch (pos)
        {
            case WrestlerDraw.POS_TYPE.LEFT_BACK1:
            case WrestlerDraw.POS_TYPE.LEFT_BACK2:
            case WrestlerDraw.POS_TYPE.LEFT_BACK3:
            case WrestlerDraw.POS_TYPE.LEFT_BACK4:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT1:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT2:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT3:
            case WrestlerDraw.POS_TYPE.LEFT_FRONT4:
                bRet = true;
                break;
        }
        return bRet;
    }

    /// <summary>
    /// Shows an OK dialog with the given text; Check_DialogOk destroys it once it closes.
    /// </summary>
    private void Wakeup_DialogOk(string text)
    {
        Obj_DialogOk = Instantiate(prefab_DialogOK);
        script_DialogOK = Obj_DialogOk.GetComponent<Dialog_OK>();
        script_DialogOK.Set_Label(text);
        flg_Dialog_Ok = true;
    }

    /// <summary>
    /// Returns true while the OK dialog is open, which blocks the rest of Update, then cleans it up
    /// and returns false.
    /// </summary>
    private bool Check_DialogOk()
    {
        if (!flg_Dialog_Ok)
        {
            return false;
        }
        else if (script_DialogOK.flg_Active)
        {
            return true;
        }
        else
        {
            Destroy(Obj_DialogOk);
            Obj_DialogOk = null;
            script_DialogOK = null;
            flg_Dialog_Ok = false;
        }

        return false;
    }

    /// <summary>
    /// Asks whether to exit the application; Check_Dialog_Select acts on the answer.
    /// </summary>
    private void Wakeup_Dialog_Select()
    {
        int lang = (int)SaveData.GetLanguage();

        Obj_Dialog_Select = Instantiate(prefab_DialogSelect);
        script_Dialog_Select = Obj_Dialog_Select.GetComponent<Dialog_Select>();
        script_Dialog_Select.Set_Label("Do you want to exit the application?");
        script_Dialog_Select.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
        flg_Dialog_Select = true;
    }

    /// <summary>
    /// Returns true while the exit dialog is open. Confirming calls Application.Quit; declining
    /// destroys the dialog and lets Update continue.
    /// </summary>
    private bool Check_Dialog_Select()
    {
        if (!flg_Dialog_Select)
        {
            return false;
        }
        else if (script_Dialog_Select.flg_Active)
        {
            return true;
        }
        else
        {
            if (script_Dialog_Select.GetResult())
            {
                Application.Quit();
                return false;
            }
            else
            {
                Destroy(Obj_Dialog_Select);
                Obj_Dialog_Select = null;
                script_Dialog_Select = null;
                flg_Dialog_Select = false;
            }
        }

        return false;
    }

    /// <summary>
    /// Position for the Wrestler/Second dropdown: the edited plate's position plus its corner base,
    /// shifted 270 units inward (right for blue, left for red).
    /// </summary>
    private Vector3 Get_ButtonPosition_Wrestler_Plate()
    {
        int i = Wres_SelectSlot_No;

        float x_pos = 270f;

        Vector3 obj_pos = Obj_Wrestler[i].transform.localPosition;

        if (i < 4)
        {
            obj_pos += Obj_CornerLeft.transform.localPosition;
            obj_pos.x += x_pos;
        }
        else
        {
            obj_pos += Obj_CornerRight.transform.localPosition;
            obj_pos.x -= x_pos;
        }

        return obj_pos;
    }

    /// <summary>
    /// Position for a short controller dropdown: the focused slot's mark, offset by its plate and
    /// corner base. Wres_SelectSlot_No is only a starting value and is always replaced by the
    /// cursor slot.
    /// </summary>
    private Vector3 Get_ButtonPosition_Wrestler_Control()
    {
        int i = Wres_SelectSlot_No;

        if (curPos_H == CurPos_H.Control_Blue)
        {
            i = SelectCursor[0];
        }
        else
        {
            i = SelectCursor[1] + 4;
        }

        GameObject mark = Obj_Wrestler[i].transform.Find("Mark").gameObject;
        Vector3 pos = Obj_Wrestler[i].transform.localPosition;
        pos += mark.transform.localPosition;
        if (i < 4)
        {
            pos += Obj_CornerLeft.transform.localPosition;
        }
        else
        {
            pos += Obj_CornerRight.transform.localPosition;
        }

        return pos;
    }

    /// <summary>
    /// Maps a slot's side and its running index to a portrait position: wrestlers to FRONT1–4 and
    /// seconds to BACK1–4, LEFT for slots 0–3 and RIGHT for 4–7. An index outside 0–3 matches no
    /// case and returns LEFT_FRONT1.
    /// </summary>
    private WrestlerDraw.POS_TYPE GetWrestlerPosType(int slot_no, bool isSecond, int wrestlerIndex, int secondIndex)
    {
        WrestlerDraw.POS_TYPE pos = WrestlerDraw.POS_TYPE.LEFT_FRONT1;

        if (isSecond)
        {
            if (slot_no < 4)
            {
                switch (secondIndex)
                {
                    case 0: pos = WrestlerDraw.POS_TYPE.LEFT_BACK1; break;
                    case 1: pos = WrestlerDraw.POS_TYPE.LEFT_BACK2; break;
                    case 2: pos = WrestlerDraw.POS_TYPE.LEFT_BACK3; break;
                    case 3: pos = WrestlerDraw.POS_TYPE.LEFT_BACK4; break;
                }
            }
            else
            {
                switch (secondIndex)
                {
                    case 0: pos = WrestlerDraw.POS_TYPE.RIGHT_BACK1; break;
                    case 1: pos = WrestlerDraw.POS_TYPE.RIGHT_BACK2; break;
                    case 2: pos = WrestlerDraw.POS_TYPE.RIGHT_BACK3; break;
                    case 3: pos = WrestlerDraw.POS_TYPE.RIGHT_BACK4; break;
                }
            }
        }
        else
        {
            if (slot_no < 4)
            {
                switch (wrestlerIndex)
                {
                    case 0: pos = WrestlerDraw.POS_TYPE.LEFT_FRONT1; break;
                    case 1: pos = WrestlerDraw.POS_TYPE.LEFT_FRONT2; break;
                    case 2: pos = WrestlerDraw.POS_TYPE.LEFT_FRONT3; break;
                    case 3: pos = WrestlerDraw.POS_TYPE.LEFT_FRONT4; break;
                }
            }
            else
            {
                switch (wrestlerIndex)
                {
                    case 0: pos = WrestlerDraw.POS_TYPE.RIGHT_FRONT1; break;
                    case 1: pos = WrestlerDraw.POS_TYPE.RIGHT_FRONT2; break;
                    case 2: pos = WrestlerDraw.POS_TYPE.RIGHT_FRONT3; break;
                    case 3: pos = WrestlerDraw.POS_TYPE.RIGHT_FRONT4; break;
                }
            }
        }

        return pos;
    }

    /*
     * スロットエントリ状況と、読み込まれた立ち絵情報を
     * スロットエントリ状況に合わせて消去するように要する。
     */
    private void EntryDifferenceWrestlerEraseRequest()
    {
        int slot_no;
        int frontNum = 0;
        int backNum = 0;

        //比較しやすいようにLoadedWrestlerDataをソートしておく
        LoadedWrestlerData.Sort((a, b) => a.slot_no - b.slot_no);
        WrestlerDrawData loaded_wrestler;
        WrestlerDraw.POS_TYPE pos;
        for (int i = 0; i < LoadedWrestlerData.Count; i++)
        {
            slot_no = LoadedWrestlerData[i].slot_no;
            loaded_wrestler = LoadedWrestlerData[i];
            if (slot_no == 4)
            {
                frontNum = 0;
                backNum = 0;
            }

            pos = GetWrestlerPosType(slot_no, GlobalParam.Select_WrestlerData[slot_no].isSecond, frontNum, backNum);

            if (GlobalParam.Select_WrestlerData[slot_no].isSecond)
            {
                backNum++;
            }
            else
            {
                frontNum++;
            }

            if (loaded_wrestler.wrestlerID != GlobalParam.Select_WrestlerData[slot_no].wrestlerID
                || loaded_wrestler.costumeIdx != GlobalParam.Select_WrestlerData[slot_no].costume_no
                || loaded_wrestler.posType != pos)
            {
                // 立ち絵消去リクエスト
                script_WrestlerDraw.Draw_Wrestler(slot_no, false);
                if (!EraseWrestlerRequest.Contains(slot_no))
                {
                    EraseWrestlerRequest.Add(slot_no);
                }
            }
        }

        frontNum = 0;
        backNum = 0;

        for (int i = 0; i < 8; i++)
        {
            slot_no = i;

            loaded_wrestler = LoadedWrestlerData.Find(x => x.slot_no == slot_no);

            if (slot_no == 4)
            {
                frontNum = 0;
                backNum = 0;
            }

            pos = GetWrestlerPosType(slot_no, GlobalParam.Select_WrestlerData[slot_no].isSecond, frontNum, backNum);

            if (GlobalParam.Select_WrestlerData[slot_no].isSecond)
            {
                backNum++;
            }
            else
            {
                frontNum++;
            }

            if (loaded_wrestler != null)
            {
                if (loaded_wrestler.wrestlerID != GlobalParam.Select_WrestlerData[slot_no].wrestlerID
                    || loaded_wrestler.costumeIdx != GlobalParam.Select_WrestlerData[slot_no].costume_no
                    || loaded_wrestler.posType != pos)
                {
                    // 立ち絵削除リクエス
                    script_WrestlerDraw.Draw_Wrestler(slot_no, false);
                    if (!EraseWrestlerRequest.Contains(slot_no))
                    {
                        EraseWrestlerRequest.Add(slot_no);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates five belt objects under the UI camera. Each one that Set_Parameter accepts is placed
    /// in a column starting at (530, 320) and 70 units lower each time; rejected ones stay at the
    /// origin.
    /// </summary>
    private void Set_Belt()
    {
        GameObject canvas = GameObject.Find("UI_Camera");

        // prefab取得
        GameObject belt_prefab = (GameObject)Resources.Load("Interface/Prefab/Prefab_Belt");

        Obj_Belt = new GameObject[5];

        //位置
        Obj_BeltSetting obj_belt_setting;

        Vector3 pos = Vector3.zero;
        pos.x = 530.0f;
        pos.y = 320.0f;

        //ベルトを認識した物から生成
        for (int i = 0; i < 5; i++)
        {
            Obj_Belt[i] = GameObject.Instantiate(belt_prefab);

            Obj_Belt[i].transform.parent = canvas.transform;
            Obj_Belt[i].transform.localScale = Vector3.one;
            Obj_Belt[i].transform.localPosition = Vector3.zero;

            obj_belt_setting = Obj_Belt[i].GetComponent<Obj_BeltSetting>();
            if (!obj_belt_setting.Set_Parameter(i))
            {
                continue;
            }

            obj_belt_setting.Set_Position(pos);

            pos.y -= 70;
        }
    }

    // レスラーが選択されていないスロットの操作方法を無効にする
    private void Check_InvalidControl()
    {
        for (int i = 0; i < GlobalParam.Select_WrestlerData.Length; i++)
        {
            if (GlobalParam.Select_WrestlerData[i].wrestlerID == WrestlerID.Invalid)
            {
                GlobalParam.Select_WrestlerData[i].ctrl_no = MenuPadKind.Invalid;
            }
        }
    }

    /// <summary>
    /// Asks Update to wind down: the loader is stopped once idle, and Update_Stopped is set after
    /// all pending work has drained.
    /// </summary>
    public void StopUpdate()
    {
        Debug.Log("！！！更新終了");
        m_update_stop = true;
        flg_Stop_Coroutine_Flag = true;
    }
}
