/*
 * Runs a cut-scene script, an array of command records, one frame at a time. RunScript loads the
 * array and resets the pointer. Exec, called once per frame, dispatches each record through a
 * handler table built in Awake and indexed by the command enum. A handler returning true lets Exec
 * move to the next record in the same frame; false makes Exec stop and call the same handler again
 * next frame with firstCall cleared, which is how Wait, DispMessage and the skill-hit waits span
 * frames. Jump, loop and branching handlers steer the flow by writing scrPtr, and the script stops
 * at its End record.
 */
using UnityEngine;

public class CutSceneController : MonoBehaviour {

	/// <summary>
	/// Set by Awake to the instance that ran it; GetInst returns it, and it stays null until an
	/// Awake has run.
	/// </summary>
	public static CutSceneController inst = null;

	private enum StateEnum{
		Exec = 0,
		Finished,
	}
	/// <summary>
	/// Starts as Finished so Exec does nothing until RunScript switches it to Exec.
	/// </summary>
	StateEnum State = StateEnum.Finished;

	/// <summary>
	/// Index into scriptData of the command being run; handlers that branch set it to one before
	/// the target because Exec increments it after a true return.
	/// </summary>
	private int scrPtr;
	private int waitTimer;
	/// <summary>
	/// loopCnt and loopStartPtr hold the state of one loop at a time; LoopStart writes both and
	/// LoopEnd reads them.
	/// </summary>
	private int loopCnt;
	private int loopStartPtr;

	/// <summary>
	/// True on the first call of a handler for a given record, so a waiting handler runs its setup
	/// once; Exec clears it when a handler returns false and sets it again on each advance.
	/// </summary>
	bool firstCall = true;

	/// <summary>
	/// Handler contract: true means the command is done and the script moves on, false means call
	/// the same handler again next frame.
	/// </summary>
	public delegate bool CommandFunc( CutSceneScriptCommandData d );
	CommandFunc[] CommandFuncTbl;
	CutSceneScriptCommandData[] scriptData;

	public CutSceneController()	{}

	public static CutSceneController GetInst(){
		return inst;
	}

	void Awake() {
		inst = this;
		State = StateEnum.Finished;

		// Sized by Num so every enum value has a slot; a command given no assignment here stays
		// null, so each new command needs its own line.
		CommandFuncTbl = new CommandFunc[ (int)CutSceneScriptCommand.Num ];
		CommandFuncTbl[ (int)CutSceneScriptCommand.Start ] = CommandFunc_Start;
		CommandFuncTbl[ (int)CutSceneScriptCommand.End ] = CommandFunc_End;
		CommandFuncTbl[ (int)CutSceneScriptCommand.ExitMatch ] = CommandFunc_ExitMatch;
		CommandFuncTbl[ (int)CutSceneScriptCommand.Wait ] = CommandFunc_Wait;
		CommandFuncTbl[ (int)CutSceneScriptCommand.LoopStart ] = CommandFunc_LoopStart;
		CommandFuncTbl[ (int)CutSceneScriptCommand.LoopEnd ] = CommandFunc_LoopEnd;
		CommandFuncTbl[ (int)CutSceneScriptCommand.Jump ] = CommandFunc_Jump;
		CommandFuncTbl[ (int)CutSceneScriptCommand.DispMessage ] = CommandFunc_DispMessage;
		CommandFuncTbl[ (int)CutSceneScriptCommand.DispMissionBrief ] = CommandFunc_DispMissionBrief;
		CommandFuncTbl[ (int)CutSceneScriptCommand.HideMissionBrief ] = CommandFunc_HideMissionBrief;
		CommandFuncTbl[ (int)CutSceneScriptCommand.SetPlayerController ] = CommandFunc_SetPlayerController;
		CommandFuncTbl[ (int)CutSceneScriptCommand.SetPlayerPos ] = CommandFunc_SetPlayerPos;
		CommandFuncTbl[ (int)CutSceneScriptCommand.SetTutorialPlayerHomePos ] = CommandFunc_SetTutorialPlayerHomePos;
		CommandFuncTbl[ (int)CutSceneScriptCommand.SetPlayerImmortal ] = CommandFunc_SetPlayerImmortal;
		CommandFuncTbl[ (int)CutSceneScriptCommand.SetPlayerHPSP ] = CommandFunc_SetPlayerHPSP;
		// PlayerAction is mapped to a handler that completes at once, so such a record is passed
		// over.
		CommandFuncTbl[ (int)CutSceneScriptCommand.PlayerAction ] = CommandFunc_NotImplemented;  
		CommandFuncTbl[ (int)CutSceneScriptCommand.WaitSkillHit ] = CommandFunc_WaitSkillHit;  
		CommandFuncTbl[ (int)CutSceneScriptCommand.WaitGrappleSkillHit ] = CommandFunc_WaitGrappleSkillHit;  
		CommandFuncTbl[ (int)CutSceneScriptCommand.PlayVoice ] = CommandFunc_PlayVoice;  
		CommandFuncTbl[ (int)CutSceneScriptCommand.TutorialClear ] = CommandFunc_TutorialClear;  

		firstCall = true;
	}

	/// <summary>
	/// Replaces any running script; loop state is left as it is, and execution begins at index 0 on
	/// the next Exec call.
	/// </summary>
	public void RunScript( CutSceneScriptCommandData[] scr ){
		scriptData = scr;
		scrPtr = 0;

		firstCall = true;
		State = StateEnum.Exec;
	}

	/*******************************************
	 * 
	 * Command Method
	 * 
	 * *****************************************/
	public bool CommandFunc_NotImplemented( CutSceneScriptCommandData d ){
		return true;
	}

	//何もしないで終了
	public bool CommandFunc_Start( CutSceneScriptCommandData d ){
		return true;
	}

	//何もしないで終了
	public bool CommandFunc_End( CutSceneScriptCommandData d ){
		// Exec checks for End before dispatching, so Exec itself never calls this entry.
		return false;
	}

	//マッチを終了
	public bool CommandFunc_ExitMatch( CutSceneScriptCommandData d ){
		// Returns true straight away, so the commands after ExitMatch still run in the same frame.
		MatchMain.GetInst().ExitMatch();	
		return true;
	}


	//指定フレーム、何もしないで待ち
	public bool CommandFunc_Wait( CutSceneScriptCommandData d ){
		if( firstCall ){
			// The timer is loaded only on the first call and decremented on that same call, so
			// Wait N finishes on the Nth frame: for N = 3 it returns false, false, then true; N of
			// 0 or less finishes on the first frame.
			waitTimer = d.op_Int[0];
		}
		waitTimer --;
		if( waitTimer <= 0 ){
			return true;
		}
		return false;
	}

	//ループの開始
	public bool CommandFunc_LoopStart( CutSceneScriptCommandData d ){
		//繰り返しカウンタを初期化して、ループ先頭位置を記録
		//そのまま終了
		loopCnt = d.op_Int[0];
		// Records the LoopStart record's own index; when LoopEnd restores it, Exec's increment
		// resumes at the command after LoopStart.
		loopStartPtr = scrPtr;
		return true;
	}

	//ループの終了
	public bool CommandFunc_LoopEnd( CutSceneScriptCommandData d ){
		//繰り返し回数分ポインタを戻して、いなければ終了
		loopCnt --;
		// Jumps back while the count is still positive after decrementing: LoopStart 3 runs the
		// body three times (counts 2, 1, 0 at LoopEnd), and a count of 0 or 1 runs it once.
		if( loopCnt > 0 ){
			scrPtr = loopStartPtr;
		}
		return true;
	}	

	//無条件ジャンプ
	public bool CommandFunc_Jump( CutSceneScriptCommandData d ){
		// One less than the target because Exec increments scrPtr after this returns true; a
		// destination of 5 gives 4 here, and index 5 runs next.
		scrPtr = d.op_JumpDest[0] - 1;
		return true;
	}

	//メッセージ表示
	//テキスト送りが出るまで待つ
	public bool CommandFunc_DispMessage( CutSceneScriptCommandData d ){
		if( firstCall ){
			// op_Text holds one string per language, picked by the language setting's numeric
			// value.
			string s = d.op_Text[ (int)SaveData.inst.optionSettings.language ];
			// The text is stored before keyword replacement so CutSceneMessage.UpdateText can redo
			// the button replacement later.
			CutSceneMessage.GetInst().SetOrgText( s );

			s = ChangeCommand.ReplaceKeyWordsOfButtons( s );

			// op_Int[0] is passed as the display frame count; 0 or less makes the message wait for
			// a confirm or cancel press instead.
			CutSceneMessage.GetInst().Show( s, d.op_Int[0] );
		}
		// Checked on every call, the first included, so the script continues in the frame the
		// message hides.
		if( CutSceneMessage.GetInst().IsFinished() ){
			return true;
		}
		return false;
	}

	//ミッション説明を表示
	//即抜け
	public bool CommandFunc_DispMissionBrief( CutSceneScriptCommandData d ){
		// Same language choice and keyword replacement as DispMessage, but it completes at once
		// instead of waiting for the brief to close.
		string s = d.op_Text[ (int)SaveData.inst.optionSettings.language ];
		DispMissionBrief.inst.SetOrgText( s );
		s = ChangeCommand.ReplaceKeyWordsOfButtons( s );
		DispMissionBrief.inst.Show( s );
		return true;
	}
	//ミッション説明を消す
	//即抜け
	public bool CommandFunc_HideMissionBrief( CutSceneScriptCommandData d ){
		DispMissionBrief.inst.Hide();
		return true;
	}

	//プレイヤーの操作を変更するコマンド
	//引数で指示された番号のプレイヤーの方向キー操作を、指示されたものに変更する
	public bool CommandFunc_SetPlayerController( CutSceneScriptCommandData d ){
		Player pl = PlayerMan.GetInst().GetPlObj( d.op_Int[0] );
		// A missing player skips the command instead of stalling the script; the other Set
		// commands do the same.
		if( !pl ){
			return true;
		}
		pl.SetPlayerController( (PlayerControllerKind)d.op_Int[1] );

		return true;
	}
	//プレイヤーの座標を変更するコマンド
	//引数で指示された番号のプレイヤーを、指示された座標に移動する
	//Z座標は適正範囲内にする
	public bool CommandFunc_SetPlayerPos( CutSceneScriptCommandData d ){
		Player pl = PlayerMan.GetInst().GetPlObj( d.op_Int[0] );
		if( !pl ){
			return true;
		}
		// Z is always set to 1.0; only X and Y come from the operands.
		pl.PlPos = new Vector3( d.op_Float[0], d.op_Float[1], 1.0f );
		return true;
	}

	//チュートリアルプレイヤーのホーム座標を変更するコマンド
	//引数で指示された番号のプレイヤーを、指示された座標をホームにする
	public bool CommandFunc_SetTutorialPlayerHomePos( CutSceneScriptCommandData d ){
		Player pl = PlayerMan.GetInst().GetPlObj( d.op_Int[0] );
		if( !pl ){
			return true;
		}
		pl.plCont_Tutorial.HomePos = new Vector2( d.op_Float[0], d.op_Float[1] );
		return true;
	}
	
	//プレイヤーの死なない状態を変更するコマンド
	//引数で指示された番号のプレイヤーを、初期状態ずなわち死なない／既に負けていたら死なないが解除
	public bool CommandFunc_SetPlayerImmortal( CutSceneScriptCommandData d ){
		Player pl = PlayerMan.GetInst().GetPlObj( d.op_Int[0] );
		if( !pl ){
			return true;
		}
		// Any non-zero second operand turns immortality on.
		if( d.op_Int[1] == 0 ){
			pl.isImmortal = false;
		} else {
			pl.isImmortal = true;
		}
		return true;
	}

	//プレイヤーの状態を変更する（HP,SP)
	//引数で指示された番号のプレイヤーに対し、HPとSPを％で指示する  
	public bool CommandFunc_SetPlayerHPSP( CutSceneScriptCommandData d ){
		Player pl = PlayerMan.GetInst().GetPlObj( d.op_Int[0] );
		if( !pl ){
			return true;
		}
		// Operands are percentages of 65535: 50 gives 32767.5 and 100 gives 65535; values above
		// 100 are not clamped here.
		pl.HP = 65535.0f * ( (float)d.op_Int[1] / 100.0f );
		pl.SP = 65535.0f * ( (float)d.op_Int[2] / 100.0f );
		return true;
	}


	//スキルが成功するまで待機
	public bool CommandFunc_WaitSkillHit( CutSceneScriptCommandData d ){
		int pl_idx = d.op_Int[0];

		// Clears the player's hit counters once, so only hits landed while this command is waiting
		// count.
		if( firstCall ){
			//前の記録を全部クリア
			MatchEvaluation.GetInst().ResetSkillHitCounter( pl_idx );
		}
		
		Player pl = PlayerMan.GetInst().GetPlObj( pl_idx );
		if( !pl ){
			// Unlike the Set commands, a missing player keeps the script waiting here.
			return false;
		}
		
		// Per-skill hit counts for the player, indexed by Player.SkillID; each case finishes the
		// command as soon as any skill it lists has a count above zero.
		int[] cnt = MatchEvaluation.GetInst().PlResult[ pl_idx ].skillHitCnt;
		switch( (HitSkillKind)d.op_Int[1] ){
			case HitSkillKind.Grapple_L:
				if( cnt[ (int)Player.SkillID.Lariat_S ] > 0
				 || cnt[ (int)Player.SkillID.Lariat_L ] > 0
				 || cnt[ (int)Player.SkillID.DropKick_S ] > 0
				 || cnt[ (int)Player.SkillID.DropKick_L ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.Grapple_M:
				if( cnt[ (int)Player.SkillID.DDT_S ] > 0
				 || cnt[ (int)Player.SkillID.DDT_L ] > 0
				 || cnt[ (int)Player.SkillID.SlamerCannonball_S ] > 0
				 || cnt[ (int)Player.SkillID.SlamerCannonball_L ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.Grapple_H:
				if( cnt[ (int)Player.SkillID.GiantSwing_S ] > 0
				 || cnt[ (int)Player.SkillID.GiantSwing_L ] > 0
				 || cnt[ (int)Player.SkillID.F5_S ] > 0
				 || cnt[ (int)Player.SkillID.F5_L ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.DownAttack:
				if( cnt[ (int)Player.SkillID.JumpSomasault_S ] > 0
				 || cnt[ (int)Player.SkillID.JumpSomasault_L ] > 0
				 || cnt[ (int)Player.SkillID.JumpSomasault_IG_S ] > 0
				 || cnt[ (int)Player.SkillID.JumpSomasault_IG_L ] > 0
				 || cnt[ (int)Player.SkillID.ToppingToe_S ] > 0
				 || cnt[ (int)Player.SkillID.ToppingToe_L ] > 0
				 || cnt[ (int)Player.SkillID.ToppingToe_IG_S ] > 0
				 || cnt[ (int)Player.SkillID.ToppingToe_IG_L ] > 0
				 || cnt[ (int)Player.SkillID.Urakenchop_S ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.Pinfall:
				if( cnt[ (int)Player.SkillID.TrioArtemisPro_D ] > 0
				 || cnt[ (int)Player.SkillID.TrioArtemisPro_L ] > 0
				 || cnt[ (int)Player.SkillID.SidewaysPileDriver ] > 0
				 || cnt[ (int)Player.SkillID.AxeBombeyStroker ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.RunAttack:
				if( cnt[ (int)Player.SkillID.KneeAttack_L_Normal ] > 0
				 || cnt[ (int)Player.SkillID.DashChop_L ] > 0
				 || cnt[ (int)Player.SkillID.DashChop_H ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.Counter:
				if( cnt[ (int)Player.SkillID.KneeAttack_U_C ] > 0
				 || cnt[ (int)Player.SkillID.KneeAttack_Pro_H_C ] > 0
				 || cnt[ (int)Player.SkillID.RetherLariat_C ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.DiagonalAttack:
				if( cnt[ (int)Player.SkillID.JumpKickPro_L ] > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerGrapple:
				// This case and a few below read dedicated counters in the player's result instead
				// of the per-skill array.
				if( MatchEvaluation.GetInst().PlResult[ pl_idx ].cornerGrappleAtkCnt_ExceptAvalanche > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.AvalancheAttack:
				if( MatchEvaluation.GetInst().PlResult[ pl_idx ].avalancheAtkCnt > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerGrapple_B_U:
				if( cnt[ (int)Player.SkillID.DrivingHead_L ] > 0 ) {
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerGrapple_B_LR:
				if( cnt[ (int)Player.SkillID.SplashMontange_L ] > 0 ) {
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerGrapple_B_D:
				if( cnt[ (int)Player.SkillID.Avalanche_D ] > 0 ) {
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerGrapple_B_LRD:
				if( cnt[ (int)Player.SkillID.SplashMontange_L ] > 0
				 || cnt[ (int)Player.SkillID.Avalanche_D ] > 0 ) {
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerDive_Down:
				if( MatchEvaluation.GetInst().PlResult[ pl_idx ].cornerDiveCnt_Down > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.CornerDive_Stand:
				if( MatchEvaluation.GetInst().PlResult[ pl_idx ].cornerDiveCnt_Stand > 0 ){
					return true;
				} else {
				}
				break;
			case HitSkillKind.RunAttack_ForcedRunningOpponent:
				if( MatchEvaluation.GetInst().PlResult[ pl_idx ].RunAttackHitCnt_ForcedRunningOpponent > 0 ){
					return true;
				} else {
				}
				break;
		}
		// No matching hit yet, or a kind with no case here: wait another frame.
		return false;
	}	

	//スキルがヒットするまで待機（相手のグラをキャッチしていたらアウトでジャンプ）
	public bool CommandFunc_WaitGrappleSkillHit( CutSceneScriptCommandData d ){
		int pl_idx = d.op_Int[0];

		Player pl = PlayerMan.GetInst().GetPlObj( pl_idx );
		if( !pl ){
			// A missing player keeps waiting, and the counter reset below is reached only once the
			// player exists.
			return false;
		}

		if( firstCall ){
			//前の記録を全部クリア
			MatchEvaluation.GetInst().ResetSkillHitCounter( pl_idx );
			// The opponent's counters are cleared too, because their hits are checked below as a
			// branch condition.
			MatchEvaluation.GetInst().ResetSkillHitCounter( pl.TargetPlIdx );
		}
		
		// Branch checks run in a fixed order: a penalty goes to op_JumpDest[1], then an opponent's
		// light grapple hit goes to op_JumpDest[2], and only then the player's own hit goes to
		// op_JumpDest[0]; each subtracts one for Exec's increment.
		if( pl.penaltyTime > 0 ){
			scrPtr = d.op_JumpDest[1] - 1;
			return true;
		}
		int[] tmp_cnt = MatchEvaluation.GetInst().PlResult[ pl.TargetPlIdx ].skillHitCnt;
		if( tmp_cnt[ (int)Player.SkillID.Lariat_S ] > 0
		||  tmp_cnt[ (int)Player.SkillID.Lariat_L ] > 0
		||  tmp_cnt[ (int)Player.SkillID.DropKick_S ] > 0
		||  tmp_cnt[ (int)Player.SkillID.DropKick_L ] > 0 ){
			scrPtr = d.op_JumpDest[2] - 1;
			return true;
		}

		int[] cnt = MatchEvaluation.GetInst().PlResult[ pl_idx ].skillHitCnt;
		// Only the three grapple kinds are checked here; any other kind leaves the command
		// waiting.
		switch( (HitSkillKind)d.op_Int[1] ){
			case HitSkillKind.Grapple_L:
				if( cnt[ (int)Player.SkillID.Lariat_S ] > 0
				 || cnt[ (int)Player.SkillID.Lariat_L ] > 0
				 || cnt[ (int)Player.SkillID.DropKick_S ] > 0
				 || cnt[ (int)Player.SkillID.DropKick_L ] > 0 ){
					
					scrPtr = d.op_JumpDest[0] - 1;
					return true;
				} else {
				}
				break;
			case HitSkillKind.Grapple_M:
				if( cnt[ (int)Player.SkillID.DDT_S ] > 0
				 || cnt[ (int)Player.SkillID.DDT_L ] > 0
				 || cnt[ (int)Player.SkillID.SlamerCannonball_S ] > 0
				 || cnt[ (int)Player.SkillID.SlamerCannonball_L ] > 0 ){
					
					scrPtr = d.op_JumpDest[0] - 1;
					return true;
				} else {
				}
				break;
			case HitSkillKind.Grapple_H:
				if( cnt[ (int)Player.SkillID.GiantSwing_S ] > 0
				 || cnt[ (int)Player.SkillID.GiantSwing_L ] > 0
				 || cnt[ (int)Player.SkillID.F5_S ] > 0
				 || cnt[ (int)Player.SkillID.F5_L ] > 0 ){
					
					scrPtr = d.op_JumpDest[0] - 1;
					return true;
				} else {
				}
				break;
		}
		return false;
	}	
	
	//チュートリアル終了フラグ
	public bool CommandFunc_TutorialClear( CutSceneScriptCommandData d ){
		MatchEvaluation.GetInst().isTutorialCleared = true;
		return true;
	}

	//選手ボイスを鳴らす
	//第一インデックスは元気キャラハートキャラ
	//第二インデックスはボイスの種類
	public bool CommandFunc_PlayVoice( CutSceneScriptCommandData d ){
		int PlNo =  d.op_Int[0];
		int VoiceNo = d.op_Int[1];
		// Only voice types 0 and 1 are played; anything else completes the command without sound.
		if( VoiceNo < 0 || VoiceNo > 1 ){
			return true;	//存在しないボイス種類、スキップ。
		}
		Menu_SoundManager.Play_WrestlerVoice( PlNo, VoiceNo, 1.0f );
		return true;
	}

	/// <summary>
	/// Call once per frame; handlers that return true are chained within one call, so a run of
	/// instant commands all takes effect in the same frame.
	/// </summary>
	public void Exec(){
		if( State == StateEnum.Finished ){
			return;	//走ってない
			
		}
		// The script must end with an End record: the pointer is advanced and indexed with no
		// other stop condition.
		CutSceneScriptCommandData d = scriptData[ scrPtr ];
		if( d.command == CutSceneScriptCommand.End ){
			//Endは何もしないで終わり。
			State = StateEnum.Finished;
			return;
		}
		while( true ){
			if( CommandFuncTbl[ (int)d.command ]( d ) == true ){
				scrPtr ++;
				// Set so the next command's handler runs its first-call setup.
				firstCall = true;
				d = scriptData[ scrPtr ];
				if( d.command == CutSceneScriptCommand.End ){
					//Endは何もしないで終わり。
					State = StateEnum.Finished;
					break;
				}
			} else {
				// Cleared so the same handler, called again next frame, skips its setup.
				firstCall = false;
				break;
			}
		}
	}
}
