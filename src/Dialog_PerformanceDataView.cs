/*
 * Shows last month's event results one promotion at a time. Awake sets the localized labels and
 * collects the IDs of non-bankrupt promotions that booked last month. Each frame, Update runs
 * mouse and then keyboard input, then Update_PerformanceData. That method rebuilds the view only
 * when Active_Cursor differs from Before_Cursor, filling the labels and replacing the child
 * Dialog_Match or Dialog_Tornament prefab. The tab buttons hand control back by writing
 * select_mode and Global_Cursor on Organization_DataView.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_PerformanceDataView : MonoBehaviour {
  public GameObject[] obj_label;	
    public bool flg_Active = false;     //	flag for active tab
    GameObject obj_Left;                //	left button
    GameObject obj_Right;

    GameObject obj_Title;
    GameObject obj_OrgName;
    GameObject obj_Window;
    GameObject obj_OrgBoard;
    GameObject obj_Attendance;
    GameObject obj_Satisfaction;
    /// <summary>
    /// Child prefab currently shown under this dialog; it is destroyed before the next one is
    /// created.
    /// </summary>
    GameObject obj_Dialog;

    /// <summary>
    /// Position in orgList_DoneMatchLastMonth, not an organization ID. Get_Cursor converts an ID
    /// into it, and Set_Cursor converts it into an org_list position.
    /// </summary>
    public int Active_Cursor;
    /// <summary>
    /// Start and Get_Cursor set this to -1 so the next Update_PerformanceData redraws even when
    /// Active_Cursor is unchanged.
    /// </summary>
    int Before_Cursor;					//	saved cursor
    int scroll;					//	scroll
    /// <summary>
    /// Two countdowns, index 0 for the left button and 1 for the right. A press or hover sets one
    /// to 0.1 seconds, and UpdateCursor shows that button's _off texture while it is positive.
    /// </summary>
    float[] wait_time;

    /// <summary>
    /// Built in Awake in booking order, skipping bankrupt promotions. Any skip shifts its indices
    /// away from matchBookingData_LastMonth, so other methods map Active_Cursor through
    /// Get_BookingIndex.
    /// </summary>
    List<int> orgList_DoneMatchLastMonth; //	list containing the IDs of organizations that held a match last month
    /// <summary>
    /// Active organization IDs; Set_Cursor looks up the selected promotion's position here for
    /// Organization_DataView.Global_Cursor.
    /// </summary>
    List<int> org_list; //	list of active organizations
	Ngui_Lib ngui;				//	ngui plugin
    Dialog_Match dialog_match;			
    Dialog_Tornament dialog_tornament;

    void Awake () {
		FP_ProgressData pd = FP_ProgressData.GetCurrent();

    // Assigning a parent keeps the world scale, so localScale is reset afterwards to undo the
    // change.
    this.gameObject.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		this.gameObject.transform.localScale = Vector3.one;

    this.flg_Active = true;
    this.wait_time = new float[2];

		ngui = Menu_ResourceManager.Get_Ngui();
    this.obj_Title = base.transform.Find ("BasePlane/Plane_Title/Label").gameObject;
    Ngui_Lib.setText(obj_Title, (SaveData.inst.optionSettings.language == Language.EN)?"Previous Event":"前月の興行結果");

    this.obj_OrgName = this.transform.Find("BasePlane/Org_Name").gameObject;

    this.obj_OrgBoard = this.transform.Find("BasePlane/Org_Name_Back").gameObject;
    // The collider lets Mouse_Input register the pointer over the name board, which is the only
    // place ScrollWheel reacts.
    Ngui_Lib.AddBoxCollider(this.obj_OrgBoard, 0);

    this.obj_Window = this.transform.Find("BasePlane/Org_Window/Label").gameObject;
    // Localized arrays here are ordered Japanese then English and indexed by the language enum's
    // integer value.
    string[] lab_Info = {
      "上下のキー操作で他団体の結果を確認できます。",
      "Press Up/Down to toggle between promotions."
    };
    Ngui_Lib.setText(obj_Window, lab_Info[(int)SaveData.inst.optionSettings.language]);

    this.obj_Attendance = this.transform.Find("BasePlane/Audience").gameObject;
    this.obj_Satisfaction = this.transform.Find("BasePlane/Satisfaction").gameObject;

		string[,] lab_status = {
			{"団体情報", "Promotion Data"},
			{"軍団情報", "Stable Data"}
		};

    this.obj_Left = this.transform.Find("BasePlane/Left").gameObject;
    Ngui_Lib.setText(this.obj_Left.transform.Find("label").gameObject, lab_status[0, (int)SaveData.inst.optionSettings.language]);
    // English labels get a shifted, wider collider on the left button; the right button gets its
    // own offset below.
    if(SaveData.inst.optionSettings.language == Language.EN){
      Ngui_Lib.ChangeWidgetColliderPosition(obj_Left, new Vector3(60f,0f,0f));
      Ngui_Lib.ChangeWidgetColliderSize(obj_Left, new Vector3(170f, 50f, 1f));
    }

    this.obj_Right = this.transform.Find("BasePlane/Right").gameObject;
    Ngui_Lib.setText(this.obj_Right.transform.Find("label").gameObject, lab_status[1, (int)SaveData.inst.optionSettings.language]);
    if(SaveData.inst.optionSettings.language == Language.EN){
      Ngui_Lib.ChangeWidgetColliderPosition(obj_Right, new Vector3(-70f,0f,0f));
      Ngui_Lib.ChangeWidgetColliderSize(obj_Right, new Vector3(170f, 50f, 1f));
    }

		org_list = pd.GetActiveOrgList(false);

    orgList_DoneMatchLastMonth = new List<int>();
    foreach (MatchBookingData data in pd.matchBookingData_LastMonth){
      FP_OrgData org = pd.orgList[data.orgID];
      if (!org.flg_bankruptcy)
      {
        this.orgList_DoneMatchLastMonth.Add(data.orgID);
      }
    }
  }

  //	update the performance data for each organization
  void Update_PerformanceData () {
		FP_ProgressData pd = FP_ProgressData.GetCurrent();

    // With no qualifying promotion, no labels or child dialog are created and the button textures
    // are left as they are.
    if(orgList_DoneMatchLastMonth.Count == 0){
      return;
    }

    // Button textures are refreshed every frame, before the change check below returns.
    UpdateCursor ();
    // Everything after this rebuilds the view, so it runs only after the cursor moves or
    // Before_Cursor is reset to -1.
    if (Before_Cursor == Active_Cursor)	return;

    // A match child is only dereferenced, while a tournament child first erases its wrestler
    // drawings through DeleteElement before the object is destroyed.
    if (obj_Dialog != null){
      //	wrestler Dialog exist -> delete it
      if (dialog_match != null){
        dialog_match = null;
      }
      if (dialog_tornament != null){
        dialog_tornament.DeleteElement ();
        dialog_tornament = null;
      }
      Destroy (obj_Dialog);
    }

    Before_Cursor = Active_Cursor;

    FP_OrgData orgData = pd.orgList[orgList_DoneMatchLastMonth[Active_Cursor]];
    Ngui_Lib.setText (obj_OrgName, orgData.name[1]);
    Ngui_Lib.setText (obj_Attendance, Get_AttendanceLabel ());
    Ngui_Lib.setText (obj_Satisfaction, Get_Card_RatingLabel());

		//	it was a regular match -> show all matches held by the promotion
    if (pd.matchBookingData_LastMonth[Get_BookingIndex ()].matchKind == FP_MatchKind.Normal) {
      Set_MatchData ();
    } else {
			//	it was a tournament -> show the tournament bracket
      Set_Tournament ();
    }
  }

  //	update the cursor and draw button states
  void UpdateCursor () {
    // Example: a press sets wait_time[0] to 0.1. After about six frames at 60 fps it reaches zero
    // or below, is clamped to 0, and the left button returns to its _on texture.
    for (int i = 0; i < wait_time.Length; i++) {
      if (wait_time[i] <= 0) {
        if (i == 0) {
          ngui.changeTexture (obj_Left, "button_Left_on");
        } else {
          ngui.changeTexture (obj_Right, "button_Right_on");
        }
        wait_time[i] = 0.0f;
      } else {
        wait_time[i] -= Time.deltaTime;
        if (i == 0) {
          ngui.changeTexture (obj_Left, "button_Left_off");
        } else {
          ngui.changeTexture (obj_Right, "button_Right_off");
        }
      }
    }
  }

  void Keybord_Input () {
    // NextPage selects tab 1 and PrevPage selects tab 0 by writing
    // Organization_DataView.select_mode. The return stops a second action in the same frame.
    if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage)){
      Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
      Organization_DataView.select_mode = 1;
      Organization_DataView.Global_Cursor = Set_Cursor();
      wait_time[1] = 0.1f;
          return;
    }

    if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage)){
      Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
      Organization_DataView.select_mode = 0;
      Organization_DataView.Global_Cursor = Set_Cursor();
      wait_time[0] = 0.1f;
          return;
    }

  }

  /// <summary>
  /// Returns true only when a tab button is clicked, which makes User_Input skip the keyboard that
  /// frame. Hovering a button refreshes its wait_time every frame, so it keeps the _off texture
  /// while the pointer stays on it.
  /// </summary>
  bool Mouse_Input (){
    if (!Menu_MouseInput.Check_HitObject ()){
      return false;
    }

    ScrollWheel (obj_OrgBoard == Menu_MouseInput.GetHiTObject ());

    if (obj_Left == Menu_MouseInput.GetHiTObject ()) {
      wait_time[0] = 0.1f;
      if (Input.GetMouseButtonDown (0)) {
        Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        Organization_DataView.select_mode = 0;
        Organization_DataView.Global_Cursor = Set_Cursor();
        return true;
      }
      return false;
    } else if (obj_Right == Menu_MouseInput.GetHiTObject ()) {
      wait_time[1] = 0.1f;
      if (Input.GetMouseButtonDown (0)) {
        Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        Organization_DataView.select_mode = 1;
        Organization_DataView.Global_Cursor = Set_Cursor();
        return true;
      }
      return false;
    }

    return false;
  }

  void ScrollWheel(bool org = false) {
    // Wheel scrolling is disabled with 13 or fewer entries.
    if (this.orgList_DoneMatchLastMonth.Count <= 13)	return;
    if (org == true) {
      // Example with 15 entries: at scroll 14, a wheel step that yields 15 is clamped back to 14,
      // matches _old, and leaves Active_Cursor unchanged.
      int _old = this.scroll;		this.scroll = Menu_MouseInput.Input_ScrollWheel (this.scroll);
      if (this.scroll < 0) {	this.scroll = 0;	}
      if (this.scroll >= this.orgList_DoneMatchLastMonth.Count) {	scroll = this.orgList_DoneMatchLastMonth.Count - 1;	}
      if (this.scroll == _old)	return;
      // The scroll position becomes the selection directly, so the next Update_PerformanceData
      // redraws that promotion.
      this.Active_Cursor = this.scroll;
    }
  }

  void User_Input () {
    if (Mouse_Input( ))	return;
    Keybord_Input ();
  }

  void Start () {
    Active_Cursor = 0;
    // The value -1 differs from cursor 0, so the call below draws the first promotion.
    Before_Cursor = -1;

    Update_PerformanceData ();
  }

  // Update is called once per frame
  void Update () {
    // Input runs first so that a cursor change made this frame is drawn in the same frame.
    User_Input ();

    Update_PerformanceData ();
  }

  /// <summary>
  /// Public entry that selects a promotion by organization ID. If the ID is not in the list,
  /// Active_Cursor keeps its value, and the view is redrawn either way.
  /// </summary>
  public void Get_Cursor (int cursor) {
    for (int i = 0; i < orgList_DoneMatchLastMonth.Count; i++) {
      if (orgList_DoneMatchLastMonth[i] == cursor) {
        Active_Cursor = i;
        break;
      }
    }
    Before_Cursor = -1;
    Update_PerformanceData();
  }

  /// <summary>
  /// Returns the selected promotion's position in org_list, or 0 when the filtered list is empty or
  /// the ID is not found there.
  /// </summary>
  int Set_Cursor () {
    int cursor = 0;
    if (orgList_DoneMatchLastMonth.Count == 0)	return (cursor);
    for (int i = 0; i < org_list.Count; i++) {
      if (org_list[i] == orgList_DoneMatchLastMonth[Active_Cursor]) {
        cursor = i;
        break;
      }
    }

    return (cursor);
  }

  //	convert Active_Cursor to its index in matchBookingData_LastMonth
  int Get_BookingIndex () {
    // Counts only non-bankrupt bookings, the same way Awake built the list. Example: bookings A, B
    // (bankrupt) and C give the list A, C; Active_Cursor 1 skips B and returns index 2. A cursor
    // past every entry is returned unchanged.
    FP_ProgressData pd = FP_ProgressData.GetCurrent();
    int index = 0;
    int n = 0;
    foreach (MatchBookingData data in pd.matchBookingData_LastMonth) {
      if (!pd.orgList[data.orgID].flg_bankruptcy) {
        if (n == Active_Cursor)	return (index);
        n++;
      }
      index++;
    }
    return (Active_Cursor);
  }

  //	get the organization attendance and capacity for the last event
  //	i.e. "Attendance/Capacity x/y"
  string Get_AttendanceLabel () {
    FP_ProgressData pd = FP_ProgressData.GetCurrent();

    var text_data = new string[] {
      "観客動員数/定員　",
      "Attendance/Capacity "
    };

    MatchBookingData data = new MatchBookingData();
    data = pd.matchBookingData_LastMonth[Get_BookingIndex ()];
    FP_VenueParam param = FP_VenueDataMan.GetVenueParam (data.venue, data.venueScale);
    var cap = param.capacity.ToString ();
    var att = data.attendance.ToString ();
    // Attendance above capacity is replaced by the AttendanceFull text. For example, 1200 against
    // a capacity of 1000 gives the prefix, that text, then /1000.
    if (data.attendance > param.capacity) {
      att = FP_StringData.AttendanceFull[(int)SaveData.inst.optionSettings.language];
    }

    string _ret = text_data[(int)SaveData.inst.optionSettings.language] + att + "/" + cap;

    return (_ret);
  }

  string Get_Card_RatingLabel () {
    FP_ProgressData pd = FP_ProgressData.GetCurrent();
    var text_list = new string[] {
      "平均観客満足度　",
      "Avg. Card Rating "
    };

    MatchBookingData data = new MatchBookingData();
    data = pd.matchBookingData_LastMonth[Get_BookingIndex ()];
    string label = data.Get_AverageEvaluation(false) + "%";

    string _ret = text_list[(int)SaveData.inst.optionSettings.language] + label;

    return (_ret);
  }

  //	create a new Dialog_Match object that renders all matches from the selected promotion and attach it to its parent
  void Set_MatchData () {
    //	create object
    var asset = Resources.Load ("Interface/OrganizationManagement/Prefab/Dialog_Match", typeof(GameObject));
    obj_Dialog = (GameObject)Instantiate (asset);
    obj_Dialog.transform.parent = this.gameObject.transform;
    obj_Dialog.transform.localScale = Vector3.one;

    //	set
    dialog_match = obj_Dialog.GetComponent<Dialog_Match> ();
    dialog_match.Set_ResultView (Get_BookingIndex ());
    dialog_match.DeleteAtlas ();
  }

  void Set_Tournament () {
    //	create object
    var asset = Resources.Load ("Interface/OrganizationManagement/Prefab/Dialog_Tornament", typeof(GameObject));
    // Same load, parent and scale steps as Set_MatchData, but with the bracket prefab. The
    // reference is kept so that DeleteElement can be called on it later.
    obj_Dialog = (GameObject)GameObject.Instantiate (asset);
    obj_Dialog.transform.parent = this.gameObject.transform;
    obj_Dialog.transform.localScale = Vector3.one;

    //	set
    dialog_tornament = obj_Dialog.GetComponent<Dialog_Tornament> ();
    dialog_tornament.Set_ResultView (Get_BookingIndex ());
    dialog_tornament.DeleteAtlas ();
  }

  /// <summary>
  /// Public call that erases the tournament child's wrestler drawings and drops the reference. It
  /// does nothing when no tournament child exists.
  /// </summary>
  public void Delete_Wrestler () {
    if (dialog_tornament == null)	return;
    dialog_tornament.DeleteElement ();
    dialog_tornament = null;
  }
}
