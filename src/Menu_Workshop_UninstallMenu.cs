/*
 * Drives the workshop uninstall menu's five items (Wrestler, Referee, RingCraft, CharaCraft,
 * Return). Awake finds each child object by its name in ItemName, sets its label text and binds
 * its click, submit, pointer-enter and select events. Select events go to MenuSelect, which tracks
 * the chosen item, moves the marker and next-mark beside it and reports the change through
 * onMenuSelect. Clicks and submits go to the per-item Decided handlers, which ignore non-left
 * mouse buttons and call the matching owner delegate. The blocker is shown when Return is decided,
 * and hidden again by the next select event or by SetBlocker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// <para>ワークショップのアンインストールメニュー処理</para>
/// </summary>
public class Menu_Workshop_UninstallMenu : Menu_Workshop_MenuBase
{
	/// <summary>
	/// Child object names indexed by the Item values, so their order must match the enum, since
	/// Awake and GetGameObject index this array with (int)Item. Item.None has no entry here.
	/// </summary>
	private string[] ItemName = new string[]{"Wrestler" , "Referee" , "RingCraft" , "CharaCraft" , "Return"};
	public enum Item : int{
		Wrestler,
		Referee,
		RingCraft,
		CharaCraft,
		Return,
		None
	}
	/// <summary>
	/// Last item handled by MenuSelect. A select event for the item already held is ignored, so the
	/// marker animation and onMenuSelect run only when the selection changes.
	/// </summary>
	private Item m_SelectedItem;
	private Blt_MenuMarker m_Marker;
	/// <summary>
	/// Object toggled to lock input. ReturnDecided and SetBlocker(true) show it. Awake, every
	/// MenuSelect with a non-null selection and SetBlocker(false) hide it.
	/// </summary>
	private GameObject m_Blocker;
	private Menu_Online_NextMarker m_NextMark;

	/// <summary>項目が決定された場合</summary>
	public delegate void OnDecided();
	/// <summary>
	/// The owner must assign these before the user can click or submit, because each Decided
	/// handler calls its delegate directly.
	/// </summary>
	public OnDecided onWrestlerDecided { get; set; }
	public OnDecided onRefereeDecided { get; set; }
	public OnDecided onRingCraftDecided { get; set; }
	public OnDecided onCharaCraftDecided { get; set; }
	public OnDecided onReturnDecided { get; set; }

	/// <summary>選択項目の変更が成功した場合</summary>
	public delegate void OnMenuSelect(Item item);
	/// <summary>
	/// Called with the new item each time MenuSelect changes the selection. It must be assigned
	/// before the first select event reaches a menu item.
	/// </summary>
	public OnMenuSelect onMenuSelect { get; set; }

	/// <summary>
	/// <para>開始処理</para>
	/// </summary>
	private void Awake()
	{
		// The label is optional: the texture is loaded only when both the Label child and its
		// RawImage exist.
		Transform label = this.transform.Find("Label");
		if(null != label)
		{
			RawImage rawImage = label.GetComponent<RawImage>();
			if(null != rawImage)
			{
				rawImage.texture = Resources.Load<Texture>("Interface/Workshop/WORK_SHOP_Steam");
			}
		}
		// Marker and Next children are required. The next-mark starts hidden and stopped, and only
		// StartNextAnimation animates it again.
		m_Marker = this.transform.Find("Marker").GetComponent<Blt_MenuMarker>();
		m_NextMark = this.transform.Find("Next").GetComponent<Menu_Online_NextMarker>();
		m_NextMark.SetActive(false);
		m_NextMark.StopAnimation();

		m_Blocker = this.transform.Find("Blocker").gameObject;
		m_Blocker.SetActive(false);

		//レスラーの設定
		Menu_Workshop_UIEventHandler wrestlerEvent = this.transform.Find(ItemName[(int)(Item.Wrestler)]).GetComponent<Menu_Workshop_UIEventHandler>();
		// Mouse click and submit both decide the item. Pointer-enter is passed to the inherited
		// SetGameObjectSelected, and select events drive MenuSelect.
		wrestlerEvent.onPointerClick += WrestlerDecided;
		wrestlerEvent.onSubmit += WrestlerDecided;
		wrestlerEvent.onPointerEnter += SetGameObjectSelected;
		wrestlerEvent.onSelect += MenuSelect;

		//レフリーの設定
		Menu_Workshop_UIEventHandler refereeEvent = this.transform.Find(ItemName[(int)(Item.Referee)]).GetComponent<Menu_Workshop_UIEventHandler>();
		refereeEvent.onPointerClick += RefereeDecided;
		refereeEvent.onSubmit += RefereeDecided;
		refereeEvent.onPointerEnter += SetGameObjectSelected;
		refereeEvent.onSelect += MenuSelect;

		//リングクラフトの設定
		Menu_Workshop_UIEventHandler ringCraftEvent = this.transform.Find(ItemName[(int)(Item.RingCraft)]).GetComponent<Menu_Workshop_UIEventHandler>();
		ringCraftEvent.onPointerClick += RingCraftDecided;
		ringCraftEvent.onSubmit += RingCraftDecided;
		ringCraftEvent.onPointerEnter += SetGameObjectSelected;
		ringCraftEvent.onSelect += MenuSelect;

		//キャラクラフトの設定
		Menu_Workshop_UIEventHandler charaCraftEvent = this.transform.Find(ItemName[(int)(Item.CharaCraft)]).GetComponent<Menu_Workshop_UIEventHandler>();
		charaCraftEvent.onPointerClick += CharaCraftDecided;
		charaCraftEvent.onSubmit += CharaCraftDecided;
		charaCraftEvent.onPointerEnter += SetGameObjectSelected;
		charaCraftEvent.onSelect += MenuSelect;

		//戻るの設定
		Menu_Workshop_UIEventHandler returnEvent = this.transform.Find(ItemName[(int)(Item.Return)]).GetComponent<Menu_Workshop_UIEventHandler>();
		returnEvent.onPointerClick += ReturnDecided;
		returnEvent.onSubmit += ReturnDecided;
		// Only the Return item binds cancel, so a cancel event on it is handled the same as
		// deciding Return.
		returnEvent.onCancel += ReturnDecided;
		returnEvent.onPointerEnter += SetGameObjectSelected;
		returnEvent.onSelect += MenuSelect;

		//メニューのテキスト設定
		Text wrestlerText = this.transform.Find(ItemName[(int)(Item.Wrestler)]).GetComponentInChildren<Text>();
		wrestlerText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Menu_Wrestler);
		Text refereeText = this.transform.Find(ItemName[(int)(Item.Referee)]).GetComponentInChildren<Text>();
		refereeText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Menu_Referee);
		Text ringCraftText = this.transform.Find(ItemName[(int)(Item.RingCraft)]).GetComponentInChildren<Text>();
		ringCraftText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Menu_RingCraft);
		Text charaCraftText = this.transform.Find(ItemName[(int)(Item.CharaCraft)]).GetComponentInChildren<Text>();
		charaCraftText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Menu_CharaCraft);
		Text returnText = this.transform.Find(ItemName[(int)(Item.Return)]).GetComponentInChildren<Text>();
		returnText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Menu_Return);
	}

	/// <summary>
	/// <para>更新前処理</para>
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// <para>更新処理</para>
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// <para>指定した領域のGameObjectを取得する</para>
	/// </summary>
	public override GameObject GetGameObject(int value)
	{
		// value is an Item cast to int. Values 0 to 4 map to the names in ItemName, while
		// Item.None (5) is past the end of ItemName and throws IndexOutOfRangeException.
		return	GetGameObject(ItemName[value]);
	}

	public void StartNextAnimation()
	{
		m_NextMark.StartAnimation();
	}

	private void SetMarkerPos(GameObject obj)
	{
		// Keeps each marker's x and z and copies only the item's world y, so both markers move
		// vertically to line up with the chosen row.
		Vector3 pos = m_Marker.position;
		pos.y = obj.transform.position.y;
		m_Marker.position = pos;
		pos = m_NextMark.position;
		pos.y = obj.transform.position.y;
		m_NextMark.position = pos;
	}

	private void WrestlerDecided(BaseEventData eventData)
	{
		// Only pointer input arrives as PointerEventData. Submit and cancel come as plain
		// BaseEventData and pass this check, while right and middle clicks return here without
		// deciding.
		if ( ( eventData as PointerEventData ) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			return;
		}
		// Of the five handlers, only the Wrestler one stops the next-mark animation before
		// reporting.
		m_NextMark.StopAnimation();

		onWrestlerDecided.Invoke();
	}

	private void RefereeDecided(BaseEventData eventData)
	{
		if ( ( eventData as PointerEventData ) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			return;
		}
		onRefereeDecided.Invoke();
	}

	private void RingCraftDecided(BaseEventData eventData)
	{
		if ( ( eventData as PointerEventData ) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			return;
		}
		onRingCraftDecided.Invoke();
	}

	private void CharaCraftDecided(BaseEventData eventData)
	{
		if ( ( eventData as PointerEventData ) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			return;
		}
		onCharaCraftDecided.Invoke();
	}

	private void ReturnDecided(BaseEventData eventData)
	{
		if ( ( eventData as PointerEventData ) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			return;
		}
		// The blocker is raised before the callback so input stays locked while the owner handles
		// the return. The next select event lowers it again.
		m_Blocker.SetActive(true);
		onReturnDecided.Invoke();
	}

	private void MenuSelect(BaseEventData eventData)
	{
		// selectedObject is the EventSystem's selection when the event fires. With nothing
		// selected the method exits and leaves the blocker as it is.
		GameObject obj = eventData.selectedObject;
		if(null == obj){return;}
		
		//セレクターのブロッカーを解除
		m_Blocker.SetActive(false);

		//ゲームオブジェクト名の取得
		string item = obj.name;
		// Matches on the object's name, so the child names must equal the ItemName entries. Any
		// other name falls through with only the blocker cleared. Example: moving from Referee to
		// Return sets m_SelectedItem to Return, moves both markers to Return's y, restarts the
		// marker animation, hides and stops the next-mark, and calls onMenuSelect(Item.Return).
		switch(item)
		{
		case "Wrestler":
			if(m_SelectedItem != Item.Wrestler)
			{
				m_SelectedItem = Item.Wrestler;
				SetMarkerPos(obj);
				m_Marker.StartAnimation();
				m_NextMark.SetActive(false);
				m_NextMark.StopAnimation();
				onMenuSelect(Item.Wrestler);
			}
			break;
		case "Referee":
			if(m_SelectedItem != Item.Referee)
			{
				m_SelectedItem = Item.Referee;
				SetMarkerPos(obj);
				m_Marker.StartAnimation();
				m_NextMark.SetActive(false);
				m_NextMark.StopAnimation();
				onMenuSelect(Item.Referee);
			}
			break;
		case "RingCraft":
			if(m_SelectedItem != Item.RingCraft)
			{
				m_SelectedItem = Item.RingCraft;
				SetMarkerPos(obj);
				m_Marker.StartAnimation();
				m_NextMark.SetActive(false);
				m_NextMark.StopAnimation();
				onMenuSelect(Item.RingCraft);
			}
			break;
		case "CharaCraft":
			if(m_SelectedItem != Item.CharaCraft)
			{
				m_SelectedItem = Item.CharaCraft;
				SetMarkerPos(obj);
				m_Marker.StartAnimation();
				m_NextMark.SetActive(false);
				m_NextMark.StopAnimation();
				onMenuSelect(Item.CharaCraft);
			}
			break;
		case "Return":
			if(m_SelectedItem != Item.Return)
			{
				m_SelectedItem = Item.Return;
				SetMarkerPos(obj);
				m_Marker.StartAnimation();
				m_NextMark.SetActive(false);
				m_NextMark.StopAnimation();
				onMenuSelect(Item.Return);
			}
			break;
		}
	}

	/// <summary>
	/// <para>操作ロックの制御</para>
	/// </summary>
	public void SetBlocker(bool flg)
	{
		// Lets the owner lock or unlock input from outside. A later select event still hides the
		// blocker.
		m_Blocker.SetActive(flg);
	}
}
