/*
 * Lets a workshop publish list entry show or hide its CheckMark image, found by child name on
 * first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Workshop_PublishItemListItem : Menu_Workshop_ItemListItem {
	Image m_CheckMark;

	public bool CheckMark {
		set {
			if ( m_CheckMark == null ) {
				m_CheckMark = transform.Find( "CheckMark" ).GetComponent< Image >();
			}

			m_CheckMark.enabled = value;
		}
	}
}
