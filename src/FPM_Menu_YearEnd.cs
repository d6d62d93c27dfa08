/*
 * Runs the year-end sequence as a state machine stepped once per frame in Update. _state picks the
 * phase, and _stateStage, Seq, _frameCount and _delay track progress inside it. In a later year
 * the flow goes through the title animation, a fade out, the yearly result and period displays,
 * the ranking summary with an optional detail view, and then the rank graph. In year 1, month 1 it
 * shows only a prologue event dialog. SettingRanking writes each organization's new rank, packed
 * with its change, back into the progress data, and SetRankingDetail reads those packed values
 * again. Every path ends by loading the beginning-month scene through LoadNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class FPM_Menu_YearEnd : MonoBehaviour
{
	// ディスプレイ関連前要求時間.
	const float cDispDelay = 1.0f;

	// ディスプレイ関連表示時間.
	const float cDispSeeTime = 2.0f;
	/// <summary>
	/// Phases of the sequence; SetState resets _stateStage, so each phase's inner switch starts at
	/// stage 0.
	/// </summary>
	private enum eState
	{
		fadein,
		titleAnim,
		anim,
		fadeout,
		yearsyusi,
		resultAnnounce,
		resultDetail,
		graph,
		ending,
		end,
		prologueSet,
	}

	/// <summary>
	/// The numeric value (first 0, up 1, equal 2, down 3) is multiplied by 1000 and added to the
	/// rank in lastRanking, and SetRankingDetail casts the thousands part back to this enum.
	/// </summary>
	public enum eRankChange
	{
		first,      // 初主催
		up,         // 順位上昇
		equal,      // 順位変動なし
		down,       // 順位下降
	}

	[SerializeField]
	private Transform _rootTrs;
	[SerializeField]
	private Dialog_Select _confirmPrefab;
	[SerializeField]
	private FPM_yearEnd_frameSum _rankFramePrefab;
	[SerializeField]
	private FPM_yearEnd_detailAll _detailAllPrefab;
	[SerializeField]
	private FPM_RankGraph _graphPrefab;
	[SerializeField]
	private GameObject _strTexObj;			// "安定のトップ" オブジェクト.
	private AnimatorController _strTexture; // "安定のトップ" のアニメーター.
	[SerializeField]
	private GameObject _yearObj;			// ～年の出力オブジェクト.
	private FPM_beginningMonth_year _year;	// ～年.
	private GameObject Obj_Bg_Logo;			// 背景のタイトルロゴ.
	private GameObject fpm_back;            // Dialog_back.

	[SerializeField]
	private Texture _englishTexture;

	[SerializeField]
	private Guide _guide;

    private Dialog_FPM_Result fpm_result;
	private AnimatorController fpm_syuusi;
    private Dialog_FPM_Data fpm_kikan;
    private FPM_yearEnd_frameSum _rankFrameSum;
    private FPM_yearEnd_detailAll _detailAll;
    private FPM_RankGraph _graph;

    private eState _state;
	/// <summary>
	/// Sub-step within the current phase; only fadeout, yearsyusi, graph and ending read it.
	/// </summary>
	private int _stateStage = 0;
	/// <summary>
	/// Frame counter for the waits after a fade call; it is set back to 0 before the next wait
	/// begins.
	/// </summary>
	private int _frameCount = 0;
	/// <summary>
	/// Shared by titleAnim, anim, yearsyusi and prologueSet, so it is zeroed before another step
	/// reads it.
	/// </summary>
	private float _delay = 0.0f;        // ある条件が成り立つまでの保留時間.
	private float offset_logo = 0f;     // タイトルロゴのオフセット値.
	private Vector3 Pos_Obj_Event_Month;
	private Vector3 Pos_Obj_Event_Open;
	/// <summary>
	/// Step within titleAnim; nothing resets it.
	/// </summary>
	private int Seq = 0;
	/// <summary>
	/// Set by any key press at any point and never cleared; in the title it speeds up the logo
	/// dimming.
	/// </summary>
	private bool flg_QuickMode = false;
	/// <summary>
	/// Rank change of org 0 in the total ranking, captured in SettingRanking and handed to the
	/// graph as an int.
	/// </summary>
	private eRankChange _rankChange = eRankChange.first;
    private Dialog_Select _dialogConfirm;
    private GameObject _dialogConfBack;
    private Camera _scrCamera;
    private Transform _dialogCamera;

    private GameObject Obj_Dialog;
    private Dialog_Event dialog_Event;

    /// <summary>
    /// Starts at ten times the logo size and shrinks to 1 in titleAnim.
    /// </summary>
    private float scale_title = 10f;
    private float color_title = 1f;
    private float color_logo = 1f;

	/// <summary>
	/// シーンを読み込みます.
	/// </summary>
	/// <returns>The next.</returns>
	/// <param name="_scene_name">Scene name.</param>
	IEnumerator LoadNext(string _scene_name)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent ();
		pd.InitMpEvent ();

		// Polls once per frame until the fade started by the caller finishes, so loading starts
		// only after the fade.
		while(!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds (0f);
		}
		
		AsyncOperation async = SceneManager.LoadSceneAsync (_scene_name);

		// With activation held, Unity stops the reported progress at 0.9, which is what the next
		// loop waits for.
		async.allowSceneActivation = false;

		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds (0f);
		}
		
		// Lets the loaded scene replace this one; yielding the operation waits for that switch.
		async.allowSceneActivation = true;

		yield return async;
	}

	/// <summary>
	/// 状態を変更します.
	/// </summary>
	/// <param name="state">State.</param>
	private void SetState( eState state )
	{
		// Every phase change goes through here so the inner stage counter restarts at 0.
		_state = state;
		_stateStage = 0;
	}

    /// <summary>
    /// オブジェクトのアクティブ状態を設定します.
    /// </summary>
    /// <param name="active">アクティブ状態.</param>
	private void SetObjActive( bool active )
	{
        // Shows or hides the title elements together; the result phases and the prologue call it
        // with false.
        _strTexture.gameObject.SetActive(active);
		_year.gameObject.SetActive( active );
        Obj_Bg_Logo.SetActive(active);
	}

    /// <summary>
    /// 各種演出の更新.
    /// </summary>
    /// <returns>The result.</returns>
    private bool UpdateResult()
    {
        // The first call (fpm_syuusi still null) builds the background and the balance title and
        // opens the result and period displays; later calls only poll the result display.
        // fpm_result and fpm_kikan must already have been created by the fadeout phase.
        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        // インスタンスがなければ生成.
        if (fpm_syuusi == null)
        {
            _guide.ChangeID(215);
            // 背景オブジェクトの生成.
            fpm_back = (GameObject)Instantiate(Resources.Load("Interface/FPM_common/BG_Plane", typeof(GameObject)), _rootTrs);
            fpm_back.GetComponent<UIWidget>().depth = 2;

            _guide.ChangeID(303);
            // 総括演出処理.
            fpm_result.SetGuide(_guide);
            fpm_result.Open();
            // 期間演出処理.
            fpm_kikan.SetData(pd.date.year - 1, 0);
            fpm_kikan.Open();

            // 収支オブジェクトの生成.
            GameObject syuusi = (GameObject)Instantiate(Resources.Load("Interface/FPM_result/prefab/FPM_re_monsyusi", typeof(GameObject)), _rootTrs);
            fpm_syuusi = syuusi.GetComponent<AnimatorController>();
            // 言語の設定.
            if (SaveData.GetLanguage() == Language.EN)
                syuusi.GetComponent<UISprite>().spriteName = "FPM_re_title_yearsyusi_e";
            else
                syuusi.GetComponent<UISprite>().spriteName = "FPM_re_title_yearsyusi";
            // 開始.
            fpm_syuusi.Open();

            // Returns false on the creating call, so the end check starts on the next frame.
            return false;
        }

        // 総括演出の終了判定.
        if (!fpm_result.IsEnd()) return false;

        // True once the result display reports its end; the caller then fades out.
        return true;
    }

    /// <summary>
    /// 各種演出を破棄します.
    /// </summary>
    private void ResultDestroy()
    {
        // 総括テキストを消去.
        Destroy(fpm_result.gameObject);
        // All four objects must exist, so this runs only after UpdateResult has created them. Each
        // reference is nulled after Destroy, and fpm_syuusi going back to null would make a later
        // UpdateResult call build everything again.
        fpm_result = null;
        // 一年テキストを消去.
        Destroy(fpm_kikan.gameObject);
        fpm_kikan = null;
        // 収支テキストを消去.
        Destroy(fpm_syuusi.gameObject);
        fpm_syuusi = null;

        // 背景を破棄.
        Destroy(fpm_back);
        fpm_back = null;
    }

    /// <summary>
    /// お知らせ画面の設定をします.
    /// </summary>
    private void SettingRanking()
    {
        // The summary frame and its Dialog_back are made once; fpm_back can be reused because
        // ResultDestroy has just destroyed the earlier plane.
        if (_rankFrameSum == null)
        {
            _rankFrameSum = Instantiate(_rankFramePrefab, Obj_Bg_Logo.transform.parent, false) as FPM_yearEnd_frameSum;

            // 背景オブジェクトの生成.
            fpm_back = (GameObject)Instantiate(Resources.Load("Interface/FPM_common/Dialog_back", typeof(GameObject)), _rootTrs);
            fpm_back.GetComponent<UIWidget>().depth = 2;
        }

        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        //現在のプレイヤーの順位.
        int playerRank = OrganizationManagement_Ranking.Get_TotalRank(0);
        int startCount = 0;
        // countMax only shrinks: each ranking takes the smaller of its list size and the value
        // left by the previous ranking, starting from 8.
        int countMax = 8;
        int idx;
        int rankCounter = 0;

        // Six rankings are processed, cast to Ranking; index 0 is the total ranking, the only one
        // drawn in the summary frame.
        for (int i = 0; i < 6; i++)
        {
            //ランキング名の取得.
            string featureName = OrganizationManagement_Ranking.Get_RankingName((Ranking)i);

            List<OrganizationManagement_Ranking.Rank_Data> list = OrganizationManagement_Ranking.Get_RankingList((Ranking)i);
            countMax = (list.Count < countMax ? list.Count : countMax);
            idx = countMax / 2;

            if (i == 0)
            {
                // The frame is set up once, from the total ranking, with the visible row count and
                // the full list size.
                _rankFrameSum.InitSetDispInfo(countMax, (Ranking)i, _scrCamera, list.Count, false);
            }

            startCount = playerRank - 1 - idx;
            if (startCount + countMax >= list.Count)    //もし表示する順位数が総数を超えて表示したら.
            {
                startCount = list.Count - countMax;     //超えないように調整する.
            }
            if (startCount < 0)                         //0以下であった場合も調整する.
            {
                startCount = 0;
            }

            //各項目の順位を設定していく.
            for (int j = 0; j < list.Count; j++)
            {
                int org_id = list[j].org_id;

                //各ランキングの変動.
                int nowRank = 1;
                // Competition ranking by position: the rank is one more than the index of the last
                // point change up to j, so tied neighbours share a rank and the next rank skips.
                // Points 50, 40, 40, 30 give ranks 1, 2, 2, 4. Ties are only seen between adjacent
                // entries, so the list is taken to be in point order.
                if (j > 0)
                {
                    for (int j2 = 1; j2 <= j; j2++)
                    {
                        if (list[j2 - 1
                           ].point == list[j2].point)
                        {
                            continue;
                        }
                        else
                        {
                            nowRank = j2 + 1;
                        }

                        if (j2 >= j)
                        {
                            break;
                        }
                    }
                }

                // The low three digits of the stored value are last year's rank; 0 is treated as a
                // first entry.
                int last_rank = pd.orgList[org_id].lastRanking[i] % 1000;

                eRankChange rankChange = eRankChange.first;
                if (last_rank == 0)
                {
                    rankChange = eRankChange.first;
                }
                else if (last_rank == nowRank)
                {
                    rankChange = eRankChange.equal;
                }
                else if (last_rank > nowRank)
                {
                    // A smaller rank number is better, so a drop in the number counts as up.
                    rankChange = eRankChange.up;
                }
                else
                {
                    rankChange = eRankChange.down;
                }

                // Org 0 is the player; its total-ranking change is kept for the graph.
                if (i == 0 && org_id == 0)
                {
                    _rankChange = rankChange;
                }

                // 総合順位は描画をいれる.
                if (i == 0)
                {
                    // Rows are filled in list order, using rankCounter as the slot index.
                    _rankFrameSum.SetOrgInfoSum(rankCounter, nowRank, pd.orgList[org_id].name[1], list[j].point, rankChange, (org_id == 0));
                    rankCounter++;
                }

                // データを保存
                pd.orgList[org_id].lastRanking[i] = nowRank + ((int)rankChange * 1000);
                // History slots are indexed by the year modulo 100, so year 105 writes the slot of
                // year 5.
                pd.orgList[org_id].pointHistory[(i), pd.date.year % 100] = list[j].point;
                pd.orgList[org_id].mp_history[pd.date.year % 100] = pd.orgList[org_id].mp;
            }
        }

        // 倒産した団体は更新しないように.
        for (int i = 0; i < pd.orgList.Count; i++)
        {
            // Bankrupt organizations get -1 in the total slot, which SetRankingDetail uses to
            // leave them out.
            if (pd.orgList[i].flg_bankruptcy)
            {
                pd.orgList[i].lastRanking[0] = -1;
            }
        }
    }

    /// <summary>
    /// ランキング詳細を設定します.
    /// </summary>
    /// <param name="all">詳細インスタンス.</param>
    static public void SetRankingDetail(FPM_yearEnd_detailAll all)
    {
        // Rebuilds the six detail tables from the packed lastRanking values written by
        // SettingRanking, so it must run after that method.
        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // 情報.
        int playerRank = 0;
        int startCount = 0;
        // At most six rows per ranking, capped below at the number of listed organizations.
        int countMax = 6;
        int idx;
        int rankCounter = 0;

        int num = 0;

        // Counts organizations not marked -1 in the total slot; the same test filters every
        // ranking below, so the three arrays fill exactly.
        for (int i = 0; i < pd.orgList.Count; i++)
        {
            if (pd.orgList[i].lastRanking[0] == -1) continue;
            num++;
        }

        // ID.
        int[] id = new int[num];
        // ランキング.
        int[] rank = new int[num];
        // 変動値.
        int[] fluct = new int[num];

        // Shows the previous year, as the title does.
        all.SetYear(pd.date.year - 1);

        for (int i = 0; i < 6; i++)
        {
            rankCounter = 0;
            for (int j = 0; j < pd.orgList.Count; j++)
            {
                // Organizations marked -1 are skipped; for the rest the stored value is unpacked,
                // so 1003 gives rank 3 and change 1 (up).
                if (pd.orgList[j].lastRanking[0] == -1) continue;
                // IDを設定.
                id[rankCounter] = j;
                // ランキングを設定.
                rank[rankCounter] = pd.orgList[j].lastRanking[i] % 1000;
                // 変動値を設定.
                fluct[rankCounter] = pd.orgList[j].lastRanking[i] / 1000;
                rankCounter++;
            }

            rankCounter = 0;

            // Bubble sort by ascending rank; id and fluct are swapped along with rank so the three
            // arrays stay aligned. Equal ranks keep their order, since only a strictly greater
            // rank moves.
            for (int k = 0; k < id.Length - 1; k++)
            {
                for (int m = id.Length - 1; m > k; m--)
                {
                    if (rank[m - 1] > rank[m])
                    {
                        int t = 0;

                        t = rank[m - 1];
                        rank[m - 1] = rank[m];
                        rank[m] = t;

                        t = id[m - 1];
                        id[m - 1] = id[m];
                        id[m] = t;

                        t = fluct[m - 1];
                        fluct[m - 1] = fluct[m];
                        fluct[m] = t;
                    }
                }
            }

            //ランキング名の取得.
            string featureName = OrganizationManagement_Ranking.Get_RankingName((Ranking)i);

            //現在のプレイヤーの順位.
            playerRank = pd.orgList[0].lastRanking[i] % 1000;
            countMax = (num < countMax ? num : countMax);
            idx = countMax / 2;

            // Window of countMax rows around the player, using the rank as a sorted position. With
            // 10 organizations and the player ranked 9, idx is 3 and startCount 5, which is then
            // clamped to 10 - 6 = 4, so sorted positions 4 to 9 are shown.
            startCount = playerRank - 1 - idx;
            if (startCount + countMax >= num)    //もし表示する順位数が総数を超えて表示したら.
            {
                startCount = num - countMax;     //超えないように調整する.
            }
            // Clamped at 0 for players near the top.
            if (startCount < 0)                         //0以下であった場合も調整する.
            {
                startCount = 0;
            }

            //各項目の順位を設定していく.
            for (int j = 0; j < id.Length; j++)
            {
                int org_id = id[j];

                //各ランキングの変動.
                int rankHanrei = rank[j];
                // The thousands part is cast back to eRankChange.
                eRankChange rankChange = (eRankChange)fluct[j];

                // 順位の表示.
                if (j >= startCount && j < (startCount + countMax))
                {
                    // Only rows inside the window are sent, to consecutive slots starting at 0.
                    all.SetSumInfo((Ranking)i, rankCounter, rankHanrei, pd.orgList[id[j]].name[1], rankChange, (0 == id[j]));
                    rankCounter++;
                }
            }
        }
    }
    /// <summary>
    /// 確認ダイアログを生成します.
    /// </summary>
    /// <param name="text"></param>
    private void CreateConfirmationDialog(string text)
    {
        _dialogConfirm = Instantiate(_confirmPrefab, _dialogCamera, false) as Dialog_Select;
        _dialogConfBack = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Back", typeof(GameObject)), _dialogCamera);
        _dialogConfBack.GetComponent<UIWidget>().width = 980;
        _dialogConfBack.GetComponent<UIWidget>().height = 670;

        _dialogConfirm.Set_Label(text);
        // The language enum value indexes the Yes/No string tables.
        int language = (int)SaveData.GetLanguage();
        _dialogConfirm.Set_ButtonLabel(StringData.Yes[language], StringData.No[language]);
    }

    /// <summary>
    /// 確認ダイアログの結果を取得します.
    /// </summary>
    /// <returns></returns>
    private int GetConfirmResult()
    {
        // Returns 0 while the dialog is still active, then 1 for yes and -1 for no; _dialogConfirm
        // must already exist.
        int result = 0;

        if (!_dialogConfirm.flg_Active)
        {
            if (_dialogConfirm.GetResult())
            {
                result = 1;
            }
            else
            {
                result = -1;
            }
        }

        return result;
    }

    void Awake()
	{
		// The animator and the year view sit on the first child of their serialized objects.
		_strTexture = _strTexObj.transform.GetChild ( 0 ).GetComponent<AnimatorController>();
		_year = _yearObj.transform.GetChild ( 0 ).GetComponent<FPM_beginningMonth_year>();
		// The title logo and both cameras are found by name in the scene.
		Obj_Bg_Logo = GameObject.Find ( "Obj_Title" );

        _scrCamera = GameObject.Find("UI_Camera").GetComponent<Camera>();
        _dialogCamera = GameObject.Find("UI_DialogCamera").transform;


        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        // In year 1, month 1 the prologue runs instead, so no ranking data, English layout or
        // year-end setup is prepared.
        if(pd.date.year == 1 && pd.date.month == 1)
        {
            return;
        }
        // 順位取得
        OrganizationManagement_Ranking.MakeRankingData(null);

        // For English, the slogan texture is swapped, resized to its pixel size, and its parent
        // moved 30 units down.
        if (SaveData.GetLanguage() == Language.EN)
        {
            _strTexture.GetComponent<UITexture>().mainTexture = _englishTexture;
            _strTexture.GetComponent<UITexture>().MakePixelPerfect();

            Vector3 pos = _strTexture.transform.parent.localPosition;
            pos.y -= 30f;
            _strTexture.transform.parent.localPosition = pos;
        }

        Dialog_FPM_Result.InitSetYearEnd(true);
	}

	void Start()
	{
        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        // The slogan stays hidden until the title dimming finishes.
        _strTexture.gameObject.SetActive ( false );


        // Prologue case: switches to the battle BGM in a loop and waits in prologueSet.
        if (pd.date.year == 1 && pd.date.month == 1)
        {
            Menu_SoundManager.StopBGM();
            Menu_SoundManager.Change_BGM_Battle(MatchBGM.FireProWrestling, true, false);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, Menu_SoundManager.PLAY_TYPE.LOOP);

            SetState(eState.prologueSet);
        }
        else
        {
            // Later years go straight to titleAnim, so the fadein phase is not entered from here.
            Fade.inst.FadeIn(10, 0);

            // The title shows the year before the current date's year.
            _year.SetYear(pd.date.year - 1);
            SetState(eState.titleAnim);
        }

        _guide.ChangeID(215);

        int language = (int)SaveData.GetLanguage();
        string message = FP_StringData.EventGuideMessage[language, 2];
        ScrollText.inst.SetText(message);
	}

	void Update()
	{
		float deltaTime = Time.deltaTime;

		// Input.anyKey is true on every frame a key is held, so holding a key both advances waits
		// and turns on quick mode.
		bool next = false;
		if ( Input.anyKey == true ){
			next = true;
			flg_QuickMode = true;
		}

		switch ( _state )
		{
		case eState.fadein:
			// Moves on once the fade-in is no longer running.
			if ( Fade.inst.IsFadeIn() == false ){
				SetState ( eState.titleAnim );
			}
			break;

		case eState.titleAnim:
			{
				switch ( Seq )
				{
				case 0:
					// Starts the looping burn sound on Generic1, which fadeout stops, and sets the
					// logo to ten times its size in white.
					Menu_SoundManager.Play_SE_Loop(Menu_SoundManager.SYSTEM_SOUND.BURNING1_LOOP_1, Menu_SoundManager.AudioSrcEnum.Generic1, 0.6f);

					Obj_Bg_Logo.transform.localScale = new Vector3 (scale_title, scale_title,1f );
					Ngui_Lib.change_color ( Obj_Bg_Logo, Color.white );

					Seq++;
					break;

				case 1:
					{
                        // Comparing the values before and after the add fires the splash sound
                        // once, on the frame that crosses 0.1 s.
                        float tmpDelay = _delay;
                        _delay += Time.deltaTime;

                        if (tmpDelay < 0.1f && _delay >= 0.1f)
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.BODY_WATER, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        }

						// The scale shrinks by 20% per frame: from 10 it falls below 1 after 11
						// frames (10 * 0.8^11 ≈ 0.86) and is clamped to 1.
						scale_title *= 0.8f;
						if ( scale_title < 1 )
						{
							scale_title = 1f;
							Seq++;
                            _delay = 0f;
						}
						Obj_Bg_Logo.transform.localScale = new Vector3 ( scale_title, scale_title, 1f );
					}
					break;

				case 2:
					// Holds the full-size logo for 0.25 s.
					_delay += Time.deltaTime;
					if(_delay > 0.25f)
					{
                        _delay = 0f;
						Seq++;
					}
					break;

				case 3:
					// Dims the logo each frame: at 0.98 it takes 80 frames to fall under 0.2, and
					// in quick mode at 0.5 it takes 3.
					if ( flg_QuickMode == true ){
						color_title *= 0.5f;
					} else {
						color_title *= 0.98f;
					}
					if ( color_title < 0.2f )
					{
						// Once clamped at 0.2, the year and slogan animations start and the phase
						// moves to anim; the clamped colour is still applied below on this frame.
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.FLASHBACK_HIGH, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						color_title = 0.2f;
						_year.Open ();
						_strTexture.gameObject.SetActive ( true );
						_strTexture.Open ();
						SetState ( eState.anim );
					}
					Color col = new Color ( color_title, color_title, color_title, 1f );
					Ngui_Lib.change_color ( Obj_Bg_Logo, col );
					break;
				}
				break;
			}

		case eState.anim:
            //* アニメーションが終了するまで画面タッチは無効
            //* アニメーションが終了し、一度タッチすると、又は強制的に三秒たったら暗転してシーンをフェードアウトさせる
            //※アニメーション終了してからのみタップで抜けれるようにする

			if ( _year.IsOpenPlay () == false && _strTexture.IsOpenPlay () == false ) {
                _delay += deltaTime;
                // _delay counts from the end of the animations, so a key press counts only after 1
                // s and the forced exit comes 3 s after they finish.
                if(_delay >= cDispDelay)
                {
                    if(next || _delay >= 3f){
                        Fade.inst.FadeOut(10);
                        _delay = 0f;
                        SetState ( eState.fadeout );
                    }
                }
			}
			break;

		case eState.fadeout:
			switch ( _stateStage )
			{
			case 0:
				++_frameCount;
				// Waits 12 frames after the fade-out call, then stops the title loop sound and
				// creates the result and period displays behind the faded screen.
				if( _frameCount > 11 )
				{
                    Menu_SoundManager.StopSE(Menu_SoundManager.AudioSrcEnum.Generic1);
                    //* フェードアウトが終了したら、総合データと期間データを生成.
					// 総合データシーンの生成
					GameObject result = (GameObject)Instantiate ( Resources.Load ( "Interface/FPM_result/prefab/FPM_re_mon_goukei_sitaji", typeof( GameObject ) ), _rootTrs );
					fpm_result = result.GetComponent<Dialog_FPM_Result> ();

					//期間データシーンの生成
					GameObject kikan = (GameObject)Instantiate ( Resources.Load ( "Interface/FPM_result/prefab/FPM_re_mon_monkikan_sitaji", typeof( GameObject ) ), _rootTrs );
					fpm_kikan = kikan.GetComponent<Dialog_FPM_Data> ();
					_frameCount = 0;
					_stateStage++;
				}
				break;

			case 1:
				++_frameCount;
				// After another 11 frames it fades in with the title elements hidden.
				if( _frameCount > 10 )
				{
					// 総合データ.期間データが生成されたら、次のシーンへ.
					Fade.inst.FadeIn(30);
					SetObjActive ( false );
					SetState ( eState.yearsyusi );
					_frameCount = 0;
				}
				break;
			}
			break;

		case eState.yearsyusi:
            switch (_stateStage)
            {
                // 演出終了まで
                case 0:
                    // 演出が終了したらステージを進行.
                    if(UpdateResult())
                    {
                        // Once the result display ends, fades out and restarts the frame count for
                        // stage 1.
                        Fade.inst.FadeOut(10);
                        _stateStage++;
                        _delay = 0f;
                        _frameCount = 0;
                    }
                    break;

                // フェードアウト、演出Objを削除する.
                case 1:
                    _frameCount++;
                    // After 12 frames the displays are replaced by the ranking summary;
                    // ResultDestroy must run before SettingRanking, which reassigns fpm_back.
                    if (_frameCount > 11)
                    {
                        // ビュー関連を破棄.
                        ResultDestroy();
                        // フェードイン.
                        Fade.inst.FadeIn(30);
                        // 順位を設定.
                        SettingRanking();
                        _guide.ChangeID(315);
                        // 順位概要を表示.
                        _rankFrameSum.Open();
                        SetState(eState.resultAnnounce);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.GATLING_SET, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        string message = string.Empty;
                        ScrollText.inst.SetText(message);
                    }
                    break;
            }
            
			break;

		case eState.resultAnnounce:
            // 「次へ」を押した場合
            if (_rankFrameSum.GetPushBtn() == FPM_yearEnd_frameSum.MenuItem.Yes)
            {
                // The summary's input is switched off before the phase leaves for the graph.
                Fade.inst.FadeOut(10);
                _rankFrameSum._enableInput = false;

                // フェードアウト⇒グラフ表示へ
                SetState(eState.graph);
                _frameCount = 0;
            }
            else if (_rankFrameSum.GetPushBtn() == FPM_yearEnd_frameSum.MenuItem.Detail)
            {
                // 詳細未生成なら生成.
                if (_detailAll == null)
                {
                    // Unity's overloaded null check is also true after the Destroy in
                    // resultDetail, so a new instance is made each time the detail is reopened.
                    _detailAll = Instantiate(_detailAllPrefab, Obj_Bg_Logo.transform.parent, false) as FPM_yearEnd_detailAll;
                    _detailAll.SetGuide(_guide);
                   
                }

                // The tables are refilled from the stored rankings on each opening.
                SetRankingDetail(_detailAll);

                _rankFrameSum.gameObject.SetActive(false);
                _rankFrameSum.ResetPush();
                SetState(eState.resultDetail);
            }
            break;

        case eState.resultDetail:
            // Returns to the summary once the detail view closes itself, setting the guide and
            // scroll text back to the summary's.
            if(_detailAll.flg_Active == false)
            {
                Destroy(_detailAll.gameObject);
                _rankFrameSum.gameObject.SetActive(true);
                SetState(eState.resultAnnounce);
                _guide.ChangeID(315);
                ScrollText.inst.SetText(string.Empty);
            }
            break;

        case eState.graph:
            switch (_stateStage)
            {
                case 0:
                    _frameCount++;
                    // 12 frames after the fade-out, the summary and its back panel are hidden and
                    // the graph is made, given the player's rank change as an int.
                    if(_frameCount > 11)
                    {
                        // お知らせ画面を閉じる.
                        _rankFrameSum.gameObject.SetActive(false);
                        fpm_back.SetActive(false);

                        // グラフ生成.
                        _graph = Instantiate(_graphPrefab, _dialogCamera, false) as FPM_RankGraph;
                        _graph.SetGuide(_guide);
                        _graph.SetChange((int)_rankChange);


                        _frameCount = 0;
                        _stateStage++;
                    }
                    break;

                case 1:
                    _frameCount++;

                    // Fades in 11 frames later.
                    if(_frameCount > 10)
                    {
                        Fade.inst.FadeIn(30);
                        _frameCount = 0;
                        _stateStage++;
                    }
                    break;

                case 2:
                    if(_graph.IsEnd())
                    {
                        Fade.inst.FadeOut(10);
                        
                        // エンディングチェック.
                        int playerRank = OrganizationManagement_Ranking.Get_TotalRank(0);
                        FP_ProgressData pd = FP_ProgressData.GetCurrent();
                        if (playerRank == 1 && 
                            !pd.CheckFlag( FP_ProgressFlag.Ending ))
                        {
                            pd.SetFlag(FP_ProgressFlag.Ending, true);

                            _stateStage++;
                            _delay = 0f;
                            _frameCount = 0;
                        }
                        else
                        {
                            // Otherwise the beginning-month scene loads once the fade-out ends,
                            // and the state machine idles in end.
                            StartCoroutine("LoadNext", "Scene_FP_BeginningMonth");
                            SetState(eState.end);
                        }
                    }
                    break;

                case 3:
                    _frameCount++;
                    if(_frameCount > 11)
                    {
                        // Destroys the back panel hidden in stage 0, closes the graph and summary,
                        // and shows the good-ending event dialog with its BGM; SetState then
                        // resets the stage for ending.
                        if (fpm_back != null)
                        {
                            Destroy(fpm_back);
                            fpm_back = null;
                        }
                        _graph.Close();
                        _rankFrameSum.Close();
                        Fade.inst.FadeIn(10);

        
                        Obj_Dialog = (GameObject)Instantiate ( Resources.Load ( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof( GameObject ) ) );
                        dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
                        dialog_Event.ResultSetting();
                        dialog_Event.RegistEvent(Event_Text.Get_EventText(ORG_EVENT.GOOD_END,"","","",""),Dialog_Event.SE.NORMAL, FP_EventBG.GOOD_END);
                        
                        Menu_SoundManager.Change_BGM_Progress(MenuBGM.ORG_GOOD_END);
                        Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
                        SetState(eState.ending);
                    }
                    break;
            }
            break;

        case eState.ending:
            switch (_stateStage)
            {
                case 0:
                     // Shared by the good ending and the prologue: waits until the event dialog is
                     // gone or inactive.
                     if(dialog_Event == null || dialog_Event.flg_Active == false)
                     {
                         _stateStage++;
                     }       
                    break;

                case 1:
                    // Stage 1 runs for a single frame: it starts the fade-out and the scene load,
                    // whose coroutine waits for the fade itself.
                    Fade.inst.FadeOut(30, -1);
                    StartCoroutine("LoadNext", "Scene_FP_BeginningMonth");
                    SetState(eState.end);
                    break;
            }
            break;

		case eState.end:
			// Nothing is left to do; the scene change in LoadNext takes over.
			break;

        case eState.prologueSet:
            _delay += deltaTime;
            // Half a second after Start, the title elements are hidden and the prologue event
            // dialog is shown; the ending phase then handles its close.
            if (_delay > 0.5f)
            {
                SetObjActive(false);
                Fade.inst.FadeIn(10);

                Obj_Dialog = (GameObject)Instantiate ( Resources.Load ( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof( GameObject ) ) );
                dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
                dialog_Event.ResultSetting();
                dialog_Event.RegistEvent(Event_Text.Get_EventText(ORG_EVENT.PROLOGUE,"","","",""),Dialog_Event.SE.NORMAL, FP_EventBG.PROLOGUE);
                SetState(eState.ending);

                _delay = 0f;
            }
            break;
		};
	}
}
