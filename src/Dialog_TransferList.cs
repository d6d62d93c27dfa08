/*
 * Shows a scrolling list of destination rows for moving the wrestlers in wrestler_no, applies the
 * chosen move, then fades itself out. Awake lays out organization header rows, each followed by
 * its group rows, 40 units apart, in one of two modes: a save-data layout ending in a Retire row,
 * or an FP layout built from FP_ProgressData with wrestler-count badges. Only indices in
 * group_numlist can hold the cursor, and organization rows act as headers. Update runs Seq as a
 * state machine: fade in, input, an optional FP confirmation, close, wait, fade out. It pauses
 * while a class warning or retire confirmation is open. Pad, wheel, scroll-bar and mouse input all
 * steer Active_Cursor and scroll_limit_num, which ChangeState and Scroll_Shift turn into visible
 * rows each frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Awake builds every row, Start places the cursor, and Update drives everything after that from
/// Seq.
/// </summary>
public class Dialog_TransferList : MonoBehaviour {

   public static int SaveID = 0;
   /// <summary>
   /// Retire warning header, indexed by (int) of the language setting; Set_WarnigMessage puts it
   /// first and adds a blank line after it.
   /// </summary>
   private static string[] Message_RetireWarning_Delete = new string[]{
      "このレスラーは以下のデータに登録されています。\nレスラーを「引退（未登録）」に移動すると\nこれらの途中セーブデータは削除され、\nベルトは空位になりますが、よろしいですか？",
      "If you retire this wrestler, the following title"
      + " belts will be vacated and associated data will also be deleted.\nProceed?"
   };

   /// <summary>
   /// Indexed [language, kind]: kind 0 follows a tournament name and kind 1 follows a league name
   /// in the retire warning.
   /// </summary>
   private static string[,] Message_DataKind = new string[,]{
      {"トーナメント\n/途中セーブデータ\n", "リーグ\n/途中セーブデータ\n"},
      {" Tournament\n/In-progress Save Data\n", " League\n/In-progress Save Data\n"}
   };
   
   //表示するボタンの最大数
   private const int MAX_LIST_BUTTON = 14;
   
   private GameObject Obj_Base_Plane;
   private GameObject Obj_Scroll;
   private GameObject Obj_Title;
   /// <summary>
   /// Parallel to Belonging_Num and groupCounts, so index i is the i-th row from the top; some
   /// slots can remain null in FP mode, and the loops in ChangeScroll, ChangeState and ScrollWheel
   /// skip them.
   /// </summary>
   private GameObject[] Obj_Button;
   /// <summary>
   /// Filled only in FP mode, by Set_Belonging_Num.
   /// </summary>
   private GameObject[] Belonging_Num; //所属人数の表示
   private ScrollBarController Obj_ScrollBar;

   /// <summary>
   /// Prefabs are loaded once in Awake from Resources and instantiated when a row or dialog is
   /// needed.
   /// </summary>
   private GameObject prefab_button_team;
   private GameObject prefab_Dialog_OK;
   private GameObject prefab_Dialog_Select;
   private GameObject prefab_Belonging_Num;
   private GameObject prefab_Dialog_AddWrestlerConfirmation;

   //編集中のレスラーの配列リストポインタ
   public List<WrestlerID> wrestler_no;
   /// <summary>
   /// True once Awake has laid out the rows; Seq 4 sets it false at the start of the closing
   /// sequence.
   /// </summary>
   public bool flg_Active;
   
   //リストボックス表示の切り替え
	public bool flg_Cancel;
	public bool flg_mouse_click;
	/// <summary>
	/// Set by Input_Confirm when some of several wrestlers were left out of a retire move because
	/// they appear in a tournament, a league or a title.
	/// </summary>
	public bool flg_message;
	
	//ボタンの作成数 = 団体の数 + Grooupの総数
   private int button_max;
   
   //カーソル
   public int Active_Cursor;
   /// <summary>
   /// Row index last hovered or carried through UpdateCursorPos; Mouse_Input sets it to -1 once its
   /// count of unhovered rows reaches button_max.
   /// </summary>
   private int mouse_pos;
	
   /// <summary>
   /// Position in group_numlist; the cursor code keeps Active_Cursor equal to
   /// group_numlist[select_num].
   /// </summary>
   private int select_num; //選択中のボタンのinex値
   /// <summary>
   /// Last scroll_limit_num that ChangeScroll applied, so the show/hide pass is skipped while the
   /// window has not moved.
   /// </summary>
   private int scroll_num; //先頭から何番目にあるボタンを表示しているか
   /// <summary>
   /// Index of the bottom visible row. At 13 rows 0 to 13 show, and from 14 on ChangeState shows
   /// rows scroll_limit_num-13 to scroll_limit_num.
   /// </summary>
   public int scroll_limit_num; 

	/// <summary>
	/// Row indices of organization headers; ChangeState uses them to draw the organization style.
	/// </summary>
	private List<int> organization_numlist;
	/// <summary>
	/// Selectable row indices in top-to-bottom order; every cursor move walks this list.
	/// </summary>
	private List<int> group_numlist;
   
   //背景α用
   private float Plane_alpha;
   
   //選手の引退移動違和感
   //選手が引退に移籍した時であるか
   private bool flg_check_tournament;
   /// <summary>
   /// Set by CheckWrestler and CheckBelt during a retire confirm, then read by Set_WarnigMessage
   /// and Cheak_Dialog_Select.
   /// </summary>
   private bool flg_check_league;
   private bool flg_check_belt;
   
   //選手の引退移動違和感
   private List<WrestlerID> test_list;
   /// <summary>
   /// Holds whichever of the OK or Select dialogs is open; Update returns early while either is
   /// active, so only one is open at a time.
   /// </summary>
   private GameObject Obj_Dialog;
   private Dialog_OK edit_Dialog_OK;
   
   /// <summary>
   /// Unscrolled local position of the list content, taken in Awake; Scroll_Shift offsets from it.
   /// </summary>
   private Vector3 base_scrollpos;
   /// <summary>
   /// Previous scroll_limit_num. UpdateCursorPos uses it, and the paging code uses it to keep the
   /// list from scrolling back up.
   /// </summary>
   private int before_scroll_limit_num;
   
   //選手の引退移動違和感
   private Dialog_Select edit_Dialog_Select;
   /// <summary>
   /// titleMatch_Data indices held by the single wrestler being retired; rebuilt on every CheckBelt
   /// call.
   /// </summary>
   private List<int> belt_num;

   /// <summary>
   /// State of the Update state machine; delay times the pause in state 5.
   /// </summary>
   private int Seq;
   private float delay;
   
   //FP専用のやつ
	private FP_ProgressData FpProgressData;
   /// <summary>
   /// FP organization indices with fewer than 6 wrestlers; they get no rows.
   /// </summary>
   private List<int> orgShortageNums = new List<int>();
   /// <summary>
   /// Sized by SaveData's organizationList.Count when the object is created, but indexed by FP
   /// organization index; holds the per-organization totals summed by Update_Belonging_Num.
   /// </summary>
   private int[] organizBelongingWrestler = new int[SaveData.GetInst().organizationList.Count];
   /// <summary>
   /// Parallel to button_nums: entry i is the FP organization index whose header row is
   /// button_nums[i]; changeSprite reads both.
   /// </summary>
   private List<int> organiz_sort_nums = new List<int>();
   private List<int> button_nums = new List<int>();
   /// <summary>
   /// Destination info per row in the save-data layout; Input_Confirm reads it at the row index
   /// Active_Cursor.
   /// </summary>
   private List<Dialog_TransferWrestler.ButtonInfo> btnInfo;
   /// <summary>
   /// FP groups in the same order as their entries in group_numlist.
   /// </summary>
   List<FP_GroupData> FpGroupData = new List<FP_GroupData>();
   /// <summary>
   /// Stay -1 until Open_SaveDataAddWrestlerDialog picks a group, and Seq 3 waits for both to be
   /// set.
   /// </summary>
   int addOrgId = -1;
   int addGroupId = -1;
   /// <summary>
   /// Indexed by organization header row; each list holds that organization's group row indices,
   /// for changeSprite.
   /// </summary>
   private List<int>[] groupCounts;

	/// <summary>
	/// Sets button_max, the row count, before any array is sized. In FP mode the count is each kept
	/// organization plus its groups after the first. Otherwise it is every group except index 0
	/// plus every organization, one of which becomes the Retire row.
	/// </summary>
	void Awake(){
	   SaveData saveData = SaveData.inst;
	   Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;
	   Obj_Scroll = this.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
	   Obj_Title = this.transform.Find("BasePlane/Title").gameObject;
	   Obj_Title.SetActive(true);
	   
	   // Only the Japanese title is replaced here; in other languages the prefab's label text
	   // stays.
	   if(saveData.optionSettings.language == Language.JP){
	      GameObject ob = this.transform.Find("BasePlane/Title/Label").gameObject;
	      string s = FP_StringData.FP_AddWrestler[(int)saveData.optionSettings.language, 0];
	      Ngui_Lib.setText(ob, s);
	   }

	   prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
	   prefab_Dialog_OK = (GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject));
	   prefab_Dialog_Select = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
	   prefab_Belonging_Num = (GameObject)Resources.Load("Interface/Prefab/Belonging_Num", typeof(GameObject));
	   prefab_Dialog_AddWrestlerConfirmation =
	      (GameObject)Resources.Load("Interface/Prefab/Dialog_AddWrestlerConfirmation", typeof(GameObject));
	   
	   //FP用追加分
	   if(Dialog_WrestlerList.modeFP){
	      FpProgressData = FP_ProgressData.GetCurrent();
	      int group_cnt = 0;
	      for(int j=0; j<FpProgressData.orgList.Count; ++j){
	      	// Organizations under 6 wrestlers are recorded now, so the row count and FP_Awake both
	      	// leave them out.
	      	if(FpProgressData.orgList[j].GetWrestlerNum() < 6){
	      		//所属選手が6人未満の団体は移籍先ボタンに出さない
	      		orgShortageNums.Add(j);
	      		continue;
	      	}
	         // -1 : 団体が持つ最初のグループ(Main roster)はグループボタンとして表示しないため。
	         int n = FpProgressData.orgList[j].group.Count > 1 ? -1 : 0;
	         group_cnt += FpProgressData.orgList[j].group.Count + n;
	      }
	      // Example: three FP organizations with 8, 4 and 10 wrestlers and 3, 2 and 3 groups give
	      // orgShortageNums {1}, group_cnt 2 + 2 = 4 and button_max 4 + 3 - 1 = 6.
	      button_max = group_cnt + FpProgressData.orgList.Count - orgShortageNums.Count;
	   }else{
		   // One row per group from index 1 on, plus one per organization.
		   button_max = saveData.groupList.Count-1 + saveData.organizationList.Count;
	   }
	   Obj_Button = new GameObject[button_max];
	   Belonging_Num = new GameObject[button_max];
	   groupCounts = new List<int>[button_max];
		organization_numlist = new List<int>();
		group_numlist = new List<int>();
	   
	   // Captured before either layout runs, so Scroll_Shift always measures from the unscrolled
	   // position.
	   base_scrollpos = Obj_Scroll.transform.localPosition;
	   if(Dialog_WrestlerList.modeFP){
	   	FP_Awake();
	   }else{
	   	_Awake();
	   }
	   
	   //スクロールバー
	   Camera cam = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
	   Obj_ScrollBar = this.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
	   // The scroll bar gets the row count and the 14 visible rows; scroll_limit_num is still 0 at
	   // this point, and Start sets it to 13.
	   Obj_ScrollBar.Init(cam, button_max, MAX_LIST_BUTTON, 0.0f);
	   Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
	}
	
	// Use this for initialization
	void Start () {
	   // Takes the first fade-in step; Seq 0 in Update continues the fade.
	   Update_AlphaAnim(false);
	   
	   select_num = 0;
	   // The cursor starts on the first selectable row, so group_numlist must not be empty when
	   // Start runs.
	   Active_Cursor = group_numlist[select_num];
	   // 13 is the bottom row of the first page, which matches ChangeState's default window of
	   // rows 0 to 13.
	   scroll_limit_num = 13;
	   
	   //選手の引退移動違和感
	   flg_check_belt = false;
	   flg_check_league = false;
	   flg_check_tournament = false;
	}
	
   #region [Awake 処理]

   //FPでない場合の物
   Vector3 _Awake(){
		SaveData saveData = SaveData.inst;
		
		// Input_Confirm reads this list at the row index Active_Cursor, so each entry is used at
		// the same position as the rows laid out below.
		btnInfo = Dialog_TransferWrestler.MakeButtonList(true);
	   
	   Obj_Base_Plane.transform.localPosition = new Vector3(305.0f,-6.0f,0.0f);
	   // The first row sits at y 256 and each row goes 40 lower; Scroll_Shift uses the same
	   // 40-unit step.
	   Vector3 temp_pos = new Vector3(0.0f, 256.0f, 0.0f);

	   int button_cnt = 0;
	   int groupID = 0;
	   //団体=レスラーの所属可能最大グループ
	   for(int j=1; j<saveData.organizationList.Count+1; ++j){
	      // The row index is j-1 plus the number of group rows placed so far, so each organization
	      // follows the previous one's groups. Example: j=1 lands at 0, its 2 groups at 1 and 2,
	      // and j=2 at 2-1+2 = 3.
	      Obj_Button[j-1+button_cnt] = (GameObject)Instantiate(prefab_button_team);
	      GameObject g = Obj_Button[j-1+button_cnt];
	      
	      Button_TeamList btn = g.GetComponent<Button_TeamList>();
	      btn.Set_Active(false,TEAM.GROUP);
	      
	      // The Retire row is tinted cyan, it is selectable, and it ends the loop.
	      if(j == saveData.organizationList.Count){
	         string[] name = {"引退(未登録)", "Retire"};
	         btn.Set_Label(name[(int)saveData.optionSettings.language]);
	         Color col = new Color(0,1,1);
	         GameObject obj_plane = g.transform.Find("BasePlane").gameObject;
	         Ngui_Lib.change_color(obj_plane,col);
	         
	         group_numlist.Add(j-1+button_cnt);
	      }else{
	         groupID = saveData.dispOrder_Organization[j];
	         btn.Set_Label(saveData.organizationList[groupID].longName);
	      }
	      
	      g.transform.parent = Obj_Scroll.transform;
	      g.transform.localPosition = temp_pos;
	      g.transform.localScale = Vector3.one;
	
	      temp_pos.y = temp_pos.y - 40.0f;
	      
	      if(j == saveData.organizationList.Count){
	         break;
	      }
	      
	      // Organization rows go only to organization_numlist and never to group_numlist, so the
	      // cursor skips them.
	      organization_numlist.Add(j-1+button_cnt);
	      
	      int group_Offset = j-1+button_cnt+1;
	      int org_number = groupID;
	      // Groups from dispOrder_Group index 1 on are matched to this organization by
	      // organizationID. groupID is reused inside the loop, so org_number keeps the
	      // organization's id.
	      for(int k=1; k<saveData.groupList.Count; ++k){
	         groupID = saveData.dispOrder_Group[k];
	         if(org_number != saveData.groupList[groupID].organizationID){
	            continue;
	         }
	         
	         Obj_Button[group_Offset] = (GameObject)Instantiate(prefab_button_team);
	         g = Obj_Button[group_Offset];
	         
	         btn = g.GetComponent<Button_TeamList>();
	         btn.Set_Active(false,TEAM.GROUP);

	         btn.Set_Label(saveData.groupList[groupID].longName);
	         btn.Set_GroupButton(300); //団体内group
	         
	         g.transform.parent = Obj_Scroll.transform;
	         g.transform.localPosition = temp_pos;
	         g.transform.localScale = Vector3.one;
	         
	         group_numlist.Add(group_Offset);
	         temp_pos.y = temp_pos.y - 40.0f;
	         
	         ++button_cnt;
	         ++group_Offset;
	      }
	   }

	   flg_Active = true;
	   
	   wrestler_no = new List<WrestlerID>();
	   
	   return(temp_pos);
	}

	/// <summary>
	/// Widens the list panel, moves the scroll bar and clones the title to show FP string 2, then
	/// builds the FP layout.
	/// </summary>
	Vector3 FP_Awake(){
	   Obj_Scroll.transform.parent.GetComponent<UIPanel>().SetRect(0,0,550,612);
	   Transform scrollTr = Obj_Base_Plane.transform.Find("ScrollBar").transform;
	   Vector3 scrollPos = scrollTr.localPosition;
	   scrollPos.x = 280;
	   scrollTr.localPosition = scrollPos;
		Transform trTitle = ((GameObject)Instantiate(Obj_Base_Plane.transform.Find("Title").gameObject)).transform;
	   trTitle.parent= Obj_Base_Plane.transform;
	   trTitle.localScale = new Vector3(1,1,1);
	   trTitle.localPosition = new Vector3(210,287,1);
	   string s = FP_StringData.FP_AddWrestler[(int)SaveData.inst.optionSettings.language, 2];
	   trTitle.GetChild(0).GetComponent<UILabel>().text = s;

	   // Fills FpGroupData in the same order the row loop below visits groups: for each kept
	   // organization, entries 1 onward resolved through order_id. The n-th FpGroupData entry then
	   // matches the n-th group_numlist entry, which Open_SaveDataAddWrestlerDialog relies on.
	   // organizationID is written here for that lookup.
	   for(int i=0; i<FpProgressData.orgList.Count; ++i){
	   	if(orgShortageNums.Contains(i)){
	   		continue;
	   	}
	   	for(int j=1; j<FpProgressData.orgList[i].group.Count; ++j){
	   		if(FpProgressData.orgList[i].group[j] != null){
	   			int orderId = FpProgressData.orgList[i].group[j].order_id;
	   			FpProgressData.orgList[i].group[orderId].organizationID = i;
	   			FpGroupData.Add(FpProgressData.orgList[i].group[orderId]);
	   		}
	   	}
	   }

	   Obj_Base_Plane.transform.localPosition = new Vector3(305.0f,-6.0f,0.0f);
	   Vector3 posTmp = new Vector3(0.0f, 256.0f, 0.0f);
	
		int btn_cnt=0;
	   int groupID = 0;
	   //団体=レスラーの所属可能最大グループ
	   for(int j=1; j<FpProgressData.orgList.Count+1; ++j){
	   	bool cont = false;
	   	for(int k=0; k<orgShortageNums.Count; ++k){
	   		if(orgShortageNums[k] == j-1){
	   			cont = true;
	   			break;
	   		}
	   	}
	   	//団体所属レスラーが6人未満の場合はスルー
	   	if(cont == true){
	   		continue;
	   	}

	      // ptr is this organization's row; its badge and its groupCounts entry are keyed by it.
	      int ptr = j-1+btn_cnt;
	      
	      int group_Offset = j-1+btn_cnt+1;
		   Obj_Button[j-1+btn_cnt] = (GameObject)Instantiate(prefab_button_team);
	   	Button_TeamList btn = Obj_Button[ptr].GetComponent<Button_TeamList>();
	      
	   	groupID = j-1;
	   	btn.Set_Label(FpProgressData.orgList[groupID].name[1]);
	      Obj_Button[j-1+btn_cnt].transform.parent = Obj_Scroll.transform;
	      Obj_Button[j-1+btn_cnt].transform.localPosition = posTmp;
	      Obj_Button[j-1+btn_cnt].transform.localScale = Vector3.one;
	
		   Transform trTmp = Obj_Button[j-1+btn_cnt].transform;
		   Set_Belonging_Num(j-1+btn_cnt, trTmp);
		   posTmp.y = posTmp.y - 40.0f;
	      
	      organization_numlist.Add(j-1+btn_cnt);
	      
		   // Records this organization for changeSprite: its index goes to organiz_sort_nums and
		   // its row to button_nums, kept parallel. Its total starts at 0.
		   int groupBuff_org = groupID;
		   organizBelongingWrestler[groupBuff_org] = 0;
		   organiz_sort_nums.Add(groupBuff_org);
		   button_nums.Add(j-1+btn_cnt);
	      //団体は表示し、団体の初期グループは表示しない。
	      int groupCnt=1;
	   	// k stays 0, so this walks groups 1 to Count-1 of the organization; group 0, the main
	   	// roster, gets no row.
	   	for(int k=0; groupCnt < FpProgressData.orgList[j-1].group.Count+k; ++groupCnt){
		   	groupID = FpProgressData.orgList[j-1].group[groupCnt-k].order_id;
		      Obj_Button[group_Offset] = (GameObject)Instantiate(prefab_button_team);
		   	btn = Obj_Button[group_Offset].GetComponent<Button_TeamList>();
		      
		      btn.Set_Label(FpProgressData.orgList[groupBuff_org].group[groupID].name[1]);
		      btn.Set_GroupButton(300);
		      
		      Obj_Button[group_Offset].transform.parent = Obj_Scroll.transform;
		      Obj_Button[group_Offset].transform.localPosition = posTmp;
		      Obj_Button[group_Offset].transform.localScale = Vector3.one;
		      
		      group_numlist.Add(group_Offset);
		
		      trTmp = Obj_Button[group_Offset].transform;
		      Set_Belonging_Num(group_Offset, trTmp, false);
		      // Writes the group's wrestler count on its badge and adds it to the organization
		      // total.
		      Update_Belonging_Num(group_Offset, groupID, groupBuff_org);
		      // Collects this organization's group rows so changeSprite can grey them together
		      // with the header.
		      if(groupCounts[ptr] == null){
		      	groupCounts[ptr] = new List<int>();
		      }
		      groupCounts[ptr].Add(group_Offset);
		      
		      posTmp.y = posTmp.y - 40.0f;
		      
		      ++btn_cnt;
		      ++group_Offset;
		      
		      if(k==1){
		      	break;
		      }
	   	}
	   	// After its groups are placed, the organization badge shows the sum that
	   	// Update_Belonging_Num added for them.
	   	Belonging_Num[ptr].transform.Find("label").GetComponent<UILabel>().text = organizBelongingWrestler[groupBuff_org].ToString();
	   }
	
	   flg_Active = true;
	   
	   wrestler_no = new List<WrestlerID>();
	   
	   return(posTmp);
	}
	#endregion

   /// <summary>
   /// false fades in by 0.1 per call and clamps at 1.0 after about ten calls. true fades out by a
   /// factor of 0.8 and snaps to 0 after 18 calls from 1.0 (0.8^18 ≈ 0.018). Returns true on the
   /// call that finishes, which Update uses to advance Seq.
   /// </summary>
   bool Update_AlphaAnim(bool flg){
      bool EndFlg = false;

      if(flg == false){
         Plane_alpha += 0.1f;
         if(Plane_alpha > 1.0f){
            EndFlg = true;
            Plane_alpha = 1.0f;
         }
      }else{
         Plane_alpha *= 0.8f;
         if(Plane_alpha < 0.02f){
            EndFlg = true;
            Plane_alpha = 0.0f;
         }
      }

      Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
      return(EndFlg);
   }
   
   //全部ループして必要ないものは非表示にしている
   void ChangeScroll(int top, int bottom){
      // Runs only when scroll_limit_num has changed since the last pass. scroll_num starts at 0
      // and Start sets the limit to 13, so the first Update does a full pass. Rows with top <= i <
      // bottom are shown and all others are hidden.
      if(scroll_num == scroll_limit_num){
         return ;
      }
      
      for(int i=0; i<button_max; ++i){
         if(Obj_Button[i] == null){
            continue;
         }
         if(top <= i && bottom > i){
            Obj_Button[i].SetActive(true);
         }else{
            Obj_Button[i].SetActive(false);
         }
      }
      
      scroll_num = scroll_limit_num;
   }
   
   /// <summary>
   /// Turns scroll_limit_num into the 14-row window and redraws the highlight every frame. Example:
   /// scroll_limit_num 20 gives top 7 and bottom 21, showing rows 7 to 20.
   /// </summary>
   void ChangeState(){
      int top=0;
      int bottom=MAX_LIST_BUTTON;
      
      if(scroll_limit_num >= MAX_LIST_BUTTON){
         top = scroll_limit_num - 13;
         bottom = scroll_limit_num + 1;
      }
      
      ChangeScroll(top, bottom);
      
      // bottom can pass the array end when there are fewer than 14 rows, so it is clamped before
      // indexing.
      bottom = (bottom < Obj_Button.Length)? bottom : Obj_Button.Length;
      
      for(int i=top; i<bottom; ++i){
         if(Obj_Button[i] == null){
            continue;
         }
         
         Button_TeamList btn = Obj_Button[i].GetComponent<Button_TeamList>();
         btn.CursorActive(CURSOR.NONE, 0);
         // The cursor row is highlighted as a group, and in the organization style too when it is
         // a header; every other visible row is reset the same two ways.
         if(i == Active_Cursor){
            btn.Set_Active(true,TEAM.GROUP);
            
            foreach(int p in organization_numlist){
               if(Active_Cursor == p){
                  btn.Set_Active(true,TEAM.ORGANIZATION);
                  break;
               }
	         }
         }else{
            btn.Set_Active(false,TEAM.GROUP);
            foreach(int p in organization_numlist){
               if(i == p){
                  btn.Set_Active(false,TEAM.ORGANIZATION);
                  break;
               }
	         }
         }
      }
   }

   //移動対象の選手を除くと、同じ階級の登録選手がいなくなるか
   private bool AllWrestlerCheck(){
      // Returns true when moving wrestler_no to Retire would leave no other active wrestler in a
      // moved wrestler's class. Only preset ids below 10000 count, and each must be selectable,
      // pass the DLC check and be outside group 0. Juniors are checked against Juniors, and every
      // other class against Heavy. Example: two Juniors move and are the only counted Juniors, so
      // tmp ends empty and the move is blocked.
      List<WrestlerID> tmp = new List<WrestlerID>();
      
      foreach (WrestlerID wid in wrestler_no){
         WrestlerParam param = DataBase.GetWrestlerParam(wid);
         tmp.Clear();
         if( param.weightClass == WeightClassEnum.Junior ){
            foreach (WrestlerID id in SaveData.GetInst().wrestlerDispOrder){
               param = DataBase.GetWrestlerParam(id);
               if( param.weightClass != WeightClassEnum.Junior ){
                  continue;
               }
               
               if( (int)id < 10000 ){
                  if( PresetWrestlerDataMan.inst.isSelectableWrestler(id) == false ){
                     continue;
                  }
                  if ( !DataBase.CheckValidation_DLCPresetWrestler(id) )
                  {
                     continue;
                  }
               }
               //Retireはいらない
               if( SaveData.inst.GetWrestlerGroupID(id) == 0 ){
                  continue;
               }
               if( (int)id >= 10000 ){
                  continue;
               }
               tmp.Add(id);
            }
            // All moving wrestlers are removed, not just this one, because they leave together.
            foreach(WrestlerID wid2 in wrestler_no){
               tmp.Remove(wid2);
            }
            
            if(tmp.Count == 0){
               return(true);
            }
         }else{
            foreach (WrestlerID id in SaveData.GetInst().wrestlerDispOrder){
               param = DataBase.GetWrestlerParam(id);
               if( param.weightClass != WeightClassEnum.Heavy ){
                  continue;
               }
               if( (int)id < 10000 ){
                  if( PresetWrestlerDataMan.inst.isSelectableWrestler(id) == false ){
                     continue;
                  }
                  if ( !DataBase.CheckValidation_DLCPresetWrestler(id) )
                  {
                     continue;
                  }
               }
               //Retireはいらない
               if( SaveData.inst.GetWrestlerGroupID(id) == 0 ){
                  continue;
               }
               if( (int)id >= 10000 ){
                  continue;
               }
               tmp.Add(id);
            }
            
            foreach(WrestlerID wid2 in wrestler_no){
               tmp.Remove(wid2);
            }
            
            if(tmp.Count == 0){
               return(true);
            }
         }
      }

      return(false);
   }
	
   //return ボタンが押されたか否か
   bool UserInput(){
      // Returns true when the dialog should leave Seq 1: a confirm that Input_Confirm accepts, a
      // cancel (which also sets flg_Cancel), or the same through Mouse_Input. Cursor moves return
      // false. Only the first matching branch below runs in a frame.
      bool flg = false;

      if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
         if(Input_Confirm()){
            flg = true;
         }
         return(flg);
      }
      
      if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
         flg = true;
         flg_Cancel = true;
         return(flg);
      }
      
      // With NextPage held, moves 10 entries up. From select_num 1 to 9 it stops at entry 0 on the
      // first page, and from exactly 0 it wraps to the last entry.
      if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) &&
                                         GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){
         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
         
         select_num = select_num-10;
         if(select_num<0){
            if(select_num > -10){
               select_num = 0;
               scroll_limit_num = 13;
               mouse_pos = UpdateCursorPos(mouse_pos);
               before_scroll_limit_num = scroll_limit_num;
            }else{
               select_num = group_numlist.Count - 1;
               Active_Cursor = group_numlist[select_num];
               scroll_limit_num = Active_Cursor;
               mouse_pos = UpdateCursorPos(mouse_pos);
              	before_scroll_limit_num = scroll_limit_num;
               return(false);
            }
         }
         Active_Cursor = group_numlist[select_num];
         
         //上の処理に追い付いた場合
         if(Active_Cursor <= scroll_limit_num-MAX_LIST_BUTTON){
            scroll_limit_num = Active_Cursor+13;
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
         }
         return(false);
      }else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) &&
         GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){

         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

         // Wraps to the top only when it started on the last entry (select_num reaches Count+9);
         // any other overshoot clamps to the last entry. Example: with 20 entries, 12 becomes 22
         // and clamps to 19, while 19 becomes 29 and wraps to 0.
         select_num = select_num+10;
         if(select_num >= group_numlist.Count+10-1){
            select_num = 0;
            Active_Cursor = group_numlist[select_num];
            scroll_limit_num = 13;
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return false;
         }else if(select_num > group_numlist.Count-1 && select_num < group_numlist.Count+10-1){
            select_num = group_numlist.Count-1;
            
         }
         Active_Cursor = group_numlist[select_num];
         // The cursor row becomes the bottom row unless the window already reaches further down,
         // so paging down never scrolls back up.
         scroll_limit_num = Active_Cursor;
         if(before_scroll_limit_num > scroll_limit_num){
            scroll_limit_num = before_scroll_limit_num;
            return(false);
         }
         mouse_pos = UpdateCursorPos(mouse_pos);
         before_scroll_limit_num = scroll_limit_num;
         return(false);
      }else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){

         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

         // From the first entry, wraps to the last and scrolls to the bottom row, unless all rows
         // fit on one page.
         select_num--;
         if(select_num<0){
            select_num = group_numlist.Count-1;
            Active_Cursor = group_numlist[select_num];
            if(button_max < MAX_LIST_BUTTON){
               return(flg);
            }
            
            scroll_limit_num = button_max-1;
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return(flg);
         }
         Active_Cursor = group_numlist[select_num];
         
         //上の処理に追い付いた場合
         if(Active_Cursor <= scroll_limit_num-MAX_LIST_BUTTON){
            scroll_limit_num = Active_Cursor+MAX_LIST_BUTTON-1;
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
         }
         return(flg);
      }else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){

         Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                   Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

         // Past the last entry, wraps to entry 0 and returns to the first page.
         select_num++;
         if(select_num == group_numlist.Count){
            select_num = 0;
            scroll_limit_num = 13;
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
         }
         Active_Cursor = group_numlist[select_num];
         //ボタン数が最大表示数より多い時
         if(Active_Cursor >= MAX_LIST_BUTTON){
            scroll_limit_num = Active_Cursor;
            if(before_scroll_limit_num > scroll_limit_num){
               scroll_limit_num = before_scroll_limit_num;
               return(flg);
            }
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return(flg);
         }else if(Active_Cursor > button_max-1){
            Active_Cursor = 0;
         }
         return(flg);
      }

      // With no key or pad input this frame, the mouse is handled.
      if(Mouse_Input()){
         flg = true;
      }
      return(flg);
   }

   /// <summary>
   /// Applies the move for the row under Active_Cursor and returns true when the dialog may close.
   /// In FP mode it only returns true, and Seq 2 and 3 do the adding. A false result means a dialog
   /// opened instead: the class warning, or the retire confirmation for a single wrestler, whose
   /// Yes is carried out by Cheak_Dialog_Select.
   /// </summary>
   bool Input_Confirm(){
      SaveData saveData = SaveData.inst;

      if(Dialog_WrestlerList.modeFP){
         return true;
      }
      Dialog_TransferWrestler.ButtonInfo bInfo = btnInfo[Active_Cursor];
      
      // Retire path: the class check comes first, then the save and title checks, then the move.
      if(bInfo.btnKind == Dialog_TransferWrestler.BtnKind.Retired){
         if(AllWrestlerCheck()){
            WakeUp_Dialog_OK();
            return(false);
         }
         
         //選手の引退移動違和感
         test_list = new List<WrestlerID>();
         // Wrestlers already in group 0 skip the save and title checks.
         foreach(WrestlerID wid in wrestler_no){
            int groupID = saveData.GetWrestlerGroupID(wid);
            if(groupID == 0){
               continue;
            }
            
            CheckWrestler(wid);
            CheckBelt(wid);
         }
         
         if(flg_check_belt || flg_check_league || flg_check_tournament){
            // A single wrestler in a tournament, league or title needs confirmation; the backup
            // slots holding it are cleared now, before the answer.
            if(wrestler_no.Count == 1){
               for(int k=0; k<8; ++k){
                  for(int j=0; j<8; ++j){
                     if(GlobalParam.backup_WrestlerData[k][j].wrestlerID != wrestler_no[0]){
                        continue;
                     }
                     GlobalParam.flg_backup_WrestlerData[k] = false;
                     break;
                  }
               }
               
               WakeUp_Dialog_Select();
               return(false);
            }else{
               // With several wrestlers, those in test_list are dropped from the move and the rest
               // are retired; flg_message reports the drop.
               for(int k=0; k<test_list.Count; ++k){
                  wrestler_no.Remove(test_list[k]);
               }
               flg_message = true;
            }
         }

         //選手の引退移動違和感
         foreach(WrestlerID wid in wrestler_no){
            // Each backup slot k whose 8 entries include the wrestler has its flag cleared, and
            // the scan moves on to the next slot.
            for(int k=0; k<8; ++k){
               for(int j=0; j<8; ++j){
                  if(GlobalParam.backup_WrestlerData[k][j].wrestlerID != wid){
                     continue;
                  }
                  GlobalParam.flg_backup_WrestlerData[k] = false;
                  break;
               }
            }
            
            // Edited wrestlers (id 10000 and up) keep their group in WrestlerParam, while presets
            // are set through SaveData; group 0 is the retired group.
            if((int)wid >= 10000){
               WrestlerParam param = DataBase.GetWrestlerParam(wid);
               param.groupID = 0;
            }else{
               saveData.SetPresetWrestlerGroupID(wid, 0);
            }
         }
      }else if(bInfo.btnKind == Dialog_TransferWrestler.BtnKind.Group){
         foreach(WrestlerID wid in wrestler_no){
            if((int)wid < 10000){
               saveData.SetPresetWrestlerGroupID(wid,bInfo.id);
            }else{
               WrestlerParam param = DataBase.GetWrestlerParam(wid);
               param.groupID = bInfo.id;
            }
         }
      }
      
      return(true);
   }
   
   //表示領域を変更
   void Scroll_Shift(){
      // Moves the list content up 40 units, one row, for each row the bottom row is past 13.
      // Example: scroll_limit_num 20 shifts by 7 rows, 280 units, so row 7 sits where row 0
      // started.
      int mode=0;
      Vector3 temp_vec3 = base_scrollpos;
      mode = scroll_limit_num - 13;
      if(mode <= 0){
         mode = 0;
      }

      temp_vec3.y = temp_vec3.y + (40.0f*mode);
      Obj_Scroll.transform.localPosition = temp_vec3;
   }
   
   /// <summary>
   /// Keeps the cursor the same distance from the bottom row when the window moves, unless
   /// Menu_MouseInput.flg_keep_cursor is set. It must run before before_scroll_limit_num is
   /// updated, and every caller does that. Example: old limit 13, cursor 10 and new limit 20 give
   /// 20 - (13 - 10) = 17.
   /// </summary>
   int UpdateCursorPos(int cursor){
      if(Menu_MouseInput.flg_keep_cursor){
         return cursor;
      }
      cursor = before_scroll_limit_num-cursor;
      return scroll_limit_num-cursor;
   }
   
   /// <summary>
   /// Acts only on lists longer than 14 rows and only while the pointer is over a row. A changed
   /// limit is clamped to 13 to button_max-1. If the cursor row scrolled above the window, the
   /// cursor moves to the next selectable row after it.
   /// </summary>
   void ScrollWheel(){
      bool flg;
      
      if(button_max <= MAX_LIST_BUTTON){
         return ;
      }
      
      flg = false;
      for(int i=0; i<Obj_Button.Length; ++i){
         if(Obj_Button[i] == null){
            continue;
         }
         
         Button_TeamList btn = Obj_Button[i].GetComponent<Button_TeamList>();
         if(btn.InputMouse()){
            flg = true;
            break;
         }
      }
      
      if(flg == false){
         return ;
      }
      
      scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
      if(before_scroll_limit_num != scroll_limit_num){
         if(scroll_limit_num < 13){
            scroll_limit_num = 13;
         }
         if(scroll_limit_num > button_max-1){
            scroll_limit_num = button_max-1;
         }
         
         before_scroll_limit_num = scroll_limit_num;
         
         Active_Cursor = group_numlist[select_num];
         if(Active_Cursor < scroll_limit_num-13){
            flg = false;
            while(true){
               ++Active_Cursor;
               foreach(int num in group_numlist){
                  if(Active_Cursor == num){
                     flg = true;
                     break;
                  }
               }
               
               if(flg == true){
                  break;
               }
            }
         }
      }
   }
   
   /// <summary>
   /// Returns true on a right click (cancel) or on a left click that Input_Confirm accepts. Only
   /// rows in group_numlist can be hovered or clicked to move the cursor, so organization headers
   /// do not react.
   /// </summary>
   bool Mouse_Input(){
      int cnt=0;
      bool ret;

      if(Obj_ScrollBar.IsDragging()){
         // スクロールバーのドラッグ中はドラッグ時間外の入力は無効化
         return false;
      }

      if(Input.GetMouseButtonDown(1)){
         flg_Cancel = true;
         return true;
      }
      
      ret = false;
      ScrollWheel();
      
      for(int i=0; i<group_numlist.Count; ++i){
         Button_TeamList btn = Obj_Button[group_numlist[i]].GetComponent<Button_TeamList>();
         if(btn.InputMouse()){
            if(Input.GetMouseButtonDown(0)){
               Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
                                         Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
               // ChangeState runs at once so the clicked row is highlighted before the confirm is
               // processed.
               if(Active_Cursor != group_numlist[i]){
                  mouse_pos = group_numlist[i];
                  Active_Cursor = mouse_pos;
                  ChangeState();
               }
               if(Input_Confirm()){
                  ret = true;
               }
               break;
            }else{
               // The cursor moves only when the hovered row differs from mouse_pos, so the cursor
               // sound plays once on entering a row, not every frame.
               if(group_numlist[i] != mouse_pos){
                  if(Active_Cursor == group_numlist[i]){
                     mouse_pos = Active_Cursor;
                     select_num = i;
                  }else{
                     Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                         Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                     mouse_pos = group_numlist[i];
                     Active_Cursor = mouse_pos;
                     select_num = i;
                  }
               }
            }
         }else{
            cnt++;
            if(cnt >= button_max){
               mouse_pos = -1;
            }
         }
      }

      // A left press on the scroll bar starts a drag. DragScrollBar follows it each frame, and the
      // check at the top blocks other mouse input meanwhile.
      if(Obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject())){
         if(Input.GetMouseButton(0)){
            Obj_ScrollBar.StartDrag();
         }
         return(ret);
      }
      
      return(ret);
   }
   
   /// <summary>
   /// During a drag, the bar position sets scroll_limit_num and before_scroll_limit_num directly;
   /// releasing the button ends the drag.
   /// </summary>
   void DragScrollBar(){
      if(Obj_ScrollBar.IsDragging() == false){
         return ;
      }
      
      if(Input.GetMouseButton(0)){
         scroll_limit_num = Obj_ScrollBar.Drag(false);

         before_scroll_limit_num = scroll_limit_num;
      }else{
         Obj_ScrollBar.EndDrag();
      }
   }

   /// <summary>
   /// Finds the cursor row's position in group_numlist. That position indexes FpGroupData, whose
   /// organizationID (set in FP_Awake) gives addOrgId. The dialog then lists name1 of every
   /// wrestler being added.
   /// </summary>
   void Open_SaveDataAddWrestlerDialog(){
   	if(Dialog_AddWrestlerConfirmation.inst == null){
   		Instantiate(prefab_Dialog_AddWrestlerConfirmation);
   	}
   	Dialog_AddWrestlerConfirmation.inst.ResetItem();
   	for(int i=0; i<group_numlist.Count; ++i){
   		if(Active_Cursor == group_numlist[i]){
   			addGroupId = i;
   			break;
   		}
   	}

   	addOrgId = FpGroupData[addGroupId].organizationID;
   	string orgName = FpProgressData.orgList[addOrgId].name[1];
   	string groupName = FpGroupData[addGroupId].name[1];
   	Dialog_AddWrestlerConfirmation.inst.SetSentence(orgName, groupName);
   	for(int i=0; i<wrestler_no.Count; ++i){
   		WrestlerParam param = DataBase.GetWrestlerParam(wrestler_no[i]);
   		Dialog_AddWrestlerConfirmation.inst.SetItem(param.name1);
   	}
   }
   
   void Close_SaveDataAddWrestlerDialog(){
   	if(Dialog_AddWrestlerConfirmation.inst != null){
   		Destroy(Dialog_AddWrestlerConfirmation.inst.gameObject);
   	}
   }
   
	/// <summary>
	/// Opened when AllWrestlerCheck blocks a retire; WarnigActive keeps Update paused until it
	/// closes.
	/// </summary>
	void WakeUp_Dialog_OK(){
	   Obj_Dialog = (GameObject)Instantiate(prefab_Dialog_OK);
	   Obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
	   Obj_Dialog.transform.localScale = Vector3.one;
	   edit_Dialog_OK = Obj_Dialog.GetComponent<Dialog_OK>();
	   
	   string[] str = {
	   	"各階級にレスラーが最低１人は\n" +
	      "存在している必要があるため、\n現在このレスラーは移籍出来ません。",
	      "Cannot transfer current wrestler.\nEach class must have at least 1 wrestler."};
	   edit_Dialog_OK.Set_Label(str[(int)SaveData.inst.optionSettings.language]);
	}
	
	/// <summary>
	/// Returns true while the OK dialog is open, which stops Update; once it closes, its object is
	/// destroyed.
	/// </summary>
	bool WarnigActive(){
	   
	   if(edit_Dialog_OK == null){
	      return(false);
	   }
	   
	   if(edit_Dialog_OK.flg_Active){
	      return(true);
	   }
	   
	   Destroy(Obj_Dialog);
	   return(false);
	}
	
	
   //選手の引退移動違和感
   void WakeUp_Dialog_Select(){
      // Opened only for a single wrestler; Set_WarnigMessage supplies the text naming the affected
      // saves and belts.
      int lang = (int)SaveData.GetLanguage();
   	Obj_Dialog = (GameObject)Instantiate(prefab_Dialog_Select);
   	Obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
   	Obj_Dialog.transform.localScale = Vector3.one;
   	edit_Dialog_Select = Obj_Dialog.GetComponent<Dialog_Select>();
   	edit_Dialog_Select.Set_SpriteScale(520); 
   	edit_Dialog_Select.Set_LabelScale(480);
   	edit_Dialog_Select.Set_FontSize(16);
   	edit_Dialog_Select.Set_Label(Set_WarnigMessage());
   	edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
   }
   
   //選手の引退移動違和感
   bool Cheak_Dialog_Select(){
   	// Returns true only while the dialog is open. No leaves the wrestler in place and Seq at 1.
   	// Yes retires wrestler_no[0], deletes the flagged tournament or league in-progress data,
   	// returns the belts in belt_num, and sets Seq to 4. Once handled it returns false, so Update
   	// goes on in the same frame.
   	if(edit_Dialog_Select == null){
   		return(false);
   	}
   	
   	if(edit_Dialog_Select.flg_Active){
   		return(true);
   	}
   	
   	//いいえ
   	if(edit_Dialog_Select.GetResult() == false){
   		Destroy(Obj_Dialog);
   		edit_Dialog_Select = null;
   		return(false);
   	}
   	
   	if((int)wrestler_no[0] < 10000){
   	   SaveData.inst.SetPresetWrestlerGroupID(wrestler_no[0],0);
   	}else{
   	   WrestlerParam param = DataBase.GetWrestlerParam(wrestler_no[0]);
   	   param.groupID = 0;
   	}
   	
   	if(flg_check_tournament){
   		GlobalParam.DeleteProgressData_Tournament();
   		Menu_TeamEdit_Manager.inst.isProgressDataDeleted = true;
   	}
   	
   	if(flg_check_league){
   		LeagueController.DeleteProgressData_League();
   		Menu_TeamEdit_Manager.inst.isProgressDataDeleted = true;
   	}
   	
   	if(flg_check_belt){
   		foreach(int num in belt_num){
   			SaveData.inst.titleMatch_Data[num].ReturnBelt();
   		}
   	}
   	
      delay=0.0f;
      Seq = 4;
   	Destroy(Obj_Dialog);
   	edit_Dialog_Select = null;
   	return(false);
   }
   
   //選手の引退移動違和感
   void CheckWrestler(WrestlerID wid){
      // Flags nothing if no progress data loads. A non-empty name from either check marks that
      // save type, and with several wrestlers the wrestler also goes to test_list so Input_Confirm
      // drops it.
      bool ret=GlobalParam.Load_progress_data();
      if(ret == false){
         return ;
      }
      
      if(wrestler_no.Count == 1){
         if(GlobalParam.Tournament_CheckWrestler(wid) != string.Empty){
            flg_check_tournament = true;
         }
         
         if(LeagueController.League_CheckWrestler(wid) != string.Empty){
            flg_check_league = true;
         }
         
         return ;
      }
      
      if(GlobalParam.Tournament_CheckWrestler(wid) != string.Empty){
         flg_check_tournament = true;
         test_list.Add(wid);
      }
   
      if(LeagueController.League_CheckWrestler(wid) != string.Empty){
         flg_check_league = true;
         test_list.Add(wid);
      }
   }
   
   //選手の引退移動違和感
   void CheckBelt(WrestlerID wres_no){
      // Each title whose holders include the wrestler sets flg_check_belt. A single wrestler
      // records the title index to return later; with several wrestlers the wrestler goes to
      // test_list and the scan moves to the next title.
      belt_num = new List<int>();
      for(int i=0; i < SaveData.GetInst().titleMatch_Data.Count; ++i){
         foreach(WrestlerID wid in SaveData.GetInst().titleMatch_Data[i].wrestlerID){
            if(wid == WrestlerID.Invalid){
               continue;
            }
            
            if(wid == wres_no){
               flg_check_belt = true;
               
               if(wrestler_no.Count > 1){
                  test_list.Add(wres_no);
                  break;
               }else{
                  belt_num.Add(i);
               }
            }
         }
      }
   }
   
   //選手の引退移動違和感
   string Set_WarnigMessage(){
      // Lists at most 3 items after the header: the tournament, the league, then belts in what is
      // left. Example: a tournament save and 4 belts leave max at 2, so only the first 2 belts are
      // named.
      string ret = string.Empty;
      
      ret = Message_RetireWarning_Delete[(int)SaveData.inst.optionSettings.language] + "\n\n"; 

      int max = 3;
      
      if(flg_check_tournament){
      	ret = ret + GlobalParam.Tournament_CheckWrestler(wrestler_no[0]) +
             Message_DataKind[(int)SaveData.inst.optionSettings.language,0];
         --max;
      }
      
      if(flg_check_league){
      	ret = ret + LeagueController.League_CheckWrestler(wrestler_no[0]) +
             Message_DataKind[(int)SaveData.inst.optionSettings.language,1];
         --max;
      }
      
      if(flg_check_belt){
         for(int i=0; i<max; ++i){
            if(i == belt_num.Count){
               break;
            }
            ret = ret + DataBase.GetString_ChampionBelt(belt_num[i]) + "\n";
         }
      }
      
      return(ret);
   }
   /// <summary>
   /// The badge is parented to the row: organization badges sit at x 210 with width 100, and group
   /// badges at x 220 with width 80.
   /// </summary>
   void Set_Belonging_Num(int num, Transform parent, bool organization=true){
   	Belonging_Num[num] = (GameObject)Instantiate(prefab_Belonging_Num);
   	Belonging_Num[num].transform.parent = parent;
   	Belonging_Num[num].transform.localScale = new Vector3(1,1,1);
   	float posX = 0;
   	int width = 0;
   	if(organization){
   		posX = 210;
   		width = 100;
   	}else{
   		posX = 220;
   		width = 80;
   	}
   	Belonging_Num[num].transform.localPosition = new Vector3(posX,0,0);
   	Belonging_Num[num].GetComponent<UISprite>().GetComponent<UIWidget>().width = width;
   }
   
   /// <summary>
   /// Shows a group's wrestler count and adds it to the organization total that FP_Awake later
   /// prints on the organization badge.
   /// </summary>
   void Update_Belonging_Num(int content, int group, int organization_sort_no){
   	int groupBuff_org = organization_sort_no;
   	int threeWrestlers = FpProgressData.orgList[groupBuff_org].group[group].wrestler.Count;

		Belonging_Num[content].transform.Find("label").GetComponent<UILabel>().text = threeWrestlers.ToString();
      organizBelongingWrestler[groupBuff_org] += threeWrestlers;
   }
   
   /// <summary>
   /// For each organization recorded in FP_Awake, checks whether adding wrestler_no would push its
   /// total past 60. If it would, the header and its group rows are dimmed to half brightness and
   /// their colliders disabled. Example: 58 members plus 3 moving is 61, which is over 60.
   /// </summary>
   public void changeSprite(){
		for(int i=0; i<button_nums.Count; ++i){
			int index = button_nums[i];
			int org_index = organiz_sort_nums[i];

			string organiz_enable;
			string group_enable;
			string group_disable;
			// not_enough is true when the total is over 60; it picks the sprite names as well as
			// the dimming.
			bool not_enough = (wrestler_no.Count + organizBelongingWrestler[org_index]) > 60;
			if(not_enough){
				organiz_enable = "button_012_rect_active";
				group_enable = "tournament_Nameplate";
				group_disable = "button_012_rect_active";
			}else{
				organiz_enable = "button_012_rect_off";
				group_enable = "tournament_Nameplate";
				group_disable = "tournament_Nameplate";
			}

			Transform bgOrganiz = Belonging_Num[index].transform.parent.Find("BasePlane");
			Transform numOrganiz = Belonging_Num[index].transform;

			bgOrganiz.GetComponent<UISprite>().spriteName = organiz_enable;
			numOrganiz.GetComponent<UISprite>().spriteName = organiz_enable;
			if(not_enough){
				bgOrganiz.GetComponent<BoxCollider>().enabled = false;
				bgOrganiz.GetComponent<UISprite>().color =
					new Color(0.5f, 0.5f, 0.5f, 1);
				bgOrganiz.Find("Label").GetComponent<UILabel>().color =
					new Color(0.5f, 0.5f, 0.5f, 1);
			}
			if(groupCounts[index] == null){
				continue;
			}

			for(int j=0; j<groupCounts[index].Count; ++j){
				int ptr = groupCounts[index][j];
				Transform bgGroup = Belonging_Num[ptr].transform.parent.Find("BasePlane");
				Transform numGroup = Belonging_Num[ptr].transform;

				bgGroup.GetComponent<UISprite>().spriteName = group_enable;
				numGroup.GetComponent<UISprite>().spriteName = group_disable;
				if(not_enough){
					bgGroup.GetComponent<BoxCollider>().enabled = false;
					bgGroup.GetComponent<UISprite>().color =
						new Color(0.5f, 0.5f, 0.5f, 1);
					bgGroup.Find("Label").GetComponent<UILabel>().color =
						new Color(0.5f, 0.5f, 0.5f, 1);
				}
			}
		}

		// The recording lists are emptied here, so a later call finds nothing to change.
		button_nums.Clear();
		organiz_sort_nums.Clear();
		for(int i=0; i<groupCounts.Length; ++i){
			if(groupCounts[i] == null){
				continue;
			}
			groupCounts[i].Clear();
		}
   }
   
   /// <summary>
   /// An open warning or confirmation pauses everything. Otherwise the scroll bar, content offset,
   /// knob and highlights follow scroll_limit_num before Seq advances.
   /// </summary>
   void Update(){
      if(WarnigActive()){
         return ;
      }    
      
      if(Cheak_Dialog_Select()){//選手の引退移動違和感
         return ;
      }
      
      DragScrollBar();
      Scroll_Shift();
      Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
      ChangeState();
      switch(Seq){
         // Fades in, then moves to input.
         case 0:
            if(Update_AlphaAnim(false) == true){
               Seq++;
            }
            break;
            
         case 1:
            // Cancel always closes. A confirm closes directly outside FP mode and opens the FP
            // confirmation in FP mode.
            if(UserInput() == true){
               delay = 0;
               if(flg_Cancel){
                  Seq = 4;
               }else{
               	Seq = Dialog_WrestlerList.modeFP ? 2 : 4;
               }
            }
            break;
            
         case 2:
			 	Open_SaveDataAddWrestlerDialog();//FPの選手追加ダイアログ
			 	// dialogSelect is reset to 0 so Seq 3 waits for a fresh answer: 1 adds the
			 	// wrestlers and 2 returns to the list.
			 	Dialog_AddWrestlerConfirmation.inst.dialogSelect = 0;
            Seq = 3;
			 	break;
			 
			case 3:
			 	if( !((addOrgId < 0) || (addGroupId < 0)) ){

				 	int judge = Dialog_AddWrestlerConfirmation.inst.dialogSelect;
				 	if(judge == 1){
				 		Close_SaveDataAddWrestlerDialog();
				 		foreach (WrestlerID wrestler in wrestler_no){
							// Each wrestler joins the chosen group and gets a new FP wrestler
							// entry whose affinity_id equals its index in wrestlerList. Example:
							// with 10 entries, two added wrestlers get 10 and 11.
							FpGroupData[addGroupId].wrestler.Add(wrestler);
                     FP_WrestlerData fwrestler = FP_WrestlerData.CreateFPWrestlerData(wrestler);
                     fwrestler.affinity_id = FpProgressData.wrestlerList.Count;
                     FpProgressData.wrestlerList.Add(fwrestler);

				 		}
                  Seq = 4;
				 	}else if(judge == 2){
				 		Close_SaveDataAddWrestlerDialog();
                  Seq = 1;
				 	}
			 	}
			 	break;
	    case 4:
            // Seq 4 is the common exit: flg_Active goes false, then a 0.25 s pause with delay
            // zeroed on the way in, then the fade-out. From Seq 7 on, Update only refreshes the
            // list.
            flg_Active = false;
            Seq++;
            break;
            
        case 5:
            delay += Time.deltaTime;
            if(delay > 0.25f){
                Seq++;
            }
            break;
            
        case 6:
            if(Update_AlphaAnim(true) == true){
                Seq++;
            }
            break;
            
         default:
            break;
      }
   }
}
