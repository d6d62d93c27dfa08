/*
 * Drives the stable submenu in Unity: it builds one button per menu entry, tracks a cursor over
 * them, and routes gamepad and mouse input to actions that either open a setup dialog or show a
 * warning. Init must run before Show(true) or any input handling, because UpdateButton and both
 * input methods index the button array that Init creates. Each frame, Update refreshes the parent
 * menu, waits while a warning is open, then reads mouse input before keyboard input. Opening a
 * dialog disables this component, and Return hands control back to the talent menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class FP_MainMenu_Stable : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other menus can reach this menu without a reference.
    /// </summary>
    public static FP_MainMenu_Stable inst;

    /// <summary>
    /// Order matters: each value indexes Obj_Button, the label table column and the scroll text
    /// entry; Num is the entry count (5), and Return must stay last for cursor wrapping.
    /// </summary>
    private enum MenuItem{     //メニューアイテム
		CreateNewStable = 0,
        ConfigureStable, //設定
        TransferStable, //移籍
        TransferWrestler,
        Return,     //戻る
        Num,
		Invalid = -1,
	};

    private GameObject[] Obj_Button;
	private MenuItem Active_Cursor;
    private Ngui_Lib ngui;
	private Dialog_OK edit_Dialog_OK;
	private GameObject Obj_Dialog;
	/// <summary>
	/// Input is read only while this is true; Init sets it.
	/// </summary>
	private bool _inputOK;

    private void Awake() {
        inst = this;
		ngui = Menu_ResourceManager.Get_Ngui();
    }

	public void Init() {
        InitMenuButtons();
        Active_Cursor = MenuItem.CreateNewStable;
		_inputOK = true;
    }

    public void Show(bool sw) {
        this.gameObject.SetActive(sw);
        if(sw){
            FP_MainMenu.inst.Set_Title(FP_MainMenu.MenuTitleTex.Talent);
            FP_MainMenu.inst.ChangeBG(FP_EventBG.RECEPTION);
            UpdateButton();
        }
    }

	private void InitMenuButtons() {
		int langNo = (int)SaveData.GetLanguage();
        Obj_Button = new GameObject[(int)MenuItem.Num];
		for (int i = 0; i < (int)MenuItem.Num; i++) {
			GameObject Obj = Obj_Button[i] = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_MenuButton, this.gameObject.transform);
			Obj.transform.localScale = Vector3.one;
			// Buttons stack 40 units apart downward from y=180, so entry 4 (Return) sits at y=20.
			Obj.transform.localPosition = new Vector3(-390, 180-40*i);
			ButtonSelect btnSc = Obj.GetComponent<ButtonSelect>();
			// The label comes from row langNo and column i, so the table's columns must follow the
			// enum order.
			btnSc.Set_Label(FP_StringData.MainMenu_Stable[langNo, i], Menu_SceneManager.MainMenuBtnType.Invalid);
		}
	}

    private void UpdateButton() {
		// Exactly one button, the one matching Active_Cursor, is set On; all others are Off.
		for (MenuItem iNo = MenuItem.CreateNewStable; iNo < MenuItem.Num; iNo++) {
			GameObject Obj = Obj_Button[(int)iNo];
			ButtonSelect btnSc = Obj.GetComponent<ButtonSelect>();
			if (iNo == Active_Cursor) {
				btnSc.Set_Active(ButtonSelect.State.On);
			} else {
				btnSc.Set_Active(ButtonSelect.State.Off);
			}
		}
    }

	private void SetCursor(MenuItem cur) {
		Active_Cursor = cur;
		// The cursor's numeric value selects the help text shown in the scroll area.
		FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, (int)Active_Cursor, String.Empty);
		UpdateButton();
	}

	private void Keybord_Input() {
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Confirm();
        } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Cancel();
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor--;
			// Stepping up from CreateNewStable (0) gives -1, which wraps to Return.
			if (Active_Cursor < 0) Active_Cursor = MenuItem.Return;
			SetCursor(Active_Cursor);
		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor++;
			// Stepping down from Return gives Num (5), which wraps to CreateNewStable.
			if (Active_Cursor > MenuItem.Return) Active_Cursor = MenuItem.CreateNewStable;
			SetCursor(Active_Cursor);
        }
    }

    private bool Mouse_Input() {
		// A right click behaves like Cancel: the first press moves the cursor to Return, and a
		// second press leaves the menu.
		if (Input.GetMouseButtonDown(1)) {
			Input_Cancel();
			return true;
		} else if (Menu_MouseInput.Check_HitObject()) {
			// Only the first button under the pointer is handled; the loop breaks after it.
			for (MenuItem iNo = MenuItem.CreateNewStable; iNo < MenuItem.Num; iNo++) {
				ButtonSelect sel = Obj_Button[(int)iNo].GetComponent<ButtonSelect>();
				if (sel.IsHitMousePointer()) {
					// A left click selects the entry and confirms it in the same frame.
					if (Input.GetMouseButtonDown(0)) {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						if (Active_Cursor != iNo) {
							SetCursor(iNo);
							UpdateButton();
						}
						Input_Confirm();
						return true;
					} else if (Active_Cursor!=iNo && MouseMoveChecker.IsMoved()) {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						SetCursor(iNo);
                    }
                    break;
                }
            }
        }
        // Returning false lets Update go on to keyboard input.
        return false;
    }

    private void Input_Confirm() {
		FP_ProgressData p_data = FP_ProgressData.GetCurrent();
		GameObject prefab = null;
		switch (Active_Cursor) {
            case MenuItem.CreateNewStable:
                if (Check_NoAffiliation_Wrestler() == false) {
                    WakeUp_Dialog_OK(0);
                } else {
                    prefab = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_TeamInfo);
                    // The team info prefab is reused, with its behaviour swapped for the
                    // create-team dialog.
                    UnityEngine.Object.Destroy(prefab.GetComponent<Dialog_TeamInformation>());
                    prefab.AddComponent<Dialog_OrgCreateTeam>();
                }
                break;
            case MenuItem.ConfigureStable:
                // A count of 1 means only group 0, the unaffiliated wrestlers, exists, so there is
                // no stable to configure.
                if (p_data.Get_playerOrganization().group.Count == 1) {
                    WakeUp_Dialog_OK(1);
                    break;
                }
                prefab = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_TeamSetting);
				prefab.AddComponent<Dialog_OrgTeamSetting>();
				break;
            case MenuItem.TransferStable:
                // Moving between stables needs at least three groups: group 0 plus two stables.
                if (p_data.Get_playerOrganization().group.Count <= 2) {
                    WakeUp_Dialog_OK(2);
                    break;
                }
                prefab = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_TeamSetting);
                prefab.AddComponent<Dialog_OrgTeamMove>();
                break;
            case MenuItem.TransferWrestler:
                if (p_data.Get_playerOrganization().group.Count == 1) {
                    WakeUp_Dialog_OK(1);
                    break;
                }
                prefab = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_TeamSetting);
                prefab.AddComponent<Dialog_OrgTransferWrestler>();
                // This is the only option that also hides the menu while its dialog is open.
                Show(false);
                break;
            case MenuItem.Return:
                Input_Cancel();
                return;
		}
		// Warning paths leave prefab null, so the menu stays enabled and the warning is polled in
		// Update.
		if (prefab == null) return;
		var parent = ngui.GetTransform_CC();
		prefab.transform.parent = parent;
		prefab.transform.localScale = Vector3.one;

		// Stops Update, and so all input, until something sets enabled back.
		this.enabled = false;
    }

    private bool Check_NoAffiliation_Wrestler() {
		FP_ProgressData p_data = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = p_data.Get_playerOrganization();
		//Create stable is only possible when he has noAffilication Wrestler.
		if (playerOrg.group[0].wrestler.Count>0) {
			return true;
		}
		return false;
	}

    private void Input_Cancel() {
		// Cancel works in two steps: first it moves the cursor to Return, then it leaves to the
		// talent menu.
		if (Active_Cursor == MenuItem.Return) {
            Show(false);
            FP_MainMenu_Talent.inst.Show(true);
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Main, 2, String.Empty);
            FP_MainMenu.inst.UI_Active(true);
            // The cursor is reset so the next visit starts at the top entry.
            Active_Cursor = MenuItem.CreateNewStable;
        } else {
			SetCursor(MenuItem.Return);
        }
    }


	/// <summary>
	/// Type 0 means no new stable can be created, 1 means there is no stable, and any other value
	/// means fewer than two stables.
	/// </summary>
	private void WakeUp_Dialog_OK(int type) {
		int langNo = (int)SaveData.GetLanguage();
		Obj_Dialog = UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_OKDialog);
		edit_Dialog_OK = Obj_Dialog.GetComponent<Dialog_OK>();
        if (type == 0) {
            edit_Dialog_OK.Set_Label(FP_StringData.MainMenu_Stable_Warning_CantCreateNew[langNo]);
        } else if (type == 1) {
            edit_Dialog_OK.Set_Label(FP_StringData.MainMenu_Stable_Warning_NoStable[langNo]);
        } else {
            edit_Dialog_OK.Set_Label(FP_StringData.MainMenu_Stable_Warning_NoTwoStable[langNo]);
        }
    }

	/// <summary>
	/// Once the dialog reports inactive it is destroyed; after that the destroyed component
	/// compares equal to null, so later calls return false at the first check.
	/// </summary>
	private bool WarnigActive() {
		if (edit_Dialog_OK==null) {
			return false;
		} else if (edit_Dialog_OK.flg_Active) {
			return true;
		} else {
			UnityEngine.Object.Destroy(Obj_Dialog);
			return false;
		}
	}


	void Update () {
		// The parent menu is updated every frame, even while a warning blocks input.
		FP_MainMenu.inst.UpdateMpMainMenu();

		if (WarnigActive()) return;

		if (_inputOK) {
			if (Mouse_Input()) return;
			Keybord_Input();
		}
	}
}
