/*
 * Shows a scrolling list of names through a fixed set of child rows, each a
 * Menu_Workshop_ItemListItem. m_StartIndex is the index of the name in the top row and m_ListIndex
 * is the cursor's row, so the selected name is their sum. Setup loads the names; UpdateInput
 * handles the gamepad, while hover, click, mouse wheel and the scrollbar drive the same two
 * indices. After each change, SetText refills the rows and RefreshScrollArrow,
 * RefreshScrollBarPosition and SetCursor update the arrows, the bar and the markers. Choices and
 * cancels go out through onDecide, onMenuSelect and onCancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using DG.Tweening;


/// <summary>
/// アイテムリスト
/// </summary>
public class Menu_Workshop_ItemListWindow : MonoBehaviour, IScrollHandler
{
	private const int RowMax = 12;						// 表示できる行数

	public delegate void OnDecide( int select_no );		// アイテム選択時コールバック
	/// <summary>
	/// Raised without a null check from UpdateInput and OnItemClicked, so a subscriber must exist
	/// before anything is confirmed; it receives the row index, not the name index.
	/// </summary>
	public event OnDecide onDecide;
	public delegate void OnCancel();					// キャンセル時コールバック
	public event OnCancel onCancel;
	public delegate void OnMenuSelect( int select_no );	// アイテム選択時に呼ばれるコールバック
	public event OnMenuSelect onMenuSelect;
	public delegate void OnCursorLeft();				// 左キー入力時

	protected Blt_MenuMarker m_Marker;					// マーカー
	/// <summary>
	/// Full list of names; m_Items shows a window of it starting at m_StartIndex.
	/// </summary>
	protected List<string> m_ItemName = new List<string>();

	private RectTransform m_Cursor;						// カーソル
	private GameObject m_Blocker;						// 操作ロック
	private Scrollbar m_Scrollbar;						// スクロールバー
	private UnityEngine.UI.Image m_ScrollUp;			// 画像等(項目上)
	private UnityEngine.UI.Image m_ScrollDown;			// 画像等(項目下)
	protected int m_StartIndex = 0;					// リストの先頭にあたるアイテム
	protected int m_ListIndex = 0;						// リストのカーソル位置
	/// <summary>
	/// Rows found by GetComponentsInChildren in Awake; their count is the visible row count used in
	/// every paging calculation.
	/// </summary>
	protected Menu_Workshop_ItemListItem[] m_Items;	// アイテムリスト


	/// <summary>
	/// 開始時処理
	/// </summary>
	protected virtual void Awake()
	{
		m_Marker = this.transform.Find( "Marker" ).GetComponent<Blt_MenuMarker>();
		m_Cursor = this.transform.Find( "Cursor" ).GetComponent<RectTransform>();
		m_Blocker = this.transform.Find( "Blocker" ).gameObject;
		m_Blocker.SetActive( false );

		//スクロールバー
		m_Scrollbar = this.GetComponentInChildren<Scrollbar>();
		// Maps the bar value to a start index, with value 1 at the top. Example: 20 names and 12
		// rows give 9 steps, so value 0.5 yields RoundToInt(0.5 / 0.125) = 4 and value 0 yields 8.
		m_Scrollbar.onValueChanged.AddListener( ( value ) => {
			if( m_Scrollbar.numberOfSteps > 1 && m_Items.Length > 0 )
			{
				// スクロールバーに連動
				int index = Mathf.RoundToInt( ( 1.0f - value ) / ( 1.0f / ( m_Scrollbar.numberOfSteps - 1 ) ) );
				m_StartIndex = index;
				this.SetText( m_StartIndex );
			}
		} );

		//スクロール矢印
		m_ScrollUp = this.transform.Find( "ScrollUp" ).GetComponent<UnityEngine.UI.Image>();
		m_ScrollDown = this.transform.Find( "ScrollDown" ).GetComponent<UnityEngine.UI.Image>();

		//アイテムリスト処理
		m_Items = this.GetComponentsInChildren<Menu_Workshop_ItemListItem>();
		for( int i = 0; i < m_Items.Length; i++ )
		{
			// A per-iteration copy, so each lambda captures its own row index rather than the
			// shared loop variable.
			int index = i;

			//指定時
			m_Items[i].onPointerEnter += ( _ ) => {
				if( Fade.GetInst().IsFadeFinish() )
				{
					this.SetCursor( m_ListIndex = index );

					// 項目リストを指定
					if( onMenuSelect != null )
					{
						onMenuSelect( index );
					}
				}
			};

			//選択時
			m_Items[i].onPointerClick += ( eventData ) => {
				if( Fade.GetInst().IsFadeFinish() ) { this.OnItemClicked( eventData ); }
			};

			// 非アクティブ
			m_Items[i].gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 開始時処理
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// 毎フレーム毎の更新処理
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// カーソル操作処理
	/// </summary>
	public void UpdateInput()
	{
		// Not run by Update, which is empty, so it takes effect only when called; up and down
		// repeat while held, while confirm and cancel fire once per press.
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
		{
			// アイテムを表示している枠の上を指定中
			this.CursorUp();
			m_Marker.StartAnimation();
		}
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
		{
			// アイテムを表示している枠の下を指定中
			// 指定移動（上から下）
			m_ListIndex++;
			// With fewer names than rows, stepping past the last name wraps to the top; for
			// example, 5 names with the cursor on row 4 gives 5, which wraps to row 0.
			if( m_ListIndex >= m_ItemName.Count )
			{
				// リスト最下位置
				m_ListIndex = 0;
				m_StartIndex = 0;
				this.SetText( m_StartIndex );
			}
			else if( m_ListIndex >= m_Items.Length )
			{
				// アイテム表示可能数を超えた
				m_ListIndex = m_Items.Length - 1;
				m_StartIndex++;
				// Example with 20 names and 12 rows: from start 8, row 11, the step gives start 9,
				// which is above 20 - 12 = 8, so the list wraps to start 0, row 0.
				if( m_StartIndex > m_ItemName.Count - m_Items.Length )
				{
					// 越えた場合は最初から
					m_ListIndex = 0;
					m_StartIndex = 0;
				}
				this.SetText( m_StartIndex );
			}
			this.RefreshScrollArrow();
			this.RefreshScrollBarPosition();
			this.SetCursor( m_ListIndex );
			m_Marker.StartAnimation();
		}

		// 決定
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
		{
			// データが登録されているか
			if( !string.IsNullOrEmpty( m_Items[m_ListIndex].itemName ) )
			{
				// Confirm is accepted only on a row holding a name, and the row index is what gets
				// passed.
				onDecide( m_ListIndex );
				return;
			}
		}
		else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
		{
			// キャンセル
			if( onCancel != null ) { onCancel(); }
		}
	}

	/// <summary>
	/// リストカーソルの上移動
	/// </summary>
	private void CursorUp()
	{
		m_ListIndex--;
		if( m_ListIndex < 0 )
		{
			// カーソル表示が下
			m_ListIndex = 0;
			// At the top row, the list scrolls up one name instead of moving the cursor.
			m_StartIndex--;
			if( m_ItemName.Count == 0 )
			{
				// 項目なし
				m_StartIndex = 0;
			}
			else if( m_StartIndex < 0 )
			{
				// 最下部
				m_ListIndex = m_Items.Length - 1;
				// From the very top it wraps to the bottom; with 20 names and 12 rows, the cursor
				// lands on row 11 with start 8.
				m_ListIndex = Mathf.Clamp( m_ListIndex, 0, m_ItemName.Count - 1 );	//少ないほう
				m_StartIndex = m_ItemName.Count - m_Items.Length;
				m_StartIndex = Mathf.Clamp( m_StartIndex, 0, m_ItemName.Count - m_Items.Length );
			}
			this.SetText( m_StartIndex );
		}
		this.RefreshScrollArrow();
		this.RefreshScrollBarPosition();
		this.SetCursor( m_ListIndex );
	}

	/// <summary>
	/// インパート
	/// </summary>
	public void Setup( List<string> itemNameList )
	{
		// リスト設定
		m_StartIndex = 0;
		// Names are copied, so later changes to itemNameList do not affect the list; m_StartIndex
		// resets to 0, but m_ListIndex keeps its old row.
		m_ItemName.Clear();
		foreach( string itemName in itemNameList )
		{
			m_ItemName.Add( itemName );
		}
		this.SetText( m_StartIndex );

		//カーソル
		this.SetCursor( m_ListIndex );

		//スクロールバー
		this.SetupScrollBar();

		//スクロール矢印
		this.RefreshScrollArrow();

		// スクロールバー位置
		this.RefreshScrollBarPosition();

		// 項目が空じゃないなら
		if( m_ItemName.Count != 0 )
		{
			m_Cursor.gameObject.SetActive( true );
			m_Marker.gameObject.SetActive( true );
		}
		else
		{
			m_Cursor.gameObject.SetActive( false );
			m_Marker.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// アイテム表示の更新
	/// </summary>
	public virtual void SetText( int startIndex )
	{
		for( int i = 0; i < m_Items.Length; i++ )
		{
			if( startIndex + i < m_ItemName.Count )
			{
				// 現在の項目を表示
				m_Items[i].itemName = m_ItemName[ startIndex + i ];
				m_Items[i].gameObject.SetActive( true );
			}
			else
			{
				// 項目がストックされていないので空に
				m_Items[i].itemName = string.Empty;
				m_Items[i].gameObject.SetActive( false );
			}
		}
	}

	/// <summary>
	/// スクロールバーの更新
	/// </summary>
	private void SetupScrollBar()
	{
		// スクロールバーの初期化
		m_Scrollbar.value = 1.0f;
		// Example: 12 rows and 20 names give size 0.6 and 9 steps, one per possible start index
		// from 0 to 8; the bar is hidden when all names fit.
		m_Scrollbar.size = (float)( m_Items.Length ) / (float)( m_ItemName.Count );	// 表示可能数 / 表示情報数
		m_Scrollbar.numberOfSteps = m_ItemName.Count - m_Items.Length + 1;			// スタート地点を形成
		m_Scrollbar.gameObject.SetActive( m_Scrollbar.numberOfSteps > 1 );
	}

	/// <summary>
	/// スクロール矢印の更新
	/// </summary>
	private void RefreshScrollArrow()
	{
		m_ScrollUp.enabled = ( m_StartIndex > 0 );
		// The down arrow shows while names remain below the last row; for example, 20 names and 12
		// rows show it for starts 0 to 7.
		m_ScrollDown.enabled = ( m_StartIndex < m_ItemName.Count - m_Items.Length );
	}

	/// <summary>
	/// スクロールバー位置の更新
	/// </summary>
	protected void RefreshScrollBarPosition()
	{
		if( m_Scrollbar.gameObject.activeInHierarchy )
		{
			// Inverse of the scrollbar listener: start 4 with 20 names and 12 rows gives 1 - 4/8 =
			// 0.5.
			float value = 1.0f - (float)m_StartIndex / (float)(m_ItemName.Count - m_Items.Length);
			m_Scrollbar.value = value;
		}
	}

	/// <summary>
	/// 指定カーソルの表示
	/// </summary>
	private void SetCursor( int index )
	{
		// マーカー
		Vector3 trans = m_Marker.position;
		// Only the y coordinate follows the row; the other coordinates of the marker and cursor
		// stay where the layout put them.
		trans.y = m_Items[index].transform.position.y;
		m_Marker.position = trans;
		
		// カーソル
		Vector2 cursorPosition = m_Cursor.position;
		cursorPosition.y = m_Items[index].transform.position.y;
		m_Cursor.position = cursorPosition;
	}

	/// <summary>
	/// アクティブ状態を取得
	/// </summary>
	public bool GetActive() { return this.gameObject.activeInHierarchy; }

	/// <summary>
	/// アクティブ状態を設定
	/// </summary>
	public void SetActive( bool isActive )
	{
		// Showing the window also re-enables the cursor image, and hiding it disables the image.
		this.gameObject.SetActive( isActive );
		this.SetSelectableImage( isActive );
	}

	/// <summary>
	/// 項目をクリックした時
	/// </summary>
	public void OnItemClicked( BaseEventData eventData )
	{
		// m_ListIndex was set by the hover handler, so the click decides the row under the
		// pointer; the event is expected to be a PointerEventData.
		PointerEventData pointerEventData = eventData as PointerEventData;

		if( pointerEventData.button != PointerEventData.InputButton.Left )
		{
			//左クリックのみ
			return;
		}

		if( string.IsNullOrEmpty( m_Items[m_ListIndex].itemName ) )
		{
			//アイテム名称を持っていない（項目が表示されていない）
			return;
		}

		// Passes the row index, just as UpdateInput does.
		onDecide( m_ListIndex );
	}

	/// <summary>
	/// マウス操作時のスクロール
	/// </summary>
	public void OnScroll( PointerEventData eventData )
	{
		// Wheel up gives a positive scrollDelta.y and moves the start toward 0; the upper bound is
		// the name count minus the active rows, so 20 names and 12 active rows allow 0 to 8.
		m_StartIndex += (int)( -eventData.scrollDelta.y );
		m_StartIndex = Mathf.Clamp( m_StartIndex, 0, m_ItemName.Count - m_Items.Where( ( item ) => item.gameObject.activeInHierarchy ).Count() );
		this.SetText( m_StartIndex );
		this.RefreshScrollArrow();
		this.RefreshScrollBarPosition();
	}

	/// <summary>
	/// 操作ブロックの設定
	/// </summary>
	public void SetBlocer( bool flg ) { m_Blocker.SetActive( flg ); }

	/// <summary>
	/// 選択項目の設定
	/// </summary>
	public void SetSelectableImage( bool flg ) { m_Cursor.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = flg; }

	/// <summary>
	/// 項目の削除
	/// </summary>
	public void DeleteItem()
	{
		//指定項目を削除
		m_ItemName.RemoveAt( m_StartIndex+m_ListIndex );
		
		//リストのスクロールバーを調節
		if( m_StartIndex + m_Items.Length >= m_ItemName.Count )
		{
			//先頭を一つ上げる
			m_StartIndex--;
			// Example: 20 names at start 8 with one removed leave 19; since 8 + 12 >= 19, the
			// start becomes 7 and the last row stays filled.
			if( m_StartIndex < 0 ) { m_StartIndex = 0; }
		}

		//カーソルが項目より下にある
		if( m_ListIndex >= m_ItemName.Count )
		{
			// Keeps the cursor on an existing row when fewer names than rows remain.
			m_ListIndex--;

			if( m_ListIndex < 0 ) { m_ListIndex = 0; }
			this.SetCursor( m_ListIndex );
		}

		//リスト再配置
		this.SetText( m_StartIndex );

		//スクロールバー
		int startIndex = m_StartIndex;
		// Setting up the scrollbar writes its value, which can fire the onValueChanged listener
		// and change m_StartIndex, so the start is saved before and restored after.
		this.SetupScrollBar();
		m_StartIndex = startIndex;

		//スクロール矢印
		this.RefreshScrollArrow();

		// スクロールバー位置
		this.RefreshScrollBarPosition();

		//項目が0になった
		if( m_ItemName.Count == 0 )
		{
			m_Cursor.gameObject.SetActive( false );
			m_Marker.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 選択項目の取得
	/// </summary>
	public int GetSelectingId()
	{
		// Index into the full name list; for example, start 8 and row 3 give 11.
		return m_StartIndex + m_ListIndex;
	}

	/// <summary>
	/// 指定インデックスの項目オブジェクトを返却
	/// </summary>
	/// <param name="index">取得項目</param>
	/// <returns>gameobject</returns>
	public GameObject GetItemObject( int index )
	{
		// index is a row index within m_Items, not an index into the name list.
		return m_Items[index].gameObject;
	}
}
