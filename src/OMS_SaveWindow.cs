/*
 * List window for saving, where row 0 is a "new save" entry and row n shows saveDataList[n - 1],
 * so totalItemNum is the save count plus one. Decide does one of three things: it reports the
 * new-save choice, shows a limit message once 10 or more saves exist, or opens an overwrite
 * confirmation whose Yes reports the chosen position through onDecide. Save writes the current
 * progress data under an existing or newly issued save ID and then updates and stores the save
 * list.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Save用のload
/// </summary>
public class OMS_SaveWindow : OMS_FileListWindow
{
    public static OMS_SaveWindow inst;

    Rng_ConfirmWindow m_OverwriteWindow;
    bool IsOverwriteWindow;

    Rng_MessageWindow dialog_OK;

    // 選択したデータのリストのインデックに関してのもの
    int m_SelectedSaveDataListIdx = 0;

    protected override void Awake()
    {
        inst = this;

        base.Awake();
        // Both dialogs are created as siblings of this window and start hidden.
        var go = Object.Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/OverwriteWindow"), transform.parent, false) as GameObject;
        m_OverwriteWindow = go.GetComponent<Rng_ConfirmWindow>();
        m_OverwriteWindow.SetActive(false);

        IsOverwriteWindow = false;

        m_OverwriteWindow.onDecide += delegate()
        {
            m_OverwriteWindow.SetActive(false);
            // Uses the position stored by Decide, so the entry that was chosen when the dialog
            // opened is the one reported.
            onDecide(m_SelectedSaveDataListIdx);

            IsOverwriteWindow = false;
        };
        m_OverwriteWindow.onCancel += delegate()
        {
            m_OverwriteWindow.SetActive(false);

            //フォーカスの修正
            EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));

            IsOverwriteWindow = false;
        };

        GameObject resource_raw = (GameObject)Resources.Load("Interface/RINGEDIT/Prefabs/MessageWindow") ;
        GameObject go2 = GameObject.Instantiate(resource_raw, this.transform.parent, false);
        dialog_OK = go2.GetComponent<Rng_MessageWindow>();
        dialog_OK.SetActive(false);

        dialog_OK.onDecide += delegate ()
        {
            dialog_OK.SetActive(false);
            //フォーカスの修正
            EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
        };

        dialog_OK.onCancel += delegate ()
        {
            dialog_OK.SetActive(false);

            EventSystem.current.SetSelectedGameObject(GetGameObject(m_ListIndex));
        };







    }


    protected override void OnEnable()
    {
        if (m_ListIndex < m_Items.Count)
        {
            // Reports the absolute position (start plus row) instead of the row's SaveID, as the
            // base class does.
            onSelect(m_StartIndex + m_ListIndex);
        }
    }

    //決定
    protected override void Decide(BaseEventData eventData)
    {
        PointerEventData pEventData = eventData as PointerEventData;
        if (pEventData != null && pEventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // The absolute position; start 3 and row 2 give 5, which refers to saveDataList[4].
        m_SelectedSaveDataListIdx = m_StartIndex + m_ListIndex;
        if ( m_SelectedSaveDataListIdx == 0 )
        {
            // A new save is refused once the list holds 10 or more entries, and the message is
            // filled in with that limit.
            if (FP_SaveFileListManager.inst.saveDataList.Count >= 10)
            {
                string msg_over_num = string.Format(FP_StringData.Save_UnavailableNewSave[(int)SaveData.GetLanguage()], 10);
                dialog_OK.SetText(msg_over_num, false);
                dialog_OK.SetActive(true);
                // Focus moves to the dialog's first element so keyboard input goes to the dialog.
                EventSystem.current.SetSelectedGameObject(dialog_OK.GetGameObject(0));
            }
            else
            {
                onDecide(m_SelectedSaveDataListIdx);
            }
        }
        else 
        { 
            m_OverwriteWindow.SetFilename(GetDataName(eventData));
            m_OverwriteWindow.SetText(Rng_TextResources.GetText(Rng_Text.SaveDataCheck), false);
            m_OverwriteWindow.SetActive(true);

            //カーソルをYesに移す
            EventSystem.current.SetSelectedGameObject(m_OverwriteWindow.GetGameObject(1));

            // Read through IsActiveOverwriteWindow, and cleared again by either dialog button.
            IsOverwriteWindow = true;
        } 

        // The sound plays for every branch that gets past the button check.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
    }

    //ウィンドウの初期化
    public override void Setup()
    {
        //アイテムを削除
        for (var i = 0; i < m_Items.Count; i++)
        {
            // Unity defers Destroy until the end of the frame, so the list is cleared right away
            // so that only the new rows are tracked.
            GameObject.Destroy(m_Items[i].gameObject);
        }
        m_Items.Clear();

        m_StartIndex = 0;
        m_ListIndex = 0;

        // The extra entry is the new-save row; for example, 15 saves give 16 entries, 12 rows and
        // start positions 0 to 4.
        totalItemNum = FP_SaveFileListManager.inst.saveDataList.Count + 1;

        int num = totalItemNum;
        if (num > RowMax)
        {
            num = RowMax;
        }

        Transform items = this.transform.Find("Items");
        for (var i = 0; i < num; i++)
        {
            GameObject go = Object.Instantiate(m_ItemPrefab, items, false);
            OMS_FileListItem item = go.GetComponent<OMS_FileListItem>();
            AddEventHandler(item.GetComponent<OMS_UIEventHandler>());
            m_Items.Add(item);
        }

        UpdateButton();
        ConnectNavigation();

        //スクロールバーの設定
        SetupScrollBar();
        RefreshScrollBarPosition();
    }

    public bool IsActiveOverwriteWindow()
    {
        return IsOverwriteWindow;
    }

    // 更新系
    #region Save




    public void Save(FP_SavedScene sv_scene, int list_idx)
    {
        // リスト外のものはしない
        if (list_idx < 0 || list_idx >= totalItemNum)
        {
            return;
        }

        // ゲーム情報を更新
        FP_ProgressData data = FP_ProgressData.GetCurrent();
        data.savedScene = sv_scene;

        // 新しく保存を作成するならば
        int SaveDataID = -1;
        if (list_idx >= 1)
        {
            // List position 0 is the new-save row and keeps ID -1, and an existing entry holding a
            // negative ID is treated as new as well.
            SaveDataID = FP_SaveFileListManager.inst.saveDataList[list_idx - 1].saveDataID;
        }

        // 保存IDがないなら新規作成
        if ( SaveDataID < 0)
        {
            // 新規作成時の日付
            SaveDataID = FP_SaveFileListManager.inst.IssueNewSaveDataID();
            data.SetCreatedDate();
        }
        else
        {
            // 初期に作ったデータと同じにする
            for (int i = 0; i < 6;i++ )
            {
                // Overwriting keeps the six-element creation date of the listed entry.
                data.createdDate[i] = FP_SaveFileListManager.inst.saveDataList[list_idx - 1].createdDate[i];
            }
        }

        // The progress data is written under the ID first, then the list entry is refreshed from
        // the same data, and finally the list itself is saved.
        FP_ProgressData.Save_Steam(SaveDataID);
        FP_SaveFileListManager.inst.UpdateInfo(SaveDataID, data);
        FP_SaveFileListManager.inst.Save_Steam();
    }
    #endregion

    // Update Button
    protected override void UpdateButton()
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            OMS_FileListItem item = m_Items[i];
            int idx = m_StartIndex + i;

            // Position 0 is the new-save row, and every other position p shows saveDataList[p -
            // 1], so start 3 puts entries 2, 3, 4 and so on into rows 0, 1, 2 and onward.
            if (idx == 0)
            {
                item.UpdateLabel_NewSave();
            }
            else
            {
                FP_SaveFileInfo data = FP_SaveFileListManager.inst.saveDataList[idx - 1];

                //アクティブ非アクティブの切替に変わり、ラベルの切り替えだけ。
                item.UpdateLabel(data);
            }
        }
    }
}
