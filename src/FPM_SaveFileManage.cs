/*
 * Runs the save/load list screen. SettingData reads the entry count from
 * FP_SaveFileListManager.inst.saveDataList and decides whether a leading "new save" row is shown,
 * which happens in save mode with fewer than 10 entries. It then activates that many rows, fills
 * them in Set_Button and places the cursor. SetShow(true) starts a fade-in, and Update runs the
 * states fade_in, wait (pad and mouse input), dlg (while a confirm dialog is open) and fade_out,
 * then hides the child base object. The onSelect, onDecide and onCancel callbacks report the row
 * index, and Save maps that index back to a list entry before writing the progress data and the
 * list file.
 */
using UnityEngine;

public class FPM_SaveFileManage : MonoBehaviour {

	/// <summary>
	/// Only save has its own branch in Confirm; load, delete and any other value go straight to
	/// onDecide.
	/// </summary>
	public enum eMode	{	save = 0,	load,	delete,		num	}
    /// <summary>
    /// Pad input is read from any port.
    /// </summary>
    private PadPort padPort = PadPort.Any;
    /// <summary>
    /// Set in Awake only while still null, so the first instance to wake keeps it.
    /// </summary>
    public static FPM_SaveFileManage inst;


    
    // 以下の２つはInspectorから設定
    [SerializeField]    UILabel[]   _title_text;     // 表示タイトル文字
    /// <summary>
    /// Index i is the screen row. When the new-save row is shown, row 0 is that slot and row i
    /// shows saveDataList[i - 1]. Set_Button and Update_Cursor index this array by row, so it needs
    /// at least _max_cursor entries.
    /// </summary>
    [SerializeField]    FPM_SaveFileItem[]    _item_obj_list;



    /// <summary>
    /// Its y is moved to the selected row's y minus 1 in Update_Cursor; x and z are left as they
    /// are.
    /// </summary>
    [SerializeField] GameObject _cursor_obj;



    /// <summary>
    /// First child of this object; activated by SetShow(true) and deactivated when the fade-out
    /// ends.
    /// </summary>
    private GameObject _base_obj;


    // ダイアログ関係
    [SerializeField]    GameObject          _dlg_ok_prefab;
    /// <summary>
    /// Created from the prefabs in OpenDialog and set back to null in CheckDialog once the dialog
    /// has closed.
    /// </summary>
    private Dialog_OK                       _dlg_ok_obj;
    [SerializeField]    GameObject          _dlg_select_prefab;
    private Dialog_Select                   _dlg_select_obj;
    
    // ステート
    private enum eState
    {   fade_in,
        /// <summary>
        /// Update has no case for not_input, so nothing is processed while in it; SetButtonEnable
        /// moves between wait and not_input.
        /// </summary>
        wait,
        dlg,
        not_input,
        fade_out,
        end
    }
    eState  _state;

    // どのダイアログが出ているか確認用
    enum eDlgType
    {
        overwrite,  // 上書きするように　
        max_over,   // ファイル数限界値オーバーしてるよ

    }
    /// <summary>
    /// Tells CheckDialog which dialog field to poll and how to handle its closing.
    /// </summary>
    eDlgType _dlg_type;


    // どのボタンが選択されてるか
    private int _btn_cursor;
    /// <summary>
    /// Number of active rows, counting the new-save row when it is shown.
    /// </summary>
    private int _max_cursor;

    /// <summary>
    /// Last row the mouse was seen over, so the hover sound plays only when the hovered row
    /// changes.
    /// </summary>
    private int _mouse_pos;


    // アルファ
    private float _base_alpha;


    // モード状態
    eMode   _mode;


    // 新規セーブ枠を先頭に表示するか
    private bool _new_save_view;

    // イベント登録デリゲート
    public delegate void OnDecide(int SaveID);
    /// <summary>
    /// Receives the row index (_btn_cursor), which still includes the new-save row offset; Save
    /// turns it into a list entry.
    /// </summary>
    public OnDecide onDecide { get; set; }


    public delegate void OnSelect(int SaveID);
    /// <summary>
    /// Fired from every Update_Cursor call, including those in SettingData and SetShow, not only on
    /// user moves.
    /// </summary>
    public OnSelect onSelect { get; set; }


    public delegate void OnCancel();
    /// <summary>
    /// Invoked on cancel in the wait state, after the state has already been switched to fade_out.
    /// </summary>
    public OnCancel onCancel { get; set; }

    void Awake ()
    {
        int lang_id = (int)SaveData.GetLanguage();

        if ( inst == null )
            inst = this;

        // Requires at least one child; hiding it and setting the state to end leave the screen
        // idle until SetShow.
        _base_obj = transform.GetChild(0).gameObject;
        _base_obj.SetActive( false );
        _state = eState.end;


        for (int i = 0; i < _title_text.Length; i ++)
        {
            // Fills each title label from row lang_id, column i of the string table, so the table
            // needs as many columns as there are labels.
            _title_text[i].text = FP_StringData.FP_SaveListTitle[lang_id, i];            
        }



    }

    // Update is called once per frame
    void Update () {
		
		// States without a case here (not_input) do nothing, and list input is read only in wait.
		switch ( _state )
        {
            case eState.fade_in:
                // Alpha rises by 0.1 per frame until it passes 1.0, then input is accepted.
                if ( Update_AlphaAnim( false ) == true )
                    _state = eState.wait;
                break;

            case eState.wait:
                UserInput();
                break;

            case eState.dlg:
                CheckDialog();
                break;            

            case eState.fade_out:
                // Alpha is multiplied by 0.8 per frame until it drops below 0.02. From 1.0 that
                // takes 18 frames, since 0.8^17 ≈ 0.0225 and 0.8^18 ≈ 0.018.
                if ( Update_AlphaAnim( true ) == true )
                {
                    _state = eState.end;
                    _base_obj.SetActive( false );
                }
                break;


            case eState.end:
                break;
        }

	}







    /// <summary>
    /// With cursor_init false the previous cursor is kept, clamped to the last row if the list got
    /// shorter.
    /// </summary>
    public void SettingData( eMode mode, bool cursor_init = true )
    {
        _mode = mode;
        _new_save_view = false;

        // クラス内に持ってるリストからデータをロードします
        _max_cursor = FP_SaveFileListManager.inst.saveDataList.Count;


	    // Example: 3 entries in save mode gives _max_cursor 4, row 0 is the new slot and rows 1 to
	    // 3 show entries 0 to 2. At 10 entries no new slot is offered, so a save must overwrite.
	    if ( _mode == eMode.save )
        {
            if ( _max_cursor < 10 )
            {
                _new_save_view = true;
                _max_cursor++;
            }
            else
            {
                _new_save_view = false;
            }
        }
        

        // 見えてないアイテムを出して見えてるアイテムを非表示
        for ( int i = 0; i < _item_obj_list.Length; ++ i )
        {
            // Rows past the count are hidden; rows before it are shown and filled by Set_Button
            // below.
            if ( i <  _max_cursor )
                _item_obj_list[i].gameObject.SetActive( true );
            else
                _item_obj_list[i].gameObject.SetActive(false);
        }


        // カーソルのポジションを決定
        if ( cursor_init == true )
            _btn_cursor = 0;
        else if ( _btn_cursor >= _max_cursor )        
            _btn_cursor = _max_cursor - 1;        


        // カーソルが非表示中ならONする
        if ( _max_cursor != 0 )
            _cursor_obj.SetActive( true );
        else
            _cursor_obj.SetActive( false );


        // Rows are filled before Update_Cursor, so onSelect fires with the texts already in place.
        Set_Button();
        Update_Cursor();

    }


    // ボタンのUIを設定
    void Set_Button()
    {

        for ( int i = 0; i < _item_obj_list.Length; ++i )
        {
            if ( i <  _max_cursor )
            {

                    // The new-save slot gets a fixed caption with empty id and date fields.
                    if (_new_save_view && i == 0)
                    {
                        _item_obj_list[i].SetText(FPM_SaveFileItem.eText.id, string.Empty);
                        _item_obj_list[i].SetText(FPM_SaveFileItem.eText.name, "ＮＥＷ　ＳＡＶＥ");
                        _item_obj_list[i].SetText(FPM_SaveFileItem.eText.date, string.Empty);
                    }
                    else
                    {

                        int sort_idx = i;
                        string data;

                        // Undo the one-row shift caused by the new-save slot to reach the real
                        // list index.
                        if ( _new_save_view == true )
                            sort_idx--;

                        FP_SaveFileInfo info = FP_SaveFileListManager.inst.saveDataList[sort_idx];

                        // The id column shows the 1-based list position, not saveDataID.
                        _item_obj_list[i].SetText( FPM_SaveFileItem.eText.id, (sort_idx + 1).ToString() );

                        data = info.playerPromoterName;
                        _item_obj_list[i].SetText( FPM_SaveFileItem.eText.name, data );
                    
                        // Shows savedDate[0] to [4] as yyyy.MM.dd HH:mm, with the year padded to
                        // four digits and the other fields to two; savedDate[5] is not shown.
                        data = string.Format( "{0:0000}.{1:00}.{2:00} {3:00}:{4:00}", info.savedDate[0], info.savedDate[1], info.savedDate[2], info.savedDate[3], info.savedDate[4]);
                        _item_obj_list[i].SetText ( FPM_SaveFileItem.eText.date, data );
                    }
            }

        }





    }







    // ユーザーの入力を受け付けて色々反映します
    bool UserInput()
    {

        bool ret = false;

        // カーソルダウン
        if ( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorDown ) == true )
        {
            // ファイルの数が1個だったら下に行っても無視
            if ( _max_cursor == 1 )
                return false;



            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

            // Wraps to the top, e.g. with 4 rows, cursor 3 goes to 0.
            _btn_cursor += 1;
            if ( _btn_cursor >= _max_cursor )
                _btn_cursor = 0;

            Update_Cursor();
        }

        // カーソルアップ
        if ( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorUp ) == true )
        {
            // ファイルの数が1個だったら上に行っても無視
            if ( _max_cursor == 1 )
                return false;


            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

            // Wraps to the bottom: from 0 it goes to _max_cursor - 1.
            _btn_cursor -= 1;
            if ( _btn_cursor < 0 )
                _btn_cursor = _max_cursor - 1;

            Update_Cursor();
        }


        // 決定ボタン押したら終了
        if ( GamePadMan.GetButtonDown( padPort, ButtonAct.Confirm ) == true )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
            Confirm();            
        }


        // キャンセルボタン
        if ( GamePadMan.IsCancelButtonPushed( padPort ) == true )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
            // The fade-out starts before onCancel runs, so the callback sees the screen already
            // closing.
            _state = eState.fade_out;
            onCancel();
        }



        // マウスチェック
        Menu_MouseInput.Check_HitObject();

        // Only active rows are compared with the object under the mouse.
        for ( int i = 0; i < _max_cursor; ++i )
        {
            if ( _item_obj_list[i].gameObject == Menu_MouseInput.GetHiTObject() )
            {

                // マウスが押された
                if ( Input.GetMouseButtonDown( 0 ) == true )
                {
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
                    // A click moves the keyboard cursor to the clicked row before Confirm, so the
                    // decision and any dialog use that row.
                    _mouse_pos = i;
                    _btn_cursor = _mouse_pos;
                    Confirm();
                    Update_Cursor();


                    break;
                }

                // マウスが当てられている位置
                else if ( i == _mouse_pos )
                    break;
                // マウスが当てられていない。
                // キーボード操作で動いた後かもしれないので、そっちに従う
                else if ( _btn_cursor == i )
                {
                    _mouse_pos = _btn_cursor;
                    break;
                }

                // カーソル動きました。
                else
                {
                    // 操作音もうどいて
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
                    _mouse_pos = i;
                    _btn_cursor = _mouse_pos;
                    Update_Cursor();

                }
            }
        }






        return ret;

    }


    // カーソル位置を更新します
    void Update_Cursor()
    {

        if ( onSelect != null )
            onSelect( _btn_cursor );


        // Skipped with no rows, because _item_obj_list[_btn_cursor] would otherwise be read with a
        // cursor of -1.
        if ( _max_cursor > 0 )
        {
            Vector3 pos = _cursor_obj.transform.localPosition;
            pos.y = _item_obj_list[_btn_cursor].transform.localPosition.y - 1.0f;
            _cursor_obj.transform.localPosition = pos;

        }

    }


	// ファイル名を決定したときの挙動
	void Confirm()
	{

        // A save needs confirmation; every other mode reports the row immediately.
        switch ( _mode )
        {

            case eMode.load:
            default:
                onDecide( _btn_cursor );
                break;


            // セーブだったら確認を出す
            case eMode.save:

                // The new-save row re-checks the list count at decision time; at 10 or more
                // entries a max_over notice opens instead of deciding.
                if ( _btn_cursor == 0 && _new_save_view == true)
                {
                    // ファイル数の上限に達しているので警告を出す
                    if ( FP_SaveFileListManager.inst.saveDataList.Count >= 10 )
                        OpenDialog( eDlgType.max_over );
                    // 即セーブに入る
                    else
                        onDecide( _btn_cursor );

                }
                else
                {
                    // 上書き確認を出す
                    OpenDialog( eDlgType.overwrite );
                    
                }
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
                break;



        }




	}




    /// <summary>
    /// flg false fades in and flg true fades out. Returns true once alpha reaches its end value,
    /// and writes alpha to this object's UIPanel every call.
    /// </summary>
    bool Update_AlphaAnim( bool flg )
    {

        bool ret = false;

        // 表示してく
        if ( flg == false )
        {
            _base_alpha += 0.1f;
            if ( _base_alpha > 1.0f )
            {
                ret = true;
                _base_alpha = 1.0f;
            }
        }
        else
        {
            _base_alpha *= 0.8f;
            if ( _base_alpha < 0.02f )
            {
                ret = true;
                _base_alpha = 0.0f;
            }
        }
        this.gameObject.GetComponent<UIPanel>().alpha = _base_alpha;

        return ret;
    }




    /// <summary>
    /// Creates the dialog as a child of this object and switches to the dlg state, so Update polls
    /// CheckDialog and stops reading list input.
    /// </summary>
    void OpenDialog( eDlgType type )
    {

        _dlg_type = type;
        GameObject work;
        int lang_id = (int)( SaveData.GetLanguage() );
        string str;

        switch ( _dlg_type )
        {
            case eDlgType.overwrite:
                work = (GameObject)Instantiate( _dlg_select_prefab, transform, false );
                _dlg_select_obj = work.GetComponent<Dialog_Select>();
                str = Rng_TextResources.GetText( Rng_Text.SaveDataCheck );
                _dlg_select_obj.Set_Label( str );
                _dlg_select_obj.Set_ButtonLabel( StringData.Decide[lang_id], StringData.Cancel[lang_id] );

                break;

            case eDlgType.max_over:
                work = (GameObject)Instantiate( _dlg_ok_prefab, transform, false );
                _dlg_ok_obj = work.GetComponent<Dialog_OK>();
                // The limit of 10 is passed into the localized message as its format argument.
                str = string.Format(FP_StringData.Save_UnavailableNewSave[lang_id], 10);
                _dlg_ok_obj.Set_Label( str );
                _dlg_ok_obj.Set_ButtonLabel( StringData.Decide[lang_id] );
                break;



        }

        _state = eState.dlg;

    }



    /// <summary>
    /// Waits until the open dialog's flg_Active turns false, then returns to wait and releases the
    /// dialog. An overwrite reaches onDecide only when GetResult is true.
    /// </summary>
    void CheckDialog()
    {

        bool flg = false;

        switch ( _dlg_type )
        {
            case eDlgType.overwrite:
                flg = !_dlg_select_obj.flg_Active;
                break;

            case eDlgType.max_over:
                flg = !_dlg_ok_obj.flg_Active;
                break;

        }

        if ( flg == true )
        {
            _state = eState.wait;

            switch ( _dlg_type )
            {
                case eDlgType.overwrite:
                    // 決定した
                    if ( _dlg_select_obj.GetResult() == true )                
                        onDecide( _btn_cursor );

                    MonoBehaviour.Destroy( _dlg_select_obj );
                    _dlg_select_obj = null;
                    break;

                case eDlgType.max_over:
                    MonoBehaviour.Destroy( _dlg_ok_obj );
                    _dlg_ok_obj = null;
                    break;
            }
        }



    }




    /// <summary>
    /// true shows the base object and fades in from alpha 0. false starts the fade-out, and the
    /// base object is deactivated in Update when that fade ends.
    /// </summary>
    public void SetShow( bool flg )
    {

        if ( flg == true )
        {
            _base_obj.SetActive( true );
            _state = eState.fade_in;
            // Re-sends onSelect for the current row each time the screen is opened.
            Update_Cursor();
            this.gameObject.GetComponent<UIPanel>().alpha = 0.0f;

            
        }
        else
        {
            _state = eState.fade_out;
        }

    }

    /// <summary>
    /// list_idx is a row index. With the new-save row and 3 entries, row 0 gives real_id -1, so a
    /// new id is issued and a fresh creation date is set. Row 2 gives entry 1, whose saveDataID and
    /// creation date are reused.
    /// </summary>
    public void Save( FP_SavedScene sv_scene, int list_idx)
    {

        // 選択肢外クリックしてるので反応しない
        if (list_idx < 0 || list_idx >= _max_cursor)
            return;

        FP_ProgressData pd = FP_ProgressData.GetCurrent() ;

        // Set before UpdateInfo, because the FP_SaveFileInfo constructor reads savedScene to
        // decide whether to keep matchCardIdx.
        pd.savedScene = sv_scene;

        // 新規セーブ枠が先頭にある場合はその分ずらす
        int real_id = list_idx;
        if ( _new_save_view == true )
            real_id--;

        int save_id = -1;
        if (real_id > -1 )
            save_id = FP_SaveFileListManager.inst.saveDataList[real_id].saveDataID;



        if ( save_id < 0 )
        {
            save_id = FP_SaveFileListManager.inst.IssueNewSaveDataID();
            pd.SetCreatedDate();
        }
        else
        {
            // Overwriting keeps the original creation date of the entry, which SortByDate orders
            // by.
            for ( int i = 0; i < 6; ++ i )
            {
                pd.createdDate[i] = FP_SaveFileListManager.inst.saveDataList[ real_id ].createdDate[i];
            }
        }
        
        // The progress file is written first, then the summary entry is refreshed and the list
        // file is rewritten.
        FP_ProgressData.Save_Steam( save_id );
        FP_SaveFileListManager.inst.UpdateInfo( save_id,  pd );
        FP_SaveFileListManager.inst.Save_Steam();

    }

    /// <summary>
    /// Toggles the row colliders and moves only between wait and not_input, so a fade or an open
    /// dialog is not interrupted.
    /// </summary>
    public void SetButtonEnable(bool flg)
    {
        for (int i = 0; i < _item_obj_list.Length; i++)
        {
            Ngui_Lib.ChangeWidgetCollider(_item_obj_list[i].gameObject, flg);
        }

        if (flg)
        {
            if (_state == eState.not_input)
            {
                _state = eState.wait;
            }
        }
        else
        {
            if (_state == eState.wait)
            {
                _state = eState.not_input;
            }
        }
    }
	
    
}
