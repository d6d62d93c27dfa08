/*
 * Drives a scrollable list of saved belt entries, with an optional "new save" row and an empty
 * placeholder row, and keeps a preview window in step with whichever row is selected. Start loads
 * the preview and row prefabs asynchronously and keeps the component disabled until both are
 * ready. UpdataFileList rebuilds the rows from SaveData, AddNewSave and AddNoData add the special
 * rows, and GetListTopObj picks the row to select first. Every row's Blt_UIEventHandler is wired
 * back to private handlers here, which scroll the list, refresh the preview and raise the public
 * delegates for the owning menu to act on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Blt_FileListWindow : Blt_MenuBase
{
    /// <summary>
    /// Raised on click or submit of a saved row with a clone of that entry, the selected button and
    /// the entry's index in SaveData.inst.titleMatch_Data; it is invoked without a null check, so
    /// it must be set before rows can be chosen.
    /// </summary>
    public delegate void OnSaveItemDecided(TitleMatch_Data data, GameObject selcFile, int no);
    public OnSaveItemDecided onSaveItemDecided { get; set; }

    public delegate void OnNewSaveDecided();
    public OnNewSaveDecided onNewSaveDecided { get; set; }

    public delegate void OnSaveItemCancel();
    public OnSaveItemCancel  onSaveItemCancel { get; set; }

    public delegate void OnNewSaveCancel();
    public OnNewSaveCancel onNewSaveCancel { get; set; }

    public delegate void OnNoDataCancel();
    public OnNoDataCancel onNoDataCancel { get; set; }

    /// <summary>
    /// Raised whenever a saved row or the new-save row gains selection, passing the belt and plate
    /// types and colours of the entry being shown.
    /// </summary>
    public delegate void OnFileItemEnter(int BeltNo,int PlateNo,Color Beltcol, Color PlateCol);
    public OnFileItemEnter onFileItemEnter { get; set; }


    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static Blt_FileListWindow inst;
    public Blt_BeltPreviewWindow m_Preview;

    private GameObject m_Content;
    private RectTransform m_ContentRect;

    private GameObject m_ItemPrefab;

    /// <summary>
    /// Rows for saved entries; row i is named i.ToString() so handlers can recover the index by
    /// parsing the name.
    /// </summary>
    private List<GameObject> m_FileList;
    /// <summary>
    /// Clones of the Edit entries, in the same order as m_FileList and beltIDList.
    /// </summary>
    private List<TitleMatch_Data> m_BeltList;
    public GameObject m_NewSave;
    private GameObject m_NoData;

    public GameObject selectFlie { get; set; }
    /// <summary>
    /// Parallel to m_BeltList: entry i holds the index in SaveData.inst.titleMatch_Data that row i
    /// came from.
    /// </summary>
    public List<int> beltIDList = new List<int>();

    /// <summary>
    /// One row's height; positions, content size and scroll steps are all multiples of it.
    /// </summary>
    const float m_ItemHeight = 30f;
    /// <summary>
    /// Number of selectable rows, saved rows plus the new-save row if present; OnMove stays silent
    /// below two.
    /// </summary>
    int button_list;
    /// <summary>
    /// Rows that fit in the viewport; 15 × 30 gives the 450 used by ScrollList.
    /// </summary>
    const int m_ListMax = 15;

    /// <summary>
    /// Set whenever ScrollList moves the content; the next pointer-enter is swallowed once and
    /// clears it.
    /// </summary>
    bool flg_scroll;

    private void Awake()
    {
        inst = this;
    }

    IEnumerator Start()
    {
        // Kept disabled until loading finishes, because Update reads m_FileList, which is null
        // until the end of this coroutine.
        this.enabled = false;
        // The preview is created under this window's parent, making it a sibling rather than a
        // child of the list.
        var parent = this.transform.parent.gameObject.transform;
        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/BeltPreviewWindow", (asset) =>
        {
            m_Preview = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_BeltPreviewWindow>();
            m_Preview.SetActive(false);
        }));
        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/FileListItem", (asset) =>
        {
            m_ItemPrefab = asset as GameObject;
        }));

        // The content path must exist in the prefab hierarchy; rows are parented here and scrolled
        // by moving its local y.
        m_Content = this.transform.Find("List/Viewport/Content").gameObject;
        m_ContentRect = m_Content.GetComponent<RectTransform>();

        m_FileList = new List<GameObject>();
        m_BeltList = new List<TitleMatch_Data>();

        this.enabled = true;
        // Public flag raised only after both assets are loaded and the lists exist, so other code
        // can wait for setup.
        startEndFlag = true;
    }

    /// <summary>
    /// Polls the request once per frame until it completes, then passes the loaded asset (or null
    /// if the path found nothing) to the callback.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }
        if (callback != null)
        {
            callback(resReq.asset);
        }
        yield break;
    }

    void Update()
    {
        // Right click acts as cancel when the current selection is one of this list's buttons; the
        // new-save button is checked first and ends the frame, otherwise at most one saved-row
        // cancel fires.
        if (Input.GetMouseButtonDown(1))
        {
            if (m_NewSave != null)
            {
                if (EventSystem.current.currentSelectedGameObject == m_NewSave.transform.Find("Button").gameObject)
                {
                    onNewSaveCancel();
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
                    return;
                }
            }
            for (int fileNum = 0; fileNum < m_FileList.Count; fileNum++)
            {
                if (EventSystem.current.currentSelectedGameObject == m_FileList[fileNum].transform.Find("Button").gameObject)
                {
                    onSaveItemCancel();
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
                    break;
                }
            }
        }
    }

    public bool startEndFlag;

    /// <summary>
    /// Scrolls one row at a time to keep the selected button visible, then handles wrap-around
    /// jumps. pos.y is the row's offset in the content and height the content's scroll, so pos.y +
    /// height is the row's top relative to the viewport. With content at 0 and the row at index 15
    /// (y = -450), 450 + (-450) = 0 triggers a scroll up of 30.
    /// </summary>
    private void ScrollList(GameObject item)
    {
        GameObject parent = item.transform.parent.gameObject;
        Vector3 pos = parent.transform.localPosition;
        float height = Mathf.Floor(m_ContentRect.localPosition.y);

        // Row has dropped to or past the bottom edge of the 450-unit viewport, so the content
        // moves up by one row.
        if (450f + (pos.y + height) <= 0f)
        {
            m_ContentRect.localPosition += new Vector3(0f, m_ItemHeight, 0f);
            flg_scroll = true;
        }
        else if (0 < (pos.y + height))
        {
            m_ContentRect.localPosition -= new Vector3(0f, m_ItemHeight, 0f);
            flg_scroll = true;
        }

        // Wrapping from the last row to the first, or back, skips many rows at once, so the
        // content jumps straight to the top or bottom instead of stepping.
        if (m_NewSave == null)
        {
            if (m_FileList.Count > m_ListMax)
            {
                if (item == m_FileList[0].GetComponentInChildren<Button>().gameObject)
                {
                    m_ContentRect.localPosition = Vector3.zero;
                    flg_scroll = true;
                }
                else if (item == m_FileList[m_FileList.Count - 1].GetComponentInChildren<Button>().gameObject)
                {
                    // Bottom scroll leaves the last 15 rows visible; with 20 rows that is (20 -
                    // 15) × 30 = 150.
                    m_ContentRect.localPosition = new Vector3(0f, (m_FileList.Count - m_ListMax) * m_ItemHeight, 0f);
                    flg_scroll = true;
                }
            }
        }
        else
        {
            // The new-save row takes one viewport slot, so only 14 saved rows fit and the bottom
            // jump is (count - 14) × 30.
            if (m_FileList.Count > (m_ListMax - 1))
            {
                if (item == m_NewSave.GetComponentInChildren<Button>().gameObject)
                {
                    m_ContentRect.localPosition = Vector3.zero;
                    flg_scroll = true;
                }
                else if (item == m_FileList[m_FileList.Count - 1].GetComponentInChildren<Button>().gameObject)
                {
                    m_ContentRect.localPosition = new Vector3(0f, (m_FileList.Count - (m_ListMax - 1)) * m_ItemHeight, 0f);
                    flg_scroll = true;
                }
            }
        }
    }

    /// <summary>
    /// Adds a blank placeholder row at the top, used when there are no saved entries. It has no
    /// click or submit handler, only cancel, and its navigation is None so the cursor cannot leave
    /// it.
    /// </summary>
    public void AddNoData()
    {
        m_NoData = Instantiate(m_ItemPrefab);
        m_NoData.transform.SetParent(m_Content.transform);
        m_NoData.name = "noData";
        m_NoData.transform.localScale = Vector3.one;
        m_NoData.transform.localPosition = new Vector3(2f, 0f);

        m_NoData.transform.Find("Button/name").GetComponent<Text>().text = string.Empty;

        // Content is sized to exactly one row.
        m_ContentRect.sizeDelta = new Vector2(m_ContentRect.sizeDelta.x, m_ItemHeight);

        var eventHandler = m_NoData.transform.Find("Button").GetComponent<Blt_UIEventHandler>();
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onCancel += NoDataCancel;
        eventHandler.onSelect += FileItemOnEnter;
        eventHandler.onMove += OnMove;

        var naviNone = Navigation.defaultNavigation;
        naviNone.mode = Navigation.Mode.None;
        var objSelcs = m_NoData.GetComponentInChildren<Selectable>();
        objSelcs.navigation = naviNone;
    }

    /// <summary>
    /// Inserts the new-save row at the top: existing rows shift down one row height, content grows
    /// by one row, and navigation is linked through SetNewCreateNavi. Requires Start to have
    /// finished, since it uses m_FileList and m_ItemPrefab.
    /// </summary>
    public void AddNewSave()
    {
        if (m_FileList.Count > 0)
        {
            for (int FleNum = 0; FleNum < m_FileList.Count; FleNum++)
            {
                m_FileList[FleNum].transform.localPosition -= new Vector3(0f, m_ItemHeight, 0f);
            }
        }

        m_NewSave = Instantiate(m_ItemPrefab);
        m_NewSave.transform.SetParent(m_Content.transform);
        m_NewSave.name = "newCreate";
        m_NewSave.transform.localScale = Vector3.one;
        m_NewSave.transform.localPosition = new Vector3(2f, 0f);

        m_NewSave.transform.Find("Button/name").GetComponent<Text>().text = "ＮＥＷ　ＳＡＶＥ";

        m_ContentRect.sizeDelta = new Vector2(m_ContentRect.sizeDelta.x, m_ItemHeight * (m_FileList.Count + 1));

        var eventHandler = m_NewSave.transform.Find("Button").GetComponent<Blt_UIEventHandler>();

        eventHandler.onPointerClick += NewSaveDecided;
        eventHandler.onSubmit += NewSaveDecided;
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onCancel += NewSaveCancel;
        eventHandler.onSelect += FileItemOnEnter;
        eventHandler.onMove += OnMove;

        SetNewCreateNavi();
    }

    /// <summary>
    /// Links the new-save row into the vertical cycle: new-save down to the first saved row and up
    /// to the last, first row up to new-save, last row down to new-save. With one saved row, first
    /// and last are the same button, so its up and down both end at new-save because the last step
    /// reads back the navigation just set. Does nothing when no saved rows exist.
    /// </summary>
    public void SetNewCreateNavi()
    {
        if (m_FileList.Count > 0)
        {
            var naviNewSave = Navigation.defaultNavigation;
            naviNewSave.mode = Navigation.Mode.Explicit;
            naviNewSave.selectOnDown = m_FileList[0].GetComponentInChildren<Button>();
            naviNewSave.selectOnUp = m_FileList[m_FileList.Count - 1].GetComponentInChildren<Button>();
            Selectable objSelcs = m_NewSave.GetComponentInChildren<Selectable>();
            objSelcs.navigation = naviNewSave;

            naviNewSave = Navigation.defaultNavigation;
            naviNewSave.mode = Navigation.Mode.Explicit;
            naviNewSave.selectOnUp = m_NewSave.GetComponentInChildren<Button>();
            if (m_FileList.Count > 1)
            {
                naviNewSave.selectOnDown = m_FileList[1].GetComponentInChildren<Button>();
            }

            objSelcs = m_FileList[0].GetComponentInChildren<Selectable>();
            objSelcs.navigation = naviNewSave;

            // Starts from the last row's current navigation so the up link set by UpdataFileList,
            // or just above, is kept.
            naviNewSave = m_FileList[m_FileList.Count - 1].GetComponentInChildren<Button>().navigation;
            naviNewSave.selectOnDown = m_NewSave.GetComponentInChildren<Button>();
            objSelcs = m_FileList[m_FileList.Count - 1].GetComponentInChildren<Selectable>();
            objSelcs.navigation = naviNewSave;
        }
    }

    /// <summary>
    /// Rebuilds the saved rows from SaveData. Only entries whose presetBeltID is Edit are listed;
    /// e.g. with Edit entries at save indexes 0 and 2, row "1" maps to save index 2 through
    /// beltIDList. The new-save and placeholder rows are not destroyed here, and links to the
    /// new-save row come only from SetNewCreateNavi.
    /// </summary>
    public void UpdataFileList()
    {
        m_BeltList.Clear();
        beltIDList.Clear();

        for (int NowSaveNo = 0; NowSaveNo < SaveData.inst.titleMatch_Data.Count; NowSaveNo++)
        {
            TitleMatch_Data titleMatchData = SaveData.inst.titleMatch_Data[NowSaveNo];

            if(titleMatchData.presetBeltID == PresetBeltID.Edit)
            {
                m_BeltList.Add(titleMatchData.Clone());
                beltIDList.Add(NowSaveNo);
            }
        }

        // Old rows go first; their event handlers go with them, so handlers are not added twice to
        // surviving objects.
        DestroyFileList();

        button_list = m_BeltList.Count;

        if (m_NewSave != null)
        {
            button_list++;
        }

        float addHight = 0;

        // If a new-save row exists it holds the top slot, so saved rows start one row lower.
        if (m_Content.transform.Find("newCreate") != null)
        {
            addHight = m_ItemHeight;
        }

        for (int FleNum = 0; FleNum < m_BeltList.Count; FleNum++)
        {
            m_FileList.Add(Instantiate(m_ItemPrefab));
            m_FileList[FleNum].transform.SetParent(m_Content.transform);
            m_FileList[FleNum].name = FleNum.ToString();
            m_FileList[FleNum].transform.localScale = Vector3.one;
            m_FileList[FleNum].transform.localPosition = new Vector3(2f, -30f * FleNum - addHight, 0f);

            Text FileName = m_FileList[FleNum].transform.Find("Button/name").GetComponent<Text>();
            FileName.text = m_BeltList[FleNum].titleName;

            Text Date = m_FileList[FleNum].transform.Find("Button/date").GetComponent<Text>();
            Date.text = GetDate(m_BeltList[FleNum].editDate);
        }

        // Height is one row per entry plus one for new-save; four entries with new-save give 30 ×
        // (4 + 1) = 150.
        m_ContentRect.sizeDelta = new Vector2(m_ContentRect.sizeDelta.x, m_ItemHeight * (m_BeltList.Count + addHight / m_ItemHeight));
        Vector3 posi = m_ContentRect.localPosition;

        // A rebuilt list always starts scrolled to the top.
        m_ContentRect.localPosition = new Vector3(posi.x, 0f, posi.z);

        for (int FleNum = 0; FleNum < m_BeltList.Count; FleNum++)
        {
            var eventHandler = m_FileList[FleNum].transform.Find("Button").GetComponent<Blt_UIEventHandler>();
            eventHandler.onPointerClick += SaveItemDecided;
            eventHandler.onSubmit += SaveItemDecided;
            eventHandler.onPointerEnter += OnPointerEnter;
            eventHandler.onCancel += SaveItemCancel;
            eventHandler.onSelect += FileItemOnEnter;
            eventHandler.onMove += OnMove;
        }

        //ナビゲーションを設定する
        for (int FleNum = 0; FleNum < m_BeltList.Count; FleNum++)
        {
            var naviFileItem = Navigation.defaultNavigation;
            naviFileItem.mode = Navigation.Mode.Explicit;

            if (FleNum > 0)
            {
                naviFileItem.selectOnUp = m_FileList[FleNum - 1].GetComponentInChildren<Button>();
            }

            if (FleNum < m_BeltList.Count - 1)
            {
                naviFileItem.selectOnDown = m_FileList[FleNum + 1].GetComponentInChildren<Button>();
            }

            Selectable objSelcs = m_FileList[FleNum].GetComponentInChildren<Selectable>();
            objSelcs.navigation = naviFileItem;

            // Without a new-save row, the last row wraps down to the first and the first wraps up
            // to the last; with a single row both point to itself.
            if ((FleNum == m_BeltList.Count - 1) && (m_NewSave == null))
            {
                Selectable objSelcsTop = m_FileList[0].GetComponentInChildren<Selectable>();
                Navigation naviTop = objSelcsTop.navigation;

                naviFileItem.selectOnDown = objSelcsTop;
                objSelcs.navigation = naviFileItem;
                naviTop.selectOnUp = objSelcs;
                objSelcsTop.navigation = naviTop;
            }
        }
    }

    /// <summary>
    /// Shows the highlight colour only on the currently selected row by setting its alpha to 1 and
    /// all others to 0, so a hovered but unselected button shows no highlight.
    /// </summary>
    void UpdateButtonColor()
    {
        Button btn;
        Color col;
        ColorBlock cb;

        if (m_NewSave != null)
        {
            btn = m_NewSave.GetComponentInChildren<Button>();
            cb = btn.colors;
            col = cb.highlightedColor;

            if (EventSystem.current.currentSelectedGameObject != m_NewSave.transform.Find("Button").gameObject)
            {
                col.a = 0f;
            }
            else
            {
                col.a = 1f;
            }

            cb.highlightedColor = col;
            btn.colors = cb;
        }

        for (int FleNum = 0; FleNum < m_BeltList.Count; FleNum++)
        {
            btn = m_FileList[FleNum].GetComponentInChildren<Button>();

            cb = btn.colors;
            col = cb.highlightedColor;

            if (EventSystem.current.currentSelectedGameObject != m_FileList[FleNum].transform.Find("Button").gameObject)
            {
                col.a = 0f;
            }
            else
            {
                col.a = 1f;
            }

            cb.highlightedColor = col;
            btn.colors = cb;
        }
    }

    /// <summary>
    /// Returns the button that should receive initial selection: the first saved row when any
    /// exist, removing a leftover placeholder, or otherwise the placeholder row, creating it if
    /// needed.
    /// </summary>
    public GameObject GetListTopObj()
    {
        GameObject btn = null;

        if (m_FileList.Count > 0)
        {
            if (m_NoData != null)
            {
                Destroy(m_NoData);
                m_NoData = null;
            }
            btn = m_FileList[0].transform.Find("Button").gameObject;
        }
        else
        {
            if (m_NoData == null)
            {
                AddNoData();
            }
            btn = m_NoData.transform.Find("Button").gameObject;
        }

        return btn;
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, but the list is cleared at once so no
    /// later code reads the old rows.
    /// </summary>
    private void DestroyFileList()
    {
        for (int FleNum = 0; FleNum < m_FileList.Count; FleNum++)
        {
            Destroy(m_FileList[FleNum]);
        }
        m_FileList.Clear();
    }

    /// <summary>
    /// Pointer events act only on the left button, while submit passes straight through. The
    /// selection, not the pointer target, names the row; hover selects rows through OnPointerEnter,
    /// so these normally match.
    /// </summary>
    private void SaveItemDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        GameObject obj = eventData.selectedObject;
        GameObject objParent = obj.transform.parent.gameObject;

        // Accepts only buttons whose row sits directly under the "Content" object.
        if (objParent.transform.parent.name != "Content")
        {
            return;
        }

        // Row names are list indexes, so this indexes both m_BeltList and beltIDList.
        int num = int.Parse(objParent.name);

        int FileNo = beltIDList[num];

        onSaveItemDecided(m_BeltList[num], obj, FileNo);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    private void NewSaveDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        onNewSaveDecided();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    private void SaveItemCancel(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        onSaveItemCancel();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    private void NoDataCancel(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        onNoDataCancel();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    private void NewSaveCancel(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        onNewSaveCancel();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Fires on selection and refreshes the preview. The new-save row shows the static
    /// Blt_Belt.beltdata, the placeholder clears every field, and saved rows show their own entry.
    /// Text tables are indexed first by the language setting and then by the entry's enum value.
    /// </summary>
    private void FileItemOnEnter(BaseEventData eventData)
    {
        int language = (int)SaveData.inst.optionSettings.language;

        if (eventData.selectedObject == null)
        {
            return;
        }

        GameObject obj = eventData.selectedObject;

        // The button's parent row name decides which case applies.
        string objName = obj.transform.parent.name;
        if (objName == "newCreate")
        {
            ScrollList(obj);

            TitleMatch_Data titleMatchData = Blt_Belt.beltdata;

            m_Preview.SetLankText(StringData.WeightClass[language, (int)titleMatchData.weightClass]);
            m_Preview.SetPlayerNumText(StringData.TagType[language, (int)titleMatchData.playerNum]);
            m_Preview.SetMatchTypeText(StringData.MatchType[language, (int)titleMatchData.matchType]);
            m_Preview.SetTitleHolderText(titleMatchData.GetCurrentTitleHolderName());

            onFileItemEnter(titleMatchData.baseType, titleMatchData.plateType, titleMatchData.baseColor, titleMatchData.plateColor);
        }
        else if (objName == "noData")
        {
            m_Preview.SetLankText(string.Empty);
            m_Preview.SetPlayerNumText(string.Empty);
            m_Preview.SetMatchTypeText(string.Empty);
            m_Preview.SetTitleHolderText(string.Empty);

            // The placeholder sets the belt and plate images to white with the value 11.
            m_Preview.SetBeltImage(Color.white, 11);
            m_Preview.SetPlateImage(Color.white, 11);
        }
        else
        {
            ScrollList(obj);

            int num = int.Parse(objName);
            TitleMatch_Data titleMatchData = m_BeltList[num];

            m_Preview.SetLankText(StringData.WeightClass[language, (int)titleMatchData.weightClass]);
            m_Preview.SetPlayerNumText(StringData.TagType[language, (int)titleMatchData.playerNum]);
            m_Preview.SetMatchTypeText(StringData.MatchType[language, (int)titleMatchData.matchType]);
            m_Preview.SetTitleHolderText(titleMatchData.GetCurrentTitleHolderName());

            onFileItemEnter(titleMatchData.baseType, titleMatchData.plateType, titleMatchData.baseColor, titleMatchData.plateColor);
        }
    }

    /// <summary>
    /// Hovering a different button moves selection to it, plays the cursor sound and refreshes
    /// highlights. The first pointer-enter after a scroll is consumed instead, since the scroll
    /// itself moves rows under the pointer.
    /// </summary>
    private void OnPointerEnter(PointerEventData eventData)
    {
        if (flg_scroll)
        {
            flg_scroll = false;
            return;
        }

        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
        {
            SetGameObjectSelected(eventData);
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            UpdateButtonColor();
        }
    }

    /// <summary>
    /// Vertical moves play the cursor sound and refresh highlights; with fewer than two rows there
    /// is nowhere to move, so nothing happens.
    /// </summary>
    private void OnMove(AxisEventData eventData)
    {
        if (button_list < 2)
        {
            return;
        }

        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            UpdateButtonColor();
        }
    }

    /// <summary>
    /// Scrolls the list back to the top and leaves x and z unchanged.
    /// </summary>
    public void ActiveFalse()
    {
        Vector3 contVec = m_ContentRect.localPosition;
        contVec.y = 0;
        m_ContentRect.localPosition = contVec;
    }

    public void SetPreviewActive(bool active)
    {
        m_Preview.SetActive(active);
    }

    /// <summary>
    /// Formats a five-part date array as year.month.day hour:minute with zero padding; {1, 2, 3, 4,
    /// 5} gives "0001.02.03 04:05". Arrays with fewer than five values give an empty string.
    /// </summary>
    string GetDate(int[] date)
    {
        string message = string.Empty;

        if (date.Length >= 5)
        {
            message = date[0].ToString("0000") + "." + date[1].ToString("00") + "." + date[2].ToString("00") + " " + date[3].ToString("00") + ":" + date[4].ToString("00");

        }

        return message;
    }
}
