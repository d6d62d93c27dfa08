/*
 * Describes how each match sound effect is played and holds the static tables that the match sound
 * code reads. MatchSEParamTbl maps every MatchSEEnum value, used directly as a row position, to a
 * file name, a pad vibration strength and duration, and a mat shake amount.
 * MatchSEPlayer.PlayMatchSE reaches it through GetMatchSEParam to decide on controller vibration
 * before playing. The remaining arrays give path stems for referee voices, announcer voices and
 * crowd cheers, with clip counts for the two voice kinds. Count and stem arrays are parallel and
 * matched only by index, so their lengths and order must stay in step.
 */
using UnityEngine;

/// <summary>
/// Plain record of one effect's playback settings; the constructor copies its five arguments into
/// the fields in order with no checks, so a null file name or all-zero levels pass through as
/// given.
/// </summary>
public class MatchSEParam
{				public string	fileName		= null ;		//!< ファイル名（ 例 "sefor_00_X" ）.
				/// <summary>
				/// The only level that MatchSEPlayer forwards to GamePadMan.SetVibration; every row
				/// in the table uses either 0.75 or 0.
				/// </summary>
				public float	vibLevel_Large	= 0.0f ;		//!< バイブレーション強度（大振動）.
				/// <summary>
				/// Zero in every table row; MatchSEPlayer checks it alongside the large level only
				/// to decide whether to vibrate, and the strength it sends is always the large
				/// level.
				/// </summary>
				public float	vibLevel_Small	= 0.0f ;		//!< バイブレーション強度（小振動）.
				/// <summary>
				/// MatchSEPlayer turns this into seconds: 0 or less becomes 10, anything from 60 up
				/// becomes 60, then the result is divided by 60, so the table's 10 gives about
				/// 0.167 s.
				/// </summary>
				public int		vibTime			= 0 ;			//!< バイブレーション時間（フレーム単位）.
				/// <summary>
				/// Nonzero only in rows 6 (1.0), 7 (2.0) and 8 to 14 (3.0); every other row uses 0.
				/// </summary>
				public float	shakeMatLevel	= 0.0f ;		//!< マット振動度合い.

				/// <summary>
				/// Argument order matches the field order: file name, large level, small level,
				/// time in frames, mat shake.
				/// </summary>
				public MatchSEParam( string fn,float vib_lv_l,float vib_lv_s,int vib_tm,float shake_mat )
				{	fileName		= fn ;
					vibLevel_Large	= vib_lv_l ;
					vibLevel_Small	= vib_lv_s ;
					vibTime			= vib_tm ;
					shakeMatLevel	= shake_mat ;
				}
} ;

/// <summary>
/// Top-level class with no access modifier, so it is internal to its assembly while its members are
/// public static.
/// </summary>
class MatchSEData
{		public const string RootDir_MatcSE = "Sound/BASE/" ;
		/// <summary>
		/// Both folder constants end in '/', so a table file name can follow either one directly
		/// with no separator.
		/// </summary>
		public const string RootDir_EnvSE = "Sound/ENVIRONMENT/" ;

		/// <summary>
		/// Returns null for any value below 0 or at or beyond the table length of 109; a value
		/// inside that range always returns a row, though rows 0, 1, 44 and 60 to 63 carry a null
		/// fileName.
		/// </summary>
		public static MatchSEParam GetMatchSEParam( MatchSEEnum seid )
		{		if ( (int)seid < 0 || (int)seid >= MatchSEParamTbl.Length )
				{	return null ;
				}
				// The cast value is the row position, so MatchSEEnum's numbering must follow the
				// table order; for example, 2 returns the BSOS0_002 row, which vibrates at 0.75
				// for 10 frames.
				return MatchSEParamTbl[ (int)seid ] ;
		}

		/// <summary>
		/// 109 rows at positions 0 to 108, the same count as SE_NUM in MatchSEPlayer, which rejects
		/// ids of SE_NUM or more before looking here; a row added without raising SE_NUM would
		/// never be played. Rows 103 to 108 use ENOS0 file names and every other named row uses
		/// BSOS0. Vibrating rows all use 0.75 for 10 frames.
		/// </summary>
		private static MatchSEParam[] MatchSEParamTbl =
		{		new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	// < None.
				new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	// 1
				new MatchSEParam( "BSOS0_002" , 0.75f , 0.00f , 10 , 0.0f ) ,	// 2 < ToKick.
				new MatchSEParam( "BSOS0_003" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 3 < Attack_Atk. 打撃 汎用(breakjointと被ります)
				new MatchSEParam( "BSOS0_004" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 4 < Attack. 打撃 打撃汎用
				new MatchSEParam( "BSOS0_005" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 5 < CapturedAttack. 掴まれて打撃 打撃汎用
				new MatchSEParam( "BSOS0_006" , 0.00f , 0.00f , 00 , 1.0f ) ,	// 6 < SlaveShake. 捕まって振られる
				new MatchSEParam( "BSOS0_007" , 0.75f , 0.00f , 10 , 2.0f ) ,	// 7 < SuicideOnMat. 両足で飛びマット 両飛
				new MatchSEParam( "BSOS0_008" , 0.75f , 0.00f , 10 , 3.0f ) ,	// 8 < DownOnMat. 倒してマット 張り手8
				new MatchSEParam( "BSOS0_009" , 0.75f , 0.00f , 10 , 3.0f ) ,	// 9 < FallOnMat. 掴んでマット 掴んでマット9
				new MatchSEParam( "BSOS0_010" , 0.75f , 0.00f , 10 , 3.0f ) ,	//10 < PoundingOnMat. 殴打でマット 殴打で
				new MatchSEParam( "BSOS0_011" , 0.75f , 0.00f , 10 , 3.0f ) ,	//11 < QuickOnMat. 瞬間移動でマット 瞬間移動でマット11
				new MatchSEParam( "BSOS0_012" , 0.75f , 0.00f , 10 , 3.0f ) ,	//12 < BombAttackOnMat. 爆弾お手玉でマット 投15
				new MatchSEParam( "BSOS0_013" , 0.75f , 0.00f , 10 , 3.0f ) ,	//13 < DragSuplex. 腕極
				new MatchSEParam( "BSOS0_014" , 0.75f , 0.00f , 10 , 3.0f ) ,	//14 < BridgeSuplex. ジャーマン
				new MatchSEParam( "BSOS0_015" , 0.00f , 0.00f , 00 , 0.0f ) ,	//15 < Escape. 汎用避け
				new MatchSEParam( "BSOS0_016" , 0.00f , 0.00f , 00 , 0.0f ) ,	//16 < Guard. 汎用ガード
				new MatchSEParam( "BSOS0_017" , 0.00f , 0.00f , 00 , 0.0f ) ,	//17 < Escape_Tos. 汎用避け
				new MatchSEParam( "BSOS0_018" , 0.75f , 0.00f , 10 , 0.0f ) ,	//18 < Down. ダウン汎用
				new MatchSEParam( "BSOS0_019" , 0.75f , 0.00f , 10 , 0.0f ) ,	//19 < DownClimbOut. 機敏に出る時のドサッ
				new MatchSEParam( "BSOS0_020" , 0.75f , 0.00f , 10 , 0.0f ) ,	//20 < FallenDown. 倒れきった時のズシーン
				new MatchSEParam( "BSOS0_021" , 0.75f , 0.00f , 10 , 0.0f ) ,	//21 < BombAttackLand. 投げスサー
				new MatchSEParam( "BSOS0_022" , 0.75f , 0.00f , 10 , 0.0f ) ,	//22 < DownAttack. 倒れ打撃！ゴス！ボキ！(落下エイミング)
				new MatchSEParam( "BSOS0_023" , 0.75f , 0.00f , 10 , 0.0f ) ,	//23 < Sinking. 落下音 マットに響くくらいでかくしません
				new MatchSEParam( "BSOS0_024" , 0.75f , 0.00f , 10 , 0.0f ) ,	//24 < BodyPress. 自爆ボディプレス
				new MatchSEParam( "BSOS0_025" , 0.75f , 0.00f , 10 , 0.0f ) ,	//25 < Throw. 投げ
				new MatchSEParam( "BSOS0_026" , 0.75f , 0.00f , 10 , 0.0f ) ,	//26 < Missed. スカッとひらり
				new MatchSEParam( "BSOS0_027" , 0.75f , 0.00f , 10 , 0.0f ) ,	//27 < TiredOut. 死んだ目で落ちる
				new MatchSEParam( "BSOS0_028" , 0.00f , 0.00f , 00 , 0.0f ) ,	//28 < ClimbIn. リング下の椅子に滑り込む
				new MatchSEParam( "BSOS0_029" , 0.00f , 0.00f , 00 , 0.0f ) ,	//29 < ClimbOut. ダウン中無気力でごろごろと転がってロープ
				new MatchSEParam( "BSOS0_030" , 0.75f , 0.00f , 10 , 0.0f ) ,	//30 < SlaveDrop. 捕まって落とされたときになんか骨につかえる音をつけます(ヒザを抱えてノーダメ落下)
				new MatchSEParam( "BSOS0_031" , 0.75f , 0.00f , 10 , 0.0f ) ,	//31 < DropDownAttackOnMat. (蹴り)つかみつき落下：デスバレ式(暴れ）
				new MatchSEParam( "BSOS0_032" , 0.75f , 0.00f , 10 , 0.0f ) ,	//32 < DropDownAttack. (蹴り)つかみつき頭蹴りデスバレ式
				new MatchSEParam( "BSOS0_033" , 0.75f , 0.00f , 10 , 0.0f ) ,	//33 < SlamOut. (蹴り)つかみつき落下：場外
				new MatchSEParam( "BSOS0_034" , 0.75f , 0.00f , 10 , 0.0f ) ,	//34 < SlamIn. (蹴り)つかみつき落下：場内
				new MatchSEParam( "BSOS0_035" , 0.75f , 0.00f , 10 , 0.0f ) ,	//35 < MatrixIn. マトリックス
				new MatchSEParam( "BSOS0_036" , 0.75f , 0.00f , 10 , 0.0f ) ,	//36 < CounterA. カウンター(ローキックしゃがみ避け打撃)
				new MatchSEParam( "BSOS0_037" , 0.75f , 0.00f , 10 , 0.0f ) ,	//37 < CounterB. カウンター(スィーピング避けパンチ)
				new MatchSEParam( "BSOS0_038" , 0.75f , 0.00f , 10 , 0.0f ) ,	//38 < EscapeCapturedHold. 投げ掴まれ抜け
				new MatchSEParam( "BSOS0_039" , 0.75f , 0.00f , 10 , 0.0f ) ,	//39 < EscapeCapturedAttack.
				new MatchSEParam( "BSOS0_040" , 0.75f , 0.00f , 10 , 0.0f ) ,	//40 < EscapingOff.
				new MatchSEParam( "BSOS0_041" , 0.75f , 0.00f , 10 , 0.0f ) ,	//41 < EscapingOff_Tos.
				new MatchSEParam( "BSOS0_042" , 0.75f , 0.00f , 10 , 0.0f ) ,	//42 < BreakOff.
				new MatchSEParam( "BSOS0_043" , 0.75f , 0.00f , 10 , 0.0f ) ,	//43 < BreakClose.
				new MatchSEParam( null ,		0.75f , 0.00f , 10 , 0.0f ) ,	//44 < ReboundBodyPress 
				new MatchSEParam( "BSOS0_045" , 0.75f , 0.00f , 10 , 0.0f ) ,	//45 < GiveUp.
				new MatchSEParam( "BSOS0_046" , 0.75f , 0.00f , 10 , 0.0f ) ,	//46 < GarbagedThrow.
				new MatchSEParam( "BSOS0_047" , 0.75f , 0.00f , 10 , 0.0f ) ,	//47 < Climb.
				new MatchSEParam( "BSOS0_048" , 0.75f , 0.00f , 10 , 0.0f ) ,	//48 < RunClimb.			 
				new MatchSEParam( "BSOS0_049" , 0.75f , 0.00f , 10 , 0.0f ) ,	//49 < Shoes.
				new MatchSEParam( "BSOS0_050" , 0.75f , 0.00f , 10 , 0.0f ) ,	//50 < Blow.
				new MatchSEParam( "BSOS0_051" , 0.75f , 0.00f , 10 , 0.0f ) ,	//51 < BreakJoint : 骨が軋む音(ギチギチ)
				new MatchSEParam( "BSOS0_052" , 0.75f , 0.00f , 10 , 0.0f ) ,	//52 < Disagreement.
				new MatchSEParam( "BSOS0_053" , 0.75f , 0.00f , 10 , 0.0f ) ,	//53 < Latches.
				new MatchSEParam( "BSOS0_054" , 0.00f , 0.00f , 00 , 0.0f ) ,	//54 < CaptureIn.
				new MatchSEParam( "BSOS0_055" , 0.00f , 0.00f , 00 , 0.0f ) ,	//55 < CaptureOut.
				new MatchSEParam( "BSOS0_056" , 0.75f , 0.00f , 10 , 0.0f ) ,	//56 < RingOut.
				new MatchSEParam( "BSOS0_057" , 0.00f , 0.00f , 00 , 0.0f ) ,	//57 < Dance01_Pro.
				new MatchSEParam( "BSOS0_058" , 0.75f , 0.00f , 10 , 0.0f ) ,	//58 < Dance02_Pro.
				new MatchSEParam( "BSOS0_059" , 0.00f , 0.00f , 00 , 0.0f ) ,	//59 < Dance01_Exp.
				new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	//60 < DanceParticle_Exp.
				new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	//61 < GrandWizard_Exp.
				new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	//62 < Bison_Exp.
				new MatchSEParam( null ,		0.00f , 0.00f , 00 , 0.0f ) ,	//63 < Nuts_Exp.
				new MatchSEParam( "BSOS0_064" , 0.75f , 0.00f , 10 , 0.0f ) ,	//64
				new MatchSEParam( "BSOS0_065" , 0.75f , 0.00f , 10 , 0.0f ) ,	//65
				new MatchSEParam( "BSOS0_066" , 0.75f , 0.00f , 10 , 0.0f ) ,	//66
				new MatchSEParam( "BSOS0_067" , 0.75f , 0.00f , 10 , 0.0f ) ,	//67 < PostAttack.
				new MatchSEParam( "BSOS0_068" , 0.00f , 0.00f , 00 , 0.0f ) ,	//68 < Scratching.
				new MatchSEParam( "BSOS0_069" , 0.75f , 0.00f , 10 , 0.0f ) ,	//69 < StringDrop.
				new MatchSEParam( "BSOS0_070" , 0.75f , 0.00f , 10 , 0.0f ) ,	//70 < StringDrop_InMat.
				new MatchSEParam( "BSOS0_071" , 0.75f , 0.00f , 10 , 0.0f ) ,	//71 < StringRope.
				new MatchSEParam( "BSOS0_072" , 0.00f , 0.00f , 00 , 0.0f ) ,	//72 < Polish.
				new MatchSEParam( "BSOS0_073" , 0.00f , 0.00f , 00 , 0.0f ) ,	//73 < Sand.
				new MatchSEParam( "BSOS0_074" , 0.75f , 0.00f , 10 , 0.0f ) ,	//74 < Beam.
				new MatchSEParam( "BSOS0_075" , 0.75f , 0.00f , 10 , 0.0f ) ,	//75 < BeamDestroy.
				new MatchSEParam( "BSOS0_076" , 0.75f , 0.00f , 10 , 0.0f ) ,	//76 < Slam.
				new MatchSEParam( "BSOS0_077" , 0.75f , 0.00f , 10 , 0.0f ) ,	//77 < SarongAttack.
				new MatchSEParam( "BSOS0_078" , 0.75f , 0.00f , 10 , 0.0f ) ,	//78 < GraviBomb.
				new MatchSEParam( "BSOS0_079" , 0.00f , 0.00f , 00 , 0.0f ) ,	//79 < PowerBomb.
				new MatchSEParam( "BSOS0_080" , 0.75f , 0.00f , 10 , 0.0f ) ,	//80 < ComboBomb.
				new MatchSEParam( "BSOS0_081" , 0.75f , 0.00f , 10 , 0.0f ) ,	//81 < BombGold.
				new MatchSEParam( "BSOS0_082" , 0.75f , 0.00f , 10 , 0.0f ) ,	//82 < PowerBomb_InsideRing.
				new MatchSEParam( "BSOS0_083" , 0.00f , 0.00f , 00 , 0.0f ) ,	//83 < PowerBomb_InMat.
				new MatchSEParam( "BSOS0_084" , 0.00f , 0.00f , 00 , 0.0f ) ,	//84 < PowerBomb_Break.
				new MatchSEParam( "BSOS0_085" , 0.75f , 0.00f , 10 , 0.0f ) ,	//85 < FireExtinguisher.
				new MatchSEParam( "BSOS0_086" , 0.00f , 0.00f , 00 , 0.0f ) ,	//86 < Ball.
				new MatchSEParam( "BSOS0_087" , 0.00f , 0.00f , 00 , 0.0f ) ,	//87 < Alcohol
				new MatchSEParam( "BSOS0_088" , 0.00f , 0.00f , 00 , 0.0f ) ,	//88 < Banana.
				new MatchSEParam( "BSOS0_089" , 0.00f , 0.00f , 00 , 0.0f ) ,	//89 < BigFootOnMat.
				new MatchSEParam( "BSOS0_090" , 0.00f , 0.00f , 00 , 0.0f ) ,	//90 < BigFootBreak.
				new MatchSEParam( "BSOS0_091" , 0.00f , 0.00f , 00 , 0.0f ) ,	//91 < BigFootHeightOut.
				new MatchSEParam( "BSOS0_092" , 0.00f , 0.00f , 00 , 0.0f ) ,	//92 < BrokenChair.
				new MatchSEParam( "BSOS0_093" , 0.00f , 0.00f , 00 , 0.0f ) ,	//93 < BrokenChairOk.
				new MatchSEParam( "BSOS0_094" , 0.00f , 0.00f , 00 , 0.0f ) ,	//94 < InvBomb.
				new MatchSEParam( "BSOS0_095" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 95
				new MatchSEParam( "BSOS0_096" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 96
				new MatchSEParam( "BSOS0_097" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 97
				new MatchSEParam( "BSOS0_098" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 98
				new MatchSEParam( "BSOS0_099" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 99
				new MatchSEParam( "BSOS0_100" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 100
				new MatchSEParam( "BSOS0_101" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 101
				new MatchSEParam( "BSOS0_102" , 0.00f , 0.00f , 00 , 0.0f ) ,	// 102

				new MatchSEParam( "ENOS0_000" , 0.00f , 0.00f , 00 , 0.0f ) ,	//103 EVENT ELEVATOR.
				new MatchSEParam( "ENOS0_001" , 0.00f , 0.00f , 00 , 0.0f ) ,	//104 EVENT CAGE.
				new MatchSEParam( "ENOS0_002" , 0.00f , 0.00f , 00 , 0.0f ) ,	//105 EVENT CAR.
				new MatchSEParam( "ENOS0_003" , 0.00f , 0.00f , 00 , 0.0f ) ,	//106 EVENT WIND.
				new MatchSEParam( "ENOS0_004" , 0.00f , 0.00f , 00 , 0.0f ) ,	//107 EVENT GLASS_FALL.
				new MatchSEParam( "ENOS0_005" , 0.00f , 0.00f , 00 , 0.0f ) ,	//108 EVENT WATER_TANK_SPLASH.
		} ;

		// ChrID毎のレフェリー音声データ数の配列
		public static int[]	RefereeVoiceDataNum =
		{		22,22,22,22,22,   24,24,24,24,  22,22,22,  24,24,24,24,24,24,24,24,
		} ;

		/// <summary>
		/// Twenty stems, one per referee id, paired by index with RefereeVoiceDataNum, which also
		/// has twenty entries (22 for ids 0 to 4 and 9 to 11, 24 for the rest); both arrays must
		/// grow or shrink together. Each stem ends in '_' and names no single clip on its own.
		/// </summary>
		public static string[] RefereeVoiceFilePrefix =
		{		"Sound/Voice/referee/REAM0/REAM0_" ,
				"Sound/Voice/referee/REAM1/REAM1_" ,
				"Sound/Voice/referee/REAM2/REAM2_" ,
				"Sound/Voice/referee/REAF0/REAF0_" ,
				"Sound/Voice/referee/REAF1/REAF1_" ,
				"Sound/Voice/referee/REJM0/REJM0_" ,
				"Sound/Voice/referee/REJM1/REJM1_" ,
				"Sound/Voice/referee/REJF0/REJF0_" ,
				"Sound/Voice/referee/REJF1/REJF1_" ,
				"Sound/Voice/referee/REAM3/REAM3_" ,
				"Sound/Voice/referee/REAM4/REAM4_" ,
				"Sound/Voice/referee/REAM5/REAM5_" ,
				"Sound/Voice/referee/REJM2/REJM2_" ,
				"Sound/Voice/referee/REJM3/REJM3_" ,
				"Sound/Voice/referee/REJM4/REJM4_" ,
				"Sound/Voice/referee/REJM5/REJM5_" ,
				"Sound/Voice/referee/REJM6/REJM6_" ,
				"Sound/Voice/referee/REJF2/REJF2_" ,
				"Sound/Voice/referee/REJF3/REJF3_" ,
				"Sound/Voice/referee/REJF4/REJF4_" ,
			} ;

		/// <summary>
		/// Nine counts, 43 for indices 0 to 4 and 48 for 5 to 8, each read together with
		/// AnnouncerVoiceFilePrefix at the same index.
		/// </summary>
		public static int[]	AnnouncerVoiceDataNum =
		{
			43, 43, 43, 43, 43,
			48, 48, 48, 48,
		} ;

		/// <summary>
		/// Nine stems matching the nine counts above in order; like the referee stems, each ends in
		/// '_' rather than a clip name.
		/// </summary>
		public static string[] AnnouncerVoiceFilePrefix =
		{
			"Sound/Voice/announcer/ANAM0/ANAM0_" ,
			"Sound/Voice/announcer/ANAM1/ANAM1_" ,
			"Sound/Voice/announcer/ANAM2/ANAM2_" ,
			"Sound/Voice/announcer/ANAF0/ANAF0_" ,
			"Sound/Voice/announcer/ANAF1/ANAF1_" ,
			"Sound/Voice/announcer/ANJM0/ANJM0_" ,
			"Sound/Voice/announcer/ANJM1/ANJM1_" ,
			"Sound/Voice/announcer/ANJF0/ANJF0_" ,
			"Sound/Voice/announcer/ANJF1/ANJF1_" ,
		} ;

		/// <summary>
		/// Five one-shot cheer stems, laid out in the same order as the five loop stems below, so
		/// the same index refers to the same slot in both.
		/// </summary>
		public static string[] CheerVoiceFilePrefix_OneShot =
		{
			"Sound/CHEER/ONESHOT/CHOS0_" ,
			"Sound/CHEER/ONESHOT/CHOS1_" ,
			"Sound/CHEER/ONESHOT/CHOS2_" ,
			"Sound/CHEER/ONESHOT/CHOS3_" ,
			"Sound/CHEER/ONESHOT/CHOS4_" ,
		} ;

		/// <summary>
		/// Loop counterpart of the one-shot list, with the same length and order; entries end in
		/// '_' like every stem here.
		/// </summary>
		public static string[] CheerVoiceFilePrefix_Loop =
		{
			"Sound/CHEER/LOOP/CHLP0_" ,
			"Sound/CHEER/LOOP/CHLP1_" ,
			"Sound/CHEER/LOOP/CHLP2_" ,
			"Sound/CHEER/LOOP/CHLP3_" ,
			"Sound/CHEER/LOOP/CHLP4_" ,
		} ;
} ;
