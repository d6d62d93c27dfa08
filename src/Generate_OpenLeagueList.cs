/*
 * Draws a square league results grid as NGUI plate sprites, scrolls a five-row by nine-column
 * window of it, and turns mouse position into scroll requests or cell hovers. Start builds every
 * plate and every column number label once. After that, Update_PlateElement repaints them from
 * LeagueController match results for the current block. Update_Plane moves the cursor, shifts the
 * window and arms an eased scroll that Update plays each frame along with a bobbing next-match
 * marker. Mouse_Input only records scroll flags and hovered cells in public fields for the caller
 * to act on.
 */
using System;
using UnityEngine;

public class Generate_OpenLeagueList : MonoBehaviour
{
    public bool flg_mouse_hit;
    /// <summary>
    /// Inclusive bottom row of the visible window, kept at Scroll_Rect_Top + 4 so five rows fall
    /// inside it.
    /// </summary>
    public int Scroll_Rect_Bottom = 4;
    public int Scroll_Rect_Left;
    /// <summary>
    /// Inclusive right column of the visible window, kept at Scroll_Rect_Left + 8 so nine columns
    /// fall inside it.
    /// </summary>
    public int Scroll_Rect_Right = 8;
    public int Scroll_Rect_Top;
    /// <summary>
    /// Cleared by Update_ScrollAnim on the frame a vertical ease settles; flg_change_mouse_pos_x
    /// does the same for the horizontal ease.
    /// </summary>
    public bool flg_change_mouse_pos;
    public bool flg_change_mouse_pos_x;
    private const int Scroll_Rect_Size = 4;
    private const int Scroll_Rect_Size_X = 8;
    public bool m_IsDowmScroll;
    public bool m_IsLeftScroll;
    public bool m_IsRightScroll;
    public bool m_IsUpScroll;
    public float Scroll_Limit_Left;
    public float Scroll_Limit_Right;
    /// <summary>
    /// Number of rows and columns actually shown; Update_PlateElement reloads it, and plates or
    /// labels at or beyond it are hidden.
    /// </summary>
    public int DISP_PLATE_MAX = 64;
    private LeagueBlock League_PageNo;
    /// <summary>
    /// Parent's resting y at Awake; vertical scroll positions are measured from it.
    /// </summary>
    private float Scroll_Limit_Top;
    private ScrollState m_ScrollState = ScrollState.Unknown;
    private GameObject obj_parent;
    /// <summary>
    /// Scroll step per column and per row; they equal the plate spacing used in Start, so one step
    /// moves exactly one cell.
    /// </summary>
    private float offset_x = 60f;
    private float offset_y = 40f;
    /// <summary>
    /// Side length of the plate grid, so the grid holds PLATE_MAX * PLATE_MAX plates stored
    /// row-major at row * PLATE_MAX + column.
    /// </summary>
    private int PLATE_MAX = 64;
    private GameObject[] Obj_Plate;
    private Ngui_Lib ngui;
    /// <summary>
    /// Cell that Update_Plane last selected; it drives highlighting, the lit column number and the
    /// next-match marker.
    /// </summary>
    private int ActiveCursor_X;
    private int ActiveCursor_Y;
    private GameObject[] Obj_Label_Width_No;
    private GameObject Obj_Parent_Header;
    private GameObject Obj_NextMatch_Cursor;
    private bool flg_Disp_NextMatchCursor;
    private float Disp_NextMatchCursor_work;
    /// <summary>
    /// Last plate reported by the mouse hit test, kept apart from ActiveCursor_X/Y so hovering
    /// alone does not repaint anything.
    /// </summary>
    public int mouse_ActiveCursor_X;
    public int mouse_ActiveCursor_Y;
    /// <summary>
    /// Remaining eased distance; each frame Update_ScrollAnim scales it by 0.65 and snaps it to
    /// zero once it is under 0.1.
    /// </summary>
    private float Scroll_Offset;
    private float Scroll_Target;
    private float Scroll_Offset_X;
    private float Scroll_Target_X;
    /// <summary>
    /// Screen-pixel bounds of the list area; the scroll zones are the bands outside it up to
    /// ScreenWidth by ScreenHeight.
    /// </summary>
    private int MinMousePosX = 630;
    private int MaxMousePosX = 1230;
    private int MinMousePosY = 65;
    private int MaxMousePosY = 300;
    private int ScreenWidth = 1280;
    private int ScreenHeight = 720;

    private void Awake()
    {
        // Records the parent's starting local position as the origin for both axes, so later
        // scroll targets are offsets from where the scene placed the grid.
        obj_parent = GameObject.Find("OpenLeague_List/Corner_Right_Base");
        Vector3 localPosition = obj_parent.transform.localPosition;
        Scroll_Limit_Top = localPosition.y;
        Scroll_Offset = 0f;
        Scroll_Target = 0f;
        Scroll_Rect_Top = 0;
        Scroll_Rect_Bottom = 4;
        Scroll_Offset_X = 0f;
        Scroll_Target_X = 0f;
        Scroll_Rect_Left = 0;
        Scroll_Rect_Right = 8;
        Scroll_Limit_Left = localPosition.x;
    }

    private void Start()
    {
        PLATE_MAX = LeagueController.GetMaxEntryPerBlock();
        Ngui_Lib.POS pos = Ngui_Lib.POS.CC;
        ngui = Menu_ResourceManager.Get_Ngui();
        obj_parent = GameObject.Find("OpenLeague_List/Corner_Right_Base");
        // Sized 4096, which holds a PLATE_MAX of at most 64.
        Obj_Plate = new GameObject[0x1000];
        Vector3 v = new Vector3(18.6f, -76.6f, 0f);
        float columnSpacing = 60f;
        float rowSpacing = 40f;
        int index = 0;
        // Rows step down by rowSpacing and columns step right by columnSpacing, starting from the
        // same top-left point on every row.
        for (int i = 0; i < PLATE_MAX; i++)
        {
            v.x = 18.6f;
            for (int j = 0; j < PLATE_MAX; j++)
            {
                index = (i * PLATE_MAX) + j;
                Obj_Plate[index] = new GameObject();
                this.ngui.create_sprite(Obj_Plate[index], "Obj_Plate" + index, "League00", v, 5, pos);
                Obj_Plate[index].transform.parent = obj_parent.transform;
                v.x += columnSpacing;
            }
            v.y -= rowSpacing;
        }
        Obj_Parent_Header = GameObject.Find("OpenLeague_List_Header/Corner_Right_Base");
        GameObject labelPrefab = (GameObject)Resources.Load("Interface/Prefab/prefab_Label_Width_No");
        // One header label per column, at most 64.
        Obj_Label_Width_No = new GameObject[0x40];
        v = new Vector3(18.4f, -42.64f, 0f);
        for (index = 0; index < PLATE_MAX; index++)
        {
            Obj_Label_Width_No[index] = UnityEngine.Object.Instantiate(labelPrefab);
            Obj_Label_Width_No[index].name = "Label_No" + index;
            Obj_Label_Width_No[index].transform.parent = Obj_Parent_Header.transform;
            Obj_Label_Width_No[index].transform.localScale = Vector3.one;
            Obj_Label_Width_No[index].transform.localPosition = Vector3.zero;
            Obj_Label_Width_No[index].transform.localPosition = v;
            GameObject labelObject = Obj_Label_Width_No[index].transform.Find("Label").gameObject;
            // Labels show one-based column numbers, so index 0 reads 1.
            labelObject.GetComponent<UILabel>().text = string.Empty + (index + 1);
            v.x += columnSpacing;
        }
        // Paints the plates for the current block and hides rows, columns and labels beyond
        // DISP_PLATE_MAX before the first frame.
        Update_PlateElement(League_PageNo);
        Obj_NextMatch_Cursor = new GameObject();
        // Placed at whatever v holds after the label loop; it is hidden here and repositioned by
        // Update_NextMatch_Cursor before it is shown.
        this.ngui.create_sprite(Obj_NextMatch_Cursor, "Obj_NextMatch_Cursor", "next_match", v, 10, pos);
        Obj_NextMatch_Cursor.transform.parent = obj_parent.transform;
        Obj_NextMatch_Cursor.SetActive(false);
        flg_Disp_NextMatchCursor = false;
        Disp_NextMatchCursor_work = 0f;
    }

    public void Update_ScrollAnim()
    {
        Vector3 localPosition;
        // The parent is moved only while the offset is at least 0.1, so on the snapping frame it
        // stays where the previous frame put it.
        if (Mathf.Abs(Scroll_Offset) < 0.1f)
        {
            if (Scroll_Offset != 0f)
            {
                // Runs only on the frame an ease actually finishes, not on every idle frame.
                flg_change_mouse_pos = false;
            }
            Scroll_Offset = 0f;
        }
        else
        {
            // Target minus offset starts the ease at the old position: scrolling from row window 0
            // to 1 sets Target 40 and Offset 40, giving Limit_Top + 0, then 14, 23.1 and so on
            // toward Limit_Top + 40 over about fourteen frames.
            float y = (Scroll_Target - Scroll_Offset) + Scroll_Limit_Top;
            localPosition = obj_parent.transform.localPosition;
            localPosition.y = y;
            obj_parent.transform.localPosition = localPosition;
            Scroll_Offset *= 0.65f;
        }
        if (Mathf.Abs(Scroll_Offset_X) < 0.1f)
        {
            if (Scroll_Offset_X != 0f)
            {
                flg_change_mouse_pos_x = false;
            }
            Scroll_Offset_X = 0f;
        }
        else
        {
            // Horizontal sign is reversed: a larger target moves the grid left. Going from column
            // window 0 to 1 sets Target_X 60 and Offset_X 60, so x starts at Limit_Left and eases
            // toward Limit_Left - 60.
            float x = (Scroll_Limit_Left - Scroll_Target_X) + Scroll_Offset_X;
            localPosition = obj_parent.transform.localPosition;
            localPosition.x = x;
            obj_parent.transform.localPosition = localPosition;
            // The header is shifted with the same x so the column numbers stay lined up with their
            // plates.
            localPosition = Obj_Parent_Header.transform.localPosition;
            localPosition.x = x;
            Obj_Parent_Header.transform.localPosition = localPosition;
            Scroll_Offset_X *= 0.65f;
        }
    }

    public void SetDisableScroll()
    {
        this.m_ScrollState = ScrollState.Unknown;
        this.m_IsUpScroll = false;
        this.m_IsDowmScroll = false;
        this.m_IsLeftScroll = false;
        this.m_IsRightScroll = false;
    }

    /// <summary>
    /// Returns true when it raised a scroll flag or moved the hovered cell. In the chain of zone
    /// tests, the list area wins over the edge bands because it is tested first; for example, y =
    /// 300 lies in both the list area and the up band.
    /// </summary>
    public bool Mouse_Input()
    {
        if (IsLeagueList())
        {
            // Marks the pointer as inside the list and then falls through to the hover test below;
            // a later edge scroll is allowed only from this state or from the same direction.
            m_ScrollState = ScrollState.Normal;
        }
        else if ((IsUpScroll() == true) && (IsEnterMenu() == false))
        {
            if (IsEnableUpScroll() == true)
            {
                m_ScrollState = ScrollState.Up;
                m_IsUpScroll = true;
                return true;
            }
        }
        else if (IsDownScroll() == true)
        {
            if (IsEnableDownScroll() == true)
            {
                m_ScrollState = ScrollState.Dowm;
                m_IsDowmScroll = true;
                return true;
            }
        }
        else if (IsLeftScroll() == true)
        {
            if (IsEnableLeftScroll() == true)
            {
                m_ScrollState = ScrollState.Left;
                m_IsLeftScroll = true;
                return true;
            }
        }
        else if (IsRightScroll() == true)
        {
            if (IsEnableRightScroll() == true)
            {
                m_ScrollState = ScrollState.Right;
                m_IsRightScroll = true;
                return true;
            }
        }
        else
        {
            m_ScrollState = ScrollState.Unknown;
        }
        // A matching edge zone whose scroll is not enabled also reaches this hover test, and the
        // scroll state keeps the value set on an earlier call.
        int plateCount = PLATE_MAX * PLATE_MAX;
        int cursor_x = 0;
        int cursor_y = 0;
        for (int i = 0; i < plateCount; i++)
        {
            if (Obj_Plate[i] == Menu_MouseInput.GetHiTObject())
            {
                // Converts the flat index back to a cell: with PLATE_MAX 8, index 19 gives row 2
                // and column 3.
                cursor_y = i / PLATE_MAX;
                cursor_x = i - (PLATE_MAX * cursor_y);
                // Plates outside the visible window do not count as hovered.
                if (Cursor_CheckAvailable(cursor_x, cursor_y))
                {
                    flg_mouse_hit = false;
                }
                else
                {
                    if ((mouse_ActiveCursor_X == cursor_x) && (mouse_ActiveCursor_Y == cursor_y))
                    {
                        // Hovering the same cell again skips it, so the cursor sound plays only
                        // when the hovered cell changes.
                        continue;
                    }
                    mouse_ActiveCursor_X = cursor_x;
                    mouse_ActiveCursor_Y = cursor_y;
                    flg_mouse_hit = true;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when the cell lies outside the inclusive window, and false when it is visible.
    /// </summary>
    private bool Cursor_CheckAvailable(int cursor_x, int cursor_y)
    {
        if (cursor_x < Scroll_Rect_Left)
        {
            return true;
        }
        if (cursor_x > Scroll_Rect_Right)
        {
            return true;
        }
        if (cursor_y < Scroll_Rect_Top)
        {
            return true;
        }
        if (cursor_y > Scroll_Rect_Bottom)
        {
            return true;
        }
        return false;
    }

    public void Update_Plane(int cursor_x, int cursor_y, bool flg_force)
    {
        // Only the row is range-checked here; cursor_x is used as given.
        if (cursor_y >= PLATE_MAX)
        {
            return;
        }
        if (cursor_y >= DISP_PLATE_MAX)
        {
            return;
        }
        // Repaints the plates with the new cursor before the window is adjusted.
        UpdateCursor(cursor_x, cursor_y);
        if (cursor_y < Scroll_Rect_Top)
        {
            // Reaching row 0 resets the window to rows 0 to 4 and eases up by one row height
            // toward the top.
            if (cursor_y == 0)
            {
                Scroll_Rect_Top = 0;
                Scroll_Rect_Bottom = 4;
                Scroll_Target = 0 * offset_y;
                Scroll_Offset = -offset_y;
            }
            else
            {
                Scroll_Rect_Top--;
                Scroll_Rect_Bottom--;
                // Reached only with a negative cursor_y; the window resets to the top without
                // starting an ease.
                if (Scroll_Rect_Top < 0)
                {
                    Scroll_Rect_Top = 0;
                    Scroll_Rect_Bottom = 4;
                }
                else
                {
                    Scroll_Target = Scroll_Rect_Top * offset_y;
                    Scroll_Offset = -offset_y;
                }
            }
        }
        if (cursor_y > Scroll_Rect_Bottom)
        {
            // Jumping to the last row pins the window to end at DISP_PLATE_MAX, one past the last
            // row index. With 16 rows, Top is 12, Bottom is 16 and Target is 480. The ease then
            // starts one row away from the target.
            if (cursor_y == (DISP_PLATE_MAX - 1))
            {
                Scroll_Rect_Top = DISP_PLATE_MAX - 4;
                Scroll_Rect_Bottom = DISP_PLATE_MAX;
                Scroll_Target = Scroll_Rect_Top * offset_y;
                Scroll_Offset = offset_y;
            }
            else
            {
                Scroll_Rect_Top++;
                Scroll_Rect_Bottom++;
                // When the step would run past the end, the window is pinned to the end without
                // starting an ease.
                if (Scroll_Rect_Bottom >= DISP_PLATE_MAX)
                {
                    Scroll_Rect_Top = DISP_PLATE_MAX - 4;
                    Scroll_Rect_Bottom = DISP_PLATE_MAX;
                }
                else
                {
                    Scroll_Target = Scroll_Rect_Top * offset_y;
                    Scroll_Offset = offset_y;
                }
            }
        }
        if (cursor_x < Scroll_Rect_Left)
        {
            if (cursor_x == 0)
            {
                Scroll_Rect_Left = 0;
                Scroll_Rect_Right = 8;
                Scroll_Target_X = 0 * offset_x;
                Scroll_Offset_X = -offset_x;
            }
            else
            {
                Scroll_Rect_Left--;
                Scroll_Rect_Right--;
                if (Scroll_Rect_Left < 0)
                {
                    Scroll_Rect_Left = 0;
                    Scroll_Rect_Right = 8;
                }
                else
                {
                    Scroll_Target_X = Scroll_Rect_Left * offset_x;
                    Scroll_Offset_X = -offset_x;
                }
            }
        }
        if (cursor_x > Scroll_Rect_Right)
        {
            // Same end-pinning as for rows, with a nine-column window: Left becomes DISP_PLATE_MAX
            // - 8.
            if (cursor_x == (DISP_PLATE_MAX - 1))
            {
                Scroll_Rect_Left = DISP_PLATE_MAX - 8;
                Scroll_Rect_Right = DISP_PLATE_MAX;
                Scroll_Target_X = Scroll_Rect_Left * offset_x;
                Scroll_Offset_X = offset_x;
            }
            else
            {
                Scroll_Rect_Left++;
                Scroll_Rect_Right++;
                if (Scroll_Rect_Right >= DISP_PLATE_MAX)
                {
                    Scroll_Rect_Left = DISP_PLATE_MAX - 8;
                    Scroll_Rect_Right = DISP_PLATE_MAX;
                }
                else
                {
                    Scroll_Target_X = Scroll_Rect_Left * offset_x;
                    Scroll_Offset_X = offset_x;
                }
            }
        }
        // An offset of exactly 0.1 is not below the snap threshold, so the next Update_ScrollAnim
        // places the grid at the target in a single frame and then settles.
        if (flg_force)
        {
            Scroll_Offset_X = 0.1f;
            Scroll_Offset = 0.1f;
        }
        Check_ActiveObject();
        // Every cursor move turns on the bobbing next-match marker.
        Set_NextMatch_Cursor(true);
    }

    /// <summary>
    /// Stores the block, reloads the shown size and repaints every plate. Cell row i and column j
    /// read matchResult[i, j] from set 1 in the final league or set 0 otherwise, for this block.
    /// </summary>
    public void Update_PlateElement(LeagueBlock page_no)
    {
        League_PageNo = page_no;
        DISP_PLATE_MAX = LeagueController.OpenLeague_Disp_ElementNum;
        int index = 0;
        string str = string.Empty;
        Color color = new Color(1f, 1f, 1f, 1f);
        Color dimmedColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        for (int i = 0; i < PLATE_MAX; i++)
        {
            for (int j = 0; j < PLATE_MAX; j++)
            {
                index = (i * PLATE_MAX) + j;
                // Plates beyond the shown size are only deactivated, so a later block with a
                // larger size can reuse them.
                if ((i >= DISP_PLATE_MAX) || (j >= DISP_PLATE_MAX))
                {
                    Obj_Plate[index].SetActive(false);
                }
                else
                {
                    LeagueController.OPENLEAGUE_RESULT lOSE = LeagueController.OPENLEAGUE_RESULT.LOSE;
                    if (LeagueController.isFinalLeague)
                    {
                        lOSE = LeagueController.OpenLeague_Data.matchResult[1][(int)this.League_PageNo][i, j];
                    }
                    else
                    {
                        lOSE = LeagueController.OpenLeague_Data.matchResult[0][(int)this.League_PageNo][i, j];
                    }
                    // Diagonal cells pair a row with itself and get the plain sprite, or its
                    // highlighted version under the cursor.
                    if (j == i)
                    {
                        if ((j == ActiveCursor_X) && (i == ActiveCursor_Y))
                        {
                            str = "League00_02";
                        }
                        else
                        {
                            str = "League00";
                        }
                    }
                    else
                    {
                        // Results that none of the cases below match keep the League06 sprite.
                        str = "League06";
                        switch (lOSE)
                        {
                            case LeagueController.OPENLEAGUE_RESULT.LOSE:
                                str = "League05";
                                break;

                            case LeagueController.OPENLEAGUE_RESULT.LOSE_RINGOUT:
                                str = "League04";
                                break;

                            case LeagueController.OPENLEAGUE_RESULT.DRAW:
                                str = "League03";
                                break;

                            case LeagueController.OPENLEAGUE_RESULT.WIN_RINGOUT:
                                str = "League02";
                                break;

                            case LeagueController.OPENLEAGUE_RESULT.WIN:
                                str = "League01";
                                break;
                        }
                        // Color is reset to white first, so a dim applied on an earlier repaint to
                        // a different cell is cleared.
                        Ngui_Lib.change_color(Obj_Plate[index], color);
                        if ((j == ActiveCursor_X) && (i == ActiveCursor_Y))
                        {
                            str = str + "_02";
                        }
                        else if ((i == ActiveCursor_X) && (j == ActiveCursor_Y))
                        {
                            str = str + "_02";
                            Ngui_Lib.change_color(Obj_Plate[index], dimmedColor);
                        }
                        else
                        {
                            str = str + "_01";
                        }
                    }
                    this.ngui.changeTexture(Obj_Plate[index], str);
                    Obj_Plate[index].SetActive(true);
                    // Called on every repaint, so each shown plate gets a collider for the mouse
                    // hit test.
                    Ngui_Lib.AddBoxCollider(Obj_Plate[index], 0f);
                }
            }
        }
        for (int k = 0; k < PLATE_MAX; k++)
        {
            if (k >= DISP_PLATE_MAX)
            {
                Obj_Label_Width_No[k].SetActive(false);
            }
            else
            {
                Obj_Label_Width_No[k].SetActive(true);
            }
        }
    }

    private void UpdateCursor(int cursor_x, int cursor_y)
    {
        ActiveCursor_X = cursor_x;
        ActiveCursor_Y = cursor_y;
        Update_PlateElement(League_PageNo);
    }

    /// <summary>
    /// Shows the column numbers for the visible columns plus a margin on each side. With Left 3 and
    /// Right 11, labels 1 to 13 are active, since the end bound is exclusive. It then lights only
    /// the label of the selected column.
    /// </summary>
    private void Check_ActiveObject()
    {
        int firstVisible = Scroll_Rect_Left - 2;
        int visibleEnd = Scroll_Rect_Right + 3;
        for (int i = 0; i < PLATE_MAX; i++)
        {
            if (i >= DISP_PLATE_MAX)
            {
                Obj_Label_Width_No[i].SetActive(false);
            }
            else
            {
                if ((i >= firstVisible) && (i < visibleEnd))
                {
                    Obj_Label_Width_No[i].SetActive(true);
                }
                else
                {
                    Obj_Label_Width_No[i].SetActive(false);
                }
                ngui.changeTexture(Obj_Label_Width_No[i], "League_number");
            }
        }
        // Applied after the loop so it overrides the plain texture just set on that column.
        ngui.changeTexture(Obj_Label_Width_No[ActiveCursor_X], "League_number_on");
    }

    public void Set_NextMatch_Cursor(bool flg)
    {
        flg_Disp_NextMatchCursor = flg;
    }

    /// <summary>
    /// Each frame it hides the marker, or places it beside the selected plate with a small
    /// horizontal bob.
    /// </summary>
    private void Update_NextMatch_Cursor()
    {
        if (!flg_Disp_NextMatchCursor)
        {
            Obj_NextMatch_Cursor.SetActive(false);
            Disp_NextMatchCursor_work = 0f;
        }
        else
        {
            Obj_NextMatch_Cursor.SetActive(true);
            // Advances about 30 units per second and wraps once it passes 10, so the bob restarts
            // roughly every third of a second.
            Disp_NextMatchCursor_work += Time.deltaTime * 30f;
            if (Disp_NextMatchCursor_work > 10f)
            {
                Disp_NextMatchCursor_work = 0f;
            }
            int index = (this.ActiveCursor_Y * this.PLATE_MAX) + this.ActiveCursor_X;
            // A selected cell outside the shown size has an inactive plate, so the marker is
            // hidden too.
            if (!this.Obj_Plate[index].activeSelf)
            {
                this.Obj_NextMatch_Cursor.SetActive(false);
            }
            else
            {
                this.Obj_NextMatch_Cursor.SetActive(true);
                Vector3 localPosition = this.Obj_Plate[index].transform.localPosition;
                // Adds the parent's scroll position so the side test below uses where the plate
                // currently appears, not its place in the grid.
                localPosition += this.obj_parent.transform.localPosition;
                if (localPosition.x > 300f)
                {
                    // Plates that appear past x 300 get a mirrored marker 160 units to their left.
                    // Others get the normal marker 160 units to their right. The bob always pushes
                    // the marker further away from the plate.
                    this.ngui.changeTexture(this.Obj_NextMatch_Cursor, "next_match_rev");
                    // The final position uses the plate's own local position without the parent's,
                    // because the marker shares the same parent.
                    localPosition = this.Obj_Plate[index].transform.localPosition;
                    localPosition.x += -160f - this.Disp_NextMatchCursor_work;
                }
                else
                {
                    this.ngui.changeTexture(this.Obj_NextMatch_Cursor, "next_match");
                    localPosition = this.Obj_Plate[index].transform.localPosition;
                    localPosition.x += 160f + this.Disp_NextMatchCursor_work;
                }
                this.Obj_NextMatch_Cursor.transform.localPosition = localPosition;
            }
        }
    }

    /// <summary>
    /// Input.mousePosition is in screen pixels with the origin at the bottom left, so every bound
    /// in these zone tests is inclusive and measured from the lower-left corner.
    /// </summary>
    private bool IsLeagueList()
    {
        if (MinMousePosX <= Input.mousePosition.x)
        {
            if (Input.mousePosition.x <= MaxMousePosX)
            {
                if (MinMousePosY <= Input.mousePosition.y)
                {
                    if (Input.mousePosition.y <= MaxMousePosY)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The band above the list, from y 300 to the top of a 720-pixel screen, within the list's x
    /// range.
    /// </summary>
    private bool IsUpScroll()
    {
        if (MinMousePosX <= Input.mousePosition.x)
        {
            if (Input.mousePosition.x <= MaxMousePosX)
            {
                if (MaxMousePosY <= Input.mousePosition.y)
                {
                    if (Input.mousePosition.y <= ScreenHeight)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The band below the list, from y 0 to 65.
    /// </summary>
    private bool IsDownScroll()
    {
        if (MinMousePosX <= Input.mousePosition.x)
        {
            if (Input.mousePosition.x <= MaxMousePosX)
            {
                if ((0f <= Input.mousePosition.y) && (Input.mousePosition.y <= MinMousePosY))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The band left of the list, from x 0 to 630, within the list's y range.
    /// </summary>
    private bool IsLeftScroll()
    {
        if (MinMousePosY <= Input.mousePosition.y)
        {
            if (Input.mousePosition.y <= MaxMousePosY)
            {
                if ((0f <= Input.mousePosition.x) && (Input.mousePosition.x <= MinMousePosX))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The band right of the list, from x 1230 to 1280.
    /// </summary>
    private bool IsRightScroll()
    {
        if (MinMousePosY <= Input.mousePosition.y)
        {
            if (Input.mousePosition.y <= MaxMousePosY)
            {
                if ((MaxMousePosX <= Input.mousePosition.x) && (Input.mousePosition.x <= ScreenWidth))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// From Normal, an up scroll is allowed even at row 0. Once the state is Up, it continues only
    /// while rows remain above. So at the top a single request is raised and then stops.
    /// </summary>
    private bool IsEnableUpScroll()
    {
        if ((m_ScrollState == ScrollState.Normal) || (m_ScrollState == ScrollState.Up))
        {
            if (0 < Scroll_Rect_Top)
            {
                return true;
            }
            if ((Scroll_Rect_Top == 0) && (m_ScrollState == ScrollState.Normal))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsEnableDownScroll()
    {
        if ((m_ScrollState == ScrollState.Normal) || (m_ScrollState == ScrollState.Dowm))
        {
            // Continuing down is allowed while the bottom row is below the last row index; a
            // window pinned at DISP_PLATE_MAX allows one request only from Normal.
            if (Scroll_Rect_Bottom < (DISP_PLATE_MAX - 1))
            {
                return true;
            }
            if ((Scroll_Rect_Bottom == DISP_PLATE_MAX) && (m_ScrollState == ScrollState.Normal))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsEnableLeftScroll()
    {
        if ((m_ScrollState == ScrollState.Normal) || (m_ScrollState == ScrollState.Left))
        {
            if (0 < Scroll_Rect_Left)
            {
                return true;
            }
            if ((Scroll_Rect_Left == 0) && (m_ScrollState == ScrollState.Normal))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsEnableRightScroll()
    {
        if ((m_ScrollState == ScrollState.Normal) || (m_ScrollState == ScrollState.Right))
        {
            if (Scroll_Rect_Right < (DISP_PLATE_MAX - 1))
            {
                return true;
            }
            // A window pinned at DISP_PLATE_MAX, as Update_Plane sets at the right edge, allows
            // one further request only from Normal.
            if ((Scroll_Rect_Right == DISP_PLATE_MAX) && (m_ScrollState == ScrollState.Normal))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the current hit object is one of the plates, including plates that are hidden or
    /// scrolled out of view.
    /// </summary>
    private bool IsEnterLeagueList()
    {
        Menu_MouseInput.Check_HitObject();
        int plateCount = PLATE_MAX * PLATE_MAX;
        for (int i = 0; i < plateCount; i++)
        {
            if (Obj_Plate[i] == Menu_MouseInput.GetHiTObject())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the pointer is over some hit object other than a plate.
    /// </summary>
    private bool IsEnterMenu()
    {
        Menu_MouseInput.Check_HitObject();
        return ((Menu_MouseInput.GetHiTObject() != null) && !IsEnterLeagueList());
    }

    private void Update()
    {
        // Eases the scroll before placing the marker, so the marker's side test uses this frame's
        // parent position.
        Update_ScrollAnim();
        Update_NextMatch_Cursor();
    }

    private enum ScrollState
    {
        Normal,
        Up,
        Dowm,
        Left,
        Right,
        Unknown
    }
}
