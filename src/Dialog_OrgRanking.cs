/*
 * Shows six ranking categories as a grid of windows, two rows of three, and lets the player pick
 * one by pad or mouse. Start builds the ranking data and fills each window. Confirming spawns the
 * detailed list prefab, hands it the cursor and waits until that list destroys itself, then
 * resumes selection. Each frame the mouse is checked first, and keyboard input runs only when the
 * mouse handled nothing.
 */
using UnityEngine;

public class Dialog_OrgRanking : MonoBehaviour {

  enum Seq {
    Selecting,
    RankingTable,

  }

  /// <summary>
  /// Static handle set in Awake; the latest instance overwrites it.
  /// </summary>
  public static Dialog_OrgRanking inst;

  int       language;
  /// <summary>
  /// Selecting routes input each frame; RankingTable waits for the list dialog to close.
  /// </summary>
  Seq       seq = Seq.Selecting;

  public bool flg_Active;

  //子供のプレハブ
  GameObject prefab_RankingList;
  
  //現在のカーソル位置
  int Active_Cursor;

  //現在のマウスの選択している画像
  int Mouse_Cursor;

  //NGUIのライブラリ
  Ngui_Lib ngui;

  /// <summary>
  /// Indexed by Ranking value 0 to 5; as the cursor moves show, 0 to 2 form the top row and 3 to 5
  /// the bottom row.
  /// </summary>
  Button_Rank[] rankingWindow = new Button_Rank[6];
  GameObject[] rankingWindowBase = new GameObject[6];

  void Awake() {
    
    inst = this;
    language = (int)SaveData.GetLanguage();

    ngui									  = Menu_ResourceManager.Get_Ngui();

    gameObject.transform.parent	  = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
	  gameObject.transform.localScale	= Vector3.one;
	  gameObject.name					= gameObject.name.Replace("(Clone)", string.Empty);

    // Loaded once here and instantiated again on each confirm.
    prefab_RankingList = (GameObject)Resources.Load("Interface/FPM_RANK/Prefab/Dialog_OrgRankingList_new", typeof(GameObject));

    GameObject obj = transform.Find("BasePlane/Plane_Title/Label").gameObject;
    Ngui_Lib.setText(obj, FP_StringData.RankingMenu_Title[language]);

  }

  void Start(){

    OrganizationManagement_Ranking.MakeRankingData();

    // Window i is bound to the Ranking whose value is i, and its child BasePlane is kept for the
    // on/off highlight.
    for ( int i = 0; i < 6; i++ )
    {
      GameObject obj = transform.Find("BasePlane/RankingWindow" + i).gameObject;
      rankingWindow[i] = obj.GetComponent<Button_Rank>();
      rankingWindowBase[i] = obj.transform.Find("BasePlane").gameObject;
      string rank_name = OrganizationManagement_Ranking.Get_RankingName((Ranking)i);
      var rank_data = OrganizationManagement_Ranking.Get_RankingList((Ranking)i);
      rankingWindow[i].Set_Ranking(rank_name, rank_data);
    }//for

    SetCurPos(0);
    UpdateScrollText();

  }//void

  void UpdateButton() {
    for (int i = 0; i < 6; i++) { 
      if(i == Active_Cursor)
        ngui.changeTexture(rankingWindowBase[i], "None_button_on");
      else
        ngui.changeTexture(rankingWindowBase[i], "None_button_off");
    }
  }

  private void SetCurPos(int cur)
  {
    Active_Cursor   = cur;
    UpdateButton();
  }

  private void UpdateScrollText()
  {
    ScrollText.inst.SetText(FP_StringData.RankingMenu_Guide[language, Active_Cursor]);
  }

  void Keybord_Input()
  {
    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
    {

      //デフォルト決定音
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

      Input_Confirm();

    }
    else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
    {

      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

      Input_Cancel();

    }
    //上下でカーソルの移動
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)
      || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
      // Up and down both toggle the row by adding or removing 3, so 1 becomes 4 and 4 becomes 1.
      if(Active_Cursor < 3)
        Active_Cursor += 3;
      else
        Active_Cursor -= 3;
      SetCurPos(Active_Cursor);
      UpdateScrollText();
    }
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
    {
      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
      // Left wraps within a row: 0 goes to 2, 3 goes to 5, and others step down by one.
      if (Active_Cursor == 0 || Active_Cursor == 3)
        Active_Cursor += 2;
      else
        Active_Cursor--;
      SetCurPos(Active_Cursor);

      UpdateScrollText();
    }
    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
    {

      Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
      // Right wraps within a row: 2 goes to 0, 5 goes to 3, and others step up by one.
      if (Active_Cursor == 2 || Active_Cursor == 5)
        Active_Cursor -= 2;
      else
        Active_Cursor++;

      SetCurPos(Active_Cursor);
      UpdateScrollText();
    }
    
  }//void
 
  bool Mouse_Input()
  {
    // A right click cancels before any hit test.
    if (Input.GetMouseButtonDown(1))
    {
      Input_Cancel();
      return true;
    }//if

    if (!Menu_MouseInput.Check_HitObject())
    {
      // -1 means no window is hovered, so hovering any window next plays the cursor sound.
      Mouse_Cursor = -1;
      return false;
    }//if

    //どれかの項目の上に居た場合はカーソルを上に合わせる
    for (int i = 0; i < 6; i++)
    {

      if (rankingWindow[i].gameObject != Menu_MouseInput.GetHiTObject())
        continue;

      if (Input.GetMouseButtonDown(0))
      {

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

        if (Active_Cursor != i)
        {
          SetCurPos(i);
          UpdateScrollText();
        }

        Input_Confirm();

        return true;

      }
      else
      {

        // Hovering moves the cursor and plays a sound only on entering a new window, so resting on
        // one window does not repeat the sound.
        if (Active_Cursor == i)
        { 
          Mouse_Cursor = Active_Cursor;
        }
        else
        { 
          if (Mouse_Cursor != i)
          {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            Mouse_Cursor = i;
            SetCurPos(Mouse_Cursor);
            UpdateScrollText();
          }
          break;

        }

      }
    }

    return false;
  }//bool

  void Input_Confirm()
  {
    
    // Unity runs the new object's Awake during Instantiate, which sets Dialog_OrgRankingList.inst
    // before Set_Init uses it.
    Instantiate(prefab_RankingList);
    Dialog_OrgRankingList.inst.Set_Init(Active_Cursor);
    seq = Seq.RankingTable;
        
  }//void

  void Input_Cancel()
  {

    // The first cancel only clears flg_Active; a cancel while it is already false destroys the
    // dialog.
    if(flg_Active)
    {

      flg_Active    = false;
      return;
    }

    Destroy(gameObject);

  }//void

  void	User_Input()
	{

    //マウスが有効化チェック 有効だったら次はマウス処理のみ
    if ( Mouse_Input() )
      return;
  
    //キーボードだったら次はキーボードでの処理のみ
    Keybord_Input();

  }//void
 
  void Update()
  {

    switch (seq)
    { 
      case Seq.Selecting:
        User_Input();
        break;
      case Seq.RankingTable:
        // Unity's overloaded null check turns true once the list object is destroyed, which marks
        // the list as closed. The guide text is restored because the list overwrote it.
        if( Dialog_OrgRankingList.inst == null)
        { 
          UpdateScrollText();
          seq = Seq.Selecting;
        }
        break;
    }
  }//void

}//class
