/*
 * Shows a scrolling grid of signboard images, three columns by four rows, and reports the one that
 * is picked. Awake wires the item event handlers and the scrollbar, and Setup must then be called
 * to reset to the first page. After that, every input path (mouse wheel, scrollbar drag, move
 * keys, pointer hover) changes the shared row offset m_NumScroll and the cell m_SelectedIndex,
 * then redraws through RefreshImage, RefreshSignboardID and SetCursor. Submit or a left click
 * raises onDecide with the selected cell's ID, and cancel raises onCancel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

public class Rng_SignboardList : Rng_MenuBase
{
    public delegate void OnDecide(int id);
    public event OnDecide onDecide;

    public delegate void OnCancel();
    public event OnCancel onCancel;

    Transform m_Cursor;
    Scrollbar m_Scrollbar;

    Rng_SignboardListItem[] m_Items;

    /// <summary>
    /// Signboard IDs in display order. The ID at position p is shown in cell p - m_NumScroll *
    /// NumHorizontal, and Count sets the scroll limits.
    /// </summary>
    List<int> m_SignboardID = new List<int>() {
        0,
        1,
        2,
        3,
        4,
        5,
        6,
        7,
        8,
        9,
        10,
        11,
        12,
        13,
        14,
        15,
        16
    };

    const int NumHorizontal = 3;
    const int NumVertical = 4;
    /// <summary>
    /// Rows scrolled past, so the first visible position is m_NumScroll * NumHorizontal.
    /// </summary>
    int m_NumScroll;
    /// <summary>
    /// Cell index within the visible items, not a position in m_SignboardID.
    /// </summary>
    int m_SelectedIndex;

    public bool raycast
    {
        set
        {
            GetComponent<GraphicRaycaster>().enabled = value;

            // The cursor is also looked up here, so the setter works even when m_Cursor has not
            // been cached yet.
            if (m_Cursor == null)
                m_Cursor = transform.Find("Cursor");

            m_Cursor.gameObject.SetActive(value);
        }
    }

    // ================================================
    // Initialize
    // ================================================
    protected override void Awake()
    {
        base.Awake();

        // Event Handle
        GetComponent<Rng_UIEventHandler>().onScroll += Scroll;

        m_Cursor = transform.Find("Cursor");
        m_Scrollbar = GetComponentInChildren<Scrollbar>();

        // Dragging the bar turns its value back into a row offset, with 1 at the top and 0 at the
        // bottom. For example, with 3 steps and value 0.5, (1 - 0.5) / 0.5 = 1 row.
        m_Scrollbar.onValueChanged.AddListener((float value) => {

            if (m_Scrollbar.numberOfSteps > 1 && m_Items.Length > 0)
            {
                m_NumScroll = Mathf.RoundToInt((1.0f - value) / (1.0f / (m_Scrollbar.numberOfSteps - 1)));

                // If the selected cell would fall past the last ID, it moves to the last shown
                // cell. With 17 IDs this is 8 + 17 % 3 = 10, which at the last offset of 6 shows
                // ID 16.
                if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
                    m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;

                RefreshImage();
                RefreshSignboardID();
                SetCursor(m_SelectedIndex);
            }

        });

        // Initialize items
        m_Items = GetComponentsInChildren<Rng_SignboardListItem>();
        for (int a = 0; a < m_Items.Length; a++)
        {
            int index = a;

            m_Items[a].handler.onScroll += Scroll;
            m_Items[a].handler.onPointerClick += Decide;
            m_Items[a].handler.onSubmit += Decide;

            m_Items[a].handler.onPointerEnter += (PointerEventData eventData) => {
                SetGameObjectSelected(eventData);
                // The selection index is the item's sibling position, so items must be direct
                // children of one parent, in the same order as m_Items.
                m_SelectedIndex = GetChildIndex(m_Items[index].handler.transform.parent, m_Items[index].handler.transform);
                SetCursor(m_SelectedIndex);
            };

            m_Items[a].handler.onMove += MoveCursor;
            m_Items[a].handler.onCancel += (BaseEventData arg0) => onCancel();
        }
    }

    /// <summary>
    /// Get index of child that parent has 
    /// </summary>
    int GetChildIndex(Transform parent, Transform child)
    {
        // Returns 0 both when child is not under parent and when it is a deeper descendant that
        // matches no direct child.
        int index = 0;
        if (!child.IsChildOf(parent))
            return index;

        for (int a = 0; a < parent.childCount; a++)
            if (parent.GetChild(a).Equals(child))
            {
                index = a;
                break;
            }

        return index;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void Scroll(PointerEventData eventData)
    {
        // Scrolling the wheel up gives a positive scrollDelta.y, so the value is negated to move
        // toward the top, then clamped to the valid rows.
        m_NumScroll += (int)-eventData.scrollDelta.y;
        m_NumScroll = Mathf.Clamp(m_NumScroll, 0, GetScrollMax());

        if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
            m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;

        RefreshImage();
        RefreshScrollBarPosition();
        RefreshSignboardID();
        SetCursor(m_SelectedIndex);
    }

    int GetScrollMax()
    {
        int result = 0;
        // Counts the rows that don't fit on a 12-cell page, rounded up. With 17 IDs, 5 / 3 = 1
        // with remainder 2, so the result is 2.
        if (m_SignboardID.Count - 12 > 0)
        {
            result = (m_SignboardID.Count - 12) / NumHorizontal;

            if ((m_SignboardID.Count - 12) % NumHorizontal != 0)
                result++;
        }

        return result;
    }

    void MoveCursor(AxisEventData eventData)
    {
        if (eventData.moveDir == MoveDirection.Up)
        {
            // On the top row, Up scrolls back one row. At offset 0 it wraps to the last page,
            // bottom row, same column. From column 2 that is 6 + 11 = 17, which is past the end,
            // so the clamp moves it to cell 10.
            if (m_SelectedIndex < NumHorizontal)
            {
                if (m_NumScroll > 0)
                    m_NumScroll--;
                else
                {
                    m_NumScroll = GetScrollMax();
                    m_SelectedIndex += (NumVertical - 1) * NumHorizontal;

                    if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
                        m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;
                }
            }
            else
            {
                if(m_SelectedIndex - NumHorizontal >= 0)
                    m_SelectedIndex -= NumHorizontal;
            }
        }
        else if (eventData.moveDir == MoveDirection.Down)
        {
            // On the bottom row, Down scrolls one row. Past the last page it wraps to the top row
            // of the first page, keeping the column.
            if (m_SelectedIndex >= (NumVertical - 1) * NumHorizontal)
            {
                if (m_NumScroll < GetScrollMax())
                {
                    m_NumScroll++;

                    if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
                        m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;
                }
                else
                {
                    m_NumScroll = 0;
                    m_SelectedIndex %= NumHorizontal;
                }
            }
            else
            {
                m_SelectedIndex += NumHorizontal;

                if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
                    m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;
            }
        }
        else if (eventData.moveDir == MoveDirection.Left)
        {
            // Moving Left from the first cell goes to the end of the row above. From the very
            // first position it wraps to the last cell of the last page.
            m_SelectedIndex--;

            if (m_SelectedIndex < 0)
            {
                if (m_NumScroll > 0)
                {
                    m_NumScroll--;
                    m_SelectedIndex = NumHorizontal - 1;
                }
                else
                {
                    m_NumScroll = GetScrollMax();
                    m_SelectedIndex = NumVertical * NumHorizontal - 1;

                    if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
                        m_SelectedIndex = 8 + m_SignboardID.Count % NumHorizontal;
                }
            }
        }
        else if (eventData.moveDir == MoveDirection.Right)
        {
            m_SelectedIndex++;

            // Moving Right past the last ID wraps to the very start. Past the last visible cell,
            // it scrolls one row and selects cell 9, the start of the bottom row, which holds the
            // next position.
            if (m_NumScroll * NumHorizontal + m_SelectedIndex >= m_SignboardID.Count)
            {
                m_NumScroll = 0;
                m_SelectedIndex = 0;
            }
            else if (m_SelectedIndex >= m_Items.Length)
            {
                if (m_NumScroll < GetScrollMax())
                {
                    m_NumScroll++;
                    m_SelectedIndex = NumVertical * NumHorizontal - NumHorizontal;
                }
            }
        }

        RefreshImage();
        RefreshScrollBarPosition();
        RefreshSignboardID();
        SetCursor(m_SelectedIndex);
    }

    void SetupScrollBar()
    {
        m_Scrollbar.value = 1.0f;
        m_Scrollbar.size = (float)m_Items.Length / (float)m_SignboardID.Count;
        // The step count matches the number of scroll offsets. With 12 items and 17 IDs, 5 / 3 + 1
        // = 2, plus 1 for the remainder, gives 3. A list that fits on one page hides the bar.
        m_Scrollbar.numberOfSteps = (m_SignboardID.Count - m_Items.Length) / NumHorizontal + 1;

        if ((m_SignboardID.Count - m_Items.Length) % NumHorizontal != 0)
            m_Scrollbar.numberOfSteps++;

        m_Scrollbar.gameObject.SetActive(m_Scrollbar.numberOfSteps > 1);
    }

    void RefreshScrollBarPosition()
    {
        if (m_Scrollbar.gameObject.activeInHierarchy)
            m_Scrollbar.value = 1.0f - m_NumScroll / (float)GetScrollMax();
    }

    void RefreshSignboardID()
    {
        // The ID reported on decide is the list position (scroll * 3 + cell), not the
        // m_SignboardID entry that RefreshImage shows. The two agree only while the list holds 0
        // to 16 in order.
        for (int a = 0; a < m_Items.Length; a++)
            m_Items[a].signboardID = m_NumScroll * NumHorizontal + a;
    }

    void RefreshImage()
    {
        // Cells past the last ID are hidden, so the last page can be partly empty.
        for(int a = 0; a < m_Items.Length; a++)
            if(m_NumScroll * NumHorizontal + a >= m_SignboardID.Count)
                m_Items[a].gameObject.SetActive(false);
            else
            {
                m_Items[a].SetImage(m_SignboardID[m_NumScroll * NumHorizontal + a]);
                m_Items[a].gameObject.SetActive(true);
            }
    }

    void SetCursor(int index)
    {
        Vector3 pos = m_Cursor.position;
        pos = m_Items[index].transform.position;
        m_Cursor.position = pos;
    }

    public GameObject GetFirstSelectedGameObject()
    {
        return m_Items[m_SelectedIndex].gameObject;
    }

    void Decide(BaseEventData eventData)
    {
        // Only a left pointer click counts as a decision. Submit events from keys or pads are not
        // PointerEventData, so they always pass.
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            return;

        onDecide(m_Items[m_SelectedIndex].signboardID);
    }

    public void Setup()
    {
        // Resets to the first cell of the top page. It needs m_Items, so call it after Awake and
        // before the list is shown.
        m_NumScroll = 0;
        m_SelectedIndex = 0;

        RefreshImage();
        SetupScrollBar();
        RefreshScrollBarPosition();
        RefreshSignboardID();
        SetCursor(m_SelectedIndex);
    }

    public void RemoveAllEvents()
    {
        // Removes each delegate from a snapshot of the invocation list, leaving both events empty
        // so a new owner can subscribe without the old handlers also firing.
        if (onDecide != null)
            foreach (OnDecide d in onDecide.GetInvocationList())
                onDecide -= d;

        if (onCancel != null)
            foreach (OnCancel d in onCancel.GetInvocationList())
                onCancel -= d;
    }
}
