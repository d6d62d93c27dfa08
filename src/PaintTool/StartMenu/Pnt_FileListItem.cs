/*
 * One row of the file list: it shows a name, a separator and a date in child Text objects named
 * "Name", "Slash" and "Date", and forwards pointer enter, exit and click to its events. Each
 * property finds and caches its Text child on first use, so values can be set or read without any
 * earlier setup call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_FileListItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {
		private Text m_Filename;
		private Text m_Slash;
		private Text m_Date;
		public delegate void OnPointerEnterHandler( PointerEventData eventData );
		public event OnPointerEnterHandler onPointerEnter;
		public delegate void OnPointerExitHandler( PointerEventData eventData );
		public event OnPointerExitHandler onPointerExit;
		public delegate void OnPointerClickHandler( PointerEventData eventData );
		public event OnPointerClickHandler onPointerClick;
		public string filename {
			get {
				if( m_Filename == null ) { m_Filename = transform.Find( "Name" ).GetComponent<Text>(); }
				return m_Filename.text;
			}
			set {
				if( m_Filename == null ) { m_Filename = transform.Find( "Name" ).GetComponent<Text>(); }
				m_Filename.text = value;
			}
		}

		/// <summary>
		/// Write-only; the list window sets it to "/" for filled rows and to empty for blank rows.
		/// </summary>
		public string slash {
			set {
				if( m_Slash == null ) { m_Slash = transform.Find( "Slash" ).GetComponent<Text>(); }
				m_Slash.text = value;
			}
		}

		public string date {
			get {
				if( m_Date == null ) { m_Date = transform.Find( "Date" ).GetComponent<Text>(); }
				return m_Date.text;
			}
			set {
				if( m_Date == null ) { m_Date = transform.Find( "Date" ).GetComponent<Text>(); }
				m_Date.text = value;
			}
		}

		/// <summary>
		/// Each handler raises its event only when a listener is attached, and each is virtual so a
		/// subclass can change the forwarding.
		/// </summary>
		public virtual void OnPointerEnter( PointerEventData eventData ) {
			if( onPointerEnter != null ) {
				onPointerEnter( eventData );
			}
		}

		public virtual void OnPointerExit( PointerEventData eventData ) {
			if( onPointerExit != null ) {
				onPointerExit( eventData );
			}
		}

		public virtual void OnPointerClick( PointerEventData eventData ) {
			if( onPointerClick != null ) {
				onPointerClick( eventData );
			}
		}
	}
}
