/*
 * Drives the four-item online top menu: Quick, Search, Create and Return. Awake wires each item's
 * Menu_Online_UIEventHandler events to the handlers below and fills in the labels. Hovering or
 * navigating to an item runs MenuSelect, which moves the marker and the Next mark and updates the
 * guide text. A click or submit runs the matching decision handler, which clears m_SelectingMenu,
 * shows the blocker and invokes the delegate the owner assigned. While m_SelectingMenu is set,
 * Update also reads pad and keyboard input: Confirm or Right decides Quick, and Cancel sets public
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_Online_Menu : Menu_Online_MenuBase
{
	/// <summary>
	/// Child object names. Their order must match the Item enum, because items are found by casting
	/// an Item to an index, and MenuSelect compares selected names against these same strings.
	/// </summary>
	private string[] ItemName = new string[] { "Quick", "Search", "Create", "Return" };	// アイテムの名前

	public enum Item
	{
		Quick,
		Search,
		Create,
		Return,
		None,
	}

	/// <summary>
	/// Starts as Quick, the enum's default value, so a first MenuSelect on Quick skips its setup.
	/// </summary>
	private Item m_SelectedItem;
	private Guide GuideScript;
	private Blt_MenuMarker m_Marker;
	private GameObject m_Blocker;
	private Menu_Online_NextMarker m_NextMark;	// Pushボタンマネージャ
	/// <summary>
	/// Gates input handling in Update. The decision handlers clear it, and MenuSelect sets it
	/// again.
	/// </summary>
	private bool m_SelectingMenu = true;

	// 決定時のデリゲート
	public delegate void OnQuickDecided();
	public OnQuickDecided onQuickDecided { get; set; }

	public delegate void OnSearchDecided();
	public OnSearchDecided onSearchDecided { get; set; }

	public delegate void OnCreateDecided();
	public OnCreateDecided onCreateDecided { get; set; }

	public delegate void OnReturnDecided();
	public OnReturnDecided onReturnDecided { get; set; }

	public bool flg_ExitRoom;
	public bool flg_MoveToReturn;

    /// <summary>
    /// Set by the Quick, Search and Create decision handlers. The first Cancel that Update reads
    /// afterwards is then swallowed: it clears this flag instead of setting the exit flags.
    /// </summary>
    public bool flg_CancelCheck = false;

	// Use this for initialization
	void Awake()
	{
		GameObject obj = GameObject.Find("Guide");
		GuideScript = obj.GetComponent<Guide>();
		
		m_Marker = transform.Find("Marker").GetComponent<Blt_MenuMarker>();
		m_NextMark = transform.Find("Next").GetComponent<Menu_Online_NextMarker>();
		m_NextMark.StartAnimation();
		m_Blocker = transform.Find("Blocker").gameObject;
		m_Blocker.SetActive(false);

		// Clicks and submits go to the item's own decision handler. Pointer enter, select and move
		// go to the shared hover, highlight and cursor-sound handlers.
		var quickHandler = transform.Find(ItemName[(int)Item.Quick]).GetComponent<Menu_Online_UIEventHandler>();
		quickHandler.onPointerClick += QuickDecided;
		quickHandler.onSubmit += QuickDecided;
		quickHandler.onPointerEnter += OnPointerEnter;
		quickHandler.onSelect += MenuSelect;
		quickHandler.onMove += OnMove;

		var searchHandler = transform.Find(ItemName[(int)Item.Search]).GetComponent<Menu_Online_UIEventHandler>();
		searchHandler.onPointerClick += SearchDecided;
		searchHandler.onSubmit += SearchDecided;
		searchHandler.onPointerEnter += OnPointerEnter;
		searchHandler.onSelect += MenuSelect;
		searchHandler.onMove += OnMove;

		var createHandler = transform.Find(ItemName[(int)Item.Create]).GetComponent<Menu_Online_UIEventHandler>();
		createHandler.onPointerClick += CreateDecided;
		createHandler.onSubmit += CreateDecided;
		createHandler.onPointerEnter += OnPointerEnter;
		createHandler.onSelect += MenuSelect;
		createHandler.onMove += OnMove;

		var returnHandler = transform.Find(ItemName[(int)Item.Return]).GetComponent<Menu_Online_UIEventHandler>();
		returnHandler.onPointerClick += ReturnDecided;
		returnHandler.onSubmit += ReturnDecided;
		returnHandler.onPointerEnter += OnPointerEnter;
		returnHandler.onSelect += MenuSelect;
		returnHandler.onMove += OnMove;

		var quickText = transform.Find(ItemName[(int)Item.Quick]).GetComponentInChildren<Text>();
		quickText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Quick);
		var searchText = transform.Find(ItemName[(int)Item.Search]).GetComponentInChildren<Text>();
		searchText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Search);
		var createText = transform.Find(ItemName[(int)Item.Create]).GetComponentInChildren<Text>();
		createText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Create);
		var returnText = transform.Find(ItemName[(int)Item.Return]).GetComponentInChildren<Text>();
		returnText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Return);
	}

	void Start()
	{
		SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Quick_Comment));
	}
	
	// Update is called once per frame
	void Update()
	{
		// Polled only while an item is highlighted and no decision is pending. The whole block
		// also waits until onQuickDecided has been assigned.
		if (m_SelectingMenu)
		{
			// その項目の決定時に呼ばれるデリゲート
			if (onQuickDecided != null)
			{
				// 任意のキーが押されると
				
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ||
					GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight) || Input.GetKeyDown(KeyCode.RightArrow))
				{
					// Confirm and Right act only on Quick. Resetting m_SelectedItem to None makes
					// the next MenuSelect on Quick rerun its marker and guide setup. Unlike
					// QuickDecided, this path leaves flg_CancelCheck unchanged.
					if (m_SelectedItem == Item.Quick)
					{
						m_SelectedItem = Item.None;
						m_NextMark.StopAnimation();
						m_SelectingMenu = false;
						m_Blocker.SetActive(true);
						onQuickDecided();
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					}
				}else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
                {
                    // A pending check uses up this one Cancel press with no sound and no flags.
                    if (flg_CancelCheck)
                    {
                        flg_CancelCheck = false;
                    }
                    else
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
                        // Cancel while Return is highlighted sets flg_ExitRoom; on any other item
                        // it sets flg_MoveToReturn. The other flag is cleared each time, so only
                        // one of the two is true.
                        if (m_SelectedItem == Item.Return)
                        {
                            flg_ExitRoom = true;
                            flg_MoveToReturn = false;
                        }
                        else
                        {
                            flg_ExitRoom = false;
                            flg_MoveToReturn = true;
                        }
                    }
				}
				
			}
		}
	}

	// 各項目のゲームオブジェクト取得
	public override GameObject GetGameObject(int value)
	{
		// Indexes ItemName directly, so value must be 0 to 3; Item.None or any other value throws
		// IndexOutOfRangeException.
		return GetGameObject(ItemName[value]);
	}

	public void StartNextAnimation()
	{
		m_NextMark.StartAnimation();
	}

	// 項目の説明のテキスト
	public void SetCommentTextActive(bool active)
	{
		
	}
	private void SetCommentText(string str)
	{
		GuideScript.SetText(str);
	}

	// マーカーセット
	void SetMarkerPos(GameObject obj)
	{
		// Only y is taken from the chosen item, so both markers keep their own x and line up
		// vertically with it. NextMarker's animation then moves only its local x.
		Vector3 pos;
		pos = m_Marker.position;
		pos.y = obj.transform.position.y;
		m_Marker.position = pos;

		pos = m_NextMark.position;
		pos.y = obj.transform.position.y;
		m_NextMark.position = pos;
	}

	//－－－－－－－－－－－－－－－－－－－－－－
	//　イベントハンドラ
	//－－－－－－－－－－－－－－－－－－－－－－
	void QuickDecided(BaseEventData eventData)
	{
		// Pointer clicks count only with the left button. Non-pointer events such as submit always
		// pass this check.
		if (eventData is PointerEventData)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			{
				return;
			}
		}

		m_NextMark.StopAnimation();
        flg_CancelCheck = true;
        m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		// The owner must assign this delegate before the item can be decided, because invoking a
		// null delegate throws NullReferenceException. The same holds for the other three
		// handlers.
		onQuickDecided();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}
	void SearchDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			{
				return;
			}
		}

        flg_CancelCheck = true;
        m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		onSearchDecided();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}
	void CreateDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			{
				return;
			}
		}

        flg_CancelCheck = true;
        m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		onCreateDecided();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}
	void ReturnDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			{
				return;
			}
		}

		// Return leaves the Next mark animation and flg_CancelCheck untouched.
		m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		onReturnDecided();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	/// <summary>
	/// Hovering selects the item through the EventSystem, so the mouse reaches MenuSelect by the
	/// same path as pad navigation. The cursor sound plays only when the hovered object was not
	/// already selected.
	/// </summary>
	void OnPointerEnter(PointerEventData eventData)
	{
		// このシーンにイベントシステムが設定されていないならば
		if (EventSystem.current == null)
		{
			return;
		}

		// 選択中のゲームオブジェクトが変わったなら
		if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
		{
			// 選択状態変更
			SetGameObjectSelected(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	void OnMove(AxisEventData eventData)
	{
		// Only up and down moves play the cursor sound; left and right moves are silent here.
		if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	void MenuSelect(BaseEventData eventData)
	{
		// 選択中のゲームオブジェクトを取得
		GameObject selectedGameObject = eventData.selectedObject;
		if (selectedGameObject == null)
		{
			return;
		}

		// Any selection, even of the item already highlighted, reopens input in Update and hides
		// the blocker. In the code shown, this is the only place m_SelectingMenu is set back to
		// true after a decision.
		m_SelectingMenu = true;
		m_Blocker.SetActive(false);
		// Matches on the object name, so child names must equal the ItemName strings. The inner
		// checks skip the setup when the same item is selected again.
		switch (selectedGameObject.name)
		{
			case "Quick":
				if (m_SelectedItem != Item.Quick)
				{
					m_SelectedItem = Item.Quick;
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Quick_Comment));
					SetMarkerPos(selectedGameObject);
					m_Marker.StartAnimation();

					// The Next mark is shown and animated only for Quick, the one item that
					// Confirm or Right in Update can decide.
					m_NextMark.SetActive(true);
					m_NextMark.StartAnimation();
				}
				break;

			case "Search":
				if (m_SelectedItem != Item.Search)
				{
					m_SelectedItem = Item.Search;
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Search_Comment));
					SetMarkerPos(selectedGameObject);
					m_Marker.StartAnimation();

					m_NextMark.SetActive(false);
					m_NextMark.StopAnimation();
				}
				break;

			case "Create":
				if (m_SelectedItem != Item.Create)
				{
					m_SelectedItem = Item.Create;
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Create_Comment));
					SetMarkerPos(selectedGameObject);
					m_Marker.StartAnimation();

					m_NextMark.SetActive(false);
					m_NextMark.StopAnimation();
				}
				break;

			case "Return":
				if (m_SelectedItem != Item.Return)
				{
					m_SelectedItem = Item.Return;
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Return_Comment));
					SetMarkerPos(selectedGameObject);
					m_Marker.StartAnimation();
					m_NextMark.SetActive(false);
					m_NextMark.StopAnimation();
				}
				break;
		}
	}

    private void OnApplicationFocus(bool focusStatus)
    {
        // Turns off pointer raycasts while the window is out of focus, so clicks and hovers are
        // ignored until focus returns. This needs a GraphicRaycaster on this object.
        GraphicRaycaster raycast = gameObject.GetComponent<GraphicRaycaster>();
        raycast.enabled = focusStatus;
    }
}
