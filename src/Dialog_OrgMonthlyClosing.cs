/*
 * Builds the monthly balance dialog. Awake localizes every fixed label and shows the month that
 * just ended as the period. Start writes the income and expense rows from this object's cost
 * fields and from the progress data's cost list. Update then waits for a confirm button or a left
 * click. Labels come from two-row string tables, with Japanese in the first row and English in the
 * second, picked by casting the saved language setting to an index. Confirming stores the
 * organization's current mp as lastMonthMP, so the next closing compares against this moment, and
 * clears flg_Active.
 */
using UnityEngine;

public class Dialog_OrgMonthlyClosing : MonoBehaviour {

  /// <summary>
  /// Set true in Awake and cleared on confirm or when the fade runs out; the dialog counts as open
  /// while it is true.
  /// </summary>
  public  bool flg_Active;

  public GameObject obj_Title;
  public GameObject obj_Date;
  public GameObject obj_Result;
  /// <summary>
  /// Awake indexes income_label_list by this array's positions and Set_MonthlyClosing writes
  /// indices 0 to 3, so it must hold exactly four rows.
  /// </summary>
  public GameObject[] obj_Income_Label;
  /// <summary>
  /// Must hold exactly thirteen rows: indices 0 to 11 are the itemized costs and 12 is their total,
  /// matching the columns of expenses_label_list.
  /// </summary>
  public GameObject[] obj_Expenses_Label;

  GameObject  obj_Base;

  float alpha;
  bool flg_alpha;


  int totalIncome;
  int matchSales;
  int goodsSales;
  int cost_Venue;
  int cost_Publicity;
  int cost_BasicEquipment;
  int cost_WrestlerSalary;
  int cost_Equipment;
  int cost_Broadcast;

  static string[,] income_label_list = new string[2, 4] {
    {
      "興行収入",
      "グッズ収入",
      "雑収入",
      "合計"
    },
    {
      "Ticket Sales",
      "Merch Sales",
      "Misc. Income",
      "Total",
    }
  };
 /// <summary>
 /// Column order must match the row order written in Set_MonthlyClosing; the last column labels the
 /// total row.
 /// </summary>
 string[,] expenses_label_list = new string[2, 13] { 
    {
      "会場費用",
      "宣伝費用",
      "基本設備維持費",	
      "レスラーサラリー",	
      "設備費",
      "放送契約費",
      "参戦依頼",	
      "スカウト", 
      "入団交渉", 
      "グッズ開発費",
      "武者修行渡航費", 
      "諸経費",	
      "合計",
    },{
      "Venue Costs",
      "Promotion Costs",
      "Gym Upkeep",
      "Wrestler Salaries",
      "Gym Costs",
      "Broadcast Fees",
      "Invite",
      "Scout",
      "Offer Contract",
      "Merch Development Costs",
      "Training Expedition Costs",
      "Overhead",
      "Total",
    }
 
  };
  void Awake()
  {

    FP_ProgressData MGR = FP_ProgressData.GetCurrent();
	  flg_Active	= true;
    // Setting parent keeps world scale, so the next line resets local scale to one under the
    // dialog camera.
    gameObject.transform.parent	= GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
	  gameObject.transform.localScale	= Vector3.one;
    obj_Base = transform.Find("BasePlane").gameObject;

    Ngui_Lib.setText(obj_Title, (SaveData.inst.optionSettings.language == Language.EN) ? "Monthly Balance" : "月次収支");
    string[] date_LabelList = new string[2] { "{0}年目 {1}分", "Year {0} for {1}" };

    int month = MGR.date.month;
    int year = MGR.date.year;
    // Steps back to the month that just closed, wrapping the year: a current date of year 3, month
    // 1 gives month 12 of year 2.
    month--;
    if (month == 0) { 
      month = 12;
      year--;
    }

    string mname =  FP_StringData.GetString_Month(month);
    string date = string.Format(date_LabelList[(int)SaveData.inst.optionSettings.language], year, mname);
    Ngui_Lib.setText(obj_Date, date);
    
    // Income rows are drawn white and expense rows red before their titles are set.
    foreach ( var label_obj in obj_Income_Label) { 
      Ngui_Lib.Change_FontColor(label_obj, Color.white, 1f);
    }
    foreach (var label_obj in obj_Expenses_Label)
    {
      Ngui_Lib.Change_FontColor(label_obj, Color.red, 1f);
    }
    for (int i = 0; i < obj_Income_Label.Length; i++)
    { 
      Ngui_Lib.setText( obj_Income_Label[i].transform.Find("title").gameObject 
        , income_label_list[(int)SaveData.inst.optionSettings.language,i]);
    }
    for (int i = 0; i < obj_Expenses_Label.Length; i++)
    {
      string label = string.Empty;
      // Every expense row except the total gets the "┗" prefix, marking it as an item under the
      // total.
      if (i != obj_Expenses_Label.Length - 1)
      {
        label = "┗" + expenses_label_list[(int)SaveData.inst.optionSettings.language, i];
      }
      else { 
        label =  expenses_label_list[(int)SaveData.inst.optionSettings.language, i];
      }
      Ngui_Lib.setText(obj_Expenses_Label[i].transform.Find("title").gameObject
        , label);
    }
    // These section headers are not in the label tables, so each is chosen by an EN check instead
    // of the language index.
    GameObject obj = transform.Find("BasePlane/Income/BasePlane/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Incomes" : "収入");

    obj = transform.Find("BasePlane/Expenses/BasePlane/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Expenses" : "支出");

    obj = transform.Find("BasePlane/Expenses/EventCost/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Event Costs" : "興行運営費");

    obj = transform.Find("BasePlane/Expenses/ManagementCost/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Management Costs" : "団体運営費");

    obj = transform.Find("BasePlane/Expenses/TransportationCost/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Transportation Costs" : "交渉費");

    obj = transform.Find("BasePlane/Expenses/Other/title").gameObject;
    Ngui_Lib.setText(obj, (SaveData.inst.optionSettings.language == Language.EN) ? "Other" : "その他");


  }
  void Start(){
  
    // Start runs after Awake, so the titles are already localized when the values are written.
    alpha = 255;
    Set_Income();
    Set_Expenses();
    Set_MonthlyClosing();


  }

  void Set_Income()
  {

  }
  /// <summary>
  /// Under a cross promotion, scales a match's sales by the result: 70% on a player win, 30% on a
  /// CPU win, 50% on a draw, rounded to the nearest int. For example, sales of 1000 with a CPU win
  /// give 300. Any other result, or no cross promotion, keeps the full amount.
  /// </summary>
  int Get_MatchMoney(MatchBookingData bd)
  {

    FP_ProgressData MGR = FP_ProgressData.GetCurrent();
    if (!MGR.IsCrossPromotion())
    {

      return bd.GetMatchSales();

    }
    else
    {

      FP_CrossPromotionResult result = bd.GetCrossPromotionResult();
      float money = bd.GetMatchSales();
      switch (result)
      {
        case FP_CrossPromotionResult.PlayerWin: money *= 0.7f; break;
        case FP_CrossPromotionResult.CPUWin: money *= 0.3f; break;
        case FP_CrossPromotionResult.Draw: money *= 0.5f; break;
      }
      return Mathf.RoundToInt(money);

    }

  }

  void Set_Expenses()
  {

  }

  void Set_MonthlyClosing()
  {
    FP_ProgressData MGR = FP_ProgressData.GetCurrent();

    int label_num = 0;

    Ngui_Lib.setText(obj_Income_Label[label_num], matchSales.ToString());
    Ngui_Lib.setText(obj_Income_Label[label_num + 1], goodsSales.ToString());
    // Misc income comes straight from the progress data rather than from a field.
    Ngui_Lib.setText(obj_Income_Label[label_num + 2], MGR.miscIncome.ToString());
    Ngui_Lib.setText(obj_Income_Label[label_num + 3], totalIncome.ToString());
    // The expense total is summed as each row is written, so it equals the sum of the twelve shown
    // values.
    int totalExpenses = 0;

    Ngui_Lib.setText(obj_Expenses_Label[label_num], cost_Venue.ToString());
    totalExpenses += cost_Venue;
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 1], cost_Publicity.ToString());
    totalExpenses += cost_Publicity;
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 2], cost_BasicEquipment.ToString());
    totalExpenses += cost_BasicEquipment;
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 3], cost_WrestlerSalary.ToString());
    totalExpenses += cost_WrestlerSalary;
    // The cost list's initial-investment entry is folded into the equipment row rather than
    // getting a row of its own.
    cost_Equipment += MGR.costList[(int)CostKind.InitialInvestment];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 4], cost_Equipment.ToString());
    totalExpenses += cost_Equipment;
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 5], cost_Broadcast.ToString());
    totalExpenses += cost_Broadcast;

    // Rows 6 to 11 read directly from the cost list, each by its CostKind.
    int cost = MGR.costList[(int)CostKind.ScheduleInvite];

    Ngui_Lib.setText(obj_Expenses_Label[label_num + 6], cost.ToString());
    totalExpenses += cost;
    cost = MGR.costList[(int)CostKind.Scout];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 7], cost.ToString());
    totalExpenses += cost;
    cost = MGR.costList[(int)CostKind.Contract];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 8], cost.ToString());
    totalExpenses += cost;
    cost = MGR.costList[(int)CostKind.Goods];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 9], cost.ToString());
    totalExpenses += cost;
    cost = MGR.costList[(int)CostKind.ShortEntry];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 10], cost.ToString());
    totalExpenses += cost;
    cost = MGR.costList[(int)CostKind.Overhead];
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 11], cost.ToString());
    totalExpenses += cost;
  
    Ngui_Lib.setText(obj_Expenses_Label[label_num + 12], totalExpenses.ToString());

    //総合
    string str = string.Empty;
    // The result reads "last → current", with each side passed through Set_MpLabelColor.
    str = Set_MpLabelColor(MGR.lastMonthMP);
    str += " → ";
    str += Set_MpLabelColor(MGR.Get_playerOrganization().mp);

    Ngui_Lib.setText(obj_Result, str);

  }

  /// <summary>
  /// Returns mp as text, wrapping only negative values in a color tag closed by "[-]". Zero and
  /// positive values stay plain; for example, -50 comes back tagged and 50 as "50".
  /// </summary>
  string Set_MpLabelColor(long mp)
  {

    if (mp < 0)
    {

      return "[FF2B00]" + mp + "[-]";

    }
    else
    {

      return mp.ToString();

    }

  }

  void Update(){


    var MGR       = FP_ProgressData.GetCurrent();
  
    // While flg_alpha is set, input is ignored and the base plane's alpha drops by Time.deltaTime
    // each frame. flg_Active is cleared once alpha goes below zero.
    if (flg_alpha) {
      if (alpha < 0)
        flg_Active = false;

      alpha -= Time.deltaTime;
      Ngui_Lib.change_color_alpha(obj_Base, alpha);
      return;
    }//if



    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) 
      || Input.GetMouseButtonDown(0))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

      // Snapshot taken before closing, so the next monthly dialog's starting value is this month's
      // ending mp.
      MGR.lastMonthMP = MGR.Get_playerOrganization().mp;

      flg_Active = false;

    }//if

  }//void

}
