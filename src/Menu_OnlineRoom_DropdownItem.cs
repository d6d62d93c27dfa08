/*
 * A dropdown row that exposes its label text and passes scroll events from its pointer handler on
 * through onScroll.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof( LayoutElement ) )]
public class Menu_OnlineRoom_DropdownItem : Menu_OnlineRoom_Selectable
{
	private Text m_Text;

	public delegate void OnScroll( Vector2 delta );
	public event OnScroll onScroll;

	/// <summary>
	/// The Text is looked up on first use, so text works whether or not Awake has run.
	/// </summary>
	public string text
	{
		get
		{
			if ( m_Text == null )
			{
				m_Text = GetComponentInChildren<Text>();
			}
			return m_Text.text;
		}
		set
		{
			if ( m_Text == null )
			{
				m_Text = GetComponentInChildren<Text>();
			}
			m_Text.text = value;
		}
	}

	/// <summary>
	/// Row within the dropdown's visible window, reassigned by the dropdown on each refresh.
	/// </summary>
	public int index
	{
		get;
		set;
	}

	protected override void Awake()
	{
		base.Awake();
		m_Handler.onScroll += ( eventData ) =>
		{
			Scroll( eventData.scrollDelta );
		};
	}

	public void Scroll( Vector2 delta )
	{
		if ( onScroll != null )
		{
			onScroll( delta );
		}
	}

}
