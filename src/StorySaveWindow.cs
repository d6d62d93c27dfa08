/*
 * Drives the concrete save, load and delete list. Setup chooses the mode, rebuilds the rows from
 * the story work's save list (Save mode adds a null new-save entry at index 0), and SetText fills
 * the visible page. Decide routes the chosen slot: a new save goes straight to onDecide unless the
 * limit is reached, a load decides and may then show a message, and overwrite or delete opens a
 * confirmation dialog that calls onDecide only on confirm. Start loads the two dialog prefabs
 * asynchronously while the component is disabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class StorySaveWindow : StorySaveListWindow
{
    private GameObject m_ObjectOverwriteWindow;
    private Rng_ConfirmWindow m_OverwriteWindow;

    private GameObject m_ObjectMessageWindow;
    private StoryMessageWindow m_MessageWindow;

    private bool m_IsDialog;
    private int m_SaveID;

    protected override void Awake()
    {
        base.Awake();
    }

    IEnumerator Start()
    {
        // Disabling stops Update, including the base reselection, until both dialogs exist.
        // Coroutines keep running on a disabled behaviour, so the loading still proceeds.
        enabled = false;

        // ConfirmWindow Create
        yield return StartCoroutine(LoadAsyncAsset("Interface/RINGEDIT/Prefabs/OverwriteWindow", (asset) =>
        {
            // The dialogs are created as siblings under this window's parent, not as children.
            // This is why OnDestroy destroys them explicitly.
            m_ObjectOverwriteWindow = Instantiate(asset as GameObject, transform.parent, false);
            m_OverwriteWindow = m_ObjectOverwriteWindow.GetComponent<Rng_ConfirmWindow>();
            m_OverwriteWindow.SetActive(false);
            // On confirm, the dialog closes, the dialog flag is cleared, the stored m_SaveID is
            // passed to onDecide, and selection returns to the current row.
            m_OverwriteWindow.onDecide += () =>
            {
                m_OverwriteWindow.SetActive(false);
                m_IsDialog = false;
                onDecide(m_SaveID);
                EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
            };
            m_OverwriteWindow.onCancel += () =>
            {
                m_OverwriteWindow.SetActive(false);
                m_IsDialog = false;
                EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
            };
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/Story/Prefabs/MessageWindow", (asset) =>
        {
            m_ObjectMessageWindow = Instantiate(asset as GameObject, transform.parent, false);
            m_MessageWindow = m_ObjectMessageWindow.GetComponent<StoryMessageWindow>();
            m_MessageWindow.SetActive(false);
            m_MessageWindow.onDecide += () =>
            {
                m_MessageWindow.SetActive(false);
                m_IsDialog = false;
                EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
            };
        }));

        m_IsDialog = false;
        m_SaveID = 0;

        // Re-enabling also triggers OnEnable, which reports the current slot if rows already
        // exist.
        enabled = true;
    }

    private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        // Polls once per frame until the request finishes, then hands the loaded asset to the
        // callback.
        var resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }

        if (callback != null) callback(resReq.asset);
    }

    void OnDestroy()
    {
        Destroy(m_ObjectOverwriteWindow);
        Destroy(m_ObjectMessageWindow);
    }

    protected override void Decide(BaseEventData eventData)
    {
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // The ID is kept in a field because the overwrite dialog's confirm handler uses it later,
        // after this method has returned.
        m_SaveID = m_Items[m_ListIndex].SaveID;

        // 新規セーブは256件で選択(256件以上の場合、メッセージ表示)
        if (m_SaveID == -1)
        {
            // The count comes fresh from the story work, not from m_SaveData, which in Save mode
            // also holds the null new-save entry. The message text receives 256 as its first
            // format argument.
            if (SaveData.story_work.GetScpDataList().Count >= 256)
            {
                // 256件目以上の新規セーブを選択
                string message = StoryTextResource.GetText(StoryText.SaveMax);
                string messageText = string.Format(message, 256);

                m_MessageWindow.SetActive(true);
                m_MessageWindow.SetMessage(messageText);
                m_IsDialog = true;
                EventSystem.current.SetSelectedGameObject(m_MessageWindow.gameObject);
                return;
            }
            else
            {
                // 通常の新規セーブを選択
                onDecide(m_SaveID);
            }
        }
        else
        {
            if (m_Mode == Mode.Load)
            {
                // onDecide runs before the wrestler data is checked, so the check sees
                // SaveData.story_data as it stands after the owner's handler. If the check fails,
                // a message naming the file replaces the select sound.
                onDecide(m_SaveID);
                
                if (!DataBase.CheckValidation_DLCMove(SaveData.story_data.m_pc.wrestlerParam))
                {
                    string message = StoryTextResource.GetText(StoryText.SaveNoDLCLoad);
                    string messageText = string.Format(message, GetFileName(eventData));

                    m_MessageWindow.SetActive(true);
                    m_MessageWindow.SetMessage(messageText);
                    m_IsDialog = true;
                    EventSystem.current.SetSelectedGameObject(m_MessageWindow.gameObject);
                    return;
                }
            }

            // For Save over an existing slot and for Delete, nothing is decided here; the confirm
            // handler in Start calls onDecide. Selection moves to the dialog's element 1.
            if (m_Mode == Mode.Save || m_Mode == Mode.Delete)
            {
                if (m_Mode == Mode.Save)
                {
                    m_OverwriteWindow.SetText(StoryTextResource.GetText(StoryText.SaveDialogSave), false);
                }

                if (m_Mode == Mode.Delete)
                {
                    m_OverwriteWindow.SetText(StoryTextResource.GetText(StoryText.SaveDialogDelete), false);
                }

                m_OverwriteWindow.SetFilename(GetFileName(eventData));
                m_OverwriteWindow.SetActive(true);
                m_IsDialog = true;
                EventSystem.current.SetSelectedGameObject(m_OverwriteWindow.GetGameObject(1));
            }
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
    }

    /// <summary>
    /// Delete reuses the Load layout because both list only stored saves. Cursor is the row
    /// selected on the first page, and the page always starts at index 0.
    /// </summary>
    public void Setup(Mode mode, int Cursor = 0)
    {
        m_Mode = mode;

        switch (m_Mode)
        {
            case Mode.Save: SetupSave(Cursor); break;
            case Mode.Load: SetupLoad(Cursor); break;
            case Mode.Delete: SetupLoad(Cursor); break;
            default: break;
        }
    }

    private void SetupLoad(int Cursor)
    {
        // アイテムを全削除
        for (int i = 0; i < m_Items.Count; i++)
        {
            Destroy(m_Items[i].gameObject);
        }
        // Old rows are destroyed and forgotten before rebuilding, so repeated Setup calls do not
        // stack rows under "Items".
        m_Items.Clear();

        m_StartIndex = 0;
        m_ListIndex = Cursor;

        m_SaveData = SaveData.story_work.GetScpDataList();

        Transform parent = transform.Find("Items");

        // MaxSave or MaxSave未満(アイテム作成)
        for (int i = 0; i < MaxSave; i++)
        {
            if (m_SaveData.Count <= i)
            {
                break;
            }

            GameObject go = Instantiate(m_ItemPrefab, parent, false);
            StorySaveListItem item = go.GetComponent<StorySaveListItem>();
            // In Load and Delete modes, each row's SaveID starts as its data index; RefreshSaveID
            // keeps it in step after scrolling.
            item.SaveID = i;
            AddEventHandler(item.GetComponent<StoryUIEventHandler>());
            m_Items.Add(item);
        }

        SetText();
        ConnectNavigation();
        // SetupScrollBar resets the value to the top. RefreshScrollBarPosition then sets it from
        // start 0, which is also the top, and only when the bar is shown.
        SetupScrollBar();
        RefreshScrollBarPosition();
    }

    private void SetupSave(int Cursor)
    {
        // アイテムを全削除
        for (int i = 0; i < m_Items.Count; i++)
        {
            Destroy(m_Items[i].gameObject);
        }
        m_Items.Clear();

        m_StartIndex = 0;
        m_ListIndex = Cursor;

        m_SaveData = SaveData.story_work.GetScpDataList();
        m_SaveData.Insert(0, null); // 先頭に新規セーブスロットを挿入

        Transform parent = transform.Find("Items");

        // MaxSave or MaxSave未満(アイテム作成)
        for (int i = 0; i < MaxSave; i++)
        {
            if (m_SaveData.Count <= i)
            {
                break;
            }

            GameObject go = Instantiate(m_ItemPrefab, parent, false);
            StorySaveListItem item = go.GetComponent<StorySaveListItem>();
            // Row 0 shows the null new-save entry and gets -1; row i shows stored save i - 1.
            item.SaveID = i - 1;
            AddEventHandler(item.GetComponent<StoryUIEventHandler>());
            m_Items.Add(item);
        }

        SetText();
        ConnectNavigation();
        SetupScrollBar();
        RefreshScrollBarPosition();
    }

    protected override void SetText()
    {
        switch (m_Mode)
        {
            case Mode.Save: SetTextSave(); break;
            case Mode.Load: SetTextLoad(); break;
            case Mode.Delete: SetTextLoad(); break;
            default: break;
        }
    }

    private void SetTextLoad()
    {
        for (int i = 0; i < MaxSave; i++)
        {
            if (m_SaveData.Count <= i)
            {
                break;
            }

            // Maps the visible row to its data entry. Each label is overwritten, so a row reused
            // after scrolling keeps nothing from its previous entry.
            int index = m_StartIndex + i;

            m_Items[i].text = string.Empty;
            m_Items[i].file_name = m_SaveData[index].m_name;
            m_Items[i].date = m_SaveData[index].m_time.ToString("yyyy:MM.dd HH:mm");
            m_Items[i].slash = "/";
        }
    }

    private void SetTextSave()
    {
        for (int i = 0; i < MaxSave; i++)
        {
            if (m_SaveData.Count <= i)
            {
                break;
            }

            // The null entry exists only at data index 0, so this branch appears only on row 0
            // while the page starts at 0.
            if (m_SaveData[m_StartIndex + i] == null)
            {
                m_Items[i].text = StoryTextResource.GetText(StoryText.NewSave);
                m_Items[i].file_name = string.Empty;
                m_Items[i].date = string.Empty;
                m_Items[i].slash = string.Empty;
            }
            else
            {
                int index = m_StartIndex + i;

                m_Items[i].text = string.Empty;
                m_Items[i].file_name = m_SaveData[index].m_name;
                m_Items[i].date = m_SaveData[index].m_time.ToString("yyyy:MM.dd HH:mm");
                m_Items[i].slash = "/";
            }
        }
    }

    public bool IsDialog()
    {
        return m_IsDialog;
    }

    /// <summary>
    /// Returns the count of m_SaveData. In Save mode this includes the new-save entry, so it is one
    /// more than the number of stored saves.
    /// </summary>
    public int GetSaveNum()
    {
        return m_SaveData.Count;
    }
}
