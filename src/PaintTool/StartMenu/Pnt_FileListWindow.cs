/*
 * Shows a scrolling list of the files in a directory, filtered by extension, through a fixed set
 * of row objects that act as a window onto the full name and date lists. m_StartIndex is the first
 * file shown and m_ListIndex is the cursor's row, so the selected file is m_StartIndex +
 * m_ListIndex. Setup fills the lists and resets the view. Pad input in UpdateInput, hover, click,
 * the mouse wheel and the scrollbar all move these two indices, then refresh rows, arrows,
 * scrollbar and cursor. A decision reports the selected row's filename through onDecide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_FileListWindow : MonoBehaviour, IScrollHandler {
		private RectTransform m_Cursor;
		private Scrollbar m_Scrollbar;
		private Image m_ScrollUp;
		private Image m_ScrollDown;
		/// <summary>
		/// Index into m_Filename of the file shown in the top row.
		/// </summary>
		private int m_StartIndex;
		/// <summary>
		/// Row index within m_Items, not an index into m_Filename.
		/// </summary>
		private int m_ListIndex;
		private Pnt_FileListItem[] m_Items;
		private const int RowMax = 12;
		/// <summary>
		/// Parallel lists: m_FileDate[i] is the date of m_Filename[i].
		/// </summary>
		private List<string> m_Filename = new List<string>();
		private List<DateTime> m_FileDate = new List<DateTime>();
		public delegate void OnDecide( string filename );
		public event OnDecide onDecide;
		public delegate void OnCancel();
		public event OnCancel onCancel;

		private void Awake() {
			m_Cursor = transform.Find( "Cursor" ).GetComponent<RectTransform>();
			m_Scrollbar = GetComponentInChildren<Scrollbar>();
			m_Scrollbar.onValueChanged.AddListener( ( float value ) => {
				if( m_Scrollbar.numberOfSteps > 1 && m_Items.Length > 0 ) {
					// Turns the scrollbar value (1 at the top, 0 at the bottom) into a start
					// index. For example, 20 files and 12 rows give 9 steps, so a value of 0.5
					// gives 0.5 / (1/8) = 4, showing files 4 to 15. The guard skips lists that fit
					// on one page.
					m_StartIndex = Mathf.RoundToInt( ( 1.0f - value ) / ( 1.0f / ( m_Scrollbar.numberOfSteps - 1 ) ) );
					SetText( m_StartIndex );
				}
			} );
			m_ScrollUp = transform.Find( "ScrollUp" ).GetComponent<Image>();
			m_ScrollDown = transform.Find( "ScrollDown" ).GetComponent<Image>();
			m_Items = GetComponentsInChildren<Pnt_FileListItem>();
			for( int i = 0; i < m_Items.Length; i++ ) {
				// Copied so each lambda captures its own row index.
				int index = i;
				m_Items[ i ].onPointerEnter += ( PointerEventData _ ) => {
					if( Fade.GetInst().IsFadeFinish() ){
						// Hover both moves the cursor and makes the hovered row the selection, but
						// only once the screen fade has finished.
						SetCursor( m_ListIndex = index );
					}
				};
				m_Items[ i ].onPointerClick += ( PointerEventData eventData ) =>
				{
					if (Fade.GetInst().IsFadeFinish())
					{
						OnItemClicked(eventData);
					}
				};
				// Menu初期表示時のオブジェクトだけ消す
				m_Items[ i ].gameObject.SetActive( false );
			}
		}

		private void Start() {
		}

		private void Update() {
		}

		public void UpdateInput() {
			// 入力キー処理 ( キーが押下された回数分、カーソルを動かす )
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
			{
				// Moving up past the top row scrolls back one file; moving up from the very first
				// file wraps to the last page.
				m_ListIndex--;

				if (m_ListIndex < 0)
				{
					// リストの最上段に達したら
					// スクロールアップ
					m_ListIndex = 0;
					m_StartIndex--;

					if (m_Filename.Count == 0)
					{
						// リストの要素が存在ないときは、表示位置の開始インデックスを0に
						m_StartIndex = 0;
					}
					else if (m_StartIndex < 0)
					{
						// リスト表示開始インデックスが先頭を超えた場合
						// カーソル位置、表示位置の開始インデックスを、リストの終端に設定
						m_ListIndex = m_Items.Length - 1;
						// With 20 files and 12 rows this sets row 11 and start 8, putting the last
						// file in the bottom row. With 5 files the row clamps to 4 and the start
						// clamps to 0.
						m_ListIndex = Mathf.Clamp(m_ListIndex, 0, m_Filename.Count - 1);
						m_StartIndex = m_Filename.Count - m_Items.Length;
						m_StartIndex = Mathf.Clamp(m_StartIndex, 0, m_Filename.Count - m_Items.Length);
					}

					SetText(m_StartIndex);
				}

				RefreshScrollArrow();
				RefreshScrollBarPosition();
				SetCursor( m_ListIndex );
			}
			else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
			{
				m_ListIndex++;

				// Moving down from the last file, whatever row it sits in, wraps to the top of the
				// list.
				if (m_ListIndex >= m_Filename.Count)
				{
					// リストの終端まで達したら、
					// カーソル位置、表示位置の開始インデックスをリストの先頭位置へ移動
					m_ListIndex = 0;
					m_StartIndex = 0;
					SetText(m_StartIndex);
				}
				else
				{
					// Moving past the bottom row scrolls instead, and wraps to the top if the
					// scroll would pass the last page. With 20 files and 12 rows, start can reach
					// 8; the next step gives 9, which is over 8, so it wraps.
					if (m_ListIndex >= m_Items.Length)
					{
						// リストの最下段に達したらスクロールダウン
						m_ListIndex = m_Items.Length - 1;
						m_StartIndex++;

						if (m_StartIndex > m_Filename.Count - m_Items.Length)
						{
							// リストの終端まで達したら、
							// カーソル位置、表示位置の開始インデックスをリストの先頭位置へ移動
							m_ListIndex = 0;
							m_StartIndex = 0;
						}

						SetText(m_StartIndex);
					}
				}
				RefreshScrollArrow();
				RefreshScrollBarPosition();

				SetCursor( m_ListIndex );
			}

			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
				// An empty filename means the row holds no file, so confirm does nothing.
				if( string.IsNullOrEmpty( m_Items[ m_ListIndex ].filename ) ) { return; }
				onDecide( m_Items[ m_ListIndex ].filename );
			}
			else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
				onCancel();
			}
		}

		/// <summary>
		/// Resets the view to the first file and reloads the lists. If the directory is missing,
		/// the lists stay empty and every row is blanked and hidden. m_ListIndex is left as it is;
		/// SetActive(false) resets it.
		/// </summary>
		public void Setup( string path, string extension ) {
			m_StartIndex = 0;
			m_Filename.Clear();
			m_FileDate.Clear();

			if( Directory.Exists( path ) ) {
				// 拡張子でフィルタリングをかけたファイル名一覧を取得
				Pnt_PaintToolIO.GetFileInfo( path, extension, m_Filename, m_FileDate );
				SetText( m_StartIndex );
			}
			else {
				for( int i = 0; i < m_Items.Length; i++ ) {
					m_Items[ i ].filename = string.Empty;
					m_Items[ i ].slash = string.Empty;
					m_Items[ i ].date = string.Empty;
					m_Items[ i ].gameObject.SetActive( false );
				}
			}
			SetupScrollBar();
			RefreshScrollArrow();
			RefreshScrollBarPosition();
		}

		/// <summary>
		/// Fills row i from file startIndex + i, with the date zero-padded as year.month.day
		/// hour:minute. Rows past the end of the list are cleared and hidden.
		/// </summary>
		public void SetText( int startIndex ) {
			for( int i = 0; i < m_Items.Length; i++ ) {
				if( startIndex + i < m_Filename.Count ) {
					m_Items[ i ].filename = m_Filename[ startIndex + i ];
					m_Items[ i ].slash = "/";
					m_Items[ i ].date = string.Format( "{0:0000}.{1:00}.{2:00} {3:00}:{4:00}",
						m_FileDate[ startIndex + i ].Year,
						m_FileDate[ startIndex + i ].Month,
						m_FileDate[ startIndex + i ].Day,
						m_FileDate[ startIndex + i ].Hour,
						m_FileDate[ startIndex + i ].Minute );
					m_Items[ i ].gameObject.SetActive( true );
				}
				else {
					m_Items[ i ].filename = string.Empty;
					m_Items[ i ].slash = string.Empty;
					m_Items[ i ].date = string.Empty;
					m_Items[ i ].gameObject.SetActive( false );
				}
			}
		}

		private void SetupScrollBar() {
			m_Scrollbar.value = 1.0f;
			// Size is the share of files visible at once (12 rows over 20 files gives 0.6). The
			// step count is the number of possible start positions (9 in that case), and the bar
			// is hidden when every file fits.
			m_Scrollbar.size = ( float )m_Items.Length / m_Filename.Count;
			m_Scrollbar.numberOfSteps = m_Filename.Count - m_Items.Length + 1;
			m_Scrollbar.gameObject.SetActive( m_Scrollbar.numberOfSteps > 1 );
		}

		private void RefreshScrollArrow() {
			// The up arrow shows when files are hidden above; the down arrow shows while the start
			// is before the last page.
			m_ScrollUp.enabled = m_StartIndex > 0;
			m_ScrollDown.enabled = m_StartIndex < m_Filename.Count - m_Items.Length;
		}

		protected void RefreshScrollBarPosition() {
			if( m_Scrollbar.gameObject.activeInHierarchy ) {
				// The reverse of the onValueChanged mapping: start 0 gives 1 and the last page's
				// start gives 0. The bar is only shown when there are more files than rows, so the
				// divisor is then positive.
				m_Scrollbar.value = 1.0f - ( float )m_StartIndex / ( m_Filename.Count - m_Items.Length );
			}
		}

		/// <summary>
		/// Moves only the cursor's y to the row's y, keeping its x.
		/// </summary>
		private void SetCursor( int index ) {
			Vector2 position = m_Cursor.position;
			position.y = m_Items[ index ].transform.position.y;
			m_Cursor.position = position;
		}

		public bool GetActive() {
			return gameObject.activeInHierarchy;
		}
		
		/// <summary>
		/// Hiding returns the scroll and cursor to the top row, so the next showing starts from the
		/// first file.
		/// </summary>
		public void SetActive( bool isActive ) {
			gameObject.SetActive( isActive );
			if( !isActive ) {
				m_StartIndex = 0;
				m_ListIndex = 0;
				m_Scrollbar.value = 1.0f;
				SetCursor( m_ListIndex );
			}
		}

		public void OnItemClicked( BaseEventData eventData ) {
			PointerEventData eventData2 = (eventData as PointerEventData);
			if( eventData2.button != PointerEventData.InputButton.Left ) { return; }
			// Uses m_ListIndex, which the hover before the click has set.
			if( string.IsNullOrEmpty( m_Items[ m_ListIndex ].filename ) ) { return; }
			onDecide( m_Items[ m_ListIndex ].filename );
		}

		public void OnScroll( PointerEventData eventData ) {
			// A positive wheel y scrolls toward the start. The upper bound subtracts the number of
			// rows currently shown from the file count.
			m_StartIndex += ( int )( -( eventData.scrollDelta.y ) );
			m_StartIndex = Mathf.Clamp( m_StartIndex, 0, m_Filename.Count - m_Items.Where( item => item.gameObject.activeInHierarchy ).Count() );
			SetText( m_StartIndex );
			RefreshScrollArrow();
			RefreshScrollBarPosition();
		}
	}
}
