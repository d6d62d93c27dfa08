/*
 * Runs a five-button management submenu whose buttons are built by Init from the current progress
 * data. Sponsor and BroadcastContracts are disabled, and skipped by the cursor, when no
 * registration entry has a nonzero ID. Each frame in the Menu state, mouse input is read first and
 * pad input only if the mouse did not consume the frame. Confirming Sponsor or BroadcastContracts
 * starts a fade-out and sets WaitFadeOut, after which Update loads the matching scene and moves to
 * End. Init must run before Show, because Show's UpdateButton reads the button array that
 * InitMenuButtons fills.
 */
using UnityEngine;
using System.Collections;

public class FP_MainMenu_Manage : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static FP_MainMenu_Manage inst;
	private GameObject[] Obj_Button;
	private MenuItem Active_Cursor;
	private Seq _seq;
	private eNextScene _next;
	/// <summary>
	/// True when no sponsor registration has a nonzero SponsorID. Set once in InitMenuButtons and
	/// read by cursor movement, UpdateButton and BtnEnable.
	/// </summary>
	private bool _not_sponsor;
	private bool _not_broadcast;

	private void Awake() {
		inst = this;
		_next = eNextScene.non;
		_seq = Seq.None;
	}
	public void Init() {
		InitMenuButtons();
		Active_Cursor = MenuItem.ExpandGym;
		_seq = Seq.Menu;
	}
	public void Show(bool sw) {
		gameObject.SetActive(sw);
		if (sw) {
			FP_MainMenu.inst.Set_Title(FP_MainMenu.MenuTitleTex.Manage);
			FP_MainMenu.inst.ChangeBG(FP_EventBG.MEETING);
			UpdateButton();
		}
	}

	private void InitMenuButtons() {
		int language = (int)SaveData.GetLanguage();
		Obj_Button = new GameObject[(int)MenuItem.Num];
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		for (int i = 0; i < (int)MenuItem.Num; i++) {
			GameObject button = Obj_Button[i] = Instantiate(FP_MainMenu.inst.prefab_MenuButton, gameObject.transform);
			button.transform.localScale = Vector3.one;
			// Buttons stack downward 40 units apart from y = 180, so item 4 (Return) sits at y =
			// 20.
			button.transform.localPosition = new Vector3(-390, 180 - (40 * i));
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			select.Set_Label(FP_StringData.MainMenu_Manage[language, i], Menu_SceneManager.MainMenuBtnType.Invalid);
			if (i == (int)MenuItem.Sponsor) {
				bool isSponsored = false;
				// One entry with a nonzero ID is enough to enable the button. An empty array
				// leaves it disabled.
				for (int j = 0; j < data.regist_sponsor.Length; j++) {
					if (data.regist_sponsor[j].SponsorID != 0) {
						isSponsored = true;
						break;
					}
				}
				if (!isSponsored) {
					select.ActiveCollider(false);
					select.Set_Active(ButtonSelect.State.Disabled);
				}
				_not_sponsor = !isSponsored;
			}
			else if (i == (int)MenuItem.BroadcastContracts) {
				bool isBroadcast = false;
				for (int j = 0; j < data.regist_broadcast.Length; j++) {
					if (data.regist_broadcast[j].BroadcastID != 0) {
						isBroadcast = true;
						break;
					}
				}
				if (!isBroadcast) {
					select.ActiveCollider(false);
					select.Set_Active(ButtonSelect.State.Disabled);
				}
				_not_broadcast = !isBroadcast;
			}
		}
	}
	private void UpdateButton() {
		for (MenuItem i = MenuItem.ExpandGym; i < MenuItem.Num; i++) {
			GameObject button = Obj_Button[(int)i];
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			// The cursor highlight is checked first, so the active item always shows On.
			if (i == Active_Cursor) {
				select.Set_Active(ButtonSelect.State.On);
			}
			else if ((i == MenuItem.Sponsor && _not_sponsor)
					|| (i == MenuItem.BroadcastContracts && _not_broadcast)) {
				select.Set_Active(ButtonSelect.State.Disabled);
			}
			else {
				select.Set_Active(ButtonSelect.State.Off);
			}
		}
	}
	private void SetCursor(MenuItem cur) {
		Active_Cursor = cur;
		FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, (int)Active_Cursor, string.Empty);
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
			// Up moves one step and then skips disabled items in descending order. From Return
			// with both flags set, the cursor passes BroadcastContracts, then Sponsor, and lands
			// on ProduceMerchandise in one press. Going below ExpandGym wraps to Return.
			Active_Cursor--;
			if (Active_Cursor == MenuItem.BroadcastContracts && _not_broadcast) {
				Active_Cursor--;
			}
			if (Active_Cursor == MenuItem.Sponsor && _not_sponsor) {
				Active_Cursor--;
			}
			if (Active_Cursor < MenuItem.ExpandGym) {
				Active_Cursor = MenuItem.Return;
			}
			SetCursor(Active_Cursor);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Down checks in ascending order so both disabled items can be skipped at once. From
			// ProduceMerchandise with both flags set, the cursor lands on Return. Going past
			// Return wraps to ExpandGym.
			Active_Cursor++;
			if (Active_Cursor == MenuItem.Sponsor && _not_sponsor) {
				Active_Cursor++;
			}
			if (Active_Cursor == MenuItem.BroadcastContracts && _not_broadcast) {
				Active_Cursor++;
			}
			if (Active_Cursor > MenuItem.Return) {
				Active_Cursor = MenuItem.ExpandGym;
			}
			SetCursor(Active_Cursor);
		}
	}
	private bool Mouse_Input() {
		// A right click acts as cancel and returns true, so pad input is not read in the same
		// frame.
		if (Input.GetMouseButtonDown(1)) {
			Input_Cancel();
			return true;
		}
		if (!Menu_MouseInput.Check_HitObject()) {
			return false;
		}
		for (MenuItem i = MenuItem.ExpandGym; i < MenuItem.Num; i++) {
			GameObject button = Obj_Button[(int)i];
			ButtonSelect select = button.GetComponent<ButtonSelect>();
			if (select.IsHitMousePointer()) {
				// A click selects and confirms the hovered button. Hovering moves the cursor only
				// after the mouse has moved, so a resting pointer does not override pad
				// navigation.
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
				// Only the first button under the pointer is handled.
				break;
			}
		}
		return false;
	}
	private void Set_Dialog(MenuItem cursor) {
		switch (cursor) {
		case MenuItem.ExpandGym:
			Instantiate(FP_MainMenu.inst.prefab_Facility);
			// Disabling the component stops Update, so this menu reads no input while the dialog
			// is open.
			enabled = false;
			break;
		case MenuItem.ProduceMerchandise:
			Instantiate(FP_MainMenu.inst.prefab_Goods);
			enabled = false;
			BtnEnable(false);
			break;
		case MenuItem.Sponsor:
			break;
		case MenuItem.BroadcastContracts:
			break;
		case MenuItem.Return:
		default:
			break;
		}
	}

	private void Input_Confirm() {
		if (Active_Cursor == MenuItem.Return) {
			Input_Cancel();
			return;
		}
		// Sponsor and BroadcastContracts only start the fade here. Set_Dialog does nothing for
		// them, and Update completes the scene change once the fade finishes.
		if (Active_Cursor == MenuItem.Sponsor) {
			// スポンサー契約遷移
			_seq = Seq.WaitFadeOut;
			_next = eNextScene.sponsor;
			FPM_Menu_Sponsor.SetMainMenu(true);
			Fade.inst.FadeOut(10);
		}
		else if (Active_Cursor == MenuItem.BroadcastContracts) {
			// 放送契約遷移
			_seq = Seq.WaitFadeOut;
			_next = eNextScene.broadcast;
			Fade.inst.FadeOut(10);
		}
		Set_Dialog(Active_Cursor);
	}

	private void Input_Cancel() {
		// Cancel works in two steps: from any other item it first moves the cursor to Return, and
		// a second cancel goes back to the main menu.
		if (Active_Cursor == MenuItem.Return) {
			// メインメニューに戻る
			FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Main;
			FP_MainMenu.inst.Show(true);
			Show(false);
			FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Main, 2, string.Empty);
			// Resets the cursor so the next opening starts at the top.
			Active_Cursor = MenuItem.ExpandGym;
		}
		else {
			SetCursor(MenuItem.Return);
		}
	}
	private void User_Input() {
		if (Mouse_Input()) return;
		Keybord_Input();
	}

	void Update () {
		// Called every frame, whatever the state, including End.
		FP_MainMenu.inst.UpdateMpMainMenu();
		switch(_seq)
		{
		case Seq.Menu:
			User_Input();
			break;
		case Seq.WaitFadeOut:
			if (Fade.inst.IsFadeFinish()) {
				switch (_next) {
				case eNextScene.broadcast:
					StartCoroutine(LoadNextScene("Scene_FP_Broadcast"));
					break;
				case eNextScene.sponsor:
					StartCoroutine(LoadNextScene("Scene_FP_Sponsor"));
					break;
				default: break;
				}
				// Moving to End right after starting the coroutine ensures the load starts only
				// once. End has no case, so input stops.
				_seq = Seq.End;
			}
			break;
		}
	}

	private IEnumerator LoadNextScene(string next_scene)
	{
		var async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(next_scene);
		// With activation held, load progress stops at 0.9. The loop waits a frame at a time for
		// that point and then lets the scene switch in.
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return 0;
		}
		async.allowSceneActivation = true;
	}

	/// <summary>
	/// Indices 2 and 3 are Sponsor and BroadcastContracts. While their registrations are missing,
	/// their colliders stay off whatever flg is.
	/// </summary>
	public void BtnEnable(bool flg) {
		for (int i = 0; i < Obj_Button.Length; i++) {
			ButtonSelect btn = Obj_Button[i].GetComponent<ButtonSelect>();
			if(i == 2) {
				if(_not_sponsor)
					btn.ActiveCollider(false);
				else
					btn.ActiveCollider(flg);
			}
			else if(i == 3) {
				if(_not_broadcast)
					btn.ActiveCollider(false);
				else
					btn.ActiveCollider(flg);
			}
			else {
				btn.ActiveCollider(flg);
			}
		}
	}

	/// <summary>
	/// The member order sets on-screen position and cursor wrap order. Num sizes the button array.
	/// </summary>
	enum MenuItem
	{
		Invalid = -1,
		ExpandGym,
		ProduceMerchandise,
		Sponsor,
		BroadcastContracts,
		Return,
		Num,
	}

	/// <summary>
	/// None until Init. Only Menu reads input.
	/// </summary>
	enum Seq
	{
		Menu,
		WaitFadeOut,
		End,
		None = -1,
	}
	enum eNextScene
	{
		non = 0,
		sponsor,
		broadcast,
	}
}
