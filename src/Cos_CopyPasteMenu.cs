/*
 * Runs a pop-up Copy/Paste context menu reached through a static instance. Open positions it at
 * the pointer or the selected item, Initialize enables and colours the two buttons, and showing it
 * saves the previous selection in the shared Cos_Main.Context before selecting Copy. Close
 * restores that selection, hides the menu and clears the highlight that was set on open, chosen by
 * copyInfo.mode. Enabling and disabling the menu toggles a blocker whose click closes it. Copy and
 * Paste forward to Cos_CoseditCanvas and then close, and Update closes the menu on gamepad cancel
 * inputs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Cos_CopyPasteMenu : MonoBehaviour {
	/// <summary>
	/// Set in Awake; Update and outside callers reach the menu through it, and the last instance to
	/// wake replaces any earlier one.
	/// </summary>
	public static Cos_CopyPasteMenu inst;

	[SerializeField] private Color enableColor;
	[SerializeField] private Color disableColor;
	[SerializeField] private GameObject blocker;

	public GameObject copyButton;

	/// <summary>
	/// Set when the menu is shown and cleared in Close; Update reads gamepad input only while this
	/// is true.
	/// </summary>
	public bool isCopyPasteMenuActive;


	void Awake() {
		inst = this;
	}

	void Start() {
		// Hides itself at start; Awake has already set inst, so Open can still reach the inactive
		// menu.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Finds the children named Copy, Paste and their Text by path on every call, so those
	/// hierarchy names must stay as they are.
	/// </summary>
	public void Initialize(bool copyEnable, bool pasteEnable) {
		copyButton	 = transform.Find("Copy").gameObject;
		Button copy_btn  = transform.Find("Copy").GetComponent<Button>();
		Button pasteButton = transform.Find("Paste").GetComponent<Button>();
		Text copyText	 = transform.Find("Copy/Text").GetComponent<Text>();
		Text pasteText	 = transform.Find("Paste/Text").GetComponent<Text>();

		copyText.color  = (copyEnable)  ? enableColor : disableColor;
		pasteText.color = (pasteEnable) ? enableColor : disableColor;

		copy_btn.interactable	 = copyEnable;
		pasteButton.interactable = pasteEnable;

        Cos_MouseEventSoundHandler[] soundHandler = 
            GetComponentsInChildren<Cos_MouseEventSoundHandler>();
        for(int i = 0; i < soundHandler.Length; i++) {
            // Copying i gives each lambda its own index, since all closures in a for loop share
            // the loop variable.
            int index = i;
            // カーソル移動音
            soundHandler[i].onPointerEnter += 
                (PointerEventData _) => {
                    // The cursor sound plays only over interactable buttons, so hovering a
                    // disabled Paste is silent.
                    if (soundHandler[index].GetComponent<Selectable>().interactable) {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, 
                                                  Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    }
                };
        }

		copy_btn.GetComponent<Cos_MouseEventHandler>().onPointerEnter +=
			(PointerEventData _) => {
				EventSystem.current.SetSelectedGameObject(copy_btn.gameObject);
			};

		pasteButton.GetComponent<Cos_MouseEventHandler>().onPointerEnter +=
			(PointerEventData _) => {
				// Hover selects Copy unconditionally but selects Paste only when it is enabled.
				if (pasteButton.interactable)
					EventSystem.current.SetSelectedGameObject(pasteButton.gameObject);
			};
	}

	void OnEnable() {
		blocker.SetActive(true);
	}

	void OnDisable() {
		blocker.SetActive(false);
	}

	// Open スタイルのメニューを開く
	public void Open(Cos_CoseditCanvas.ContextMenuLocation loc, bool copy_enable, bool paste_enable) {
		Cos_GlobalContext Context = Cos_Main.Context;

		isCopyPasteMenuActive = true;

		// RightClickの位置に合わせてPopupする
		//
		if (loc == Cos_CoseditCanvas.ContextMenuLocation.Pointer) {
			// Positioning happens before Initialize and activation.
			Cos_CoseditCanvas.inst.CalcMenuPosFromMousePointer(transform as RectTransform);
		} else {
			Cos_CoseditCanvas.inst.CalcMenuPosAtSelectedItem(transform as RectTransform);
		}

		Initialize(copy_enable, paste_enable);

		// 表示する
		//
		gameObject.SetActive(true);
		// Must be saved before the next line moves focus to Copy, or Close would restore the Copy
		// button instead.
		Cos_Main.Context.oldSelectedGameObject = EventSystem.current.currentSelectedGameObject;
		EventSystem.current.SetSelectedGameObject(copyButton);


		// 色が選択されたまま"Copy Paste Menu"が開いたときに、
		// ドロップダウンリストが畳まれてしまうので、
		// その対策として色のドロップダウンリストが開いているとき、
		// そのボタンをハイライトしておく。
		// メニューが閉じたときは、SetHighLightはfalseになるのですが。。。
		//
		if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color) {
			Cos_PartsSetting.inst.layer[(int)Context.copyInfo.color.layer].SetButtonHighlight_Color(true);
		}
		else if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume) { 
			Cos_PartsSetting.inst.SetButtonHighlight_Dropdown(true);
		}
		else if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume) {
			int no = Context.copyInfo.bank.number;
			Cos_CostumeBankSetting.inst.bank[no].SetButtonHighlight_Bank(true);
		}
	}

	// Openスタイルのメニューを開く
	public void Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode mode, Transform trans) {
		Cos_GlobalContext context = Cos_Main.Context;

		// The mode is stored first so that the highlight branches in Open, and later in Close, use
		// it.
		context.copyInfo.mode = mode;

		switch (mode) {
	    case Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color:
			// The layer is looked up by the name of the clicked transform's grandparent.
			context.copyInfo.color.layer = Cos_CmnConst.LayerNameLayerEnumDict[trans.parent.parent.name];
			Open(Cos_CoseditCanvas.ContextMenuLocation.SelectedItem, true, Cos_Main.Context.copyInfo.color.valid);
			break;
		
	    case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume:
			PartsTexEnum kind = Cos_CmnConst.DropdownPartsKind[context.bui];
			// Paste is allowed only when the copied data is valid and came from the same part kind
			// as the currently selected dropdown entry.
			bool pasteEnable = context.copyInfo.bui.valid && context.copyInfo.bui.bui == kind;
			Open(Cos_CoseditCanvas.ContextMenuLocation.SelectedItem, true, pasteEnable);
			break;

	    case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume:
			int no = context.copyInfo.bank.number;
			pasteEnable = context.bank.valid[no] && context.copyInfo.bank.valid;
			// Copy and paste are both disabled for an empty bank slot; paste also needs valid
			// copied bank data.
			Open(Cos_CoseditCanvas.ContextMenuLocation.SelectedItem, context.bank.valid[no], pasteEnable);
			break;

	    case Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume:
			// Repeats the show steps inline, always positions at the selected item, and sets no
			// highlight; Close has no branch for this mode either.
			Cos_InputHandler.inst.OnNameClicked();
			isCopyPasteMenuActive = true;
			Initialize(true, context.copyInfo.wrestler.valid);
			Cos_CoseditCanvas.inst.CalcMenuPosAtSelectedItem(transform as RectTransform);
			gameObject.SetActive(true);
			Cos_Main.Context.oldSelectedGameObject = EventSystem.current.currentSelectedGameObject;
			EventSystem.current.SetSelectedGameObject(copyButton);
			break;

	    default:
			// Other modes leave the menu closed, though copyInfo.mode has already been
			// overwritten.
			break;

		}
	}

	// CopyPasteMenu を閉じる
	//
	public void Close() {
		Cos_GlobalContext Context = Cos_Main.Context;

		EventSystem.current.SetSelectedGameObject(Cos_Main.Context.oldSelectedGameObject);

		gameObject.SetActive(false);

		isCopyPasteMenuActive = false;

		// 前に"Copy Past Menu" が開かれたときにハイライトしておいた
		// ボタンのハイライトを解除
		if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color) {
			// Reads the current copyInfo.mode, so the matching highlight is cleared only if the
			// mode has not changed since Open.
			Cos_PartsSetting.inst.layer[(int)Context.copyInfo.color.layer].SetButtonHighlight_Color(false);
		}
		else if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume) {
			Cos_PartsSetting.inst.SetButtonHighlight_Dropdown(false);
		}
		else if (Context.copyInfo.mode == Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume) {
			int no = Context.copyInfo.bank.number;
			Cos_CostumeBankSetting.inst.bank[no].SetButtonHighlight_Bank(false);
		}
	}

	// Copy/Pasteメニューが開いているときに、そのパネル以外をクリックしたときに呼ばれる
	//
	public void OnClicked_Blocker(BaseEventData ed) {
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		Close();
	}

	// "Copy"ボタンが押された時に呼ばれる
	// ここで、Cos_CoseditCanvasの同名メソッドを呼んでいる訳だが、
	// 関連処理の共通化は他にも考えられ、Cos_InputHandlerの同名メソッドでも似たような事をしている。
	// 現状では、その対称性を考慮して、ここで呼んでいるので、そのままにしておく。
	//
	public void OnPushedButton_Copy() {
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		Cos_CoseditCanvas.inst.Process_Copy();
		// Close runs after Process_Copy, so its highlight clearing reads copyInfo.mode as that
		// call leaves it.
		Close();
	}

	// "Paste"ボタンが押された時に呼ばれる
	//
	public void OnPushedButton_Paste() {
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		Cos_CoseditCanvas.inst.Process_Paste();
		Close();
	}

	// MENUボタンを押した時以外のReWireキー入力判定処理
	//
	public void Update() {
		if (isCopyPasteMenuActive) {
			// Cancel, Y or the context-menu button on any pad closes the menu with the same cancel
			// sound as a blocker click.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.ContextMenu)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				inst.Close();
			}
		}
	}
}
