/*
 * Shows an online room wrestler's profile card: wrestler details, the user's name and
 * line-condition icon, and two sets of match records, alongside a 3D model drawn by the
 * WrestlerDraw_Dialog component on the same object. Awake caches the label objects and fills the
 * fixed captions from Menu_OnlineRoom_TextResources. Outside code fills the user and record values
 * through the public setters. Start picks up the shared Ngui_Lib and fills the wrestler details.
 * Update then runs a sequence: fade in, wait for Confirm or Cancel, erase the model and close the
 * parent window, fade out, and finally clear flg_Active.
 */
using UnityEngine;

public class Menu_OnlineRoom_WrestlerProfile : MonoBehaviour {

  /// <summary>
  /// Set to false only once the fade-out finishes (Seq 5), so it marks when the card has fully
  /// closed.
  /// </summary>
  public bool flg_Active = true;
  /// <summary>
  /// Set only when the card is closed with Cancel; a Confirm close leaves it false.
  /// </summary>
  public bool flg_Cancel = false;

  private Ngui_Lib ngui;
  /// <summary>
  /// Alpha applied to the whole BasePlane. It starts at 0 and Update_AlphaAnim moves it toward 1 on
  /// fade-in and toward 0 on fade-out.
  /// </summary>
  private float Plane_alpha;
  private GameObject Obj_Base_Plane;
  private GameObject Obj_WrestlerInfo_Control;
  private GameObject Obj_WrestlerInfo_ShortName;
  private GameObject Obj_WrestlerInfo_Name;
  private GameObject Obj_WrestlerInfo_SpSkill;
  private GameObject Obj_WrestlerInfo_Skill1;
  private GameObject Obj_WrestlerInfo_Skill2;
  private GameObject Obj_WrestlerInfo_Skill3;
  private GameObject Obj_WrestlerInfo_Skill4;
  private GameObject Obj_WrestlerInfo_BirthDay;
  private GameObject Obj_WrestlerInfo_BirthPlace;
  private GameObject Obj_WrestlerInfo_WeightHeight;

  private GameObject Obj_LineCondition;
  private GameObject Obj_UserName;
  private GameObject Obj_LogicBestMatchResults;
  private GameObject Obj_ManualBestMatchResults;
  private GameObject Obj_LogicNumWin;
  private GameObject Obj_LogicNumLose;
  private GameObject Obj_LogicNumDraw;
  private GameObject Obj_ManualNumWin;
  private GameObject Obj_ManualNumLose;
  private GameObject Obj_ManualNumDraw;
  


  /// <summary>
  /// Slot index passed to Update_WrestlerInfo: 0 means an empty slot, and n means
  /// Online_EditWrestler[n - 1].
  /// </summary>
  public int wrestler_no = -1;

  /// <summary>
  /// Selects the control-type texture: 0 is "L_cp" and 1 to 4 are "L_01" to "L_04". Any other value
  /// leaves the texture as it was.
  /// </summary>
  public int Ctrl_No = 0;

  private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

  /// <summary>
  /// Step of the Update state machine, from 0 (fade in) to 6 (idle).
  /// </summary>
  private int Seq;
  private float delay;

  /// <summary>
  /// Every path is looked up once here, so a renamed child in the prefab makes the Find call return
  /// null and the .gameObject access throw.
  /// </summary>
  void Awake() {
    flg_Active = true;

    Obj_Base_Plane = transform.Find("BasePlane").gameObject;
    Obj_WrestlerInfo_Control = transform.Find("BasePlane/Plane_CharacterInfo/ControlType").gameObject;
    Obj_WrestlerInfo_Name = transform.Find("BasePlane/Plane_CharacterInfo/Wrestler_Name").gameObject;
    Obj_WrestlerInfo_ShortName = transform.Find("BasePlane/Plane_CharacterInfo/Wrestler_ShortName").gameObject;
    Obj_WrestlerInfo_BirthDay = transform.Find("BasePlane/Plane_CharacterInfo/Label_BirthPlace").gameObject;
    Obj_WrestlerInfo_BirthPlace = transform.Find("BasePlane/Plane_CharacterInfo/Label_BirthDay").gameObject;
    Obj_WrestlerInfo_WeightHeight = transform.Find("BasePlane/Plane_CharacterInfo/Label_HeightWeight").gameObject;
    Obj_WrestlerInfo_SpSkill = transform.Find("BasePlane/Plane_CharacterInfo/SkillSp_Label").gameObject;
    Obj_WrestlerInfo_Skill1 = transform.Find("BasePlane/Plane_CharacterInfo/Skill1_Label").gameObject;
    Obj_WrestlerInfo_Skill2 = transform.Find("BasePlane/Plane_CharacterInfo/Skill2_Label").gameObject;
    Obj_WrestlerInfo_Skill3 = transform.Find("BasePlane/Plane_CharacterInfo/Skill3_Label").gameObject;
    Obj_WrestlerInfo_Skill4 = transform.Find("BasePlane/Plane_CharacterInfo/Skill4_Label").gameObject;

    Obj_LineCondition = transform.Find("BasePlane/Plane_UserInfo/LineCondition/Icon").gameObject;
    Obj_UserName = transform.Find("BasePlane/Plane_UserInfo/UserName/Label").gameObject;
    Obj_LogicBestMatchResults = transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Logic/Num").gameObject;
    Obj_ManualBestMatchResults = transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Manual/Num").gameObject;
    Obj_LogicNumWin = transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/NumWin").gameObject;
    Obj_LogicNumLose = transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/NumLose").gameObject;
    Obj_LogicNumDraw = transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/NumDraw").gameObject;
    Obj_ManualNumWin = transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/NumWin").gameObject;
    Obj_ManualNumLose = transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/NumLose").gameObject;
    Obj_ManualNumDraw = transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/NumDraw").gameObject;

    // テキストリソース
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ProwrestlingRecord));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Logic").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Logic));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Logic/Colon").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Colon));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Logic/Label").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.BestMatchResults));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Logic/Percent").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Percent));
    
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Manual").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Manual));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Manual/Colon").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Colon));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Manual/Label").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.BestMatchResults));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Prowrestling/Manual/Percent").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Percent));

    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CementRecord));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Logic));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/Colon").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Colon));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/Win").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Win));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/Lose").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Lose));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Logic/Draw").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Draw));
    
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Manual));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/Colon").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Colon));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/Win").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Win));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/Lose").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Lose));
    Set_Label(transform.Find("BasePlane/Plane_RecordInfo/Cement/Manual/Draw").gameObject, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Draw));

    // Update_WrestlerInfo, DeleteElement and Update_WrestlerModel all reach the model only through
    // this component.
    script_WrestlerDraw_Dialog = this.gameObject.GetComponent<WrestlerDraw_Dialog>();
  }

  /// <summary>
  /// The object must carry a UILabel, or GetComponent returns null and the assignment throws.
  /// </summary>
  public void Set_Label(GameObject obj, string text){
    UILabel uilabel;
    uilabel = obj.GetComponent<UILabel>();
    uilabel.text = text;
  }

  /// <summary>
  /// Erases model slot 0, the only slot this card uses in its Set calls, before closing the window
  /// that holds the card.
  /// </summary>
  public void DeleteElement() {
    script_WrestlerDraw_Dialog.Erase(0);
    script_WrestlerDraw_Dialog.Close_ParentWindow();
  }

  /// <summary>
  /// condition must be 0 to 5; a value outside that range throws IndexOutOfRangeException on the
  /// array lookup.
  /// </summary>
  public void SetLineCondition(int condition){
    string[] icon = new string[]{
      "line_00",
      "line_01",
      "line_02",
      "line_03",
      "line_04",
      "line_05",
    };

    Obj_LineCondition.GetComponent<UISprite>().spriteName = icon[condition];
  }


  public void SetUserName(string username){
    Set_Label(Obj_UserName, username);
  }
  public void SetLogicBestMatchResults(int num){
    Set_Label(Obj_LogicBestMatchResults, num.ToString());
  }
  public void SetManualBestMatchResults(int num){
    Set_Label(Obj_ManualBestMatchResults, num.ToString());
  }
  public void SetLogicNumWin(int num){
    Set_Label(Obj_LogicNumWin, num.ToString());
  }
  public void SetLogicNumLose(int num){
    Set_Label(Obj_LogicNumLose, num.ToString());
  }
  public void SetLogicNumDraw(int num){
    Set_Label(Obj_LogicNumDraw, num.ToString());
  }
  public void SetManualNumWin(int num){
    Set_Label(Obj_ManualNumWin, num.ToString());
  }
  public void SetManualNumLose(int num){
    Set_Label(Obj_ManualNumLose, num.ToString());
  }
  public void SetManualNumDraw(int num){
    Set_Label(Obj_ManualNumDraw, num.ToString());
  }




  /// <summary>
  /// Copies the body and birth data and resolves the country name. organizationID comes from the
  /// save data's group list only when groupID is positive; otherwise it is 0.
  /// </summary>
  public WRS_PROF dbWrsGetProfile(WrestlerParam p) {
    WRS_PROF w = new WRS_PROF();
    w.country = CountryDataManager.inst.GetCountryName(p.country);
    w.height = p.height;
    w.weight = p.weight;
    w.year = p.birthYear;
    w.month = p.birthMonth;
    w.day = p.birthDay;
    w.groupID = p.groupID;
    if (p.groupID > 0) {
      SaveData save = SaveData.GetInst();
      w.organizationID = save.groupList[p.groupID].organizationID;
    }
    else {
      w.organizationID = 0;
    }

    return w;
  }

  /// <summary>
  /// Clears every detail label first, so that fields left unset for a slot (for example skills 3
  /// and 4 when only two special moves exist) show nothing.
  /// </summary>
  private void Update_WrestlerInfo(int index) {
    Set_Label(Obj_WrestlerInfo_Name, string.Empty);
    Set_Label(Obj_WrestlerInfo_ShortName, string.Empty);
    Set_Label(Obj_WrestlerInfo_BirthDay, string.Empty);
    Set_Label(Obj_WrestlerInfo_BirthPlace, string.Empty);
    Set_Label(Obj_WrestlerInfo_WeightHeight, string.Empty);
    Set_Label(Obj_WrestlerInfo_SpSkill, string.Empty);
    Set_Label(Obj_WrestlerInfo_Skill1, string.Empty);
    Set_Label(Obj_WrestlerInfo_Skill2, string.Empty);
    Set_Label(Obj_WrestlerInfo_Skill3, string.Empty);
    Set_Label(Obj_WrestlerInfo_Skill4, string.Empty);

    // An empty slot hides the control icon and shows the model in its standing state instead of a
    // wrestler.
    if (index == 0) {
      Obj_WrestlerInfo_Control.SetActive(false);
      //キャラ立ち状態
      script_WrestlerDraw_Dialog.Draw(false);
      return;
    }
    // The slot index is 1-based and the wrestler list is 0-based. For example, index 3 reads
    // Online_EditWrestler[2] and draws WrestlerID 2.
    int player_index = index - 1;
    
    WrestlerParam wrestlerParam = Online_WrestlerData.Online_EditWrestler[player_index].wrestlerParam;

    WRS_PROF wrestlerProf = dbWrsGetProfile(wrestlerParam);

    string nickName = wrestlerParam.nickName;
    string wrestlerName = DataBase.GetWrestlerFullName(wrestlerParam);

    // ngui is assigned in Start before this method is first called, so this branch depends on that
    // order.
    if (Ctrl_No == 0) {
      ngui.changeTexture(Obj_WrestlerInfo_Control, "L_cp");
    }
    else if (Ctrl_No == 1) {
      ngui.changeTexture(Obj_WrestlerInfo_Control, "L_01");
    }
    else if (Ctrl_No == 2) {
      ngui.changeTexture(Obj_WrestlerInfo_Control, "L_02");
    }
    else if (Ctrl_No == 3) {
      ngui.changeTexture(Obj_WrestlerInfo_Control, "L_03");
    }
    else if (Ctrl_No == 4) {
      ngui.changeTexture(Obj_WrestlerInfo_Control, "L_04");
    }

    Set_Label(Obj_WrestlerInfo_Name, wrestlerName);

    Set_Label(Obj_WrestlerInfo_ShortName,nickName);
    // Japanese shows year/month/day, e.g. 1970/1/2; other languages show month/day/year, e.g.
    // 1/2/1970. The numbers are not zero-padded.
    if ((int)SaveData.inst.optionSettings.language == (int)Language.JP) {
      Set_Label(Obj_WrestlerInfo_BirthDay, wrestlerProf.year + "/"
                                         + wrestlerProf.month + "/"
                                         + wrestlerProf.day);
    }
    else {
      Set_Label(Obj_WrestlerInfo_BirthDay, wrestlerProf.month + "/"
                                         + wrestlerProf.day + "/"
                                         + wrestlerProf.year);
    }
    Set_Label(Obj_WrestlerInfo_BirthPlace, wrestlerProf.country);
    string HeightWeight = GlobalParam.BodySize(wrestlerProf.height, wrestlerProf.weight);

    Set_Label(Obj_WrestlerInfo_WeightHeight, HeightWeight);

    Set_Label(Obj_WrestlerInfo_SpSkill, DataBase.GetCriticalMoveName(wrestlerParam));

    // Scans all 91 skill slots in order and skips empty ones. Only SpecialMove slots are counted;
    // the first four go to Skill1 to Skill4, and any further ones raise skill_num without being
    // shown.
    int skill_num = 0;
    SkillInfo skill_info = new SkillInfo();
    for (int i = 0; i < 91; i++) {
      SkillID skill;
      skill = wrestlerParam.skillSlot[i];
      if ((int)wrestlerParam.skillAttr[i] == (int)SkillSlotAttr.None) {
        continue;
      }
      skill_info = SkillInfoManager.inst.GetSkillInfo(skill);
      // The skill name is picked by the current language setting, which is used as an index into
      // skillName.
      if (wrestlerParam.skillAttr[i] == SkillSlotAttr.SpecialMove) {
        switch (skill_num) {
          case 0:
            Set_Label(Obj_WrestlerInfo_Skill1, skill_info.skillName[(int)SaveData.inst.optionSettings.language]);
            break;
          case 1:
            Set_Label(Obj_WrestlerInfo_Skill2, skill_info.skillName[(int)SaveData.inst.optionSettings.language]);
            break;
          case 2:
            Set_Label(Obj_WrestlerInfo_Skill3, skill_info.skillName[(int)SaveData.inst.optionSettings.language]);
            break;
          case 3:
            Set_Label(Obj_WrestlerInfo_Skill4, skill_info.skillName[(int)SaveData.inst.optionSettings.language]);
            break;
        }

        skill_num++;
      }
      else {
      }
    }
    
    // The model is shown and switched to online mode before Set places the wrestler at the DIALOG3
    // position facing right.
    script_WrestlerDraw_Dialog.Draw(true);
    
    script_WrestlerDraw_Dialog.Set_OnlineMode(true);

    script_WrestlerDraw_Dialog.Set(0, (WrestlerID)player_index, WrestlerDraw_Dialog.POS_TYPE.DIALOG3, 0, PlDirEnum.Right);
  }

  /// <summary>
  /// With a non-negative wrestler_no, places that wrestler's model directly in slot 0 without
  /// touching the labels; a negative number only runs the garbage collection.
  /// </summary>
  private void Update_WrestlerModel() {
    System.GC.Collect();
    if (wrestler_no >= 0) {

      script_WrestlerDraw_Dialog.Set_OnlineMode(true);

      //レスラー情報の設定
      script_WrestlerDraw_Dialog.Set(0, (WrestlerID)wrestler_no, WrestlerDraw_Dialog.POS_TYPE.DIALOG3, 0, PlDirEnum.Right);

    }

  }

  void Start () {
    ngui = Menu_ResourceManager.Get_Ngui();

    // At this point wrestler_no must already be set by outside code; the default of -1 is neither
    // the empty-slot value 0 nor a valid 1-based slot.
    Update_WrestlerInfo(wrestler_no);


    // Applies the first fade-in step immediately, so the plane is not drawn at full alpha for a
    // frame before Update starts.
    Update_AlphaAnim(false);
  }


  /// <summary>
  /// false fades in and true fades out. Returns true on the frame the target alpha is reached,
  /// after clamping it to exactly 1 or 0.
  /// </summary>
  private bool Update_AlphaAnim(bool flg) {
    bool end_flg = false;

    if (flg == false) {
      // Adds ten times the frame time. At 60 fps each frame adds about 0.167, so the alpha passes
      // 1 after about seven frames, roughly 0.1 s.
      Plane_alpha += Time.deltaTime * 10.0f;
      if (Plane_alpha > 1.0f) {
        end_flg = true;
        Plane_alpha = 1.0f;
      }
    }
    else {
      // Multiplies by 0.8 per frame, so the speed depends on frame rate. From 1, it takes 18
      // frames to fall below 0.02 (0.8^18 ≈ 0.018).
      Plane_alpha *= 0.8f;
      if (Plane_alpha < 0.02f) {
        end_flg = true;
        Plane_alpha = 0.0f;
      }
    }

    Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
    return end_flg;
  }

  /// <summary>
  /// Confirm is checked first, so if both buttons go down on the same frame the close counts as a
  /// Confirm and flg_Cancel stays false.
  /// </summary>
  private bool UserInput() {
    bool end_flg = false;
    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
      end_flg = true;
      return true;
    }
    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
      flg_Cancel = true;
      end_flg = true;
      return true;
    }
    return end_flg;
  }


  /// <summary>
  /// Sequence: 0 fade in, 1 wait one frame, 2 wait for input, 3 hold 0.5 s, then erase the model
  /// and close the window, 4 fade out, 5 mark inactive, 6 idle.
  /// </summary>
  private void Update() {
    switch (Seq) {
      case 0:
        //最初のアルファ値調整
        if (Update_AlphaAnim(false)) {
          Seq++;
        }
        break;
      case 1:
        // Spends one frame between the end of the fade-in and input polling.
        Seq++;
        break;
      case 2:
        //ここで入力待ち処理
        if (UserInput() == true) {
          delay = 0.0f;
          Seq++;
        }
        break;
      case 3:
        // The 0.5 s hold lets the button sound play before the model is erased. delay is reset to
        // 0 when entering this step.
        delay += Time.deltaTime;
        //ここで削除処理
        if(delay > 0.5f){
          DeleteElement();
          Seq++;
        }
        break;
      case 4:
        //最後のアルファ値調整
        if (Update_AlphaAnim(true)) {
          Seq++;
        }
        break;
      // Runs once, then stays in step 6 with nothing to do.
      case 5:
        flg_Active = false;
        System.GC.Collect();
        Seq++;
        break;
      case 6:
        break;
    }
	}
}
