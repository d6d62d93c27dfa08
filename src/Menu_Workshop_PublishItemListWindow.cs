/*
 * Extends the Workshop item list so that hovering a row selects it and raises onFocus, and so that
 * rows can show check marks for a list of item indices.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// 投稿画面用リストウィンドウ.
public class Menu_Workshop_PublishItemListWindow : Menu_Workshop_ItemListWindow
{
	// 選択時イベントハンドラ.
	public delegate void OnFocus();
	public event OnFocus onFocus;

	protected override void Awake()
	{
		base.Awake();

		for (int i = 0; i < m_Items.Length; i ++)
		{
			// Hovering selects the raycast target, restarts the marker animation and raises
			// onFocus, but only when an EventSystem exists.
			m_Items[i].onPointerEnter += (UnityEngine.EventSystems.PointerEventData eventData) =>
			{
				if (UnityEngine.EventSystems.EventSystem.current != null)
				{
					UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
					this.m_Marker.StartAnimation();
					this.onFocus();
				}
			};
		}
	}

	// リストアイテム指定してチェックマークをON.
	public void UpdateCheckMark(List<int> checkList)
	{
		for (int i = 0; i < m_Items.Length; i ++)
		{
			((Menu_Workshop_PublishItemListItem)(object)m_Items[i]).CheckMark = false;
		}

		foreach (int index in checkList)
		{
			// Indices are absolute, and subtracting m_StartIndex gives the visible row. With
			// m_StartIndex 10 and five rows, index 12 checks row 2, while 9 and 15 are skipped.
			int pos = index - m_StartIndex;
			if (0 <= pos && pos < m_Items.Length)
			{
				((Menu_Workshop_PublishItemListItem)(object)m_Items[pos]).CheckMark = true;
			}
		}
	}
}
