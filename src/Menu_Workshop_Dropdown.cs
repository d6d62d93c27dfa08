using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Dropdown of the workshop publish menu; its submit can be blocked while the menu is leaving.
/// </summary>
public class Menu_Workshop_Dropdown : Cos_Dropdown
{
	private bool m_SubmitBlock = false;

	/// <summary>
	/// True while the list is open.
	/// </summary>
	public bool IsDropdown()
	{
		return GetDropDownItemCount() > 0;
	}

	public void OnSubmitBlock(bool block)
	{
		m_SubmitBlock = block;
	}

	/// <summary>
	/// The row objects of the open list, in option order.
	/// </summary>
	public List<GameObject> GetDropdownItemList()
	{
		List<GameObject> list = new List<GameObject>();
		foreach (var item in m_ListItems)
		{
			list.Add(item.gameObject);
		}
		return list;
	}

	public override void OnSubmit(BaseEventData eventData)
	{
		if (m_SubmitBlock)
		{
			return;
		}
		base.OnSubmit(eventData);
	}
}
