/*
 * Shows a debug results screen for a finished mission and returns to the first listed scene when a
 * confirm input is pressed. Start caches every result Text by its scene object name, hides the
 * clear, failed and rank labels, then calls UpdateText once. UpdateText fills each row with the
 * measured value and a mark for the matching mission condition, then reveals either the failed
 * label or the clear label with one rank. Update then runs a fade-in, wait-for-input, fade-out
 * state machine, and loads the scene once the fade-out ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Rewired;
using uCPf;

public class DebugMissionResult : MonoBehaviour
{
	/// <summary>
	/// Each value indexes text_Value, text_Res and ResultValueTextObjName together, and Num sizes
	/// the two Text arrays, so a new row needs a matching name entry at the same position.
	/// </summary>
	enum ResultItem
	{
		Evaluation = 0,
		MatchResult,
		FinishCond,
		FinishMove,
		Explosion,
		BarbedWire,
		Mine,
		Bleeding,
		WeaponAtk,
		TutorialClear,
		SkillHit1,
		SkillHit2,
		EscapeOrder,

		Num
	};

	/// <summary>
	/// Entries follow ResultItem order. Start builds two object names from each entry, so "Mine"
	/// finds "Text_Mine_Value" and "Text_Mine_Res".
	/// </summary>
	static string[] ResultValueTextObjName = {
		"Evaluation",		//評価
		"MatchResult",		//結果
		"FinishCond",		//決着条件
		"FinishMove",		//決着技
		"Explosion",		//爆発した
		"BarbedWire",		//鉄条網被弾
		"Mine",				//地雷被弾
		"Bleeding",			//出血
		"WeaponAtk",		//武器攻撃ヒット
		"TutorialClear",	//チュートリアルクリア
		"SkillHit1",		//スキルヒット
		"SkillHit2",		//スキルヒット
		"EscapeOrder",		//タッチまでいた仲間の序列
	};
		
	// 決着结果的字符列表
	static string[] StrTbl_MatchResult = {
		"勝利者",		//勝利者
		"勝利者の仲間",	//勝利者の仲間
		"敗者",			//敗者
		"敗者の仲間",	//敗者の仲間
		"引き分け",		//引き分け
	};
	/// <summary>
	/// Indexed directly by (int)evalScript.ResultType, so the order must follow that enum's values.
	/// </summary>
	static string[] StrTbl_FinishCond = {
		"フォ－ル",				//フォールによる決着
		"ギブアップ",				//ギブアップによる決着
		"KO",				//KO
		"リングアウト",		//リングアウト
		"反則",					//反則
		"時間切れ",				//時間切れ
		"両者リングアウト",		//両者リングアウト
		"両者KO",			//両者KO
		"金網脱出",				//金網脱出
		"オーバーザトップロープ",	//オーバーザトップロープ
	};

	private const int ValPosX = 30;
	
	
	// 战斗结果的图片的大小
	const float CharW = 16f;
	const float CharH = 16f;

	// 战斗结果OP的KEY
	const PadBtnEnum DecideKey = PadBtnEnum.Atk_M;		// 通常攻撃

	// 这一战斗结果脚本实例
	static DebugMissionResult Inst;

	// 状态
	enum StateEnum
	{
		FadeIn = 0,
		Exec,
		FadeOut,
		Finished
	}
	/// <summary>
	/// Set to FadeIn in Start and moved forward only by Update and Update_Exec.
	/// </summary>
	StateEnum state;

	Text text_Title = null;
	Text text_Clear = null;
	Text text_Failed = null;
	Text[] text_Value = new Text[(int)ResultItem.Num];
	Text[] text_Res = new Text[(int)ResultItem.Num];
	/// <summary>
	/// Filled in Start in rank order: index 0 is C, 1 is B, 2 is A and 3 is S.
	/// </summary>
	Text[] text_Rank = new Text[4];
	

	// 取得这个类的实例
	public static DebugMissionResult GetInst()
	{
		// Inst is assigned only in Start, so this returns null before that has run.
		return Inst;
	}

	/// <summary>
	/// 开始时处理
	/// </summary>
	void Start()
	{
		// Frees unreferenced assets and forces a garbage collection before the screen builds its
		// text.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		Inst = this;

		// 淡入处理
		state = StateEnum.FadeIn;
		Fade.GetInst().FadeIn( ValPosX, 0 );

		// 取得文字对象
		text_Title = GameObject.Find("Text_MissionTitle").GetComponent<Text>();
		// GameObject.Find returns only active objects. A missing or inactive name yields null, and
		// GetComponent then throws a NullReferenceException.
		for( int i = 0; i < (int)ResultItem.Num; i++ )
		{
			text_Value[i] = GameObject.Find("Text_"+ResultValueTextObjName[i]+"_Value").GetComponent<Text>();
			text_Res[i] = GameObject.Find("Text_"+ResultValueTextObjName[i]+"_Res").GetComponent<Text>();
		}
		text_Clear = GameObject.Find("Text_Result_Clear").GetComponent<Text>();
		text_Failed = GameObject.Find("Text_Result_Failed").GetComponent<Text>();
		text_Rank[0] = GameObject.Find( "Text_Result_C" ).GetComponent<Text>();
		text_Rank[1] = GameObject.Find( "Text_Result_B" ).GetComponent<Text>();
		text_Rank[2] = GameObject.Find( "Text_Result_A" ).GetComponent<Text>();
		text_Rank[3] = GameObject.Find( "Text_Result_S" ).GetComponent<Text>();
		
		// 将一定时间后决胜负来显示的文字和等级的文字一旦停用
		text_Clear.gameObject.SetActive( false );
		text_Failed.gameObject.SetActive( false );
		for( int i = 0; i < 4; i++ ) text_Rank[i].gameObject.SetActive( false );
		
		// 评价一场比赛
		UpdateText();
	}

	/// <summary>
	/// ミッション結果の表示
	/// </summary>
	void UpdateText()
	{
		var evalScript = MatchEvaluation.GetInst();
		var matchSetting = GlobalWork.GetInst().MatchSetting;
		var str = string.Empty;

		MissionData missionData = MissionManager.GetInst().GetMissionData( matchSetting.missionNo);
		// Player slot 0 is taken as the player whose match result is shown.
		PlayerMatchResult plMatchResult = MatchEvaluation.GetInst().PlResult[0];
		MissionClearRank clearRank = MissionManager.GetInst().GetMissionClearRank( matchSetting.missionNo );

		text_Title.text = "Mission " + missionData.missionIndexText + " " + missionData.titleText[(int)SaveData.inst.optionSettings.language];

		// 評価
		text_Value[(int)ResultItem.Evaluation].text = evalScript.EvaluateMatch().ToString();
		// Each row follows the same pattern: "-" when the mission does not set that condition, "○"
		// when the MissionManager check passes, and "×" when it fails.
		if( missionData.missionCond.cond_MatchEvaluation <= 0 )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_MatchEvaluation( missionData.missionCond ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.Evaluation].text = str;

		// 結果
		if( (int)plMatchResult.resultPosition < 0 )
		{
			text_Value[(int)ResultItem.MatchResult].text = "未決着";
		}
		else
		{
			text_Value[(int)ResultItem.MatchResult].text = StrTbl_MatchResult[(int)plMatchResult.resultPosition];
		}

		if( (int)missionData.missionCond.cond_WinLose < 0 )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_MatchResult( missionData.missionCond, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.MatchResult].text = str;

		// 決着条件
		text_Value[(int)ResultItem.FinishCond].text = StrTbl_FinishCond[(int)evalScript.ResultType];
		if( missionData.missionCond.cond_FinishCond == MatchResultEnum.None )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_FinishCond( missionData.missionCond ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.FinishCond].text = str;

		// 決着技
		text_Value[(int)ResultItem.FinishMove].text = evalScript.GetWinningTechName( false );
		if( missionData.missionCond.cond_FinishMove == MissonCond_FinishMove.None )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_FinishMove( missionData.missionCond ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.FinishMove].text = str;

		// 爆発した
		if( evalScript.isExploded )
		{
			text_Value[(int)ResultItem.Explosion].text = "した";
		}
		else
		{
			text_Value[(int)ResultItem.Explosion].text = "してない";
		}
		// The explosion row counts as set when the first other-condition is either Exploded or
		// NotExploded. The check itself decides which outcome passes.
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.Exploded
			&& missionData.missionCond.cond_Other[0] != MissonCond_Other.NotExploded )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.Explosion].text = str;

		// 有刺鉄線被爆
		if(evalScript.IsOpponentTouchedBarbedWire())
		{
			text_Value[(int)ResultItem.BarbedWire].text = "した";
		}
		else
		{
			text_Value[(int)ResultItem.BarbedWire].text = "してない";
		}
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.OpponentTouchedBirbedWire )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.BarbedWire].text = str;


		// 地雷踏んだ
		if(evalScript.IsOpponentSteppedOnMine())
		{
			text_Value[(int)ResultItem.Mine].text = "した";
		}
		else
		{
			text_Value[(int)ResultItem.Mine].text = "してない";
		}
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.OpponentSteppedOnMine )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.Mine].text = str;

		// 出血の有無
		if(evalScript.IsOpponentBled())
		{
			text_Value[(int)ResultItem.Bleeding].text = "した";
		}
		else
		{
			text_Value[(int)ResultItem.Bleeding].text = "してない";
		}
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.OpponentBled )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.Bleeding].text = str;

		// 武器攻撃ヒット数
		text_Value[(int)ResultItem.WeaponAtk].text = evalScript.PlResult[0].weaponAtkHitCnt.ToString();
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.StrikeOpponentWithWeapon )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.WeaponAtk].text = str;

		// チュートリアルクリア
		if(evalScript.isTutorialCleared)
		{
			text_Value[(int)ResultItem.TutorialClear].text = "した";
		}
		else
		{
			text_Value[(int)ResultItem.TutorialClear].text = "してない";
		}
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.None )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.TutorialClear].text = str;

		// スキル１ヒット
		SkillSlotEnum slot = missionData.missionCond.cond_HitSkillSlot[0];
		// An Invalid slot shows "-" in both columns. Otherwise the value column shows the first
		// entry of the slot data's name array.
		if( slot == SkillSlotEnum.Invalid )
		{
			text_Value[(int)ResultItem.SkillHit1].text = "-";
		}
		else
		{
			SkillSlotData slotData = SkillSlotDataMan.GetSkillSlotData( slot );
			text_Value[(int)ResultItem.SkillHit1].text = slotData.name[0];
		}
		if( slot == SkillSlotEnum.Invalid )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_HitSkill( missionData.missionCond, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.SkillHit1].text = str;

		// スキル２ヒット
		slot = missionData.missionCond.cond_HitSkillSlot[1];
		if( slot == SkillSlotEnum.Invalid )
		{
			text_Value[(int)ResultItem.SkillHit2].text = "-";
		}
		else
		{
			SkillSlotData slotData = SkillSlotDataMan.GetSkillSlotData( slot );
			text_Value[(int)ResultItem.SkillHit2].text = slotData.name[0];
		}
		if( slot == SkillSlotEnum.Invalid )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_HitSkill( missionData.missionCond, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.SkillHit2].text = str;

		// 味方タッチ完了時の脱出順位
		// 数値、結果
		text_Value[(int)ResultItem.EscapeOrder].text = evalScript.PlResult[0].escapedOrder.ToString();
		if( missionData.missionCond.cond_Other[0] != MissonCond_Other.EscapedAfterAlly )
		{
			str = "-";
		}
		else if( MissionManager.GetInst().CheckMissionCond_Others( missionData.missionCond, 0, missionData.myPlIdx ) )
		{
			str = "○";
		}
		else
		{
			str = "×";
		}
		text_Res[(int)ResultItem.EscapeOrder].text = str;

		// 勝ったか負けたか
		if( clearRank == MissionClearRank.NotCleared )
		{
			text_Failed.gameObject.SetActive( true );
		}
		else
		{
			text_Clear.gameObject.SetActive( true );
			// Subtracting one maps the rank's enum value onto text_Rank. A rank with value 1 shows
			// Text_Result_C, and a rank with value 4 shows Text_Result_S.
			text_Rank[ (int)clearRank - 1 ].gameObject.SetActive( true );
		}
	}

	/// <summary>
	/// 执行中的处理
	/// </summary>
	void Update_Exec()
	{
		// OR-ing the pressed flags of pads 0 and 1 lets either controller confirm.
		PadBtnEnum pad = GamePadMan.padPush[0] | GamePadMan.padPush[1];
		if((pad & ( PadBtnEnum.Atk_M | PadBtnEnum.Start )) != 0
			|| Input.GetKeyDown( KeyCode.Space )
			|| Input.GetKeyDown( KeyCode.KeypadEnter )
			|| Input.GetKeyDown( KeyCode.Return ) )
		{
			// Starts the fade-out and leaves Exec, so this input check no longer runs. Update then
			// waits for the fade to finish.
			Fade.GetInst().FadeOut( ValPosX, -1 );
			state = StateEnum.FadeOut;
		}
		
	}

	/// <summary>
	/// 更新处理
	/// </summary>
	void Update()
	{
		// Each state polls once per frame. FadeIn and FadeOut advance only when Fade reports the
		// fade has finished.
		switch( state )
		{
		case StateEnum.FadeIn:
			if( Fade.GetInst().IsFadeFinish() )
			{
				state = StateEnum.Exec;
			}
			break;

		case StateEnum.Exec:
			Update_Exec();
			break;

		case StateEnum.FadeOut:
			if( Fade.GetInst().IsFadeFinish() )
			{
				// The switch to Finished stops LoadScene from being called again on later frames
				// while the load is in progress.
				UnityEngine.SceneManagement.SceneManager.LoadScene( SceneData.SceneName[0] );
				state = StateEnum.Finished;
			}
			break;

		case StateEnum.Finished:
			break;
		}
	}


	/// <summary>
	/// Loads a scene asynchronously but holds back activation until loading reaches the point where
	/// only activation is left.
	/// </summary>
	IEnumerator LoadNext( string _scene_name )
	{
		var async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;

		// While allowSceneActivation is false, Unity's async load stops at a progress of 0.9.
		// Waiting for that value marks the load as ready. A zero-second wait resumes the loop on a
		// later frame.
		while(async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		
		// Allowing activation lets the load finish. Yielding the operation then waits until the
		// new scene is active.
		async.allowSceneActivation = true;
		yield return async;
	}

}
