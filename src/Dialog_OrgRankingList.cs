/*
 * Shows the full table for one ranking category chosen in the grid dialog. Left and right, by pad
 * or by clicking the arrow objects, step through the six categories. Set_Init stores the category
 * and fills the table through the frame-sum component, using each organization's lastRanking code
 * sorted by rank. Update reads drag, then mouse, then keyboard input. A cancel destroys the
 * object, which the grid dialog notices through the static inst. The scroll offset is clamped so
 * the label rows never run past the end of the organization list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgRankingList : MonoBehaviour {

  /// <summary>
  /// Set in Awake, so the caller can reach the instance right after Instantiate.
  /// </summary>
  public static Dialog_OrgRankingList inst;

  public GameObject   obj_title;
  public GameObject[] obj_label;
  public GameObject[] obj_cursor;
  [SerializeField] private FPM_yearEnd_frameSum _frameSum;

  GameObject          obj_ScrollBar;

  int Active_Cursor;

  /// <summary>
  /// Index of the organization shown in the top label row.
  /// </summary>
  int scroll = 0;			//ページ送り
  float barShift_num;		//スクロールバーの移動量
  float wait_time;		//動かした直後に決定を押せないように時間屋カウント

  //スクロールバー関係
  bool flg_drag_on;
  Vector3 base_barpos;

  Ngui_Lib  ngui;
  //ダイアログカメラ
  Camera _scrCamera;

  /// <summary>
  /// One countdown per arrow, 0 for left and 1 for right; while positive, that arrow shows its
  /// pressed texture.
  /// </summary>
  private float[] cursor_time = new float[2];

  void Awake() {
    inst = this;

    FP_ProgressData MGR = FP_ProgressData.GetCurrent();

    _scrCamera = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
    // worldPositionStays false keeps the prefab's local layout under the camera.
    transform.SetParent(_scrCamera.transform, false);
    gameObject.transform.localScale		= Vector3.one;

    ngui = Menu_ResourceManager.Get_Ngui();

    OrganizationManagement_Ranking.MakeRankingData();

  }

  void Start()
  {

    int lang = (int)SaveData.GetLanguage();

    ScrollText.inst.SetText(FP_StringData.RankingMenu_Guide[lang, Active_Cursor]);

  }//void
  
  /// <summary>
  /// Japanese gets the 位 suffix; English gives 1st, 2nd and 3rd, and "th" for every other number.
  /// </summary>
  string Get_Rank(int rank)
  {
    if (SaveData.inst.optionSettings.language == Language.JP)
      return rank + "位";
    if(rank == 1)
      return rank + "st";
    if( rank == 2)
      return rank + "nd";
    if( rank == 3)
      return rank +  "rd";
    return rank + "th";

  }

  public void Set_Init(int cursor)
  {
    Active_Cursor   = cursor;
    Set_RankingList( Active_Cursor );

    // Holds back cancel for a tenth of a second, so the press that opened the list cannot close it
    // at once.
    wait_time = 0.1f;
  }//void


  //ランキングを表示
  void Set_RankingList( int cursor )
  {
    var MGR             = FP_ProgressData.GetCurrent();
    List<OrganizationManagement_Ranking.Rank_Data> rank_list = null;

    //左右に隣のカーソル
    int left_cursor = cursor - 1;
    if( left_cursor < 0)
      left_cursor = 5;
    int right_cursor = cursor + 1;
    if (right_cursor > 5)
      right_cursor = 0;
    rank_list = OrganizationManagement_Ranking.Get_RankingList((Ranking)cursor);
    Ngui_Lib.setText(obj_cursor[0].transform.Find("Label").gameObject, OrganizationManagement_Ranking.Get_RankingName((Ranking)left_cursor));
    Ngui_Lib.setText(obj_cursor[1].transform.Find("Label").gameObject, OrganizationManagement_Ranking.Get_RankingName((Ranking)right_cursor));

    int MAX = 9;
    int i = 0;
    int half;
    int teams = 0;
    // Organizations whose lastRanking[0] is -1 are left out, and this count sizes the arrays
    // below.
    for (int num = 0; num < MGR.orgList.Count; num++)
    {
      if (MGR.orgList[num].lastRanking[0] == -1) continue;
      teams++;
    }
    // Shown rows are capped at nine, or fewer when fewer organizations are ranked.
    MAX = teams < MAX ? teams : MAX;
    half = MAX / 2;
    _frameSum.InitSetDispInfo(MAX, (Ranking)cursor, _scrCamera, teams, true);
    int[] org_id = new int[teams];
    int[] org_rank = new int[teams];
    int[] change = new int[teams];
    for (int num = 0; num < MGR.orgList.Count; num++)
    {
      if (MGR.orgList[num].lastRanking[0] == -1) continue;
      org_id[i] = num;
      // Each lastRanking entry packs the rank in its lower three decimal digits and a change code
      // above them, so 2007 gives rank 7 and change 2.
      org_rank[i] = MGR.orgList[num].lastRanking[cursor] % 1000;
      change[i] = MGR.orgList[num].lastRanking[cursor] / 1000;
      i++;
    }

    //ソート
    for (i = 0; i < org_id.Length - 1; i++)
    {
      for (int i2 = org_id.Length - 1; i2 > i; i2--)
      {
        if (org_rank[i2 - 1] > org_rank[i2])
        {
          int k = org_rank[i2 - 1];
          org_rank[i2 - 1] = org_rank[i2];
          org_rank[i2] = k;
          k = org_id[i2 - 1];
          org_id[i2 - 1] = org_id[i2];
          org_id[i2] = k;
          k = change[i2 - 1];
          change[i2 - 1] = change[i2];
          change[i2] = k;
        }
      }
    }
    MAX = org_id.Length < MAX ? org_id.Length : MAX;
    half = MAX / 2;

    for (i = 0; i < org_id.Length; i++)
    {
      FPM_Menu_YearEnd.eRankChange rc = (FPM_Menu_YearEnd.eRankChange)change[i];
      // Points come from pointHistory at this category and the current year modulo 100; the last
      // argument flags the organization at index 0.
      _frameSum.SetOrgInfoSum(i, org_rank[i], MGR.orgList[org_id[i]].name[1], MGR.orgList[org_id[i]].pointHistory[cursor, MGR.date.year % 100], rc, org_id[i] == 0);


    }
    scroll = 0;

    int lang = (int)SaveData.GetLanguage();
    ScrollText.inst.SetText(FP_StringData.RankingMenu_Guide[lang, Active_Cursor]);

  }

  void Keybord_Input()
  {
    
    var MGR = FP_ProgressData.GetCurrent();

    //ページ送り
    if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
      Active_Cursor--;
      // Lights the left arrow for 0.1 seconds; the right arrow uses slot 1.
      cursor_time[0] = 0.1f;
      if (Active_Cursor < 0)
        Active_Cursor = 5;
      Set_RankingList(Active_Cursor);
      return;
    }
    if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
      Active_Cursor++;
      cursor_time[1] = 0.1f;
      if (Active_Cursor > 5)
        Active_Cursor = 0;
      Set_RankingList(Active_Cursor);
      return;
    }
    int org_count = MGR.orgList.Count;

    //直後だと選択できないように
    if (wait_time > 0) {
      wait_time -= Time.deltaTime;
      return;
    }

    //数が足りてる時の処理
    if (org_count <= obj_label.Length)
    {
      //例外を通れないように絞る
      if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Cancel)
        || Input.GetKeyDown(KeyCode.Escape)
        || Input.GetMouseButtonDown(1) ) {
        // Destroying the object makes the grid dialog's inst check read null, so it resumes
        // selection.
        Destroy(this.gameObject);
        return;
      }
    }
    else {

      if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.Cancel)
        || Input.GetKeyDown(KeyCode.Escape)
        || Input.GetMouseButtonDown(1))
      {
        Destroy(this.gameObject);
        return;
      }
    }
  }

  bool Mouse_Input()
  {

    ScrollWheel();

    //どこにも当たってないだったら終了
    if (!Menu_MouseInput.Check_HitObject())
      return false;

    var MGR = FP_ProgressData.GetCurrent();

    int org_count = MGR.orgList.Count;

    // The scroll bar only starts a drag when the list is longer than the label rows.
    if (obj_ScrollBar == Menu_MouseInput.GetHiTObject())
    {
      
      if (org_count <= obj_label.Length)
        return false;

      if (Input.GetMouseButton(0))
      {

        flg_drag_on = true;
        return true;

      }//if
    }//if

    //ページ送り
    for (int i = 0; i < obj_cursor.Length; i++)
    {

      if (obj_cursor[i] != Menu_MouseInput.GetHiTObject())
        continue;
      // Hovering an arrow also lights it; a left click steps the category with the same wraparound
      // as the keys.
      cursor_time[i] = 0.1f;
      if (Input.GetMouseButtonDown(0))
      {
        if (i == 0)
        {
          Active_Cursor--;
          if (Active_Cursor < 0)
            Active_Cursor = 5;
          Set_RankingList(Active_Cursor);
          return true;
        }
        else {
          Active_Cursor++;
          if (Active_Cursor > 5)
            Active_Cursor = 0;
          Set_RankingList(Active_Cursor);
          return true;
        }
      }
    }


    return false;
  }

  void User_Input()
  {

    //マウスがドラッグしていたら終了
    if (Input_DragScroll())
      return;
    if (Mouse_Input())
    {
      return;
    }
    Keybord_Input();

  }//void

  void ScrollWheel()
  {

    var MGR = FP_ProgressData.GetCurrent();

    int org_count = MGR.orgList.Count;

    //リストで全て見える場合は処理しない
    if (org_count <= obj_label.Length) {
      return;
    }//if

    int last_scroll = scroll;
    scroll = Menu_MouseInput.Input_ScrollWheel(scroll);

    //スクロールの最大 最少確認
    if (scroll < 0)
    {
      scroll = 0;
    }
    // The clamp range is 0 to org_count minus the label rows, so 12 organizations and 9 rows allow
    // scroll 0 to 3.
    if (scroll > (org_count - obj_label.Length))
    {
      scroll = (org_count - obj_label.Length);
    }
    if (scroll == last_scroll)
    {
      return;
    }
  }


  //スクロールバーのドラッグ
  bool Input_DragScroll()
  {

    if (!flg_drag_on)
      return false;
    var MGR = FP_ProgressData.GetCurrent();

    int org_count = MGR.orgList.Count;

    if (Input.GetMouseButton(0))
    {

      Menu_MouseInput.DragScrollBar(obj_ScrollBar, false);

      int last_scroll = scroll;
      // Converts bar travel into rows: a bar moved 30 units down with barShift_num 10 gives scroll
      // 3, and the cast truncates toward zero.
      float move_num = base_barpos.y - obj_ScrollBar.transform.localPosition.y;
      move_num /= barShift_num;
      scroll = (int)move_num;

      //スクロールの最大 最少確認
      if (flg_drag_on && scroll < 0)
      {
        scroll = 0;
      }
      if (flg_drag_on && scroll > (org_count - obj_label.Length))
      {
        scroll = (org_count - obj_label.Length);
      }
      if (scroll == last_scroll)
      {
        return false;
      }

      return true;
    }
    else
    {
      // Releasing the button ends the drag.
      flg_drag_on = false;
      return false;
    }
  }


  /// <summary>
  /// Inverse of the drag: places the bar barShift_num lower per scrolled row, never above its base
  /// position.
  /// </summary>
  void ScrollBar_Shift()
  {

    int scr = 0;
    Vector3 pos = base_barpos;
    scr = scroll;
    if (scr <= 0)
      scr = 0;

    pos.y -= barShift_num * scr;

    obj_ScrollBar.transform.localPosition = pos;

  }

  void Update_ScrollRank(int cursor)
  {
    var MGR = FP_ProgressData.GetCurrent();

    List<OrganizationManagement_Ranking.Rank_Data> rank_list = OrganizationManagement_Ranking.Get_RankingList((Ranking)cursor);

    for (int i = 0; i < obj_label.Length; i++)
    {

      // Rows past the end of the ranking list are hidden.
      if (i + scroll >= rank_list.Count)
      {
        obj_label[i].SetActive(false);
        continue;
      }

      //順位名
      Ngui_Lib.setText(obj_label[i].transform.Find("rank/Label").gameObject, Rank_Name(i + scroll, rank_list));
      //団体名
      Ngui_Lib.setText(obj_label[i].transform.Find("name/Label").gameObject, MGR.orgList[rank_list[i + scroll].org_id].name[1]);
      //ポイント
      Ngui_Lib.setText(obj_label[i].transform.Find("point/Label").gameObject, rank_list[i + scroll].point.ToString());

    }


  }
  private void UpdateCursor()
  {
    // Each row holds one arrow's two texture names; while its timer runs the second is shown,
    // otherwise the first.
    string[,] tea = new string[,] { { "button_Left_on", "button_Left_off" }, { "button_Right_on", "button_Right_off" } };
    for (var i = 0; i < obj_cursor.Length; ++i)
    {
      if (cursor_time[i] > 0f)
      {
        ngui.changeTexture(obj_cursor[i], tea[i, 1]);
        cursor_time[i] -= Time.deltaTime;
      }
      else
      {
        ngui.changeTexture(obj_cursor[i], tea[i, 0]);
      }
    }
  }

  /// <summary>
  /// Compares adjacent points, so ties share a rank and the next distinct score skips ahead. Points
  /// 50, 50, 40 give 1st, 1st, 3rd: for num 2, index 1 ties and keeps rank 1, then index 2 differs,
  /// sets rank 3 and breaks.
  /// </summary>
  string Rank_Name(int num, List<OrganizationManagement_Ranking.Rank_Data> rank_list)
  {

    int rank = 1;

    if (num == 0)
    {
      return Get_Rank(1);
    }//if

    for (int i = 1; i < rank_list.Count; i++)
    {

      if (rank_list[i - 1].point == rank_list[i].point)
      {
        //同点
        if (num == i)
          break;
      }
      else
      {
        rank = i + 1;
        if (num == i)
          break;
      }
    }//for

    return Get_Rank(rank);
  }


  void Update()
  {
    // Input runs before the arrow textures update, so a press this frame lights its arrow at once.
    User_Input();
    UpdateCursor();
  }

}//class
