/*
 * Implements a dropdown list driven by gamepad and mouse that shows at most ItemMax entries of
 * m_Items at a time. m_TopIndex is the first visible item and m_Index is the cursor row within
 * that window, so the highlighted item is m_TopIndex + m_Index. RefreshItems, RefreshArrows and
 * SetItemHighlighted are re-run after each change to those two. Show resets the window to the top,
 * fades the item root in and places a click blocker beneath it. Hide fades the list out, and when
 * the fade ends the items are hidden, onLostFocus is raised and the blocker is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menu_OnlineRoom_Dropdown : Menu_OnlineRoom_Selectable
{
	[SerializeField]
	int ItemMax = 4;
	/// <summary>
	/// Committed selection as an absolute index into m_Items.
	/// </summary>
	private int m_Value;
	[SerializeField]
	private Text m_Text;
	[SerializeField]
	private Transform m_ItemRoot;
	[SerializeField]
	private GameObject m_ItemPrefab;
	/// <summary>
	/// Cursor row counted from m_TopIndex, not from the start of m_Items.
	/// </summary>
	private int m_Index;
	/// <summary>
	/// Index in m_Items of the first visible entry.
	/// </summary>
	private int m_TopIndex;
	[SerializeField]
	Vector2 ArrowOffset = Vector2.zero;
	[SerializeField]
	private Sprite m_UpArrowSprite;
	[SerializeField]
	private Sprite m_DownArrowSprite;
	private Menu_OnlineRoom_DropdownArrow m_UpArrow;
	private Menu_OnlineRoom_DropdownArrow m_DownArrow;
	private GameObject m_Blocker;
	List<Menu_OnlineRoom_DropdownItem> m_Items = new List<Menu_OnlineRoom_DropdownItem>();

#region DELEGATES

	public delegate void OnChange( int value );
	public event OnChange onChange;
	public delegate void OnFocus();
	public event OnFocus onFocus;
	public delegate void OnLostFocus();
	public event OnLostFocus onLostFocus;

#endregion DELEGATES

	public int value
	{
		get { return m_Value; }
		set
		{
			// Indexes past the end of m_Items are ignored, and value stays unchanged.
			if ( value >= m_Items.Count )
			{
				return;
			}
			// onChange fires before m_Value is written, so a handler that reads value still sees
			// the previous selection.
			if ( m_Value != value )
			{
				if ( onChange != null ) onChange( value );
			}
			m_Value = m_Index = value;
			m_Text.text = m_Items[m_Value].text;
		}
	}

	public Color textColor
	{
		set { m_Text.color = value; }
		get { return m_Text.color; }
	}

	protected override void Awake()
	{
		base.Awake();
		// Runs once the item list has finished fading out. Items are deactivated only at this
		// point, and the blocker made by Show is removed here.
		m_ItemRoot.GetComponent<Menu_OnlineRoom_FadableUI>().onFadeOutEnd += () =>
			{
				for ( int i = 0; i < m_Items.Count; i++ )
				{
					m_Items[i].gameObject.SetActive( false );
				}
				if ( onLostFocus != null )
				{
					onLostFocus();
				}

				GameObject.Destroy( m_Blocker );
			};

		Canvas itemRootCanvas = m_ItemRoot.GetComponent<Canvas>();
		// The prefab's row height is used to place the down arrow below the last visible row.
		Vector2 itemSize = m_ItemPrefab.GetComponent<RectTransform>().sizeDelta;
		m_UpArrow = new GameObject( "UpArrow" ).AddComponent<Menu_OnlineRoom_DropdownArrow>();
		m_UpArrow.direction = Menu_OnlineRoom_DropdownArrow.Direction.Up;
		m_UpArrow.sprite = m_UpArrowSprite;
		m_UpArrow.size = new Vector2( 52f, 52f );
		m_UpArrow.sortingLayerID = itemRootCanvas.sortingLayerID;
		m_UpArrow.sortingOrder = itemRootCanvas.sortingOrder;
		m_UpArrow.layer = m_ItemRoot.gameObject.layer;
		m_UpArrow.basePosition = new Vector3( ArrowOffset.x, ArrowOffset.y, 0f);
		m_UpArrow.transform.SetParent( transform, false );
		m_UpArrow.display = false;
		m_DownArrow = new GameObject( "DownArrow" ).AddComponent<Menu_OnlineRoom_DropdownArrow>();
		m_DownArrow.direction = Menu_OnlineRoom_DropdownArrow.Direction.Down;
		m_DownArrow.sprite = m_DownArrowSprite;
		m_DownArrow.size = new Vector2( 52f, 52f );
		m_DownArrow.sortingLayerID = itemRootCanvas.sortingLayerID;
		m_DownArrow.sortingOrder = itemRootCanvas.sortingOrder;
		m_DownArrow.layer = m_ItemRoot.gameObject.layer;
		// This is the height of ItemMax rows with spacing between them, negated because it points
		// downward. For example, rows 40 high with spacing 4 and ItemMax 4 give -(44)*3 - 40 =
		// -172.
		float itemsHeight = -( itemSize.y + m_ItemRoot.GetComponent<VerticalLayoutGroup>().spacing ) * ( ItemMax - 1 ) - itemSize.y;
		m_DownArrow.basePosition = new Vector3( ArrowOffset.x, itemsHeight-ArrowOffset.y, 0f );
		m_DownArrow.transform.SetParent( transform, false );
		m_DownArrow.display = false;
	}

	public override void UpdateInput()
	{
		if ( !enabled ) return;

		base.UpdateInput();

		int preTopIndex = m_TopIndex;
		int preIndex = m_Index;
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
		{
			// At the top row the window scrolls up one; at the very top it wraps to the last item.
			// With 6 items and ItemMax 4 the wrap gives m_TopIndex 2 and m_Index 3, which is item
			// 5. With fewer items than ItemMax, m_TopIndex clamps to 0 and m_Index to the last
			// item.
			if ( m_Index == 0 )
			{
				if ( m_TopIndex > 0 )
				{
					m_TopIndex--;
				}
				else
				{ // loop
					m_TopIndex = Mathf.Clamp( m_Items.Count - ItemMax, 0, m_Items.Count - ItemMax );
					m_Index = Mathf.Clamp( m_Items.Count - 1, 0, ItemMax - 1 );
				}
			}
			else
			{
				m_Index--;
			}
			RefreshItems();
			RefreshArrows();
			SetItemHighlighted( m_Index );
		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
		{
			// The lowest cursor row is ItemMax - 1, or the last item when the list is shorter.
			// From there the window scrolls down one row until the last item is visible, and after
			// that it wraps to the first item.
			if ( m_Index == Mathf.Clamp( m_Items.Count - 1, 0, ItemMax - 1 ) )
			{
				if ( m_TopIndex + ItemMax < m_Items.Count )
				{
					m_TopIndex++;
				}
				else
				{ // loop
					m_TopIndex = 0;
					m_Index = 0;
				}
			}
			else
			{
				m_Index++;
			}
			RefreshItems();
			RefreshArrows();
			SetItemHighlighted( m_Index );
		}
		// The cursor sound plays only when the window or the cursor actually moved.
		if ( m_TopIndex != preTopIndex || m_Index != preIndex )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		}
		// Confirm commits the absolute index m_TopIndex + m_Index; Cancel or the right mouse
		// button closes the list without changing value.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
		{
			value = m_TopIndex + m_Index;
			Hide();
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);		
		}
		else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) )
		{
			Hide();

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		}
	}

	public void AddItem( string text )
	{
		// Each new item starts hidden, and RefreshItems decides which items are shown. The
		// handlers below read item.index, which is the row within the window and not the position
		// in m_Items.
		Menu_OnlineRoom_DropdownItem item = (GameObject.Instantiate( m_ItemPrefab, m_ItemRoot, false ) as GameObject).GetComponent<Menu_OnlineRoom_DropdownItem>();
		item.text = text;
		item.gameObject.SetActive( false );
		item.onSelect += () =>
			{
				if ( m_Index != item.index )
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				}
				m_Index = item.index;
				SetItemHighlighted( m_Index );
			};
		item.onDecide += () =>
			{
				value = m_TopIndex + item.index;
				Hide();

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			};
		// The wheel moves the window by whole rows: delta.y of 1 gives m_TopIndex - 1, and a
		// fraction below 1 truncates to no movement.
		item.onScroll += ( delta ) =>
			{
				int preTopIndex = m_TopIndex;
				m_TopIndex += (int) -delta.y;
				// When the list is shorter than ItemMax, the upper bound is negative and Clamp
				// returns it, so the next line puts the window back to 0.
				m_TopIndex = Mathf.Clamp( m_TopIndex, 0, m_Items.Count - ItemMax );
				m_TopIndex = m_TopIndex < 0 ? 0 : m_TopIndex;
				RefreshItems();
				RefreshArrows();
				SetItemHighlighted( m_Index );
				if ( m_TopIndex != preTopIndex )
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				}
			};
		m_Items.Add( item );

	}

	public void AddItems( string[] text )
	{
		for ( int i = 0; i < text.Length; i++ )
		{
			AddItem( text[i] );
		}
	}

	public void Add_Item( string text )
	{
		AddItem( text );
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, but the list is cleared at once, so m_Items is
	/// empty immediately.
	/// </summary>
	public void ClearItems()
	{
		for ( int i = 0; i < m_Items.Count; i++ )
		{
			GameObject.Destroy( m_Items[i].gameObject );
		}
		m_Items.Clear();
	}


	public string GetText( int index )
	{
		return m_Items[index].text;
	}

	/// <summary>
	/// A disabled dropdown does not open. Each opening starts at the top of the list with the first
	/// row highlighted, whatever the current value is.
	/// </summary>
	public void Show()
	{
		if ( !enabled ) return;

		m_TopIndex = 0;
		RefreshItems();
		RefreshArrows();
		m_Index = 0;
		SetItemHighlighted( m_Index );

		m_ItemRoot.GetComponent<Menu_OnlineRoom_FadableUI>().FadeIn(0.1f);
		// The blocker covers the whole root canvas, so a click anywhere off the list closes it.
		m_Blocker = CreateBlocker( GetComponent<Graphic>().canvas.rootCanvas );
		if ( onFocus != null )
		{
			onFocus();
		}

		// Shared static flag, set while the list is open and cleared in Hide.
		Menu_OnlineRoom_RuleWindow.confirmFlag = true;


	}

	/// <summary>
	/// Only starts the fade; hiding the items, onLostFocus and removing the blocker all happen when
	/// the fade ends, in the handler set in Awake.
	/// </summary>
	public void Hide()
	{
		m_UpArrow.display = false;
		m_DownArrow.display = false;
		m_ItemRoot.GetComponent<Menu_OnlineRoom_FadableUI>().FadeOut(0.1f);

		Menu_OnlineRoom_RuleWindow.confirmFlag = false;
	}

	/// <summary>
	/// Removes each subscriber of onChange one at a time. The invocation list is taken first, so
	/// removing subscribers does not disturb the loop.
	/// </summary>
	public void ClearOnChangeEvents()
	{
		if ( onChange != null )
		{
			foreach ( OnChange d in onChange.GetInvocationList() )
			{
				onChange -= d;
			}
		}
	}

	/// <summary>
	/// Shows items m_TopIndex through m_TopIndex + ItemMax - 1, stopping at the end of the list,
	/// and numbers them 0, 1, 2 and so on as their window row.
	/// </summary>
	public void RefreshItems()
	{
		for ( int i = 0; i < m_Items.Count; i++ )
		{
			m_Items[i].gameObject.SetActive( false );
		}
		int index = 0;
		for ( int i = m_TopIndex; i < m_TopIndex + ItemMax; i++ )
		{
			if ( i >= m_Items.Count )
			{
				break;
			}
			m_Items[i].gameObject.SetActive( true );
			m_Items[i].index = index++;
		}
	}

	/// <summary>
	/// The up arrow shows when rows are hidden above, and the down arrow when rows remain below;
	/// with 6 items, ItemMax 4 and top 1, both show.
	/// </summary>
	private void RefreshArrows()
	{
		m_UpArrow.display = m_TopIndex > 0;
		m_DownArrow.display = m_TopIndex + ItemMax < m_Items.Count;
	}

	private void SetItemHighlighted( int index )
	{
		for ( int i = 0; i < m_Items.Count; i++ )
		{
			m_Items[i].state = Menu_OnlineRoom_SpriteSwap.State.Normal;
		}
		// index is a window row, so the absolute item is m_TopIndex + index.
		m_Items[m_TopIndex + index].state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
	}

	/// <summary>
	/// Builds a transparent raycast target that fills the root canvas, sorted one order below the
	/// item root, so it catches clicks everywhere except on the list.
	/// </summary>
	private GameObject CreateBlocker( Canvas rootCanvas )
	{
		GameObject blocker = new GameObject( "Blocker" );

		RectTransform rt = blocker.AddComponent<RectTransform>();
		rt.SetParent( rootCanvas.transform, false );
		rt.anchorMin = Vector3.zero;
		rt.anchorMax = Vector3.one;
		rt.sizeDelta = Vector2.zero;

		Canvas canvas = blocker.AddComponent<Canvas>();
		canvas.overrideSorting = true;
		Canvas itemRootCanvas = m_ItemRoot.GetComponent<Canvas>();
		canvas.sortingLayerID = itemRootCanvas.sortingLayerID;
		canvas.sortingOrder = itemRootCanvas.sortingOrder - 1;

		blocker.AddComponent<GraphicRaycaster>();

		Image image = blocker.AddComponent<Image>();
		image.color = Color.clear;

		Menu_OnlineRoom_MouseEventHandler handler = blocker.AddComponent<Menu_OnlineRoom_MouseEventHandler>();
		handler.onLeftPointerClick += _ =>
			{
				Hide();
			};
		handler.onLeftPointerClick += _ =>
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			};

		return blocker;
	}

}
