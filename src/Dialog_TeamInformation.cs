/*
 * A Unity dialog for viewing and editing one team: either an organization or a group, chosen by
 * team_no and the TEAM passed to ButtonInit. Awake finds the four cursor rows (short name, long
 * name, alignment, delete), and ButtonInit fills them from SaveData. Start loads four child-dialog
 * prefabs one after another with Update switched off, then fades the panel in. Update then steps
 * Seq through fade-in, input, a short delay, fade-out and finish, but while a text, list, yes/no
 * or OK dialog is open it only polls that dialog. Cancelling writes the edited names and alignment
 * back to SaveData. Deleting passes several checks before the team is removed and the group and
 * organization IDs above it are shifted down.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 団体情報詳細ダイアログ
/// </summary>
public class Dialog_TeamInformation : MonoBehaviour
{
    private const int MAIN_TEAM = 0;

    //カース
    private const int CURROSR_MONTH = 4;
    
    //現在動作中か
    public bool flg_Active = false;
    
    //キャンセルフラグ
    public bool flg_Cancel = false;
    
    //NGUI汎用
    private Ngui_Lib ngui;

    //全体のAlpha
    private GameObject Obj_Base_Plane;
    
    //ボタンオブジェクト
    private GameObject[] Obj_Button;
    /// <summary>
    /// Label objects under each row's button, indexed like Obj_Button: rows 0–2 show the edited
    /// values and row 3 shows the delete text.
    /// </summary>
    private GameObject[] Obj_Label;
    
    //ダイアログプレハブ
    private GameObject prefab_DialogInput;
    /// <summary>
    /// Stays null until Start's asynchronous load finishes; Update is disabled until then, so no
    /// dialog can be opened earlier.
    /// </summary>
    private GameObject prefab_DialogList;
    private GameObject prefab_DialogSelect;
    private GameObject prefab_Dialog_OK;
    
    //入力カーソル
    private int Active_Cursor = 0;
    
    //マウスカーソル
    private int mouse_pos;

    //大会参加レスラー
    private WrestlerID tournament_wrestler = WrestlerID.Invalid;
    
    //リーグ戦参加レスラー
    private WrestlerID league_wrestler = WrestlerID.Invalid;

    //全体のAlpha
    private float Plane_alpha;
    
    //ダイアログが表示されているか
    private bool flg_dialog = false;
    
    //警告表示しているか
    private bool flg_Warning = false;
    
    //大会参加レスラーチェックフラグ
    private bool flg_check_tournament = false;
    
    //リーグ戦参加レスラーチェックフラグ
    private bool flg_check_league = false;
    
    //ベルト保持レスラーフラグ
    private bool flg_check_belt = false;
    
    //所属レスラーリスト
    private List<WrestlerID> wrestler_list;
    
    //属性
    private WrestlerAlignmentEnum team_alignment;

    //種類
    private string[] list_name = new string[3];

    //団体・軍団番号
    public int team_no = 0;

    //団体情報
    private OrganizationInfo organization;

    //軍団情報
    private GroupInfo group;

    //団体・軍団
    private TEAM team_type;

    /// <summary>
    /// Reused as a message buffer: the team's long name followed by a prompt, which is passed to
    /// Set_Dialog.
    /// </summary>
    private string team_name = String.Empty;

    //ガイドスクリプトメモリ
    private Guide GuideScript;

    //インフォヘルプメッセージ
    private string Infoh_tmp;

    //アクティブ管理
    private int Seq = 0;
    
    //ディレイ
    private float delay = 0f;

    //=========================================================================
    //　ダイアログ生成
    //=========================================================================
    private GameObject Obj_Dialog;

    //編集ダイアログコンポーネント
    private Dialog_InputText edit_dialog_inputText;
    
    //プルダウンダイアログコンポーネント
    private Dialog_List edit_Dialog_List;
    /// <summary>
    /// Alignment names indexed by the WrestlerAlignmentEnum value; only filled for groups in
    /// ButtonInit, and also used as the pulldown items.
    /// </summary>
    private string[] buttonList;
    
    //黒背景選択ダイアログ
    private Dialog_Select edit_dialog_select;
    
    //確認ダイアログ
    private Dialog_OK edit_Dialog_OK;

    //=========================================================================
    //　
    //=========================================================================

    /// <summary>
    /// ボタンを表示する
    /// </summary>
    public void ButtonInit( TEAM type )
    {
        // team_no must already be set, because it indexes organizationList or groupList directly.
        var SD = SaveData.inst;

        team_type = type;

        if( team_type == TEAM.ORGANIZATION )
        {
            // Only the organization branch sets organization, so later code treats organization ==
            // null as group mode.
            organization = SD.organizationList[team_no];

            // Organizations have no alignment, so the third row shows "-" and Input_Confirm
            // ignores that row because group is null.
            list_name = new string[] {
                    organization.shortName,
                    organization.longName,
                    "-",
                };

            for( int i = 0 ; i < 3 ; ++i ) Ngui_Lib.setText( Obj_Label[i], list_name[i] );
        }
        else
        {
            group = SD.groupList[team_no];

            // The enum value is used as an array index below, so alignment 0 shows the first name
            // (Babyface) and 2 shows the third (Heel).
            team_alignment = group.alignment;

            if( (int)SD.optionSettings.language == (int)global::Language.JP )
            {
                buttonList = new string[] { "ベビーフェイス", "ニュートラル", "ヒール" };
            }
            else
            {
                buttonList = new string[] { "Babyface", "Neutral", "Heel" };
            }

            list_name = new string[]{
                    group.shortName,
                    group.longName,
                    buttonList[(int)team_alignment],
                };

            for( int i = 0 ; i < 3 ; ++i ) Ngui_Lib.setText( Obj_Label[i], list_name[i] );
        }

        return;
    }

    /// <summary>
    /// 初期化
    /// </summary>
	void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        // Hidden until Start has loaded the prefabs and enables it.
        Obj_Base_Plane = transform.Find( "BasePlane" ).gameObject;
        Obj_Base_Plane.SetActive( false );

        // Four rows: 0 short name, 1 long name, 2 alignment, 3 delete; Active_Cursor ranges over
        // the same 0–3.
        Obj_Button = new GameObject[4];
        Obj_Label  = new GameObject[4];
        for( int i = 0 ; i < 4 ; ++i )
        {
            Obj_Button[i] = transform.Find( "BasePlane/Cursor" + i + "/Button" ).gameObject;
            // Gives each button a collider; Mouse_Input finds buttons by comparing the hit object
            // with Obj_Button.
            Ngui_Lib.AddBoxCollider( Obj_Button[i], 0 );
            Obj_Label[i] = transform.Find( "BasePlane/Cursor" + i + "/Button/Label" ).gameObject;
        }

        // Category captions are only overwritten for Japanese; otherwise the prefab's own text
        // stays.
        if( (int)SaveData.inst.optionSettings.language == (int)global::Language.JP )
        {
            GameObject[] obj_cate = new GameObject[3];
            string[] name_cate = new string[]{
                "ショートネーム",
                "ロングネーム",
                "属性",
            };
            for( int i = 0 ; i < obj_cate.Length ; ++i )
            {
                obj_cate[i] = transform.Find( "BasePlane/Cursor" + i + "/Category/Label" ).gameObject;
                Ngui_Lib.setText( obj_cate[i], name_cate[i] );
            }
        }

        // The guide is optional. In team-edit mode its current help text is saved so Update case 4
        // can restore it on exit.
        var guide = GameObject.Find( "Guide" );
        if( guide != null )
        {
            GuideScript = guide.GetComponent<Guide>();
            if( GuideScript.m_teamedit )
            {
                Infoh_tmp = GuideScript.GetText();
            }
        }

        string[] delete_labels = new string[] {
            "このチームを削除",
            "Delete Team",
        };

        // These text tables are indexed by the language value, so they keep the Japanese text at
        // index 0 and English at index 1.
        Ngui_Lib.setText( Obj_Label[3], delete_labels[(int)SaveData.inst.optionSettings.language] );

        // Set here and cleared in Update case 4; the owner can poll it to know when the dialog has
        // finished.
        flg_Active = true;
    }

    /// <summary>
    /// フェードイン・フェードアウト
    /// </summary>
    private bool Update_AlphaAnim( bool flg )
    {
        // Fade-in (flg false) adds 0.1 per call and ends about ten calls after starting from 0.
        // Fade-out (flg true) multiplies by 0.8 and ends when the value drops below 0.02, which
        // takes 18 calls from 1 (0.8^18 ≈ 0.018). It returns true only on the call that clamps the
        // value.
        bool end = false;

        if( !flg )
        {
            Plane_alpha += 0.1f;
            if( Plane_alpha > 1f )
            {
                end = true;
                Plane_alpha = 1f;
            }
        }
        else
        {
            Plane_alpha *= 0.8f;
            if( Plane_alpha < 0.02f )
            {
                end = true;
                Plane_alpha = 0f;
            }
        }

        // Applied on every call so each intermediate step is visible, not just the end state.
        Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );
        return end;
    }

    /// <summary>
    /// カーソル表示更新
    /// </summary>
    private void ChangeState()
    {
        // Exactly one of the four buttons gets the highlighted texture: the one at Active_Cursor.
        for( int i = 0 ; i < 4 ; ++i )
        {
            if( i == Active_Cursor )
            {
                ngui.changeTexture( Obj_Button[i], "None_button_on" );
            }
            else
            {
                ngui.changeTexture( Obj_Button[i], "tournament_Nameplate" );
            }
        }
    }

    /// <summary>
    /// 編集内容を保存
    /// </summary>
    private void SetTeamData()
    {
        // Copies the edited values back into SaveData. Edits made in the child dialogs only touch
        // list_name and team_alignment until this runs when the dialog is cancelled. The alignment
        // is written only for groups.
        if( team_type == TEAM.ORGANIZATION )
        {
            organization.shortName = list_name[0];
            organization.longName  = list_name[1];
            SaveData.GetInst().organizationList[team_no] = organization;
        }
        else
        {
            group.shortName = list_name[0];
            group.longName  = list_name[1];
            group.alignment = team_alignment;
            SaveData.GetInst().groupList[team_no] = group;
        }
    }

    /// <summary>
    /// ユーザー入力
    /// </summary>
    private bool UserInput()
    {
        // Handles at most one action per frame, in this order: up, down, confirm, cancel, then
        // mouse. It returns true only for the pad cancel; a right-click cancel advances Seq inside
        // Mouse_Input instead.
        bool result = false;

        if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
            Active_Cursor--;
            // Wraps from the top row to the delete row (0 → 3); the down branch wraps 3 → 0.
            if( Active_Cursor < 0 ) Active_Cursor = 3;
            ChangeState();
            return result;
        }

        if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
            Active_Cursor++;
            if( Active_Cursor > 3 ) Active_Cursor = 0;
            ChangeState();
            return result;
        }

        if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
            Input_Confirm();
            return result;
        }

        if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
            flg_Cancel = true;
            result = true;
            SetTeamData();
            return result;
        }

        // Reached only when no pad action happened this frame.
        Mouse_Input();
        return result;
    }

    /// <summary>
    /// 決定処理
    /// </summary>
    private void Input_Confirm()
    {
        // Rows 0 and 1 open text entry, row 2 opens the alignment list, and row 3 starts deletion.
        switch( Active_Cursor )
        {
            case 0:
            case 1:
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
                Set_Input();
                break;

            case 2:
                // For organizations group is null, so confirming the alignment row does nothing.
                if( group == null ) break;
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
                Set_PullDown();
                break;

            case 3:
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
                // Deletion is gated in order. If only one team besides the main one remains, OK
                // message 1 is shown. If members are registered in a tournament, a league or a
                // title, a built list is shown. Otherwise the yes/no confirmation opens.
                if( CheckTeam() )
                {
                    // The OK dialog does not set flg_dialog; Update is held instead by
                    // WarnigActive while it is open.
                    WakeUp_Dialog_OK( 1 );
                }
                else if( Check_WrestlerData() )
                {
                    WakeUp_Dialog_OK( 2 );
                }
                else
                {
                    if( organization == null )
                    {
                        team_name = SaveData.GetInst().groupList[team_no].longName;
                    }
                    else
                    {
                        team_name = SaveData.GetInst().organizationList[team_no].longName;
                    }

                    string[] confirm_message = new string[] {
                        "\nこのチームを削除します。\nよろしいですか？",
                        "\nAre you sure you want to delete\nthis team?",
                    };
                    // The prompt begins with a newline, so the team name sits on its own line
                    // above the question.
                    team_name += confirm_message[(int)SaveData.inst.optionSettings.language];
                    Set_Dialog( team_name );
                }
                break;
        }
    }

    /// <summary>
    /// マウス入力
    /// </summary>
    private void Mouse_Input()
    {
        // A right-click cancels like the pad cancel, but it advances Seq from 1 to 2 here, with
        // delay reset, instead of through UserInput's return value.
        if( Input.GetMouseButtonDown( 1 ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
            flg_Cancel = true;
            SetTeamData();
            delay = 0f;
            Seq++;
            return;
        }

        if( !Menu_MouseInput.Check_HitObject() )
        {
            // Resetting to -1 makes a later hover over the same button count as a new hover.
            mouse_pos = -1;
            return;
        }

        for( int i = 0 ; i < 4 ; ++i )
        {
            if( Obj_Button[i] != Menu_MouseInput.GetHiTObject() ) continue;

            // A left-click selects the row and confirms it in the same frame.
            if( Input.GetMouseButtonDown( 0 ) )
            {
                mouse_pos = i;
                Active_Cursor = mouse_pos;
                ChangeState();
                Input_Confirm();
                return;
            }

            // Hovering over the same button as last frame changes nothing.
            if( i == mouse_pos ) continue;

            // If the hover lands on the row already chosen by the pad, the hover is recorded
            // without a cursor sound.
            if( Active_Cursor == i )
            {
                mouse_pos = Active_Cursor;
            }
            else
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
                mouse_pos = i;
                Active_Cursor = mouse_pos;
                ChangeState();
                break;
            }
        }
    }

    /// <summary>
    /// Turns itself off so Update cannot run against null prefabs. It then loads the four prefabs
    /// one by one, waiting for each, before showing the panel and re-enabling updates.
    /// </summary>
    System.Collections.IEnumerator Start()
    {
        //起動直後の更新を止める
        this.enabled = false;

        //入力テキストダイアログ
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_InputText",
            asset => prefab_DialogInput = asset as GameObject ));

        //プルダウンダイアログ
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_SelectList",
            asset => prefab_DialogList = asset as GameObject ));

        //選択ダイアログ
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_Select",
            asset => prefab_DialogSelect = asset as GameObject ));

        //警告ダイアログ
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_OK",
            asset => prefab_Dialog_OK = asset as GameObject ));

        //---------------------------------------

        Active_Cursor = 0;

        flg_dialog    = false;

        //初期化
        ChangeState();

        Obj_Base_Plane.SetActive( true );

        //更新開始
        this.enabled = true;

        // Applies the first fade step at once (alpha 0 → 0.1); Update case 0 continues the fade
        // from there.
        Update_AlphaAnim( false );
    }

    private System.Collections.IEnumerator LoadAsyncAsset(string path, Action<object> callback)
    {
        // Polls the request once per frame until it is done, then hands the asset to the callback.
        // An asset that is not a GameObject becomes null through the callers' "as" casts.
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;

        }
        if (callback != null)
        {
            callback(resReq.asset);
        }
    }
	
	/// <summary>
	/// 更新処理
	/// </summary>
	void Update ()
    {
        // While the OK dialog is up nothing else runs; once it closes, WarnigActive destroys it
        // and normal processing resumes.
        if( WarnigActive() ) return;

        //警告中
        if( flg_Warning )
        {
            // During the second, member-warning prompt, the dialog is driven only by this branch.
            flg_dialog = false;
            if( Result_Dialog() )
            {
                flg_Warning = false;
                Destroy( Obj_Dialog );
            }
            return;
        }

        //ダイアログ表示しているか
        if( flg_dialog )
        {
            // Each result method returns false while its dialog is still active or its component
            // reference is null, and Unity's null check also treats a destroyed component as null.
            // So the first dialog that has finished closes the shared Obj_Dialog.
            if( Result_InputTextDialog()
                || Result_ListDialog()
                || Result_Dialog() )
            {
                flg_dialog = false;
                Destroy( Obj_Dialog );
            }
            
            return;
        }

        switch( Seq )
        {
            //==============================================
            //演出で表示されるまで待機
            //==============================================
            case 0:
                if( Update_AlphaAnim( false ) )
                {
                    Seq++;
                }
                break;

            //==============================================
            //ユーザーのインプットを受け取る
            //==============================================
            case 1:
                // A pad cancel moves on to the delay. Otherwise the help text follows the row
                // under the cursor.
                if( UserInput() )
                {
                    delay = 0;
                    Seq++;
                }
                else if( GuideScript != null )
                {
                    GuideScript.ChangeID( 66 );
                    // Adds the row index to the base help ID, so row 2 selects the entry two after
                    // TEAMID_CHOICE_SHORT.
                    GuideScript.SetInfoh( GlobalParam.IFH_VAL.TEAMID_CHOICE_SHORT + Active_Cursor );
                }
                break;

            //============================================
            //ディレイ
            //============================================
            case 2:
                // Waits a quarter second after input ends before the fade-out starts.
                delay += Time.deltaTime;
                if( delay > 0.25f )
                {
                    Seq++;
                }
                break;

            //============================================
            //演出で消えてくるまで待機
            //============================================
            case 3:
                if( Update_AlphaAnim( true ) )
                {
                    Seq++;
                }
                break;

            //============================================
            //終了
            //============================================
            case 4:
                // Puts back the help text that Awake saved.
                if( GuideScript != null && GuideScript.m_teamedit)
                {
                    GuideScript.ChangeID( 64 );
                    GuideScript.SetText( Infoh_tmp );
                }
                // Tells the owner the dialog is done; Seq then moves to the idle state 5.
                flg_Active = false;
                Seq++;
                break;

            //============================================
            //非アクティブ
            //============================================
            case 5:
                break;
        }
    }

//==============================================================================
//　ページにより共通処理
//==============================================================================

    private void Set_Input()
    {
        // Only reached for rows 0 and 1, so Active_Cursor is a valid index into both list_name and
        // the message rows.
        int language = (int)SaveData.inst.optionSettings.language;

        flg_dialog = true;

        var ccpos = ngui.GetTransform_CC();
        Obj_Dialog = Instantiate( prefab_DialogInput ) as GameObject;

        Obj_Dialog.transform.parent = ccpos;
        Obj_Dialog.transform.localScale = Vector3.one;

        edit_dialog_inputText = Obj_Dialog.GetComponent<Dialog_InputText>();

        string[,] InputText_message = new string[,]
        {
            { "ショートネーム入力", "Enter Short Name" },
            { "ロングネーム入力" , "Enter Long Name"  },
        };

        // Pre-fills the current value so the user edits it rather than starting empty.
        edit_dialog_inputText.SetInputText( list_name[Active_Cursor] );
        edit_dialog_inputText.Set_Label( InputText_message[Active_Cursor,language] );
        edit_dialog_inputText.Set_ButtonLabel( StringData.Decide[language], StringData.Cancel[language] );

        // The short name is limited to 8 characters and the long name to 12.
        if( Active_Cursor==0 )
        {
            edit_dialog_inputText.Set_TextLimit( 8 );
        }
        else
        {
            edit_dialog_inputText.Set_TextLimit( 12 );
        }
    }

    /// <summary>
    /// Returns true once the text dialog has closed. The new name is taken only if the user
    /// confirmed (flg_InputText); a cancel keeps the old value.
    /// </summary>
    private bool Result_InputTextDialog()
    {
        if( edit_dialog_inputText == null ) return false;
        if( edit_dialog_inputText.flg_Active ) return false;

        if( edit_dialog_inputText.flg_InputText )
        {
            string name = edit_dialog_inputText.Get_Text();
            Ngui_Lib.setText( Obj_Label[Active_Cursor], name );

            // Stored only locally; SetTeamData copies it to SaveData when the dialog is cancelled.
            list_name[Active_Cursor] = name;
        }

        return true;
    }

    /// <summary>
    /// Opens the alignment list with the current alignment preselected and places it beside the
    /// pressed button.
    /// </summary>
    private void Set_PullDown()
    {
        flg_dialog = true;

        Obj_Dialog = Instantiate( prefab_DialogList ) as GameObject;
        var ccpos = ngui.GetTransform_CC();

        Obj_Dialog.transform.parent = ccpos;
        Obj_Dialog.transform.localScale = Vector3.one;
        Obj_Dialog.transform.localPosition = Vector3.zero;

        //新ダイアログプルダウン初期化
        edit_Dialog_List = Obj_Dialog.GetComponent<Dialog_List>();
        edit_Dialog_List.Set_List( buttonList, (int)team_alignment );
        edit_Dialog_List.Set_Position( Get_ButtonPosition() );
    }

    /// <summary>
    /// Takes the chosen index as both the label text and the new team_alignment; it reaches
    /// SaveData only through SetTeamData.
    /// </summary>
    private bool Result_ListDialog()
    {
        if( edit_Dialog_List == null ) return false;
        if( edit_Dialog_List.flg_Active ) return false;

        Ngui_Lib.setText( Obj_Label[Active_Cursor],
            buttonList[edit_Dialog_List.result_num] );
        team_alignment = (WrestlerAlignmentEnum)edit_Dialog_List.result_num;
        return true;
    }

    /// <summary>
    /// Yes/no dialog used for both the first delete confirmation and the member warning;
    /// Result_Dialog reads its answer.
    /// </summary>
    private void Set_Dialog( string name )
    {
        int language = (int)SaveData.GetLanguage();

        flg_dialog = true;

        var ccpos = ngui.GetTransform_CC();
        Obj_Dialog = Instantiate( prefab_DialogSelect ) as GameObject;
        Obj_Dialog.transform.parent = ccpos;
        Obj_Dialog.transform.localScale = Vector3.one;

        edit_dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();

        edit_dialog_select.Set_Label( name );
        edit_dialog_select.Set_ButtonLabel( StringData.Yes [language], StringData.No [language] );
    }

    //==============================================================================
    //　団体専用処理
    //==============================================================================

    /// <summary>
    /// 該当レスラーチェック
    /// </summary>
    private bool CheckWrestler( int gid )
    {
        // Returns true as soon as any listed wrestler belongs to group gid. IDs below 10000 are
        // skipped when not selectable; higher IDs are always checked.
        var sd = SaveData.inst;

        foreach( var wrestler_id in sd.wrestlerDispOrder )
        {
            if( (int)wrestler_id < 10000 && !PresetWrestlerDataMan.inst.isSelectableWrestler( wrestler_id ) ) continue;

            int  wrestler_gid = sd.GetWrestlerGroupID( wrestler_id );
            if( gid == wrestler_gid ) return true;
        }
        return false;
    }
    //ダイアログ表示用
    private bool CheckTeamWrestler()
    {
        // After the user has already accepted the member warning, this returns false so the same
        // prompt is not shown again.
        if( flg_Warning ) return false;

        // A group counts as occupied if it has members. An organization counts as occupied if any
        // group belongs to it, since wrestlers are only checked through groups here.
        if( organization == null )
        {
            if( CheckWrestler( team_no ) ) return true;
        }
        else
        {
            List<int> tmpList = SaveData.GetInst().GetGroupListOfSpecifiedOrganization( team_no );
            if( tmpList.Count > 0 ) return true;
        }
        return false;
    }

    /// <summary>
    /// 【軍団削除時専】削除する軍団以外にジュニアとヘビーが残るかどうかのチェック
    /// </summary>
	private static bool CheckEachWeightClassExist_Group( int gid )
    {
		// Scans wrestlers in all groups except gid and the unassigned group 0 (negative IDs are
		// skipped too). It returns true once it has found both a Junior and a non-Junior. For
		// example, if every remaining wrestler is Junior it returns false and the deletion is
		// refused.
		var sd = SaveData.inst;
        bool junior = false;
        bool hard   = false;

        // 全レスラーで見る
        foreach( var wrestler_id in sd.wrestlerDispOrder )
        {
			WrestlerParam wp = DataBase.GetWrestlerParam( wrestler_id );
        	
			if( (int)wrestler_id < 10000 && !PresetWrestlerDataMan.inst.isSelectableWrestler( wrestler_id ) ) continue;

			int  wrestler_gid = sd.GetWrestlerGroupID( wrestler_id );
			if( wrestler_gid < 0 ) continue;

            //削除対象の軍団のレスラーはスルー
            if( wrestler_gid == gid ) continue;
            
            //軍団配属外はスルー
            if( wrestler_gid == 0 ) continue;

			// Any class other than Junior counts as heavy.
			if( wp.weightClass == WeightClassEnum.Junior ) junior = true;
			else                                           hard   = true;

			if( junior && hard ) return true;
		}
		return false;
	}

    /// <summary>
    /// 【団体削除時専】削除する団体以外にジュニアとヘビーが残るかどうかのチェック
    /// </summary>
	private static bool CheckEachWeightClassExist_Organization( int org_id )
    {
		// Same scan as the group version, but by organization ID, excluding org_id, 0 and negative
		// IDs.
		SaveData sd = SaveData.inst;
        bool junior = false;
        bool hard   = false;

        // 全レスラーで見る
        foreach( WrestlerID wrestler_id in sd.wrestlerDispOrder )
        {
			WrestlerParam wp = DataBase.GetWrestlerParam( wrestler_id );
        	
			if( (int)wrestler_id < 10000 && !PresetWrestlerDataMan.inst.isSelectableWrestler( wrestler_id ) ) continue;

            // レスラーの団体IDを取ってくる
			int  wrestler_oid = sd.GetWrestlerOrgID( wrestler_id );
			if( wrestler_oid < 0 ) continue;

            // 削除対象の団体IDならスルー
            if( wrestler_oid == org_id ) continue;
            
            //団体所属外はスルー
            if( wrestler_oid == 0 ) continue;

            // クラス分け
			if( wp.weightClass == WeightClassEnum.Junior ) junior = true;
			else                                           hard   = true;

            // 両方見つかった場合は、処理終了
			if( junior && hard ) return true;
		}
		return false;
	}

    /// <summary>
    /// 軍団削除したとき用の配列整理
    /// </summary>
    /// <param name="num_no">削除する軍団ID</param>
    private void SetSort( int num_no )
    {
        // Called after groupList.RemoveAt, which shifts later groups down one position. For
        // example, deleting group 2 from IDs 0–4 moves group 2's members to group 0, renumbers
        // members of 3 and 4 to 2 and 3, and turns display entries 3 and 4 into 2 and 3.
        var sd = SaveData.inst;

        //消えるIDを削除
        sd.dispOrder_Group.Remove( num_no );

        // Members of the deleted group become unassigned (group 0).
        foreach( var pwg in sd.groupIDOfPresetWrestler )
        {
            if( pwg.groupID == num_no ) pwg.groupID = 0;
        }

        foreach( var wrestler in sd.editWrestlerData )
        {
            if( wrestler.wrestlerParam.groupID == num_no ) wrestler.wrestlerParam.groupID = 0;
        }

        //IDをソートしたリストを作る
        List<int> dispOrder = new List<int>();
        // The IDs are walked in ascending order. A wrestler moved from 3 to 2 then no longer
        // matches when 4 is processed; a descending walk would shift the wrestlers moved from 4 to
        // 3 a second time.
        for( int i = 0 ; i < sd.dispOrder_Group.Count ; ++i )
        {
            int num = sd.dispOrder_Group[i];
            dispOrder.Add( num );
        }
        dispOrder.Sort();

        //削除IDより大きい軍団に所属するレスラーの軍団番号を減らす
        for( int i = 0 ; i < dispOrder.Count ; ++i )
        {
            if( dispOrder[i] > num_no )
            {
                //対象レスラーIDを設定
                foreach( var wrestler_id in sd.wrestlerDispOrder )
                {
                    WrestlerParam param = DataBase.GetWrestlerParam( wrestler_id );

                    int group_no = sd.GetWrestlerGroupID( wrestler_id );
                    if( group_no == dispOrder[i] )
                    {
                        // IDs below 10000 keep their group in a separate preset table; other
                        // wrestlers hold it in their parameters.
                        if( (int)wrestler_id < 10000 )
                        {
                            int pre_group = sd.GetPresetWrestlerGroupID( wrestler_id ); 
                            sd.SetPresetWrestlerGroupID( wrestler_id, pre_group - 1 );
                        }
                        else
                        {
                            param.groupID -= 1;
                        }
                    }
                }
            }
        }

        //含まれる数を引く
        for( int i = 0 ; i < sd.dispOrder_Group.Count ; ++i )
        {
            // Renumbers the display order itself so its entries match the new groupList positions.
            if( sd.dispOrder_Group[i] > num_no )
            {
                sd.dispOrder_Group[i] -= 1;
            }
        }
    }

    /// <summary>
    /// チーム削除
    /// </summary>
    private void DeleteTeam()
    {
        // Group mode: remove the entry, notify the manager, then fix every ID that pointed past
        // it.
        if( organization == null )
        {
            //消えるIDを削除
            SaveData.GetInst().groupList.RemoveAt( team_no );
            Menu_TeamEdit_Manager.GetInst().Delete_CheckTeam( team_no, false );
            SetSort( team_no );
        }
        else
        {
            //所属軍団削除
            List<int> tmpList = SaveData.GetInst().GetGroupListOfSpecifiedOrganization( team_no );
            // Walks tmpList from its last element back to its first, removing each group and
            // running SetSort for it; an empty list skips the loop.
            int maxValue = tmpList.Count - 1;
            while( tmpList.Count > 0 )
            {
                SaveData.GetInst().groupList.RemoveAt( tmpList[maxValue] );
                Menu_TeamEdit_Manager.GetInst().Delete_CheckTeam( tmpList[maxValue], false );
                SetSort( tmpList[maxValue] );
                maxValue--;
                if( maxValue < 0 ) break;
            }

            //消えるIDを削除
            SaveData.GetInst().DeleteOrganization( team_no );
            // The organization's own entry is removed only after all of its groups are gone.
            SaveData.GetInst().dispOrder_Organization.Remove( team_no );
            Menu_TeamEdit_Manager.GetInst().Delete_CheckTeam( team_no, true );

            //数値繰り上げ
            // IDs are walked in ascending order so that each group is shifted only once.
            List<int> orgOrder = new List<int>( SaveData.GetInst().dispOrder_Organization );
            orgOrder.Sort();
            for( int k = 0 ; k < orgOrder.Count ; ++k )
            {
                // orgOrder is a sorted copy, so the position of each ID in the real display list
                // is found again before it is changed in place.
                int i = SaveData.GetInst().dispOrder_Organization.IndexOf( orgOrder[k] );
                if( SaveData.GetInst().dispOrder_Organization[i] > team_no )
                {
                    for( int j = 0 ; j < SaveData.GetInst().groupList.Count ; ++j )
                    {
                        if( SaveData.GetInst().groupList[j].organizationID ==
                            SaveData.GetInst().dispOrder_Organization[i] )
                        {
                            // Groups that belong to a shifted organization follow it down, so
                            // organizationID stays equal to that organization's new ID.
                            SaveData.GetInst().groupList[j].organizationID--;
                        }
                    }
                    SaveData.GetInst().dispOrder_Organization[i]--;
                }
            }
        }
    }

    /// <summary>
    /// 軍団残り確認
    /// </summary>
    private bool CheckTeam()
    {
        // A count of exactly 2 triggers "Cannot delete this team"; larger counts allow deletion to
        // continue.
        if( team_type == TEAM.ORGANIZATION )
        {
            //メインチームを除き一つだけなら警告
            if( SaveData.GetInst().organizationList.Count == 2 )
            {
                return true;
            }
            return false;
        }

        //メインチームを除き一つだけなら警告
        if( SaveData.GetInst().groupList.Count == 2 ) return true;
        return false;
    }

    /// <summary>
    /// ダイアログ処理
    /// </summary>
    private bool Result_Dialog()
    {
        if( edit_dialog_select == null ) return false;
        if( edit_dialog_select.flg_Active ) return false;

        // A "No" closes everything, including the member warning, and returns to normal input on
        // the next frame.
        if( edit_dialog_select.GetResult() == false )
        {
            //キャンセル処理

            flg_dialog = false;
            flg_Warning = false;
            Destroy( Obj_Dialog );
            return false;
        }

        //警告チェックの結果YESだった場合
        if( flg_Warning )
        {
            bool flag = false;
            if( team_type == TEAM.GROUP )
            {
                //軍団消す場合

                //各階級が０になるなら警告
                flag = CheckEachWeightClassExist_Group( team_no );
            }
            else
            {
                //団体消す場合

                //各階級が０になるなら警告
                flag = CheckEachWeightClassExist_Organization( team_no );
            }

            if( !flag )
            {
                //削除できない警告を表示
                edit_dialog_select = null;
                Destroy( Obj_Dialog );
                // Uses message 0: each weight class needs at least one wrestler.
                WakeUp_Dialog_OK();
                flg_Warning = false;
                return false;
            }
        }

        //団体内レスラーいるかチェック
        if( CheckTeamWrestler() )
        {
            //所属レスラーがいる場合は警告

            flg_Warning = true;
            // The first dialog is dropped and a second yes/no prompt with longer text replaces it;
            // the flg_Warning set here sends the next "Yes" to the weight-class check.
            edit_dialog_select = null;
            Destroy( Obj_Dialog );
            string[,] message = new string[,] 
            {
                { "\nこのチームを削除すると、\n所属しているレスラーは「引退（未登録）」枠へ移動します。\n削除してよろしいですか？",
                  "\nDeleting this team will retire its members.\nDelete anyway?" },
                { "\nこのチームを削除すると、所属している軍団も削除され、\n所属しているレスラーは「引退（未登録）」枠へ移動します。\n削除してよろしいですか？", 
                  "\nDeleting this team will also delete related teams and\nretire its members.\nDelete anyway?" }
            };

            if( organization == null )
            {
                team_name = SaveData.GetInst().groupList[team_no].longName + message[0, (int)SaveData.inst.optionSettings.language];
            }
            else
            {
                team_name = SaveData.GetInst().organizationList[team_no].longName + message[1, (int)SaveData.inst.optionSettings.language];
            }
            this.Set_Dialog( team_name );
            // Larger layout values to fit the longer warning text.
            edit_dialog_select.Set_FontSize( 16 );
            edit_dialog_select.Set_LabelScale( 470 );
            edit_dialog_select.Set_SpriteScale( 500 );

            //選択終了！
            return false;
        }

        // Deletes without SetTeamData, and the Seq++ moves from input to the delay. Returning true
        // makes Update close the dialog.
        DeleteTeam();

        Seq++;
        return true;
    }

    /// <summary>
    /// select_num 0 gives the weight-class message, 1 gives "cannot delete", and 2 gives the list
    /// of registered wrestlers and titles built by Set_WarnigMessage.
    /// </summary>
    void WakeUp_Dialog_OK(int select_num = 0)
    {
        Obj_Dialog = Instantiate( prefab_Dialog_OK ) as GameObject;
        edit_Dialog_OK = Obj_Dialog.GetComponent<Dialog_OK>();

        string[,] str_OK = new string[,]{
            { "各階級にレスラーが最低１人は\n存在している必要があるため、\n現在このチームは削除出来ません。", "Cannot delete current team.\nEach class must have at least 1 wrestler." },
            { "このチームを削除することはできません。", "Cannot delete this team." },
        };

        if(select_num < 2)
        {
            edit_Dialog_OK.Set_Label(str_OK[select_num, (int)SaveData.inst.optionSettings.language]);
        }
        else
        {
            edit_Dialog_OK.Set_Label(Set_WarnigMessage());
            edit_Dialog_OK.Set_FontSize(16);
            edit_Dialog_OK.Set_LabelScale(460, 200);
        }
        
    }

    /// <summary>
    /// Returns true while the OK dialog is open; once it has closed, destroys it and lets Update
    /// continue.
    /// </summary>
    bool WarnigActive()
    {
        if(edit_Dialog_OK == null) return false;
        if(edit_Dialog_OK.flg_Active) return true;
        Destroy( Obj_Dialog );
        return false;
    }

    /// <summary>
    /// Places the list to the right of the selected button: the base plane's and the button's local
    /// positions, plus 102 and half the button's width. A 200-wide button shifts it by 202.
    /// </summary>
    private Vector3 Get_ButtonPosition()
    {
        float space = 102.0f;

        UISprite sp_button = Obj_Button[Active_Cursor].GetComponent<UISprite>();
        UIWidget widget_button = sp_button.GetComponent<UIWidget>();

        Vector3 pos = Obj_Base_Plane.transform.localPosition;
        pos += Obj_Button[Active_Cursor].transform.localPosition;
        pos.x += (space + (widget_button.width / 2.0f));
        
        return pos;
    }

    /// <summary>
    /// 大会、リーグ戦参加レスラーチェック
    /// </summary>
    /// <param name="wrestler_no"></param>
    private void Check_Convention( WrestlerID wrestler_no )
    {
        // Once both a tournament and a league entrant have been found, further wrestlers are not
        // checked. Only the first wrestler found for each is kept, for the warning text.
        if( flg_check_tournament && flg_check_league ) return;

        // A non-empty result means the wrestler is registered; the same string is later shown in
        // the warning.
        if( GlobalParam.Tournament_CheckWrestler( wrestler_no ) != String.Empty )
        {
            tournament_wrestler = wrestler_no;
            flg_check_tournament = true;
        }

        if( LeagueController.League_CheckWrestler( wrestler_no ) != String.Empty )
        {
            league_wrestler = wrestler_no;
            flg_check_league = true;
        }
    }

    /// <summary>
    /// Indices into titleMatch_Data for titles held by members. It is created anew in
    /// Check_WrestlerData, which must run before CheckBelt.
    /// </summary>
    private List<int> belt_num;

    /// <summary>
    /// 獲得ベルト保持者チェック
    /// </summary>
    /// <param name="wrestler_no"></param>
    private void CheckBelt( WrestlerID wrestler_no )
    {
        // The limit is only checked on entry, so one wrestler holding several titles can push the
        // count past 3; Set_WarnigMessage prints at most three lines in total anyway.
        if( belt_num.Count >= 3 ) return;

        for( int i = 0 ; i < SaveData.GetInst().titleMatch_Data.Count ; i++ )
        {
            foreach( var id in SaveData.GetInst().titleMatch_Data[i].wrestlerID )
            {
                if( id == WrestlerID.Invalid ) continue;

                if( id == wrestler_no )
                {
                    flg_check_belt = true;
                    belt_num.Add( i );
                }
            }
        }
    }

    /// <summary>
    /// 所属レスラーの大会参加情報チェック
    /// </summary>
    private bool Check_WrestlerData()
    {
        // All results are reset so each delete attempt is judged on current data.
        flg_check_belt       = false;
        flg_check_tournament = false;
        flg_check_league     = false;
        belt_num = new List<int>();

        Set_WrestlerList();

        // If progress data cannot be loaded, the check reports nothing and deletion goes on to the
        // confirmation step.
        if( !GlobalParam.Load_progress_data() ) return false;

        foreach( var wrestler_no in wrestler_list )
        {
            // Stops once every kind of entry has been found and three titles are listed.
            if( flg_check_tournament && flg_check_league && belt_num.Count >= 3 ) break;
            Check_Convention( wrestler_no );
            CheckBelt( wrestler_no );
        }

        if( flg_check_belt || flg_check_league || flg_check_tournament ) return true;
        return false;
    }

    private void Set_WrestlerList()
    {
        // For a group, collects its members. For an organization, collects the members of every
        // group whose organizationID equals team_no.
        var sd = SaveData.inst;
        wrestler_list = new List<WrestlerID>();

        if( organization == null )
        {
            foreach( var wrestler_no in SaveData.GetInst().wrestlerDispOrder )
            {
                int gid = sd.GetWrestlerGroupID( wrestler_no );

                if( gid == team_no ) wrestler_list.Add( wrestler_no );
            }
        }
        else
        {
            int gid = 0;
            for( int i = 0 ; i < sd.dispOrder_Group.Count ; ++i )
            {
                gid = sd.dispOrder_Group[i];

                // The group ID is used as an index into groupList; SetSort's renumbering keeps IDs
                // equal to list positions.
                if( sd.groupList[gid].organizationID == team_no )
                {
                    foreach( var wrestler_no in sd.wrestlerDispOrder )
                    {
                        int wgid = sd.GetWrestlerGroupID( wrestler_no );

                        if( wgid == gid )
                        {
                            wrestler_list.Add( wrestler_no );
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the header, then one line each for the tournament and league entrants, then fills the
    /// remaining of three slots with title names. For example, with a tournament entry and titles
    /// but no league entry, count becomes 2 and up to two titles are listed.
    /// </summary>
    private string Set_WarnigMessage()
    {
        string s_message = String.Empty;

        string[] start_message = new string[] {
            "このチームには以下のデータに登録されている\nレスラーが所属しているため、削除出来ません。",
            "Unable to delete a team with active members.\nRemove the following wrestlers first.",
        };

        s_message = start_message[(int)SaveData.inst.optionSettings.language] + "\n\n";

        //登録済みのレスラー
        string[,] message = new string[,]{
            { "トーナメント\n/途中セーブデータ\n", "リーグ\n/途中セーブデータ\n" },
            { " Tournament\n/In-progress Save Data\n", " League\n/In-progress Save Data\n" },
        };
        
        int count = 3;

        if( flg_check_tournament )
        {
            // This table is indexed [language, kind], unlike the other two-dimensional tables,
            // which put language second.
            s_message = s_message + GlobalParam.Tournament_CheckWrestler( tournament_wrestler ) + message[(int)SaveData.inst.optionSettings.language, 0];
            count--;
        }
        if( flg_check_league )
        {
            s_message = s_message + LeagueController.League_CheckWrestler( league_wrestler ) + message[(int)SaveData.inst.optionSettings.language, 1];
            count--;
        }
        if(flg_check_belt)
        {
            for( int i = 0 ; i < count ; i++ )
            {
                // Stops early when fewer titles were found than there are free slots.
                if( i == belt_num.Count ) break;
                s_message = s_message + DataBase.GetString_ChampionBelt( belt_num[i] ) + "\n";
            }
        }
        return s_message;
    }
}
