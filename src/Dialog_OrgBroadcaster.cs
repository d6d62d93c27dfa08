/*
 * Runs a broadcaster contract dialog with seven buttons: indexes 0 to 4 are broadcasters, 5 is
 * cancel and 6 is OK. Awake labels every button, paints the organization's current broadcaster
 * yellow with its switch ON, and blanks the switch of each broadcaster the organization cannot
 * contract. Each frame, Update reads mouse and then pad input, redraws the buttons and refreshes
 * the conditions panel. Confirming on a broadcaster only changes the pending result. OK with a
 * changed result writes it to the organization and opens an event dialog, and closing that dialog
 * or cancelling re-enables the management menu and destroys this dialog.
 */
using UnityEngine;

public class Dialog_OrgBroadcaster : MonoBehaviour
{
    /// <summary>
    /// Cancel clears this flag, and the next Update then re-enables the management menu and
    /// destroys the dialog; OK leaves it set so Update can wait for the event dialog instead.
    /// </summary>
    private bool flg_Active ;     //このダイアログのアクティブフラグ
    private bool isEvent;

    private int Active_Cursor ;   //現在のカーソル位置
    /// <summary>
    /// Set to -1 while the mouse is over no object, so moving back onto any button counts as a new
    /// hover and plays the cursor sound again.
    /// </summary>
    private int Mouse_Cursor;     //前回のマウスの位置

    /// <summary>
    /// Filled in Awake only when one of the five button indexes equals the organization's
    /// broadcaster; otherwise it keeps the enum's default value.
    /// </summary>
    Broadcaster before_broadcaster;      //開始時の選択中放送局ボタン

    /// <summary>
    /// Pending choice; while it equals before_broadcaster the OK button is drawn grey, mouse input
    /// skips it, and left and right input is ignored.
    /// </summary>
    private Broadcaster result;          //選択している放送局

    //定数
    private const int BUTTON_MAX = 7;       //ボタン数

    //obj
    private GameObject obj_Dialog;
    private GameObject obj_Base;
    /// <summary>
    /// Needs at least BUTTON_MAX entries in the order broadcasters 0 to 4, cancel, OK; obj_text
    /// needs five entries, one for each line of the conditions panel.
    /// </summary>
    public GameObject[] obj_button ;
    public GameObject[] obj_text;

    /// <summary>
    /// One entry per broadcaster button, sized 5 in Awake.
    /// </summary>
    private LABEL_COLOR[] label_color ;

    /// <summary>
    /// The integer value of each member indexes change_color in UpdateButtonColor, so the members
    /// must stay in the order white, red, yellow.
    /// </summary>
    enum LABEL_COLOR
    {
        WHITE,
        RED,
        YELLOW,
    }

    private Ngui_Lib ngui;

    Dialog_Event dialog_Event;

    void Awake()
    {
        FP_ProgressData FP = FP_ProgressData.GetCurrent();

        flg_Active = true;
        ngui = Menu_ResourceManager.Get_Ngui();



        //親オブジェクトを指定
        gameObject.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        // Assigning transform.parent keeps the world transform, so the local scale is reset to one
        // afterwards to match the UI camera's space.
        gameObject.transform.localScale = Vector3.one;

        //生成したDialog情報を記憶
        obj_Base = transform.Find("BasePlane").gameObject;

        //ラベルカラー
        label_color = new LABEL_COLOR[5];

        //拠点名、利用条件
        GameObject obj_Element = transform.Find("BasePlane/TableElement").gameObject;
        string[] text = new string[2] { "Broadcaster", "InstallationPoint" };
        // The integer value of the language setting picks the row and the loop index picks the
        // column, so each row holds the two headers in the same order as text.
        string[,] text_Menu = { { "エリア", "必要ＭＰ" }, { "Broadcast Range", "MP Cost" } };
        for ( int i = 0 ; i < 2 ; i++ )
        { 
            GameObject obj = obj_Element.transform.Find(text[i]).gameObject;
            SetLabel(obj, text_Menu[(int)SaveData.inst.optionSettings.language, i]);
        }

        // Every broadcaster button is first reset to white; the one matching the current contract
        // is then repainted yellow, so the yellow call has to come after the white one.
        for (int i = 0; i < 5; ++i)
        {
            //タイトルボタン
            GameObject Obj_Switch = obj_button[i].transform.Find("Switch").gameObject;
            ngui.changeTexture(Obj_Switch, "tournament_Nameplate");

            label_color[i] = LABEL_COLOR.WHITE;

            UpdateButtonColor(i, LABEL_COLOR.WHITE);

            //現在の放送局ボタンの色を変えておく
            if ((int)FP.Get_playerOrganization().broadcaster == i)
            {
                before_broadcaster = (Broadcaster)i;
                result = before_broadcaster;
                label_color[i] = LABEL_COLOR.YELLOW;
                UpdateButtonColor(i, LABEL_COLOR.YELLOW);

                //現在の放送局はswitchをONにする
                SetLabel(Obj_Switch, "ON");
            }
        }

        //ラベル付け
        string[] menu_date = {"/月", "/month" };
        // Runs after the loop above, so a broadcaster whose conditions are no longer met loses its
        // switch text even if it is the current contract. The empty switch text is the marker that
        // GetLabel and Input_Confirm treat as an unusable button.
        for ( int i = 0 ; i < 5 ; i++ )
        {
            // 契約できない場合はスイッチを空にする
            if (!Check_SelectItem(i))
            {
                SetLabel(obj_button[i].transform.Find("Switch").gameObject, string.Empty);
            }

            // 放送局名 ２行
            BroadcasterParam param = BroadcasterData.GetBroadcasterParam((Broadcaster)i);
            // The second line is the broadcaster's Installation_Point followed by the per-month
            // suffix in the chosen language.
            Set_BroadcasterButtonLabel(obj_button[i],
                                       param.label[(int)SaveData.inst.optionSettings.language],
                                       param.Installation_Point+menu_date[(int)SaveData.inst.optionSettings.language]);
        }

        //キャンセルボタン
        string[] text_Cancel = { "キャンセル", "Cancel" };
        // Cancel and OK carry their "label" child directly under the button object, unlike the
        // broadcaster buttons.
        SetLabel( obj_button[ 5 ] , text_Cancel[ (int)SaveData.inst.optionSettings.language ] ) ;
        //決定ボタン
        string[] text_Decide = { "決定", "OK" };
        SetLabel( obj_button[ 6 ] , text_Decide[ (int)SaveData.inst.optionSettings.language ] ) ;
    }

    //==================
    // 開始処理
    //==================
    void Start()
    {
        Active_Cursor = 0;
        // Draws the first highlight at index 0 before any input has been read.
        UpdateButton();
    }

    //ボタンのラベル設定 text...ボタンに表示される文字
    void SetLabel(GameObject obj, string text)
    {
        // Assumes a child named "label" with a UILabel directly under obj.
        UILabel Label = obj.transform.Find("label").GetComponent<UILabel>();
        Label.text = text;
    }

    string GetLabel(GameObject obj)
    {
        // Reads only the switch text of a broadcaster button; the empty string means Awake judged
        // the broadcaster not contractable.
        GameObject Obj_Switch = obj.transform.Find("Switch").gameObject;
        UILabel Label = Obj_Switch.transform.Find("label").GetComponent<UILabel>();
        return Label.text;
    }

    //ボタンの更新　Active_Cursorで判定
    void UpdateButton()
    {
        // The button under the cursor gets the "on" texture. For broadcaster buttons the texture
        // goes on their two child plates. OK is grey while the choice is unchanged, except when
        // the cursor is on it, because the cursor test comes first.
        for (int i = 0; i < BUTTON_MAX; ++i)
        {
            //放送局ボタン
            if (i == Active_Cursor)
            {
                if ( i < 5 )
                {
                    Update_BroadcasterButton(obj_button[i], true);
                }
                else
                {
                    ngui.changeTexture(obj_button[i], "None_button_on");
                }
            }
            else if (i < 5 )
            {
                Update_BroadcasterButton(obj_button[i], false);            
            }
            else if(before_broadcaster == result && i == BUTTON_MAX - 1)//決定ボタン
            {
                ngui.changeTexture(obj_button[i], "None_button_off");
            }
            else//キャンセル、決定ボタン
            {
                ngui.changeTexture(obj_button[i], "tournament_Nameplate");
            }
        }

        // Runs every time the buttons are redrawn, so the panel always follows Active_Cursor.
        Update_AreaInformation();
    }

    /// <summary>
    /// 放送局ボタン表示文字を決める
    /// </summary>
    /// <param name="obj">ターゲットオブジェクト</param>
    /// <param name="itemName">１行目に表示する放送局名</param>
    /// <param name="installationPoint">２行目に表示する設置条件</param>
    void Set_BroadcasterButtonLabel(GameObject obj, string itemName, string installationPoint)
    {
        SetLabel(obj.transform.Find("Broadcaster").gameObject, itemName);
        SetLabel(obj.transform.Find("InstallationPoint").gameObject, installationPoint);
    }

    /// <summary>
    /// 放送局ボタンの選択状態を変更する
    /// </summary>
    /// <param name="obj">ターゲットオブジェクト</param>
    /// <param name="flg">表示更新有無（true：有効, false：無効）</param>
    void Update_BroadcasterButton(GameObject obj, bool flg)
    {
        string[] text = new string[2] { "Broadcaster", "InstallationPoint" };
        // Changes the texture of the two plates rather than the button root; the flag picks
        // between the highlighted and the plain texture.
        foreach ( string str in text )
        {
            if (flg)
            {
                ngui.changeTexture(obj.transform.Find(str).gameObject, "None_button_on");
            }else{
                ngui.changeTexture(obj.transform.Find(str).gameObject, "tournament_Nameplate");
            }
        }
    }

    //契約状態に応じてラベルを変更
    void UpdateButtonColor(int cursor, LABEL_COLOR color)     //カーソルの位置, 契約状態
    {
        Color[] change_color = { Color.white, Color.red, Color.yellow };
        string[] material_name = new string[] {"Switch", "Broadcaster", "InstallationPoint"};

        foreach ( string str in material_name )
        {
            // Each of the three parts must have a "label" child; the font color comes from the
            // enum value, e.g. YELLOW selects index 2, which is Color.yellow.
            GameObject label = obj_button[cursor].transform.Find(str + "/label").gameObject;
            Ngui_Lib.Change_FontColor(label, change_color[(int)color], 1.0f);
        }
    }

    /// <summary>
    ///    キーボード入力
    /// </summary>
    private void Keybord_Input()
    {
        // The else-if chain with its returns handles at most one action per frame, with confirm
        // and cancel checked before the cursor keys.
        if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
        {
            // 決定
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
            Input_Confirm();
            return;
        }
        else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
        {
            // キャンセル
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
            flg_Active = false;
            return;
        }
        else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
        {
            // 上
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
            Active_Cursor--;
            // Up and down wrap over 0 to 5 only, so OK is never reached this way. For example, up
            // from 0 gives 5, and down from 6 gives 7, which wraps to 0.
            if ( Active_Cursor < 0 )
            {
                Active_Cursor = 5;
            }
            return;
        }
        else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
        {
            // 下
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
            Active_Cursor++;
            if ( Active_Cursor > 5 )
            {
                Active_Cursor = 0;
            }
            return;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            // Left and right move between cancel and OK only after a different broadcaster has
            // been picked.
            if( before_broadcaster == result ){
                return;
            }
            // 左
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            --Active_Cursor;
            // Left from any broadcaster, or from 5 (giving 4), lands on 6, and left from 6 gives
            // 5. Right from 6 gives 7, which wraps to 5.
            if (Active_Cursor < 5)
            {
                Active_Cursor = 6;
            }
            return;
        }
        else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) )
        {
            if( before_broadcaster == result ){
                return;
            }
            // 右
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
            ++Active_Cursor;
            if ( Active_Cursor > 6 )
            {
                Active_Cursor = 5;
            }
            return;
        }
        else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.XButton ) ){
            Get_PopularityAverage();
        }
    }

    /// <summary>
    /// マウス入力処理
    /// </summary>
    private bool Mouse_Input()
    {
        // A right click cancels, and the true result makes User_Input skip the pad for this frame;
        // every other path returns false, so pad input is still read after a mouse click.
        if ( Input.GetMouseButtonDown( 1 ) )
        {
            flg_Active = false ;
            return true ;
        }

        if( !Menu_MouseInput.Check_HitObject() )
        {
            Mouse_Cursor = -1;
            return false;
        }
        
        for( int i = 0 ; i < BUTTON_MAX ; i++ )
        {
            if ( obj_button[ i ] == Menu_MouseInput.GetHiTObject() )
            {
                // The greyed OK button neither takes hover nor clicks while the choice is
                // unchanged.
                if ( before_broadcaster == result && i == BUTTON_MAX - 1 )
                {
                    continue;
                }
                else if( Input.GetMouseButtonDown( 0 ) )
                {
                    // A left click moves the cursor to the clicked button and confirms it at once.
                    Mouse_Cursor = i;
                    Active_Cursor = Mouse_Cursor;
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
                    Input_Confirm();

                    break;
                }
                else if ( Active_Cursor == i )
                {
                    Mouse_Cursor = Active_Cursor;
                }
                else if ( Mouse_Cursor != i )
                {
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f ) ;
                    Mouse_Cursor = i;
                    Active_Cursor = Mouse_Cursor;
                }
            }
        }
        return false;
    }

    //==================
    // 入力決定
    //==================
    void Input_Confirm()
    {
        // The work depends on the cursor. A broadcaster button only updates the pending choice and
        // its colors, 5 cancels, and 6 applies the choice if it differs from the starting one.
        FP_ProgressData FP = FP_ProgressData.GetCurrent();
        FP_OrgData org = FP.Get_playerOrganization();
        

        //放送局ボタンが押されていた場合
        if (Active_Cursor < 5)
        {
            //使用不能ボタンの場合
            if (GetLabel(obj_button[Active_Cursor]) == string.Empty)
            {
                return;
            }

            //放送局ボタンの押下状態を更新
            for (int i = 0; i < 5; ++i)
            {
                if (GetLabel(obj_button[i]) == string.Empty)
                {//ラベルが空の場合は使用不可能ボタンなので処理しない
                    continue;
                }

                if (Active_Cursor == i)
                {//現在カーソルが合わせられている場所
                    // Yellow marks a pick equal to the contract held at the start and red a
                    // different one. Every other usable broadcaster is switched OFF and painted
                    // white, and blank switches are left blank.
                    result = (Broadcaster)i;
                    SetLabel(obj_button[i].transform.Find("Switch").gameObject, "ON");//スイッチ
                    if (Active_Cursor == (int)before_broadcaster)
                    {
                        UpdateButtonColor(i, LABEL_COLOR.YELLOW);
                    }
                    else
                    {
                        UpdateButtonColor(i, LABEL_COLOR.RED);
                    }

                }
                else
                {
                    SetLabel(obj_button[i].transform.Find("Switch").gameObject, "OFF");//スイッチ
                    UpdateButtonColor(i, LABEL_COLOR.WHITE);
                }
            }
            return;
        }

        //キャンセルボタンだった場合
        else if (Active_Cursor == 5)
        {
            flg_Active = false;
            return;
        }


        //放送局ボタン情報をチェック
        if ( result == before_broadcaster )
        {
            return;
        }

        //========================
        //============ここから決定処理

        //ダイアログを消去
        Ngui_Lib.change_color_alpha(obj_Base, 0.0f);

        //イベントをセットする
        Set_Event();
        
        //放送局を変更する
        org.broadcaster = result;
    }

    //==================
    // 放送局を契約できるかどうか   cursor...ボタンカーソル
    //==================
    bool Check_SelectItem(int cursor)
    {
        // A broadcaster is contractable only if all four checks pass. Example: mp 300 against a
        // Necessary_point of 500 fails at the first check, while a Necessary_point of 0 skips the
        // MP check entirely.
        FP_ProgressData FP = FP_ProgressData.GetCurrent();
        FP_OrgData org = FP.Get_playerOrganization();
        FP_Country cuntry = org.country;

        //枠からユーザーの所属団体、選択肢作る国を取得
        BroadcasterParam param = BroadcasterData.GetBroadcasterParam((Broadcaster)cursor);


        //資金
        if (org.mp < param.Necessary_point && param.Necessary_point != 0)
        {
            return false;
        }

        //所属団体人数
        if ( org.GetWrestlerNum() < param.Necessary_people )
        {
            return false;
        }

        //団体人気
        int Popularity = org.popularity[(int)cuntry];
        if ((int)FP_ProgressData.Get_Rank(Popularity) < (int)param.org_popularity)
        {
            return false;
        }

        //平均レスラー人気
        if( (int)Get_PopularityAverage() < (int)param.wrestler_popularity )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 平均人気ランクを取得
    /// </summary>
    /// <returns>平均人気ランク</returns>
    Rank Get_PopularityAverage()
    {
        FP_ProgressData FP = FP_ProgressData.GetCurrent();
        FP_OrgData org = FP.Get_playerOrganization();

        // Averages over all of the organization's wrestlers, and the result is compared as a rank
        // in Check_SelectItem.
        return org.GetAveragePopularityRank_AllWrestlers();
    }

    //==================
    // 右側の説明文を更新
    //==================
    void Update_AreaInformation()
    {
		//条件文切り替え用
		string[,] Tab_Item = {
			{ "契約条件 : " , "本拠地の団体人気" + "\u3000\u3000\u3000" + "：" + "\u3000" , "所属レスラー数" + "\u3000\u3000\u3000\u3000" + "：" + "\u3000" , "所属レスラーの平均人気" + "：" + "\u3000" , "所有ＭＰ\u3000\u3000\u3000\u3000\u3000\u3000\u3000：\u3000" }
			,{ "Contract Terms\t\t\t: " , "Domestic Popularity\t  : " , "Signed Wrestlers\t\t  : " , "Avg. Wrestler Popularity : " , "Current MP\t\t\t\t : " }
		} ;

        string[] text_Over = { "以上", string.Empty };
		
		string[] text_People = { "人以上", " wrestler"};
		
		//ユーザー設定言語
		Language language = SaveData.inst.optionSettings.language;
		
        //ボタンカーソル位置が放送局じゃないなら
        if( Active_Cursor >= 5 )
        {
            for (int i = 0; i < 5; ++i)
            {
                Ngui_Lib.setText(obj_text[i], Tab_Item[(int)language, i]);
            }

            return;
        }


        BroadcasterParam param = BroadcasterData.GetBroadcasterParam((Broadcaster)Active_Cursor);

        //放送局名
        string text = Tab_Item[(int)language, 0] + param.label[(int)language];
        Ngui_Lib.setText(obj_text[0], text);

        //団体人気
        text = Tab_Item[(int)language, 1];
        if ( param.org_popularity != 0 )
        {
            // Requirements of 0 are left off, so the line shows only its header.
            text += param.org_popularity + text_Over[(int)language];
        }
        Ngui_Lib.setText(obj_text[1], text);

        //所属レスラー数
        text = Tab_Item[(int)language, 2] + param.Necessary_people;
        if (param.Necessary_people == 0)
        {//0人の場合は「0」を消去
            // Replace removes every "0" character in the line, not only the appended count; e.g.
            // "Signed Wrestlers\t\t  : 0" loses its trailing 0.
            text = text.Replace("0", string.Empty);
        }
        else
        {
            text += text_People[(int)language];
        }
        Ngui_Lib.setText(obj_text[2], text);

        //所属レスラーの平均人気
        text = Tab_Item[(int)language, 3];
        if( param.wrestler_popularity != 0 )
        {
            text += param.wrestler_popularity + text_Over[(int)language];
        }
        Ngui_Lib.setText(obj_text[3], text);

        //所有ＭＰ
        text = Tab_Item[(int)language, 4] + param.Necessary_point;
        if (param.Necessary_point == 0)
        {//0pの場合は文字を消して「0」を消去
            // Same rule for MP: a cost of 0 leaves only the header, and any other cost gets the
            // "or more" suffix, which is empty in English.
            text = text.Replace("0", string.Empty);
        }
        else
        {
            text += text_Over[(int)language];
        }
        Ngui_Lib.setText(obj_text[4], text);
    }

    private void User_Input()
    {
        // Mouse input is handled first, and only a right-click cancel stops the pad from being
        // read in the same frame.
        if( Mouse_Input() )
        {
            return ;
        }

        Keybord_Input();
    }

    //イベントを登録する
    void Set_Event()
    {
        //現在の所属団体の言語設定で対応する
        int language_now = (int)SaveData.GetLanguage();

        obj_Dialog = ( Instantiate( Resources.Load( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof( GameObject ) ) ) as GameObject );
        dialog_Event = obj_Dialog.GetComponent<Dialog_Event>();

        // The messages depend on the enum order. Moving to None from a contract is a cancellation,
        // a lower value is a downgrade naming both broadcasters, and a higher value is an upgrade
        // naming the new one. Satellite gets its own background image.
        if( result == Broadcaster.None && before_broadcaster != Broadcaster.None )
        {//放送局解約
            dialog_Event.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.BROADCASTER_NOTHING, string.Empty, string.Empty), Dialog_Event.SE.BAD, FP_EventBG.None , true );
        }
        else
        {
            BroadcasterParam before_param = BroadcasterData.GetBroadcasterParam(before_broadcaster);
            BroadcasterParam after_param = BroadcasterData.GetBroadcasterParam((Broadcaster)result);

            if( result < before_broadcaster )
            {//格下げ契約
                dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.BROADCASTER_BAD, before_param.label[language_now], after_param.label[language_now]), Dialog_Event.SE.BAD, FP_EventBG.BROADCAST, false);
            }
            else if( result > before_broadcaster)
            {//格上げ契約
                FP_EventBG bg = FP_EventBG.BROADCAST;
                if( (Broadcaster)result == Broadcaster.Satellite )
                {//最上位のもの（表示する画像が変わる）
                    bg = FP_EventBG.SATERIGHT;
                }
                dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.BROADCASTER_GOOD, after_param.label[language_now], string.Empty), Dialog_Event.SE.GOOD, bg, false);
            }
        }

    }

    //==================
    // 更新処理
    //==================
    void Update()
    {
        // While the event dialog is active this dialog takes no input. Once it reports inactive,
        // both dialogs are destroyed and the management menu is enabled again.
        if (dialog_Event != null)
        {
            if (dialog_Event.flg_Active)
            {
                return;
            }
            else
            {
                dialog_Event = null;
                GameObject.Destroy(obj_Dialog);

                //メニューのスクリプトをアクティブにする
                GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().enabled = true;

                Destroy(gameObject);
                return;
            }
        }

        // Input comes before the redraw, so a cursor move shows in the same frame.
        User_Input();
        UpdateButton();

        // Reaching this point with the flag cleared means cancel was chosen, so the menu is
        // re-enabled and the dialog is destroyed without an event.
        if (flg_Active)
        {
            return;
        }
        
        //メニューのスクリプトをアクティブにする
        GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().enabled = true;

        Destroy(gameObject);
    }
}
