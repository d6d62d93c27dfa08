/*
 * Adds a check mark to a Workshop list row; the CheckMark setter finds the "CheckMark" child image
 * on first use and toggles it.
 */
using UnityEngine;
using UnityEngine.UI;

// 投稿画面用リストアイテム.
public class Menu_Workshop_ublishItemListItem : Menu_Workshop_ItemListItem
{
	private UnityEngine.UI.Image m_CheckMark;

	public bool CheckMark
	{
		set
		{
			if( this.m_CheckMark == null )this.m_CheckMark = transform.Find("CheckMark").GetComponent<UnityEngine.UI.Image>();
			this.m_CheckMark.enabled = value;
		}
	}
}
