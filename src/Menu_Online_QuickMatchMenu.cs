/*
 * Drives a four-item quick-match menu. Awake looks up the Guide object, the marker, the blocker
 * and the four item children by name, caches each item's normal and highlighted sprites, and
 * subscribes the same handler set to each item's event relay. When an item receives a select
 * event, all sprites are reset; for a newly chosen item the guide text changes, the marker moves
 * and the highlighted sprite is shown. Deciding an item records a two-value search condition,
 * invokes the matching callback and shows the blocker. Cancel input in Update stays off until a
 * later selection hides the blocker again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_Online_QuickMatchMenu : Menu_Online_MenuBase
{
	public delegate void OnLogicProDecided(int vs, int style);
	public delegate void OnManualProDecided(int vs, int style);
	public delegate void OnLogicCemDecided(int vs, int style);
	public delegate void OnManualCemDecided(int vs, int style);
	public delegate void OnCancel();
	/// <summary>
	/// These callbacks are invoked without a null check, so the owner must assign each one before
	/// the user can decide or cancel.
	/// </summary>
	public OnLogicProDecided onLogicProDecided { get; set; }
	public OnManualProDecided onManualProDecided { get; set; }
	public OnLogicCemDecided onLogicCemDecided { get; set; }
	public OnManualCemDecided onManualCemDecided { get; set; }
	public OnCancel onCancel { get; set; }

	/// <summary>
	/// Values 0 to 3 index ItemName, m_Item and m_ItemImage in the same order; None (4) means no
	/// item is recorded as selected.
	/// </summary>
	public enum Item
	{
		LogicPro = 0,
		ManualPro,
		LogicCem,
		ManualCem,
		None,
	};

	/// <summary>
	/// Each name must match a child object's name and a case label in MenuSelect, because both
	/// lookups are done by these strings.
	/// </summary>
	private string[] ItemName = {
		"Logic_Pro",
		"Manual_Pro",
		"Logic_Cem",
		"Manual_Cem"
	};
	
	/// <summary>
	/// Although serialized, every slot is overwritten in Awake by the Button on the child with the
	/// matching name.
	/// </summary>
	[SerializeField] private UnityEngine.UI.Button[] m_Item= new UnityEngine.UI.Button[4];
    private Item m_SelectItem = Item.None;
    private Blt_MenuMarker m_Marker;

    /// <summary>
    /// Slot 0 is 1 for the Logic items and 2 for the Manual items; slot 1 is 1 for the Pro items
    /// and 2 for the Cem items. It stays {0, 0} until a decision is made.
    /// </summary>
    private int[] m_SearchValue = new int[2];

    /// <summary>
    /// In each pair, index 0 holds the Image's starting sprite and index 1 holds the Button's
    /// highlighted sprite.
    /// </summary>
    private UnityEngine.Sprite[] m_LPro = new UnityEngine.Sprite[2];
    private UnityEngine.Sprite[] m_MPro = new UnityEngine.Sprite[2];
    private UnityEngine.Sprite[] m_LCem = new UnityEngine.Sprite[2];
    private UnityEngine.Sprite[] m_MCem = new UnityEngine.Sprite[2];
	private UnityEngine.UI.Image[] m_ItemImage = new UnityEngine.UI.Image[4];

	private UnityEngine.GameObject m_Blocker;
	/// <summary>
	/// True while the user is choosing. The decision handlers clear it and MenuSelect sets it
	/// again, which turns the cancel input in Update on and off.
	/// </summary>
	private bool m_SelectingMenu = true;
	private Guide GuideScript;
	// Use this for initialization
	void Awake()
	{
		// GameObject.Find returns null when no active object is named "Guide", and the
		// GetComponent call would then throw.
		GameObject guide = GameObject.Find("Guide");
		GuideScript = guide.GetComponent<Guide>();
		m_Marker = transform.Find("Marker").GetComponent<Blt_MenuMarker>();
		m_Blocker = transform.Find("Blocker").gameObject;
		// The blocker starts hidden. The decision handlers show it, and MenuSelect hides it again.
		m_Blocker.SetActive(false);
        m_LPro[0] = transform.Find(ItemName[0]).GetComponent<Image>().sprite;
        m_LPro[1] = transform.Find(ItemName[0]).GetComponent<UnityEngine.UI.Button>().spriteState.highlightedSprite;
        m_MPro[0] = transform.Find(ItemName[1]).GetComponent<UnityEngine.UI.Image>().sprite;
        m_MPro[1] = transform.Find(ItemName[1]).GetComponent<UnityEngine.UI.Button>().spriteState.highlightedSprite;
        m_LCem[0] = transform.Find(ItemName[2]).GetComponent<UnityEngine.UI.Image>().sprite;
        m_LCem[1] = transform.Find(ItemName[2]).GetComponent<UnityEngine.UI.Button>().spriteState.highlightedSprite;
        m_MCem[0] = transform.Find(ItemName[3]).GetComponent<UnityEngine.UI.Image>().sprite;
        m_MCem[1] = transform.Find(ItemName[3]).GetComponent<UnityEngine.UI.Button>().spriteState.highlightedSprite;

		for (int i = 0; i < 4; ++i)
		{
            m_ItemImage[i] = transform.Find(ItemName[i]).GetComponent<UnityEngine.UI.Image>();
			m_Item[i] = transform.Find(ItemName[i]).GetComponent<UnityEngine.UI.Button>();
		}

		//ロジコン対プロ
		Menu_Online_UIEventHandler logicPro = transform.Find(ItemName[0]).GetComponent<Menu_Online_UIEventHandler>();
		logicPro.onPointerClick += LogicProDecided;
		logicPro.onSubmit += LogicProDecided;
		logicPro.onPointerEnter += OnPointerEnter;
		// Runs after OnPointerEnter because handlers fire in subscription order. It makes the
		// Button drop its own hover state, so hovering alone does not change how the button looks.
		logicPro.onPointerEnter += ((PointerEventData eventData) => { m_Item[0].OnPointerExit(eventData); });
		logicPro.onSelect += MenuSelect;
		logicPro.onCancel += CancelDecided;
		logicPro.onMove += OnMove;
		//マニュアルコン対プロ
		Menu_Online_UIEventHandler manualPro = transform.Find(ItemName[1]).GetComponent<Menu_Online_UIEventHandler>();
		manualPro.onPointerClick += ManualProDecided;
		manualPro.onSubmit += ManualProDecided;
		manualPro.onPointerEnter += OnPointerEnter;
		manualPro.onPointerEnter += ((PointerEventData eventData) => { m_Item[1].OnPointerExit(eventData); });
		manualPro.onSelect += MenuSelect;
		manualPro.onCancel += CancelDecided;
		manualPro.onMove += OnMove;
		//ロジコン対チェム
		Menu_Online_UIEventHandler logicCem = transform.Find(ItemName[2]).GetComponent<Menu_Online_UIEventHandler>();
		logicCem.onPointerClick += LogicCemDecided;
		logicCem.onSubmit += LogicCemDecided;
		logicCem.onPointerEnter += OnPointerEnter;
		logicCem.onPointerEnter += ((PointerEventData eventData) => { m_Item[2].OnPointerExit(eventData); });
		logicCem.onSelect += MenuSelect;
		logicCem.onCancel += CancelDecided;
		logicCem.onMove += OnMove;
		//マニュアルコン対チェム
		Menu_Online_UIEventHandler manualCem = transform.Find(ItemName[3]).GetComponent<Menu_Online_UIEventHandler>();
		manualCem.onPointerClick += ManualCemDecided;
		manualCem.onSubmit += ManualCemDecided;
		manualCem.onPointerEnter += OnPointerEnter;
		manualCem.onPointerEnter += ((PointerEventData eventData) => { m_Item[3].OnPointerExit(eventData); });
		manualCem.onSelect += MenuSelect;
		manualCem.onCancel += CancelDecided;
		manualCem.onMove += OnMove;

		// GetComponentInChildren takes the first Text found under each item.
		Text logicProT = transform.Find(ItemName[0]).GetComponentInChildren<Text>();
		logicProT.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_CPU_Pro);
		Text manualProT = transform.Find(ItemName[1]).GetComponentInChildren<Text>();
		manualProT.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_Human_Pro);
		Text logicCemT = transform.Find(ItemName[2]).GetComponentInChildren<Text>();
		logicCemT.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_CPU_Cem);
		Text manualCemT = transform.Find(ItemName[3]).GetComponentInChildren<Text>();
		manualCemT.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_Human_Cem);
	}
	void Start()
	{
		// Gives the guide a text before any selection. m_SelectItem is still None, so the first
		// selection of Logic_Pro still runs its branch in MenuSelect.
		SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_CPU_Pro_Comment));
	}
	void Update()
	{
		// Ignored after a decision, while the blocker is up, until MenuSelect sets the flag again.
		if (m_SelectingMenu)
		{
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || Input.GetKeyDown(KeyCode.LeftArrow))
			{
				// Resetting to None makes the next selection of any item count as a change in
				// MenuSelect.
				m_SelectItem = Item.None;
				onCancel();
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			}
			else if (Input.GetMouseButtonDown(1))
			{
				m_SelectItem = Item.None;
				onCancel();
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			}
		}
    }

	public override GameObject GetGameObject(int value)
	{
		// value must be 0 to 3, the range of ItemName.
		return GetGameObject(ItemName[value]);
	}
	public GameObject GetSelectedItemMenu()
	{
		// Needs a recorded selection; with None the index is 4, which lies outside the four names.
		return GetGameObject(ItemName[(int)m_SelectItem]);
	}
	public void SetCommentTextActive(bool active)
	{
	}

	public int[] GetSearchCondition()
	{
		// Returns the field's own array, so the caller sees later decisions without calling again.
		return m_SearchValue;
	}

	#region private メソッド

	// 説明文の表示を変えます
	private void SetCommentText(string str)
	{
		GuideScript.SetText(str);
    }

    private void SetMarkerPos(GameObject obj)
    {
        // Only y follows the item, so the marker keeps its x and z and moves straight up or down.
        Vector3 pos = m_Marker.position;
        pos.y = obj.transform.position.y;
        m_Marker.position = pos;
    }

	/// <summary>
	/// ロジカルVSプロフェッショナルが選択された際
	/// </summary>
	/// <param name="eventData"></param>
    private void LogicProDecided(BaseEventData eventData)
	{
        // Pointer clicks with any button other than left are ignored. Submit events are not
        // PointerEventData, so they always pass this check.
        if (eventData is PointerEventData
        && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // Clearing the flag and showing the blocker stop further cancel input in Update until the
        // next select event.
        m_SelectingMenu = false;
        m_Blocker.SetActive(true);
        
		m_SearchValue[0] = 1;
        m_SearchValue[1] = 1;
        // The arguments repeat the values just stored: Logic gives 1 and Pro gives 1.
        onLogicProDecided(1, 1);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	private void ManualProDecided(BaseEventData eventData)
	{
        if (eventData is PointerEventData 
        && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) 
        {
            return;
        }

        m_SelectingMenu = false;
        m_Blocker.SetActive(true);
        
		m_SearchValue[0] = 2;
        m_SearchValue[1] = 1;
        onManualProDecided(2, 1);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	private void LogicCemDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData
            && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) 
		{
			return;
		}
		
		m_SelectingMenu = false;
		m_Blocker.SetActive(true);
		
		m_SearchValue[0] = 1;
		m_SearchValue[1] = 2;
		onLogicCemDecided(1, 2);
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE) ;
	}

	private void ManualCemDecided(BaseEventData eventData)
	{
        if (eventData is PointerEventData 
        && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) 
        {
            return;
        }

        m_SelectingMenu = false;
        m_Blocker.SetActive(true);
        
		m_SearchValue[0] = 2;
        m_SearchValue[1] = 2;
        onManualCemDecided(2, 2);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

    /// <summary>
    /// Unlike the cancel in Update, this path leaves m_SelectItem unchanged and does not check
    /// m_SelectingMenu.
    /// </summary>
    private void CancelDecided(BaseEventData eventData)
	{
		onCancel();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	private void OnPointerEnter(PointerEventData eventData)
	{
		// Hovering the object that is already selected does nothing, so re-entering it plays no
		// cursor sound.
		if(eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
		{
			SetGameObjectSelected(eventData);
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
    }

	private void OnMove(AxisEventData eventData)
	{
		// Only vertical moves are voiced here; a left press is handled as a cancel in Update.
		if(eventData.moveDir == MoveDirection.Up ||
		   eventData.moveDir == MoveDirection.Down )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	private void MenuSelect(BaseEventData eventData)
	{
        GameObject objSelected = eventData.selectedObject;
        // A select event without a selected object leaves the blocker, the flag and the sprites as
        // they are.
        if (objSelected == null)
        {
            return;
        }

        // Any real selection reopens the menu: the blocker hides and cancel input resumes.
        m_Blocker.SetActive(false);

        m_SelectingMenu = true;

        // 画像を戻しておく
        m_ItemImage[0].sprite = m_LPro[0];
        m_ItemImage[1].sprite = m_MPro[0];
        m_ItemImage[2].sprite = m_LCem[0];
        m_ItemImage[3].sprite = m_MCem[0];

        switch (objSelected.name)
        {
            case "Logic_Pro":
                // Runs only on a change. Reselecting the item already recorded skips this block
                // and leaves the guide text and marker unchanged.
                if (m_SelectItem != Item.LogicPro)
                {
                    m_SelectItem = Item.LogicPro;
                    //ロジコン対プロ
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_CPU_Pro_Comment));
                    SetMarkerPos(objSelected);
                    m_Marker.StartAnimation();
                    m_ItemImage[0].sprite = m_LPro[1];
                }
                break;
            case "Manual_Pro":
                if (m_SelectItem != Item.ManualPro)
                {
                    m_SelectItem = Item.ManualPro;
                    //マニュアコン対プロ
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_Human_Pro_Comment));
                    SetMarkerPos(objSelected);
                    m_Marker.StartAnimation();
                    m_ItemImage[1].sprite = m_MPro[1];
                }
                break;
            case "Logic_Cem":
                if (m_SelectItem != Item.LogicCem)
                {
                    m_SelectItem = Item.LogicCem;
                    //ロジコン対チェム
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_CPU_Cem_Comment));
                    SetMarkerPos(objSelected);
                    m_Marker.StartAnimation();
                    m_ItemImage[2].sprite = m_LCem[1];
                }
                break;
            case "Manual_Cem":
                if (m_SelectItem != Item.ManualCem)
                {
                    m_SelectItem = Item.ManualCem;
                    //マニュアコン対チェム
					SetCommentText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Quick_Human_Cem_Comment));
                    SetMarkerPos(objSelected);
                    m_Marker.StartAnimation();
                    m_ItemImage[3].sprite = m_MCem[1];
                }
                break;
            // Names outside the four items keep only the reset effects above.
            default:
                break;
        }
	}
	#endregion //private メソッド
}
