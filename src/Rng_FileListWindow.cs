/*
 * Shows the saved edit rings as a scrolling list of at most RowMax reusable rows. m_RingData holds
 * every ring, m_StartIndex is the ring shown in the first row and m_ListIndex is the highlighted
 * row, so the highlighted ring is entry m_StartIndex + m_ListIndex. Setup builds the rows; wheel,
 * scrollbar drag and up/down moves each change those two indices and then rerun SetText,
 * ConnectNavigation, the scrollbar refresh and RefreshRingID so labels, links, bar and IDs agree.
 * Results leave through onSelect, onDecide and onCancel, which are invoked without null checks and
 * so must be assigned before input arrives.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using PrimitiveId = System.Int32;


public class Rng_FileListWindow : Rng_MenuBase
{
	/// <summary>
	/// onDecide gets the chosen ring's ID on left click or submit, onSelect gets it whenever the
	/// highlighted ring changes, and onCancel fires on cancel input or a right click while a row is
	/// selected.
	/// </summary>
	public delegate void OnDecide( RingID ringID );
	public delegate void OnSelect( RingID ringID );
	public delegate void OnCancel();


	/// <summary>
	/// Loaded in Awake from Resources; Setup makes one instance per visible row.
	/// </summary>
	protected UnityEngine.Object m_ItemPrefab;
	private Transform m_Cursor;
	private Scrollbar m_Scrollbar;
	/// <summary>
	/// Recorded at the end of Awake; SetCursorTop puts the cursor back here.
	/// </summary>
	private Vector3 m_CursorTopPosition;
	/// <summary>
	/// Rows are appended in creation order under "Items", so a row's sibling index, which
	/// AddEventHandler uses for m_ListIndex, equals its position here.
	/// </summary>
	protected System.Collections.Generic.List<Rng_FileListItem> m_Items = new System.Collections.Generic.List<Rng_FileListItem>();

	/// <summary>
	/// Stays within 0 to m_RingData.Count - m_Items.Count, so the last row never runs past the last
	/// ring.
	/// </summary>
	protected int m_StartIndex;
	/// <summary>
	/// A row index from 0 to m_Items.Count - 1, not a ring index.
	/// </summary>
	protected int m_ListIndex;
	/// <summary>
	/// A list built in Setup; names and dates come from it, while RefreshRingID reads IDs from
	/// SaveData at the same indices.
	/// </summary>
	protected System.Collections.Generic.List<RingData> m_RingData = new System.Collections.Generic.List<RingData>();


	/// <summary>
	/// Caps the row count; with fewer rings only that many rows are made.
	/// </summary>
	protected const int RowMax = 12;

	public OnDecide onDecide { get; set; }
	public OnSelect onSelect { get; set; }
	public OnCancel onCancel { get; set; }

	

	protected override void Awake()
	{
		base.Awake();

		// Wheel and cancel input are also handled on the window itself, the same way as on the
		// rows.
		Rng_UIEventHandler uiEventHandler = GetComponent<Rng_UIEventHandler>();
		uiEventHandler.onScroll += Scroll;
		uiEventHandler.onCancel += delegate( BaseEventData eventData )
		{
			Cancel();
		};

		m_ItemPrefab = Resources.Load( "Interface/RINGEDIT/Prefabs/FileListItem" );
		m_Cursor = transform.Find( "Cursor" );
		m_Scrollbar = GetComponentInChildren<Scrollbar>();
		// Maps the bar value back to a start index, with value 1 at the top; with 20 rings and 12
		// rows there are 9 steps, so a value of 0.5 gives (0.5) / (1/8) = 4.
		m_Scrollbar.onValueChanged.AddListener(
			delegate( float value )
			{
				// A one-step bar has no range, and the row list is empty after OnDisable, whose
				// reset of the value also reaches this listener.
				if( ( m_Scrollbar.numberOfSteps > 1 ) && ( 0 < m_Items.Count ) )
				{
					PrimitiveId indexBefore = m_StartIndex;
					m_StartIndex = Mathf.RoundToInt( ( 1.0f - value ) / ( 1.0f / ( m_Scrollbar.numberOfSteps - 1 ) ) );
					// When RefreshScrollBarPosition sets the value, the same index comes back out,
					// so this check keeps that change from redoing the work.
					if( m_StartIndex != indexBefore )
					{
						SetText();
						// No RefreshScrollBarPosition here, because the bar itself is the source
						// of the change.
						ConnectNavigation();
						RefreshRingID();
						onSelect( m_Items[ m_ListIndex ].ringID );

						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
					}
				}
			}
		);
		m_CursorTopPosition = m_Cursor.transform.position;
	}

	protected void Start()
	{
	}

	protected void Update()
	{
		// A right click counts as cancel only while one of the rows holds the selection; the
		// selection is a single object, so at most one row matches.
		if( Input.GetMouseButtonDown( 1 ) )
		{
			for( PrimitiveId i = 0; i < m_Items.Count; i++ )
			{
				if( EventSystem.current.currentSelectedGameObject != m_Items[ i ].gameObject )
				{
					continue;
				}

				onCancel();

				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
			}
		}
	}

	protected virtual void OnEnable()
	{
		// Rows do not exist before Setup or when there are no rings, so the notification is
		// skipped then.
		if( m_ListIndex < m_Items.Count )
		{
			onSelect( m_Items[ m_ListIndex ].ringID );
		}
	}

	private void OnDisable()
	{
		for( PrimitiveId i = 0; i < m_Items.Count; i++ )
		{
			Destroy( m_Items[ i ].gameObject );
		}
		// The list is cleared before the bar is reset, so the listener sees zero rows and does
		// nothing.
		m_Items.Clear();
		m_Scrollbar.value = 1.0f;
	}	

	/// <summary>
	/// An index past the last row falls back to the window's own object, so SetCursor(int) then
	/// moves the cursor to the window's height.
	/// </summary>
	public override GameObject GetGameObject( int value )
	{
		if( value < GetGameObject( "Items/" ).transform.childCount )
		{
			return GetGameObject( "Items/" ).transform.GetChild( value ).gameObject;
		}

		return this.gameObject;
	}

	protected void Scroll( PointerEventData eventData )
	{
		// The wheel is left alone while Rng_Main reports camera control enabled.
		if( Rng_Main.inst.IsEnableCameraControl() )
		{
			return;
		}

		PrimitiveId indexBefore = m_StartIndex;
		// A positive y delta scrolls toward the top, so a start of 3 with delta 1 becomes 2; the
		// cast truncates, so a delta of 0.5 moves nothing.
		m_StartIndex += ( int ) ( -eventData.scrollDelta.y );
		m_StartIndex = Mathf.Clamp( m_StartIndex, 0, m_RingData.Count - m_Items.Count );
		if( m_StartIndex != indexBefore )
		{
			SetText();
			ConnectNavigation();
			RefreshScrollBarPosition();
			RefreshRingID();
			onSelect( m_Items[ m_ListIndex ].ringID );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
		}
	}

	protected virtual void Decide( BaseEventData eventData )
	{
		// Submit events pass, but pointer clicks count only with the left button.
		if( ( eventData is PointerEventData ) && ( ( eventData as PointerEventData ).button != PointerEventData.InputButton.Left ) )
		{
			return;
		}
		
		// Uses m_ListIndex rather than the clicked object; pointer enter and MoveCursor keep it
		// pointing at the highlighted row.
		onDecide( m_Items[ m_ListIndex ].ringID );

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );
	}

	private void Cancel()
	{
		onCancel();

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
	}

	protected string GetRingName( BaseEventData eventData )
	{
		return eventData.selectedObject.GetComponent<Rng_FileListItem>().ringName;
	}

	protected void MoveCursor( AxisEventData eventData )
	{
		PrimitiveId indexBefore = m_StartIndex;
		PrimitiveId listIndexBefore = m_ListIndex;
		// Up on row 0 scrolls by one if possible, otherwise it wraps to the last ring: with 20
		// rings and 12 rows, start becomes 8 and the row becomes 11, which shows ring 19.
		if( eventData.moveDir == MoveDirection.Up )
		{
			if( m_ListIndex == 0 )
			{
				if( m_StartIndex != 0 )
				{
					m_StartIndex--;
				}
				else
				{
					m_StartIndex = m_RingData.Count - m_Items.Count;
					m_ListIndex = m_Items.Count - 1;
				}
			}
			else
			{
				m_ListIndex--;
			}
		}
		else if( eventData.moveDir == MoveDirection.Down )
		{
			// Down on the last row scrolls by one while rings remain below, otherwise it wraps to
			// ring 0 in row 0.
			if( m_ListIndex == m_Items.Count - 1 )
			{
				if( m_StartIndex < m_RingData.Count - m_Items.Count )
				{
					m_StartIndex++;
				}
				else
				{
					m_StartIndex = 0;
					m_ListIndex = 0;
				}
			}
			else
			{
				m_ListIndex++;
			}
		}

		// The sound plays only on a real change; left/right and blocked moves stay silent but
		// still refresh below.
		if( ( m_StartIndex != indexBefore ) || ( m_ListIndex != listIndexBefore ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
		}

		SetText();
		ConnectNavigation();
		RefreshScrollBarPosition();
		RefreshRingID();
		// Runs last so the onSelect inside SetCursor reports the ID that RefreshRingID has just
		// written.
		SetCursor( eventData );
	}

	protected void SetCursor( BaseEventData eventData )
	{
		// Only the height follows the selected row; x and z keep the cursor's column.
		Vector3 position = m_Cursor.position;
		position.y = eventData.selectedObject.transform.position.y;
		m_Cursor.position = position;
		onSelect( m_Items[ m_ListIndex ].ringID );
	}

	public void SetCursor( int index )
	{
		GameObject rootObj = GetGameObject( index );
		if( ( rootObj == null ) )
		{
			return;
		}
		Vector3 position = m_Cursor.position;
		position.y = rootObj.transform.position.y;
		m_Cursor.position = position;
	}

	public void SetCursorTop()
	{
		m_Cursor.position = m_CursorTopPosition;
	}

	/// <summary>
	/// Rows are appended without clearing m_Items, so this relies on OnDisable having emptied the
	/// list.
	/// </summary>
	public virtual void Setup()
	{
		m_StartIndex = 0;
		m_ListIndex = 0;
		m_RingData = GetAllEditRing();

		Transform transform = this.transform.Find( "Items" );
		// With 5 rings this makes 5 rows; with 30 it stops at 12.
		for( PrimitiveId i = 0; i < RowMax; i++ )
		{
			if( i >= m_RingData.Count )
			{
				break;
			}

			Rng_FileListItem item = ( Instantiate( m_ItemPrefab , transform , false ) as GameObject ).GetComponent<Rng_FileListItem>();
			// Start is 0 here, so row i gets ring i; RefreshRingID below writes the same IDs
			// again.
			RingData ringData = SaveData.inst.GetEditRingData_Idx( i );
			item.ringID = ringData.editRingID;
			AddEventHandler( item.GetComponent<Rng_UIEventHandler>() );
			m_Items.Add( item );
		}
		SetText();
		ConnectNavigation();
		// Must come before RefreshScrollBarPosition, which tests the bar's active state that is
		// set here.
		SetupScrollBar();
		RefreshScrollBarPosition();
		RefreshRingID();
	}

	protected void AddEventHandler( Rng_UIEventHandler handler )
	{
		handler.onScroll += Scroll;
		handler.onPointerClick += Decide;
		handler.onSubmit += Decide;
		// A hovered row that is not already selected becomes selected, and its sibling index
		// becomes m_ListIndex.
		handler.onPointerEnter += delegate( PointerEventData eventData )
		{
			if( eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject )
			{
				SetGameObjectSelected( eventData );
				m_ListIndex = GetChildIndex( handler.transform.parent , handler.transform );

				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			}
		};
		// Added after the handler above, so the multicast order updates m_ListIndex before
		// SetCursor calls onSelect with it.
		handler.onPointerEnter += SetCursor;
		handler.onMove += MoveCursor;
		handler.onCancel += delegate( BaseEventData eventData )
		{
			Cancel();
		};
	}

	protected PrimitiveId GetChildIndex( Transform parent , Transform child )
	{
		PrimitiveId index = 0;

		// IsChildOf is also true for deeper descendants and the parent itself; those are not found
		// by the loop and give 0, as an outsider does.
		if( !child.IsChildOf( parent ) )
		{
			return index;
		}

		for( PrimitiveId i = 0; i < parent.childCount; i++ )
		{
			if( parent.GetChild( i ).Equals( child ) )
			{
				index = i;
				break;
			}
		}

		return index;
	}

	protected virtual void SetText()
	{
		for( PrimitiveId i = 0; i < RowMax; i++ )
		{
			if( i >= m_RingData.Count )
			{
				break;
			}

			m_Items[ i ].text = string.Empty;

			m_Items[ i ].ringName = m_RingData[ m_StartIndex + i ].name;
			// Date fields 0 to 4 are zero-padded to widths 4, 2, 2, 2 and 2, so a value of 5 in a
			// two-digit slot prints as "05".
			m_Items[ i ].date = string.Format( "{0:0000}.{1:00}.{2:00} {3:00}:{4:00}" , m_RingData[ m_StartIndex + i ].date[ 0 ] , m_RingData[ m_StartIndex + i ].date[ 1 ] , m_RingData[ m_StartIndex + i ].date[ 2 ] , m_RingData[ m_StartIndex + i ].date[ 3 ] , m_RingData[ m_StartIndex + i ].date[ 4 ] );
			m_Items[ i ].slash = "/";
		}
	}

	protected void ConnectNavigation()
	{
		for( PrimitiveId i = 0; i < RowMax; i++ )
		{
			if( i >= m_RingData.Count )
			{
				break;
			}

			// Row 0 has no up link while rings remain above, so MoveCursor handles that move by
			// scrolling; at the very top it links to the last row, matching MoveCursor's wrap.
			if( i == 0 )
			{
				if( m_StartIndex != 0 )
				{
					m_Items[ 0 ].selectOnUp = null;
				}
				else
				{
					m_Items[ 0 ].selectOnUp = m_Items[ m_Items.Count - 1 ].selectable;
				}
			}
			else if( i == m_Items.Count - 1 )
			{
				m_Items[ i ].selectOnUp = m_Items[ i - 1 ].selectable;
				m_Items[ i - 1 ].selectOnDown = m_Items[ i ].selectable;
				if( m_StartIndex < m_RingData.Count - m_Items.Count )
				{
					m_Items[ i ].selectOnDown = null;
				}
				else
				{
					m_Items[ i ].selectOnDown = m_Items[ 0 ].selectable;
				}
			}
			else
			{
				m_Items[ i ].selectOnUp = m_Items[ i - 1 ].selectable;
				m_Items[ i - 1 ].selectOnDown = m_Items[ i ].selectable;
			}
		}
	}

	protected void SetupScrollBar()
	{
		m_Scrollbar.value = 1.0f;
		// 12 rows out of 30 rings gives a handle size of 0.4 and 19 steps, one per possible start
		// index.
		m_Scrollbar.size = ( float ) m_Items.Count / ( float ) m_RingData.Count;
		m_Scrollbar.numberOfSteps = m_RingData.Count - m_Items.Count + 1;
		// Hidden when every ring fits, which leaves RefreshScrollBarPosition and the drag listener
		// inactive.
		m_Scrollbar.gameObject.SetActive( m_Scrollbar.numberOfSteps > 1 );
	}

	protected void RefreshScrollBarPosition()
	{
		// The active check also skips the division below when there is nothing to scroll.
		if( m_Scrollbar.gameObject.activeInHierarchy )
		{
			// With 20 rings and 12 rows, a start of 4 gives 1 - 4/8 = 0.5.
			m_Scrollbar.value = 1.0f - ( float ) m_StartIndex / ( m_RingData.Count - m_Items.Count );
		}
	}
	
	protected virtual void RefreshRingID()
	{
		for( PrimitiveId i = 0; i < m_Items.Count; i++ )
		{
			// IDs come from SaveData at the on-screen index, not from m_RingData.
			RingData ringData = SaveData.inst.GetEditRingData_Idx( m_StartIndex + i );
			m_Items[ i ].ringID = ringData.editRingID;
		}
	}

	protected System.Collections.Generic.List<RingData> GetAllEditRing()
	{
		System.Collections.Generic.List<RingData> list = new System.Collections.Generic.List<RingData>();
		for( PrimitiveId i = 0; i < SaveData.GetInst().editRingData.Count; i++ )
		{
			list.Add( SaveData.GetInst().editRingData[ i ] );
		}
		return list;
	}
}
