/*
 * Plays up to four animation banks in the preview frame by frame and wires the play, undo, redo
 * and config buttons. Starting playback (button, Space, pad Start or PlayStart) copies each bank's
 * animation and loop settings into a FormPlayInfo and sets its playing flag. Update then shows the
 * current form, plays its sound on the first frame, advances after dispFrm frames, rewinds at loop
 * points and stops banks past their last form. When every bank has stopped, a countdown replays
 * them or loads newly selected data. Playing flags are mirrored into the static context.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// コマンドリスト.
/// </summary>
public class Wmt_CommandList : MonoBehaviour
{
	/// <summary>
	/// Holds per-bank play state. Initialize must run before use, because the empty constructor
	/// leaves loopNum at 0 rather than 1.
	/// </summary>
	public class FormPlayInfo
	{
		public WrestlerAnmData anmData;		/* アニメーション情報の保存先 */
		public int dispCnt;					/* 再生用カウント値 */		
		public int loopReturnPoint;			/* ループ再生のループする地点 */
		public int loopReturnTo;			/* ループ再生のループ先の地点 */
		public int loopNum;					/* ループ回数 */
		public int loopCnt;					/* ループした遷移回数 */
		public int fallTiming;				/* 場外に落ちるまでの時間：0は無制限 */


		public FormPlayInfo()
		{

		}
		public void Initialize()
		{
			anmData = null;
			dispCnt = 0;
			loopReturnPoint = 0;
			loopReturnTo = 0;
			loopNum = 1;
			loopCnt = 0;
			fallTiming = 0;
		}
	}

	private Wmt_Data mData;

	/// <summary>
	/// Counts the frames left before the next automatic replay, and only decreases while no bank is
	/// playing.
	/// </summary>
	private int mRepeatWaitCnt = 0;						/* リピート値 */

	private bool[] mPlaying = new bool[4];				/* 再生中フラグ */
	private FormPlayInfo[] mFormInfo = new FormPlayInfo[4];				/* アニメーション情報 */
	private int[] mFormPtr = new int[4];				/* アニメーション情報 */
	/// <summary>
	/// Sets the number of frames between replays; -1 turns automatic replay off, and stopping by
	/// hand or reloading sets it back to -1.
	/// </summary>
	private int mRepeatWait = -1;

	/// <summary>
	/// Taken from skillData.anmNum at start; any bank whose animation number is at or above it is
	/// skipped.
	/// </summary>
	private int mAnmNum;								/* アニメーション総数 */

	/// <summary>
	/// Static so other components can read the playing flags without a reference to this object; it
	/// is assigned anew in Start.
	/// </summary>
	public static Wmt_CommandListContext context;

	// Use this for initialization
	private void Start ()
	{
		// The manager's constructor stores itself in inst, so creating one here makes undo and
		// redo usable.
		if ( Wmt_CommandManager.inst == null )
		{
			new Wmt_CommandManager();
		}
		context = new Wmt_CommandListContext();

		// Each child path must exist: Transform.Find returns null otherwise, and the .gameObject
		// access then throws.
		GameObject playObj = transform.Find("Play/Button").gameObject;
		Button playButton = playObj.GetComponent<Button>();
		playButton.onClick.AddListener(OnPlayClick);

		GameObject undoObj = transform.Find("Undo/Button").gameObject;
		Button undoButton = undoObj.GetComponent<Button>();
		undoButton.onClick.AddListener(OnUndoClick);

		GameObject redoObj = transform.Find("Redo/Button").gameObject;
		Button redoButton = redoObj.GetComponent<Button>();
		redoButton.onClick.AddListener(OnRedoClick);

		GameObject configObj = transform.Find("Config/Button").gameObject;
		Button configButton = configObj.GetComponent<Button>();
		configButton.onClick.AddListener(OnConfigClick);

		mData = GameObject.Find("Data").GetComponent<Wmt_Data>();

		for(int ii = 0; ii < 4; ii++)
		{
			mPlaying[ii] = false;
			mFormInfo[ii] = new FormPlayInfo();
			mFormInfo[ii].Initialize();
			mFormPtr[ii] = 0;
		}
	}

	/// <summary>
	/// アップデート.
	/// </summary>
	private void Update()
	{
		for(int ii = 0; ii < 4; ii++)
		{
			if ( mPlaying[ii] == false )
			{
				continue;
			}
			if ( mFormInfo[ii].anmData == null )
			{
				continue;
			}

			Wmt_AnimBankContext.BankInfo bank = Wmt_AnimBankSetting.context.bank;

			int anmNo = bank.no[ii];

			if ( anmNo >= mAnmNum )
			{
				continue;
			}

		
			int formNo = mFormPtr[ii];
			FormDispInfo info = mFormInfo[ii].anmData.formDispList[formNo];
	
			// The sound effect plays only when the menu's SE option is on and only on a form's
			// first frame, while dispCnt is still 0. An seID of 0 means no sound.
			if ( Wmt_WindouwsMenuSetting.Context.menu.se )
			{
				/* SE */
				if ( mFormInfo[ii].dispCnt == 0 )
				{
					MatchSEEnum seID = info.seID;

					/* SE */
					if ( seID != 0 )
					{
						Wmt_SoundManager.Instance.PlaySE(seID, 0, false);
					}
				}
			}

			/* プレビューにアニメーション切替 */
			Wmt_Preview.inst.SetForm(ii, mFormInfo[ii].anmData, anmNo, formNo);
			Wmt_Preview.inst.SetAtkRng(info);

			/* 再生カウント値の更新 */
			mFormInfo[ii].dispCnt++;

			// With dispFrm 3, counts 1, 2 and 3 keep the form for three updates; the count then
			// resets to 0 and the pointer moves on.
			if ( mFormInfo[ii].dispCnt >= info.dispFrm )
			{
				mFormInfo[ii].dispCnt = 0;
				mFormPtr[ii]++;
			}
		}


		for(int ii = 0; ii < 4; ii++)
		{
			if ( mPlaying[ii] == false )
			{
				continue;
			}

			/* ループポイントか？ */
			if ( mFormPtr[ii] == mFormInfo[ii].loopReturnPoint )
			{
				/* ループが終わってないって */
				if ( mFormInfo[ii].loopCnt < mFormInfo[ii].loopNum )
				{
					/* ループ値が 0 だったらなにもしない */
					if ( mFormInfo[ii].loopReturnPoint == 0 )
					{
						// A return point of 0 disables looping, so nothing is rewound.
						continue;
					}
		

					// All four pointers move back by loopReturnTo + 1 and all loop counts rise,
					// which keeps the banks in step. For example, with return point 10 and
					// loopReturnTo 3, a pointer at 10 becomes 6.
					mFormPtr[0] -= mFormInfo[ii].loopReturnTo + 1;
					mFormPtr[1] -= mFormInfo[ii].loopReturnTo + 1;
					mFormPtr[2] -= mFormInfo[ii].loopReturnTo + 1;
					mFormPtr[3] -= mFormInfo[ii].loopReturnTo + 1;

					/* ループカウント値の更新 */
					mFormInfo[0].loopCnt++;
					mFormInfo[1].loopCnt++;
					mFormInfo[2].loopCnt++;
					mFormInfo[3].loopCnt++;
				}
				else
				{
					/* ループが終わっていたら */
					if ( mFormPtr[ii] >= mFormInfo[ii].anmData.formNum )
					{
						// Once its loops are used up, a bank stops only after its pointer passes
						// the last form, and its counters reset for the next play.
						mPlaying[ii] = false;
						context.playing[ii] = mPlaying[ii];

						/* ■再生終了 */
						mFormInfo[ii].dispCnt = 0;
						mFormInfo[ii].loopCnt = 0;
						mFormPtr[ii] = 0;
					}
				}
			}
			else
			{
				/* ループしてない */
				if ( mFormPtr[ii] >= mFormInfo[ii].anmData.formNum )
				{
					mPlaying[ii] = false;
					context.playing[ii] = mPlaying[ii];

					/* ■再生終了 */
					mFormInfo[ii].dispCnt = 0;
					mFormInfo[ii].loopCnt = 0;
					mFormPtr[ii] = 0;
				}
			}



		}
		
		/* 再生中でなく, かつ, リピートの値が入ってたら */
		if ( mRepeatWait >= 0 && IsPlaying() == false )
		{
			mRepeatWaitCnt--;

			// A newly selected file takes priority: it is loaded and started at once instead of
			// waiting, and the flag is cleared so this happens only once.
			if ( Wmt_FileBankList.Context.ChangeSelect == true )
			{
				/* 新規にロードされたデータだった */
				ChangeAnimData();
				Play();

				Wmt_FileBankList.Context.ChangeSelect = false;

			}
			else
			{
				/* カウンタが０になったら */
				if ( mRepeatWaitCnt < 0 )
				{
					// With repeatWait 2, the counter starts at 2. Idle frames take it to 1, 0 and
					// then -1, so the banks replay on the third idle frame and the counter returns
					// to 2.
					mRepeatWaitCnt = mRepeatWait;
					Play();
				}
			}
		}


		/* 再生 */
		if ( Input.GetKeyDown(KeyCode.Space)
				|| GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Start) )
		{
			// Space or pad Start goes through the play button's toggle. Ctrl+Z and Ctrl+Y are
			// checked only when neither of those was pressed this frame.
			OnPlayClick();
		}
		else if (	/* Undo/Redo */
					Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) )
		{
			if (Input.GetKeyDown(KeyCode.Z))
			{
				OnUndoClick();
			}
			else if(Input.GetKeyDown(KeyCode.Y))
			{
				OnRedoClick();
			}
		}

	}

	/// <summary>
	/// Reloads every bank from the current skill data. It clears the previews and sound, resets
	/// play state and turns repeat off, then copies each bank's animation and loop settings and
	/// starts the banks marked valid.
	/// </summary>
	private void ChangeAnimData()
	{
		/* プレビュー停止 */
		for(int ii = 0; ii < 4; ii++)
		{
			Wmt_Preview.inst.DestroyPraview(ii);
		}
		Wmt_AnimBankContext.BankInfo bank = Wmt_AnimBankSetting.context.bank;

		Wmt_SoundManager.Instance.StopSE();

		for(int ii = 0; ii < 4; ii++)
		{
		
			mFormInfo[ii].Initialize();
			mFormPtr[ii] = 0;
			mRepeatWait = -1;

			/* 技情報 */
			SkillData skillData = mData.GetWazaData();

			if ( skillData == null )
			{
				return ;
			}
			if ( skillData.anmData == null )
			{
				return ;
			}
			mRepeatWait = mRepeatWaitCnt = Wmt_ConfigWindowSetting.context.config.repeatWait;
			mAnmNum = skillData.anmNum;

			int anmNo = bank.no[ii];

			if ( anmNo >= mAnmNum )
			{
				continue;
			}

		
			WrestlerAnmData anmData = skillData.anmData[anmNo];

			mFormInfo[ii].anmData = anmData;
			mFormInfo[ii].loopReturnPoint = anmData.loopReturnPoint;
			mFormInfo[ii].loopReturnTo = anmData.loopReturnTo;
			mFormInfo[ii].fallTiming = anmData.fallTiming;
		
		
			// A bank with a nonzero fallTiming takes config.fallTime as its loop count instead of
			// config.numLoop.
			mFormInfo[ii].loopNum = (mFormInfo[ii].fallTiming == 0) ? Wmt_ConfigWindowSetting.context.config.numLoop : Wmt_ConfigWindowSetting.context.config.fallTime;


			// Only valid banks start; the others keep their loaded data but stay stopped.
			mPlaying[ii] = bank.valid[ii];
			context.playing[ii] = mPlaying[ii];
		}
	}

	/// <summary>
	/// 再生.
	/// </summary>
	private void Play()
	{
		// Restarts valid banks from form 0 with their loop counts cleared, reusing the data
		// already loaded.
		Wmt_AnimBankContext.BankInfo bank = Wmt_AnimBankSetting.context.bank;

		for(int ii = 0; ii < 4; ii++)
		{
			if ( bank.valid[ii] == false )
			{
				continue;
			}

			int anmNo = bank.no[ii];

			if ( anmNo >= mAnmNum )
			{
				continue;
			}


			mFormPtr[ii] = 0;
			mFormInfo[ii].loopCnt = 0;
			mPlaying[ii] = true;
			context.playing[ii] = mPlaying[ii];
		}
	}

	private bool IsPlaying()
	{
		for(int ii = 0; ii < 4; ii++)
		{
			if ( mPlaying[ii] == true )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 再生クリックのコールバック.
	/// </summary>
	private void OnPlayClick()
	{
		// Works as a toggle. If any valid bank is playing, every bank stops, repeat turns off, and
		// the preview shows the first form of the selected animation. Otherwise the skill's
		// animations are loaded and the valid banks start.
		Wmt_AnimBankContext.BankInfo bank = Wmt_AnimBankSetting.context.bank;

		/* 統一ポーズが再生中であれば停止 */
		bool isAnyPlaying = false;
		for(int ii = 0; ii < 4; ii++)
		{
			if ( bank.valid[ii] == false )
			{
				continue;
			}

			if ( mPlaying[ii] == true )
			{
				isAnyPlaying = true;
				break;
			}
		}

		/* 統一ポーズが再生中であれば停止 */
		if ( isAnyPlaying == true )
		{
			Wmt_SoundManager.Instance.StopSE();

			for(int ii = 0; ii < 4; ii++)
			{

				mPlaying[ii] = false;
				mFormInfo[ii].Initialize();
				mFormPtr[ii] = 0;
				mRepeatWait = -1;
				context.playing[ii] = mPlaying[ii];

				int selectWrestlerIdx = Wmt_AnimBankSetting.context.bank.number;

				/* 技情報 */
				SkillData skillData = mData.GetWazaData();
				int selectNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
				// The selected animation number must be below anmNum before its first form is
				// shown and the parts, animation and status lists are refreshed.
				if ( selectNo < skillData.anmNum )
				{
					WrestlerAnmData anmData = skillData.anmData[selectNo];

					FormDispInfo info = anmData.formDispList[0];
					Wmt_PartsList.inst.SetForm(info.formIdx);

					/* プレビューにアニメーション切替 */
					Wmt_Preview.inst.SetForm(selectWrestlerIdx, anmData, selectNo, 0);

					/* アニメーションリストの更新 */
					Wmt_AnimList.inst.SetAnmData();
					Wmt_StatusList.inst.StatusUpdate();
				}
			}
		}
		else
		{
			/* 技情報 */
			SkillData skillData = mData.GetWazaData();

			if ( skillData == null )
			{
				return ;
			}
			if ( skillData.anmData == null )
			{
				return ;
			}
			mRepeatWait = mRepeatWaitCnt = Wmt_ConfigWindowSetting.context.config.repeatWait;
			mAnmNum = skillData.anmNum;

			/* アニメーションの再生 */
			for(int ii = 0; ii < 4; ii++)
			{
				int anmNo = bank.no[ii];

				if ( anmNo >= mAnmNum )
				{
					continue;
				}


	
				WrestlerAnmData anmData = skillData.anmData[anmNo];

				mFormInfo[ii].anmData = anmData;
				mFormInfo[ii].loopReturnPoint = anmData.loopReturnPoint;
				mFormInfo[ii].loopReturnTo = anmData.loopReturnTo;
				mFormInfo[ii].fallTiming = anmData.fallTiming;


	
				mFormInfo[ii].loopNum = (mFormInfo[ii].fallTiming == 0) ? Wmt_ConfigWindowSetting.context.config.numLoop : Wmt_ConfigWindowSetting.context.config.fallTime;

				mPlaying[ii] = bank.valid[ii];
				context.playing[ii] = mPlaying[ii];
			}
		}
	}

	/// <summary>
	/// Undoボタンのコールバック.
	/// </summary>
	private void OnUndoClick()
	{
		Wmt_CommandManager.inst.Undo();
	}

	/// <summary>
	/// Redoボタンのコールバック.
	/// </summary>
	private void OnRedoClick()
	{
		Wmt_CommandManager.inst.Redo();
	}

	/// <summary>
	/// Configボタンのコールバック.
	/// </summary>
	private void OnConfigClick()
	{
	}

	/// <summary>
	/// Loads and starts the banks like the play button's start branch, but skips the check for
	/// playback already running. It leaves form pointers and loop counts as they are.
	/// </summary>
	public void PlayStart()
	{
		Wmt_AnimBankContext.BankInfo bank = Wmt_AnimBankSetting.context.bank;
		
		/* 技情報 */
		SkillData skillData = mData.GetWazaData();


		if ( skillData == null )
		{
			return ;
		}
		if ( skillData.anmData == null )
		{
			return ;
		}
		mRepeatWait = mRepeatWaitCnt = Wmt_ConfigWindowSetting.context.config.repeatWait;
		mAnmNum = skillData.anmNum;

		/* アニメーションの再生 */
		for(int ii = 0; ii < 4; ii++)
		{
			int anmNo = bank.no[ii];

			if ( anmNo >= mAnmNum )
			{
				continue;
			}



			WrestlerAnmData anmData = skillData.anmData[anmNo];

			mFormInfo[ii].anmData = anmData;
			mFormInfo[ii].loopReturnPoint = anmData.loopReturnPoint;
			mFormInfo[ii].loopReturnTo = anmData.loopReturnTo;
			mFormInfo[ii].fallTiming = anmData.fallTiming;


	
			mFormInfo[ii].loopNum = (mFormInfo[ii].fallTiming == 0) ? Wmt_ConfigWindowSetting.context.config.numLoop : Wmt_ConfigWindowSetting.context.config.fallTime;

			mPlaying[ii] = bank.valid[ii];
			context.playing[ii] = mPlaying[ii];
		}

	}
}
