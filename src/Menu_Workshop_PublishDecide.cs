/*
 * Runs a publish confirmation dialog with three buttons, found by the names in ItemName in Item
 * order, plus a scroll list of text rows. Awake hooks each button so that submit or a left click
 * calls its callback, pointer entry selects it, and selection may play a cursor sound. Awake also
 * fills every label from the text resources. While m_SelectingMenu is set, Update keeps some
 * button selected. Callers must assign onAddItem, onBack and onAgreement before any button is
 * used, since the handlers call them directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Menu_Workshop_PublishDecide : Menu_Workshop_MenuBase
{
    public enum Item
    {
        AddItem,
        Back,
        Agreement
    }
    /// <summary>
    /// Indexed by Item values, so this order must follow the enum. GetGameObject(int) relies on the
    /// same order.
    /// </summary>
    private string[] ItemName = { "Btn_AddItem", "Btn_Back", "Btn_Agreement" };

    [SerializeField]
    private GameObject m_ScrollItemPrefab;

    [SerializeField]
    private Text m_TitleText;

    private Transform m_ViewRoot;

    /// <summary>
    /// The object the EventSystem last had selected, recorded each frame while selection tracking
    /// is on.
    /// </summary>
    private GameObject m_SelectedObject;
    private bool m_SelectingMenu;
    /// <summary>
    /// When false, MenuSelect skips the next cursor sound once and then sets it back to true. Awake
    /// and the add and back handlers clear it.
    /// </summary>
    private bool m_IsPlayMenuSelectSound;

    public OnDecide onAddItem
    {
        set;
        get;
    }

    public OnDecide onBack
    {
        set;
        get;
    }

    public OnDecide onAgreement
    {
        set;
        get;
    }

    void Awake()
    {
        m_ViewRoot = transform.Find("Scroll View/Viewport/Content");

        var eventHandler_AddItem = transform.Find(ItemName[(int)Item.AddItem]).GetComponent<Menu_Workshop_UIEventHandler>();
        eventHandler_AddItem.onSubmit += OnAddItem;
        eventHandler_AddItem.onPointerClick += OnAddItem;
        eventHandler_AddItem.onPointerEnter += SetGameObjectSelected;
        eventHandler_AddItem.onSelect += MenuSelect;

        var eventHandler_Back = transform.Find(ItemName[(int)Item.Back]).GetComponent<Menu_Workshop_UIEventHandler>();
        eventHandler_Back.onSubmit += OnBack;
        eventHandler_Back.onPointerClick += OnBack;
        eventHandler_Back.onPointerEnter += SetGameObjectSelected;
        eventHandler_Back.onSelect += MenuSelect;

        var eventHandler_Agreement = transform.Find(ItemName[(int)Item.Agreement]).GetComponent<Menu_Workshop_UIEventHandler>();
        eventHandler_Agreement.onSubmit += OnAgreement;
        eventHandler_Agreement.onPointerClick += OnAgreement;
        eventHandler_Agreement.onPointerEnter += SetGameObjectSelected;
        eventHandler_Agreement.onSelect += MenuSelect;

        var displayText_Back = transform.Find(ItemName[(int)Item.Back]).GetComponentInChildren<Text>();
        displayText_Back.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Return);

        var displayText_AddItem = transform.Find(ItemName[(int)Item.AddItem]).GetComponentInChildren<Text>();
        displayText_AddItem.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_AddItem);

        var displayText_Agreement = transform.Find(ItemName[(int)Item.Agreement]).GetComponentInChildren<Text>();
        displayText_Agreement.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_ViewAgreement);

        var displayText_Warning = transform.Find("Warning").GetComponent<Text>();
        displayText_Warning.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Agreement);

        // Starts with sound muted and selection tracking off. SetActive or SelectingMenu turns
        // tracking on.
        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
    }

    void Start()
    {

    }

    void Update()
    {
        if (m_SelectingMenu)
        {
            // If a click on empty space clears the selection, this puts back the last button so
            // keyboard or pad input still has a target.
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(m_SelectedObject);
            }
            m_SelectedObject = EventSystem.current.currentSelectedGameObject;
        }
    }

    private void OnAddItem(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        // Submit events are not PointerEventData and pass this check. Pointer clicks with any
        // button but the left one are ignored.
        if (pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // Stops Update from restoring the selection and mutes the next select sound before the
        // callback runs.
        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
        onAddItem();
    }

    private void OnBack(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }

        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
        onBack();
    }

    private void OnAgreement(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // Unlike add and back, this leaves selection tracking on, so Update keeps restoring the
        // selection after the callback.
        onAgreement();
    }

    private void MenuSelect(BaseEventData eventData)
    {
        var sound_go = eventData.selectedObject;
        // The sound plays only for a new, non-null selection while sound is enabled. Every skipped
        // case turns sound back on, so only the first selection after a reset is silent.
        if (sound_go == null || sound_go == m_SelectedObject || !m_IsPlayMenuSelectSound)
        {
            m_IsPlayMenuSelectSound = true;
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
    }

    public void ResetItem()
    {
        // Destroy is deferred to the end of the frame, so the rows still sit under m_ViewRoot
        // until then.
        foreach (Transform child in m_ViewRoot)
        {
            Destroy(child.gameObject);
        }
    }

    public void SetItem(string title)
    {
        // Loads the row prefab from Resources on every call. The prefab needs a child named Text
        // with a Text component.
        var obj = Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecideItem"), m_ViewRoot, false) as GameObject;
        var titleText = obj.transform.Find("Text").GetComponent<Text>();
        titleText.text = title;
    }

    public override GameObject GetGameObject(int value)
    {
        // value is an Item index. Anything outside 0 to 2 throws an index exception.
        return transform.Find(ItemName[value]).gameObject;
    }

    public override void SetActive(bool isActive)
    {
        // Showing the dialog also turns selection tracking on, and hiding it turns tracking off.
        m_SelectingMenu = isActive;
        base.SetActive(isActive);
    }

    public void SelectingMenu(bool isSelect)
    {
        m_SelectingMenu = isSelect;

        // Indexes 0, 1 and 2 are AddItem, Back and Agreement. Clearing raycastTarget stops pointer
        // events from reaching the buttons while the menu is not selectable.
        GetGameObject(0).GetComponent<Image>().raycastTarget = isSelect;
        GetGameObject(1).GetComponent<Image>().raycastTarget = isSelect;
        GetGameObject(2).GetComponent<Image>().raycastTarget = isSelect;
    }

    public void SetMode(Workshop_Item item)
    {
        // Sets the title for each item kind. Any other value, such as None, leaves the previous
        // title in place.
        if (item == Workshop_Item.Wrestler)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Wrestler_Title);
        }
        else if (item == Workshop_Item.Referee)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Referee_Title);
        }
        else if (item == Workshop_Item.RingCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_RingCraft_Title);
        }
        else if (item == Workshop_Item.CharaCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_CharaCraft_Title);
        }
        else if (item == Workshop_Item.TechnicCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_TechnicCraft_Title);
        }
    }

    /// <summary>
    /// Callback type for the three buttons. It takes and returns nothing.
    /// </summary>
    public delegate void OnDecide();
}
