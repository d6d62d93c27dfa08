/*
 * Drives a two-button Workshop publish menu whose AddItem and Back buttons are found as children
 * by name. Awake wires submit, left click, hover and select events from each button's
 * Menu_Workshop_UIEventHandler to this class, caches Back's highlighted sprite and sets the
 * labels. The decide handlers raise onAddItem or onBack. Update raises onCursorLeft when a left
 * press arrives while the leftmost usable button stays selected. A decision clears
 * m_IsPlayMenuSelectSound so that the next selection change makes no cursor sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class Menu_Workshop_PublishMenu : Menu_Workshop_MenuBase
{
	// 選択肢.
	public enum Item
	{
		AddItem,
		Back,
		None,
	}

	//　決定時.
	public delegate void OnDecide();
	public OnDecide onAddItem { get; set; }
	public OnDecide onBack { get; set; }
	public OnDecide onCursorLeft { get; set; }

	/// <summary>
	/// Selection seen at the end of the previous Update, used to require that a button stayed
	/// selected before a left press counts.
	/// </summary>
	GameObject m_lastSelectedGameObject = null;

	/// <summary>
	/// Child names indexed by the Item values AddItem and Back.
	/// </summary>
	private string[] ItemName =
	{
		"AddItem",
		"Back",
	};

	/// <summary>
	/// Set by SetSelectableAddItem; when false, Update treats Back as the leftmost button.
	/// </summary>
	bool m_SelectableAddItem;
	Sprite		m_BtnHighlightedSprite;
	// 効果音鳴らす鳴らさない.
	bool		m_IsPlayMenuSelectSound;

	private void Awake()
	{
		// AddItem.
		Menu_Workshop_UIEventHandler handler = transform.Find(ItemName[ (int)Item.AddItem ]).GetComponent<Menu_Workshop_UIEventHandler>();
		handler.onSubmit += this.OnAddItem;
		handler.onPointerClick += this.OnAddItem;
		handler.onPointerEnter += this.SetGameObjectSelected;
		handler.onSelect += this.MenuSelect;

		// Back.
		handler = transform.Find(ItemName[ (int)Item.Back ]).GetComponent<Menu_Workshop_UIEventHandler>();
		handler.onSubmit += this.OnBack;
		handler.onPointerClick += this.OnBack;
		handler.onPointerEnter += this.SetGameObjectSelected;
		handler.onSelect += this.MenuSelect;

		// ハイライトスプライトを取得しておく.
		Button btn = GetGameObject((int)Item.Back).GetComponent<Button>();
		// Cached so ForceTargetToHighlightedSprite can later put this sprite on a button's
		// graphic.
		m_BtnHighlightedSprite = btn.spriteState.highlightedSprite;


		// AddItem.
		Text text = transform.Find(ItemName[(int)Item.AddItem]).GetComponentInChildren<Text>();
		text.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishMenu_AddItem);

		// Return.
		text = transform.Find(ItemName[(int)Item.Back]).GetComponentInChildren<Text>();
		text.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishMenu_Return);

		this.m_IsPlayMenuSelectSound = true;
	}

	private void Start()
	{
	}

	private void Update ()
	{
		if (UnityEngine.EventSystems.EventSystem.current == null)
		{
			return;
		}

        var go = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        // When AddItem can be selected it is the leftmost target; otherwise Back is. The press
        // counts only if the same button was also selected on the previous frame.
        if (m_SelectableAddItem)
        {
            if (go == GetGameObject(0)
                && m_lastSelectedGameObject == GetGameObject(0)
                && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
            {
                OnCursorLeft();
            }
        }
        else
        {
            if (go == GetGameObject(1) && m_lastSelectedGameObject == GetGameObject(1)
                && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
            {
                OnCursorLeft();
            }
        }

		m_lastSelectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
	}

	void OnAddItem(UnityEngine.EventSystems.BaseEventData eventData)
	{
		// Pointer clicks count only with the left button; submit events from keyboard or pad are
		// not PointerEventData and pass.
		if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
		{
			return;
		}

		// A non-interactable AddItem, set through SetSelectableButtonAddItem, ignores decisions.
		if (!GetGameObject((int)Item.AddItem).GetComponent<Button>().interactable)
		{
			return;
		}

		// Mutes the cursor sound for the next selection change; MenuSelect then sets the flag back
		// to true.
		m_IsPlayMenuSelectSound = false;
		onAddItem();
	}

	void OnBack(UnityEngine.EventSystems.BaseEventData eventData)
	{
		if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
		{
			return;
		}

		if (!GetGameObject((int)Item.Back).GetComponent<Button>().interactable)
		{
			return;
		}

		// Keeps Back drawn with its highlighted sprite after it is decided.
		this.ForceTargetToHighlightedSprite(Item.Back);

		m_IsPlayMenuSelectSound = false;
		onBack();
	}

	//左ボタンを押した時にコールバックされる関数
	void OnCursorLeft()
	{
		onCursorLeft();
	}

	void MenuSelect(UnityEngine.EventSystems.BaseEventData eventData)
	{
		GameObject go = eventData.selectedObject;

        // A null selection or a muted flag plays no sound and re-arms the flag, so one selection
        // event is muted per decision.
        if (go == null || !(m_IsPlayMenuSelectSound))
        {
            m_IsPlayMenuSelectSound = true;
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
            Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
	}

	public override GameObject GetGameObject(int value)
	{
		// Maps an Item index to its child name and resolves it through the name-based
		// GetGameObject.
		return GetGameObject(ItemName[value]);
	}

	#region 外部公開メソッド.
	public void SetSelectableAddItem( bool isEnable ){
		m_SelectableAddItem = isEnable;

		Button btn = GetGameObject((int)Item.AddItem).GetComponent<Button>();
		Image img = GetGameObject((int)Item.AddItem).GetComponent<Image>();
		// Turns the Button component on or off, stops the image from taking raycasts, and also
		// switches which button Update treats as leftmost.
		btn.enabled = isEnable;
		img.raycastTarget = isEnable;
	}
	/// <summary>
	/// [追加アイテム]ボタンの有効・無効を設定.
	/// </summary>
	/// <param name="isEnable">選択が有効か無効か.</param>
	public void SetSelectableButtonAddItem( bool isEnable )
	{
		Button btn = GetGameObject((int)Item.AddItem).GetComponent<Button>();
		Image img = GetGameObject((int)Item.AddItem).GetComponent<Image>();
		// Unlike SetSelectableAddItem, this only changes interactable, which OnAddItem checks, and
		// leaves m_SelectableAddItem alone.
		btn.interactable = isEnable;
		img.raycastTarget = isEnable;
	}

	/// <summary>
	/// [Back]ボタンの有効・無効を設定..
	/// </summary>
	/// <param name="isEnable">選択が有効か無効か.</param>
	public void SetSelectableButtonBackItem( bool isEnable )
	{
		Button btn = GetGameObject((int)Item.Back).GetComponent<Button>();
		Image img = GetGameObject((int)Item.Back).GetComponent<Image>();
		btn.interactable = isEnable;
		img.raycastTarget = isEnable;
	}

	/// <summary>
	/// ボタンを強制でハイライト表示にする.
	/// </summary>
	/// <param name="item"></param>
	public virtual void ForceTargetToHighlightedSprite(Item item )
	{
		Button button = GetGameObject((int)item).GetComponent<Button>();
		if( button != null )
		{
			// Replaces the sprite on the button's target graphic; without a Button nothing
			// changes.
			button.targetGraphic.gameObject.GetComponent<Image>().sprite = this.m_BtnHighlightedSprite;
		}
	}
	#endregion
}
