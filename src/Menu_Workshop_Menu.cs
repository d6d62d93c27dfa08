/*
 * Drives the four-button Workshop menu. Awake looks up the child buttons by the names in ItemName,
 * caches each button's base and highlighted sprites, and wires each button's pointer, submit,
 * select and cancel events to private handlers. Focusing a button moves the marker and updates the
 * guide text, and the Next marker appears only for Publish Item. Deciding a button stops the
 * shortcut keys, shows the blocker and raises the matching public callback for the owner. Update
 * adds a right-arrow shortcut into Publish Item and a cancel key that jumps between Return and the
 * last other button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class Menu_Workshop_Menu : Menu_Workshop_MenuBase
{
	public delegate void OnDecided();

	/// <summary>
	/// Callbacks raised by the decide handlers. They are invoked directly, so the owner must assign
	/// every one before any button can be decided; Menu_Workshop_Main assigns all four in its
	/// SetupEventHandler.
	/// </summary>
	public OnDecided onViewWorkshopDecided { get; set; }
	public OnDecided onPublishItemDecided { get; set; }
	public OnDecided onUninstallItemDecided { get; set; }
	public OnDecided onReturnDecided { get; set; }
	
	//タップ用
	public enum Item{
		/// <summary>
		/// These values double as indexes into ItemName and the sprite arrays, so their order must
		/// match. None has no entry and must not be passed to GetGameObject.
		/// </summary>
		ViewWorkshop = 0,
		PublishItem,
		UninstallItem,
		Return,
		None,
	}
	/// <summary>
	/// Each string must equal a child object's name, because Awake finds the buttons with
	/// transform.Find and MenuSelect switches on the focused object's name.
	/// </summary>
	private string[] ItemName = new string[]{
		"View Workshop",
		"Publish Item",
		"Uninstall Item",
		"Return",
	};
	private Item m_SelectedItem;
	/// <summary>
	/// The last focused item other than Return, so the cancel key can jump back to it.
	/// </summary>
	private Item m_btnTmp;

	/// <summary>
	/// True while a button is focused. The decide handlers clear it so Update ignores the shortcut
	/// keys, and MenuSelect sets it again.
	/// </summary>
	private bool m_SelectingMenu = true;

	private Blt_MenuMarker m_Marker;

	private Guide GuideScript;

	private GameObject m_Blocker;

	private Menu_Online_NextMarker m_NextMark;

	/// ボタン
	private Button[] m_Item;
	/// ボタン素像
	private Sprite[] m_BtnBaseSprite;
	/// ボタン点灯像
	private Sprite[] m_BtnHighlightedSprite;

	//=============================================================================
	///有効化１回目
	void Awake()
	{
		GameObject guide_obj = GameObject.Find( "Guide" );
		if( guide_obj != null )
		{
			GuideScript = guide_obj.GetComponent<Guide>();
		}

		if( GuideScript != null )
		{
			GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_ViewWorkshop_Comment ) );
		}
		
		//マーカーの取得
		m_Marker = transform.Find( "Marker" ).GetComponent<Blt_MenuMarker>();
		
		//次へいくためのマーカー取得
		m_NextMark = transform.Find( "Next" ).GetComponent<Menu_Online_NextMarker>();
		m_NextMark.SetActive( false );
		m_NextMark.StopAnimation();

		m_Blocker = transform.Find( "Blocker" ).gameObject;
		m_Blocker.SetActive( false );

		// ボタン
		m_Item = new Button[ ItemName.Length ];
		m_BtnBaseSprite = new Sprite[ ItemName.Length ];
		m_BtnHighlightedSprite = new Sprite[ ItemName.Length ];
		
		// ボタン
		for( int i = 0;i < ItemName.Length;i++ )
		{
			// Each name lookup assumes the child exists and carries a Button.
			m_Item[ i ] = transform.Find( ItemName[ i ] ).GetComponent<Button>();
			
			// スプライト
			m_BtnBaseSprite[ i ] = m_Item[ i ].targetGraphic.gameObject.GetComponent<Image>().sprite;
			// The base sprite comes from the target Image and the highlighted one from the
			// button's sprite state. This lets ForceTargetToHighlightedSprite and
			// ForceTargetToBaseSprite pin either look regardless of focus.
			m_BtnHighlightedSprite[ i ] = m_Item[ i ].spriteState.highlightedSprite;
		}
		
		//ボタン追加型のハンドラー取得
		Menu_Workshop_UIEventHandler button_0 = transform.Find( ItemName[ 0 ] ).GetComponent<Menu_Workshop_UIEventHandler>();
		Menu_Workshop_UIEventHandler button_1 = transform.Find( ItemName[ 1 ] ).GetComponent<Menu_Workshop_UIEventHandler>();
		Menu_Workshop_UIEventHandler button_2 = transform.Find( ItemName[ 2 ] ).GetComponent<Menu_Workshop_UIEventHandler>();
		Menu_Workshop_UIEventHandler button_3 = transform.Find( ItemName[ 3 ] ).GetComponent<Menu_Workshop_UIEventHandler>();
		
		//-------------------------------------------
		// View Workshop
		//-------------------------------------------
		//クリック・決定されたとき
		button_0.onPointerClick += ViewWorkshopDecided;
		button_0.onSubmit += ViewWorkshopDecided;
		//カーソルが上に載ったとき
		button_0.onPointerEnter += SetGameObjectSelected;
		// After the hover selects the button, calling the button's own OnPointerExit clears its
		// pointer-inside state, so its look follows selection instead of hover.
		button_0.onPointerEnter += (PointerEventData eventData) =>
		{
			//ボタンのOnPointerExitを呼ぶ
			m_Item[ 0 ].OnPointerExit( eventData );
		};
		
		//カーソルがそのアイテムを選択したとき
		button_0.onSelect += MenuSelect;

		//-------------------------------------------
		// Publish Item
		//-------------------------------------------
		//クリック・決定されたとき
		button_1.onPointerClick += PublishItemDecided;
		button_1.onSubmit += PublishItemDecided;
		//カーソルが上に載ったとき
		button_1.onPointerEnter += SetGameObjectSelected;
		button_1.onPointerEnter += (PointerEventData eventData) =>
		{                                                              
			//ボタンのOnPointerExitを呼ぶ
			m_Item[ 1 ].OnPointerExit( eventData );
		};
		
		//カーソルがそのアイテムを選択したとき
		button_1.onSelect += MenuSelect;
		
		//-------------------------------------------
		// Uninstall Item
		//-------------------------------------------
		//クリック・決定されたとき
		button_2.onPointerClick += UninstallItemDecided;
		button_2.onSubmit += UninstallItemDecided;
		//カーソルが上に載ったとき
		button_2.onPointerEnter += SetGameObjectSelected;
		button_2.onPointerEnter += (PointerEventData eventData) =>
		{                                                              
			//ボタンのOnPointerExitを呼ぶ
			m_Item[ 2 ].OnPointerExit( eventData );
		};
		
		//カーソルがそのアイテムを選択したとき
		button_2.onSelect += MenuSelect;
		
		//-------------------------------------------
		// Return
		//-------------------------------------------
		//クリック・決定・キャンセルされたとき
		button_3.onPointerClick += ReturnDecided;
		button_3.onSubmit += ReturnDecided;
		// Return is the only button also decided by a cancel event while it is focused.
		button_3.onCancel += ReturnDecided;
		//カーソルが上に載ったとき
		button_3.onPointerEnter += SetGameObjectSelected;
		button_3.onPointerEnter += (PointerEventData eventData) =>
			{                                                   
				m_Item[ 3 ].OnPointerExit( eventData );
			};
		
		//カーソルがそのアイテムを選択したとき
		button_3.onSelect += MenuSelect;

		
		//日本語
		Text menu_text;
		
		// Labels are overwritten with text from Menu_Workshop_TextResources, replacing whatever
		// the prefab text held.
		menu_text = transform.Find(	ItemName[ 0 ] ).GetComponentInChildren<Text>();
		menu_text.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_ViewWorkshop );

		menu_text = transform.Find(	ItemName[ 1 ] ).GetComponentInChildren<Text>();
		menu_text.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_PublishItem );

		menu_text = transform.Find(	ItemName[ 2 ] ).GetComponentInChildren<Text>();
		menu_text.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_UninstallItem );
	
		menu_text = transform.Find(	ItemName[ 3 ] ).GetComponentInChildren<Text>();
		menu_text.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_Return );
	}

	//=============================================================================
	/// 有効化１回目
	void Start()
	{
	}

	//=============================================================================
	/// フレーム更新
	void Update()
	{
		if( m_SelectingMenu )
		{
			// While browsing, pressing right on Publish Item decides it directly, as a click
			// would, and the return skips the rest of the frame.
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorRight ) ||
				Input.GetKeyDown( KeyCode.RightArrow ) )
			{
				if( m_SelectedItem == Item.PublishItem )
				{
					PublishItemDecided();
					return;
				}
			}


			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
			{
				// Cancel toggles focus: from any other item it jumps to Return, and from Return it
				// goes back to m_btnTmp. For example, with Publish Item focused, one cancel moves
				// to Return and a second moves back to Publish Item, which earlier frames stored
				// in m_btnTmp.
				Item item = ( m_SelectedItem != Item.Return ) ? Item.Return : m_btnTmp;
				EventSystem.current.SetSelectedGameObject( GetGameObject( ( int )item ) );
				return;
			}

			// Recorded every browsing frame while focus is not on Return, so m_btnTmp holds the
			// last non-Return focus.
			if( m_SelectedItem != Item.Return )
			{
				m_btnTmp = m_SelectedItem;
			}
		}
	}
	//------------------------------------------------------------------
	/*!
	@brief     入力したタブのアタッチされたオブジェクトを返す
	//------------------------------------------------------------------*/
	override public GameObject GetGameObject( int value )
	{
		// Maps an Item index to its button name and looks the object up by that name. Indexes
		// outside 0..3 throw IndexOutOfRangeException.
		return GetGameObject( ItemName[ (int)value ] );
	}
	//-------------------------------------------------------------
	/*!
	@brief		次へいくためのアニメーションを開始させる
	*/
	public void StartNextAnimation()
	{
		m_NextMark.StartAnimation();
	}
	//-------------------------------------------------------------
	/*!
	@brief		操作堂に引っ手貰うテキストを隠すか表示するか
	*/
	public void SetCommentTextActive( bool active )
	{
	}
	
	//=============================================================================
	/// プライベート関数

	///-------------------------------------------------------------
	///操作堂に表示するテキストを変更
	private void SetCommentText( string str )
	{
		if( GuideScript != null )
		{
			GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_ViewWorkshop_Comment ) );
		}
	}
	///-------------------------------------------------------------
	///マーカーを移動させる
	private void SetMarkerPos( GameObject obj )
	{
		Vector3 pos;
		
		// Only the y coordinate follows the target, so both markers keep their own x and z and
		// line up with the chosen row.
		pos = m_Marker.position;
		pos.y = obj.transform.position.y;
		m_Marker.position = pos;

		pos = m_NextMark.position;
		pos.y = obj.transform.position.y;
		m_NextMark.position = pos;
	}
	///-------------------------------------------------------------
	///マーカーのアニメーションを開始させる
	private void StartMarkerAnimation()
	{
		m_Marker.StartAnimation();
	}
	/// 決定の関数群
	private void ViewWorkshopDecided( BaseEventData eventData )
	{
		// Pointer clicks count only with the left button. Submit events are not PointerEventData
		// and pass the check.
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left ) return;

		m_NextMark.StopAnimation();

		m_SelectingMenu = false;
		m_Blocker.SetActive( true );

		// 決定時処理
		onViewWorkshopDecided();
	}
	private void PublishItemDecided()
	{
		// Pins the highlighted sprite so Publish Item still looks lit after focus moves into the
		// category list. Menu_Workshop_Main restores the base sprite on the category return entry.
		ForceTargetToHighlightedSprite( Item.PublishItem );

		// Deciding leaves browse mode and shows the blocker. MenuSelect undoes both when a button
		// next gets focus.
		m_SelectingMenu = false;
		m_Blocker.SetActive( true );

		// 決定時処理
		onPublishItemDecided();
	}
	/// <summary>
	/// Event wrapper around the parameterless overload, which the right-arrow shortcut in Update
	/// also calls.
	/// </summary>
	private void PublishItemDecided( BaseEventData eventData )
	{
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left ) return;

		PublishItemDecided();
	}
	private void UninstallItemDecided( BaseEventData eventData )
	{
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left ) return;

		ForceTargetToHighlightedSprite( Item.UninstallItem );

		m_SelectingMenu = false;
		m_Blocker.SetActive( true );

		// 決定時処理
		onUninstallItemDecided();
	}
	private void ReturnDecided()
	{
		ForceTargetToHighlightedSprite( Item.Return );

		m_SelectingMenu = false;
		m_Blocker.SetActive( true );

		// 決定時処理
		onReturnDecided();
	}
	private void ReturnDecided( BaseEventData eventData )
	{
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left ) return;

		ReturnDecided();
	}
	//-------------------------------------------------------------
	// フォーカスが合ったアイテムの挙動
	private void MenuSelect( BaseEventData eventData )
	{
		GameObject selected_object = eventData.selectedObject;
		// Focus events with no selected object are ignored.
		if( selected_object == null ) return;

		m_SelectingMenu = true;
		m_Blocker.SetActive( false );
		
		// Each case acts only when focus moves to a different item, so reselecting the same button
		// replays no sound or animation. Only Publish Item shows and animates the Next marker,
		// which matches the right-arrow shortcut in Update.
		switch( selected_object.name )
		{
		case "View Workshop":
			if( m_SelectedItem != Item.ViewWorkshop )
			{
				// アイテム選択音
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

				m_SelectedItem = Item.ViewWorkshop;

				if( GuideScript != null )
				{
					GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_ViewWorkshop_Comment ) );
				}
				//マーカーを移動
				SetMarkerPos( selected_object );
				//マーカーアニメーションスタート
				m_Marker.StartAnimation();
				// 「すすめ」マーカーを非表示
				m_NextMark.SetActive( false );
				m_NextMark.StopAnimation();
			}
			break;
			
		case "Publish Item":
			if( m_SelectedItem != Item.PublishItem )
			{
				// アイテム選択音
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

				m_SelectedItem = Item.PublishItem;

				if( GuideScript != null )
				{
					GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_PublishItem_Comment ) );
				}
				//マーカーを移動
				SetMarkerPos( selected_object );
				//マーカーアニメーションスタート
				m_Marker.StartAnimation();
				// 「すすめ」マーカーを表示
				m_NextMark.SetActive( true );
				m_NextMark.StartAnimation();
			}
			break;
			
		case "Uninstall Item":
			if( m_SelectedItem != Item.UninstallItem )
			{
				// アイテム選択音
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

				m_SelectedItem = Item.UninstallItem;

				if( GuideScript != null )
				{
					GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_UninstallItem_Comment ) );
				}
				//マーカーを移動
				SetMarkerPos( selected_object );
				//マーカーアニメーションスタート
				m_Marker.StartAnimation();
				// 「すすめ」マーカーを非表示
				m_NextMark.SetActive( false );
				m_NextMark.StopAnimation();
			}
			break;
			
		case "Return":
			if( m_SelectedItem != Item.Return )
			{
				// アイテム選択音
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

				m_SelectedItem = Item.Return;

				if( GuideScript != null )
				{
					GuideScript.SetText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_Return_Comment ) );
				}
				//マーカーを移動
				SetMarkerPos( selected_object );
				//マーカーアニメーションスタート
				m_Marker.StartAnimation();
				// 「すすめ」マーカーを非表示
				m_NextMark.SetActive( false );
				m_NextMark.StopAnimation();
			}
			break;
		}
	}
	
	///-------------------------------------------------------------
	///メニューから選ぶ
	public void MenuSelected( Item item )
	{
		// Puts the menu into the decided Publish Item state without raising onPublishItemDecided.
		// Menu_Workshop_Main uses it when returning from a publish scene, and other items are
		// ignored.
		switch( item )
		{
		case Item.PublishItem:
			m_SelectingMenu = false;
			m_Blocker.SetActive( true );

			SetMarkerPos( GetGameObject( 1 ) );
			ForceTargetToHighlightedSprite( Item.PublishItem );
			SetCommentTextActive( false );

			break;
			
		default:
			break;
		}
	}

	/// マーカーを点灯させる
	public virtual void ForceTargetToHighlightedSprite( Item item )
	{
		// 決定ボタン
		Button button = GetGameObject( (int)item ).GetComponent<Button>();
		
		if( button != null )
		{
			// Swaps the target Image sprite directly, so this look stays until
			// ForceTargetToBaseSprite changes it. A missing Button is skipped, but GetGameObject
			// must still find the object.
			button.targetGraphic.gameObject.GetComponent<Image>().sprite = m_BtnHighlightedSprite[ (int)item ]; 
		}
	}

	/// マーカーを消灯させる
	public virtual void ForceTargetToBaseSprite( Item item )
	{
		// 決定ボタン
		Button button = GetGameObject( (int)item ).GetComponent<Button>();
		
		if( button != null )
		{
			// Restores the sprite cached in Awake for this item.
			button.targetGraphic.gameObject.GetComponent<Image>().sprite = m_BtnBaseSprite[ (int)item ]; 
		}
	}
}
