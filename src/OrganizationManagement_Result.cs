/*
 * Runs the management results scene as a state machine driven by Update. The steps are: fade in,
 * show a final-check event dialog, then the organization ranking dialog. Next comes a good or bad
 * ending event dialog, chosen by whether organization 0 ranks first, and finally a fade out and
 * return to the main menu. Update_Dialog holds each state until the dialog currently open is
 * closed, and it chooses the next state. Awake builds the rankings and labels before any of this
 * starts.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

/// ---------------------------------------------------------------------------------------------
/// <summary>
/// 団体経営リザルトシーン
/// </summary>
/// ---------------------------------------------------------------------------------------------
public class OrganizationManagement_Result : MonoBehaviour
{
    /// <summary>
    /// The states advance in the listed order, from FADE_IN to EVENT, RESULT, ENDING and then
    /// FADE_OUT.
    /// </summary>
    enum Scene
    {
        FADE_IN,       //フェードイン
        EVENT,         //結果イベント中
        RESULT,        //リザルト
        ENDING,        //エンディング部分
        FADE_OUT,      //フェードアウト
    };
    Scene scene  = Scene.FADE_IN;

    const int LABEL_MAX = 4;
    GameObject Obj_Dialog;
    /// <summary>
    /// These are the four header labels: organization name, year, month and money. Index 3 is also
    /// handed to FP_Misc.Update_MP in Start.
    /// </summary>
    GameObject[] Obj_Label;

    /// イベントダイアログ
    Dialog_Event dialog_Event = null;
    /// 定期リストダイアログ
    Dialog_OrgRanking dialog_OrgRanking = null;

    //外部ファイルの読み込みに使用
    Ngui_Lib org_ngui;

    // Use this for initialization
    void Awake()
    {
        // The header shows the name at index 0 of the player organization's name array, together
        // with the current date and money.
        FP_ProgressData progData = FP_ProgressData.GetCurrent();
        Obj_Label = new GameObject[LABEL_MAX];
        string orgName = progData.Get_playerOrganization().name[0];
        Obj_Label[0] = GameObject.Find("UI/Organization/Label").gameObject;
        Obj_Label[1] = GameObject.Find("UI/Data/Year").gameObject;
        Obj_Label[2] = GameObject.Find("UI/Data/Month").gameObject;
        Obj_Label[3] = GameObject.Find("UI/Data/Label").gameObject;
        Ngui_Lib.setText( Obj_Label[0] , orgName );
        Ngui_Lib.setText( Obj_Label[1] , FP_StringData.GetString_Year( progData.date.year ) );
        Ngui_Lib.setText( Obj_Label[2] , FP_StringData.GetString_Month( progData.date.month ) );
        Ngui_Lib.setText( Obj_Label[3] , progData.Get_playerOrganization().mp.ToString() );
        // The rankings are built here so that Get_TotalRank has data when the ending dialog is
        // chosen.
        OrganizationManagement_Ranking.MakeRankingData();
        //外部ファイルの読み込みスクリプト
        org_ngui = GameObject.Find("Scene_Manager").AddComponent<Ngui_Lib>();
        org_ngui.init( "Interface/OrganizationManagement/parts/MOR_Texture" );

    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ダイアログ
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    void Set_EventDialog()
    {
        // Obj_Dialog is shared by both dialogs, and whichever one opened last is the one later
        // passed to Destroy.
        Obj_Dialog = (GameObject)Instantiate( Resources.Load( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject) ) );
        dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();

        // While the scene is still FADE_IN, the dialog shows the final-check event; in later
        // states it shows an ending.
        if( scene == Scene.FADE_IN )
        {
            dialog_Event.RegistEvent( Event_Text.Get_EventText( ORG_EVENT.LAST_CHECK , "" , "" , "" , "" ) , 
                Dialog_Event.SE.NORMAL , FP_EventBG.None , false );
        }
        else
        {
            // A first place shared through tied points also counts as rank 1, which selects the
            // good ending and its looping music.
            if( OrganizationManagement_Ranking.Get_TotalRank(0) == 1 )
            {
                dialog_Event.RegistEvent( Event_Text.Get_EventText( ORG_EVENT.GOOD_END , "" , "" , "" , "" ) , 
                    Dialog_Event.SE.NORMAL , FP_EventBG.GOOD_END , false );
                Menu_SoundManager.Change_BGM_Progress( MenuBGM.ORG_GOOD_END , false );
                Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS , Menu_SoundManager.PLAY_TYPE.LOOP );
            }
            else
            {
                dialog_Event.RegistEvent( Event_Text.Get_EventText( ORG_EVENT.BAD_END , "" , "" , "" , "" ) , 
                    Dialog_Event.SE.NORMAL , FP_EventBG.BAD_END , false );
                Menu_SoundManager.Change_BGM_Progress( MenuBGM.ORG_BAD_END , false );
                Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS , Menu_SoundManager.PLAY_TYPE.LOOP );
            }
        }
    }
    void Set_RankingDialog()
    {
        Obj_Dialog = (GameObject)Instantiate( Resources.Load( "Interface/OrganizationManagement/Prefab/Dialog_OrgRanking", typeof(GameObject) ) );
        dialog_OrgRanking = Obj_Dialog.GetComponent<Dialog_OrgRanking>();
        dialog_OrgRanking.flg_Active = true;
    }
    bool Update_Dialog()
    {
        // Returns true while a dialog is active, which stops Update from advancing; when a dialog
        // has closed, this sets the next state.
        if( dialog_Event != null )
        {
            if( dialog_Event.flg_Active == true ) return true;
            dialog_Event = null;
            // After the ending event, Obj_Dialog stays alive during the fade out and is destroyed
            // only once that fade finishes.
            if( scene == Scene.ENDING )
            {
                scene = Scene.FADE_OUT;
                Fade.GetInst().FadeOut( 60 , -1 );
            }
            else 
            {
                scene = Scene.RESULT;
                Destroy( Obj_Dialog );
            }
            return false;
        }
        // Closing the ranking dialog moves the scene to ENDING, where Update opens the ending
        // event.
        if( dialog_OrgRanking != null )
        {
            if( dialog_OrgRanking.flg_Active == true ) return true;
            Destroy( Obj_Dialog );
            dialog_OrgRanking = null;
            scene = Scene.ENDING;
        }
        return false;
    }

    // Use this for initialization
    void Start()
    {
        // The scene is reset to FADE_IN here, and the fade in started here is what the FADE_IN
        // state waits on.
        scene  = Scene.FADE_IN;
        FP_Misc.Update_MP( Obj_Label[3] );
        Fade.GetInst().FadeIn( 60 , 0 );
    }
    // Update is called once per frame
    void Update()
    {
        FP_ProgressData progData = FP_ProgressData.GetCurrent();
        if( Update_Dialog() == true )
        {
            return;
        }
        switch( scene )
        {
        case Scene.FADE_IN:
            if( Fade.GetInst().IsFadeFinish() == false ) break;
            Set_EventDialog();
            scene = Scene.EVENT;
            break;
        case Scene.EVENT:
            Set_EventDialog();
            break;
        case Scene.RESULT:
            Set_RankingDialog();
            break;
        case Scene.ENDING:
            Set_EventDialog();
            break;
        case Scene.FADE_OUT:
            if( Fade.GetInst().IsFadeFinish() == false ) break;
            Destroy( Obj_Dialog );
            org_ngui.delete_AtlasObj();
            // yearTerm is set to -1 before the main menu scene is loaded.
            progData.yearTerm = -1;
            SceneManager.LoadScene("Scene_FP_MainMenu");
            break;
        }
    }
}
