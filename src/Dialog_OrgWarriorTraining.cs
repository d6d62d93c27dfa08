/*
 * Runs a menu where the player picks a foreign country and a training length of 1 to 12 months for
 * one wrestler, then pays a fixed cost reduced by the best sponsor training bonus. Awake builds
 * the country list and computes the cost. SetWrestlerInfo supplies the wrestler panel, which the
 * confirmation and the fade-out rely on. Update drives three states: menu input with pull-down
 * lists, a yes/no confirmation, then a fade-out. Pull-down results and the confirmation answer are
 * polled each frame, and flg_Active turns false once the fade ends, with flg_Cancel true when the
 * menu was left by cancelling.
 */
using UnityEngine;

public class Dialog_OrgWarriorTraining : MonoBehaviour {
  /// <summary>
  /// Base training cost before the sponsor discount; Awake subtracts one percent of it for each
  /// point of the best training bonus.
  /// </summary>
  public static readonly long TRAINING_MP = 100000;


  /// <summary>
  /// Points at the most recently awakened instance.
  /// </summary>
  public static Dialog_OrgWarriorTraining inst;
  public bool flg_Active;
  public bool flg_Cancel;
  /// <summary>
  /// Buttons 0 and 1 are pull-down items with "title" and "item" children (country, then period);
  /// from index 2 on they are plain buttons labelled directly, where index 3 opens the confirmation
  /// and any other index cancels.
  /// </summary>
  public GameObject[] obj_button;      
  private GameObject obj_Base_Plane;
  private GameObject obj_Dialog;
  private GameObject obj_info;
  private GameObject prefab_Dialog_SelectList;
  private int Active_Cursor;

  /// <summary>
  /// Index of the button under the mouse, or -1 when the pointer hits nothing; stops the cursor
  /// sound from replaying every frame while hovering.
  /// </summary>
  private int Mouse_Cursor;
  /// <summary>
  /// Index into both countryList and countryName.
  /// </summary>
  private int select_area;
  /// <summary>
  /// Zero-based; the stored training length in months is this plus one.
  /// </summary>
  private int select_period;
  private WrestlerID wrestler_id;

  private float Plane_alpha;
  private enum Seq
  {
    Menu,
    DialogSelect,
    FadeOut
  }
  private Seq seq;
  private Ngui_Lib ngui;
  private Dialog_OrgWrestlerInfo wrestler_info;
  private FP_Country[] countryList;
  private string[] countryName;

  /// <summary>
  /// True from the moment a bottom button is confirmed until the confirmation answers no; gives the
  /// active bottom button its pressed texture.
  /// </summary>
  private bool _select;
  /// <summary>
  /// Training cost after the sponsor discount, computed once in Awake.
  /// </summary>
  private long _mp;

	void Awake() {
    inst = this;
    FP_ProgressData pd = FP_ProgressData.GetCurrent();
    Language lang = SaveData.GetLanguage();
    flg_Active = true;
    ngui = Menu_ResourceManager.Get_Ngui();
    obj_Base_Plane = transform.Find("BasePlane").gameObject;

    //海外のリストを作る
    countryList = new FP_Country[3];
    countryName = new string[3];
    var player_country = pd.Get_playerOrganization().country;
    int n_list = 0;
    // Fills the three slots with countries 0 to 3 minus the player's own, keeping their order;
    // e.g. player country 1 gives 0, 2, 3.
    for (int i = 0; i < 4; i++)
    {
      if( i == (int)player_country )
      {
        continue;
      }
      countryList[n_list] = (FP_Country)i;
      countryName[n_list] = FP_StringData.GetCountryString((FP_Country)i);
      n_list++;
    }

    // Labels come from a per-language table indexed by button position; item buttons label their
    // "title" child, the rest label themselves.
    for (int i = 0; i < obj_button.Length; i++)
    {
      GameObject obj;
      if (i < 2)
      {
        obj = obj_button[i].transform.Find("title").gameObject;
      }
      else
      {
        obj = obj_button[i];
      }
      SetLabel(obj, FP_StringData.MainMenu_WarriorTrainingMenu[(int)lang, i]);
    }

    // Keeps only the largest training bonus among registered sponsors; sponsors without data are
    // skipped and bonuses do not add up.
    int mpOffset = 0;
    for (int i = 0; i < pd.regist_sponsor.Length; i++)
    {
      var sd = FP_SponsorDataTable.GetSponsorData(pd.regist_sponsor[i].SponsorID);
      if (sd == null)
      {
        continue;
      }
      var bd = FP_SponsorBonusDataTable.GetSponsorBonusData(sd.BonusID);
      if (bd.Type != FP_SponsorBonusData.eType.training)
      {
        continue;
      }
      if (bd.Value > mpOffset)
      {
        mpOffset = bd.Value;
      }
    }
    // Dividing first in long arithmetic: with a best bonus of 15, 100000 - 1000 * 15 = 85000.
    _mp = TRAINING_MP - ((TRAINING_MP / 100) * mpOffset);
    var messageText = transform.Find("BasePlane/MessageWindow/text").gameObject;
    var mpStr = FP_StringData.GetMoneyString(_mp, true);
    Ngui_Lib.setText(
      messageText,
      Event_Text.Get_MenuText(ORG_MENU.WARRIOR_TRAINING_MESSAGE, mpStr));
    prefab_Dialog_SelectList = Resources.Load<GameObject>("Interface/Prefab/Dialog_SelectList");
    _select = false;
    seq = Seq.Menu;
	}

  /// <summary>
  /// Creates the wrestler panel as a child at a fixed left offset and keeps the id used in the
  /// confirmation text and when training is applied; Update_AlphaAnim and the fade-out call into
  /// this panel, so this must run before the fade.
  /// </summary>
  public void SetWrestlerInfo(WrestlerID wrestler_id)
  {
    obj_info = Instantiate(Resources.Load<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgWrestlerInfo"));
    obj_info.transform.parent = gameObject.transform;
    obj_info.transform.localScale = Vector3.one;
    obj_info.transform.localPosition = new Vector3(-278, 0, 0);     

    wrestler_info = obj_info.GetComponent<Dialog_OrgWrestlerInfo>();
    wrestler_info.InitView(wrestler_id, WrestlerDraw_Dialog.POS_TYPE.DIALOG_ORG_LEFT, 0);
    wrestler_info.Update_WrestlerInfo(wrestler_id, false);
    this.wrestler_id = wrestler_id;     
  }

  /// <summary>
  /// With flg false the plane fades in linearly, reaching 1 after about a tenth of a second; with
  /// flg true alpha shrinks by 20% per frame, so from 1 it falls below 0.02 on the 18th frame and
  /// snaps to 0. Returns true on the frame the end value is reached, and passes the same direction
  /// to the wrestler panel.
  /// </summary>
  bool Update_AlphaAnim(bool flg)
  {
    bool ret = false;
    if( !flg )
    {
      Plane_alpha += Time.deltaTime * 10f;
      if (Plane_alpha > 1f)
      {
        ret = true;
        Plane_alpha = 1f;
      }
    }
    else
    {
      Plane_alpha *= 0.8f;
      if (Plane_alpha < 0.02f)
      {
        ret = true;
        Plane_alpha = 0f;
      }
    }

    Ngui_Lib.change_color_alpha(obj_Base_Plane, Plane_alpha);     
    wrestler_info.Update_AlphaAnim(flg);

    return ret;
  }

  private void SetLabel(GameObject obj, string text)
  {
    UILabel label = obj.transform.Find("label").GetComponent<UILabel>();
    label.text = text;
  }


  /// <summary>
  /// Handles one action per frame, in the order confirm, cancel, then the four directions.
  /// </summary>
  void Keybord_Input()
  {
    if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
      Input_Confirm();
    }
    else if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
      seq = Seq.FadeOut;
      flg_Cancel = true;
    }
    else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
    {
      // Left and right only act on the bottom buttons and wrap between the last two; with four
      // buttons, left from 2 goes to 3 and right from 3 goes to 2.
      if( Active_Cursor < 2)
      {
        return;
      }
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
      Active_Cursor--;
      if (Active_Cursor < (obj_button.Length - 2))
      {
        Active_Cursor = obj_button.Length - 1;
      }
    }
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
    {
      if (Active_Cursor < 2)
      {
        return;
      }
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
      Active_Cursor++;
      if (Active_Cursor > obj_button.Length - 1)
      {
        Active_Cursor = obj_button.Length - 2;
      }
    }
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
    {
      // Up and down wrap over 0 to Length-2, so the last button is reached only by left/right or
      // the mouse; with four buttons, up from 0 goes to 2 and down from 2 goes to 0.
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
      Active_Cursor--;
      if (Active_Cursor < 0)
      {
        Active_Cursor = obj_button.Length - 2;
      }
    }
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
      Active_Cursor++;
      if (Active_Cursor > obj_button.Length - 2)
      {
        Active_Cursor = 0;
      }
    }

  }

  /// <summary>
  /// Returns true only when a click was handled, which makes User_Input skip the keyboard that
  /// frame; hovering moves the cursor but still returns false.
  /// </summary>
  private bool Mouse_Input()
  {
    if(Input.GetMouseButtonDown(1))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
      seq = Seq.FadeOut;
      flg_Cancel = true;
      return true;
    }
    if( !Menu_MouseInput.Check_HitObject())
    {
      Mouse_Cursor = -1;
      return false;
    }
    for (int i = 0; i < obj_button.Length; i++)
    {
      if (obj_button[i] == Menu_MouseInput.GetHiTObject())
      {
        if(Input.GetMouseButtonDown(0))
        {
          Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
          if( Active_Cursor != i)
          {
            Active_Cursor = i;
            UpdateButton();
          }
          Input_Confirm();
          return true;
        }

        // Hovering the already active button only records it, so the cursor sound plays just when
        // the hover moves to another button.
        if (Active_Cursor == i)
        {
          Mouse_Cursor = Active_Cursor;
          continue;
        }
        if( Mouse_Cursor == i)
        {
          continue;
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        Mouse_Cursor = i;
        Active_Cursor = Mouse_Cursor;
        break;
      }
    }
    return false;
  }

  /// <summary>
  /// An index below 2 opens that item's pull-down, 3 opens the yes/no confirmation, and any other
  /// index leaves the menu as a cancel.
  /// </summary>
  private void Input_Confirm()
  {
    if( Active_Cursor < 2 )
    {
      Set_PullDown();
    }
    else if( Active_Cursor == 3)
    {
      var lang = SaveData.inst.optionSettings.language;
      Instantiate(FP_MainMenu.inst.prefab_ConfirmDialog);
      var wrestlerName = DataBase.GetWrestlerParam(wrestler_id).name1;
      var mp = FP_StringData.GetMoneyString(_mp, true);
      // The period is shown one-based, matching the value later stored.
      var str = string.Format(FP_StringData.MainMenu_WarriorTrainingConfirm[(int)lang], wrestlerName, mp, select_period+1);
      Dialog_Select.inst.Set_Label(str);
      Dialog_Select.inst.Set_ButtonLabel(StringData.Yes[(int)lang], StringData.No[(int)lang]);
      // Raises every widget of the new confirmation by 20 depth so it draws above this dialog.
      foreach(var p in Dialog_Select.inst.transform.GetComponentsInChildren<UIWidget>())
      {
        ngui.Change_WidgetDepth(p.gameObject, p.depth + 20);
      }
      seq = Seq.DialogSelect;
      flg_Cancel = false;
      _select = true;
    }
    else
    {
      seq = Seq.FadeOut;
      flg_Cancel = true;
      _select = true;

    }
  }

  /// <summary>
  /// Repaints each frame from Active_Cursor and _select: item buttons switch between active and off
  /// textures, and the active bottom button shows the pressed texture while a confirmation is
  /// pending.
  /// </summary>
  private void UpdateButton()
  {
    for (int i = 0; i < obj_button.Length; i++)
    {
      if( i < 2)
      {
        if( i == Active_Cursor)
        {
          Update_ItemButton(obj_button[i],true);
        }
        else
        {
          Update_ItemButton(obj_button[i], false);
        }
      }
      else
      {
        if (i == Active_Cursor)
        {
          if(_select)
          {
            ngui.changeTexture(obj_button[i], "dialog_button_04");
          }
          else
          {
            ngui.changeTexture(obj_button[i], "dialog_button_02");
          }
        }
        else
        {
          ngui.changeTexture(obj_button[i], "dialog_button_01");
        }
      }
    }
  }

  private void Update_ItemButton(GameObject obj, bool flg)
  {
    if (flg)
    {
      ngui.changeTexture(obj.transform.Find("title").gameObject, "button_012_active");
      ngui.changeTexture(obj.transform.Find("item").gameObject, "button_012_rect_active");
    }
    else
    {
      ngui.changeTexture(obj.transform.Find("title").gameObject, "button_012_off");
      ngui.changeTexture(obj.transform.Find("item").gameObject, "button_012_rect_off");
    }
  }

  private void Set_ItemButtonLabel(int area, int month)
  {
    SetLabel(obj_button[0].transform.Find("item").gameObject, countryName[area]);
    string monthStr = FP_StringData.GetString_MonthNum(month + 1);
    SetLabel(obj_button[1].transform.Find("item").gameObject, monthStr);
  }

  /// <summary>
  /// Remembers the cursor so the scrolling help text is refreshed only when input moved it; the
  /// entry is 18 plus the cursor, the same base Start uses for cursor 0.
  /// </summary>
  private void User_Input()
  {
    int iBuff = Active_Cursor;
    if (!Mouse_Input())
    {
      Keybord_Input();
    }

    if (Active_Cursor != iBuff)
    {
      const int MENU_POS = 18;
      int num = MENU_POS + Active_Cursor;
      FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, num, "");
    }

  }

  private Dialog_List edit_Dialog_List;
  /// <summary>
  /// Opens a list 310 units right of the active item button at a fixed height, preselecting the
  /// current choice; all buttons are registered with Menu_MouseInput while it is open, and Update
  /// unregisters them once it closes.
  /// </summary>
  private void Set_PullDown()
  {
    obj_Dialog = Instantiate(prefab_Dialog_SelectList);
    edit_Dialog_List = obj_Dialog.GetComponent<Dialog_List>();
    Vector3 pos = obj_button[Active_Cursor].transform.localPosition;
    edit_Dialog_List.Change_Size(180);
    pos.x += 310;
    foreach(var p in obj_button)
    {
      Menu_MouseInput.AddReturnButton(p);
    }
    if (Active_Cursor == 0)
    {
      pos.y = -20f;

      edit_Dialog_List.Set_List(countryName, select_area);
      edit_Dialog_List.Set_Position(pos);
    }
    else
    {
      // Month choices 1 to 12, whose zero-based index becomes select_period.
      var monthList = new string[12];
      for(int i = 0; i < 12; i++)
      {
        monthList[i] = FP_StringData.GetString_MonthNum(i + 1);
      }
      pos.y = 140f;
      edit_Dialog_List.Set_List(monthList, select_period);
      edit_Dialog_List.Set_Position(pos);
    }
  }

  /// <summary>
  /// Starts fully opaque with the first country and a one-month period shown.
  /// </summary>
  void Start()
  {
    Plane_alpha = 1f;
    select_area = 0;
    select_period = 0;
    Set_ItemButtonLabel(select_area, select_period);
    const int MENU_POS = 18;
    FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, MENU_POS, "");
  }

  // Update is called once per frame
  void Update () 
  {
    switch(seq)
    {
      case Seq.Menu:
        // While a pull-down exists, menu input waits until it closes; Active_Cursor cannot change
        // meanwhile, so it still tells which choice the result belongs to.
        if (edit_Dialog_List != null)
        {
          if (edit_Dialog_List.flg_Active) { break; }
          if (Active_Cursor == 0)
          {
            select_area = edit_Dialog_List.result_num;
          }
          else
          {
            select_period = edit_Dialog_List.result_num;
          }
          Set_ItemButtonLabel(select_area, select_period);
          foreach (var p in obj_button)
          {
            Menu_MouseInput.RemoveReturnButton(p);
          }
          edit_Dialog_List = null;
          Destroy(obj_Dialog);
        }
        User_Input();
        UpdateButton();
        break;
      case Seq.DialogSelect:
        // Polls the shared confirmation until it closes.
        if( !Dialog_Select.inst.flg_Active)
        {
          var result = Dialog_Select.inst.GetResult();
          if (result)
          {
            FP_ProgressData pd = FP_ProgressData.GetCurrent();
            // Books the cost as a negative entry in the current month and adds it to the cost
            // list, then puts the wrestler in training for select_period+1 months in the chosen
            // country.
            pd.AddMpEvent(23, -_mp, pd.date.month, false, false);
            if (FP_MainMenu.inst != null)
            {
              FP_MainMenu.inst.UpdateExpensesMainMenu();
            }
            pd.costList[5] += (int)_mp;
            var data = pd.GetFPWrestlerData(wrestler_id);
            data.state = FP_WrestlerState.Training;
            data.period = select_period + 1;
            data.comebackCnt_Month = select_period + 1;
            data.trainig_country = countryList[select_area];
            seq = Seq.FadeOut;
          }
          else
          {
            // A no answer returns to the menu and drops the pressed look of the button.
            seq = Seq.Menu;
            _select = false;
          }
        }
        break;
      case Seq.FadeOut:
        // Alpha is exactly 1 only on the first fade frame, because each later frame multiplies it
        // by 0.8, so the wrestler panel is removed once.
        if( Plane_alpha == 1f)
        {
          wrestler_info.DeleteElement();
        }
        // Clearing flg_Active marks the dialog finished; this code does not destroy the object.
        if( Update_AlphaAnim(true) )
        {
          flg_Active = false;
        }
        break;
    }

	}
}
