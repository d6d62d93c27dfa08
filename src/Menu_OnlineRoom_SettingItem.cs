/*
 * Pairs a caption (a sprite swap plus text under the "Caption" child) with a dropdown under the
 * "Dropdown" child, finding each child on first access. Setting state drives the caption and the
 * dropdown together, while reading state returns only the caption's.
 */
using UnityEngine;
using UnityEngine.UI;



public class Menu_OnlineRoom_SettingItem : MonoBehaviour
{
	Menu_OnlineRoom_SpriteSwap	m_Caption;
	Menu_OnlineRoom_Dropdown		m_Dropdown;
	Text							m_CaptionText;


	public string caption
	{
		set
		{
			if( m_CaptionText == null ) m_CaptionText	= transform.Find( "Caption" ).GetComponentInChildren<Text>();
			m_CaptionText.text															= value;
		}
	}
	public Menu_OnlineRoom_Dropdown dropdown
	{
		get
		{
			if( m_Dropdown == null ) m_Dropdown = transform.Find( "Dropdown" ).GetComponent<Menu_OnlineRoom_Dropdown>();
			return m_Dropdown;
		}
	}

	public Menu_OnlineRoom_SpriteSwap.State state
	{
		get
		{
			if( m_Caption == null ) m_Caption	= transform.Find( "Caption" ).GetComponent<Menu_OnlineRoom_SpriteSwap>();
			return m_Caption.state;
		}
		set
		{
			if( m_Caption == null ) m_Caption	= transform.Find( "Caption" ).GetComponent<Menu_OnlineRoom_SpriteSwap>();
			if( m_Dropdown == null ) m_Dropdown = transform.Find( "Dropdown" ).GetComponent<Menu_OnlineRoom_Dropdown>();

			// In a chained assignment C# sets the dropdown first and then gives the caption the
			// same value.
			m_Caption.state = m_Dropdown.state	= value;
		}
	}
}
