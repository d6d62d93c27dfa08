/*
 * Drives a five-entry vertical menu from both gamepad and pointer input, keeping the selected
 * entry in m_MenuType and reporting confirm or cancel through onDecide and onCancel. Awake finds
 * each entry by path and wires it up: hover moves the cursor and swaps highlights, and a click
 * goes to OnMenuDecided. SetCursor and SendOnSelectEvent both wrap an out-of-range index around to
 * the other end, and only the value returned by SendOnSelectEvent is stored. Update is empty, so
 * the owner must call UpdateInput each frame for pad input and for the items' per-frame updates.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_CharaCraftMenuWindow : MonoBehaviour {
		private CharaCraftMenuEnum m_MenuType;
		private Pnt_MenuCursor m_Cursor;
		/// <summary>
		/// Slot i holds the entry for (CharaCraftMenuEnum)i, so the enum order must match the order
		/// of MenuObjectPath.
		/// </summary>
		private Pnt_MenuItem[] m_MenuItem = new Pnt_MenuItem[5];
		private static readonly string[] MenuObjectPath = {
			"Items/LoadWorkData",
			"Items/LoadPreset",
			"Items/LoadWrestler",
			"Items/LoadExternalImage",
			"Items/Blank"
		};
		public delegate void OnDecide( CharaCraftMenuEnum menu );
		public event OnDecide onDecide;
		public delegate void OnCancel();
		public event OnCancel onCancel;

		private void Awake() {
			for( int i = 0; i < m_MenuItem.Length; i++ ) {
				// Copied into a local so each lambda captures its own entry rather than the shared
				// loop variable.
				CharaCraftMenuEnum menu = ( CharaCraftMenuEnum )i;
				m_MenuItem[ i ] = transform.Find( MenuObjectPath[ i ] ).GetComponent<Pnt_MenuItem>();
				// SetCursor is subscribed before SendOnSelectEvent, so it still sees the old
				// m_MenuType as prev and can tell whether the selection really changed.
				m_MenuItem[ i ].onPointerEnter += ( PointerEventData _ ) => { SetCursor( m_MenuType, menu ); };
				m_MenuItem[ i ].onPointerEnter += ( PointerEventData _ ) => { m_MenuType = SendOnSelectEvent( m_MenuType, menu ); };
				m_MenuItem[ i ].onPointerClick += OnMenuDecided;
			}
			m_Cursor = GetComponentInChildren<Pnt_MenuCursor>();
		}

		private void Start() {
			m_MenuItem[ ( int )m_MenuType ].OnSelect();
		}

		private void Update() {
		}

		public void UpdateInput() {
			// カーソル移動を見下ろし型に対応させたかったのでここで処理
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
				// Enum arithmetic can reach -1 or 5, and both helpers wrap it; for example, Up
				// from LoadWorkData gives -1, which becomes Blank.
				SetCursor( m_MenuType, m_MenuType - 1 );
				m_MenuType = SendOnSelectEvent( m_MenuType, m_MenuType - 1 );
			}
			else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
				SetCursor( m_MenuType, m_MenuType + 1 );
				m_MenuType = SendOnSelectEvent( m_MenuType, m_MenuType + 1 );
			}
			
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
				m_MenuItem[ ( int )m_MenuType ].OnDecide();
				// Listeners for onDecide and onCancel must be attached before input is processed,
				// since both are invoked without a null check.
				onDecide( m_MenuType );
			}
			else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
				onCancel();
			}
			
			// Items get their OnUpdate only on frames when the owner calls UpdateInput.
			foreach( var item in m_MenuItem ) {
				item.OnUpdate();
			}
		}

		public void SetActive( bool isActive ) {
			gameObject.SetActive( isActive );
		}

		public bool GetActive() {
			return gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Wraps next into 0 to 4 and moves the cursor to that item's y, keeping its x and z. The
		/// pop animation restarts only when the selection changes. Callers in this file ignore the
		/// returned value.
		/// </summary>
		private CharaCraftMenuEnum SetCursor( CharaCraftMenuEnum prev, CharaCraftMenuEnum next ) {
			if( next < 0 ) {
				next = CharaCraftMenuEnum.Blank;
			}
			if( ( int )next >= 5 ) {
				next = CharaCraftMenuEnum.LoadWorkData;
			}
			Vector3 position = m_Cursor.position;
			position.y = m_MenuItem[ ( int )next ].transform.position.y;
			m_Cursor.position = position;
			if( prev != next ) {
				m_Cursor.StartAnimation();
			}
			return next;
		}

		/// <summary>
		/// Uses the same wrap as SetCursor, then unhighlights prev and highlights next; the caller
		/// stores the result as the new selection.
		/// </summary>
		private CharaCraftMenuEnum SendOnSelectEvent( CharaCraftMenuEnum prev, CharaCraftMenuEnum next ) {
			if( next < 0 ) {
				next = CharaCraftMenuEnum.Blank;
			}
			if( ( int )next >= 5 ) {
				next = CharaCraftMenuEnum.LoadWorkData;
			}
			m_MenuItem[ ( int )prev ].OnDeselect();
			m_MenuItem[ ( int )next ].OnSelect();
			return next;
		}

		public void OnMenuDecided( BaseEventData eventData ) {
			PointerEventData eventData2 = ( eventData as PointerEventData );
			// Only left clicks confirm. The entry used is the one chosen by the most recent hover
			// or pad move.
			if( eventData2.button != PointerEventData.InputButton.Left ) { return; }
			
			m_MenuItem[ ( int )m_MenuType ].OnDecide();
			onDecide( m_MenuType );
		}
	}
}
