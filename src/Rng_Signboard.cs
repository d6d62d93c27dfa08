/*
 * Sets up five signboard slots that share one Rng_SignboardList for picking an image, plus a
 * confirm button that raises onDecide. Awake finds each slot by path, initialises it with image -1
 * and wires its decide, select and cancel events. Cancelling on any slot moves selection to the
 * confirm button. SignboardSelect swaps the list's handlers for ones bound to the chosen slot,
 * enables list raycasts and a blocker, and moves focus into the list. Picking or cancelling undoes
 * those steps and returns focus to that slot's content object. Setup only forwards to the list.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Rng_Signboard : Rng_MenuBase
{
    /// <summary>
    /// Num equals the number of real slots and sizes m_Slot. Both path arrays are indexed by the
    /// same values, so each must keep five entries in slot order.
    /// </summary>
    private enum Slot { _1, _2, _3, _4, _5, Num }
    private static readonly string[] CaptionPath =
{
        "Slot/Slot1/Caption/Text",
        "Slot/Slot2/Caption/Text",
        "Slot/Slot3/Caption/Text",
        "Slot/Slot4/Caption/Text",
        "Slot/Slot5/Caption/Text",
    };
    private static readonly string[] ContentPath =
{
        "Slot/Slot1/Content",
        "Slot/Slot2/Content",
        "Slot/Slot3/Content",
        "Slot/Slot4/Content",
        "Slot/Slot5/Content",
    };

    public delegate void OnDecide();
    /// <summary>
    /// Decide raises this event for a left click or a non-pointer submit on the confirm button.
    /// </summary>
    public event OnDecide   onDecide;

    private Rng_SignboardList       m_List;
    private GameObject            m_Blocker;
    private Rng_SignboardSlot[]     m_Slot = new Rng_SignboardSlot[(int)Slot.Num];
    //---------------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();
        
        // 看板サンプルの初期設定
        m_Slot[(int)Slot._1] = base.transform.Find("Slot/Slot1").GetComponent<Rng_SignboardSlot>();
        m_Slot[(int)Slot._1].Init();
        m_Slot[(int)Slot._1].onDecide += () => {
            this.SignboardSelect(Slot._1);
        };
        m_Slot[(int)Slot._1].onSelect += () => {
            SetGameObjectSelected(m_Slot[(int)Slot._1].background);
        };

        // Every slot starts with SetImage(-1), the same call that later receives the id picked
        // from the list.
        m_Slot[(int)Slot._1].SetImage(-1);

        m_Slot[(int)Slot._2] = base.transform.Find("Slot/Slot2").GetComponent<Rng_SignboardSlot>();
        m_Slot[(int)Slot._2].Init();
        m_Slot[(int)Slot._2].onDecide += () => {
            this.SignboardSelect(Slot._2);
        };
        m_Slot[(int)Slot._2].onSelect += () => {
            SetGameObjectSelected(m_Slot[(int)Slot._2].background);
        };
        m_Slot[(int)Slot._2].SetImage(-1);

        m_Slot[(int)Slot._3] = base.transform.Find("Slot/Slot3").GetComponent<Rng_SignboardSlot>();
        m_Slot[(int)Slot._3].Init();
        m_Slot[(int)Slot._3].onDecide += () => {
            this.SignboardSelect(Slot._3);
        };
        m_Slot[(int)Slot._3].onSelect += () => {
            SetGameObjectSelected(m_Slot[(int)Slot._3].background);
        };
        m_Slot[(int)Slot._3].SetImage(-1);

        m_Slot[(int)Slot._4] = base.transform.Find("Slot/Slot4").GetComponent<Rng_SignboardSlot>();
        m_Slot[(int)Slot._4].Init();
        m_Slot[(int)Slot._4].onDecide += () => {
            this.SignboardSelect(Slot._4);
        };
        m_Slot[(int)Slot._4].onSelect += () => {
            SetGameObjectSelected(m_Slot[(int)Slot._4].background);
        };
        m_Slot[(int)Slot._4].SetImage(-1);

        m_Slot[(int)Slot._5] = base.transform.Find("Slot/Slot5").GetComponent<Rng_SignboardSlot>();
        m_Slot[(int)Slot._5].Init();
        m_Slot[(int)Slot._5].onDecide += () => {
            this.SignboardSelect(Slot._5);
        };
        m_Slot[(int)Slot._5].onSelect += () => {
            SetGameObjectSelected(m_Slot[(int)Slot._5].background);
        };
        m_Slot[(int)Slot._5].SetImage(-1);

        // 決定ボタンの初期設定
        Rng_UIEventHandler decideHandler = base.transform.Find("Decide").GetComponent<Rng_UIEventHandler>();
        // Pointer click and submit both go to Decide, which drops non-left clicks. Pointer enter
        // only moves the selection.
        decideHandler.onPointerClick    += this.Decide;
        decideHandler.onSubmit          += this.Decide;
        decideHandler.onPointerEnter    += this.SetGameObjectSelected;
        decideHandler.GetComponentInChildren<Text>().text    = Rng_TextResources.GetText(Rng_Text.TIT_OK);

        // Cancelling on any slot moves focus to the confirm button instead of leaving the screen.
        m_Slot[(int)Slot._1].onCancel += () => {
            SetGameObjectSelected(decideHandler.gameObject);
        };
        m_Slot[(int)Slot._2].onCancel += () => {
            SetGameObjectSelected(decideHandler.gameObject);
        };
        m_Slot[(int)Slot._3].onCancel += () => {
            SetGameObjectSelected(decideHandler.gameObject);
        };
        m_Slot[(int)Slot._4].onCancel += () => {
            SetGameObjectSelected(decideHandler.gameObject);
        };
        m_Slot[(int)Slot._5].onCancel += () => {
            SetGameObjectSelected(decideHandler.gameObject);
        };

        // Each caption is the localised slot label plus a number from 1 to 5, written in
        // CaptionPath order so caption i belongs to slot i.
        string[]    sampleNames =
            {
                Rng_TextResources.GetText(Rng_Text.TIT_CPr_Slot) + " 1",
                Rng_TextResources.GetText(Rng_Text.TIT_CPr_Slot) + " 2",
                Rng_TextResources.GetText(Rng_Text.TIT_CPr_Slot) + " 3",
                Rng_TextResources.GetText(Rng_Text.TIT_CPr_Slot) + " 4",
                Rng_TextResources.GetText(Rng_Text.TIT_CPr_Slot) + " 5",
            };
        for (int i = 0; i < Rng_Signboard.CaptionPath.Length; ++i)
        {
            base.transform.Find(CaptionPath[i]).GetComponent<Text>().text = sampleNames[i];
        }

        m_List = base.GetComponentInChildren<Rng_SignboardList>();
        // The list starts with raycasts off, so pointer input cannot reach it until
        // SignboardSelect turns them on.
        m_List.raycast = false;

        m_Blocker = base.transform.Find("Blocker").gameObject;
        // The blocker is shown only while the list is open for a slot.
        m_Blocker.SetActive(false);
    }

    //---------------------------------------------------------------------------
    private void Start()
    {
    }

    //---------------------------------------------------------------------------
    private void Update()
    {
    }

    //---------------------------------------------------------------------------
    public void Setup()
    {
        m_List.Setup();
    }

    //---------------------------------------------------------------------------
    public GameObject GetFirstSelectedGameObject()
    {
        // Focus starts on slot 1's content object, the same object SignboardSelect returns to
        // after slot 1 closes the list.
        return this.GetGameObject(Rng_Signboard.ContentPath[(int)Slot._1]);
    }

    //-- private関数 ---------------------------------------------------
    //---------------------------------------------------------------------------
    private void SignboardSelect(Slot slot)
    {
        // Each call adds new handlers bound to its own slot. Clearing the earlier ones first stops
        // a pick from also reaching slots that opened the list before.
        m_List.RemoveAllEvents();
        m_List.onDecide += (int id) => {
            // The handler captures slot, so the chosen id goes to the slot that opened the list.
            m_Slot[(int)slot].SetImage(id);
            m_Slot[(int)slot].SetSpriteNormal();
            m_List.raycast = false;
            m_Blocker.SetActive(false);
            EventSystem.current.SetSelectedGameObject(this.GetGameObject(Rng_Signboard.ContentPath[(int)slot]));
        };
        m_List.onCancel += () => {
            // Cancel performs the same reset as a pick but leaves the slot's image unchanged.
            m_Slot[(int)slot].SetSpriteNormal();
            m_List.raycast = false;
            m_Blocker.SetActive(false);
            EventSystem.current.SetSelectedGameObject(this.GetGameObject(Rng_Signboard.ContentPath[(int)slot]));
        };
        
        m_List.raycast = true;
        m_Blocker.SetActive(true);
        EventSystem.current.SetSelectedGameObject(m_List.GetFirstSelectedGameObject());
    }

    //---------------------------------------------------------------------------
    private void Decide(BaseEventData eventData)
    {
        // マウス左クリック以外は反応しないようにする
        if( (eventData as PointerEventData != null) &&
           ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)){
            // As in the save window, non-pointer events pass this check, because the cast yields
            // null.
            return;
        }

        onDecide();
    }
}
