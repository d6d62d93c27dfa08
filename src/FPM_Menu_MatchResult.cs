/*
 * Runs the post-show result screen. Awake points the on-screen guide at entry 215 and marks the
 * player-event component as after-event; Start works out average match satisfaction, attendance,
 * capacity and venue text, then hands them to the contents, title and comment-window components.
 * Update then drives a frame-by-frame state machine: an optional event dialog with its own fades,
 * a count-up, the success title, the comment window, and finally a fade-out and a coroutine that
 * loads the management scene. Confirm input can skip the three animations straight to the final
 * wait state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FPM_Menu_MatchResult : MonoBehaviour
{
	/// <summary>
	/// States in the order Update normally visits them. The event states run only when
	/// Set_EventDialog finds pending events; otherwise eventt jumps straight to fadeIn.
	/// </summary>
	private enum eState
	{
		eventt,
		eventFadeInWait,
		eventWait,
		nazo,
		eventFadeOutWait,
		fadeIn,
		countUp,
		dispTitle,
		window,
		wait,
		nextScene,
	}
	[SerializeField] private FPM_matchResult_contents	_contents = null;
	[SerializeField] private FPM_matchResult_title		_successTitle = null;
	[SerializeField] private FPM_matchResult_window		_window = null;
	[SerializeField] private GameObject					_dialogBack = null;
	private Organization_PlayerEvent					_playerEvent;
	private Dialog_Event								_dialogEvent;
	private Guide										GuideScript;
	private string										m_guide_tmp;

	private eState										_state;
	/// <summary>
	/// Shared timer reused by several states, so every state that starts a timed wait resets it to
	/// zero first.
	/// </summary>
	private float										_delay;
	private const float									cCountUpAfterDelay = 0.5f;
	private const float									cTitleAfterDelay = 0.3f;

	private void SetState(eState state)
	{
		_state = state;
	}

	/// <summary>
	/// Forces all three animations to their end and parks in wait. The confirm press that caused
	/// the skip is not acted on again in the same frame because the switch has already run, so a
	/// second press is needed to leave the screen.
	/// </summary>
	private void SkipAnim()
	{
		_contents.Skip();
		_successTitle.Skip();
		_window.Skip();
		SetState(eState.wait);
	}

	/// <summary>
	/// Ratio of attendance to capacity plus average satisfaction picks the grade, and both
	/// thresholds must hold. For example, 850 of 1000 gives 0.85, and with satisfaction 70 that
	/// yields success, while satisfaction 55 drops it to failure. A max of zero makes the float
	/// ratio infinite, or NaN if now is also zero; NaN fails both checks and gives failure.
	/// </summary>
	private FPM_matchResult_title.eResult GetResult(int now, int max, float satis)
	{
		var result = FPM_matchResult_title.eResult.failure;
		float percentage = (float)now / (float)max;

		if (percentage >= 0.9f && satis >= 80)
		{
			result = FPM_matchResult_title.eResult.greatSuccess;
		}
		else
		if (percentage >= 0.6f && satis >= 60)
		{
			result = FPM_matchResult_title.eResult.success;
		}

		return result;
	}

	private string GetVenueStr(int language, FP_Venue venue, FP_VenueScale scale)
	{
		string result = FP_StringData.VenueName[language, (int)venue];

		result += "　" + FP_StringData.VenueScale[language, (int)scale];

		return result;
	}

	/// <summary>
	/// Refines the grade from GetResult into one of seven message rows, 0 to 6. For example, a full
	/// house at 1000/1000 with satisfaction 92 picks row 0, and 950/1000 with 85 picks row 1.
	/// </summary>
	private string GetCommentStr(int now, int max, float satis)
	{
		string result = null;
		var tResult = GetResult(now, max, satis);
		int language = (int)SaveData.GetLanguage();
		float percentage = (float)now / (float)max;

		switch (tResult)
		{
		case FPM_matchResult_title.eResult.greatSuccess:
			if (percentage >= 1.0f && satis >= 90)
			{
				result = FP_StringData.MatchResultMessage[language, 0];
			}
			else
			{
				result = FP_StringData.MatchResultMessage[language, 1];
			}
			break;
		case FPM_matchResult_title.eResult.success:
			if (percentage >= 0.9f && satis >= 60)
			{
				result = FP_StringData.MatchResultMessage[language, 2];
			}
			else
			{
				result = FP_StringData.MatchResultMessage[language, 3];
			}
			break;
		case FPM_matchResult_title.eResult.failure:
			// Within failure, reaching 60% attendance means satisfaction fell below 60 (row 4).
			// Otherwise attendance was short, and row 5 or 6 depends on whether satisfaction still
			// reached 60.
			if (percentage >= 0.6f)
			{
				result = FP_StringData.MatchResultMessage[language, 4];
			}
			else
			if (satis >= 60)
			{
				result = FP_StringData.MatchResultMessage[language, 5];
			}
			else
			{
				result = FP_StringData.MatchResultMessage[language, 6];
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Creates the event dialog from Resources only when the player-event list is non-empty. The
	/// return value tells Update whether the event states can use _dialogEvent.
	/// </summary>
	private bool Set_EventDialog()
	{
		if (_playerEvent.Get_EventList().Count > 0)
		{
			GameObject eventDialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
			_dialogEvent = eventDialog.GetComponent<Dialog_Event>();
			_dialogEvent.ResultSetting();
			_dialogEvent.SetEventAll( _playerEvent.Get_EventList() );
			return true;
		}
		return false;
	}

	private void SetObjActive(bool active)
	{
		_contents.gameObject.SetActive(active);
		_dialogBack.SetActive(active);
	}

	/// <summary>
	/// Coroutine started from the wait state after a fade-out begins; it polls every frame until
	/// the fade ends before loading.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name) {

		// フェードが終わるまで待つ
		while( !Fade.GetInst().IsFadeFinish() ){
			yield return new WaitForSeconds(0.0f);
		}

        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
	
		// With activation held back, Unity stops loading progress at 0.9. That is why the loop
		// waits for 0.9 and then releases activation, rather than waiting for 1.0.
		async.allowSceneActivation = false;
		while (async.progress < 0.9f){
			yield return new WaitForSeconds(0.0f);
		}
		async.allowSceneActivation = true;
		yield return async;
	}

	/// <summary>
	/// Saves the guide's current text before switching it to entry 215. The play state must be set
	/// here, before Start and Set_EventDialog read the event list.
	/// </summary>
	private void Awake()
	{
		GameObject guide = GameObject.Find ("Guide"); 
		GuideScript = guide.GetComponent<Guide> ();
		m_guide_tmp = GuideScript.GetText();
		GuideScript.ChangeID(215);

		_playerEvent = gameObject.GetComponent<Organization_PlayerEvent>();
		_playerEvent.SetPlayState(Organization_PlayerEvent.ePlayState.afterEvent);
	}

	private void Start()
	{
        // 言語
        int language = (int)SaveData.GetLanguage();

		FP_ProgressData fpDataCur = FP_ProgressData.GetCurrent();
        MatchBookingData mBookingData = fpDataCur.myMatchBookingData;

        // 評価値の計算
        float satis = 0.0f;
        int satisSum = 0;
		string type = null;
		// Normal shows average the evaluations of the cards played so far. Tournaments take a
		// different path because their match list is fixed at seven slots.
		if (fpDataCur.myMatchBookingData.matchKind == FP_MatchKind.Normal)
		{
            if (fpDataCur.IsCrossPromotion())
            {
                if (language == (int)Language.JP)
                {
                    type = "対抗戦";
                }
                else
                {
                    type = "Cross-Promotion Event";
                }
            }
            else
            {
                if (language == (int)Language.JP)
                {
                    type = "通常開催";
                }
                else
                {
                    type = "Standard Event";
                }
            }
			// Only cards before currentMatchCardIdx are averaged; when it is zero, satis stays 0.
			int matchMax = fpDataCur.myMatchBookingData.currentMatchCardIdx;
			if (matchMax != 0)
			{
				for (int i = 0; i < matchMax; i++)
				{
					FP_MatchData md = fpDataCur.myMatchBookingData.matchList[i];
                    satisSum += md.matchEvaluation;
				}

				satis = (float)satisSum / (float)matchMax;
			}
		}
		else
		{
            if (language == (int)Language.JP)
			{
				type = "トーナメント開催";
			}
			else
			{
				type = "Tournament Event";
			}

			int matchCount = 0;

			// Only slots with Unknown or RedWin results and wrestlers in both corners count. With
			// no qualifying slot, satis stays 0 and the division is skipped.
			for (int i = 0; i < 7; i++)
			{
				FP_MatchData md = fpDataCur.myMatchBookingData.matchList[i];
				if ((md.matchResult == FP_MatchResult.Unknown) || (md.matchResult == FP_MatchResult.RedWin))
				{
					if(md.GetWrestlerNum(CornerSide.Blue) != 0 && md.GetWrestlerNum(CornerSide.Red) != 0){
						satisSum += md.matchEvaluation;
                    	matchCount++;
                    }
				}
			}

			if (matchCount > 0)
			{
				satis = (float)satisSum / (float)matchCount;
			}
		}

		// Tournaments reset the running counter, and other shows add this show's average truncated
		// to an int. For example, 73.6 adds 73.
		if (mBookingData.matchKind == FP_MatchKind.Tournament)
        {
            // トーナメントでは従来通り満足度が表示される
            fpDataCur.evaluation_counter = 0;
        }
        else
        {
            // それ以外はカード一戦毎平均満足度表示
            fpDataCur.evaluation_counter += (int)satis;
        }

		// 会場情報
		FP_VenueParam param = FP_VenueDataMan.GetVenueParam(mBookingData.venue, mBookingData.venueScale);
		string venue = GetVenueStr(language, mBookingData.venue, param.venueScale);
		FP_Country country = FP_VenueDataMan.GetCountry(mBookingData.venue);
		// 今回の興行での観客総数
		int attendance = fpDataCur.myMatchBookingData.CalcAttendance(false, false);
		// エリア別観客動員数調整
		attendance = BroadcasterData.Get_Audience(attendance, country);
		int capacity = param.capacity;

		_contents.SetContentsInfo(attendance, capacity, satis, type, venue, fpDataCur.date.month);
		_successTitle.SetResult(GetResult(attendance, capacity, satis));
		_window.SetCommentStr(GetCommentStr(attendance, capacity, satis));

		// Contents and dialog backdrop stay hidden until the event dialog, if any, has been
		// dismissed.
		SetObjActive(false);
		SetState(eState.eventt);
	}

	private void Update()
	{
		// Timers advance by a fixed step per frame taken from the target frame rate, not the
		// measured frame time. At 60 fps, the 0.3 second title delay takes about 18 frames.
		float deltaTime = 1.0f / Application.targetFrameRate;
		bool isOkButton = false;

		// Input
		if (Input.GetMouseButtonDown(0) ||
		    GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{

			isOkButton = true;
		}

		switch (_state)
		{
		case eState.eventt:
			_delay += deltaTime;
			if (_delay > cTitleAfterDelay)
			{
				Fade.inst.FadeIn(10, 0);
				// The dialog's input stays off while the fade-in runs, so it cannot be dismissed
				// mid-fade.
				if (Set_EventDialog())
				{
					_dialogEvent.SetInputEnable(false);
					SetState(eState.eventFadeInWait);
				}
				else
				{
					SetObjActive(true);
					SetState(eState.fadeIn);
				}
				_delay = 0;
			}
			break;
		case eState.eventFadeInWait:
			if (!Fade.inst.IsFadeIn())
			{
				_dialogEvent.SetInputEnable(true);
				SetState(eState.eventWait);
			}
			break;
		case eState.eventWait:
			if (_dialogEvent.flg_Active == false)
			{
				Fade.inst.FadeOut(30, -1);
				// Passes through nazo for one frame before the fade-out wait begins counting.
				SetState(eState.nazo);
			}
			break;
		case eState.nazo:
			SetState(eState.eventFadeOutWait);
			break;
		case eState.eventFadeOutWait:
			_delay += deltaTime;
			// Uses the 0.5 second count-up delay as the pause after the event dialog fades out.
			// After it, the dialog is hidden and the result contents are shown under a new
			// fade-in.
			if (_delay >= cCountUpAfterDelay)
			{
				Fade.inst.FadeIn(30, 0);
				_dialogEvent.SetObjActive(false);
				Menu_CtrlBG.GetObject().SetActive(true);
				SetObjActive(true);
				SetState(eState.fadeIn);
			}
			break;
		case eState.fadeIn:
			if (!Fade.inst.IsFadeIn())
			{
				_contents.CountUp();
				_delay = 0;
				SetState(eState.countUp);
			}
			break;
		case eState.countUp:
			if (isOkButton)
			{
				SkipAnim();
			}
			else
			if (!_contents.IsCountUp())
			{
				_delay += deltaTime;
				if (_delay >= cCountUpAfterDelay)
				{
					_delay = 0;
					_successTitle.Open();
					SetState(eState.dispTitle);
				}
			}
			break;
		case eState.dispTitle:
			if (isOkButton)
			{
				SkipAnim();
			}
			else
			if (!_successTitle.IsOpenPlay())
			{
				_delay += deltaTime;
				if (_delay >= cTitleAfterDelay)
				{
					_window.Open();
					SetState(eState.window);
				}
			}
			break;
		case eState.window:
			if (isOkButton)
			{
				SkipAnim();
			}
			else
			if (!_window.IsOpenPlay())
			{
				_window.TypeWriterStart();
				SetState(eState.wait);
			}
			break;
		case eState.wait:
			if (isOkButton)
			{
				Fade.inst.FadeOut(10, 0);
				// Entering nextScene makes later frames do nothing, so repeated presses cannot
				// start a second load.
				StartCoroutine("LoadNext", "Scene_OrganizationManagement_CpuLogic");
				SetState(eState.nextScene);
			}
			break;
		case eState.nextScene:
			break;
		}
	}
}
