/*
 * Drives a seven-entry talent-management submenu as a per-frame state machine, where `Update`
 * dispatches on `seq` to the handler for whichever dialog is currently open. Each dialog handler
 * polls its dialog's `flg_Active` and acts only once the dialog has finished, then either opens
 * the next step or returns `seq` to `Menu`. The chosen wrestler's id, source organization and
 * group, and the picked offer or salary tier are kept in fields between steps. The two multi-step
 * flows (offering a contract and treating or dismissing a wrestler) also use `eventSeq` to track
 * which step is awaiting an answer. `Init` must run before the menu takes input, because it builds
 * the button array that every cursor and input method indexes.
 */
using System;
using UnityEngine;

public class FP_MainMenu_Talent : MonoBehaviour
{
    /// <summary>
    /// Static handle set in `Awake`, so the last instance woken is the one other code reaches.
    /// </summary>
    public static FP_MainMenu_Talent inst;

    /// <summary>
    /// Top-level state read by `Update`. It stays `None` after `Awake`, which makes `Update` do
    /// nothing but refresh money until `Init` switches it to `Menu`.
    /// </summary>
    private Seq seq;

    /// <summary>
    /// Holds one button per `MenuItem` value, indexed by the enum's integer value. It stays null
    /// until `InitMenuButtons` runs.
    /// </summary>
    private GameObject[] Obj_Button = null;

    /// <summary>
    /// The OK dialog currently being polled, or null. It is shared by the warning path
    /// (`Seq.Dialog_OK`) and the "salary cannot change" notice in the dismiss flow (`eventSeq` 4).
    /// </summary>
    private Dialog_OK dialogOK = null;

    /// <summary>
    /// Highlighted menu entry. Cursor movement and `SetCursor` steer it away from any entry that is
    /// disabled in the current progress state.
    /// </summary>
    private MenuItem Active_Cursor = MenuItem.Scout;

    private GameObject Obj_wrestler_simple_info;

    private Dialog_WrestlerInfoSimple wrestler_simple_info;

    /// <summary>
    /// Together with `org_id` and `group_id`, this is the wrestler-list position returned by the
    /// selection dialog. It is reset to -1/Invalid before the list's first open and kept
    /// afterwards, so reopening the list from a later step starts on the last page viewed.
    /// </summary>
    private WrestlerID wrestler_id;

    private int org_id;

    private int group_id;

    /// <summary>
    /// Fee for opening a contract negotiation, set in `Set_EventSelect_OfferContract_1`. It also
    /// seeds every amount that `Get_BulletinMP` returns, so that method is meaningful only after
    /// step 1 has run.
    /// </summary>
    private int negotiation_mp;

    /// <summary>
    /// Zero-based index of the tier picked in a three-way choice: the offer amount in the contract
    /// flow, or the salary option in the dismiss flow.
    /// </summary>
    private int select_mp_type;

    /// <summary>
    /// The three salary options built by `Set_EventSelect_Dismiss_2` and read back when the salary
    /// choice is confirmed.
    /// </summary>
    private int[] salary_list;

    /// <summary>
    /// Sub-step inside `Event_OfferContract` or `Event_Dismiss`, telling the check methods which
    /// dialog's answer they are waiting for.
    /// </summary>
    private int eventSeq;

    private void Awake()
    {
        FP_MainMenu_Talent.inst = this;
        // Parks the state machine so nothing reacts to input before `Init` has built the buttons.
        this.seq = FP_MainMenu_Talent.Seq.None;
    }

    public void Init()
    {
        // Buttons must exist before the cursor is set, because the cursor and input methods index
        // `Obj_Button` directly.
        this.InitMenuButtons();
        this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Scout;
        this.seq = FP_MainMenu_Talent.Seq.Menu;
        FP_MainMenu.inst.SetGuidID(1);
    }

    public void Show(bool sw)
    {
        // Hiding only deactivates the GameObject. Cursor and sequence fields keep their values for
        // the next `Show(true)`.
        base.gameObject.SetActive(sw);
        if (sw)
        {
            FP_MainMenu.inst.Set_Title(FP_MainMenu.MenuTitleTex.Talent);
            FP_MainMenu.inst.ChangeBG(FP_EventBG.RECEPTION);
            // Refreshes the disabled states, since the vacation state or the contract-offer flag
            // may have changed while the menu was hidden.
            this.UpdateButton();
        }
    }

    private void InitMenuButtons()
    {
        int lang = (int)SaveData.GetLanguage();
        // Seven buttons, one per `MenuItem` from `Scout` to `Return`. The loop index doubles as
        // the column into the `MainMenu_Talent` label table.
        this.Obj_Button = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject gameObject = this.Obj_Button[i] = UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_MenuButton, base.gameObject.transform);
            gameObject.transform.localScale = Vector3.one;
            // Stacks buttons downward 40 units apart from y=180. For example, `i`=6 (`Return`)
            // lands at y=-60.
            gameObject.transform.localPosition = new Vector3(-390f, 180f - 40f * (float)i);
            ButtonSelect component = gameObject.GetComponent<ButtonSelect>();
            component.Set_Label(FP_StringData.MainMenu_Talent[lang, i], Menu_SceneManager.MainMenuBtnType.Invalid);
        }
    }

    private void UpdateButton()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        for (FP_MainMenu_Talent.MenuItem menuItem = FP_MainMenu_Talent.MenuItem.Scout; menuItem < FP_MainMenu_Talent.MenuItem.Num; menuItem++)
        {
            GameObject gameObject = this.Obj_Button[(int)menuItem];
            ButtonSelect component = gameObject.GetComponent<ButtonSelect>();
            // Disabling is checked before highlighting, so a disabled entry never shows as
            // selected even if `Active_Cursor` points at it. Training expedition is disabled while
            // any vacation is active, and contract offers are disabled once the offer flag is set.
            if (current.vacation != FP_VacationType.None && menuItem == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
            {
                component.Set_Active(ButtonSelect.State.Disabled);
            }
            else if (current.CheckFlag(FP_ProgressFlag.WrestlerOfferContract) && menuItem == FP_MainMenu_Talent.MenuItem.OfferContract)
            {
                component.Set_Active(ButtonSelect.State.Disabled);
            }
            else if (menuItem == this.Active_Cursor)
            {
                component.Set_Active(ButtonSelect.State.On);
            }
            else
            {
                component.Set_Active(ButtonSelect.State.Off);
            }
        }
    }

    private void SetCursor(FP_MainMenu_Talent.MenuItem cur)
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        this.Active_Cursor = cur;
        // Same disabled rules as `UpdateButton`. Asking for a disabled entry falls back to `Scout`
        // instead of leaving the cursor on it.
        if (current.vacation != FP_VacationType.None && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
        {
            this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Scout;
        }
        if (current.CheckFlag(FP_ProgressFlag.WrestlerOfferContract) && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.OfferContract)
        {
            this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Scout;
        }
        // Only the training-expedition help text takes a parameter (the formatted training cost).
        // The others get an empty string.
        string param1 = string.Empty;
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
        {
            param1 = FP_StringData.GetMoneyString(Dialog_OrgWarriorTraining.TRAINING_MP, true);
        }
        // The cursor's integer value selects the help line, so the help text follows the enum
        // order.
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, (int)this.Active_Cursor, param1);
        this.UpdateButton();
    }

    private void Keybord_Input()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            this.Input_Confirm();
            return;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            this.Input_Cancel();
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Each disabled check skips just one slot. That is enough because the two entries that
            // can be disabled (1 and 4) are never adjacent. For example, moving up from `Stable`
            // (2) while the offer flag is set steps to 1, skips to 0, and lands on `Scout`.
            this.Active_Cursor--;
            if (current.vacation != FP_VacationType.None && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
            {
                this.Active_Cursor--;
            }
            if (current.CheckFlag(FP_ProgressFlag.WrestlerOfferContract) && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.OfferContract)
            {
                this.Active_Cursor--;
            }
            // Moving up from `Scout` yields -1, which wraps to the last entry, `Return`.
            if (this.Active_Cursor < FP_MainMenu_Talent.MenuItem.Scout)
            {
                this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Return;
            }
            this.SetCursor(this.Active_Cursor);
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // For example, moving down from `BrokerContract` (3) during a vacation steps to 4,
            // skips to `Release` (5).
            this.Active_Cursor++;
            if (current.vacation != FP_VacationType.None && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
            {
                this.Active_Cursor++;
            }
            if (current.CheckFlag(FP_ProgressFlag.WrestlerOfferContract) && this.Active_Cursor == FP_MainMenu_Talent.MenuItem.OfferContract)
            {
                this.Active_Cursor++;
            }
            // Moving down from `Return` yields `Num` (7), which wraps to `Scout`.
            if (this.Active_Cursor > FP_MainMenu_Talent.MenuItem.Return)
            {
                this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Scout;
            }
            this.SetCursor(this.Active_Cursor);
        }
    }

    /// <summary>
    /// Returns true only when a right-click or left-click has been handled. A mere hover returns
    /// false, so `User_Input` still lets keyboard or pad input run in the same frame.
    /// </summary>
    private bool Mouse_Input()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        // Right mouse button acts as cancel from anywhere, without any hit test.
        if (Input.GetMouseButtonDown(1))
        {
            this.Input_Cancel();
            return true;
        }
        // Skips the button scan unless the pointer is over some hittable object.
        if (!Menu_MouseInput.Check_HitObject())
        {
            return false;
        }
        for (FP_MainMenu_Talent.MenuItem menuItem = FP_MainMenu_Talent.MenuItem.Scout; menuItem < FP_MainMenu_Talent.MenuItem.Num; menuItem++)
        {
            GameObject gameObject = this.Obj_Button[(int)menuItem];
            ButtonSelect component = gameObject.GetComponent<ButtonSelect>();
            // A disabled entry is treated as if the pointer missed it, so it can be neither
            // clicked nor hovered into the cursor.
            if (component.IsHitMousePointer() && (current.vacation == FP_VacationType.None || menuItem != FP_MainMenu_Talent.MenuItem.TrainingExpedition) && (!current.CheckFlag(FP_ProgressFlag.WrestlerOfferContract) || menuItem != FP_MainMenu_Talent.MenuItem.OfferContract))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    // Moves the cursor before confirming, because `Input_Confirm` acts on
                    // `Active_Cursor` rather than on the clicked button.
                    if (this.Active_Cursor != menuItem)
                    {
                        this.SetCursor(menuItem);
                    }
                    this.Input_Confirm();
                    return true;
                }
                // Hover changes the cursor only when the mouse actually moved. This keeps a
                // resting pointer from overriding keyboard navigation every frame.
                if (this.Active_Cursor != menuItem && MouseMoveChecker.IsMoved())
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    this.SetCursor(menuItem);
                    break;
                }
                // Stops at the first enabled button under the pointer, so at most one button
                // reacts per frame.
                break;
            }
        }
        return false;
    }

    private void Set_Dialog(FP_MainMenu_Talent.MenuItem cursor)
    {
        switch (cursor)
        {
            case FP_MainMenu_Talent.MenuItem.Scout:
                UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_Scout);
                // Disabling the component stops `Update` here, so this menu stops taking input
                // while the scout screen is up and resumes only once the component is enabled
                // again.
                base.enabled = false;
                break;
            case FP_MainMenu_Talent.MenuItem.BrokerContract:
                this.Set_OrgCooperation();
                break;
            case FP_MainMenu_Talent.MenuItem.OfferContract:
                {
                    int lang = (int)SaveData.GetLanguage();
                    FP_ProgressData current = FP_ProgressData.GetCurrent();
                    int wrestlerNum = current.Get_playerOrganization().GetWrestlerNum();
                    // Refuses to open the list when the roster has reached the limit given by
                    // `GetEnableOrgWrestlerNum(0)`. The warning dialog puts `seq` into `Dialog_OK`
                    // until it is dismissed.
                    if (wrestlerNum >= FP_FacilityData.GetEnableOrgWrestlerNum(0))
                    {
                        this.WakeupDialog_OK(FP_StringData.MainMenu_Talent_Warning_WrestlerNum[lang], true);
                    }
                    else
                    {
                        // A fresh offer starts the wrestler list with no remembered page.
                        this.org_id = -1;
                        this.group_id = -1;
                        this.wrestler_id = WrestlerID.Invalid;
                        this.OpenWrestlerSelect();
                        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 15, string.Empty);
                    }
                    break;
                }
            // `Stable` reaches this method only if called directly, because `Input_Confirm`
            // returns before `Set_Dialog` for that entry.
            case FP_MainMenu_Talent.MenuItem.Stable:
            case FP_MainMenu_Talent.MenuItem.TrainingExpedition:
            case FP_MainMenu_Talent.MenuItem.Release:
                this.org_id = -1;
                this.group_id = -1;
                this.wrestler_id = WrestlerID.Invalid;
                this.OpenWrestlerSelect();
                break;
            case FP_MainMenu_Talent.MenuItem.Return:
                break;
            default:
                break;
        }
    }

    private void Input_Confirm()
    {
        // Confirming on `Return` behaves like a cancel while on `Return`, which leaves the
        // submenu.
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.Return)
        {
            this.Input_Cancel();
            return;
        }
        // Stable management is a separate submenu. This one hides itself and turns the shared menu
        // UI off instead of opening a dialog.
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.Stable)
        {
            FP_MainMenu_Stable.inst.Show(true);
            this.Show(false);
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, 0, string.Empty);
            FP_MainMenu.inst.UI_Active(false);
            return;
        }
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.BrokerContract)
        {
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 16, string.Empty);
        }
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.TrainingExpedition)
        {
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 17, string.Empty);
        }
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.Release)
        {
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 22, string.Empty);
        }
        // The help-text updates above only change the message. Opening the next dialog and
        // switching `seq` happen here.
        this.Set_Dialog(this.Active_Cursor);
    }

    private void Input_Cancel()
    {
        // Cancel works in two steps: from any entry it first jumps the cursor to `Return`, and a
        // second cancel then goes back to the main menu.
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.Return)
        {
            FP_MainMenu.inst.Show(true);
            this.Show(false);
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Main, 3, string.Empty);
            // Resets the cursor so the next visit starts on `Scout`.
            this.Active_Cursor = FP_MainMenu_Talent.MenuItem.Scout;
        }
        else
        {
            this.SetCursor(FP_MainMenu_Talent.MenuItem.Return);
        }
    }

    private void User_Input()
    {
        // Mouse input takes priority. Keyboard or pad input is read only when the mouse did not
        // consume the frame.
        if (this.Mouse_Input())
        {
            return;
        }
        this.Keybord_Input();
    }

    private void OpenWrestlerSimpleInfo()
    {
        // Creates the side panel at most once, since it is reused across steps until
        // `DeleteWrestlerSimpleInfo` clears the reference.
        if (this.wrestler_simple_info == null)
        {
            this.Obj_wrestler_simple_info = (UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Interface/FPM_KYH/prefab/FPM_SBK_Swaku")));
            // Parented under the dialog camera so it shares the dialog layer with the event
            // dialogs it accompanies.
            this.Obj_wrestler_simple_info.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
            this.Obj_wrestler_simple_info.transform.localScale = Vector3.one;
            this.Obj_wrestler_simple_info.transform.localPosition = new Vector3(479f, 30f, 0f);
            this.wrestler_simple_info = this.Obj_wrestler_simple_info.GetComponent<Dialog_WrestlerInfoSimple>();
            this.wrestler_simple_info.SetDispWrestler(this.wrestler_id);
            // Raises every widget's depth by 30 so the panel draws above the event dialogs, which
            // are raised by only 20.
            this.AddWidgetDepth(this.Obj_wrestler_simple_info.transform, 30);
        }
    }

    /// <summary>
    /// Shifts the depth of every `UIWidget` in the subtree by the same offset through the Ngui
    /// helper. This keeps the widgets' order relative to each other and moves the whole group in
    /// front of or behind other layers.
    /// </summary>
    private void AddWidgetDepth(Transform trans, int add)
    {
        Ngui_Lib ngui_Lib = Menu_ResourceManager.Get_Ngui();
        UIWidget[] componentsInChildren = trans.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            ngui_Lib.Change_WidgetDepth(componentsInChildren[i].gameObject, componentsInChildren[i].depth + add);
        }
    }

    private void DeleteWrestlerSimpleInfo()
    {
        // Keyed on the component reference, so calling this again after a delete, or before any
        // panel exists, does nothing.
        if (this.wrestler_simple_info != null)
        {
            UnityEngine.Object.Destroy(this.Obj_wrestler_simple_info);
            this.wrestler_simple_info = null;
        }
    }

    private void WakeupDialog_OK(string text, bool sw = true)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_OKDialog);
        this.dialogOK = gameObject.GetComponent<Dialog_OK>();
        this.dialogOK.Set_Label(text);
        this.dialogOK.Set_FontSize(19);
        // Passing false hides or disables the confirm button, for a notice the player cannot
        // dismiss.
        if (!sw)
        {
            this.dialogOK.Set_DisableButton(true);
        }
        // `Update` now polls `CheckDialog_OKProceed` instead of reading menu input.
        this.seq = FP_MainMenu_Talent.Seq.Dialog_OK;
    }

    private void OpenWrestlerSelect()
    {
        Transform parent = GameObject.Find("UI_DialogCamera").transform;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_WrestlerSelect, parent);
        FP_MainMenu.inst.SetGuidID(5);
        this.seq = FP_MainMenu_Talent.Seq.WrestlerSelect;
        // Contract offers list wrestlers of other organizations, excluding those already recorded
        // in `wrestlerList_FailedToOfferContract`. Every other use lists the player's own roster.
        if (this.Active_Cursor == FP_MainMenu_Talent.MenuItem.OfferContract)
        {
            FP_MainMenu.inst.SetGuidID(5);
            // `org_id`, `group_id` and `wrestler_id` set the page the list opens on. The flags and
            // target change with the cursor, while the rest of the call stays the same.
            Dialog_WrestlerSelect.inst.Init(Dialog_WrestlerSelect.MenuMode.FirePromoter, PadPort.Any, MenuPadKind.COM, WrestlerSelectCommon.PromoterListElm.Others, Dialog_WrestlerSelect.ExcludedWrestler.FailedToOfferContract, this.org_id, this.group_id, this.wrestler_id, false, false, false, false, false);
        }
        else
        {
            FP_MainMenu.inst.SetGuidID(301);
            Dialog_WrestlerSelect.inst.Init(Dialog_WrestlerSelect.MenuMode.FirePromoter, PadPort.Any, MenuPadKind.COM, WrestlerSelectCommon.PromoterListElm.Player, Dialog_WrestlerSelect.ExcludedWrestler.None, this.org_id, this.group_id, this.wrestler_id, false, false, false, false, false);
        }
    }

    private void CheckDialog_OKProceed()
    {
        // Waits until the player has closed the dialog. Then it destroys the dialog and returns to
        // the menu.
        if (this.dialogOK.flg_Active)
        {
            return;
        }
        UnityEngine.Object.Destroy(this.dialogOK.gameObject);
        this.dialogOK = null;
        this.seq = FP_MainMenu_Talent.Seq.Menu;
        FP_MainMenu.inst.SetGuidID(1);
    }

    private void UpdateWrestlerSelect()
    {
        // Does nothing while the list is open. The outcome is read in the first frame after it
        // closes.
        if (Dialog_WrestlerSelect.inst.flg_Active)
        {
            return;
        }
        if (!Dialog_WrestlerSelect.inst.flg_Cancel)
        {
            // Stores the confirmed wrestler and the list page it came from. Later "back" steps
            // reopen the list at that same page.
            Dialog_WrestlerSelect.inst.GetCurrentPage(out this.org_id, out this.group_id, out this.wrestler_id);
            UnityEngine.Object.Destroy(Dialog_WrestlerSelect.inst.gameObject);
            // Branches on the menu entry that opened the list, because the same list serves
            // training, release and contract offers.
            switch (this.Active_Cursor)
            {
                case FP_MainMenu_Talent.MenuItem.TrainingExpedition:
                    this.Set_WarriorTrainig();
                    return;
                case FP_MainMenu_Talent.MenuItem.Release:
                    this.Set_EventSelect_Dismiss_1();
                    this.OpenWrestlerSimpleInfo();
                    return;
                case FP_MainMenu_Talent.MenuItem.OfferContract:
                    this.Set_EventSelect_OfferContract_1();
                    this.OpenWrestlerSimpleInfo();
                    break;
                default:
                    return;
            }
        }
        else
        {
            // On cancel, the list is removed and the menu is restored with its current cursor and
            // help text.
            UnityEngine.Object.Destroy(Dialog_WrestlerSelect.inst.gameObject);
            FP_MainMenu.inst.SetGuidID(1);
            this.SetCursor(this.Active_Cursor);
            this.seq = FP_MainMenu_Talent.Seq.Menu;
        }
    }

    private void Set_EventSelect_OfferContract_1()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_EventSelect);
        Dialog_EventSelect.inst.wrestler_id = this.wrestler_id;
        this.seq = FP_MainMenu_Talent.Seq.Event_OfferContract;
        string text = string.Empty;
        // Negotiation fees in thousands, indexed by the wrestler's average popularity rank. For
        // example, rank index 2 gives 150 × 1000 = 150000.
        int[] negotiationFees = new int[]{
            50,
            100,
            150,
            250,
            400
        };
        FP_WrestlerData fPWrestlerData = current.GetFPWrestlerData(this.wrestler_id);
        this.negotiation_mp = negotiationFees[(int)fPWrestlerData.GetAveragePopularityRank()] * 1000;
        string param = FP_StringData.GetMoneyString(this.negotiation_mp, true);
        text = Event_Text.Get_MenuText(ORG_MENU.SCOUT_SELECT_OK, param, string.Empty);
        int statusLine = -1;
        FP_OrgData fP_OrgData = current.Get_playerOrganization();
        // Uses the middle offer tier (bonus 0) as a neutral estimate for choosing the opening
        // remark.
        int probability = this.Get_Probability(1);
        if (probability >= 50)
        {
            if ((int)fPWrestlerData.GetAveragePopularityRank() >= 3)
            {
                statusLine = 0;
            }
            else if (fPWrestlerData.Get_Saraly() >= 1000000)
            {
                statusLine = 1;
            }
            else
            {
                statusLine = 2;
            }
        }
        else
        {
            int wrestlerOrgID = current.GetWrestlerOrgID(fPWrestlerData.wrestlerID);
            if (wrestlerOrgID >= 0 && fPWrestlerData.trust >= 50f)
            {
                statusLine = 3;
            }
            else if (fP_OrgData.style != fPWrestlerData.GetStyleByRank(0))
            {
                statusLine = 4;
            }
            else
            {
                statusLine = 5;
            }
        }
        if (statusLine != -1)
        {
            // The status remark is placed above the fee line in the dialog text.
            text = FP_StringData.MainMenu_TalentOfferStartStatus[(int)language, statusLine] + "\n" + text;
        }
        Dialog_EventSelect.inst.DetailsButton_Invisible();
        Dialog_EventSelect.inst.Set_Bg(FP_EventBG.CONSULTATION, null);
        Dialog_EventSelect.inst.Set_Text(text);
        // Lifts the event dialog by 20 so it sits over the menu but under the info panel added at
        // 30.
        this.AddWidgetDepth(Dialog_EventSelect.inst.transform, 20);
        FP_MainMenu.inst.SetGuidID(1);
        // Step 0 of the contract flow: accepting the fee moves on to choosing an amount, and
        // declining goes back to the list.
        this.eventSeq = 0;
    }

    private void Set_EventSelect_OfferContract_2()
    {
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_EventSelect);
        Dialog_EventSelect.inst.wrestler_id = this.wrestler_id;
        this.seq = FP_MainMenu_Talent.Seq.Event_OfferContract;
        // The three offer amounts come from `Get_BulletinMP`, which needs `negotiation_mp` from
        // step 1. Their order (half, base, double) matches the tier index later stored in
        // `select_mp_type`.
        int[] amounts = this.Get_BulletinMP();
        string[] moneyLabels = new string[amounts.Length];
        for (int i = 0; i < moneyLabels.Length; i++)
        {
            moneyLabels[i] = FP_StringData.GetMoneyString(amounts[i], true);
        }
        Dialog_EventSelect.inst.Set_TriSelect(moneyLabels);
        string text = Event_Text.Get_MenuText(ORG_MENU.SCOUT_SELECT_MP, string.Empty, string.Empty);
        int statusLine = -1;
        int probability = this.Get_Probability(1);
        if (probability >= 70)
        {
            statusLine = UnityEngine.Random.Range(0, 2);
        }
        else if (probability >= 40)
        {
            statusLine = 2 + UnityEngine.Random.Range(0, 2);
        }
        else
        {
            statusLine = 4 + UnityEngine.Random.Range(0, 2);
        }
        if (statusLine != -1)
        {
            text = FP_StringData.MainMenu_TalentOfferNegotiationStatus[(int)language, statusLine] + "\n" + text;
        }
        Dialog_EventSelect.inst.DetailsButton_Invisible();
        Dialog_EventSelect.inst.Set_Bg(FP_EventBG.CONSULTATION, null);
        Dialog_EventSelect.inst.Set_Text(text);
        this.AddWidgetDepth(Dialog_EventSelect.inst.transform, 20);
        this.eventSeq = 1;
    }

    private void Set_EventSelect_OfferContract_3()
    {
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_ConfirmDialog);
        // Recomputes the amounts instead of storing them. The figure shown matches the one charged
        // only while the wrestler's trust and belts are unchanged.
        string param = FP_StringData.GetMoneyString(this.Get_BulletinMP()[this.select_mp_type], true);
        string label = string.Format(FP_StringData.MainMenu_TalentOfferConfirm[(int)language], param);
        Dialog_Select.inst.Set_Label(label);
        Dialog_Select.inst.Set_ButtonLabel(StringData.Yes[(int)language], StringData.No[(int)language]);
        // The confirm dialog is raised by 30, above the event dialog that stays open beneath it.
        this.AddWidgetDepth(Dialog_Select.inst.transform, 30);
        this.seq = FP_MainMenu_Talent.Seq.Event_OfferContract;
        // The amount-choice event dialog is not destroyed here. It is destroyed once the confirm
        // dialog is answered.
        this.eventSeq = 2;
    }

    private void Set_EventSelect_Dismiss_1()
    {
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_EventSelect);
        Dialog_EventSelect.inst.wrestler_id = this.wrestler_id;
        string text = string.Empty;
        this.seq = FP_MainMenu_Talent.Seq.Event_Dismiss;
        text = Event_Text.Get_MenuText(ORG_MENU.TREATMENT_SELECT, DataBase.GetWrestlerParam(this.wrestler_id).name1, string.Empty);
        // One option per column of the treatment-menu string table, so the number of choices
        // follows that table's width.
        string[] treatmentLabels = new string[FP_StringData.MainMenu_TalentTreatmentMenu.GetLength(1)];
        for (int i = 0; i < treatmentLabels.Length; i++)
        {
            treatmentLabels[i] = FP_StringData.MainMenu_TalentTreatmentMenu[(int)language, i];
        }
        Dialog_EventSelect.inst.Set_TriSelect(treatmentLabels);
        Dialog_EventSelect.inst.DetailsButton_Invisible();
        Dialog_EventSelect.inst.Set_Bg(FP_EventBG.CONSULTATION, null);
        Dialog_EventSelect.inst.Set_Text(text);
        this.AddWidgetDepth(Dialog_EventSelect.inst.transform, 20);
        FP_MainMenu.inst.SetGuidID(1);
        // Step 0 of the dismiss flow: result 0 returns to the list, 1 opens the salary change, and
        // 2 asks to confirm the dismissal.
        this.eventSeq = 0;
    }

    private void Set_EventSelect_Dismiss_2()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_EventSelect);
        Dialog_EventSelect.inst.wrestler_id = this.wrestler_id;
        string text = string.Empty;
        this.seq = FP_MainMenu_Talent.Seq.Event_Dismiss;
        text = Event_Text.Get_MenuText(ORG_MENU.TREATMENT_SALARY_SELECT, string.Empty, string.Empty);
        FP_WrestlerData fPWrestlerData = current.GetFPWrestlerData(this.wrestler_id);
        int salary = fPWrestlerData.Get_Saraly();
        this.salary_list = new int[3];
        // Each option is the current salary times 1.1, 1.3 or 1.5, rounded to the nearest 100:
        // adding 50 and then dividing and multiplying by 100 as integers snaps to the hundred. For
        // example, 12345 × 1.3 = 16048.5, plus 50 gives 16098, which snaps to 16000.
        this.salary_list[0] = (int)((float)salary * 1.1f + 50f) / 100 * 100;
        this.salary_list[1] = (int)((float)salary * 1.3f + 50f) / 100 * 100;
        this.salary_list[2] = (int)((float)salary * 1.5f + 50f) / 100 * 100;
        // Each tier has its own floor (5000, 15000, 25000) and a shared ceiling of 30000000. For a
        // salary of 12345, the third tier computes to 18500 and is raised to 25000. That makes it
        // larger than the computed first and second tiers (13600 and 16000).
        if (this.salary_list[0] < 5000)
        {
            this.salary_list[0] = 5000;
        }
        if (this.salary_list[1] < 15000)
        {
            this.salary_list[1] = 15000;
        }
        if (this.salary_list[2] < 25000)
        {
            this.salary_list[2] = 25000;
        }
        if (this.salary_list[0] > 30000000)
        {
            this.salary_list[0] = 30000000;
        }
        if (this.salary_list[1] > 30000000)
        {
            this.salary_list[1] = 30000000;
        }
        if (this.salary_list[2] > 30000000)
        {
            this.salary_list[2] = 30000000;
        }
        string[] moneyLabels = new string[this.salary_list.Length];
        for (int i = 0; i < this.salary_list.Length; i++)
        {
            moneyLabels[i] = FP_StringData.GetMoneyString(this.salary_list[i], true);
        }
        Dialog_EventSelect.inst.Set_TriSelect(moneyLabels);
        Dialog_EventSelect.inst.DetailsButton_Invisible();
        Dialog_EventSelect.inst.Set_Bg(FP_EventBG.CONSULTATION, null);
        Dialog_EventSelect.inst.Set_Text(text);
        this.AddWidgetDepth(Dialog_EventSelect.inst.transform, 20);
        // The salary choice stays open under the confirm dialog until the confirmation is
        // answered.
        this.eventSeq = 1;
    }

    private void Set_EventSelect_Dismiss_3()
    {
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_ConfirmDialog);
        this.seq = FP_MainMenu_Talent.Seq.Event_Dismiss;
        // Shows the same `salary_list` entry that is applied if the player confirms.
        string param = FP_StringData.GetMoneyString(this.salary_list[this.select_mp_type], true);
        string label = string.Format(FP_StringData.MainMenu_TalentSalaryConfirm[(int)language], DataBase.GetWrestlerParam(this.wrestler_id).name1, param);
        Dialog_Select.inst.Set_Label(label);
        Dialog_Select.inst.Set_ButtonLabel(StringData.Yes[(int)language], StringData.No[(int)language]);
        this.AddWidgetDepth(Dialog_Select.inst.transform, 20);
        this.eventSeq = 2;
    }

    private void Set_EventSelect_Dismiss_4()
    {
        Language language = SaveData.inst.optionSettings.language;
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_ConfirmDialog);
        this.seq = FP_MainMenu_Talent.Seq.Event_Dismiss;
        string text = Event_Text.Get_MenuText(ORG_MENU.DISMISSAL_SELECT, DataBase.GetWrestlerParam(this.wrestler_id).name1, string.Empty);
        Dialog_Select.inst.Set_Label(text);
        Dialog_Select.inst.Set_ButtonLabel(StringData.Yes[(int)language], StringData.No[(int)language]);
        this.AddWidgetDepth(Dialog_Select.inst.transform, 20);
        // Step 3 waits for the yes/no answer. The treatment menu remains open underneath, so a
        // "no" can reactivate it.
        this.eventSeq = 3;
    }

    private void Set_EventSelect_Dismiss_5()
    {
        Language language = SaveData.inst.optionSettings.language;
        // The OK notice is stored in `dialogOK` so that `eventSeq` 4 can poll and destroy it.
        GameObject original = UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_OKDialog);
        this.dialogOK = original.GetComponent<Dialog_OK>();
        this.seq = FP_MainMenu_Talent.Seq.Event_Dismiss;
        string text = string.Format(FP_StringData.MainMenu_TalentSalaryNotChangable[(int)language], DataBase.GetWrestlerParam(this.wrestler_id).name1);
        this.dialogOK.Set_Label(text);
        this.dialogOK.Set_FontSize(19);
        this.AddWidgetDepth(this.dialogOK.transform, 20);
        // The treatment menu is left alive, and step 4 reactivates it once the notice is closed.
        this.eventSeq = 4;
    }

    private void Check_DialogEventSelect_Dismiss()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        // Nothing happens while the current event dialog is still taking input.
        if (Dialog_EventSelect.inst.flg_Active)
        {
            return;
        }
        switch (this.eventSeq)
        {
            case 0:
                if (Dialog_EventSelect.inst.flg_result)
                {
                    switch (Dialog_EventSelect.inst.result_num)
                    {
                        // Going back destroys the treatment menu and the info panel and reopens
                        // the list at the remembered page.
                        case 0:
                            UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                            this.OpenWrestlerSelect();
                            this.DeleteWrestlerSimpleInfo();
                            return;
                        case 1:
                            {
                                FP_WrestlerData fPWrestlerData = current.GetFPWrestlerData(this.wrestler_id);
                                // Wrestlers whose salary cannot change get a notice on top of the
                                // still-open treatment menu instead of the salary choices.
                                if (fPWrestlerData.IsSalaryChangable())
                                {
                                    UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                                    this.Set_EventSelect_Dismiss_2();
                                    return;
                                }
                                this.Set_EventSelect_Dismiss_5();
                                return;
                            }
                        case 2:
                            this.Set_EventSelect_Dismiss_4();
                            return;
                        default:
                            return;
                    }
                }
                else
                {
                    // Closing the treatment menu without a result ends the flow and returns to the
                    // talent menu.
                    UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                    this.SetCursor(this.Active_Cursor);
                    this.seq = FP_MainMenu_Talent.Seq.Menu;
                    FP_MainMenu.inst.SetGuidID(1);
                }
                break;
            case 1:
                if (Dialog_EventSelect.inst.flg_result)
                {
                    this.select_mp_type = Dialog_EventSelect.inst.result_num;
                    this.Set_EventSelect_Dismiss_3();
                    return;
                }
                // Backing out of the salary choice rebuilds the treatment menu for the same
                // wrestler.
                UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                this.Set_EventSelect_Dismiss_1();
                return;
            case 2:
                if (!Dialog_Select.inst.flg_Active)
                {
                    if (Dialog_Select.inst.GetResult())
                    {
                        // The salary-choice event dialog is destroyed before the outcome event is
                        // shown.
                        UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                        FP_WrestlerData fPWrestlerData2 = current.GetFPWrestlerData(this.wrestler_id);
                        int salary = fPWrestlerData2.Get_Saraly();
                        // Any raise, including keeping the same amount, is reported as a raise and
                        // clears salary stress before the change. A cut is reported as a cut and
                        // keeps the existing stress.
                        if (this.salary_list[this.select_mp_type] >= salary)
                        {
                            this.Set_Event(FP_MainMenu_Talent.EventKind.SalaryUp, this.salary_list[this.select_mp_type]);
                            fPWrestlerData2.Set_SalaryStress(0);
                        }
                        else
                        {
                            this.Set_Event(FP_MainMenu_Talent.EventKind.SalaryDown, this.salary_list[this.select_mp_type]);
                        }
                        fPWrestlerData2.Set_SalaryChange(this.salary_list[this.select_mp_type]);
                        int stressAdd = fPWrestlerData2.Get_SalaryStressAdd();
                        // Higher tiers remove more stress: 2, 4 or 6 times the wrestler's per-step
                        // stress amount for tiers 0, 1 and 2.
                        switch (this.select_mp_type)
                        {
                            case 0:
                                fPWrestlerData2.Add_SalaryStress(-stressAdd * 2);
                                break;
                            case 1:
                                fPWrestlerData2.Add_SalaryStress(-stressAdd * 4);
                                break;
                            case 2:
                                fPWrestlerData2.Add_SalaryStress(-stressAdd * 6);
                                break;
                        }
                        FP_OrgData fP_OrgData = current.Get_playerOrganization();
                        // After the change, the organization's total salary is booked again as a
                        // negative money event for the current month, and the on-screen expenses
                        // are refreshed.
                        int mpAmount = fP_OrgData.Get_WrestlerAllSalary(null);
                        current.AddMpEvent((int)FP_MpEvent.Salary, -mpAmount, current.date.month, false, true);
                        FP_MainMenu.inst.UpdateExpensesMainMenu();
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                        this.Set_EventSelect_Dismiss_1();
                    }
                    // The confirm dialog is always destroyed once answered, whichever branch ran.
                    UnityEngine.Object.Destroy(Dialog_Select.inst.gameObject);
                    return;
                }
                break;
            case 3:
                if (!Dialog_Select.inst.flg_Active)
                {
                    if (Dialog_Select.inst.GetResult())
                    {
                        // Finds the group holding the wrestler before `DismissWrestler` runs.
                        // Group 0 is skipped, so it is never found here and never deleted.
                        int groupIndex = -1;
                        FP_OrgData fP_OrgData2 = current.Get_playerOrganization();
                        for (int i = 1; i < fP_OrgData2.group.Count; i++)
                        {
                            for (int j = 0; j < fP_OrgData2.group[i].wrestler.Count; j++)
                            {
                                if (fP_OrgData2.group[i].wrestler[j] == this.wrestler_id)
                                {
                                    groupIndex = i;
                                    break;
                                }
                            }
                            if (groupIndex != -1)
                            {
                                break;
                            }
                        }
                        current.DismissWrestler(this.wrestler_id);
                        UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                        // Two `Set_Event` calls in a row reuse the one event dialog created by the
                        // first call. A group deletion is registered after the dismissal message.
                        this.Set_Event(FP_MainMenu_Talent.EventKind.Dismiss, 0);
                        // A group left with no members is removed and announced.
                        if (groupIndex >= 1 && fP_OrgData2.group[groupIndex].wrestler.Count == 0)
                        {
                            this.Set_Event(FP_MainMenu_Talent.EventKind.GroupDelete, groupIndex);
                            current.DeleteGroup(0, groupIndex, 0);
                        }
                    }
                    else
                    {
                        // Answering "no" to dismissal reactivates the treatment menu and returns
                        // to step 0.
                        Dialog_EventSelect.inst.SetReactive();
                        this.eventSeq = 0;
                    }
                    UnityEngine.Object.Destroy(Dialog_Select.inst.gameObject);
                    return;
                }
                break;
            case 4:
                if (!this.dialogOK.flg_Active)
                {
                    UnityEngine.Object.Destroy(this.dialogOK.gameObject);
                    this.dialogOK = null;
                    // After the notice is closed, the treatment menu takes input again at step 0.
                    Dialog_EventSelect.inst.SetReactive();
                    this.eventSeq = 0;
                }
                break;
            default:
                return;
        }
    }

    private void Check_DialogEventSelect_OfferContract()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        if (Dialog_EventSelect.inst.flg_Active)
        {
            return;
        }
        switch (this.eventSeq)
        {
            case 0:
                if (Dialog_EventSelect.inst.flg_result)
                {
                    // Accepting the fee destroys the intro dialog and opens the amount choice.
                    UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                    this.Set_EventSelect_OfferContract_2();
                }
                else
                {
                    UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                    this.OpenWrestlerSelect();
                    this.DeleteWrestlerSimpleInfo();
                }
                break;
            case 1:
                // Reads the chosen tier (0 = half, 1 = base, 2 = double) as soon as the amount
                // dialog finishes.
                this.select_mp_type = Dialog_EventSelect.inst.result_num;
                this.Set_EventSelect_OfferContract_3();
                break;
            case 2:
                if (!Dialog_Select.inst.flg_Active)
                {
                    // The amount dialog has stayed open under the confirm dialog and is destroyed
                    // on either answer.
                    UnityEngine.Object.Destroy(Dialog_EventSelect.inst.gameObject);
                    if (Dialog_Select.inst.GetResult())
                    {
                        FP_OrgData fP_OrgData = current.Get_playerOrganization();
                        // The fee is charged on confirmation, before the negotiation is rolled. It
                        // is also added to `costList[3]`.
                        current.AddMpEvent((int)FP_MpEvent.Negotiation, -this.negotiation_mp, current.date.month, false, false);
                        current.costList[3] += this.negotiation_mp;
                        // Setting this flag disables the contract-offer entry in the menu.
                        current.SetFlag(FP_ProgressFlag.WrestlerOfferContract, true);
                        // `Set_Event` with `OfferContract` rolls the negotiation, using the chosen
                        // tier as its parameter.
                        this.Set_Event(FP_MainMenu_Talent.EventKind.OfferContract, this.select_mp_type);
                        FP_MainMenu.inst.UpdateExpensesMainMenu();
                    }
                    else
                    {
                        // Declining at confirmation goes back to the list without any charge.
                        this.OpenWrestlerSelect();
                        this.DeleteWrestlerSimpleInfo();
                    }
                    UnityEngine.Object.Destroy(Dialog_Select.inst.gameObject);
                }
                break;
            default:
                return;
        }
    }

    private void Set_WarriorTrainig()
    {
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_TrainingExpedition);
        Dialog_OrgWarriorTraining.inst.SetWrestlerInfo(this.wrestler_id);
        // `Update` now polls `Update_TrainingExpeditionSetting` until the setup dialog closes.
        this.seq = FP_MainMenu_Talent.Seq.TrainingExpeditionSetting;
        FP_MainMenu.inst.SetGuidID(1);
    }

    private void Update_TrainingExpeditionSetting()
    {
        if (Dialog_OrgWarriorTraining.inst.flg_Active)
        {
            return;
        }
        // A confirmed setup destroys the dialog and shows the departure event. A cancel returns to
        // the wrestler list at the remembered page.
        if (!Dialog_OrgWarriorTraining.inst.flg_Cancel)
        {
            UnityEngine.Object.Destroy(Dialog_OrgWarriorTraining.inst.gameObject);
            this.Set_Event(FP_MainMenu_Talent.EventKind.TrainingExpedition, 0);
            return;
        }
        UnityEngine.Object.Destroy(Dialog_OrgWarriorTraining.inst.gameObject);
        this.OpenWrestlerSelect();
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 17, string.Empty);
    }

    /// <summary>
    /// Succeeds when friendship plus 0.8 times the popularity gap (player minus target) exceeds 70.
    /// For example, friendship 60 with averages 50 and 40 gives 60 + 8 = 68, which fails.
    /// </summary>
    private static bool Check_BrokerContract(int org_id)
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        float orgFriendship = current.GetOrgFriendship(0, org_id);
        float averagePopularity_Org = current.Get_playerOrganization().GetAveragePopularity_Org();
        float averagePopularity_Org2 = current.orgList[org_id].GetAveragePopularity_Org();
        float popularityBonus = (averagePopularity_Org - averagePopularity_Org2) * 0.8f;
        return orgFriendship + popularityBonus > 70f;
    }

    private void Set_OrgCooperation()
    {
        UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_OrgSelect);
        Dialog_OrgCooperation.inst.Init(Dialog_OrgCooperation.MenuType.BrokerContract);
        this.seq = FP_MainMenu_Talent.Seq.BrokerContact;
    }

    private void Update_BrokerContract()
    {
        if (Dialog_OrgCooperation.inst.flg_Active)
        {
            return;
        }
        int selectedOrgID = Dialog_OrgCooperation.inst.selectedOrgID;
        // A selected organization id of -1 or lower means no organization was picked, and the menu
        // returns to `Menu`.
        if (selectedOrgID > -1)
        {
            if (Check_BrokerContract(selectedOrgID))
            {
                this.Set_Event(FP_MainMenu_Talent.EventKind.BrokerContact_Successed, selectedOrgID);
            }
            else
            {
                this.Set_Event(FP_MainMenu_Talent.EventKind.BrokerContact_Failed, selectedOrgID);
            }
        }
        else
        {
            this.SetCursor(this.Active_Cursor);
            this.seq = FP_MainMenu_Talent.Seq.Menu;
            FP_MainMenu.inst.SetGuidID(1);
        }
        // Closes the dialog after every outcome, including the cancel path.
        Dialog_OrgCooperation.inst.Close();
    }

    private void Set_Event(FP_MainMenu_Talent.EventKind ev_kind, int prm = 0)
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        // Reuses an existing event dialog, so several events can be queued before it is shown.
        if (Dialog_Event.inst == null)
        {
            UnityEngine.Object.Instantiate<GameObject>(FP_MainMenu.inst.prefab_EventDialog);
        }
        // Every outcome goes through `Seq.Event`, which returns to the menu once the event dialog
        // closes.
        this.seq = FP_MainMenu_Talent.Seq.Event;
        switch (ev_kind)
        {
            case FP_MainMenu_Talent.EventKind.BrokerContact_Successed:
                {
                    FP_OrgData fP_OrgData = current.orgList[prm];
                    string text = Event_Text.Get_MenuText(ORG_MENU.COOPERATION_GOOD, fP_OrgData.name[1], string.Empty);
                    Dialog_Event.inst.RegistEvent(text, Dialog_Event.SE.GOOD, FP_EventBG.PARTY, false);
                    // A successful broker contract runs for a term of 12. A failure sets the term
                    // to -1.
                    fP_OrgData.brokerContractTerm = 12;
                    break;
                }
            case FP_MainMenu_Talent.EventKind.BrokerContact_Failed:
                {
                    FP_OrgData fP_OrgData = current.orgList[prm];
                    string text = Event_Text.Get_MenuText(ORG_MENU.COOPERATION_BAD, fP_OrgData.name[1], string.Empty);
                    Dialog_Event.inst.RegistEvent(text, Dialog_Event.SE.BAD, FP_EventBG.CONSULTATION, false);
                    fP_OrgData.brokerContractTerm = -1;
                    break;
                }
            case FP_MainMenu_Talent.EventKind.OfferContract:
                {
                    WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(this.wrestler_id);
                    // `Negotiation` settles the offer here: 2 is success, 1 is a failure with a
                    // positive chance, and 0 is a failure with no chance. Each result has its own
                    // message.
                    int result = this.Negotiation(prm);
                    if (result != 0)
                    {
                        if (result != 1)
                        {
                            if (result == 2)
                            {
                                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.SCOUT_GOOD, wrestlerParam.name1, string.Empty), Dialog_Event.SE.GOOD, FP_EventBG.None, false);
                            }
                        }
                        else
                        {
                            Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.SCOUT_BAD, wrestlerParam.name1, string.Empty), Dialog_Event.SE.BAD, FP_EventBG.None, false);
                        }
                    }
                    else
                    {
                        Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.SCOUT_BAD_0, wrestlerParam.name1, string.Empty), Dialog_Event.SE.BAD, FP_EventBG.None, false);
                    }
                    break;
                }
            case FP_MainMenu_Talent.EventKind.SalaryUp:
                {
                    WrestlerParam wrestlerParam2 = DataBase.GetWrestlerParam(this.wrestler_id);
                    string param = FP_StringData.GetMoneyString(prm, true);
                    Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TREATMENT_SALARY_UP, wrestlerParam2.name1, param), Dialog_Event.SE.GOOD, FP_EventBG.CONSULTATION, false);
                    return;
                }
            case FP_MainMenu_Talent.EventKind.SalaryDown:
                {
                    WrestlerParam wrestlerParam3 = DataBase.GetWrestlerParam(this.wrestler_id);
                    string param2 = FP_StringData.GetMoneyString(prm, true);
                    Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TREATMENT_SALARY_DOWN, wrestlerParam3.name1, param2), Dialog_Event.SE.BAD, FP_EventBG.CONSULTATION, false);
                    return;
                }
            case FP_MainMenu_Talent.EventKind.Dismiss:
                {
                    WrestlerParam wrestlerParam4 = DataBase.GetWrestlerParam(this.wrestler_id);
                    Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.DISMISSAL_OK, wrestlerParam4.name1, string.Empty), Dialog_Event.SE.NORMAL, FP_EventBG.GOODBYE, false);
                    return;
                }
            case FP_MainMenu_Talent.EventKind.GroupDelete:
                {
                    FP_OrgData fP_OrgData3 = current.Get_playerOrganization();
                    Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.GROUP_DELETE, fP_OrgData3.group[prm].name[1], string.Empty), Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE, false);
                    return;
                }
            case FP_MainMenu_Talent.EventKind.TrainingExpedition:
                {
                    WrestlerParam wrestlerParam5 = DataBase.GetWrestlerParam(this.wrestler_id);
                    Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.WARRIOR_TRAINING, wrestlerParam5.name1, string.Empty), Dialog_Event.SE.NORMAL, FP_EventBG.FLYGHT, false);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the three offer amounts: half, base and double. The base is 10 × `negotiation_mp`,
    /// scaled by trust and raised for each belt the wrestler holds.
    /// </summary>
    private int[] Get_BulletinMP()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        int[] amounts = new int[3];
        FP_WrestlerData fPWrestlerData = current.GetFPWrestlerData(this.wrestler_id);
        float price = (float)(this.negotiation_mp * 10);
        // Trust scales the price in opposite directions. A wrestler with no organization costs
        // less as trust rises (200 − trust), while one held by an organization costs more (100 +
        // trust).
        if (this.org_id < 0)
        {
            price *= (200f - fPWrestlerData.trust) / 100f;
        }
        else
        {
            price *= (100f + fPWrestlerData.trust) / 100f;
        }
        // For each belt the wrestler holds, the price goes up by the belt organization's average
        // popularity rank. A singles belt (`playerNum` 0) adds 2000000 per rank, and any other
        // belt adds 1000000 per rank.
        foreach (FP_BeltData current2 in FP_ProgressData.GetCurrent().org_belt)
        {
            foreach (WrestlerID current3 in current2.data.wrestlerID)
            {
                if (this.wrestler_id == current3)
                {
                    Rank averagePopularityRank_Org = current.orgList[current2.originalOrgID].GetAveragePopularityRank_Org();
                    if ((int)current2.data.playerNum == 0)
                    {
                        price += (float)((int)averagePopularityRank_Org) * 2000000f;
                    }
                    else
                    {
                        price += (float)((int)averagePopularityRank_Org) * 1000000f;
                    }
                }
            }
        }
        // Example: a fee of 150000 gives a base of 1500000. A free agent with trust 40 multiplies
        // it by 1.6, giving 2400000. A singles belt from a rank-2 organization adds 4000000,
        // giving 6400000. The offers are then 3200000, 6400000 and 12800000.
        amounts[0] = (int)(price * 0.5f);
        amounts[1] = (int)price;
        amounts[2] = (int)(price * 2f);
        return amounts;
    }

    private int Negotiation(int mp_type)
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        int probability = this.Get_Probability(mp_type);
        // The chance is rolled once. Success or failure also updates the wrestler's parameters
        // through `Negotiation_Param`.
        if (FP_ProgressData.CheckProbability(probability))
        {
            FP_ParamUtil.Negotiation_Param((int)FP_NEGOTIATION.POPULARITY_UP, this.wrestler_id, probability, true);
            int[] amounts = this.Get_BulletinMP();
            // Only a successful deal pays the chosen amount, adds it to `costList[3]` and moves
            // the wrestler to organization 0.
            current.AddMpEvent((int)FP_MpEvent.Transfer, -amounts[mp_type], current.date.month, false, false);
            current.costList[3] += amounts[mp_type];
            current.TransferWrestler(this.wrestler_id, 0);
            return 2;
        }
        FP_ParamUtil.Negotiation_Param((int)FP_NEGOTIATION.POPULARITY_UP, this.wrestler_id, probability, false);
        // A failed wrestler is recorded so the contract-offer list excludes them from then on.
        current.wrestlerList_FailedToOfferContract.Add(this.wrestler_id);
        if (probability > 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns an integer success chance for offer tier `mp_type` (0–2). It is built from trust,
    /// organization friendship, style rank, popularity, belts and the tier bonus. It returns 0 when
    /// the wrestler has no progress data.
    /// </summary>
    private int Get_Probability(int mp_type)
    {
        float probability = 0f;
        int[] tierBonus = new int[]{
            -10,
            0,
            10
        };
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        FP_WrestlerData fPWrestlerData = current.GetFPWrestlerData(this.wrestler_id);
        if (fPWrestlerData == null)
        {
            return 0;
        }
        // A free agent starts at 30 + trust/2, so trust 40 gives 50. A wrestler held by an
        // organization starts at 70 − trust − (100 − friendship)/10, so trust 20 and friendship 60
        // give 70 − 20 − 4 = 46.
        if (this.org_id < 0)
        {
            probability = 30f + fPWrestlerData.trust / 2f;
        }
        else
        {
            int orgFriendship = current.GetOrgFriendship(0, this.org_id);
            probability = 70f - fPWrestlerData.trust - (float)(100 - orgFriendship) / 10f;
        }
        FP_MatchStyle styleByRank = fPWrestlerData.GetStyleByRank(0);
        // Compares style ranks for the wrestler's top style, the player's organization against
        // `org_id`. The gap is weighted by the wrestler's spirit value, subtracted, and the
        // running total is halved.
        int styleRankGap = current.GetStyleRank(0, styleByRank) - current.GetStyleRank(this.org_id, styleByRank);
        probability = (probability - (float)styleRankGap * FP_ParamUtil.GetSpilit(this.wrestler_id)) / 2f;
        float popularityGap = (float)((int)FP_ParamUtil.GetAverageOrgPopularity(0) - (int)FP_ParamUtil.GetAverageOrgPopularity(this.org_id));
        // The average popularity gap between the organizations is scaled by the wrestler's
        // ambition and halved before being added.
        popularityGap = popularityGap * FP_ParamUtil.GetAmbition(this.wrestler_id) / 2f;
        probability += popularityGap;
        probability += this.Get_BeltRevision();
        // The tier bonus is -10, 0 or +10. For example, a free agent at 50 with no style or
        // popularity gap halves to 25, and offering double (+10) gives 35. The result is truncated
        // to an integer.
        return (int)(probability + (float)tierBonus[mp_type]);
    }

    /// <summary>
    /// Belts make a wrestler harder to sign: -10 per singles belt and -5 per other belt. One of
    /// each gives -15.
    /// </summary>
    private float Get_BeltRevision()
    {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        int singleTitles = 0;
        int tagTitles = 0;
        foreach (FP_BeltData current2 in FP_ProgressData.GetCurrent().org_belt)
        {
            foreach (WrestlerID current3 in current2.data.wrestlerID)
            {
                if (this.wrestler_id == current3)
                {
                    if ((int)current2.data.playerNum == 0)
                    {
                        singleTitles++;
                    }
                    else
                    {
                        tagTitles++;
                    }
                }
            }
        }
        return -10f * (float)singleTitles + -5f * (float)tagTitles;
    }

    private void Update()
    {
        // The money display is refreshed every frame, whatever step is active.
        FP_MainMenu.inst.UpdateMpMainMenu();
        switch (this.seq)
        {
            case FP_MainMenu_Talent.Seq.Menu:
                this.User_Input();
                return;
            case FP_MainMenu_Talent.Seq.WrestlerSelect:
                this.UpdateWrestlerSelect();
                return;
            case FP_MainMenu_Talent.Seq.TrainingExpeditionSetting:
                this.Update_TrainingExpeditionSetting();
                return;
            case FP_MainMenu_Talent.Seq.BrokerContact:
                this.Update_BrokerContract();
                return;
            case FP_MainMenu_Talent.Seq.Event:
                // When the event dialog closes, every flow ends here: the info panel is removed
                // and the menu regains input with its help text restored.
                if (!Dialog_Event.inst.flg_Active)
                {
                    UnityEngine.Object.Destroy(Dialog_Event.inst.gameObject);
                    this.DeleteWrestlerSimpleInfo();
                    this.SetCursor(this.Active_Cursor);
                    this.seq = FP_MainMenu_Talent.Seq.Menu;
                    FP_MainMenu.inst.SetGuidID(1);
                    return;
                }
                break;
            case FP_MainMenu_Talent.Seq.Event_Dismiss:
                this.Check_DialogEventSelect_Dismiss();
                return;
            case FP_MainMenu_Talent.Seq.Event_OfferContract:
                this.Check_DialogEventSelect_OfferContract();
                return;
            case FP_MainMenu_Talent.Seq.Dialog_OK:
                this.CheckDialog_OKProceed();
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Values match both the button index and the label and help-text column, so reordering the
    /// entries changes all of them together. `Num` is the button count.
    /// </summary>
    private enum MenuItem
    {
        Invalid = -1,
        Scout = 0,
        OfferContract = 1,
        Stable = 2,
        BrokerContract = 3,
        TrainingExpedition = 4,
        Release = 5,
        Return = 6,
        Num = 7
    }

    private enum EventKind
    {
        TrainingExpedition = 0,
        BrokerContact_Successed = 1,
        BrokerContact_Failed = 2,
        SalaryUp = 3,
        SalaryDown = 4,
        Dismiss = 5,
        GroupDelete = 6,
        OfferContract = 7
    }

    /// <summary>
    /// `None` is used only before `Init`. Each other value selects the handler that `Update` calls
    /// each frame.
    /// </summary>
    private enum Seq
    {
        None = -1,
        Menu,
        WrestlerSelect,
        TrainingExpeditionSetting,
        BrokerContact,
        Event,
        Event_Dismiss,
        Event_OfferContract,
        Dialog_OK
    }
}
