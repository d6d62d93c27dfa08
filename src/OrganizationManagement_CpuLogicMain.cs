/*
 * Runs the monthly CPU-processing scene as a state machine that Update steps once per frame. The
 * order is: a short wait, a fade in, Organization_CpuLogic until it goes inactive, a fade out, the
 * monthly result dialogs until they close, an event dialog, then a fade out and the next scene.
 * Awake saves the month being processed and then advances the date, so the results use _viewYear
 * and _viewMonth while the date already points at the next month. Whenever an event dialog exists,
 * it is checked before the state switch. A negative player balance ends the game.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class OrganizationManagement_CpuLogicMain : MonoBehaviour
{
    [SerializeField]
    private Guide _guide;

    private enum Scene
    {
        FADE_IN,
        MATCH,
        LOGIC,
        LOGIC_AFTERFADE,
        MONEY,
        EVENT,
        FADE_OUT,

    }

    /// <summary>
    /// This sets the length of Obj_Label.
    /// </summary>
    private const int LABEL_MAX = 4;
    private bool flg_game_over;//ゲームオーバー判定フラグ
    /// <summary>
    /// Start sets this to MATCH, so the scene begins with the timed wait.
    /// </summary>
    private Scene scene;
    private List<EventData> event_data_list;

    private GameObject Obj_Title;
    private GameObject Obj_Dialog;
    private GameObject Obj_Root;
    private GameObject[] Obj_Label;

    private Dialog_Event dialog_Event;
    private Organization_CpuLogic org_cpulogic;
    private Dialog_OrgMonthlyClosing dialog_OrgMonthlyClosing;
    private Organization_PlayerEvent org_player_event;

    private GameObject fpm_back;    //戦績時の背景
    private Dialog_FPM_Result fpm_result;    //戦績ウィンドウ用のダイアログ
    private AnimatorController fpm_syuusi;   //月締めのタイトル用アニメーター
    private Dialog_FPM_Data fpm_kikan;       //今月の戦績のスクロールウィンドウ用ダイアログ

    private Ngui_Lib org_ngui;

    /// <summary>
    /// These hold the date from before the advance in Awake. The result dialogs read them.
    /// </summary>
    private int _viewYear;
    private int _viewMonth;
    /// <summary>
    /// This counts frames first in LOGIC_AFTERFADE and then in MONEY. It is reset to 0 each time
    /// the scene moves on.
    /// </summary>
    private int _frameCount;
    /// <summary>
    /// This adds up elapsed seconds during MATCH only.
    /// </summary>
    private float _timer;



    void Awake()
    {
        FP_ProgressData d = FP_ProgressData.GetCurrent();
        _viewYear = d.date.year;
        _viewMonth = d.date.month;
        // The date moves forward once per scene load. That is why FADE_OUT's check for month 1
        // means the month just processed was the last of the year.
        d.date.NextMonth();  //一旦月数を進める

        Obj_Label = new GameObject[LABEL_MAX];

        GameObject.Find("UI/Organization").gameObject.SetActive( false );
        GameObject.Find("UI/Data").gameObject.SetActive( false );

        // This runs after the date has advanced.
        OrganizationManagement_Ranking.MakeRankingData( null );

        Obj_Title = GameObject.Find( "UI_Root/UI_Camera/UI/Title" ).gameObject;
        Obj_Root = GameObject.Find( "UI_Root");

        org_ngui = GameObject.Find( "Scene_Manager" ).AddComponent<Ngui_Lib>();
        org_ngui.init( "Interface/OrganizationManagement/parts/MOR_Texture" );
    }

    void Start()
    {
        scene = Scene.MATCH;
        event_data_list = new List<EventData>();

        // StartLogic is called later, in FADE_IN. The instance is also stored globally so other
        // code can reach it.
        org_cpulogic = this.gameObject.AddComponent<Organization_CpuLogic>();
        Org_GlobalParam.org_cpulogic = org_cpulogic;
        _guide.ChangeID( 215 );
    }

    private void Add_EventData( string text, Dialog_Event.SE se, FP_EventBG bg = FP_EventBG.None, int mp = 0 )
    {
        EventData ed = new EventData( text, se, bg, mp );
        event_data_list.Add( ed );
    }

    /// <summary>
    /// This needs org_player_event, which Update_CpuLogic creates. On game over only the bankruptcy
    /// event is registered. Otherwise a "no event" entry is added if both lists are empty, then the
    /// player's events are appended after the local ones and the whole list goes to the dialog.
    /// </summary>
    private void Set_EventDialog()
    {
        Obj_Dialog = Instantiate( Resources.Load( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof( GameObject ) ) ) as GameObject;
        dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
        dialog_Event.ResultSetting();

        // This must come after dialog_Event is set, because Check_GameOver registers its event on
        // it.
        if( Check_GameOver() == true ) return;

        if( org_player_event.Get_EventList().Count == 0 && event_data_list.Count == 0 )
        {
            Add_EventData( Event_Text.Get_EventText( ORG_EVENT.NONE, string.Empty, string.Empty, string.Empty, string.Empty ),
                                Dialog_Event.SE.NORMAL );
        }

        event_data_list.AddRange( org_player_event.Get_EventList() );
        dialog_Event.SetEventAll( event_data_list );
    }

    /// <summary>
    /// A balance of zero or more resets deficitMonth and returns false. A negative balance
    /// registers the bankruptcy event and sets flg_game_over.
    /// </summary>
    private bool Check_GameOver()
    {
        FP_ProgressData d = FP_ProgressData.GetCurrent();

        if( 0 <= d.Get_playerOrganization().mp )
        {
            d.Get_playerOrganization().deficitMonth = 0;
            return false;
        }

        string time = Get_GameOver_Time( d.date );

        dialog_Event.RegistEvent
            (
            Event_Text.Get_EventText( ORG_EVENT.MANAGEMENT_BAD3, time, string.Empty, string.Empty, string.Empty ),
            Dialog_Event.SE.BAD,
            FP_EventBG.BANKRUPTCY,
            false );
        flg_game_over = true;
        return true;
    }

    /// <summary>
    /// One is taken off both year and month before formatting. Date year 1, month 4 gives only
    /// month 3. Year 3, month 1 gives only year 2. Year 2, month 5 gives year 1 then month 4.
    /// </summary>
    private string Get_GameOver_Time( FP_Date date )
    {
        int year = date.year - 1;
        int month = date.month - 1;

        if( year == 0 )
        {
            return FP_StringData.GetString_MonthNum( month );
        }

        if( month == 0 )
        {
            return FP_StringData.GetString_YearNum( year );
        }

        return FP_StringData.GetString_YearNum( year ) + " " + FP_StringData.GetString_MonthNum( month );
    }

    private void Set_RandomEvent()
    {

    }

    /// <summary>
    /// This waits until the CPU logic is no longer active. It then runs once, because it moves the
    /// scene to LOGIC_AFTERFADE.
    /// </summary>
    private void Update_CpuLogic()
    {
        if( org_cpulogic.flg_Active == true ) return;

        org_player_event = this.gameObject.AddComponent<Organization_PlayerEvent>();
        org_player_event.SetPlayState( Organization_PlayerEvent.ePlayState.cpulogic );

        Fade.inst.FadeOut( 10, -1 );	//フェードアウトさせてから
        _frameCount = 0;
        scene = Scene.LOGIC_AFTERFADE;

    }

    /// <summary>
    /// The first call, while fpm_syuusi is null, builds and opens the background, the result
    /// dialog, the monthly dialog and the title animation. Later calls wait for fpm_result to end,
    /// then destroy all four and move to EVENT. fpm_result and fpm_kikan must already exist from
    /// frame 10 of LOGIC_AFTERFADE.
    /// </summary>
    void Update_MonthlyClosing()
    {
        if (fpm_syuusi == null)
        {
            _guide.ChangeID(303);
            //戦績情報の背景（簡易的に色付きのPlane）を作成・設定
            fpm_back = (GameObject)Instantiate(Resources.Load("Interface/FPM_common/BG_Plane", typeof(GameObject)), Obj_Root.transform, false);
            fpm_back.GetComponent<UIWidget>().depth = 2;

            //月締め結果ダイアログの表示と設定を行う
            fpm_result.SetGuide(_guide);
            fpm_result.Open();

            //今月の成績ダイアログの表示と値の設定を行う
            fpm_kikan.SetData(_viewYear, _viewMonth);
            fpm_kikan.Open();

            //月締めの「ガーンッ！」を表示
            GameObject fpm_syuusi_obj = (GameObject)Instantiate(Resources.Load("Interface/FPM_result/prefab/FPM_re_monsyusi", typeof(GameObject)));
            fpm_syuusi = fpm_syuusi_obj.GetComponent<AnimatorController>();

			// In English the title sprite is switched to a different sprite.
			if (SaveData.GetLanguage() == Language.EN) {
				fpm_syuusi_obj.GetComponent<UISprite> ().spriteName = "FPM_re_title_monsyusi_e";
			}

            fpm_syuusi.Open();
            return;
        }

        if (fpm_result.IsEnd() == false)
        {
            return;

        }
            Destroy(fpm_result.gameObject);
            fpm_result = null;
            Destroy(fpm_kikan.gameObject);
            fpm_kikan = null;
            Destroy(fpm_syuusi.gameObject);
            fpm_syuusi = null;
            Destroy(fpm_back);
            fpm_back = null;

            scene = Scene.EVENT;
        
    }

    void Update()
    {
        FP_ProgressData d = FP_ProgressData.GetCurrent();
        FP_Misc.Update_Bgm();

        // While the event dialog is active, the whole frame is skipped. Once it closes, a fade out
        // starts and the scene goes to FADE_OUT.
        if( dialog_Event != null )
        {
            if( dialog_Event.flg_Active == true ) return;

            Fade.GetInst().FadeOut( 60, -1 );
            dialog_Event = null;

            scene = Scene.FADE_OUT;
        }

        switch( scene )
        {
            //試合結果
            case Scene.FADE_IN:
                if( Fade.GetInst().IsFadeFinish() == false )
                {
                    break;
                }
                scene = Scene.LOGIC;
                org_cpulogic.StartLogic();
                break;

            case Scene.MATCH:
                // The scene moves on once more than 0.5 seconds have passed.
                if( this._timer > 0.5f )
                {
                    scene = Scene.FADE_IN;
                    Fade.GetInst().FadeIn( 10, 0 );
                }
                else
                {
                    this._timer += Time.deltaTime;
                }
                break;

            case Scene.LOGIC:
                Update_CpuLogic();
                break;

            case Scene.LOGIC_AFTERFADE:
                // On frame 10 the static result data is set and both dialogs are created. After
                // frame 45 the fade in starts.
                _frameCount++;
                if (_frameCount == 10)
                {	//フレーム待機してから、Dialog_FPM_ResultのFPMRankAnimを始動させる
                    Dialog_FPM_Result.SetData(_viewYear, _viewMonth);
                    GameObject fpm_result_obj = (GameObject)Instantiate(Resources.Load("Interface/FPM_result/prefab/FPM_re_mon_goukei_sitaji", typeof(GameObject)));
                    fpm_result = fpm_result_obj.GetComponent<Dialog_FPM_Result>();

                    fpm_result_obj = (GameObject)Instantiate(Resources.Load("Interface/FPM_result/prefab/FPM_re_mon_monkikan_sitaji", typeof(GameObject)));
                    fpm_kikan = fpm_result_obj.GetComponent<Dialog_FPM_Data>();
                }
                if (_frameCount > 45)
                {	//フレーム待機してから、Dialog_FPM_ResultのFPMRankAnimを始動させる
                    //フェードインの開始
                    Fade.inst.FadeIn(30, 0);
                    scene = Scene.MONEY;
                    _frameCount = 0;
                }
                break;
            case Scene.MONEY:
                _frameCount++;
                //フレーム待機してから、Dialog_FPM_ResultのFPMRankAnimを始動させる
                if (_frameCount > 2)
                {	//フレーム待機してから、Dialog_FPM_ResultのFPMRankAnimを始動させる
                    Update_MonthlyClosing();
                }
                break;


            // Set_EventDialog creates dialog_Event. From the next frame the check at the top of
            // Update handles it, so this case runs only once.
            case Scene.EVENT:
                _guide.ChangeID( 215 );
                Set_EventDialog();
                int current_language = (int)SaveData.GetLanguage();
                string event_message = FP_StringData.EventGuideMessage[current_language, 0];
                ScrollText.inst.SetText(event_message);
                GameObject smanage = GameObject.Find("Scene_Manager");
                Destroy( smanage.GetComponent<Organization_CpuLogic>() );
                org_ngui.changeTexture( Obj_Title, "Title_08" );
                break;

            case Scene.FADE_OUT:
                if( Fade.GetInst().IsFadeFinish() == false )
                {
                    break;
                }
                Destroy( Obj_Dialog );
                org_ngui.delete_AtlasObj();
                // On game over, isPlayOrg is cleared and the main menu loads.
                if( flg_game_over == true )
                {
                    Org_GlobalParam.isPlayOrg = false;
                    SceneManager.LoadScene( "Scene_MainMenu" );
                }
                else
                {
                    // Because the date was advanced in Awake, month 1 here loads the year-end
                    // scene.
                    if( d.date.month == 1 )
                    {
                        SceneManager.LoadScene( "Scene_FP_YearEnd" );
                    }
                    else
                    {
                        SceneManager.LoadScene( "Scene_FP_BeginningMonth" );
                    }
                }
                break;
        }
    }
}
