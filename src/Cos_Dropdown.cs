using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Dropdown of the edit menus: Unity's Dropdown with events for the open list, so the menus can
/// play sounds and track the highlighted row. onCreateDropdownList fires when the list opens,
/// onPointerEnterItem when the pointer enters a row, onMoveItem when the pad moves between rows,
/// onItemDecided when a row is chosen and onSelectCanceled when the list is cancelled.
/// </summary>
public class Cos_Dropdown : Dropdown
{
	[System.Serializable]
	public class MoveItemEvent : UnityEvent<AxisEventData> { }

	public delegate void OnCreateDropdownList();
	public event OnCreateDropdownList onCreateDropdownList;

	public DropdownEvent onItemDecided = new DropdownEvent();
	public UnityEvent onPointerEnterItem = new UnityEvent();
	public MoveItemEvent onMoveItem = new MoveItemEvent();
	public UnityEvent onSelectCanceled = new UnityEvent();

	// Rows of the open list, in option order; empty while the list is closed.
	protected List<DropdownItem> m_ListItems = new List<DropdownItem>();

	/// <summary>
	/// Option index of the highlighted row of the open list.
	/// </summary>
	public int selectedValue { get; private set; }

	public int GetDropDownItemCount()
	{
		return m_ListItems.Count;
	}

	protected override GameObject CreateDropdownList(GameObject template)
	{
		m_ListItems.Clear();
		selectedValue = value;
		if (onCreateDropdownList != null)
		{
			onCreateDropdownList();
		}
		return base.CreateDropdownList(template);
	}

	protected override DropdownItem CreateItem(DropdownItem itemTemplate)
	{
		DropdownItem item = base.CreateItem(itemTemplate);
		int index = m_ListItems.Count;
		m_ListItems.Add(item);

		EventTrigger trigger = item.gameObject.AddComponent<EventTrigger>();
		AddTrigger(trigger, EventTriggerType.PointerEnter, _ => onPointerEnterItem.Invoke());
		AddTrigger(trigger, EventTriggerType.Select, _ => selectedValue = index);
		AddTrigger(trigger, EventTriggerType.Move, data => onMoveItem.Invoke(data as AxisEventData));
		AddTrigger(trigger, EventTriggerType.Cancel, _ => onSelectCanceled.Invoke());
		// A row is chosen by a click or by submit (the toggle then picks the value).
		AddTrigger(trigger, EventTriggerType.PointerClick, _ => onItemDecided.Invoke(index));
		AddTrigger(trigger, EventTriggerType.Submit, _ => onItemDecided.Invoke(index));
		return item;
	}

	protected override void DestroyDropdownList(GameObject dropdownList)
	{
		m_ListItems.Clear();
		base.DestroyDropdownList(dropdownList);
	}

	private static void AddTrigger(EventTrigger trigger, EventTriggerType id, UnityAction<BaseEventData> action)
	{
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = id;
		entry.callback.AddListener(action);
		trigger.triggers.Add(entry);
	}
}
