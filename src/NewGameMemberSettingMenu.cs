/*
 * Runs a new game's member setting screen for one organization. Open counts the organization's
 * eligible wrestlers, fills the Info totals from a shared WrestlerID-to-entry dictionary, enlarges
 * the dialog camera and starts a fade-in. Update then steps through PROC states, polling the
 * command menu, team select and wrestler list dialogs by their GetState values and moving between
 * them. Exit either fades out, restores the camera and shows FP_NewGameSetting again, or shows a
 * message dialog and returns to the command menu when the group member count breaks this
 * organization's rule. Awake sets the localized labels, and Start finds the number labels and
 * dialogs, then hides the object until Open.
 */
using System.Collections.Generic;
using UnityEngine;

//準備するやつら
public class SortData_OrgData
{
    /// <summary>
    /// Pairs an organization ID with its FP_OrgData.
    /// </summary>
    public int orgID;
    public FP_OrgData orgData;
    public SortData_OrgData(int id, FP_OrgData od)
    {
        orgID = id;
        orgData = od;
    }
}

/// <summary>
/// Pairs a sort order value with a wrestler's data.
/// </summary>
class SortData_WrestlerSortOrder
{
    public int sortOrder;
    public FP_WrestlerData data;
    public SortData_WrestlerSortOrder(int order, FP_WrestlerData wd)
    {
        sortOrder = order;
        data = wd;
    }
}



public class FP_NewGameMemberSettingMenu : MonoBehaviour
{
    /// <summary>
    /// Organization passed to the latest Open, held in a static field.
    /// </summary>
    public static FP_OrgData m_SelectOrgData = null;

    //旧
    public static int m_SelectOrganization = 2;     //団体
    public static int m_SelectGroup = 0;            //グループ
    public static int m_SelectCommand = 0;          //使用したコマンド

    /// <summary>
    /// Entry status per wrestler as read by UpdateInfo: 1 is a group member, 2 is a free contract,
    /// and any other value counts as not entered. Open replaces it with the caller's dictionary, so
    /// both sides share the same object.
    /// </summary>
    public static System.Collections.Generic.Dictionary<WrestlerID, int> m_FPM_wrestler = null;

    //Infoの更新
    public static bool m_isUpdateInfo = false;
    /// <summary>
    /// m_TotalNum is set by Open; m_GroupNum and m_FreeNum are recounted by UpdateInfo, which
    /// Update calls every frame while m_isUpdateInfo is true.
    /// </summary>
    public static int m_TotalNum = 0;
    public static int m_GroupNum = 0;
    public static int m_FreeNum = 0;
    /// <summary>
    /// Names of the Info children; their order matches the breakdown table's columns and the
    /// m_NumLavel indices written by UpdateInfo.
    /// </summary>
    private static string[] label_name = new string[] { "Total", "Group", "Free", "NotEntry" };
    /// <summary>
    /// WrestlerList children whose text comes from the check label table, in the same column order.
    /// </summary>
    private static string[] CheckLabel_name = new string[]{   "GroupCheckLabel",
                                                              "FreeCheckLabel",
                                                              "WrestlerListNameLabel" };

    //フラグ
    private bool m_SelectOrgIsPlayer;
    /// <summary>
    /// Both flags are set by Open and pick the Exit rule in Update and the message in
    /// Init_Dialog_Confirm.
    /// </summary>
    private bool m_SelectOrgIsChanged;

    //各メニューのオブジェクト
    public GameObject Obj_GroupList;
    public GameObject Obj_CommandList;
    public GameObject Obj_WrestlerList;
    public GameObject Obj_Dialog_Confirm;
    private GameObject Obj_Base_Plane;
    private UILabel[] m_NumLavel;

    //現在の状態
    enum PROC
    {
        FADE_IN,
        FADE_OUT,
        GROUP_SELECT,
        Menu,
        CONFIRM_DIALOG,
        WRESTLER_SELECT,
        IDLE
    }

    /// <summary>
    /// Window alpha from 0 to 1; it starts at 0, so Start makes the window fully transparent before
    /// the first fade-in.
    /// </summary>
    private float Plane_alpha;

    //用意する
    private FP_Dialog_NewGameTeamSelect dialog_teamselect;
    private Dialog_FPM_CmdSelect dialog_cmdselect;
    private Dialog_FPM_WrestlerList dialog_wrestlerlist;
    private Dialog_OK dialog_confirm;

    //状態
    private PROC m_proc = PROC.IDLE;



    public static FP_NewGameMemberSettingMenu inst;


    /* Scene起動時最初に実行され初期化 */
    void Awake()
    {
        inst = this;
        // Language index, used as the first index into every localized string table.
        int cur_Lan = (int)SaveData.GetLanguage();


        //辞書型宣言
        if (m_FPM_wrestler == null)
        {
            // Created only when no dictionary exists yet, so one kept from an earlier Open stays.
            m_FPM_wrestler = new Dictionary<WrestlerID, int>();
        }


        // ---------------------------------------------------------

        Obj_Base_Plane = transform.Find("Window").gameObject;
        GameObject Obj_Buf;

        Obj_Buf = Obj_Base_Plane.transform.Find("CautionText").gameObject;
        Obj_Buf.SetActive(false);


        //各ウィンドウに表示する文字の決定
        for (int a = 0; a < label_name.Length; a++)
        {
            Obj_Buf = Obj_Base_Plane.transform.Find("Info/" + label_name[a]).gameObject;
            Ngui_Lib.setText(Obj_Buf, FP_StringData.FP_MenberSettingMenu_BreakdownList[cur_Lan, a]);

        }

        //TeamName
        Obj_Buf = Obj_Base_Plane.transform.Find("GroupList/TeamNameLabel").gameObject;
        Ngui_Lib.setText(Obj_Buf, FP_StringData.FP_MenberSettingMenu_TeamNameLabel[cur_Lan]);


        for (int a = 0; a < CheckLabel_name.Length; a++)
        {
            Obj_Buf = Obj_Base_Plane.transform.Find("WrestlerList/" + CheckLabel_name[a]).gameObject;
            Ngui_Lib.setText(Obj_Buf, FP_StringData.FP_MenberSettingMenu_CheckLabel[cur_Lan, a]);
        }
    }

    // Use this for initialization
    void Start()
    {
        //ラベルの代入部分
        m_NumLavel = new UILabel[label_name.Length];
        for (int a = 0; a < label_name.Length; a++)
        {
            string addStr = "Window/Info/" + label_name[a] + "/Num";
            // Finds each Info child's Num label; UpdateInfo writes to these, so Start must have
            // run before Open.
            m_NumLavel[a] = transform.Find(addStr).GetComponent<UILabel>();
        }

        //　用意するに使うコンポーネントの代入部分
        dialog_teamselect = Obj_GroupList.GetComponent<FP_Dialog_NewGameTeamSelect>();
        dialog_cmdselect = Obj_CommandList.GetComponent<Dialog_FPM_CmdSelect>();
        dialog_wrestlerlist = Obj_WrestlerList.GetComponent<Dialog_FPM_WrestlerList>();

        //プレーンウィンドウ透明化
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        m_proc = PROC.IDLE;

        // Stays inactive until Open, and Update does not run while the object is inactive.
        gameObject.SetActive(false);
    }
    /* 初期化終了 */

    /* 他スクリプトの使用メソッド --------------------------------------------------------*/

    /// <summary>
    /// 団体IDから参加中のレスラー人数をカウントする（旧からの変更あり）
    /// </summary>
    /// <param name="org_id">団体ID</param>
    /// <returns>参加中のレスラー人数</returns>
    private int GetOrganizationWrestlerNum(int org_id)
    {
        // Adds up two groups: preset wrestlers with IDs of 6000 or more whose preset group belongs
        // to the matching preset organization, and wrestlers in the save's display order whose
        // group belongs to org_id.
        int count = 0;      //人数のカウント用
        SaveData sv = SaveData.inst;
        var pp = PresetWrestlerDataMan.inst;

        //プリセットリングネームの人数カウント
        var presetWrestlers = pp.presetWrestlerList;
        // Preset organizations are matched after an offset by the saved organization count: with 5
        // saved organizations org_sv_num is 1005, so org_id 1007 matches presetOrgID 1002 (1007 -
        // 1005 = 1002 - 1000).
        int org_sv_num = sv.organizationList.Count + 1000;
        for (int ignore = 0; ignore < presetWrestlers.Count; ++ignore)
        {
            if ((int)presetWrestlers[ignore].id >= 6000)
            {
                PresetGroupInfo presetGroupInfo = GroupDataManager.inst.GetPresetGroupInfo_FP((int)presetWrestlers[ignore].presetGroupID);

                if (org_id - org_sv_num == (int)presetGroupInfo.presetOrgID - 1000)
                {
                    count += 1;
                }
            }
        }

        //ソートされたプレイヤーレスラーリストから人数を取得する
        for (int i = 0; i < sv.wrestlerDispOrder.Count; ++i)
        {
            WrestlerID wid = sv.wrestlerDispOrder[i];
            WrestlerParam param = DataBase.GetWrestlerParam(wid);
            int groupId = param.groupID;
            
            // IDs below 10000 must pass the selectable and DLC checks and take their group from
            // the save's preset assignment; higher IDs keep the group from their parameters.
            if ((int)wid < 10000)
            {
                if (!pp.isSelectableWrestler(wid)) continue;
                if (!DataBase.CheckValidation_DLCPresetWrestler(wid)) continue;
                //プリセットのグループを取得
                groupId = sv.GetPresetWrestlerGroupID(wid);
            }

            //選択された団体のみを取得する
            for (int org = 0; org < sv.groupList.Count; ++org)
            {
                if (org_id != sv.groupList[org].organizationID) continue;
                {
                    // The group ID is compared with the group's index in groupList, and break
                    // counts each wrestler at most once.
                    if (org == groupId)
                    {
                        count += 1;
                        break;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 情報の更新
    /// </summary>
    private void UpdateInfo()
    {
        // Recounts group and free entries, then writes all four totals; the not entered figure is
        // derived, so a total of 20 with 6 group and 3 free shows 11.
        int count_g = 0, count_f = 0;

        /*       辞書型から人数と団体を取得      */
        foreach (var dic in m_FPM_wrestler)
        {
            //0:参加なし 1:団体所属 2:フリー契約
            switch (dic.Value)
            {
                case 1:
                    count_g += 1;
                    break;
                case 2:
                    count_f += 1;
                    break;
                default:
                    break;
            }
        }
        m_GroupNum = count_g;
        m_FreeNum = count_f;

        //InfoWindowの情報次新
        m_NumLavel[0].text = m_TotalNum.ToString();
        m_NumLavel[1].text = m_GroupNum.ToString();
        m_NumLavel[2].text = m_FreeNum.ToString();
        m_NumLavel[3].text = (m_TotalNum - m_GroupNum - m_FreeNum).ToString();
    }

    /// <summary>
    /// Windowの透過をアニメーションする
    /// </summary>
    /// <param name="flg">他処理と兼ねる用に最後のbool文フラグ処理</param>
    /// <returns>変化完了かだけを返してくれるぞ！</returns>
    private bool Update_AlphaAnim(bool flg)
    {
        // With flg false it fades in linearly at 10 per second, reaching 1 in about 0.1 s. With
        // flg true it multiplies by 0.8 per frame, so from 1 it drops below 0.02 after 18 frames
        // (0.8^18 ≈ 0.018) and snaps to 0. Returns true on the frame the end is reached.
        bool is_end_anim = false;


        //ウィンドウ透明から
        if (!flg)
        {
            //ほどほどで
            Plane_alpha += Time.deltaTime * 10;

            //透明度が一定まで溜まったら終了させる
            if (Plane_alpha > 1.0f)
            {
                is_end_anim = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            //ほどほどで
            Plane_alpha *= 0.8f;

            //透明度が一定まで溜まったら終了させる
            if (Plane_alpha < 0.02f)
            {
                is_end_anim = true;
                Plane_alpha = 0.0f;
            }
        }

        //オブジェクトの透明度を変更させる
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return is_end_anim;
    }
    /* ここまで他スクリプトの使用メソッド --------------------------------------------------------*/






    /// <summary>
    /// FP メンバー選択画面を開始する
    /// ここからメニューを飛ばすのは禁止
    /// </summary>
    /// <param name="org">団体のデータ</param>
    /// <param name="wres">レスラー情報Dictionily</param>
    public void Open(FP_OrgData org, Dictionary<WrestlerID, int> wres, bool is_player, bool is_changed)
    {
        //データ
        m_SelectOrgData = org;
        // This ID is used for counting and for the wrestler list buttons.
        m_SelectOrganization = org.m_OrgID;

        m_SelectOrgIsPlayer = is_player;
        m_SelectOrgIsChanged = is_changed;

        // Keeps the caller's dictionary itself, so entries changed through it show up in
        // UpdateInfo.
        m_FPM_wrestler = wres;

        //団体名
        UILabel maxNumLabel = transform.Find("Window/GroupList/Button_Label/Label").GetComponent<UILabel>();
        // Shows the second element of the organization's name array. The total below must be
        // counted before UpdateInfo derives the not entered figure from it.
        maxNumLabel.text = m_SelectOrgData.name[1];


        //人数カウント
        m_TotalNum = GetOrganizationWrestlerNum(m_SelectOrganization);

        //更新
        UpdateInfo();
        dialog_wrestlerlist.ButtonOrganizationInit(m_SelectOrganization);

        //入る前にカメラをマニュアルと揃えておく
        //多分起動前に先にやっておかないと、オブジェクトの表示位置がおかしくなるかも！
        GameObject confirm = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
        Camera cam = confirm.GetComponent<Camera>();
        // Sets the dialog camera's orthographic size to 3 while this screen is open; FADE_OUT puts
        // it back to 1.
        cam.orthographicSize = 3.0f;

        // Activating the object lets Update run, starting with the fade-in.
        m_proc = PROC.FADE_IN;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 他スクリプト用の判定ですーー
    /// </summary>
    /// <returns>状態を0か－１で帰す</returns>
    public int GetState()
    {
        // Idle is reached only after the fade-out ends, so any other value means the screen is
        // still in use.
        if (m_proc == PROC.IDLE) return -1;
        return 0;
    }

    /// <summary>
    /// 他スクリプト用２です
    /// </summary>
    /// <returns></returns>
    public bool IsActive()
    {
        if (m_proc == PROC.IDLE) return false;
        return true;
    }


    #region Dialog_Confirmの設置と削除
    /// <summary>
    /// Dialog_Confirmを呼び出す（他処理と兼ねる用に呼び出しをそれぞれ明示化）
    /// </summary>
    private void Init_Dialog_Confirm()
    {
        int cur_Lan = (int)SaveData.GetLanguage();
        GameObject confirm = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");

        // A new dialog is instantiated under the dialog camera each time and destroyed by
        // Delete_Dialog_Confirm.
        GameObject confirm_dialog = (GameObject)Instantiate(Obj_Dialog_Confirm, confirm.transform);
        dialog_confirm = confirm_dialog.GetComponent<Dialog_OK>();

        string sentence;
        // The message follows the Exit rule that failed: column 4 for a player with the large
        // command setting, 2 for other players, and 3 for non-player organizations.
        if (m_SelectOrgIsPlayer)
        {
            if (FP_NewGameSetting.inst.PlayerLargeCommand == true)
            {
                sentence = FP_StringData.FP_WrestlerSettingWindow[cur_Lan, 4];
            }
            else
            {
                sentence = FP_StringData.FP_WrestlerSettingWindow[cur_Lan, 2];
            }
        }
        else
        {
            sentence = FP_StringData.FP_WrestlerSettingWindow[cur_Lan, 3];
        }

        dialog_confirm.Set_Label(sentence);
        dialog_confirm.Set_ButtonLabel(StringData.ReturnButton[cur_Lan]);
        confirm_dialog.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Dialog_Confirmの処理が終了したかを返す（他処理と兼ねる用に呼び出しをそれぞれ明示化）
    /// </summary>
    /// <returns></returns>
    private bool IsEnd_Dialog_Confirm()
    {
        // The dialog counts as finished once its own flg_Active is cleared.
        return !dialog_confirm.flg_Active;
    }
    
    /// <summary>
    /// Dialog_Confirmを削除する（他処理と兼ねる用に呼び出しをそれぞれ明示化）
    /// </summary>
    private void Delete_Dialog_Confirm()
    {
        Destroy(dialog_confirm.gameObject);
        dialog_confirm = null;
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
        bool confirm_flg = false;       //trueでEXIT時にConfirm画面を表示


        #region レスラー選択を予定
        // While this static flag is set, the totals are recounted every frame.
        if (m_isUpdateInfo)
        {
            UpdateInfo();
        }

        switch (m_proc)
        {
            case PROC.Menu:
                switch (dialog_cmdselect.GetState())
                {
                    case Dialog_FPM_CmdSelect.MenuItem.Invalid:

                        break;

                    case Dialog_FPM_CmdSelect.MenuItem.Exit:
                        // A player organization with the large command setting needs at least 6
                        // group members and other player organizations need exactly 6. For a
                        // non-player organization, fewer than 4 blocks exit only if it was
                        // changed.
                        if (m_SelectOrgIsPlayer)
                        {
                            if (FP_NewGameSetting.inst.PlayerLargeCommand == true)
                            {
                                if (m_GroupNum < 6) confirm_flg = true;
                            }
                            else
                            {
                                if (m_GroupNum != 6) confirm_flg = true;
                            }
                        }
                        else
                        {
                            if (m_SelectOrgIsChanged && m_GroupNum < 4) confirm_flg = true;

                        }

                        if (confirm_flg)
                        {
                            Init_Dialog_Confirm();  
                            m_proc = PROC.CONFIRM_DIALOG;
                        }
                        else
                        {   
                            m_proc = PROC.FADE_OUT;
                        }
                        break;

                    case Dialog_FPM_CmdSelect.MenuItem.ManualSelect:
                        dialog_teamselect.SetState(0);
                        m_proc = PROC.GROUP_SELECT;
                        break;

                    case Dialog_FPM_CmdSelect.MenuItem.RandomEntry:
                    case Dialog_FPM_CmdSelect.MenuItem.RandomEntry_Free:
                    case Dialog_FPM_CmdSelect.MenuItem.ResetEntry:
                    case Dialog_FPM_CmdSelect.MenuItem.ResetEntry_Free:

                        // Passes the menu item's integer value minus one as the command number,
                        // then resumes the command menu without leaving Menu.
                        dialog_wrestlerlist.WrestlerSettingCommand((int)dialog_cmdselect.GetState() - 1, m_SelectOrgIsPlayer);
                        //復帰も移動
                        dialog_cmdselect.Resume();

                        break;
                }

                break;
            case PROC.CONFIRM_DIALOG:
                // Closing the message returns to the command menu, so exit is refused until the
                // group count meets the rule.
                if (IsEnd_Dialog_Confirm())
                {
                    Delete_Dialog_Confirm();
                    dialog_cmdselect.Resume();
                    m_proc = PROC.Menu;
                }
                break;

            case PROC.GROUP_SELECT:
                switch (dialog_teamselect.GetState())
                {
                    // -1 goes back to the command menu, and 1 moves on to the wrestler list and
                    // changes the guide text ID.
                    case -1:
                        dialog_cmdselect.Open();
                        m_proc = PROC.Menu;
                        break;
                    case 0:
                        break;
                    case 1:		//Group select end
                        dialog_wrestlerlist.SetState(0);
                        m_proc = PROC.WRESTLER_SELECT;
                        Guide.inst.ChangeID(305);
                        break;
                }
                break;

            case PROC.WRESTLER_SELECT:
                switch (dialog_wrestlerlist.GetState())
                {
                    // -1 goes back to group selection with the team dialog set to state 1.
                    case -1:
                        dialog_teamselect.SetState(1);
                        m_proc = PROC.GROUP_SELECT;
                        Guide.inst.ChangeID(1);
                        break;
                    case 0:
                        break;
                }
                break;

            case PROC.FADE_IN:
                // The command menu opens only once the window is fully visible.
                if (Update_AlphaAnim(false))
                {
                    dialog_cmdselect.Open();
                    m_proc = PROC.Menu;
                }
                break;

            case PROC.FADE_OUT:
                // When the fade ends, restores the camera size, hides this object, shows the new
                // game setting screen again and becomes idle.
                if (Update_AlphaAnim(true))
                {
                    //一度戻しとかないとマニュアルの画面表示可笑しくなる
                    GameObject confirm = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
                    Camera cam = confirm.GetComponent<Camera>();
                    cam.orthographicSize = 1.0f;

                    gameObject.SetActive(false);
                    FP_NewGameSetting.inst.Show(true);
                    m_proc = PROC.IDLE;
                }
                break;

            case PROC.IDLE:
                break;

        }
        #endregion
    }

}
