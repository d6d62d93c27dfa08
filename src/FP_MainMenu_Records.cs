/*
 * Builds and drives a seven-button records and help submenu whose Ranking entry is disabled and
 * skipped while the current year is 1 or less. Confirming an item opens a view or dialog and moves
 * seq to a matching waiting state. Update polls that view each frame and, once it has closed or
 * its singleton is gone, redraws the cursor and returns to Selecting. The title view has two
 * levels: the belt list and a detail dialog alternate through the ViewTitle and BeltDetails
 * states. Awake fills beltList, and Init must run before Show, which reads the button array.
 */
using UnityEngine;
using System.Collections.Generic;

public class FP_MainMenu_Records : MonoBehaviour
{
	public static FP_MainMenu_Records inst;
	private Seq seq;
	private GameObject[] Obj_Button;
	private MenuItem Active_Cursor;
	/// <summary>
	/// Holds indices 0..Count-1 of org_belt as counted in Awake. It is passed to the title list and
	/// maps its results back to belts.
	/// </summary>
	private List<int> beltList;
	private bool _not_ranking;
	/// <summary>
	/// Created on the first Ranking confirm and cleared when that view closes.
	/// </summary>
	private FPM_yearEnd_detailAll _ranking;

	private void Awake() {
		inst = this;
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		beltList = new List<int>();
		for (int i = 0; i < data.org_belt.Count; i++) {
			beltList.Add(i);
		}
		Active_Cursor = MenuItem.Promotion;
		seq = Seq.None;
	}
	public void Init() {
		InitMenuButtons();
		Active_Cursor = MenuItem.Promotion;
		seq = Seq.Selecting;
	}
	public void Show( bool sw )	{
		gameObject.SetActive(sw);
		if (sw) {
			FP_MainMenu.inst.Set_Title(FP_MainMenu.MenuTitleTex.RecordsAndHelp);
			FP_MainMenu.inst.ChangeBG(FP_EventBG.OFFICE);
			UpdateButton();
		}
	}

	private void InitMenuButtons() {
		int language = (int)SaveData.GetLanguage();
		Obj_Button = new GameObject[(int)MenuItem.Num];
		for (int i = 0; i < (int)MenuItem.Num; i++) {
			GameObject button = Obj_Button[i] = Instantiate(FP_MainMenu.inst.prefab_MenuButton, gameObject.transform);
			button.transform.localScale = Vector3.one;
			button.transform.localPosition = new Vector3(-390, 180 - (40 * i));
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			select.Set_Label(FP_StringData.MainMenu_Records[language, i], Menu_SceneManager.MainMenuBtnType.Invalid);
			if (i == (int)MenuItem.Ranking) {
				// Ranking is enabled from year 2 on. In year 1 it is disabled and flagged for
				// skipping.
				if (FP_ProgressData.GetCurrent().date.year > 1) {
					_not_ranking = false;
				}
				else {
					select.ActiveCollider(false);
					select.Set_Active(ButtonSelect.State.Disabled);
					_not_ranking = true;
				}
			}
		}
	}
	private void UpdateButton() {
		for (MenuItem i = MenuItem.Promotion; i < MenuItem.Num; i++) {
			GameObject button = Obj_Button[(int)i];
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			if (i == Active_Cursor) {
				select.Set_Active(ButtonSelect.State.On);
			}
			else if (i == MenuItem.Ranking && _not_ranking) {
				select.Set_Active(ButtonSelect.State.Disabled);
			}
			else {
				select.Set_Active(ButtonSelect.State.Off);
			}
		}
	}
	private void SetCursor(MenuItem cur) {
		Active_Cursor = cur;
		FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, (int)Active_Cursor, string.Empty);
		UpdateButton();
	}
	private void Keybord_Input() {
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			Input_Confirm();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			Input_Cancel();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Only Ranking can be skipped. For example, up from Advice_Situation (4) passes
			// Ranking (3) and lands on ViewTitle (2). Going below Promotion wraps to Return.
			Active_Cursor--;
			if (Active_Cursor == MenuItem.Ranking && _not_ranking) {
				Active_Cursor--;
			}
			if (Active_Cursor < MenuItem.Promotion) {
				Active_Cursor = MenuItem.Return;
			}
			SetCursor(Active_Cursor);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Down from ViewTitle with Ranking disabled lands on Advice_Situation. Going past
			// Return wraps to Promotion.
			Active_Cursor++;
			if (Active_Cursor == MenuItem.Ranking && _not_ranking) {
				Active_Cursor++;
			}
			if (Active_Cursor > MenuItem.Return) {
				Active_Cursor = MenuItem.Promotion;
			}
			SetCursor(Active_Cursor);
		}
	}
	private bool Mouse_Input() {
		// A right click acts as cancel and returns true, so pad input is skipped that frame.
		if (Input.GetMouseButtonDown(1)) {
			Input_Cancel();
			return true;
		}
		if (!Menu_MouseInput.Check_HitObject()) {
			return false;
		}

		for (MenuItem i = MenuItem.Promotion; i < MenuItem.Num; i++) {
			GameObject button = Obj_Button[(int)i];
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			if (select.IsHitMousePointer()) {
				// A click confirms the hovered item. Hovering moves the cursor only after the
				// mouse has moved. Only the first hit button is handled.
				if (Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					if (Active_Cursor != i) {
						SetCursor(i);
					}
					Input_Confirm();
					return true;
				}
				else if (Active_Cursor != i
						&& MouseMoveChecker.IsMoved()) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					SetCursor(i);
				}
				break;
			}
		}
		return false;
	}

	private void Input_Confirm() {
		if (Active_Cursor == MenuItem.Return) {
			Input_Cancel();
			return;
		}
		switch (Active_Cursor) {
		case MenuItem.Promotion:
			Set_Cooperation();
			break;
		case MenuItem.Wrestler:
			Set_OrgWrestlerSelect();
			break;
		case MenuItem.ViewTitle:
		{
			// The background is turned on here and turned off when the belt list closes in
			// Update_BeltSelect.
			FP_MainMenu.inst.obj_BackGround.SetActive(true);
			Transform trans_ui = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
			Instantiate(FP_MainMenu.inst.prefab_TitleList, trans_ui);
			// The list is given beltList. The index it returns is mapped through beltList in
			// OpenBeltDetailsDialog.
			Dialog_Select_TitleMatch.inst.Init(Dialog_Select_TitleMatch.MenuType.FirePromoter, beltList, null, 0, false, true, false);
			Instantiate(FP_MainMenu.inst.prefab_BeltDetails, trans_ui);
			seq = Seq.ViewTitle;
		}
			break;
		case MenuItem.Ranking:
			// Reuses a ranking view that is still set. Otherwise it instantiates one and wires it
			// to the guide and the year-end ranking holder.
			if (_ranking == null) {
				GameObject obj_ranking = Instantiate(FP_MainMenu.inst.prefab_Ranking);
				_ranking = obj_ranking.GetComponent<FPM_yearEnd_detailAll>();
				_ranking.SetGuide(Guide.inst);
				FPM_Menu_YearEnd.SetRankingDetail(_ranking);
			}
			seq = Seq.Ranking;
			break;
		case MenuItem.Advice_Situation:
			Instantiate(FP_MainMenu.inst.prefab_Advice);
			Dialog_OrgAdvice.inst.ChangePage(Dialog_OrgAdvice.Page.Situation);
			seq = Seq.Advice;
			break;
		case MenuItem.Advice_Generic:
			Instantiate(FP_MainMenu.inst.prefab_Advice);
			Dialog_OrgAdvice.inst.ChangePage(Dialog_OrgAdvice.Page.Generic);
			seq = Seq.Advice;
			break;
		default:
			break;
		}
	}

	private void Input_Cancel() {
		// The first cancel moves the cursor to Return, and a second cancel returns to the main
		// menu.
		if (Active_Cursor == MenuItem.Return) {
			// メインメニューに戻る
			FP_MainMenu.inst.Show(true);
			Show(false);
			FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Main, 4, string.Empty);
			Active_Cursor = MenuItem.Promotion;
		}
		else {
			SetCursor(MenuItem.Return);
		}
	}
	private void User_Input() {
		if (Mouse_Input()) return;
		Keybord_Input();
	}

	void Set_OrgWrestlerSelect() {
		Transform trans = GameObject.Find("UI_DialogCamera").transform;
		Instantiate(FP_MainMenu.inst.prefab_WrestlerSelect, trans);
		FP_MainMenu.inst.SetGuidID(5);
		Dialog_WrestlerSelect.inst.Init(Dialog_WrestlerSelect.MenuMode.FirePromoter, PadPort.Any, MenuPadKind.COM, WrestlerSelectCommon.PromoterListElm.All, Dialog_WrestlerSelect.ExcludedWrestler.None, -1, -1, WrestlerID.Invalid, false, false, false, true, false);
		seq = Seq.Wrestler;
	}
	void Set_Cooperation() {
		// Attaches the data view as a component to an existing scene object. Update waits for its
		// singleton to become null.
		GameObject org = GameObject.Find("UI_Root/UI_Camera/Information_Menu");
		org.AddComponent<Organization_DataView>();
		FP_MainMenu.inst.SetGuidID(302);
		seq = Seq.Promotion;
	}
	void Update_BeltSelect() {
		// A result of -2 is treated as still selecting, -1 as closing the list, and any other
		// value as an index into beltList.
		int ret = Dialog_Select_TitleMatch.inst.GetResult();
		if (ret == -2) {
			;
		}
		else if (ret == -1) {
			// ベルト選択ダイアログを閉じて、当該メニューのカーソルを表示させる
			Destroy(Dialog_Select_TitleMatch.inst.gameObject);
			// Both dialogs created for ViewTitle are destroyed together.
			Destroy(Dialog_BeltDetails.inst.gameObject);
			SetCursor(Active_Cursor);
			FP_MainMenu.inst.obj_BackGround.SetActive(false);
			seq = Seq.Selecting;
		}
		else {
			OpenBeltDetailsDialog(ret);
		}
	}
	void OpenBeltDetailsDialog(int idx) {
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		// The index goes through beltList to reach org_belt. For example, idx 0 gives
		// org_belt[beltList[0]], which is org_belt[0].
		TitleMatch_Data belt = data.org_belt[beltList[idx]].data;
		Dialog_BeltDetails.inst.Wakeup_Dialog(Dialog_BeltDetails.MenuType.FirePromoter, belt);
		// The list is hidden, not destroyed, so the BeltDetails state can show it again and resume
		// it.
		Dialog_Select_TitleMatch.inst.gameObject.SetActive(false);
		ScrollText.inst.SetText(StringData.GetInfohDescription(GlobalParam.IFH_VAL.infoh_029_01));
		seq = Seq.BeltDetails;
	}

	void Update () {
		FP_MainMenu.inst.UpdateMpMainMenu();
		switch(seq) {
		case Seq.Selecting:
			User_Input();
			break;
		case Seq.Promotion:
			if(Organization_DataView.inst == null) {
				SetCursor(Active_Cursor);
				seq = Seq.Selecting;
				FP_MainMenu.inst.SetGuidID(1);
			}
			break;
		case Seq.Wrestler:
			// The wrestler dialog stays alive until it clears flg_Active, and then it is destroyed
			// here.
			if (!Dialog_WrestlerSelect.inst.flg_Active) {
				Destroy(Dialog_WrestlerSelect.inst.gameObject);
				FP_MainMenu.inst.SetGuidID(1);
				SetCursor(Active_Cursor);
				seq = Seq.Selecting;
			}
			break;
		case Seq.ViewTitle:
			Update_BeltSelect();
			break;
		case Seq.BeltDetails:
			if (!Dialog_BeltDetails.inst.isActive) {
				ScrollText.inst.SetText(StringData.GetInfohDescription(GlobalParam.IFH_VAL.infoh_028_00));
				Dialog_Select_TitleMatch.inst.gameObject.SetActive(true);
				Dialog_Select_TitleMatch.inst.Resume();
				seq = Seq.ViewTitle;
			}
			break;
		case Seq.Ranking:
			// Clearing _ranking makes the next confirm build a fresh view.
			if (!_ranking.flg_Active) {
				Destroy(_ranking.gameObject);
				_ranking = null;
				SetCursor(Active_Cursor);
				seq = Seq.Selecting;
				FP_MainMenu.inst.SetGuidID(1);
			}
			break;
		case Seq.Advice:
			// The advice dialog is considered closed once its singleton is null.
			if (Dialog_OrgAdvice.inst == null) {
				SetCursor(Active_Cursor);
				seq = Seq.Selecting;
			}
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// The order sets button position and cursor order, and matches the label columns read in
	/// InitMenuButtons. Num sizes the button array.
	/// </summary>
	enum MenuItem
	{
		Invalid = -1,
		Promotion,
		Wrestler,
		ViewTitle,
		Ranking,
		Advice_Situation,
		Advice_Generic,
		Return,
		Num,
	}

	enum Seq
	{
		Selecting,
		Promotion,
		Wrestler,
		ViewTitle,
		BeltDetails,
		Ranking,
		Advice,
		None = -1,
	}
}
