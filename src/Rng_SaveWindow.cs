/*
 * Builds a save-slot list with a "new file" entry at the top, followed by the existing edit rings.
 * Setup reads every edit ring, inserts a null placeholder at index 0 and builds up to 12 item
 * objects, then fills in text, navigation, the scroll bar and ring IDs. Decide reports
 * RingID.Invalid for the placeholder straight away. For a saved ring it opens an overwrite dialog,
 * which calls onDecide on accept and returns focus to the current item on cancel. A separate
 * message window, shown by ShowMessage and closed by HideMessage, gives focus back to the button
 * passed in and toggles the main menu blocker in NoRingData mode.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Rng_SaveWindow : Rng_FileListWindow
{
    //-- publicインスタンス ---------------------------------------------------
    public static Rng_SaveWindow inst;

    public Rng_ConfirmWindow  m_OverwriteWindow;
    public Rng_MessageWindow  m_MessageWindow;

    // 選択しているリングのID
    private RingID m_SelectedRingID;

    /// <summary>
    /// The mode only matters in ShowMessage and HideMessage, where NoRingData shows and hides the
    /// main menu blocker. RingDataNumLimit adds nothing there.
    /// </summary>
    public enum Mode
    {
        RingDataNumLimit,
        NoRingData,
    };

    private Mode mode;

    private GameObject prevButton;

    //---------------------------------------------------------------------------
    protected override void Awake()
    {
        inst = this;
        base.Awake();

        // Both dialogs are created under this window's parent as siblings rather than children, so
        // deactivating this window alone does not hide them.
        m_OverwriteWindow = (Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/OverwriteWindow"), transform.parent, false) as GameObject).GetComponent<Rng_ConfirmWindow>();
        m_OverwriteWindow.SetActive(false);
        m_OverwriteWindow.onDecide += delegate () {
            m_OverwriteWindow.SetActive(false);
            // Decide stored m_SelectedRingID before opening the dialog, so an accepted overwrite
            // reports the ring chosen at that moment.
            onDecide(m_SelectedRingID);
        };
        m_OverwriteWindow.onCancel += delegate () {
            m_OverwriteWindow.SetActive(false);
            EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
        };

        m_MessageWindow = (Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/MessageWindow"), transform.parent, false) as GameObject).GetComponent<Rng_MessageWindow>();
        m_MessageWindow.SetActive(false);
        m_MessageWindow.onDecide += delegate () {
            HideMessage();
        };
        m_MessageWindow.onCancel += delegate () {
            HideMessage();
        };
    }

    protected override void OnEnable()
    {
        // When the current index has no item, for example before any items are built, no select
        // callback is raised.
        if (m_ListIndex < m_Items.Count)
        {
            RingID ringID = m_Items[m_ListIndex].ringID;
            onSelect(ringID);
        }
    }

    /// <summary>
    /// prev_obj gets the selection back in HideMessage. The mode is stored so that HideMessage
    /// removes the blocker only when this call added it.
    /// </summary>
    public void ShowMessage(string text, Mode md, GameObject prev_obj)
    {
        mode = md;
        prevButton = prev_obj;
        m_MessageWindow.SetText(text, false);
        m_MessageWindow.SetActive(true);

        // お知らせ表示中セーブでクラッシュするためブロッカーを表示
        if(mode == Mode.NoRingData)
        {
            Rng_MainMenu.inst.SetBlocker(true);
        }

        // Focus moves to the message window's first button so controller input goes to it.
        EventSystem.current.SetSelectedGameObject( m_MessageWindow.GetGameObject(0));
    }

    public void HideMessage()
    {
        m_MessageWindow.SetActive(false);

        if (mode == Mode.NoRingData)
        {
            Rng_MainMenu.inst.SetBlocker(false);
        }

        EventSystem.current.SetSelectedGameObject(prevButton);
    }

    //---------------------------------------------------------------------------
    protected override void Decide(BaseEventData eventData)
    {
        // マウス左クリック以外は反応しないようにする
        if( (eventData as PointerEventData != null) &&
           ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)){
            return;
        }

        // Non-pointer events such as a submit pass the check above, because the cast to
        // PointerEventData yields null.
        m_SelectedRingID = m_Items[m_ListIndex].ringID;

        // RingID.Invalid marks the top placeholder row, as assigned by Setup and RefreshRingID.
        if (m_SelectedRingID == RingID.Invalid)
        {
            // 空の場合上書きの確認を行わず、新規のファイルIDを返す
            onDecide(m_SelectedRingID);            
        }
        else
        {
            m_OverwriteWindow.SetFilename(GetRingName(eventData));
            m_OverwriteWindow.SetText(Rng_TextResources.GetText(Rng_Text.SaveDataCheck), false);
            m_OverwriteWindow.SetActive(true);
            EventSystem.current.SetSelectedGameObject(m_OverwriteWindow.GetGameObject(1));
        }
        
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }

    //---------------------------------------------------------------------------
    public override void Setup()
    {
        // ファイルリスト取得
        m_StartIndex = 0;
        m_ListIndex = 0;
        m_RingData = this.GetAllEditRing();

        // 空ファイルを追加
        m_RingData.Insert(0, null);

        // アイテムをサンプル数で設定
        Transform parent = this.transform.Find("Items");
        // At most 12 item objects are built, fewer when there are fewer entries. For example, 3
        // saved rings give 4 entries and 4 items. Scrolling reuses these objects by moving
        // m_StartIndex.
        for (int i = 0; i < 12; ++i)
        {
            if (i >= m_RingData.Count) { break; }

            Rng_FileListItem item = (Instantiate(m_ItemPrefab, parent, false) as GameObject).GetComponent<Rng_FileListItem>();
            if (i == 0)
            {
                item.ringID = RingID.Invalid;
            }
            else
            {
                RingData data = SaveData.inst.GetEditRingData_Idx(i-1);
                item.ringID = data.editRingID;
            }
            AddEventHandler(item.GetComponent<Rng_UIEventHandler>());
            m_Items.Add(item);
        }

        SetText();
        ConnectNavigation();
        SetupScrollBar();
        RefreshScrollBarPosition();
        RefreshRingID();
    }

    //---------------------------------------------------------------------------
    protected override void SetText()
    {
        for (int i = 0; i < 12; ++i)
        {
            if (i >= m_RingData.Count) { break; }

            // 空の場合"新規保存"を返す
            if (m_RingData[m_StartIndex + i] == null)
            {
                // An empty entry shows the new-file caption in the main text and clears the three
                // detail fields. A saved entry does the reverse.
                m_Items[i].text = Rng_TextResources.GetText(Rng_Text.NewFile);
                m_Items[i].ringName = string.Empty;
                m_Items[i].date     = string.Empty;
                m_Items[i].slash    = string.Empty;
            }
            else
            {
                m_Items[i].text     = string.Empty;
                m_Items[i].ringName = m_RingData[m_StartIndex + i].name;
                // The five date elements are each zero-padded, the first to four digits and the
                // others to two, then joined by dots, a space and a colon.
                m_Items[i].date     = string.Format("{0:0000}.{1:00}.{2:00} {3:00}:{4:00}", m_RingData[m_StartIndex + i].date[0],m_RingData[m_StartIndex + i].date[1],m_RingData[m_StartIndex + i].date[2],m_RingData[m_StartIndex + i].date[3],m_RingData[m_StartIndex + i].date[4]);
                m_Items[i].slash    = "/";
            }
        }
    }

    protected override void RefreshRingID()
    {
        for (int i = 0; i < m_Items.Count; ++i)
        {
            // Only row 0 at the top of the list is the placeholder. For example, with m_StartIndex
            // 2, row 0 reads save index 1 (2+0-1).
            if (m_StartIndex == 0 && i == 0)
            {
                m_Items[i].ringID = RingID.Invalid;
            }
            else
            {
                RingData data = SaveData.inst.GetEditRingData_Idx(m_StartIndex+i-1);
                m_Items[i].ringID = data.editRingID;
            }
        }
    }
}
