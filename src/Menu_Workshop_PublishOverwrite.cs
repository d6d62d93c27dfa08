/*
 * Shows an overwrite confirmation dialog with a scroll list of item titles and AddItem and Back
 * buttons found by child name. SetItem and ResetItem fill and empty the list from a prefab. While
 * m_SelectingMenu is true, Update restores the last selected button whenever the EventSystem loses
 * its selection; SetActive and SelectingMenu control that flag. Deciding either button clears the
 * flag and mutes the next cursor sound before raising onAddItem or onBack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Workshop_PublishOverwrite : Menu_Workshop_MenuBase
{
	// 選択肢.
	public enum Item
	{
		AddItem,
		Back,
	}

	public delegate void OnDecide();
	public OnDecide onAddItem {get; set;}
	public OnDecide onBack {get; set;}
	
	[SerializeField]
	private GameObject			m_ScrollItemPrefab;
	private Transform			m_ViewRoot;
	/// <summary>
	/// Last selected object seen by Update. It is restored when the selection becomes null, and
	/// MenuSelect compares against it to skip a sound on reselection.
	/// </summary>
	private GameObject			m_SelectedObject;
	private bool				m_SelectingMenu;
	private bool				m_IsPlayMenuSelectSound;

	private string[] ItemName =
	{
		"Btn_AddItem",
		"Btn_Back",
	};

	private void Awake()
	{
		this.m_ViewRoot = this.transform.Find("Scroll View/Viewport/Content");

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


		Text text = transform.Find("Label").GetComponent<Text>();
		text.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishOverwrite_Title);

		// Back.
		text = transform.Find(ItemName[(int)Item.Back]).GetComponentInChildren<Text>();
		text.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishOverwrite_Return);

		// AddItem.
		text = transform.Find(ItemName[(int)Item.AddItem]).GetComponentInChildren<Text>();
		text.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishOverwrite_AddItem);

		// Starting muted means the first selection after Awake makes no cursor sound.
		this.m_IsPlayMenuSelectSound = false;
		this.m_SelectingMenu = false;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.m_SelectingMenu)
		{
			// If the selection was lost, for example by clicking empty space, the last recorded
			// object is selected again.
			if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(this.m_SelectedObject);
			}

			this.m_SelectedObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
		}
	}

	void OnAddItem(UnityEngine.EventSystems.BaseEventData eventData)
	{
		if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
		{
			return;
		}

		this.m_IsPlayMenuSelectSound = false;
		this.m_SelectingMenu = false;
		onAddItem();
	}
	
	void OnBack(UnityEngine.EventSystems.BaseEventData eventData)
	{
		if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
		{
			return;
		}
		
		this.m_IsPlayMenuSelectSound = false;
		this.m_SelectingMenu = false;
		onBack();
	}

	void MenuSelect(UnityEngine.EventSystems.BaseEventData eventData)
	{
		GameObject go = eventData.selectedObject;
		// No sound plays for a null selection, for reselecting the recorded object (as when Update
		// restores it), or while muted; each of these re-arms the flag.
		if (go == null || go == this.m_SelectedObject || !this.m_IsPlayMenuSelectSound)
		{
			this.m_IsPlayMenuSelectSound = true;
			return;
		}
		
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, 
		                         Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
	}

	public void ResetItem()
	{
		foreach (Transform item in m_ViewRoot )
		{
			// Destroy is deferred to the end of the frame, so the old rows remain children until
			// then.
			Destroy(item.gameObject);
		}
	}
	
	public void SetItem(string title)
	{
		// Each call adds one row under the content root with the prefab's local layout
		// (worldPositionStays false) and writes the title to its "Text" child.
		GameObject go = Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecideItem"), this.m_ViewRoot, false) as GameObject;
		go.transform.Find("Text").GetComponent<Text>().text = title;
	}

	public override GameObject GetGameObject(int value)
	{
		return this.transform.Find(this.ItemName[value]).gameObject;
	}

	public override void SetActive(bool isActive)
	{
		// Showing the dialog turns on the selection upkeep in Update; hiding it turns it off.
		this.m_SelectingMenu = isActive;
		base.SetActive(isActive);
	}

	public void SelectingMenu(bool isSelect)
	{
		this.m_SelectingMenu = isSelect;
		Image img = GetGameObject((int)Item.AddItem).GetComponent<Image>();
		// Turning raycast targets off keeps both buttons from receiving pointer events while the
		// flag is false.
		img.raycastTarget = isSelect;
		Image img2 = GetGameObject((int)Item.Back).GetComponent<Image>();
		img2.raycastTarget = isSelect;
	}
}
