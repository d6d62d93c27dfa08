/*
 * Runs the facility management screen as a small state machine polled from Update. In idle it
 * reads mouse and gamepad input and moves a cursor over one row per facility plus a close button,
 * keeping the rows, highlight and description panel in sync. Confirming an enabled button opens a
 * yes/no dialog (confirmDlg). A yes applies the install, expansion or repair, records its cost as
 * an MP event and shows an event dialog (eventDlg); after that every row is rebuilt and the
 * expenses label refreshed. Closing re-enables the management menu and destroys this screen.
 */
using System;

using UnityEngine;

public class FPM_facility_matome : MonoBehaviour
{
    // 設備行の左（修繕）・右（拡張）ボタン
    private enum Side
    {
        left,
        right
    }

    /// <summary>
    /// end is never set here; the screen leaves by destroying itself from UpdateIdle.
    /// </summary>
    private enum eState
    {
        idle,
        confirmDlg,
        eventDlg,
        end
    }

    // ボタンの数
    const int cButtonMax = (int)FP_FacilityData.FP_Facility.MAX+1;
    const float cInitY = 158f;
    const float cOffset = 35f;
    // 閉じるボタンのカーソル位置
    const int cClosePos = (int)FP_FacilityData.FP_Facility.MAX;

    // 初期化はInspectorで行う
    [SerializeField]
    FPM_facility_facilityFrm _facilityPrefab;
    [SerializeField]
    Dialog_Select _confirmPrefab;
    [SerializeField]
    Transform _facilityFrmParent;
    [SerializeField]
    Transform _btnParent;
    [SerializeField]
    UILabel _titleLv;
    [SerializeField]
    UILabel _titleName;
    [SerializeField]
    UILabel _titleState;
    [SerializeField]
    UILabel _titleRepair;
    [SerializeField]
    UILabel _titleExpansion;
    [SerializeField]
    GameObject _cursorObj;
    [SerializeField]
    GameObject _dialogBtn;
    [SerializeField]
    GameObject _dialogBackPrefab;
    [SerializeField]
    FPM_facility_descriptionFrm _descriptionFrm;

    FPM_facility_facilityFrm[] _facilityFrmArray;

    /// <summary>
    /// Holds Side.left (0) or Side.right (1). 1 - value flips it, and the same number goes straight
    /// to SetBtnState.
    /// </summary>
    int _sideToggle = (int)Side.right;

    eState _state = eState.idle;
    int _cursorPos = 0;
    /// <summary>
    /// The last row and side under the mouse, so that hovering only moves the cursor and plays a
    /// sound when the hovered button changes.
    /// </summary>
    int _mouseCursorPos = 0;
    int _mouseCursorToggle = 0;
    bool flg_Active = true;
    /// <summary>
    /// The highest facility-type sponsor discount percentage, found once in Start and passed to
    /// every row refresh.
    /// </summary>
    int _sponsorBonus = 0;

    // 初期化はAwakeで行う
    Ngui_Lib ngui;
    GameObject obj_Dialog = null;
    GameObject obj_Expenses;
    Dialog_Event dialog_Event = null;
    Dialog_Select _dialogConfirm = null;
    Transform _dialogCamera = null;
    GameObject _dialogBack = null;

    void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        _dialogCamera = GameObject.Find("UI_DialogCamera").transform;
        obj_Expenses = GameObject.Find("UI/Data/Expenses_MP");
        // parent設定
        gameObject.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        gameObject.transform.localScale = Vector3.one;

        SetState(eState.idle);
        flg_Active = true;

        // 設備フレームの生成
        _facilityFrmArray = new FPM_facility_facilityFrm[(int)FP_FacilityData.FP_Facility.MAX];
        for (int i = 0; i < _facilityFrmArray.Length; i++)
        {
            _facilityFrmArray[i] = (FPM_facility_facilityFrm)Instantiate(_facilityPrefab, _facilityFrmParent, false);
            // Rows stack downward from cInitY in steps of cOffset: row 0 sits at y 158 and row 2
            // at 158 - 70 = 88.
            _facilityFrmArray[i].transform.localPosition = new Vector3(1f, cInitY + (i * cOffset * -1), 0f);
        }
        
        // The backdrop is created under this object's parent rather than as its child, so
        // destroying this object does not remove it; the close path in UpdateIdle destroys it
        // explicitly.
        _dialogBack = Instantiate(_dialogBackPrefab, transform.parent, false) as GameObject;
        _dialogBack.GetComponent<UIWidget>().depth = 4;
    }

	// Use this for initialization
	void Start ()
    {
        if (SaveData.GetLanguage() == Language.EN)
        {
            _titleExpansion.text = "Expansion";
            _titleLv.text = "Lv";
            _titleName.text = "Facility name";
            _titleRepair.text = "Repair";
            _titleState.text = "Condition";
            Ngui_Lib.setText(_dialogBtn.transform.GetChild(0).gameObject, "Return");// Close
        }
        else
        {
            Ngui_Lib.setText(_dialogBtn.transform.GetChild(0).gameObject, "戻る");// Close
        }

        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        if(progress.regist_sponsor != null)
        {
            // Takes the largest Value among registered sponsors whose bonus is of facility type,
            // skipping sponsors or bonuses that are not found. Bonuses of 10 and 25 give 25, and
            // no match leaves 0.
            for(int i = 0; i < progress.regist_sponsor.Length; i++)
            {
                FP_SponsorData data0 = FP_SponsorDataTable.GetSponsorData(progress.regist_sponsor[i].SponsorID);
                if(data0 == null)
                {
                    continue;
                }

                FP_SponsorBonusData data = FP_SponsorBonusDataTable.GetSponsorBonusData(data0.BonusID);
                if (data == null)
                {
                    continue;
                }

                if(data.Type == FP_SponsorBonusData.eType.facility)
                {
                    if (_sponsorBonus < data.Value)
                    {
                       _sponsorBonus = data.Value;
                    }
                }
            }
        }

        for (int i = 0; i < _facilityFrmArray.Length; i++)
        {
            _facilityFrmArray[i].SetFacility((FP_FacilityData.FP_Facility)i, _sponsorBonus);
        }

        _descriptionFrm.SetFacilityBonus(_sponsorBonus);
        _descriptionFrm.SetFacility(_cursorPos);
        // Initial highlight: only the cursor row lights its current side, and the other rows pass
        // -1 to clear both buttons.
        for (int i = 0; i < _facilityFrmArray.Length; i++)
        {
            if (_cursorPos == i)
            {
                _facilityFrmArray[i].SetBtnState(_sideToggle);
            }
            else
            {
                _facilityFrmArray[i].SetBtnState(-1);
            }
        }

        Ngui_Lib.AddBoxCollider(_dialogBtn);
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, 5);
    }

    /// <summary>
    /// 確認ダイアログ表示
    /// </summary>
    void CreateConfirmationDialog(string text, Transform parent)
    {
        // The dialog is parented under the transform passed in. Switching to confirmDlg hands
        // control to Update, which polls GetConfirmResult each frame.
        Dialog_Select _inst = (Dialog_Select)Instantiate(_confirmPrefab, parent, false);
        _inst.Set_Label(text);
        int lang = (int)SaveData.GetLanguage();
        _inst.Set_ButtonLabel(StringData.Yes[lang], StringData.No[lang]);
        _dialogConfirm = _inst;
        SetState(eState.confirmDlg);
    }

    /// <summary>
    /// 確認結果取得
    /// </summary>
    /// <returns></returns>
    int GetConfirmResult()
    {
        // Returns 0 while no dialog exists or it is still active. Once it has gone inactive,
        // returns 1 for yes and -1 for no.
        int ret = 0;
        if (_dialogConfirm != null && !_dialogConfirm.flg_Active)
        {
            if (_dialogConfirm.GetResult())
            {
                ret = 1;
            }
            else
            {
                ret = -1;
            }
        }
        return ret;
    }

    /// <summary>
    /// 設備情報を更新
    /// </summary>
    void UpdateFacility(FP_FacilityData.FP_Facility facility, bool repair)
    {
        obj_Dialog = (GameObject)Instantiate((GameObject)Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
        dialog_Event = obj_Dialog.GetComponent<Dialog_Event>();
        int lang = (int)SaveData.GetLanguage();

        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData org_data = progress.Get_playerOrganization();

        // 値取得
        string str0 = string.Empty;
        string str1 = string.Empty;
        // Level, event type and cost come from the row's cached values before the facility data is
        // changed below; the rows are rebuilt only after the event dialog closes. level is the
        // current level plus one, so an install sets level 1 and a level 2 facility expands to 3.
        int level = _facilityFrmArray[_cursorPos].GetNowLv() + 1;
        ORG_MENU menu = _facilityFrmArray[_cursorPos].GetEventType(repair);
        str0 = FP_StringData.FP_FacilityName[lang, (int)facility];
        // Only an expansion passes the new level to the event text; install and repair leave it
        // empty.
        if (menu == ORG_MENU.FASILITY_EXP)
        {
            str1 = level.ToString();
        }
        int Cost = _facilityFrmArray[_cursorPos].GetEventCost(menu);

        // 設備の更新
        if (repair)
        {
            // Repair restores durability to cDurableMax; install and expansion both go through
            // SetFacility with the next level.
            FP_FacilityData.RepairFacility(0, facility, FP_FacilityData.cDurableMax);
        }
        else
        {
            FP_FacilityData.SetFacility(0, facility, level);
        }

        // 支出管理に入力
        switch (menu)
        {
            case ORG_MENU.FASILITY_GOOD:    // 設備設置
                progress.AddMpEvent(13, Cost * -1, progress.date.month, false, false);
                break;
            case ORG_MENU.FASILITY_EXP:     // 設備を拡張
                progress.AddMpEvent(14, Cost * -1, progress.date.month, false, false);
                break;
            case ORG_MENU.FASILITY_REPAIR:  // 設備を修理
                progress.AddMpEvent(15, Cost * -1, progress.date.month, false, false);
                break;
            default:
                progress.AddMpEvent(13, Cost * -1, progress.date.month, false, false);
                break;
        }

        // 道場なら維持費を入力する
        if (facility == FP_FacilityData.FP_Facility.dojo)
        {
            // The dojo also records its maintenance cost after any change, with the last argument
            // true, unlike the cost events above.
            progress.AddMpEvent(22, FP_FacilityData.GetDojoMaintenanceCost(0) * -1, progress.date.month, false, true);
        }

        // イベント表示内容を登録
        dialog_Event.RegistEvent(Event_Text.Get_MenuText(menu, str0, str1), Dialog_Event.SE.GOOD, FP_EventBG.FACILITY, false);
    }

    void SetState(eState state)
    {
        _state = state;
    }

    void UpdateIdle()
    {
        // decision means a left mouse click this frame, and it only becomes confirm if the click
        // lands on a button below. A gamepad confirm sets confirm directly.
        bool decision = false;
        bool confirm = false;
        // Cursor and side as they stand at frame start, compared at the end to decide whether the
        // scroll text changes.
        int tmpPos = _cursorPos;
        int tmpToggle = _sideToggle;

        if (Input.GetMouseButtonDown(0))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            decision = true;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            confirm = true;
        }
        else if (Input.GetMouseButtonDown(1) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            // Cancel first jumps the cursor to the close button; a second cancel while it is there
            // closes the screen.
            if (_cursorPos != cClosePos)
            {
                _cursorPos = cClosePos;
            }
            else
            {
                flg_Active = false;
            }
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            _cursorPos--;
            // Up and down wrap across MAX + 1 positions, so up from row 0 lands on the close
            // button and down from it returns to row 0.
            if (_cursorPos < 0)
            {
                _cursorPos = cClosePos;
            }
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            _cursorPos++;
            if (_cursorPos > cClosePos)
            {
                _cursorPos = 0;
            }
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Left and right both just flip the side, since there are only two.
            _sideToggle = 1 - _sideToggle;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            _sideToggle = 1 - _sideToggle;
        }

        bool left;
        bool right;
        for (int i = 0; i < _facilityFrmArray.Length; i++)
        {
            left = _facilityFrmArray[i].IsHitObj(true);
            right = _facilityFrmArray[i].IsHitObj(false);
            // MouseCursor
            if (left)
            {
                // Acts when the hover moves to a new button or the button is clicked. The cursor
                // follows the mouse, a hover plays the cursor sound, and a click becomes confirm.
                // continue skips this row's right-side check once the left side has matched.
                if (_mouseCursorPos != i || _mouseCursorToggle != (int)Side.left || decision)
                {
                    _mouseCursorPos = i;
                    _cursorPos = i;
                    _mouseCursorToggle = (int)Side.left;
                    _sideToggle = (int)Side.left;
                    if (!decision) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); }
                    else { confirm = true; }
                    continue;
                }
            }
            if (right)
            {
                if (_mouseCursorPos != i || _mouseCursorToggle != (int)Side.right || decision)
                {
                    _mouseCursorPos = i;
                    _cursorPos = i;
                    _mouseCursorToggle = (int)Side.right;
                    _sideToggle = (int)Side.right;
                    if (!decision) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); }
                    else { confirm = true; }
                }
            }
        }
        if (Menu_MouseInput.Check_HitObject())
        {
            GameObject hitObject = Menu_MouseInput.GetHiTObject();
            // ダイアログ
            if (hitObject == _dialogBtn)
            {
                // The close button follows the same hover-or-click rule as the row buttons.
                if (_mouseCursorPos != cClosePos || decision)
                {
                    _mouseCursorPos = cClosePos;
                    _cursorPos = cClosePos;
                    if (!decision) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); }
                    else { confirm = true; }
                }
            }
        }

        if (_cursorPos == cClosePos)
        {
            ngui.changeTexture(_dialogBtn, "dialog_button_02");
            _cursorObj.SetActive(false);
        }
        else
        {
            ngui.changeTexture(_dialogBtn, "dialog_button_01");
            _cursorObj.SetActive(true);
            // The cursor marker sits three units lower than its row: for row 1 it is at 155 - 35 =
            // 120 against the row's 123.
            _cursorObj.transform.localPosition = new Vector3(-178f, 155f + (_cursorPos * cOffset * -1), 0f);
        }
        for (int i = 0; i < _facilityFrmArray.Length; i++)
        {
            if (_cursorPos == i)
            {
                _facilityFrmArray[i].SetBtnState(_sideToggle);
            }
            else
            {
                _facilityFrmArray[i].SetBtnState(-1);
            }
        }
        // 説明更新
        _descriptionFrm.SetFacility(_cursorPos);
        if (confirm)
        {
            // 閉じる
            if (_cursorPos == cClosePos)
            {
                flg_Active = false;
            }
            // 設備設置・設備拡張・設備修理
            else
            {
                // For a disabled side, such as no repair needed, not installed or max level,
                // confirm does nothing.
                if (_facilityFrmArray[_cursorPos].IsEnableConfirm(_sideToggle == (int)Side.left))
                {
                    CreateConfirmationDialog(_facilityFrmArray[_cursorPos].GetConfirmStr(_sideToggle == (int)Side.left), _dialogCamera);
                }
            }
        }

        // ボタン変動時にスクロールテキストを再設定
        int sentenceID = -1;
        // A scroll sentence is picked when the cursor moves onto the close button, moves off it,
        // or the side flips. Leaving close or flipping the side picks 5 or 6 by side. Moving
        // between facility rows without a side change keeps the current text.
        if (_cursorPos != tmpPos && _cursorPos == cClosePos)
        {
            sentenceID = 7;
        }
        else if (_cursorPos != tmpPos && tmpPos == cClosePos)
        {
            sentenceID = 5 + _sideToggle;
        }
        else if (_sideToggle != tmpToggle)
        {
            sentenceID = 5 + _sideToggle;
        }
        if (sentenceID != -1)
        {
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, sentenceID);
        }

        // ダイアログ終了
        if (!flg_Active)
        {
            // Closing re-enables the management menu component, removes the backdrop and destroys
            // this screen; return ends the frame here.
            FP_MainMenu_Manage management = GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>();
            management.enabled = true;

            Destroy(_dialogBack);
            _dialogBack = null;

            Destroy(gameObject);

            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, 0);
            return;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        switch (_state)
        {
            case eState.idle:
                UpdateIdle();
                break;
            case eState.confirmDlg:
                // The state stays confirmDlg while the result is 0. Either answer destroys the
                // dialog, and a yes applies the change using the cursor row and side, which idle
                // could not move while the dialog was up.
                int result = GetConfirmResult();
                if (result != 0)
                {
                    if (result == 1)
                    {
                        // 更新
                        UpdateFacility((FP_FacilityData.FP_Facility)_cursorPos, _sideToggle == (int)Side.left);
                        SetState(eState.eventDlg);
                    }
                    else
                    {
                        // 更新しない
                        SetState(eState.idle);
                    }

                    Destroy(_dialogConfirm.gameObject);
                    _dialogConfirm = null;
                }
                break;
            case eState.eventDlg:
                if (dialog_Event != null)
                {
                    // イベント終了まち
                    if (dialog_Event.flg_Active)
                    {
                        return;
                    }
                    // イベント終了
                    dialog_Event = null;
                    Destroy(obj_Dialog);
                    // 設備更新
                    for (int i = 0; i < _facilityFrmArray.Length; i++)
                    {
                        // All rows are rebuilt because the changed facility's level, state and
                        // costs now differ. The expenses label then shows the negated
                        // GetSubMpEventSum for the current month.
                        _facilityFrmArray[i].SetFacility((FP_FacilityData.FP_Facility)i, _sponsorBonus);
                    }
                    FP_ProgressData progress = FP_ProgressData.GetCurrent();
                    Ngui_Lib.setText(obj_Expenses, FP_StringData.GetMoneyString(-progress.GetSubMpEventSum(progress.date.month)));

                    SetState(eState.idle);
                }
                break;
        }
    }
}

//==============================================================================
// End of file.
//==============================================================================
