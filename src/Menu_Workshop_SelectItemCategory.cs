/*
 * Drives a five-entry workshop category menu built from named child objects. Awake looks up each
 * child button by its name in ItemName and wires its click, submit, pointer-enter and select
 * events to this component. It also fills in the localized labels and records each button's normal
 * and highlighted sprites. Selecting an entry moves the marker, plays a cursor sound and updates
 * the guide comment. Deciding an entry locks the menu by clearing m_SelectingMenu and showing the
 * blocker, then calls the matching public callback; a later select event unlocks it, and while
 * unlocked Update treats left, cancel or right-click as a return.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Menu_Workshop_SelectItemCategory : Menu_Workshop_MenuBase
{
	/// <summary>
	/// Values 0 to 4 index ItemName and the sprite arrays, so their order must match ItemName; None
	/// equals 5, the count of real entries, and sizes the sprite arrays.
	/// </summary>
	public enum Item
	{
		Wrestler,
		Referee,
		CharaCraft,
		RingCraft,
		Return,
		None,
	}

	/// <summary>
	/// The callbacks invoked by the decided handlers and by Update are called without a null check,
	/// so each must be assigned before its entry is decided or, for onReturnDecided, before Update
	/// sees a return input.
	/// </summary>
	public delegate void OnDecided();
	public OnDecided onWrestlerDecided { get; set; }
	public OnDecided onRefereeDecided { get; set; }
	public OnDecided onCharaCraftDecided { get; set; }
	public OnDecided onRingCraftDecided { get; set; }
	public OnDecided onTechnicCraftDecided { get; set; }
	public OnDecided onReturnDecided { get; set; }
	public OnDecided onCancel { get; set; }


	/// <summary>
	/// Starts as Wrestler, the enum's default value 0, so the first select event on Wrestler is not
	/// a change: no cursor sound or marker move, though its comment is still set.
	/// </summary>
	private Item m_SelectedItem;
	/// <summary>
	/// True while the menu accepts input; the decided handlers clear it and MenuSelect sets it
	/// again.
	/// </summary>
	private bool m_SelectingMenu = true;
	
	private Image[] m_ItemImage;
	/// <summary>
	/// Both arrays are filled by Awake in ItemName order, so index i matches Item value i.
	/// </summary>
	private Button[] m_Item;
	
	private Blt_MenuMarker m_Marker;
	/// <summary>
	/// Hidden at start, shown once an entry is decided, and hidden again on the next select event.
	/// </summary>
	private GameObject m_Blocker;
	
	/// <summary>
	/// Child object names in Item order; the same strings are the case labels in MenuSelect, so
	/// renaming a child means changing both.
	/// </summary>
	string[] ItemName = {	"Wrestler", "Referee",
							"CharaCraft", "RingCraft",
							"Return" };

	/// <summary>
	/// Captured per entry in Awake so the two Force methods can swap a button's target image
	/// between its normal and highlighted sprite.
	/// </summary>
	private Sprite[] m_BtnBaseSprite;
	private Sprite[] m_BtnHighlightedSprite;

	/// <summary>
	/// Stays null if no object named Guide exists, in which case SetCommentText throws a
	/// NullReferenceException.
	/// </summary>
	private Guide GuideScript;

	// Use this for initialization
	void Awake () {
		
		var SetGuide = GameObject.Find("Guide");
		if( SetGuide != null ) {
			GuideScript = SetGuide.GetComponent<Guide>();
		}
		
		m_Marker = transform.Find("Marker").GetComponent<Blt_MenuMarker>();
		m_Blocker = transform.Find ("Blocker").gameObject;
		m_Blocker.SetActive(false);

		m_ItemImage = new Image[ItemName.Length];
		m_Item = new Button[ItemName.Length];

		// Assumes each name in ItemName has a direct child; Find returns null otherwise and the
		// GetComponent call then throws.
		for(int i = 0, length = m_ItemImage.Length; i < length; ++i ) {
			m_ItemImage[i] = transform.Find(ItemName[i]).GetComponent<Image>();
			m_Item[i] = transform.Find(ItemName[i]).GetComponent<Button>();
		}

		// Each entry gets the same wiring: left click or submit decides it, pointer enter selects
		// it and then clears the button's own pointer-over state, and a select event runs
		// MenuSelect.
		var wrestlerHandler = transform.Find( ItemName[(int)Item.Wrestler] ).GetComponent<Menu_Workshop_UIEventHandler>();
		wrestlerHandler.onPointerClick += WrestlerDecided;
		wrestlerHandler.onSubmit += WrestlerDecided;
		wrestlerHandler.onPointerEnter += SetGameObjectSelected;
		wrestlerHandler.onPointerEnter += (eventData) => {
			// 他をOn状態にした後最後のコールバック呼び出しをOFF
			m_Item[(int)Item.Wrestler].OnPointerExit(eventData);
		};
		wrestlerHandler.onSelect += MenuSelect;

		var refereeHandler = transform.Find( ItemName[(int)Item.Referee] ).GetComponent<Menu_Workshop_UIEventHandler>();
		refereeHandler.onPointerClick += RefereeDecided;
		refereeHandler.onSubmit += RefereeDecided;
		refereeHandler.onPointerEnter += SetGameObjectSelected;
		refereeHandler.onPointerEnter += (eventData) => {
			// 他をOn状態にした後最後のコールバック呼び出しをOFF
			m_Item[(int)Item.Referee].OnPointerExit(eventData);
		};
		refereeHandler.onSelect += MenuSelect;

		var charaCraftHandler = transform.Find( ItemName[(int)Item.CharaCraft] ).GetComponent<Menu_Workshop_UIEventHandler>();
		charaCraftHandler.onPointerClick += CharaCraftDecided;
		charaCraftHandler.onSubmit += CharaCraftDecided;
		charaCraftHandler.onPointerEnter += SetGameObjectSelected;
		charaCraftHandler.onPointerEnter += (eventData) => {
			// 他をOn状態にした後最後のコールバック呼び出しをOFF
			m_Item[(int)Item.CharaCraft].OnPointerExit(eventData);
		};
		charaCraftHandler.onSelect += MenuSelect;
		
		var ringCraftHandler = transform.Find( ItemName[(int)Item.RingCraft] ).GetComponent<Menu_Workshop_UIEventHandler>();
		ringCraftHandler.onPointerClick += RingCraftDecided;
		ringCraftHandler.onSubmit += RingCraftDecided;
		ringCraftHandler.onPointerEnter += SetGameObjectSelected;
		ringCraftHandler.onPointerEnter += (eventData) => {
			// 他をOn状態にした後最後のコールバック呼び出しをOFF
			m_Item[(int)Item.RingCraft].OnPointerExit(eventData);
		};
		ringCraftHandler.onSelect += MenuSelect;

		var returnHandler = transform.Find( ItemName[(int)Item.Return] ).GetComponent<Menu_Workshop_UIEventHandler>();
		returnHandler.onPointerClick += ReturnDecied;
		returnHandler.onSubmit += ReturnDecied;
		returnHandler.onPointerEnter += SetGameObjectSelected;
		returnHandler.onPointerEnter += (eventData) => {
			// 他をOn状態にした後最後のコールバック呼び出しをOFF
			m_Item[(int)Item.Return].OnPointerExit(eventData);
		};
		returnHandler.onSelect += MenuSelect;

		// テキスト登録
		var txt_Wrestler		= transform.Find("Wrestler").GetComponentInChildren<Text>();
		txt_Wrestler.text		= Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.SelectItemCategory_Wrestler);
		
		var txt_Referee			= transform.Find("Referee").GetComponentInChildren<Text>();
		txt_Referee.text		= Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.SelectItemCategory_Referee);
		
		var txt_CharaCraft		= transform.Find("CharaCraft").GetComponentInChildren<Text>();
		txt_CharaCraft.text		= Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.SelectItemCategory_CharaCraft);
		
		var txt_RingCraft		= transform.Find("RingCraft").GetComponentInChildren<Text>();
		txt_RingCraft.text		= Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.SelectItemCategory_RingCraft);
		
		var txt_Return			= transform.Find("Return").GetComponentInChildren<Text>();
		txt_Return.text			= Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.SelectItemCategory_Return);

		// ハイライト時の画像登録
		m_BtnBaseSprite = new Sprite[ (int)Item.None ];
		m_BtnHighlightedSprite = new Sprite[ (int)Item.None ];

		// Goes through GetGameObject, which resolves names via ItemName, so sprite index i lines
		// up with Item value i.
		for( var i = 0; i < ( int )Item.None; ++i )
		{
			var btn = GetGameObject( i ).GetComponent< Button >();

			m_BtnBaseSprite[ i ] = btn.targetGraphic.gameObject.GetComponent< Image >().sprite;
			// Taken from the button's sprite-swap settings, the sprite its highlighted state would
			// display.
			m_BtnHighlightedSprite[ i ] = btn.spriteState.highlightedSprite;
		}
	}
		
	// Use this for initialization
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {
		// Input is ignored after an entry is decided until a select event reopens the menu.
		if( m_SelectingMenu == false )	return;
		
		// Left arrow, the pad's cursor-left or cancel button, or a right mouse click all act as a
		// return.
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorLeft ) || Input.GetKeyDown(KeyCode.LeftArrow) ||
		    GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown (1) ) {
			SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_PublishItem_Comment ) );
			// Resetting to None makes the next select event on any entry, Wrestler included, count
			// as a change and move the marker; this path leaves m_SelectingMenu true and the
			// blocker hidden.
			m_SelectedItem = Item.None;
			onReturnDecided();
		}
	}

	/// <summary>
	/// Maps an Item value to its child through ItemName; value must be 0 to 4.
	/// </summary>
	public override GameObject GetGameObject( int value )
	{
		return GetGameObject( ItemName[ value ] );
	}

	/// <summary>
	/// m_SelectedItem must be one of the five entries here; after Update sets None (5), the index
	/// is past the end of ItemName and throws.
	/// </summary>
	public GameObject GetSelectedItemMenu()
	{
		return GetGameObject( ItemName[ (int)m_SelectedItem ] );
	}

	public void SetCommentTextActive( bool active )
	{
	}

	private void SetCommentText( string str )
	{
		GuideScript.SetText( str );
	}

	/// <summary>
	/// Only y changes, so the marker slides vertically to the row of the given object while keeping
	/// its x and z.
	/// </summary>
	private void SetMarkerPos( GameObject obj )
	{
		var pos = m_Marker.position;
		pos.y = obj.transform.position.y;
		m_Marker.position = pos;
	}

	/// <summary>
	/// Submit events are not PointerEventData, so the cast yields null and they pass; pointer
	/// clicks pass only for the left button. Example: a right click returns before anything
	/// changes.
	/// </summary>
	private void WrestlerDecided( BaseEventData eventData )
	{
		var pointerEventData = eventData as PointerEventData;

		if( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left )	return;

		// Keeps the decided entry showing its highlighted sprite regardless of the button's own
		// transition state.
		ForceTargetToHighlightedSprite( Item.Wrestler );

		// Locks the menu before the callback runs, so the callback already sees it locked.
		m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		
		onWrestlerDecided();
	}

	private void RefereeDecided( BaseEventData eventData )
	{
		var pointerEventData = eventData as PointerEventData;
		
		if( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left )	return;

		ForceTargetToHighlightedSprite( Item.Referee );

		m_SelectingMenu = false;
		m_Blocker.SetActive(true);

		onRefereeDecided();
	}
	
	private void CharaCraftDecided( BaseEventData eventData )
	{
		var pointerEventData = eventData as PointerEventData;
		
		if( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left )	return;

		ForceTargetToHighlightedSprite( Item.CharaCraft );

		m_SelectingMenu = false;
		m_Blocker.SetActive(true);

		onCharaCraftDecided();
	}
	
	private void RingCraftDecided( BaseEventData eventData )
	{
		var pointerEventData = eventData as PointerEventData;
		
		if( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left )	return;
		ForceTargetToHighlightedSprite( Item.RingCraft );

		m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		onRingCraftDecided();
	}
	
	private void ReturnDecied( BaseEventData eventData )
	{
		var pointerEventData = eventData as PointerEventData;
		
		if( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left )	return;
		
		// Return swaps no sprite; it only sets the guide comment, the same text Update sets on a
		// return input.
		SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.Menu_PublishItem_Comment ) );
		
		m_SelectingMenu = false;
		m_Blocker.SetActive( true );
		onReturnDecided();
	}

	/// <summary>
	/// Unlike the other callbacks, onCancel is checked for null before it is called.
	/// </summary>
	private void CancelDecided( BaseEventData eventData )
	{
		if( onCancel != null ) {
			onCancel();
		}
	}

	/// <summary>
	/// Any select event reopens the menu, even on the entry just decided; only a change of entry
	/// plays the sound and moves the marker.
	/// </summary>
	private void MenuSelect( BaseEventData eventData )
	{
		var selected = eventData.selectedObject;

		// A null selected object leaves the lock and the blocker as they are.
		if(selected == null)	return;
		
		m_SelectingMenu = true;
		m_Blocker.SetActive( false );
				
		switch(selected.name)
		{
		case "Wrestler":
			// Example: moving from Referee to Wrestler plays the sound, records Wrestler and moves
			// the marker; reselecting Wrestler skips all three.
			if(m_SelectedItem != Item.Wrestler)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				m_SelectedItem = Item.Wrestler;
				
				SetMarkerPos( selected );
				m_Marker.StartAnimation();
			}
				// The Wrestler comment is set on every select, outside the change check; the other
				// entries set theirs only on a change.
				SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.SelectItemCategory_Wrestler_Comment ) );
			break;
			
		case "Referee":
			if( m_SelectedItem != Item.Referee )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 
				m_SelectedItem = Item.Referee;
				SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.SelectItemCategory_Referee_Comment ) );
				
				SetMarkerPos( selected );
				m_Marker.StartAnimation();
			}
			break;
			
		case "RingCraft":
			if( m_SelectedItem != Item.RingCraft )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 
				m_SelectedItem = Item.RingCraft;
				SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.SelectItemCategory_RingCraft_Comment ) );
				
				SetMarkerPos( selected );
				m_Marker.StartAnimation();
			}
			break;
			
		case "CharaCraft":
			if( m_SelectedItem != Item.CharaCraft )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				m_SelectedItem = Item.CharaCraft;
				SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.SelectItemCategory_CharaCraft_Comment ) );
				
				SetMarkerPos( selected );
				m_Marker.StartAnimation();
			}
			break;
			
		case "Return":
			if( m_SelectedItem != Item.Return )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 
				m_SelectedItem = Item.Return;

				SetCommentText( Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.SelectItemCategory_Return_Comment ) );

				SetMarkerPos( selected );
				m_Marker.StartAnimation();
			}
			break;
			
		}
	}

	//----------------------------------------------
	// ハイライト状態の画像に強制的に切り替える
	//----------------------------------------------
	public virtual void ForceTargetToHighlightedSprite( Item item )
	{
		// Replaces the target image's sprite directly with the one saved in Awake; an object
		// without a Button is skipped.
		var btn = GetGameObject( ( int )item ).GetComponent< Button >();
		if( btn != null )
		{
			btn.targetGraphic.gameObject.GetComponent< Image >().sprite = m_BtnHighlightedSprite[ ( int )item ];
		}
	}
	
	//----------------------------------------------
	// ノーマルの画像に強制的に切り替える
	//----------------------------------------------
	public virtual void ForceTargetToBaseSprite( Item item )
	{
		// Puts back the sprite the target image had when Awake ran, undoing
		// ForceTargetToHighlightedSprite.
		var btn = GetGameObject( ( int )item ).GetComponent< Button >();
		if( btn != null )
		{
			btn.targetGraphic.gameObject.GetComponent< Image >().sprite = m_BtnBaseSprite[ ( int )item ];
		}
	}
}
