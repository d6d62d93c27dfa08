/*
 * Shows a two-column, scrollable checklist of 49 move categories plus a select-all button, and
 * keeps which categories are ticked in flg_SelectEquipment. After each change it asks the move
 * list dialog to rebuild. Start hides the dialog, loads the button prefab asynchronously, builds
 * the buttons and scroll bar knob, then re-enables Update. Each frame Update checks mouse hits;
 * only while Menu_ChangeMoveName.select_mode is FilterSlot does it read pad and mouse input, then
 * redraw the buttons and move the list and knob from scroll_limit_num. Focus leaves through
 * Menu_ChangeMoveName.ChangeFocus and the other dialogs' GetCursor, and comes back through this
 * class's GetCursor.
 */
using UnityEngine;
using System.Collections;

public class Dialog_EquipmentList : MonoBehaviour
{
    /// <summary>
    /// One flag per category button: button i (1..49) shows and toggles flag i - 1, and all start
    /// false.
    /// </summary>
    public bool[] flg_SelectEquipment;

    /// <summary>
    /// Counts slot 0, the scene's select-all button, so slots 1..49 are the instantiated category
    /// buttons.
    /// </summary>
    public const int BUTTON_MAX = 50;
    /// <summary>
    /// Window size in the scroll math: with scroll_limit_num as the bottom row, UpdateButtons shows
    /// rows scroll_limit_num - 13 through scroll_limit_num, so 14 rows per column (for example rows
    /// 1..14 when the limit is 14).
    /// </summary>
    private const int MAX_LIST_BUTTON = 15;
    private Ngui_Lib ngui;
    private GameObject[] Obj_Button;
    /// <summary>
    /// Only slot 0 is filled, with the select-all label; category labels are set through
    /// ButtonMoveName.
    /// </summary>
    private GameObject[] Obj_Label;
    private GameObject Obj_ScrollView;
    private GameObject Obj_ScrollBar;
    private GameObject prefab_Button_MoveName;
    private ButtonMoveName buttonMoveName;
    private Dialog_FilterList dialog_FilterList;  //フィルターリスト
    private Dialog_MoveList dialog_MoveList;
    /// <summary>
    /// 0 is select-all, 1..25 the left column, 26..49 the right column, and -1 while focus is
    /// elsewhere, so nothing is highlighted.
    /// </summary>
    private int Active_Cursor = 0;
    private int Before_Cursor = 0;
    private int Return_Cursor = 0;  //技・装備リストに戻った際に装備リストの場所を記憶する変数
    /// <summary>
    /// Button index under the mouse, 0 for select-all, -1 when the mouse hits nothing; Mouse_Input
    /// only handles clicks and the wheel while it is not -1.
    /// </summary>
    private int mouse_pos;
    /// <summary>
    /// Bottom visible row of the left column, kept between 14 and 25; the right column button on
    /// the same row is this plus 25. The scroll offset in rows is this minus 14, so 0 to 11.
    /// </summary>
    public int scroll_limit_num;
    /// <summary>
    /// Last accepted value of scroll_limit_num, used to undo a scroll past the top, to keep the
    /// scroll while the cursor is still inside the window, and as the base for UpdateCursorPos.
    /// </summary>
    private int now_scroll_limit_num;
    /// <summary>
    /// Set to 1 while unfocused and reduced by 40 per second, so input waits about 0.025 s after
    /// focus arrives.
    /// </summary>
    private float delay;
    private float barShift_num; //スクロールバーのつまみがずれる大きさ（カンマ有だがスクロールの大きさとリンクするためピクセルとして扱える）

    /// <summary>
    /// Toggled by select-all; Check_All_SelectEquipment clears it whenever any category is off, so
    /// the next select-all press ticks every category.
    /// </summary>
    private bool flg_all_select;
    /// <summary>
    /// Scroll view position at offset 0; Scroll_Shift adds 40 px per row to it.
    /// </summary>
    private Vector3 base_pos;
    private Vector3 base_barpos; //スクロールバーのつまみ初期座標
    private Column equipment_column;
    /// <summary>
    /// Set true only at the end of Start, once the buttons exist and the dialog is shown again.
    /// </summary>
    public bool startEndFlag;
    /// <summary>
    /// When set, the next UserInput call clears it and reads nothing, so one frame of input is
    /// dropped.
    /// </summary>
    public static bool skipInput;

    /// <summary>
    /// Row 0 holds the Japanese names and row 1 the English ones. Start picks the row from the
    /// saved language setting and the entry by button index minus 1, so each row needs 49 entries.
    /// </summary>
    private string[,] button_name = new string[,]
    {
        {
        "立ち（小）","立ち（中）","立ち（大）","走り","カウンター","対角線串刺し","連続串刺し","対角線中央","走り場外",
        "ロープ際場外","場外エプロンから内","駆登り飛び（立）","駆登り飛び（寝）","ポスト飛び","金網コーナー飛び","打撃応酬",
        "決め打撃","組み（小）","組み（中）","組み（大）","バック（小）","バック（中）","バック（大）",
        "バック返し","走りダウン","仰向け頭","仰向け足","うつ伏せ頭","うつ伏せ足",
        "コーナー組み","雪崩前返し","雪崩後返し","対エプロン組み","場外エプロン組み","ガード攻撃",
        "ガード返し","がぶり攻撃","がぶり返し","バックマウント攻撃","バックマウント返し","フロントツープラトン",
        "フロントスリープラトン","バックツープラトン","バックスリープラトン","コーナーツープラトン","コーナースリープラトン","入場パフォーマンス",
        "パフォーマンス","決めパフォーマンス"
        },
        {
        "Standing（Small Move）","Standing（Medium Move）","Standing（Big Move）","Running","Counter","Post","Post (Double Team)","Corner-to-Center Attack","Running to Outside the Ring",
        "Rope Slingshot Outside the Ring","Rope Slingshot from Apron to Inside of Ring",
        "Run Up Turnbuckle (Standing)","Run Up Turnbuckle (Down)","Jump onto Post","Dive from Top of Cage","Exchange Blows","Combo Clincher",

        "Front Grapple（Small Move）","Front Grapple（Medium Move）","Front Grapple（Big Move）","Back Grapple（Small Move）","Back Grapple（Medium Move）","Back Grapple（Big Move）",
        "Back Counter","Running at Downed Opponent","Opponent Down - Face Up, Near Head","Opponent Down - Face Up, Near Legs","Opponent Down - Face Down, Near Head","Opponent Down - Face Down, Near Legs",

        "Corner Grapple","Front Avalanche Setup Counter","Back Avalanche Setup Counter","Inside Apron Grapple","Outside Apron Grapple","Guard Position (MMA)",
        "Guard Position Counter (MMA)","Mount Position (MMA)","Mount Position Counter (MMA)","Back Mount Position (MMA)","Back Mount Position Counter (MMA)","Double Team - Front Grapple",

        "Triple Team - Front Grapple","Double Team - Back Grapple","Triple Team - Back Grapple","Double Team - Corner Grapple","Triple Team - Front Grapple","Entrance Ramp Performance",
        "Taunt/Performance","Coup De Grace Taunt"
        }
    };

    /// <summary>
    /// Allocates the arrays before Start runs; the 49 flags line up with the 49 names per language
    /// row.
    /// </summary>
    private void Awake()
    {
        Obj_Button = new GameObject[BUTTON_MAX];
        Obj_Label  = new GameObject[BUTTON_MAX];
        flg_SelectEquipment = new bool[49];
    }
	// Use this for initialization
	private IEnumerator Start ()
    {
        // Keeps Update from running before the yield below finishes, since Update uses buttons and
        // the scroll bar that only exist once Start completes.
        enabled = false;
        // Hides the children while the buttons are built; the loop at the end shows them again.
        for( int i=0; i<transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        GameObject _obj = GameObject.Find("UI_Root/MoveChangeName/FIlterList");
        dialog_FilterList = _obj.GetComponent<Dialog_FilterList>();
        _obj = GameObject.Find("UI_Root/MoveChangeName/MoveList");
        dialog_MoveList = _obj.GetComponent<Dialog_MoveList>();

        // Waits frame by frame until the prefab is loaded, because the loop below instantiates it.
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_MoveName", (asset) =>
        {
            prefab_Button_MoveName = asset as GameObject;
        }));

        Obj_ScrollView = transform.Find("ScrollView/BasePlane").gameObject;
        base_pos = Obj_ScrollView.transform.localPosition;
        // Top of the left column; each following button is placed 40 px lower.
        Vector3 pos = new Vector3(-834f, 190.35f, 0f);
        ChangeCommand.InitPad(PadPort.Pad1);

        for( int i = 0; i < BUTTON_MAX; i++ )
        {
            // Slot 0 is the existing select-all button, labelled by language and given a collider
            // for mouse hits; it is not instantiated.
            if( i == 0 )
            {
                Obj_Button[i] = transform.Find("All").gameObject;
                Obj_Label[i] = transform.Find("All/Label").gameObject;
                string[] _txt = { "全選択", "Select All" };
                Ngui_Lib.setText(Obj_Label[i], _txt[(int)SaveData.inst.optionSettings.language]);
                Ngui_Lib.AddBoxCollider(Obj_Button[i], 0f);
                continue;
            }

            Obj_Button[i] = GameObject.Instantiate(prefab_Button_MoveName);
            Obj_Button[i].transform.parent = Obj_ScrollView.transform;
            Obj_Button[i].transform.localScale = Vector3.one;
            Obj_Button[i].transform.localPosition = pos;
            buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
            // The 40 px row pitch must match the 40 px per row used by Scroll_Shift.
            pos.y -= 40f;
            string _text = button_name[(int)SaveData.inst.optionSettings.language, i - 1];
            buttonMoveName.SetLabel(_text);

            // After button 25 the position restarts at the top of the right column, so 26..49 form
            // the second column and button 26 sits beside button 1.
            if( i == 25 )
            {
                pos = new Vector3( - 614f, 190.35f, 0f);
            }
        }

        Obj_ScrollBar = transform.Find("ScrollBar/ScrollBarNob").gameObject;
        UISprite _sprite = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget _sp_widget = _sprite.GetComponent<UIWidget>();
        // Knob height: 560 / (500 / 300) = 336.
        float _scale = 500f / 300f;
        float _size = 560f / _scale;
        _sp_widget.height = (int)_size;
        //------------------------------
        //1スクロール分動かしたい場所から引く
        pos = Obj_ScrollBar.transform.localPosition;
        // Puts the knob's top edge at the track top: 280 - 336 / 2 = 112, which becomes
        // base_barpos for offset 0.
        pos.y = 280f - _size / 2f;
        Obj_ScrollBar.transform.localPosition = pos;
        base_barpos = pos;
        Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);
        //つまみの height はカンマ数だが 
        //スクロールにおける1のサイズと一致するので、スクロールと同じ距離動かすならそのまま使える

        barShift_num = ((float)(560 - _sp_widget.height) / 11f);

        ngui = Menu_ResourceManager.Get_Ngui();
        Active_Cursor = 0;
        flg_all_select = true;
        equipment_column = Column.Left;
        // Draws the first window (buttons 1..14 and 26..39) before the children are shown.
        UpdateButtons();
        for( int i = 0; i < transform.childCount; i++ )
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        enabled = true;
        startEndFlag = true;
    }
    /// <summary>
    /// Polls the request once per frame, then passes the loaded object to callback, which casts it.
    /// </summary>
    private IEnumerator LoadAsyncAsset( string path, System.Action<object> callback )
    {
        ResourceRequest resReq = Resources.LoadAsync( path );

        while( resReq.isDone == false )
        {
            yield return 0;
        }

        if( callback != null ) callback( resReq.asset );
    }

    //cursor column を受け取る関数
    public void GetCursor(int cursor, Column column)
    {
        Active_Cursor = cursor;

        //If the given column is Top, scroll to the top
        if(column == Column.Top)
        {
            // Top only resets the scroll to the first page; the column is left unchanged.
            scroll_limit_num = 0  + MAX_LIST_BUTTON - 1;
            now_scroll_limit_num = scroll_limit_num;
            return;
        }

        equipment_column = column;
        int temp = Active_Cursor;
        //右側の武器だったら、scroll_limit_numを調整する
        if(equipment_column == Column.Left)
        {
            // The left column ends at button 25.
            if(Active_Cursor > 25) {
                Active_Cursor = 25;
            }
            temp = Active_Cursor;
        }
        else
        {
            //0~24の値を25~49の値に変更する
            //25~49に変更後のActive_Cursorの値が0~24にするため25減らす
            if(Active_Cursor < 25)
            {
                Active_Cursor += 25;
            }
            if(Active_Cursor > BUTTON_MAX) {
                Active_Cursor = 49;
            }
            temp = Active_Cursor;
            // Turns a right column button back into its row for the scroll math, e.g. 35 to 10.
            if(temp > 25) {
                temp -= 25;
            }
        }

        scroll_limit_num = temp;

        // Rows below 14 are already on the first page.
        if(scroll_limit_num < 0 + MAX_LIST_BUTTON - 1)
        {
            scroll_limit_num = 0 + MAX_LIST_BUTTON - 1;
        }

        now_scroll_limit_num = scroll_limit_num;
    }

    //Moveボタンを選択したときにリストに戻し、前回選んでたリストから再開するための関数
    public void Return_SetCursor()
    {
        // Restores the index saved by the Cancel branch of UserInput.
        Active_Cursor = Return_Cursor;
    }

    /// <summary>
    /// Shows only the buttons inside the window in both columns and sets each button's ticked and
    /// highlighted state. For example, a limit of 20 gives _min 6 and _max 21, showing 7..20 and
    /// 32..45.
    /// </summary>
    private void UpdateButtons()
    {
        Check_All_SelectEquipment();
        int _min = scroll_limit_num - MAX_LIST_BUTTON + 1;
        if(_min < 0)
        {
            _min = 0;
            // Also repairs scroll_limit_num if it had dropped below 14.
            scroll_limit_num = 0 + MAX_LIST_BUTTON - 1;
        }
        int _max = _min + MAX_LIST_BUTTON;
        for(int i = 1; i < BUTTON_MAX; i++ )
        {
            Obj_Button[i].SetActive(false);
            if(_min < i) //_min より i が大きかったら True
            {
                if(i < _max) //_max より i が小さかったら True
                {
                    Obj_Button[i].SetActive(true);
                }
            }
            // The same window shifted by 25 for the right column.
            if(_min + 25 < i) //_min より i が大きかったら True
            {
                if(i < _max + 25) //_max より i が小さかったら True
                {
                    Obj_Button[i].SetActive(true);
                }
            }
            //以下選択時の表示
            buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
            // Only the button at Active_Cursor is highlighted; with -1, none is.
            if(Active_Cursor == i)
            {
                buttonMoveName.ChangeState( flg_SelectEquipment[i - 1], true );
            }
            else
            {
                buttonMoveName.ChangeState( flg_SelectEquipment[i - 1], false );
            }
        }
    }

    /// <summary>
    /// Colours select-all: red label and the "on" texture when every flag is set, otherwise a white
    /// label and the plain texture; while the cursor is on it, the "select" texture is kept
    /// instead.
    /// </summary>
    private void Check_All_SelectEquipment()
    {
        UILabel lbl = Obj_Label[0].GetComponent<UILabel>();
        lbl.color = Color.white;
        if(Active_Cursor == 0)
        {
            ngui.changeTexture(Obj_Button[0], "tournament_Nameplate_select");
        }
        foreach( bool _flg in flg_SelectEquipment )
        {
            //１つでも選択してなかったら全選択は選択状態にしない
            if( _flg == false )
            {
                if(Active_Cursor != 0)
                {
                    ngui.changeTexture(Obj_Button[0], "tournament_Nameplate");
                }
                // The first cleared flag resets flg_all_select and ends the scan.
                flg_all_select = false;
                return;
            }
        }
        lbl.color = Color.red;
        if(Active_Cursor != 0)
        {
            ngui.changeTexture(Obj_Button[0], "tournament_Nameplate_on");
        }
    }

    /// <summary>
    /// Sets every flag to the toggled value; right after a select-all press has ticked everything,
    /// the next press clears them all.
    /// </summary>
    private void Change_All_SelectEquipment()
    {
        flg_all_select = !flg_all_select;
        for( int i = 0; i < flg_SelectEquipment.Length; i++ )
        {
            flg_SelectEquipment[i] = flg_all_select;
        }
    }

    /// <summary>
    /// Handles at most one action per frame, checked in the order up, down, left, right, confirm,
    /// cancel; mouse input runs only when none of them fired.
    /// </summary>
    void UserInput()
    {
        if(skipInput){
            skipInput = false;
            return;
        }
        // Up moves one row and wraps: from select-all to 25 in the left column or 49 in the right,
        // and from 26 to select-all.
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Before_Cursor = Active_Cursor;
            Active_Cursor--;

            //右列で Active_Cursor が 25 になったら 0 を代入する
            if( equipment_column == Column.Right && Active_Cursor == 25)
            {
                Active_Cursor = 0;
            }
            int i_temp = Active_Cursor;
            if(i_temp >= 25)
            {
                i_temp -= 25;
            }
            // Scrolls up one row when the cursor reaches the row just above the window; with limit
            // 20 showing rows 7..20, moving from 7 to 6 gives 19. On the first page, going from
            // row 1 to select-all would drop the limit to 13, so it is restored and the method
            // returns.
            if(i_temp == scroll_limit_num - MAX_LIST_BUTTON + 1)
            {
                scroll_limit_num--;
                if(scroll_limit_num < 0 + MAX_LIST_BUTTON - 1)
                {
                    scroll_limit_num = now_scroll_limit_num;
                    return;
                }
                // Moves the remembered mouse row by the same amount the list scrolled.
                if(mouse_pos != 0){ mouse_pos = UpdateCursorPos( mouse_pos ); }
                now_scroll_limit_num = scroll_limit_num;
            }
            if(i_temp < 0)
            {
                if(equipment_column == Column.Right)
                {
                    Active_Cursor= 49;
                }
                else
                {
                    Active_Cursor = 25;
                }
                scroll_limit_num = 25;   //Active_cursor - 1の値をそのままいれたら19とか18でスクロールされるけど 
                                         //25にすれば、最下部まで移動できる              
                if(mouse_pos != 0){ mouse_pos = UpdateCursorPos( mouse_pos ); }
                now_scroll_limit_num = scroll_limit_num;
            }
            return;
        }
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Before_Cursor = Active_Cursor;
            
            // Down from select-all in the right column lands on 26.
            if(equipment_column == Column.Right && Active_Cursor == 0)
            {
                Active_Cursor = 25;
            }
            Active_Cursor++;
            // Before_Cursor holds the index from before this press, so going down from either
            // column's bottom wraps to select-all and the first page.
            if(Before_Cursor == 25 || Before_Cursor == 49)
            {
                Active_Cursor = 0;
                Before_Cursor = Active_Cursor;
                scroll_limit_num = 0 + MAX_LIST_BUTTON - 1;
                if(mouse_pos != 0){ mouse_pos = UpdateCursorPos( mouse_pos ); }
                now_scroll_limit_num = scroll_limit_num;
                return;
            }
            //連動に関する処理
            //Buttonが49ある時は0-24のボタンのみ代入するので、scroll_limit_numにも49を代入するのはおかしい
            //なので25以上のボタンの場合は25を減らして代入する。
            int temp = Active_Cursor;
            if(temp > 25 )
            {
                temp -= 25;
            }
            scroll_limit_num = temp;
            // The scroll stays while the new row is still inside the window; with limit 20, moving
            // to row 12 keeps 20, while moving to 21 scrolls to 21.
            if(now_scroll_limit_num > scroll_limit_num)
            {
                scroll_limit_num = now_scroll_limit_num;
                return;
            }
            if(mouse_pos != 0){ mouse_pos = UpdateCursorPos( mouse_pos ); }
            now_scroll_limit_num = scroll_limit_num;
            return;
        }
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // On select-all, left leaves the list for the exit item.
            if(Active_Cursor == 0)
            {
                if(Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid) {
                    Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
                }
                Menu_ChangeMoveName.flg_CursorListMove = true;

                Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
                return; //技リストへ
            }
            // From the left column, left hands focus to the move list.
            if(equipment_column == Column.Left)
            {
                if(Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid) {
                    Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
                }
             
                dialog_MoveList.GetCursor(Dialog_MoveList.CurPosInit.None); 
				return; //技リストへ
            }
            // From the right column, left moves to the same row in the left column, e.g. 30 to 5.
            equipment_column = Column.Left;
            Before_Cursor = Active_Cursor;
           
            int temp = 0;
            temp = Active_Cursor - 25;
            if(temp >= 0)
            {
                Active_Cursor = temp;
            }
            return;
        }
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Before_Cursor = Active_Cursor;

            int tmp = Active_Cursor + 25;
            // Right from 25 would give 50, which has no button, so the cursor goes to 49.
            if(tmp == BUTTON_MAX)
            {
                equipment_column = Column.Right;
                Active_Cursor = 49;
                return;
            }
            // From the right column or select-all, right hands focus to the filter list and passes
            // the row number; -1 then clears the highlight here.
            if(tmp > BUTTON_MAX || Active_Cursor == 0)
            {
                if(Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid) {
                    Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
                }
                
                Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
                if(Active_Cursor>25){
                    Active_Cursor -= 25;
                }
                dialog_FilterList.GetCursor(Active_Cursor, Column.Left);
                Active_Cursor = -1;

                return;  //フィルターリストへ
            }
            equipment_column = Column.Right;
            Active_Cursor = tmp;
            return;
        }
        // Toggles select-all or the single category, then asks the move list to rebuild.
        if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            if( Active_Cursor == 0 )
            {
                Change_All_SelectEquipment();
                dialog_MoveList.Init_MoveList();
                return;
            }
            flg_SelectEquipment[Active_Cursor - 1] = !flg_SelectEquipment[Active_Cursor - 1];
            dialog_MoveList.Init_MoveList();
            return;
        }
        if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            // Saves the mode and cursor for coming back, then moves focus to the exit item.
            Menu_ChangeMoveName.return_mode = Menu_ChangeMoveName.select_mode;
            if(Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid) {
                Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
            }
            Return_Cursor = Active_Cursor;

            Menu_ChangeMoveName.flg_CursorListMove = true;
            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
            return;
        }
        Mouse_Input();
    }

    /// <summary>
    /// Moves the knob down barShift_num per row of offset; a limit of 25 means offset 11, about 224
    /// px below base_barpos.
    /// </summary>
    private void ScrollBar_Shift()
    {
        int i_scroll_size = 0;
        Vector3 pos = base_barpos;
        i_scroll_size = scroll_limit_num - MAX_LIST_BUTTON + 1;
        if(i_scroll_size <= 0)
        {
            i_scroll_size = 0;
        }

        //1スクロールあたりbarShift_num分ずれる（ピクセルサイズが存在するから小数点切り捨てでも支障がない） 

        pos.y -= barShift_num * i_scroll_size;
        Obj_ScrollBar.transform.localPosition = pos;
    }
    /// <summary>
    /// Raises the scroll view 40 px per row of offset so the rows move up; a limit of 17 means 120
    /// px.
    /// </summary>
    private void Scroll_Shift()
    {
        int i_scroll_size = 0;
        Vector3 pos = base_pos;
        i_scroll_size = scroll_limit_num - MAX_LIST_BUTTON +1;
        if(i_scroll_size <= 0)
        {
            i_scroll_size = 0;
        }
        pos.y += 40f * i_scroll_size;
        Obj_ScrollView.transform.localPosition = pos;
    }

    /// <summary>
    /// Shifts a cursor by the change from now_scroll_limit_num to scroll_limit_num so it keeps its
    /// screen row; cursor 10 with old limit 20 and new limit 19 returns 9. It must run before
    /// now_scroll_limit_num is updated. With flg_keep_cursor set, it returns the cursor unchanged.
    /// </summary>
    private int UpdateCursorPos( int cursor )
    {
        
        if(Menu_MouseInput.flg_keep_cursor) { return cursor; }
        cursor = now_scroll_limit_num - cursor;
        return scroll_limit_num - cursor;
    }

    /// <summary>
    /// Lets Menu_MouseInput change the limit, then wraps it: below 14 becomes 25, above 25 becomes
    /// 14.
    /// </summary>
    private void ScrollWheel()
    {
        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
        if(scroll_limit_num < 0 + MAX_LIST_BUTTON - 1)
        {
            scroll_limit_num = 25;
        }
        if(scroll_limit_num > 25)
        {
            scroll_limit_num = 0 + MAX_LIST_BUTTON - 1;
        }
        now_scroll_limit_num = scroll_limit_num;
    }
    /// <summary>
    /// Runs every frame before the focus check. It follows knob drags and, when focus is elsewhere
    /// but the mouse mode points at this list, moves focus here on hover or click.
    /// </summary>
    private void Check_MouseCursor_Hit()
    {
        if( Menu_ChangeMoveName.flg_reset_dialog || Menu_ChangeMoveName.flg_return_menu ) { return; }
        // 技名簡易入力が開かれていたらマウスでの操作ができないようにする
        if( Dialog_MoveList.flg_set_name ) { return; }
        // During a drag the knob position becomes a limit: 61 px below base gives 61 / 20.36 ≈
        // 2.99, truncated to 2, so 16, then clamped to 14..25.
        if( Menu_ChangeMoveName.flg_drag_on )
        {
            if( Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterSlot ) { return; }
            if( Input.GetMouseButton( 0 ) )
            {
                Menu_MouseInput.DragScrollBar( Obj_ScrollBar, false );
                float _i_size = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
                _i_size /= barShift_num;
                scroll_limit_num = (int)_i_size + (MAX_LIST_BUTTON - 1);
                if(scroll_limit_num < 0 + MAX_LIST_BUTTON - 1)
                {
                    scroll_limit_num = 0+ MAX_LIST_BUTTON - 1;
                }
                if(scroll_limit_num > 25)
                {
                    scroll_limit_num = 25;
                }
                if(now_scroll_limit_num == scroll_limit_num)
                {
                    return;
                }

                //ドラッグ時はスクロールリミットに合わせてカーソルに保存された値を変更しないと
                //scroll_limit_num を基準に以下関数が条件分岐なので カーソルだけがスクロールする事になる
                Active_Cursor = UpdateCursorPos( Active_Cursor );

                now_scroll_limit_num = scroll_limit_num;

                return;
            }
            // Releasing the button ends the drag.
            Menu_ChangeMoveName.flg_drag_on = false;
        }

        if( !Menu_MouseInput.Check_HitObject() )
        {
            // -1 stops click and wheel handling in Mouse_Input.
            mouse_pos = -1;
            return;
        }

        if(( Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterSlot ) && Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.FilterSlot )
        {
            if( Obj_Button[0] == Menu_MouseInput.GetHiTObject() )
            {
                if( Input.GetMouseButtonDown( 0 ) )
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

                    mouse_pos = 0;
                    Active_Cursor = mouse_pos;
                    Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                    return;
                }
                if( ( mouse_pos != 0 ) )
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

                    mouse_pos = 0;
                    Active_Cursor = mouse_pos;
                    Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                }
                return;
            }
            for(int i = 1; i < BUTTON_MAX; i++)
            {
                if( (GameObject)Obj_Button[i] == Menu_MouseInput.Check_HitObject())
                {
                    buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
                    if( buttonMoveName.InputMouse() )                 
                    {
                        //クリック
                        if( Input.GetMouseButtonDown( 0 ) )
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                            
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                            // Buttons above 25 are in the right column.
                            equipment_column = ( i > 25 ) ? Column.Right : Column.Left;
                            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                        }
                        // After a click mouse_pos already equals i, so the hover handling below is
                        // skipped.
                        if(mouse_pos ==i)
                            return;
                        
                        //マウスが移動しているときは下に

                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        equipment_column = ( i > 25 ) ? Column.Right : Column.Left;
                        Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                        break;
                    }
                }
            }
            return;

        }
        else if(( Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.FilterSlot ))
        {
            return;
        }
        //スクロールバー追加
        if( Obj_ScrollBar == Menu_MouseInput.GetHiTObject() )
        {
            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
            return;
        }
        if( Obj_Button[0] == Menu_MouseInput.GetHiTObject() )
        {
            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
            return;
        }
        for(int i = 1; i < BUTTON_MAX; i++)
        {
            buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
            if( buttonMoveName.InputMouse() )                 
            {
                //当たり判定時に選択にする
                Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                break;
            }
        }
    }

    /// <summary>
    /// マウスでの操作
    /// </summary>
    private void Mouse_Input()
    {
        //スクロールバーのためだけに　本当すみません
        if( Obj_ScrollBar == Menu_MouseInput.GetHiTObject() )
        {
            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
            // Holding the button on the knob starts a drag that Check_MouseCursor_Hit follows on
            // later frames.
            if( Input.GetMouseButton( 0 ) )
            {
                Menu_ChangeMoveName.flg_drag_on = true;
            }
            return;
        }

        // The wheel and clicks need mouse_pos to be other than -1; a click toggles the hovered
        // entry just like Confirm.
        if((mouse_pos > -1) && (Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.FilterSlot) )
        {
            ScrollWheel();
            //クリック
            if( Input.GetMouseButtonDown( 0 ) )
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

                Active_Cursor = mouse_pos;
                if( Active_Cursor == 0 )
                {
                    Change_All_SelectEquipment();
                }
                else
                {
                    flg_SelectEquipment[Active_Cursor - 1] = !flg_SelectEquipment[Active_Cursor - 1];
                }
                dialog_MoveList.Init_MoveList();
                return;
            }
        }

        // Hovering select-all moves the cursor there with a sound, unless it is already there.
        if( Obj_Button[0] == Menu_MouseInput.GetHiTObject() )
        {
            if( mouse_pos == 0) { return; }
            if( Active_Cursor == 0 )
            {
                mouse_pos  = 0;
                return;
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
            mouse_pos = 0;
            Active_Cursor = mouse_pos;
            return;
        }
        for(int i = 1; i < BUTTON_MAX; i++)
        {
            buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
            if( buttonMoveName.InputMouse())
            {
                // Hovering the same button, or the one the cursor is already on, plays no sound
                // and keeps focus as it is.
                if( mouse_pos == i ) { continue; }
                //選択しているボタンのときは採用しない
                if( Active_Cursor == i )
                {
                    mouse_pos = Active_Cursor;
                    continue;
                }
                //マウスが移動しているときは下に
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
                mouse_pos = i;
                Active_Cursor = mouse_pos;
                
                equipment_column = Column.Left;
                if( Active_Cursor > 25 )
                {
                    equipment_column = Column.Right;
                }
                break;
            }
        }
    }

     /// <summary>
     /// Unfocused frames hide the highlight and reset delay. Focused frames wait out delay, then
     /// read input, redraw the buttons and place the list and knob, in that order, so the drawing
     /// uses this frame's cursor and scroll.
     /// </summary>
     void Update()
    {
        //一部を(気持ち的に)待ちにして遅延させたいが
        //リストが更新されたときだけにしたい
        Check_MouseCursor_Hit();
        if( Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterSlot )
        {
            delay = 1f;
            Active_Cursor = -1;
            UpdateButtons();
            return;
        }

        if( delay >0)
        {
            delay -= Time.deltaTime * 40f;
            return;
        }
        UserInput();
        UpdateButtons();
        Scroll_Shift();
        ScrollBar_Shift();
    }
}
