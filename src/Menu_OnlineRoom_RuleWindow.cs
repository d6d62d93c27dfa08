/*
 * Shows the online room's rule settings as a two-column grid of dropdowns plus a Return button,
 * drives that grid from gamepad and mouse, and converts between per-setting value arrays and a
 * 32-entry list indexed by GlobalParam.CFG_VAL. Set_RuleList or Set_DefaultRule fill either the
 * normal or the battle royal value array. SetupSettingItem then packs every visible setting into
 * consecutive child slots and calls SetupSelectionTbl, which rebuilds the cursor links so they
 * skip hidden slots. UpdateInput is driven from outside: in Select state it moves the highlight
 * through ChangeSelection, opens dropdowns for the host and updates the Guide text, and in
 * ValueChange state it forwards input to the focused dropdown. Editing a dropdown stores the
 * value, rebuilds the window and sets flg_UpdateElement, which Get_RuleList clears when it exports
 * the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// ルール設定ウィンドウ
/// </summary>
public class Menu_OnlineRoom_RuleWindow : Menu_OnlineRoom_FadableUI
{
    /// <summary>
    /// While true, UpdateInput ignores the Cancel button, so neither the jump to Return nor the
    /// close happens. Because it is static, one value is shared by every instance.
    /// </summary>
    public static bool confirmFlag = false;

    /// <summary>
    /// 選択肢
    /// </summary>
    private enum Selection
    {
         /// <summary>
         /// _0 to _21 are child slot indexes, not setting types. In DefSelectionTbl slots 0 to 10
         /// form the left column and 11 to 21 the right one. Return is the extra button, Num (23)
         /// sizes the tables, and Unknown means "no move".
         /// </summary>
         _0 = 0
        ,_1 
        ,_2 
        ,_3 
        ,_4 
        ,_5 
        ,_6 
        ,_7 
        ,_8 
        ,_9 
        ,_10
        ,_11
        ,_12
        ,_13
        ,_14
        ,_15
        ,_16
        ,_17
        ,_18
        ,_19
        ,_20
        ,_21
        ,Return
        ,Num
        ,Unknown
    }

    /// <summary>
    /// ルールの設定項目の状態
    /// </summary>
    public enum SettingItemState
    {
        /// <summary>
        /// Set by SetupSettingItem from the number of options List returns: two or more options
        /// give Enable.
        /// </summary>
        Enable,
        /// <summary>
        /// Exactly one option: the dropdown is disabled and shows entry 0.
        /// </summary>
        Fix,
        /// <summary>
        /// List returned an empty array, so the slot shows a gray dash.
        /// </summary>
        CantSelect,
        /// <summary>
        /// List returned null, so the setting takes no slot at all.
        /// </summary>
        NotDisplay,
    }

    /// <summary>
    /// ウィンドウの状態
    /// </summary>
    private enum State
    {
        /// <summary>
        /// The cursor moves between slots; a dropdown's lost-focus callback returns the window
        /// here.
        /// </summary>
        Select,
        /// <summary>
        /// A dropdown has focus and receives UpdateInput; its focus callback enters this state.
        /// </summary>
        ValueChange,
    }

    /// <summary>
    /// Raised when Return is confirmed, cancelled on or clicked. The owner closes the window in
    /// response, and flg_WindowClose is set just before the call.
    /// </summary>
    public delegate void OnReturn();
    public event OnReturn onReturn;

    /// <summary>
    /// Starts in Select; only the focus callbacks wired in Awake switch it.
    /// </summary>
    private State m_State = State.Select;
    /// <summary>
    /// Optional. Awake finds it by object name, and while it is null UpdateInput skips guide text.
    /// </summary>
    private Guide GuideScript;

    /// <summary>
    /// Index of the highlighted slot, or Return. It is changed through ChangeSelection so the
    /// previous slot loses its highlight.
    /// </summary>
    private Menu_OnlineRoom_RuleWindow.Selection m_Selection = Selection._0;
    /// <summary>
    /// Sprite swap on the child named Return, highlighted while m_Selection is Return.
    /// </summary>
    private Menu_OnlineRoom_SpriteSwap m_Return;

    /// <summary>
    /// Filled by SetupSettingItem. Entry n holds the SettingType shown in slot n, so the guide can
    /// index infoh_tbl by setting type rather than by slot. Entries past the last visible slot keep
    /// their earlier values.
    /// </summary>
    Menu_OnlineRoom_Rule.SettingType[] intfoh_types = new Menu_OnlineRoom_Rule.SettingType[(int)Menu_OnlineRoom_RuleWindow.Selection.Num];


    //InfoHelper参照テーブル（検索しやすいように配列にしました）
    //負の値はInfoHelper、それ以外はconfigの説明を参照します
    int[] infoh_tbl = new int[] 
    {
        1, 5, 3, 19, 20, 18, 4,
        -55,
        21, 17, 14, 15, 22,
        6, 7, 8, 9, 10, 11, 12,
        16,
        -1                                          //最後にreturn付ける
    };

    /// <summary>
    /// 設定項目
    /// </summary>
    private Menu_OnlineRoom_SettingItem[] m_Items = new Menu_OnlineRoom_SettingItem[23];

    /// <summary>
    /// 選択肢遷移テーブル
    /// </summary>
    private readonly Menu_OnlineRoom_RuleWindow.Selection[,] DefSelectionTbl = new Menu_OnlineRoom_RuleWindow.Selection[23, 4]
    {
        //          上                           下                          左                           右
        { Selection.Return , Selection._1   , Selection._11  , Selection._11 }  //0
        , { Selection._0      , Selection._2   , Selection._12  , Selection._12 }   //1
        , { Selection._1      , Selection._3   , Selection._13  , Selection._13 }  //2
        , { Selection._2      , Selection._4   , Selection._14  , Selection._14 }   //3
        , { Selection._3      , Selection._5   , Selection._15  , Selection._15 }   //4
        , { Selection._4      , Selection._6   , Selection._16  , Selection._16 }   //5
        , { Selection._5      , Selection._7   , Selection._17  , Selection._17 }  //6
        , { Selection._6      , Selection._8   , Selection._18  , Selection._18 }   //7
        , { Selection._7      , Selection._9   , Selection._19  , Selection._19 }   //8
        , { Selection._8      , Selection._10  , Selection._20  , Selection._20 }    //9
        , { Selection._9      , Selection.Return  , Selection._21  , Selection._21 }   //10
        , { Selection.Return  , Selection._12  , Selection._0  , Selection._0 }  //11
        , { Selection._11     , Selection._13  , Selection._1  , Selection._1 }        //12
        , { Selection._12     , Selection._14  , Selection._2  , Selection._2 }       //13
        , { Selection._13     , Selection._15  , Selection._3  , Selection._3 }       //14
        , { Selection._14     , Selection._16  , Selection._4   , Selection._4 }      //15
        , { Selection._15     , Selection._17  , Selection._5   , Selection._5 }      //16
        , { Selection._16     , Selection._18  , Selection._6   , Selection._6 }     //17
        , { Selection._17     , Selection._19  , Selection._7   , Selection._7 }      //18
        , { Selection._18     , Selection._20  , Selection._8   , Selection._8 }       //19
        , { Selection._19     , Selection._21  , Selection._9   , Selection._9 }      //20
        , { Selection._20     , Selection.Return  , Selection._10  , Selection._10 }   //21
        , { Selection._10     , Selection._0   ,Selection.Unknown,Selection.Unknown }	//戻る
    };

    /// <summary>
    /// 実際に利用する選択肢遷移テーブル
    /// </summary>
    private Menu_OnlineRoom_RuleWindow.Selection[,] m_SelectionTbl = new Menu_OnlineRoom_RuleWindow.Selection[23, 4];

    /// <summary>
    /// One state per SettingType, rewritten on every SetupSettingItem pass. The normal-mode
    /// overload also passes this array into List. Within a pass, types earlier in the loop already
    /// hold this pass's state, while later ones still hold the previous pass's state.
    /// </summary>
    private Menu_OnlineRoom_RuleWindow.SettingItemState[] m_SettingItemState = new Menu_OnlineRoom_RuleWindow.SettingItemState[(int)Menu_OnlineRoom_Rule.SettingType.Num];
    
    /// <summary>
    /// ルール設定値テーブル
    /// </summary>
    private int[] m_RuleSettings = new int[(int)Menu_OnlineRoom_Rule.SettingType.Num];
    /// <summary>
    /// Battle royal counterpart of m_RuleSettings, indexed the same way by SettingType. The BR
    /// overload of SetupSettingItem, Set_RuleList, Get_RuleList and Set_DefaultRule use it in place
    /// of the normal array.
    /// </summary>
    private int[] m_RuleSettingsBR = new int[(int)Menu_OnlineRoom_Rule.SettingType.Num];

    /// <summary>
    /// Starts true and OnEnable resets it to false. It is set true just before onReturn fires, so
    /// the guide text stops changing while the window closes.
    /// </summary>
    private bool flg_WindowClose = true;
    //表示メニューフラグ
    public bool flg_UpdateElement = false;

    /// <summary>
    /// Export buffer indexed by CFG_VAL. Get_RuleList returns this same array, so a caller holding
    /// it sees later exports and Set_RuleList calls overwrite its contents.
    /// </summary>
    private int[] Global_RuleList = new int[32];

    /// <summary>
    /// Maps a CFG_VAL index (0 to 31) to the SettingType it feeds. Num marks indexes that have no
    /// rule setting, and Set_RuleList skips them.
    /// </summary>
    private static Menu_OnlineRoom_Rule.SettingType[] MatchTable = new[]
    {
        /*0 */  Menu_OnlineRoom_Rule.SettingType.Num              ,
        /*1 */  Menu_OnlineRoom_Rule.SettingType.EndCondition     ,
        /*2 */  Menu_OnlineRoom_Rule.SettingType.Num              ,
        /*3 */  Menu_OnlineRoom_Rule.SettingType.MatchTime         ,
        /*4 */  Menu_OnlineRoom_Rule.SettingType.NumMatch         ,
        /*5 */  Menu_OnlineRoom_Rule.SettingType.OverTheTopRope   ,
        /*6 */  Menu_OnlineRoom_Rule.SettingType.RopeCheck        ,
        /*7 */  Menu_OnlineRoom_Rule.SettingType.Elimination       ,
        /*8 */  Menu_OnlineRoom_Rule.SettingType.Lumberjack       ,
        /*9 */  Menu_OnlineRoom_Rule.SettingType.TornadeBattle     ,
        /*10 */  Menu_OnlineRoom_Rule.SettingType.CutPlay           ,
        /*11 */  Menu_OnlineRoom_Rule.SettingType.FoulCount        ,
        /*12 */  Menu_OnlineRoom_Rule.SettingType.OutsideCount      ,
        /*13 */  Menu_OnlineRoom_Rule.SettingType.Num              ,
        /*14 */ Menu_OnlineRoom_Rule.SettingType.ComLevel           ,
        /*15 */  Menu_OnlineRoom_Rule.SettingType.GameSpeed        ,
        /*16 */  Menu_OnlineRoom_Rule.SettingType.CriticalRate     ,
        /*17 */  Menu_OnlineRoom_Rule.SettingType.NumWeapon         ,
        /*18 */  Menu_OnlineRoom_Rule.SettingType.ExplosionTime     ,
        /*19 */  Menu_OnlineRoom_Rule.SettingType.NumRound          ,
        /*20 */  Menu_OnlineRoom_Rule.SettingType.TKO  ,
        /*21 */  Menu_OnlineRoom_Rule.SettingType.CornerOption, 
        /*22 */  Menu_OnlineRoom_Rule.SettingType.ComSkip     , //COMスキップ機能有無
        /*23 空 */  Menu_OnlineRoom_Rule.SettingType.Num ,
        /*24 空 */  Menu_OnlineRoom_Rule.SettingType.Num ,
        /*25 空 */  Menu_OnlineRoom_Rule.SettingType.Num ,
        /*26 空 */  Menu_OnlineRoom_Rule.SettingType.Num ,
        /*27 空 */  Menu_OnlineRoom_Rule.SettingType.Num ,
        /*28 */     Menu_OnlineRoom_Rule.SettingType.Place,
        /*29 */     Menu_OnlineRoom_Rule.SettingType.Num , 
        /*30 */     Menu_OnlineRoom_Rule.SettingType.Num, 
        /*31 */     Menu_OnlineRoom_Rule.SettingType.Num
    };

    /// <summary>
    /// Reverse of MatchTable, indexed by SettingType: entry n is the CFG_VAL slot that Get_RuleList
    /// writes for setting n. Its order therefore has to follow the SettingType enum.
    /// </summary>
    private static GlobalParam.CFG_VAL[] Match_IndexTable = new[]
    {
         GlobalParam.CFG_VAL.SETTLE1 ,
         GlobalParam.CFG_VAL.OVER_THE_TOPROPE ,
         GlobalParam.CFG_VAL.TIME ,
         GlobalParam.CFG_VAL.ROUND_COUNT , 
         GlobalParam.CFG_VAL.TKO_COUNT , 
         GlobalParam.CFG_VAL.EXPLOSION_TIME ,    
         GlobalParam.CFG_VAL.MATCH_COUNT ,      
         GlobalParam.CFG_VAL.VENUE ,      
         GlobalParam.CFG_VAL.CORNER_OPTION ,     
         GlobalParam.CFG_VAL.DEADLY_WEAPON ,     
         GlobalParam.CFG_VAL.COM_LEVEL ,   
         GlobalParam.CFG_VAL.GAME_SPEED ,  
         GlobalParam.CFG_VAL.CHK_COM_SKIP ,  
         GlobalParam.CFG_VAL.CHK_ROPE ,  
         GlobalParam.CFG_VAL.CHK_ELIMINAION ,  
         GlobalParam.CFG_VAL.CHK_LUMBER_JACK ,  
         GlobalParam.CFG_VAL.CHK_TORNADO ,  
         GlobalParam.CFG_VAL.CHK_CUT_PLAY ,  
         GlobalParam.CFG_VAL.CHK_FOUL_PLAY ,  
         GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT ,
         GlobalParam.CFG_VAL.CRITICAL_LEVEL
    };

    /// <summary>
    /// Wires the input callbacks once. SetupSettingItem later fills in what each slot shows.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Host status is read once and captured by the click handlers below, so mouse clicks keep
        // using this value. UpdateInput rereads it on every call.
        bool flg_IsHost = MonoSingleton<Network>.instance.IsHost();

        //子オブジェクトの取得
        m_Items = this.GetComponentsInChildren<Menu_OnlineRoom_SettingItem>();
        // Every child item is wired, whether or not a setting later occupies its slot.
        for (int i = 0; i < m_Items.Length; ++i)
        {
            // A per-iteration copy, so each closure captures its own slot index. The for-loop
            // variable is a single variable shared by all iterations, so without this copy every
            // handler would see the final value.
            int selectionIndex = i;

            //値変更時
            m_Items[selectionIndex].dropdown.onFocus += new Menu_OnlineRoom_Dropdown.OnFocus( delegate()
            {
                // Focus makes UpdateInput forward input to this dropdown instead of moving the
                // cursor.
                this.m_State = State.ValueChange;
            });

            //値変更終了時
            m_Items[selectionIndex].dropdown.onLostFocus += new Menu_OnlineRoom_Dropdown.OnLostFocus(delegate()
            {
                // Losing focus hands input back to cursor movement.
                this.m_State = State.Select;
            });

            //決定ボタン押しがきかないので入力イベント追加
            m_Items[selectionIndex].dropdown.onDecide += new Menu_OnlineRoom_Selectable.OnDecide(delegate ()
            {
                // The dropdown's own decide input does not play the select sound, so it is played
                // here.
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            });

            //マウスイベント
            Menu_OnlineRoom_MouseEventHandler mouseEvent = m_Items[selectionIndex].dropdown.GetComponent<Menu_OnlineRoom_MouseEventHandler>();

            //カーソルを合わせた
            mouseEvent.onPointerEnter += new Menu_OnlineRoom_MouseEventHandler.OnPointerEnterHandler(delegate(PointerEventData data)
            {
                // The cursor sound plays only when the pointer enters a slot other than the
                // current one.
                if (m_Selection != (Selection)selectionIndex)
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                // Hovering moves the highlight exactly like a directional press.
                m_Selection = this.ChangeSelection(m_Selection, (Selection)selectionIndex);
            });
            //クリック
            mouseEvent.onLeftPointerClick += new Menu_OnlineRoom_MouseEventHandler.OnLeftPointerClickHandler(delegate(PointerEventData data)
            {
                // Non-host players can hover but cannot open a dropdown, so only the host edits
                // rules by mouse.
                if (flg_IsHost == true)
                {
                    m_Items[selectionIndex].dropdown.Show();
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                }
            });
        }

        // Expects a child named Return that carries a sprite swap and a mouse handler; Find
        // returns null otherwise, and this line then throws.
        m_Return = this.transform.Find("Return").GetComponent<Menu_OnlineRoom_SpriteSwap>();
        // The button label comes from the localized text resources.
        m_Return.GetComponentInChildren<Text>().text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Return);
        Menu_OnlineRoom_MouseEventHandler returnMouseEvent = m_Return.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
        
        // Hovering over Return highlights it through the same path as the slots.
        returnMouseEvent.onPointerEnter += new Menu_OnlineRoom_MouseEventHandler.OnPointerEnterHandler(delegate (PointerEventData data)
        {
            if (m_Selection != Selection.Return)
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            m_Selection = this.ChangeSelection(m_Selection, Selection.Return);
        });
        // Clicking Return closes only when onReturn has a subscriber, but the select sound plays
        // either way.
        returnMouseEvent.onLeftPointerClick += new Menu_OnlineRoom_MouseEventHandler.OnLeftPointerClickHandler(delegate (PointerEventData data)
        {
            if (this.onReturn != null)
            {
                // Marks the window as closing so UpdateInput stops rewriting the guide text until
                // OnEnable clears the flag.
                flg_WindowClose = true;
                this.onReturn();
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        });

        //設定項目の状態初期化
        for (Menu_OnlineRoom_Rule.SettingType i = Menu_OnlineRoom_Rule.SettingType.EndCondition; i < Menu_OnlineRoom_Rule.SettingType.Num; i++)
        {
            // Every setting starts as Enable until the first SetupSettingItem pass overwrites the
            // states.
            this.m_SettingItemState[(int)i] = SettingItemState.Enable;
        }

        // GameObject.Find matches active objects by name. If no Guide is found, GuideScript stays
        // null and guide text is skipped.
        GameObject G = GameObject.Find("Guide");
        if (G != null) 
        {
            GuideScript = G.GetComponent<Guide>();
        }
    }

    //MainのPlayMenuで使うリストの取得
    public int[] Get_RuleList()
    {
        // Clears the flag that dropdown edits set, marking the current values as exported.
        flg_UpdateElement = false;
        int[] RuleSettings;
        // RoomSettings[3] equal to 2 selects the battle royal values; any other value selects the
        // normal ones.
        if (Menu_OnlineRoom.RoomSettings[3] == 2) RuleSettings = m_RuleSettingsBR;
        else RuleSettings = m_RuleSettings;

        // Walks the settings in SettingType order and writes each one into the CFG_VAL slot given
        // by Match_IndexTable. Slots that are not reached keep whatever Set_RuleList or an earlier
        // export left there.
        for (int i = 0; i < (int)Menu_OnlineRoom_Rule.SettingType.Num; i++) 
        {
            GlobalParam.CFG_VAL val = Match_IndexTable[i];
            // These entries are stored inverted between the two formats: setting value 0 exports
            // as 1 and any nonzero value exports as 0. For example, CHK_ROPE set to 1 exports as
            // 0. Set_RuleList applies the same flip, so a round trip restores 0 and 1 values.
            if (val == GlobalParam.CFG_VAL.OVER_THE_TOPROPE ||
                val == GlobalParam.CFG_VAL.CHK_COM_SKIP ||
                val == GlobalParam.CFG_VAL.CHK_ROPE ||
                val == GlobalParam.CFG_VAL.CHK_ELIMINAION ||
                val == GlobalParam.CFG_VAL.CHK_LUMBER_JACK ||
                val == GlobalParam.CFG_VAL.CHK_TORNADO ||
                val == GlobalParam.CFG_VAL.CHK_CUT_PLAY ||
                val == GlobalParam.CFG_VAL.CHK_FOUL_PLAY ||
                val == GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT ) 
            {
                if (RuleSettings[i] != 0)
                    Global_RuleList[(int)val] = 0;
                else
                    Global_RuleList[(int)val] = 1;
            }
            else if (val == GlobalParam.CFG_VAL.SETTLE1)
            {
                // The end condition fills slot 1 and is also copied into slot 2.
                Global_RuleList[1] = RuleSettings[i];
                // MatchTable maps slot 2 to no setting, so slot 2 follows the end condition on
                // every export.
                Global_RuleList[2] = RuleSettings[i]; //場外反則カウント連動
            }
            else
            {
                Global_RuleList[(int)val] = RuleSettings[i];
            }
        }


        //特例処理　SWAでは使用不可
        if ((int)GlobalParam.m_BattleMode == 0 && GlobalParam.m_BattleRule == MatchType.SWA)
        {
            // In battle mode 0 with the SWA rule, the export forces over-the-top-rope to 0
            // whatever the window holds; the window's own array is left unchanged.
            Global_RuleList[(int)GlobalParam.CFG_VAL.OVER_THE_TOPROPE] = 0;
        }

        // Returns the shared buffer itself, not a copy.
        return Global_RuleList;
    }

    public void Set_RuleList(int[] plist) 
    {
        // plist must hold at least 32 entries. The copy also keeps entries that this import does
        // not map, such as slot 2, for the next Get_RuleList.
        for (int i = 0; i < 32; i++)
            Global_RuleList[i] = plist[i];

        //BR=Battleroyal　の略名にしました。
        if (Menu_OnlineRoom.RoomSettings[3] == 2)
        {
            // The battle royal import walks all 32 CFG slots and uses only those that MatchTable
            // maps to a setting.
            for (int i = 0; i < 32; i++) 
            {
                //マッチしない　ものは飛ばし
                Menu_OnlineRoom_Rule.SettingType MatchType = MatchTable[i];
                if (MatchType == Menu_OnlineRoom_Rule.SettingType.Num)
                    continue;

                //以下のインデックス番号は　無効と有効が逆転になる　0が有効 1が無効
                if (i == (int)GlobalParam.CFG_VAL.OVER_THE_TOPROPE ||
                    i == (int)GlobalParam.CFG_VAL.CHK_COM_SKIP ||
                    i == (int)GlobalParam.CFG_VAL.CHK_ROPE ||
                    i == (int)GlobalParam.CFG_VAL.CHK_ELIMINAION ||
                    i == (int)GlobalParam.CFG_VAL.CHK_LUMBER_JACK ||
                    i == (int)GlobalParam.CFG_VAL.CHK_TORNADO ||
                    i == (int)GlobalParam.CFG_VAL.CHK_CUT_PLAY ||
                    i == (int)GlobalParam.CFG_VAL.CHK_FOUL_PLAY ||
                    i == (int)GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT
                   ) 
                {
                    // Same inversion as in Get_RuleList: an incoming 0 becomes setting 1, and any
                    // other value becomes 0.
                    if (Global_RuleList[i] != 0)
                        m_RuleSettingsBR[(int)MatchType] = 0;
                    else
                        m_RuleSettingsBR[(int)MatchType] = 1;
                }
                else 
                {
                    // Other values are copied unchanged into the setting's entry.
                    m_RuleSettingsBR[(int)MatchType] = Global_RuleList[i];
                }
            }

            // Reinterprets the stored rule as a BattleRule_BR and rebuilds the slots from
            // m_RuleSettingsBR.
            this.SetupSettingItem((GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule);
        }
        else 
        {
            // The normal import starts at CFG_VAL.TagType instead of 0, so settings fed by lower
            // slots keep their values in m_RuleSettings. The bound 33 reaches one past
            // MatchTable's 32 entries, and the length check skips that last index.
            for (int i = (int)GlobalParam.CFG_VAL.TagType; i < 33; i++) 
            {
                if (MatchTable.Length <= i)
                    continue;

                Menu_OnlineRoom_Rule.SettingType MatchType = MatchTable[i];
                if (MatchType == Menu_OnlineRoom_Rule.SettingType.Num)
                    continue;

                // This branch reads plist directly, while the battle royal branch reads the copied
                // Global_RuleList; both hold the same first 32 values.
                switch ((GlobalParam.CFG_VAL)i)
                {
                    case GlobalParam.CFG_VAL.OVER_THE_TOPROPE:
                    case GlobalParam.CFG_VAL.CHK_COM_SKIP:
                    case GlobalParam.CFG_VAL.CHK_ROPE:
                    case GlobalParam.CFG_VAL.CHK_ELIMINAION:
                    case GlobalParam.CFG_VAL.CHK_LUMBER_JACK:
                    case GlobalParam.CFG_VAL.CHK_TORNADO:
                    case GlobalParam.CFG_VAL.CHK_CUT_PLAY:
                    case GlobalParam.CFG_VAL.CHK_FOUL_PLAY:
                    case GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT:
                        // Same inversion as the battle royal branch: 0 becomes 1, and nonzero
                        // becomes 0.
                        if (plist[i] != 0)
                            m_RuleSettings[(int)MatchType] = 0;
                        else
                            m_RuleSettings[(int)MatchType] = 1;
                        break;
                    default:
                        m_RuleSettings[(int)MatchType] = plist[i];
                        break;
                }
            }

            // Rebuilds the slots from the freshly imported normal values.
            this.SetupSettingItem(GlobalParam.m_BattleRule);
        }
    }

    public void Set_DefaultRule()
    {
        // The mode is chosen by GlobalParam.m_BattleMode here, whereas the import and export check
        // RoomSettings[3].
        if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
        {
            // Each value comes from its SettingType's DefaultValue for the current rule. The slots
            // are not rebuilt here, so a SetupSettingItem call has to follow before the dropdowns
            // show the defaults.
            GlobalParam.BattleRule_BR rule = (GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule;
            for (Menu_OnlineRoom_Rule.SettingType i = Menu_OnlineRoom_Rule.SettingType.EndCondition; i < Menu_OnlineRoom_Rule.SettingType.Num; i++)
                this.m_RuleSettingsBR[(int)i] = i.DefaultValue(rule);
        }
        else
        {
            // Normal mode fills m_RuleSettings from the MatchType overload of DefaultValue.
            MatchType rule = GlobalParam.m_BattleRule;
            for (Menu_OnlineRoom_Rule.SettingType i = Menu_OnlineRoom_Rule.SettingType.EndCondition; i < Menu_OnlineRoom_Rule.SettingType.Num; i++)
                this.m_RuleSettings[(int)i] = i.DefaultValue(rule);
        }
    }

    public void UpdateInput()
    {
        // Host status is reread on each call, so the gamepad confirm follows the current host
        // state.
        bool flg_IsHost = MonoSingleton<Network>.instance.IsHost();

        switch (this.m_State)
        {
            case State.Select: //項目選択
                {
                    // Unknown means either no direction was pressed or the link leads nowhere; in
                    // both cases the selection stays.
                    Selection pushed = Selection.Unknown;
                    // Only one direction is taken per call, checked in the order up, down, left,
                    // right. m_SelectionTbl already routes around hidden slots.
                    if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) pushed = this.m_SelectionTbl[(int)m_Selection, 0];
                    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) pushed = this.m_SelectionTbl[(int)m_Selection, 1];
                    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) pushed = this.m_SelectionTbl[(int)m_Selection, 2];
                    else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) pushed = this.m_SelectionTbl[(int)m_Selection, 3];

                    //入力あり
                    if (pushed != Selection.Unknown)
                    {
                        // The cursor sound plays only when the target differs from the current
                        // slot.
                        if (pushed != m_Selection)
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                        this.m_Selection = ChangeSelection(this.m_Selection, pushed);
                    }

                    // Confirm on Return fires onReturn only if it has a subscriber. On a setting
                    // slot, only the host opens the dropdown. The select sound plays in every
                    // case.
                    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
                    {
                        if (this.m_Selection == Selection.Return)
                        {
                            if (this.onReturn != null)
                            {
                                flg_WindowClose = true;
                                this.onReturn();
                            }
                        }
                        else
                        {
                            if (flg_IsHost == true)
                                m_Items[(int)m_Selection].dropdown.Show();
                        }
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                     }

                    // Cancel is ignored while confirmFlag is set. Otherwise the first Cancel moves
                    // the cursor to Return, and a second Cancel on Return closes the window.
                    if ((GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))&&(confirmFlag == false))
                    {
                        if (this.m_Selection == Selection.Return)
                        {
                            flg_WindowClose = true;
                            this.onReturn();
                            // Returning here skips the guide update, because the window is
                            // closing.
                            return;
                        }

                        this.m_Selection = ChangeSelection(this.m_Selection, Selection.Return);
                    }

                    if(GuideScript != null )
                    {
                            // Return is 22 and Num is 23, so this check passes for every slot and
                            // for Return. The real gate is that the window is not closing.
                            if ((int)this.m_Selection < (int)Selection.Num && flg_WindowClose == false)
                            {

                                //テキストデータ配列の添字を変数化　不便かつ見づらいので
                                string Text = null;

                                //Menu_OnlineRoom_Rule.SettingTypeから番号に変換して　infoh_tbl[配列]
                                int tbl_num = infoh_tbl[(int)intfoh_types[(int)m_Selection]];

                                // The slot maps to its SettingType through intfoh_types, then to
                                // an infoh_tbl entry. For Return that lookup is discarded and -1
                                // is used instead.
                                tbl_num = m_Selection == Selection.Return ? -1 : tbl_num;
                                // A negative entry other than -1 names an InfoHelper text by its
                                // absolute value; for example, -55 reads IFH_VAL 55. Zero,
                                // positive entries and -1 are cast directly to CFG_VAL for the
                                // button description.
                                if (tbl_num < 0 && tbl_num != -1)
                                {
                                    Text = (StringData.GetInfohDescription((GlobalParam.IFH_VAL)(-tbl_num)));
                                }
                                else
                                { 
                                    Text = StringData.GetButtonDescription((GlobalParam.CFG_VAL)tbl_num);
                                }

                                // The text is pushed only when it differs from what the guide
                                // already shows, so it is not reset on every call.
                                if (Text != GuideScript.GetText())
                                {
                                    GuideScript.SetText(Text);
                                }

                            }

                    }
                }
                break;
            case State.ValueChange: //項目値変更
                // In ValueChange the highlighted slot's dropdown handles input. Return has no
                // dropdown, so it is skipped.
                if (this.m_Selection != Selection.Return)
                    m_Items[(int)m_Selection].dropdown.UpdateInput();
                break;
        }
    }

    /// <summary>
    /// ルール別の設定項目の状態を更新する
    /// </summary>
    /// <param name="rule"></param>
    public void SetupSettingItem(MatchType rule)
    {
        //表示数
        int settingCount = 0;
        string[] values = null;

        // isFree is true only when RoomSettings[3] is 0; List receives it to decide the option
        // set.
        bool isFree = Menu_OnlineRoom.RoomSettings[3] == 0;

        // Settings are visited in SettingType order, and the visible ones fill slots 0, 1, 2 and
        // so on with no gaps. A setting's slot therefore shifts whenever an earlier setting is
        // hidden or shown.
        for (Menu_OnlineRoom_Rule.SettingType i = Menu_OnlineRoom_Rule.SettingType.EndCondition; i < Menu_OnlineRoom_Rule.SettingType.Num; i++)
        {
            // List returns null to hide the setting, or else the option labels. It also receives
            // the current values and states, so one setting's value can change another setting's
            // options.
            values = i.List(rule, m_SettingItemState, m_RuleSettings, isFree); 

            //表示しない
            if (values == null)
            {
                this.m_SettingItemState[(int)i] = SettingItemState.NotDisplay;
            }
            //表示する
            else
            {
                // There must be at least as many child items as visible settings, or this index
                // runs past the end of m_Items.
                int index = settingCount;

                // Records which setting this slot shows, for the guide lookup in UpdateInput.
                intfoh_types[index] = i;

                Menu_OnlineRoom_Rule.SettingType type = i;

                //項目の表示
                m_Items[index].gameObject.SetActive(true);
                m_Items[index].caption = type.ToName();

                //選択項目の設定
                m_Items[index].dropdown.ClearItems();
                // Removing the old onChange handlers before adding the new one keeps repeated
                // rebuilds from stacking handlers on the same slot.
                m_Items[index].dropdown.ClearOnChangeEvents();

                switch (values.Length)
                {
                    case 0: 
                        //項目なし
                        m_Items[index].dropdown.AddItem("―");
                        m_Items[index].dropdown.textColor = Color.gray;
                        m_Items[index].dropdown.value = 0;
                        m_Items[index].dropdown.enabled = false;
                        // Empty list: the slot shows a gray dash, disabled, with value 0.
                        this.m_SettingItemState[(int)type] = SettingItemState.CantSelect;
                        break;
                    case 1:
                        //一択
                        m_Items[index].dropdown.AddItems(values);
                        // A single option is shown but disabled, and the display is forced to
                        // entry 0. The stored setting value is left as it is.
                        m_Items[index].dropdown.textColor = GlobalParam.System_NotSelectable;
                        m_Items[index].dropdown.value = 0;
                        m_Items[index].dropdown.enabled = false;
                        this.m_SettingItemState[(int)type] = SettingItemState.Fix;
                        break;
                    default:
                        //複数選択
                        m_Items[index].dropdown.AddItems(values);
                        m_Items[index].dropdown.textColor = Color.white;
                        // The dropdown shows the stored value, which is expected to be a valid
                        // index into values.
                        m_Items[index].dropdown.value = this.m_RuleSettings[(int)type];
                        m_Items[index].dropdown.enabled = true;
                        this.m_SettingItemState[(int)type] = SettingItemState.Enable;
                        break;
                }
                
                //値変更時のイベントを再登録
                m_Items[index].dropdown.onChange += new Menu_OnlineRoom_Dropdown.OnChange(delegate(int value)
                {
                    //列挙型は暗黙の型変換できない
                    this.m_RuleSettings[(int)type] = value;
                    // Each edit rebuilds the whole window with the same rule so dependent settings
                    // refresh, then marks the rules as changed for Get_RuleList.
                    SetupSettingItem(rule);
                    flg_UpdateElement = true;
                });

                // Counts only visible settings, so this also gives the number of the next free
                // slot.
                settingCount++;
            }
        }

        //セット後、余ったボタンは消す
        for (int i = settingCount; i < m_Items.Length; i++)
        {
            // Slots past the last visible setting are hidden. SetupSelectionTbl reads these active
            // flags to decide which slots to skip.
            m_Items[i].gameObject.SetActive(false);
        }

        //選択テーブル更新
        this.SetupSelectionTbl();
    }

    /// <summary>
    /// ルール別の設定項目の状態を更新する
    /// </summary>
    /// <param name="rule"></param>
    public void SetupSettingItem(GlobalParam.BattleRule_BR rule)
    {
        // Packs the slots in the same way as the normal overload, but List receives only the rule
        // and m_RuleSettingsBR, with no state array or free-room flag. All reads and writes here
        // go to the battle royal values.
        int settingCount = 0;
        string[] values = null;

        for (Menu_OnlineRoom_Rule.SettingType i = Menu_OnlineRoom_Rule.SettingType.EndCondition; i < Menu_OnlineRoom_Rule.SettingType.Num; i++)
        {
            //ここでBattleRoyal専用判定
            values = i.List(rule, m_RuleSettingsBR);

            //表示しない
            if (values == null)
            {
                this.m_SettingItemState[(int)i] = SettingItemState.NotDisplay;
            }
            //表示する
            else
            {
                int index = settingCount;

                // Records the slot's setting for the guide lookup, as in the normal overload.
                intfoh_types[index] = i;

                Menu_OnlineRoom_Rule.SettingType type = i;

                //項目の表示
                m_Items[index].gameObject.SetActive(true);
                m_Items[index].caption = type.ToName();

                //選択項目の設定
                m_Items[index].dropdown.ClearItems();
                m_Items[index].dropdown.ClearOnChangeEvents();

                switch (values.Length)
                {
                    case 0:
                        //項目なし
                        m_Items[index].dropdown.AddItem("―");
                        m_Items[index].dropdown.textColor = Color.gray;
                        m_Items[index].dropdown.value = 0;
                        m_Items[index].dropdown.enabled = false;
                        // An empty list gives a disabled gray dash, as in the normal overload.
                        m_SettingItemState[(int)type] = SettingItemState.CantSelect;
                        break;
                    case 1:
                        //一択
                        m_Items[index].dropdown.AddItems(values);
                        m_Items[index].dropdown.textColor = GlobalParam.System_NotSelectable;
                        m_Items[index].dropdown.value = 0;
                        m_Items[index].dropdown.enabled = false;
                        this.m_SettingItemState[(int)type] = SettingItemState.Fix;
                        break;
                    default:
                        //複数選択
                        m_Items[index].dropdown.AddItems(values);
                        m_Items[index].dropdown.textColor = Color.white;
                        // Multi-option dropdowns show the battle royal value.
                        m_Items[index].dropdown.value = m_RuleSettingsBR[(int)type];
                        m_Items[index].dropdown.enabled = true;
                        this.m_SettingItemState[(int)type] = SettingItemState.Enable;
                        break;
                }

                //値変更時のイベントを再登録
                m_Items[index].dropdown.onChange += new Menu_OnlineRoom_Dropdown.OnChange(delegate (int value)
                {
                    //列挙型は暗黙の型変換できない
                    this.m_RuleSettingsBR[(int)type] = value;
                    // An edit stores into the battle royal array and rebuilds with the same
                    // BattleRule_BR, then marks the rules as changed.
                    SetupSettingItem(rule);
                    flg_UpdateElement = true;
                });

                settingCount++;
            }
        }

        //セット後、余ったボタンは消す
        for (int i = settingCount; i < m_Items.Length; i++)
        {
            // Hides the unused trailing slots before the selection links are rebuilt.
            m_Items[i].gameObject.SetActive(false);
        }

        //選択テーブル更新
        this.SetupSelectionTbl();
    }

    /// <summary>
    /// ゲームモードに応じた設定配列を取得する
    /// </summary>
    /// <param name="isBattleRoyal"></param>
    /// <returns></returns>
    private int[] GetSettings(bool isBattleRoyal)
    {
        // Returns the battle royal array when the flag is true and the normal array otherwise.
        return isBattleRoyal ? m_RuleSettingsBR : m_RuleSettings;
    }

    /// <summary>
    /// 選択テーブルの更新
    /// </summary>
    private void SetupSelectionTbl()
    {
        // Rebuilds one row per child slot. Because it reads activeInHierarchy, the window itself
        // must be active when this runs, or every slot looks hidden. Rows index DefSelectionTbl,
        // so m_Items is expected to cover slots _0 to _21.
        for (int i = 0; i < m_Items.Length; i++)
        {
            //一旦無入力に変更
            this.m_SelectionTbl[i, 0] = Selection.Unknown;
            this.m_SelectionTbl[i, 1] = Selection.Unknown;
            this.m_SelectionTbl[i, 2] = Selection.Unknown;
            this.m_SelectionTbl[i, 3] = Selection.Unknown;

            // Hidden slots keep all four links set to Unknown.
            if (m_Items[i].gameObject.activeInHierarchy == true)
            {
                #region 上下
                //上下で選択可能な項目かを判定していく
                if (this.DefSelectionTbl[i, 0] == Selection.Return ||
                    m_Items[(int)this.DefSelectionTbl[i, 0]].gameObject.activeInHierarchy == true)
                {
                    //が入力可能であるならば代入(普通に利用する有効判定)
                    this.m_SelectionTbl[i, 0] = this.DefSelectionTbl[i, 0];
                }
                else
                {
                    //選択不可能である場合は　他要素を判定する必要がある
                    for (Selection sel = this.DefSelectionTbl[(int)this.DefSelectionTbl[i, 0], 0]; sel != this.DefSelectionTbl[i, 0]; sel = this.DefSelectionTbl[(int)sel, 0])
                    {
                        //入力をreturnまで持っていった時
                        if (sel == Selection.Return)
                        {
                            //配列に入れていく
                            this.m_SelectionTbl[i, 0] = Selection.Return;
                            // The upward walk reached Return, which always accepts the cursor, so
                            // it jumps there. The walk also ends with no result if it cycles back
                            // to the starting neighbour.
                            break;
                        }
                        //未定義でないとき
                        if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
                        {
                            //編入
                            this.m_SelectionTbl[i, 0] = sel;
                            break;
                        }
                    }
                }

                //下有効かの判定
                if (this.DefSelectionTbl[i, 1] == Selection.Return ||
                    m_Items[(int)this.DefSelectionTbl[i, 1]].gameObject.activeInHierarchy == true)
                {
                    // Down follows the same rule as up: the direct neighbour if it is shown,
                    // otherwise the next shown slot further down, otherwise Return. For example,
                    // with slots 0 to 7 shown, slot 7's neighbour 8 is hidden; the walk checks 9
                    // and 10, then reaches Return.
                    this.m_SelectionTbl[i, 1] = this.DefSelectionTbl[i, 1];
                }

                //下にあるどれかが使われているか見ていく
                else
                {
                    // Walks the down chain starting from the neighbour's own down link, and stops
                    // at Return or at the first shown slot.
                    for (Selection sel = this.DefSelectionTbl[(int)this.DefSelectionTbl[i, 1], 1]; sel != this.DefSelectionTbl[i, 1]; sel = this.DefSelectionTbl[(int) sel, 1])
                    {
                        if (sel == Selection.Return)
                        {
                            this.m_SelectionTbl[i, 1] = Selection.Return;
                            break;
                        }

                        if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
                        {
                            this.m_SelectionTbl[i, 1] = sel;
                            break;
                        }
                    }
                }
                #endregion
                #region 左右
                
                //左右で選択可能な項目かを判定していく
                if (m_Items[(int)this.DefSelectionTbl[i, 2]].gameObject.activeInHierarchy == true)
                {
                    //が入力可能であるならば代入(普通に利用する有効判定)
                    this.m_SelectionTbl[i, 2] = this.DefSelectionTbl[i, 2];
                }
                else
                {
                    //選択不可能である場合は　他要素を判定する必要がある
                    //左は上，つまり0を参照する
                    for (Selection sel = this.DefSelectionTbl[(int)this.DefSelectionTbl[i, 2], 0]; sel != Selection.Return; sel = this.DefSelectionTbl[(int)sel, 0])
                    {
                        //未定義でないとき
                        if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
                        {
                            //編入
                            this.m_SelectionTbl[i, 2] = sel;
                            // Left and right first try the same row in the other column. If that
                            // slot is hidden, the walk climbs that column and stops at Return
                            // without selecting it, leaving Unknown. For example, with 8 slots
                            // shown, slot 0's partner 11 is hidden and 11's up link is Return, so
                            // slot 0 gets no left move.
                            break;
                        }
                    }
                }
                //右の判定
                if (m_Items[(int)this.DefSelectionTbl[i, 3]].gameObject.activeInHierarchy == true)
                {
                    //が入力可能であるならば代入(普通に利用する有効判定)
                    this.m_SelectionTbl[i, 3] = this.DefSelectionTbl[i, 3];
                }
                else
                {
                    //選択不可能である場合は　他要素を判定する必要がある
                    for (Selection sel = this.DefSelectionTbl[(int)this.DefSelectionTbl[i, 3], 0]; sel != Selection.Return; sel = this.DefSelectionTbl[(int)sel, 0])
                    {
                        // Right mirrors left, since DefSelectionTbl gives both directions the same
                        // partner slot.
                        if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
                        {
                            //編入
                            this.m_SelectionTbl[i, 3] = sel;
                            break;
                        }
                    }
                }
                #endregion
            }
        }

        //戻るボタンだけ個別処理
        this.m_SelectionTbl[(int)Selection.Return, 0] = Selection.Unknown;
        // Return's row is rebuilt separately because its links reach only the left column: up
        // starts at slot 10 and down at slot 0.
        this.m_SelectionTbl[(int)Selection.Return, 1] = Selection.Unknown;
        this.m_SelectionTbl[(int)Selection.Return, 2] = Selection.Unknown;
        this.m_SelectionTbl[(int)Selection.Return, 3] = Selection.Unknown;
        //上下で選択可能な項目かを判定していく
        for (Selection sel = DefSelectionTbl[(int)Selection.Return, 0]; sel != Selection.Return; sel = this.DefSelectionTbl[(int)sel, 0])
        {
            //未定義でないとき
            if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
            {
                //編入
                this.m_SelectionTbl[(int)Selection.Return, 0] = sel;
                // Up walks slots 10, 9 and so on down to 0, taking the first shown one; if none is
                // shown the link stays Unknown.
                break;
            }
        }
        // Down walks 0, 1 and so on up to 10, stopping when the chain returns to Return. For
        // example, with slots 0 to 6 shown, Return's up resolves to 6 and its down to 0.
        for (Selection sel = DefSelectionTbl[(int)Selection.Return, 1]; sel != Selection.Return; sel = this.DefSelectionTbl[(int)sel, 1])
        {
            //未定義でないとき
            if (m_Items[(int)sel].gameObject.activeInHierarchy == true)
            {
                //編入
                this.m_SelectionTbl[(int)Selection.Return, 1] = sel;
                break;
            }
        }
    }

    /// <summary>
    /// 選択肢を変更する
    /// </summary>
    /// <param name="prev"></param>
    /// <param name="next"></param>
    /// <returns></returns>
    private Menu_OnlineRoom_RuleWindow.Selection ChangeSelection(Menu_OnlineRoom_RuleWindow.Selection prev, Menu_OnlineRoom_RuleWindow.Selection next)
    {
        //入力前
        if (prev == Selection.Return) this.m_Return.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
        else m_Items[(int)prev].state = Menu_OnlineRoom_SpriteSwap.State.Normal;

        //入力後
        if (next == Selection.Return) this.m_Return.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
        else m_Items[(int)next].state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;

        // Unhighlights prev, then highlights next, so passing the same value for both leaves that
        // slot highlighted. Unknown or Num would index past m_Items; UpdateInput filters out
        // Unknown before calling, and the other callers pass real slots.
        return next;
    }

    public override void FadeIn(float duration)
    {
        base.FadeIn(duration);
        // Each fade-in puts the cursor back on slot 0 and removes the highlight from whatever was
        // selected before.
        m_Selection = ChangeSelection(m_Selection, Selection._0);
    }

    protected override void OnEnable()
    {
        // Reopening the window turns guide text updates back on after a close turned them off.
        flg_WindowClose = false;
    }



}
