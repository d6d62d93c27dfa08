/*
 * Shows a Yes/No confirmation dialog for adding a wrestler on top of the workshop menu base. Awake
 * finds the two buttons, hooks their submit, click, hover and select events to this class, and
 * fills in their captions for the saved language. Start then gives focus to No. Callers fill the
 * body with SetSentence or with ResetItem and SetItem, set the title with SetMode, and then read
 * dialogSelect, which OnYes sets to 1 and OnNo sets to 2. While m_SelectingMenu is true, Update
 * puts focus back on the tracked button whenever the EventSystem loses its selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Dialog_AddWrestlerConfirmation : Menu_Workshop_MenuBase
{
    public enum Item
    {
        Yes,
        No,
        Num,
    }

    /// <summary>
    /// These are the values written to dialogSelect; 0 means no choice has been made yet and
    /// matches the field's starting value.
    /// </summary>
    private const int SelectNone = 0;
    private const int SelectYes = 1;
    private const int SelectNo = 2;
    /// <summary>
    /// Awake sets this to the most recent instance, which gives other code a static handle to the
    /// dialog.
    /// </summary>
    public static Dialog_AddWrestlerConfirmation inst;

    [SerializeField]
    GameObject m_ScrollItemPrefab;

    [SerializeField]
    Text m_TitleText;

    private GameObject prefab_Window = null;
    /// <summary>
    /// Indexed by Item; Item.Num sizes the array to two entries, Yes at 0 and No at 1.
    /// </summary>
    private GameObject[] buttonObj = new GameObject[(int)Item.Num];
    private Transform m_ViewRoot = null;
    /// <summary>
    /// The object the EventSystem last had selected while tracking was on. Update uses it to
    /// restore focus, and MenuSelect uses it to skip a repeat sound.
    /// </summary>
    private GameObject m_SelectedObject;
    private bool m_SelectingMenu = false;
    /// <summary>
    /// Starts false so that the first select event after Awake, OnYes or OnNo plays no cursor
    /// sound.
    /// </summary>
    private bool m_IsPlayMenuSelectSound = false;

    [System.NonSerialized]
    public int dialogSelect = 0;

    public delegate void OnDecide();
    public OnDecide onYes { get; set; }
    public OnDecide onNo { get; set; }

    Text label = null;

    void Awake()
    {
        inst = this;
        int langageID = (int)SaveData.GetLanguage();
        // SetItem instantiates this prefab under m_ViewRoot for each row.
        prefab_Window = (GameObject)Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecideItem", typeof(GameObject));

        m_ViewRoot = transform.Find("Scroll View/Viewport/Content");
        buttonObj[(int)Item.Yes] = transform.Find("Btn_YES").gameObject;
        buttonObj[(int)Item.No] = transform.Find("Btn_NO").gameObject;

        Menu_Workshop_UIEventHandler yes = buttonObj[(int)Item.Yes].GetComponent<Menu_Workshop_UIEventHandler>();
        // Submit and pointer click both go to OnYes, so key, pad and mouse confirmation share one
        // path.
        yes.onSubmit += new Menu_Workshop_UIEventHandler.OnSubmitHandler(OnYes);
        yes.onPointerClick += new Menu_Workshop_UIEventHandler.OnPointerClickHandler(OnYes);
        yes.onPointerEnter += new Menu_Workshop_UIEventHandler.OnPointerEnterHandler(SetGameObjectSelected);
        yes.onSelect += new Menu_Workshop_UIEventHandler.OnSelectHandler(MenuSelect);

        Menu_Workshop_UIEventHandler no = buttonObj[(int)Item.No].GetComponent<Menu_Workshop_UIEventHandler>();
        no.onSubmit += new Menu_Workshop_UIEventHandler.OnSubmitHandler(OnNo);
        no.onPointerClick += new Menu_Workshop_UIEventHandler.OnPointerClickHandler(OnNo);
        no.onPointerEnter += new Menu_Workshop_UIEventHandler.OnPointerEnterHandler(SetGameObjectSelected);
        no.onSelect += new Menu_Workshop_UIEventHandler.OnSelectHandler(MenuSelect);
        Text yesText = buttonObj[(int)Item.Yes].GetComponentInChildren<Text>();
        yesText.text = StringData.Yes[langageID];
        Text noText = buttonObj[(int)Item.No].GetComponentInChildren<Text>();
        noText.text = StringData.No[langageID];
        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
        label = transform.Find("Label").GetComponent<Text>();
    }
    void Start()
    {
        Button	no = transform.Find("Btn_NO").GetComponent<Button>();
        // No gets focus first, so a confirm pressed right away picks No.
        no.Select();
    }



    /// <summary>
    /// Records Yes and turns off focus tracking, but leaves the dialog shown; the caller reacts by
    /// reading dialogSelect.
    /// </summary>
    private void OnYes(BaseEventData eventData)
    {
        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
        dialogSelect = SelectYes;
    }

    private void OnNo(BaseEventData eventData)
    {
        // Mouse clicks with any button other than left are ignored. Submit events from keys or pad
        // are not PointerEventData, so they pass this check.
        PointerEventData pevent = eventData as PointerEventData;
        if(pevent != null)
        {
            if(pevent.button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }
        m_IsPlayMenuSelectSound = false;
        m_SelectingMenu = false;
        dialogSelect = SelectNo;
        // m_SelectingMenu is false at this point, so after recording No this hides the dialog
        // through the base SetActive.
        SetActive(m_SelectingMenu);
    }


    private void MenuSelect(BaseEventData eventData)
    {
        GameObject go = eventData.selectedObject;

        // Skips the sound when nothing is selected, when focus has not moved, or before the flag
        // is armed. Each skipped case arms the flag, so only the first focus change after Awake,
        // OnYes or OnNo is silent.
        if ((go == null) || (go == m_SelectedObject) || (m_IsPlayMenuSelectSound == false))
        {
            m_IsPlayMenuSelectSound = true;
            return;
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
    }


    /// <summary>
    /// Destroy acts at the end of the frame, so the old rows stay in the hierarchy until then.
    /// </summary>
    public void ResetItem()
    {
        // 既存のアイテムを削除
        foreach (Transform item in m_ViewRoot)
        {
            Destroy(item.gameObject);
        }
    }

    /// <summary>
    /// Adds one row per call; call ResetItem first to replace the list instead of adding to it.
    /// </summary>
    public void SetItem(string title)
    {
        GameObject go = Instantiate(prefab_Window, m_ViewRoot, false);
        go.transform.Find("Text").GetComponent<Text>().text = title;
    }

    public void SetSentence(string org_name,string group_name)
    {
        int langageID = (int)SaveData.GetLanguage();
        // Builds four lines: the language's lead-in text, then org_name, then group_name, then the
        // closing text from column 1.
        label.text = FP_StringData.FP_AddWrestlerConfirmation[langageID, 0] + "\n" + org_name + "\n" + group_name + "\n" + FP_StringData.FP_AddWrestlerConfirmation[langageID, 1];
    }

    public override GameObject GetGameObject(int value)
    {
        // value is an Item index. 0 returns Yes and 1 returns No; any other value throws
        // IndexOutOfRangeException.
        return buttonObj[value];
    }

    public override void SetActive(bool isActive)
    {
        // Keeps focus tracking in step with visibility before the base class applies the change.
        m_SelectingMenu = isActive;
        base.SetActive(isActive);
    }

    public void SelectingMenu(bool isSelect)
    {
        m_SelectingMenu = isSelect;
        // With raycastTarget off, the button images stop taking mouse clicks and hover while
        // selection is disabled.
        buttonObj[(int)Item.Yes].GetComponent<Image>().raycastTarget = isSelect;
        buttonObj[(int)Item.No].GetComponent<Image>().raycastTarget = isSelect;
    }

    /// <summary>
    /// Picks the title for the given workshop item kind; any other kind leaves the current title
    /// unchanged.
    /// </summary>
    public void SetMode(Workshop_Item item)
    {
        if (item == Workshop_Item.Wrestler)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Wrestler_Title);
            return;
        }

        if (item == Workshop_Item.Referee)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_Referee_Title);
            return;
        }

        if (item == Workshop_Item.RingCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_RingCraft_Title);
            return;
        }


        if (item == Workshop_Item.CharaCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_CharaCraft_Title);
            return;
        }

        if (item == Workshop_Item.TechnicCraft)
        {
            m_TitleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishDecide_TechnicCraft_Title);
            return;
        }
    }

    /// <summary>
    /// If focus is lost, for example by clicking empty space, it is put back on the tracked button.
    /// The current selection then becomes the tracked one.
    /// </summary>
    void Update()
    {
        if (m_SelectingMenu == true)
        {
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(m_SelectedObject);
            }

            m_SelectedObject = EventSystem.current.currentSelectedGameObject;
        }
    }
}
