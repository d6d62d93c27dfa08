/*
 * Drives a main menu with three entries (New, Load, Return), each a child object under
 * "Menu/Items". Awake finds each entry, sets its label from Rng_TextResources, records its sprite
 * and wires its Rng_UIEventHandler events. Hover and vertical moves reposition the shared cursor
 * and play a sound. Select restarts the cursor pulse and updates the Guide text. Click or submit
 * raises the matching public event. selectedItem is shared by the select handlers so the same
 * guide text is not rewritten.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class Rng_MainMenu : Rng_MenuBase
{
    /// <summary>
    /// Points to the most recently awakened main menu, so other code can reach it without holding a
    /// reference.
    /// </summary>
    public static Rng_MainMenu inst;

    // メニュー項目
    public enum Item
    {
        /// <summary>
        /// The values index buttonObj, ItemName and m_SourceImage, so their order must match
        /// ItemName. Num (3) sizes those arrays, and Invalid lies past it to mean that no entry is
        /// selected.
        /// </summary>
        New = 0,
        Load,
        Return,
        Num,

        Invalid,
    }

    // 現在選択中の項目
    public Item selectedItem { get; set; }

    // コールバック
    public delegate void OnNewDecided();
    public event OnNewDecided onNewDecided;

    public delegate void OnLoadDecided();
    public event OnLoadDecided onLoadDecided;

    public delegate void OnReturnDecided();
    public event OnReturnDecided onReturnDecided;

    public delegate void OnCancel();
    public event OnCancel onCancel;

    // 説明文
    Guide GuideScript;

    // カーソル
    Rng_MenuCursor m_Cursor;

    // ブロッカー
    GameObject blocker;

    // 元の画像
    Sprite[] m_SourceImage = new Sprite[(int) Item.Num];

    // アイテム名
    string[] ItemName =
    {
        "Menu/Items/New",
        "Menu/Items/Load",
        "Menu/Items/Return",
    };

    /// <summary>
    /// Filled in Awake from the ItemName paths. If a path is missing, Find returns null and reading
    /// .gameObject throws.
    /// </summary>
    public GameObject[] buttonObj = new GameObject[(int)Item.Num];

    protected override void Awake()
    {
        inst = this;
        // base.Awake creates the tween runner that FadeIn and FadeOut need.
        base.Awake();


        blocker = gameObject.transform.Find("Menu/Blocker").gameObject;
        // The blocker object starts hidden, and SetBlocker shows or hides it afterwards.
        SetBlocker(false);
        // GuideScript stays null when no object named "Guide" exists; the onSelect handlers then
        // skip the guide text.
        GameObject guideObject = GameObject.Find("Guide");
        if (guideObject != null)
        {
            GuideScript = guideObject.GetComponent<Guide>();
        }

        // アイテムオブジェクト取得
        for (int i = 0; i < (int)Item.Num; i++)
        {
            buttonObj[i] = transform.Find(ItemName[i]).gameObject;
        }

        // 「はじめから」
        Rng_UIEventHandler newItem = buttonObj[(int)Item.New].GetComponent<Rng_UIEventHandler>();
        newItem.onPointerDown += SetCursor;
        newItem.onPointerClick += NewDecided;
        newItem.onSubmit += NewDecided;
        newItem.onPointerEnter += OnPointerEnter;
        newItem.onPointerEnter += SetCursor;
        newItem.onMove += SetCursor;
        newItem.onMove += OnMove;
        // Every select restarts the cursor pulse, but the guide text is rewritten only when the
        // selection changes. Because selectedItem starts at Invalid, the first select always
        // writes it.
        newItem.onSelect += delegate
        {
            m_Cursor.StartAnimation();
            if (selectedItem != Item.New && GuideScript != null)//同じ項目は文字を変更しない
            GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.MainMenu_Create_Desc));
            selectedItem = Item.New;
        };
        // Cancel on this entry raises onCancel and plays the cancel sound.
        newItem.onCancel += _ => Cancel();

        newItem.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.MainMenu_Create);
        m_SourceImage[(int)Item.New] = newItem.GetComponent<Image>().sprite;

        // 「つづきから」
        Rng_UIEventHandler loadItem = buttonObj[(int)Item.Load].GetComponent<Rng_UIEventHandler>();
        loadItem.onPointerDown += SetCursor;
        loadItem.onPointerClick += LoadDecided;
        loadItem.onSubmit += LoadDecided;
        loadItem.onPointerEnter += OnPointerEnter;
        loadItem.onPointerEnter += SetCursor;
        loadItem.onMove += SetCursor;
        loadItem.onMove += OnMove;
        loadItem.onSelect += delegate
        {
            m_Cursor.StartAnimation();
            if (selectedItem != Item.Load && GuideScript != null)
            GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.MainMenu_Load_Desc));
            selectedItem = Item.Load;
        };
        loadItem.onCancel += _ => Cancel();

        loadItem.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.MainMenu_Load);
        m_SourceImage[(int)Item.Load] = loadItem.GetComponent<Image>().sprite;

        // 「もどる」
        Rng_UIEventHandler returnItem = buttonObj[(int)Item.Return].GetComponent<Rng_UIEventHandler>();
        returnItem.onPointerDown += SetCursor;
        returnItem.onPointerClick += ReturnDecided;
        returnItem.onSubmit += ReturnDecided;
        // Return has cancel wired twice, here to ReturnDecided and below to Cancel, so one cancel
        // raises both onReturnDecided and onCancel and plays both sounds.
        returnItem.onCancel += ReturnDecided;
        returnItem.onPointerEnter += OnPointerEnter;
        returnItem.onPointerEnter += SetCursor;
        returnItem.onMove += SetCursor;
        returnItem.onMove += OnMove;
        returnItem.onSelect += delegate
        {
            m_Cursor.StartAnimation();
            if (selectedItem != Item.Return && GuideScript != null)
            GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.MainMenu_Return_Desc));
            selectedItem = Item.Return;
        };
        returnItem.onCancel += _ => Cancel();

        returnItem.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.MainMenu_Return);
        m_SourceImage[(int)Item.Return] = returnItem.GetComponent<Image>().sprite;

        // The cursor is looked up after the handlers are attached. Those handlers read m_Cursor
        // only when UI events fire, after Awake has finished.
        m_Cursor = GetComponentInChildren<Rng_MenuCursor>();

        // Invalid ensures the first onSelect of any entry writes its guide text.
        selectedItem = Item.Invalid;
    }

    void Start()
    {
    }

    public void SetBlocker(bool sw)
    {
        blocker.SetActive(sw);
    }

	/// <summary>
	/// Maps an Item value to its child object through ItemName. Values outside 0 to 2 throw
	/// IndexOutOfRangeException.
	/// </summary>
	public override GameObject GetGameObject(int value)
	{
		return GetGameObject(ItemName[value]);
      }

    private void NewDecided(BaseEventData eventData)
    {
        // Pointer events pass only for the left button. Submit arrives as plain BaseEventData and
        // always passes.
        if (eventData is PointerEventData
            && (eventData as PointerEventData).button !=  PointerEventData.InputButton.Left)
        { return; }

        // Clearing the selection makes the New guide text be written again the next time New is
        // selected.
        selectedItem = Item.Invalid;

        onNewDecided.Invoke();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    private void LoadDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData
            && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        { return; }

        onLoadDecided.Invoke();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    private void ReturnDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData
            && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        { return; }

        onReturnDecided.Invoke();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    private void Cancel()
    {
        onCancel.Invoke();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
    }

    /// <summary>
    /// Moves the selection to the hovered entry and plays the cursor sound only when that entry is
    /// not already selected, so re-entering the current entry is silent.
    /// </summary>
    private void OnPointerEnter(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        }
    }

    private void OnMove(AxisEventData eventData)
    {
        // Only vertical moves play the cursor sound, so left and right presses are silent.
        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        }
    }

    /// <summary>
    /// 指定アイテムにカーソルを合わせる。
    /// </summary>
    protected void SetCursor(BaseEventData eventData)
    {
        // Only y changes, so x and z keep the cursor in its column. For a pointer, y comes from
        // the raycast hit object; for other events, it comes from the selected object.
        Vector3 pos = m_Cursor.position;
        if (eventData is PointerEventData)
            pos.y = (eventData as PointerEventData).pointerCurrentRaycast.gameObject.transform.position.y;
        else
            pos.y = eventData.selectedObject.transform.position.y;

        m_Cursor.position = pos;
    }

    /// <summary>
    /// Places the cursor beside an entry by name, for code that picks an entry without a UI event.
    /// </summary>
    public void SetCursor(Item item)
    {
        Transform target = transform.Find(ItemName[(int)item]);

        Vector3 pos = m_Cursor.position;
        pos.y = target.position.y;
        m_Cursor.position = pos;
    }

    public void SetSpriteHighlighted(Item item)
    {
        Rng_UIEventHandler target = transform.Find (ItemName [(int)item]).GetComponent<Rng_UIEventHandler>();
        // Swaps in the highlighted sprite from the entry's Selectable sprite state.
        // SetSpriteNormal undoes it.
        target.GetComponent<Image> ().sprite = target.GetComponent<Selectable>().spriteState.highlightedSprite;
    }

    public void SetSpriteNormal(Item item)
    {
        Rng_UIEventHandler target = transform.Find(ItemName[(int)item]).GetComponent<Rng_UIEventHandler>();
        // Restores the sprite that Awake recorded for this entry.
        target.GetComponent<Image>().sprite = m_SourceImage[(int)item];
    }
}
