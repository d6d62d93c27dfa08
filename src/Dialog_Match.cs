/*
 * Lists the results of one of last month's shows as a vertical stack of match cards inside a
 * scroll container, and lets the player page through them. Set_ResultView builds the cards and
 * works out how far the list can scroll. Each frame, Update turns mouse-wheel or cursor-key input
 * into a row index, Update_Scroll slides the container toward that row's y position, and
 * ScrollCursor_Shift bobs the up and down arrows. The scroll index, its limit and the two
 * direction flags are the state these steps share, and all of them stay idle when the cards fit
 * without scrolling.
 */
using UnityEngine;


public class Dialog_Match : MonoBehaviour
{
    /// <summary>
    /// Distance moved per Update call, not per second, so the slide speed follows the frame rate.
    /// </summary>
    const float SCROLL_SPEED = 20.0f;

    public GameObject obj_Scroll;

    GameObject[] obj_Card;
    GameObject[] obj_Cursor;
    /// <summary>
    /// Starting positions of the up and down arrows, kept so the bobbing offset is applied to a
    /// fixed base instead of accumulating.
    /// </summary>
    Vector3[] base_curosrpos;

    float move_time;
    /// <summary>
    /// Target y of the scroll container, set to -20 plus 110 per row scrolled.
    /// </summary>
    float scroll_end;

    /// <summary>
    /// Index of the top visible row, kept between 0 and scroll_limit by the input handlers.
    /// </summary>
    int scroll_num;
    int scroll_limit;

    bool flg_Scroll_down;
    bool flg_Scroll_up;

    Ngui_Lib ngui_vs;
    Match_Card match_card;

    void Awake()
    {
        obj_Cursor = new GameObject[2];
        base_curosrpos = new Vector3[2];

        obj_Cursor[0] = transform.Find("BasePlane/Cursor/Up").gameObject;
        base_curosrpos[0] = obj_Cursor[0].transform.localPosition;

        obj_Cursor[1] = transform.Find("BasePlane/Cursor/Down").gameObject;
        base_curosrpos[1] = obj_Cursor[1].transform.localPosition;

        ngui_vs = gameObject.AddComponent<Ngui_Lib>();
        // Loads the atlas used for the lose and draw textures below; DeleteAtlas releases it.
        ngui_vs.init("Interface/VsMenu/Menu_VsMenu");
    }

    //---------------------------------------------------
    // 試合結果表示
    //---------------------------------------------------
    public void Set_ResultView(int data_id)
    {
        FP_ProgressData prog = FP_ProgressData.GetCurrent();

        MatchBookingData matchbook = new MatchBookingData();

        // A copy without the cards the booking padded the show with, which were never played.
        // data_id must be a valid index into last month's bookings.
        matchbook.Set(prog.matchBookingData_LastMonth[data_id]);
        matchbook.matchList.RemoveAll(m => m.corner[0, 0].wrestlerID == WrestlerID.Invalid);
       

        obj_Card = new GameObject[matchbook.matchList.Count];

        Vector3 pos = Vector3.zero;

        for (int i = 0; i < matchbook.matchList.Count; i++)
        {
            obj_Card[i] = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/Match_Card", typeof(GameObject)));
            obj_Card[i].transform.parent = obj_Scroll.transform;
            obj_Card[i].transform.localScale = Vector3.one;
            // Cards are stacked 110 units apart going down, the same step used for scroll targets.
            obj_Card[i].transform.localPosition = pos;

            match_card = obj_Card[i].GetComponent<Match_Card>();

            match_card.Update_Result_Card(matchbook, i);
            match_card.Update_Result_CardView(true);

            match_card.SetTitleMatchName(matchbook.matchList[i].title_id);

            GameObject obj_left = obj_Card[i].transform.Find("Left").gameObject;

            // 選手名
            string left_name = Get_WrestlerName(matchbook.matchList[i].corner,CornerSide.Blue);
            Ngui_Lib.setText(obj_left.transform.Find("Name").gameObject, left_name);

            GameObject obj_right = obj_Card[i].transform.Find("Right").gameObject;

            // 選手名
            string right_name = Get_WrestlerName(matchbook.matchList[i].corner, CornerSide.Red);
            Ngui_Lib.setText(obj_right.transform.Find("Name").gameObject, right_name);

            // 勝敗判定
            if (matchbook.matchList[i].matchResult == FP_MatchResult.BlueWin)
            {
                ngui_vs.changeTexture(obj_right.transform.Find("Result").gameObject, "telop_lose");
            }
            else if (matchbook.matchList[i].matchResult == FP_MatchResult.RedWin)
            {
                ngui_vs.changeTexture(obj_left.transform.Find("Result").gameObject, "telop_lose");
            }
            else
            {
                ngui_vs.changeTexture(obj_left.transform.Find("Result").gameObject, "telop_draw");
                ngui_vs.changeTexture(obj_right.transform.Find("Result").gameObject, "telop_draw");
            }

            obj_Card[i].transform.Find("Title_Name").gameObject.SetActive(false);

            // 試合数
            Ngui_Lib.setText(obj_Card[i].transform.Find("Match/Label").gameObject, Get_MatchName(i));

            // 試合内容
            Ngui_Lib.setText(obj_Card[i].transform.Find("Evaluation").gameObject, Get_Evaluation(matchbook.matchList[i]));

            pos.y -= 110.0f;
        }

        // Five cards fit without scrolling, so the limit is the number of extra rows: 8 cards give
        // 3, and 5 or fewer give 0.
        scroll_limit = obj_Card.Length - 5;

        if (scroll_limit < 0) scroll_limit = 0;

        flg_Scroll_down = false;
        flg_Scroll_up = false;

        // With nothing to scroll, both arrows stay hidden; User_Input and ScrollCursor_Shift also
        // return early on a zero limit, so they are not shown again.
        if (scroll_limit <= 0)
        {
            obj_Cursor[0].SetActive(false);
            obj_Cursor[1].SetActive(false);
            return;
        }
    }

    //---------------------------------------------------
    // 選手名取得
    //---------------------------------------------------
    private string Get_WrestlerName(FP_WrestlerEntryData[,] data_list,CornerSide corner)
    {
        // Counts the filled slots among the corner's four. One wrestler gives the full name passed
        // through the newline check, two give the first two slots' short names joined by "&", and
        // more give the first short name followed by "team" or "組".
        FP_ProgressData prog = FP_ProgressData.GetCurrent();

        int wrestler_num = 0;

        for(int i=0;i<4;i++)
        {
            if (data_list[(int)corner, i].wrestlerID == WrestlerID.Invalid) continue;

            wrestler_num++;
        }

        string temp_name = string.Empty;

        switch (wrestler_num)
        {
            case 1:
                temp_name = prog.GetWrestlerName(data_list[(int)corner, 0].wrestlerID);
                temp_name = GlobalParam.CheckMoveName_Newline(temp_name);
                break;

            case 2:

                // Reads slots 0 and 1 and adds the ampersand only after the first, so two names
                // come out as "X&Y" with no trailing separator.
                for(int i=0;i< wrestler_num;i++)
                {
                    temp_name += DataBase.GetWrestlerParam(data_list[(int)corner, i].wrestlerID).name1;

                    if (i==1)continue;
                    temp_name += "&";
                }
                break;

            // Covers three or more wrestlers (a card with none is not drawn).
            default:
                temp_name = DataBase.GetWrestlerParam(data_list[(int)corner, 0].wrestlerID).name1;
                temp_name += (SaveData.inst.optionSettings.language== Language.EN) ? "team" : "組";
                break;
        }

        return temp_name;
    }

    //---------------------------------------------------
    // 試合数取得
    //---------------------------------------------------
    private string Get_MatchName(int count)
    {
        // count is the zero-based card index, so index 0 reads "1Match" in English and "第1試合"
        // otherwise.
        if (SaveData.inst.optionSettings.language == Language.EN)
        {
            return (count + 1) + "Match";
        }

        return "第" + (count + 1) + "試合";
    }

    //---------------------------------------------------
    // 評価取得
    //---------------------------------------------------
    private string Get_Evaluation(FP_MatchData data)
    {
        Language lang = SaveData.inst.optionSettings.language;

        string temp_text = (SaveData.inst.optionSettings.language == Language.EN) ? "Match Evaluation  " : "試合評価  ";

        // The style table is indexed first by language, then by match style, giving for example
        // "Match Evaluation  <style>  85%" for an evaluation of 85.
        temp_text += FP_StringData.FP_Style[(int)lang, (int)data.matchSetting.matchStyle];
        temp_text += "  " + data.matchEvaluation + "%";
        return temp_text;
    }

    //---------------------------------------------------
    // キーボード入力
    //---------------------------------------------------
    private void Keybord_Input()
    {
        // Cursor-up is checked first, so when both directions are held only the upward step
        // happens; the sound plays even when the index is already at an edge.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

            scroll_num--;

            // Moving past the top undoes the decrement and starts no scroll; the bottom edge below
            // works the same way.
            if (scroll_num < 0)
            {
                scroll_num = 0;
                return;
            }

            Set_Scroll_Up();
            return;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

            scroll_num++;

            if (scroll_num > scroll_limit)
            {
                scroll_num = scroll_limit;
                return;
            }

            Set_Scroll_Down();
            return;
        }
    }

    //---------------------------------------------------
    // マウス入力
    //---------------------------------------------------
    private bool Mouse_Input()
    {
        // Only the direction of the returned index is used, so the wheel moves the list one row
        // per frame however far the returned value differs.
        int input_num = Menu_MouseInput.Input_ScrollWheel(scroll_num);

        if (scroll_num == input_num) return false;

        if (input_num > scroll_num)
        {
            // A wheel turn at an edge still returns true, which keeps keyboard input from being
            // read in the same frame.
            if (scroll_num == scroll_limit) return true;

            scroll_num++;
            scroll_end = -20.0f + 110.0f * scroll_num;
            Set_Scroll_Down();
        }
        else
        {
            if (scroll_num == 0) return true;
            scroll_num--;
            scroll_end = -20.0f + 110.0f * scroll_num;
            Set_Scroll_Up();
        }

        return true;
    }

    //---------------------------------------------------
    // スクロールダウン開始
    //---------------------------------------------------
    private void Set_Scroll_Down()
    {
        // Target y for the new row: with scroll_num 2 the container slides to -20 + 220 = 200.
        scroll_end = -20.0f + 110.0f * scroll_num;
        flg_Scroll_down = true;
    }

    //---------------------------------------------------
    // スクロールアップ開始
    //---------------------------------------------------
    private void Set_Scroll_Up()
    {
        scroll_end = -20.0f + 110.0f * scroll_num;
        flg_Scroll_up = true;
    }

    //---------------------------------------------------
    // スクロール変更処理
    //---------------------------------------------------
    private void Update_Scroll()
    {
        if (flg_Scroll_down || flg_Scroll_up)
        {
            Vector3 pos = obj_Scroll.transform.localPosition;

            if (flg_Scroll_down)
            {
                // From -20 toward 90 the container shows 0, 20, 40, 60 and 80; on the sixth frame
                // it overshoots to 100 and is snapped to 90 below.
                pos.y += SCROLL_SPEED;
                obj_Scroll.transform.localPosition = pos;

                if (pos.y < scroll_end) return;
            }

            if (flg_Scroll_up)
            {
                pos.y -= SCROLL_SPEED;
                obj_Scroll.transform.localPosition = pos;

                if (pos.y > scroll_end) return;
            }

            // Once the target is reached or passed, both flags clear and the container lands
            // exactly on the target, so overshoot from the fixed step never carries into the next
            // scroll.
            flg_Scroll_down = false;
            flg_Scroll_up = false;
            pos.y = scroll_end;
            obj_Scroll.transform.localPosition = pos;
        }
    }

    //---------------------------------------------------
    // スクロールカーソル移動
    //---------------------------------------------------
    private void ScrollCursor_Shift()
    {
        if (scroll_limit == 0) return;

        // The offset grows 8 units per second and wraps after passing 4, so each arrow drifts
        // outward about 4 units and jumps back roughly twice a second.
        move_time += Time.deltaTime * 8.0f;

        for(int i=0;i<2;i++)
        {
            // Both arrows are re-enabled every frame, then the one pointing past an edge is hidden
            // again below, so an arrow reappears as soon as the index leaves that edge.
            obj_Cursor[i].SetActive(true);

            Vector3 temp_pos = base_curosrpos[i];

            if (i == 0)
            {
                temp_pos.y += move_time;
            }
            else
            {
                temp_pos.y -= move_time;
            }

            obj_Cursor[i].transform.localPosition = temp_pos;
        }

        if (scroll_num == 0)
        {
            obj_Cursor[0].SetActive(false);
        }

        if (scroll_num == scroll_limit)
        {
            obj_Cursor[1].SetActive(false);
        }

        if (move_time > 4.0f) move_time = 0.0f;
    }

    //---------------------------------------------------
    // ユーザー操作
    //---------------------------------------------------
    private void User_Input()
    {
        if (scroll_limit == 0) return;

        // The mouse wheel takes priority; keys are read only in frames where the wheel asked for
        // no movement.
        if (Mouse_Input()) return;

        Keybord_Input();
    }

    void Start()
    {
        scroll_num = 0;
    }

    void Update()
    {
        // Input runs first, so the slide and arrow visibility already reflect this frame's input.
        User_Input();
        Update_Scroll();
        ScrollCursor_Shift();
    }

    /// <summary>
    /// Releases the atlas that Awake loaded through ngui_vs.
    /// </summary>
    public void DeleteAtlas()
    {
        ngui_vs.delete_AtlasObj();
    }
}
