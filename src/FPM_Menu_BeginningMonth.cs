/*
 * Runs the start-of-month screen as a state machine driven from Update. The sequence is a short
 * wait, a shrinking and darkening title logo, the year and month open animations, an optional
 * event dialog, and finally a scene load. Awake resolves the year and month components, prepares
 * player events and the sponsor list unless _startGame is set, and books this month's salary and
 * gym upkeep entries. EndProcess resets the month parameters and loads either the sponsor scene or
 * the main menu. Any key press both lets the screen leave early and switches the logo fade into
 * quick mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class FPM_Menu_BeginningMonth : MonoBehaviour
{
    /// <summary>
    /// Static flag read once in Awake: when true, player events and sponsors are not prepared.
    /// Awake clears it, so it affects only the next entry.
    /// </summary>
    public static bool _startGame = false;

	private enum eState
	{
		beforeWait = 0,
		fadein,
        titleAnim,
		anim,
		eventFadeOut,
		eventt,
		end
	}

    /// <summary>
    /// Seconds after all open animations finish before a key can dismiss the screen; without a key
    /// it leaves at 3 seconds.
    /// </summary>
    private const float cDispDelay = 1.0f;
    private const float cDispSeeTime = 2.0f;

    private GameObject		Obj_Bg_Logo		= null;	 // 年月ロゴ

    [SerializeField]
    private GameObject            _monthObj   = null;
    private FPM_beginningMonth_month _month   = null;
    [SerializeField]
    private FPM_beginningMonth_month _month_e = null;

	[SerializeField]
	private GameObject            _yearObj    = null;
	private FPM_beginningMonth_year _year     = null;

	[SerializeField]
	private Guide                 _guide      = null;

	private eState _state;
	private int    _stateStage;
    private float  _delay;

    /// <summary>
    /// Logo animation values: scale starts at 10, and brightness starts at 1 and is floored at 0.2.
    /// </summary>
    float scale_title = 10;
    float color_title = 1.0f;
    float color_logo = 1.0f;
    float offset_logo = 0.0f;

    Vector3 Pos_Obj_Event_Month     ;
    Vector3 Pos_Obj_Event_Open      ;

    float delay = 2.0f;

    /// <summary>
    /// Sub-step within titleAnim; SetState does not reset it.
    /// </summary>
    int     Seq                 = 0;

	/// <summary>
	/// Set by any key press and never cleared; it speeds up the logo fade.
	/// </summary>
	bool    flg_QuickMode		= false;

    int scroll_text_no = 0;

    Organization_PlayerEvent _playerEvent = null;
    Dialog_Event _dialogEvent = null;
    List<FP_SponsorData> _sponsorList;

    /// <summary>
    /// SetState resets only _stateStage; _delay carries over, so callers zero it where timing
    /// restarts.
    /// </summary>
    void SetState( eState state )
    {
        _state		= state;
        _stateStage	= 0;
	}

    IEnumerator LoadNext( string _scene_name) {
		// Loading waits until the current fade has finished.
		while (Fade.GetInst ().IsFadeFinish () == false) {
			yield return new WaitForSeconds(0.0f);
		}
        
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
        // Activation is held back until progress reaches 0.9, where Unity pauses loading while
        // allowSceneActivation is false, and is then released.
        async.allowSceneActivation = false;

		while (async.progress < 0.9f) {
			yield return new WaitForSeconds(0.0f);
        }

		async.allowSceneActivation = true;

		yield return async;
	}

    void EndProcess()
    {
        FP_ParamUtil.Init_BeginningOfMonth();

        FP_ProgressData cur_data = FP_ProgressData.GetCurrent();
        // Goes to the sponsor scene only in January of year 2 or later, and only when Awake
        // fetched a nonempty sponsor list; otherwise it goes to the main menu.
        if ((cur_data.date.year >= 2 && cur_data.date.month == 1) && (_sponsorList != null && _sponsorList.Count > 0))
        {
            //2年目以降の１月にスポンサーを参照する
            // 画面遷移へ
            StartCoroutine("LoadNext", "Scene_FP_Sponsor");

            //スポンサー選別
            List<FP_SponsorData> listMoneySp = new List<FP_SponsorData>();
            List<FP_SponsorData> listNoneMoneySp = new List<FP_SponsorData>();

            for (int i = 0; i < _sponsorList.Count; i++)
            {
                // Main sponsors go to the money list and all other types to the second list. Both
                // are handed to FPM_Menu_Sponsor in this frame, while LoadNext is still waiting on
                // the fade.
                if (_sponsorList[i].Type == FP_SponsorData.eType.Main)
                {
                    listMoneySp.Add(_sponsorList[i]);
                }
                else
                {
                    listNoneMoneySp.Add(_sponsorList[i]);
                }
            }

            FPM_Menu_Sponsor.SetSponsorList(listMoneySp, listNoneMoneySp);

            SetState(eState.end);
        }
        else
        {
            //通常遷移
            // 画面遷移へ
            StartCoroutine("LoadNext", "Scene_FP_MainMenu");
            SetState(eState.end);
        }
    }

    /// <summary>
    /// Returns false and creates nothing when there are no events; otherwise it builds the dialog
    /// with input disabled, which the eventt state enables after the fade-in ends.
    /// </summary>
    bool Set_EventDialog()
    {
        if(_playerEvent.Get_EventList().Count > 0)
        {
            GameObject obj = Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject))) as GameObject;
            _dialogEvent = obj.GetComponent<Dialog_Event>();
            _dialogEvent.ResultSetting();
            _dialogEvent.SetInputEnable(false);
            _dialogEvent.SetEventAll(_playerEvent.Get_EventList());
            return true;
        }
        return false;
    }

    void Awake () 
	{
        // The year and month components sit on the first child of each serialized object.
        _year = _yearObj.transform.GetChild(0).GetComponent<FPM_beginningMonth_year>();
        _month = _monthObj.transform.GetChild(0).GetComponent<FPM_beginningMonth_month>();

        this.Obj_Bg_Logo = GameObject.Find("Obj_Title");

        if (_startGame == false)
        {
            _playerEvent = gameObject.AddComponent<Organization_PlayerEvent>();
            _playerEvent.SetPlayState(Organization_PlayerEvent.ePlayState.gessyo);

            _sponsorList = FP_SponsorDataTable.GetSponsorList();
        }

        FP_ProgressData cur = FP_ProgressData.GetCurrent();
        // Entry 19 is added only if this month does not already have one, with the total salary
        // negated as a cost.
        if (!cur.IsMpEvent(19, cur.date.month))
        {
            FP_OrgData orgData = cur.Get_playerOrganization();
            int cost = orgData.Get_WrestlerAllSalary(null);
            cur.AddMpEvent(19, -cost, cur.date.month, false, true);
        }
        //ジム維持費
        cur.AddMpEvent(22, -FP_FacilityData.GetDojoMaintenanceCost(0), cur.date.month, false, true);

		_startGame = false;

		_guide.ChangeID (215);
	}

	void Start()
	{
		FP_ProgressData cur_data = FP_ProgressData.GetCurrent ();

		this._year.SetYear (cur_data.date.year);
        // Only the month object for the current language gets its sprite set.
        if (SaveData.GetLanguage() == Language.JP)
        {
            this._month.SetMonth(cur_data.date.month);
        }
        else
        {
            this._month_e.SetMonth(cur_data.date.month);
        }

		SetState( eState.beforeWait );
	}

	void Update () 
	{

		float time = Time.deltaTime;
        bool trg = false;
		// Any held key counts as a trigger on every frame it is down.
		if(Input.anyKey){
			trg = true;
			flg_QuickMode = true;
		}

		switch ( _state )
		{
		case eState.beforeWait:
            _delay += time;
            // After half a second, starts the loop sound, the fade-in and the guide message at
            // index 2.
            if (_delay > 0.5f)
            {
                Menu_SoundManager.Play_SE_Loop(Menu_SoundManager.SYSTEM_SOUND.BURNING1_LOOP_1, Menu_SoundManager.AudioSrcEnum.Generic1, 0.6f);

                Fade.inst.FadeIn(10, 0);
                SetState(eState.titleAnim);

				//ガイダンス表示開始
				int lang = (int)SaveData.GetLanguage();
				string str = FP_StringData.EventGuideMessage [lang, 2];

				ScrollText.inst.SetText(str);
            }
			break;
            
        case eState.titleAnim:
            switch (Seq)
            {
                case 0:
                    //ウィンドウ表示
                    this.Obj_Bg_Logo.transform.localScale = new Vector3(scale_title, scale_title, 1.0f);
                    Ngui_Lib.change_color(this.Obj_Bg_Logo, Color.white);
                    Seq++;
                    break;
                case 1:
                    // The splash sound fires only on the frame where _delay crosses 0.1, comparing
                    // the value before and after this frame's addition.
                    float d = _delay; _delay += Time.deltaTime;
                    if (d < 0.1f && _delay >= 0.1f)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.BODY_WATER);
                    }

                    // Scale shrinks by 20% per frame: from 10 it first drops below 1 on the 11th
                    // frame (about 0.86) and is then clamped to 1.
                    scale_title *= 0.8f;
                    if (scale_title < 1.0f)
                    {
                        _delay = 0;
                        scale_title = 1.0f;
                        Seq++;
                    }

                    this.Obj_Bg_Logo.transform.localScale = new Vector3(scale_title, scale_title, 1.0f);
                    break;
                case 2:
                    _delay += Time.deltaTime;
                    if (_delay > 0.25f)
                    {
                        _delay = 0;
                        Seq++;
                    }

                    break;
                case 3:
                    if (flg_QuickMode)
                    {
                        // Brightness decays every frame: at 0.98 it takes 80 frames to go from 1
                        // to below 0.2, and at 0.5 in quick mode it takes 3.
                        color_title *= 0.5f;
                    }
                    else
                    {
                        color_title *= 0.98f;
                    }

                    if (color_title < 0.2f)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.EXPLOSION_STRAT);
                        color_title = 0.2f;

                        // Once the floor is reached, the year and the current language's month
                        // start opening and the state moves to anim.
                        _year.Open();
                        if (SaveData.GetLanguage() == Language.JP)
                        {
                            _month.Open();
                        }
                        else
                        {
                            _month_e.Open();
                        }
                        SetState(eState.anim);
                    }

                    Color col = new Color(color_title, color_title, color_title, 1.0f);
                    Ngui_Lib.change_color(this.Obj_Bg_Logo, col);
                    break;
            }
            break;
		case eState.anim:

			// Waits until the year and both month objects have stopped their open animations;
			// _delay was zeroed in titleAnim, so it counts from here.
			if (_year.IsOpenPlay() == false && _month.IsOpenPlay() == false && _month_e.IsOpenPlay() == false)
			{
                _delay += time;
                if (_delay >= cDispDelay)
                {
                    if (trg || _delay >= 3.0f)
                    {
                        Fade.inst.FadeOut(10, 0);
                        Menu_SoundManager.StopSE(Menu_SoundManager.AudioSrcEnum.Generic1);

                        // _playerEvent is null when _startGame was set, so the event dialog is
                        // skipped in that case.
                        if (_playerEvent != null && _playerEvent.Get_EventList().Count > 0)
                        {
                            SetState(eState.eventFadeOut);
                            _delay = 0f;
                        }
                        else
                        {
                        	EndProcess();
                        }
                    }
                }
			}
			break;
        case eState.eventFadeOut:
            _delay += time;
            // Waits 0.4 s into the fade-out before building the dialog and hiding the logo and
            // numbers.
            if (_delay > 0.4f)
            {
                Set_EventDialog();
                Obj_Bg_Logo.SetActive(false);
                _year.gameObject.SetActive(false);
                _month.gameObject.SetActive(false);
                _month_e.gameObject.SetActive(false);

				Fade.inst.FadeIn(30,0);
                SetState(eState.eventt);
				//ガイダンス表示開始
				scroll_text_no = 0;
				int lang = (int)SaveData.GetLanguage();
				string str = FP_StringData.EventGuideMessage [lang, scroll_text_no];

				ScrollText.inst.SetText(str);

            }
            break;
        case eState.eventt:
			// Uses guide text index 1 while the dialog has a selection active and 0 otherwise; the
			// text is only re-sent when that index changes.
			int set_no = 0;
			if(_dialogEvent.IsSelectActive() == true){
				set_no = 1;
			}
			if(scroll_text_no != set_no){
				scroll_text_no = set_no;
				int lang = (int)SaveData.GetLanguage();
				string str = FP_StringData.EventGuideMessage [lang, scroll_text_no];
				
				ScrollText.inst.SetText(str);
			}

			switch(_stateStage){
				case 0 :
					// Dialog input stays disabled until the fade-in finishes.
					if(Fade.inst.IsFadeIn()==false){
						_dialogEvent.SetInputEnable(true);
						_stateStage++;
					}
				break;
				case 1 :
					// When the dialog closes, the screen fades out and leaves; EndProcess sets the
					// end state, so this runs once.
					if(_dialogEvent.flg_Active==false){

						Fade.inst.FadeOut(10,0);
						EndProcess();
					}

				break;
			}
            break;
		case eState.end:
			break;
		}
	}
}
