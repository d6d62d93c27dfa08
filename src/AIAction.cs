/// <summary>
/// AIAction一般
/// </summary>
public enum AIActEnum
{
	//いろいろスペースあるから末尾に足したくなったら足して
	DoNothing = 0,
	/// <summary>
	/// AscendCornerPost and the other one-frame entries below mark only the first frame of that
	/// action.
	/// </summary>
	GoGrapple,
	GoFrontGrapple,
	GoBackGrapple,
	GoCornerGrapple,
	AscendCornerPost,			// コーナーポストに登る最初の１フレーム
	AscendCornerPost_FromApron,	// コーナーポストに登り始める最初の１フレーム（エプロン上でキック力ＵＰ使用時）
	CornerDive_Stand,
	CornerDive_Down,
	RunUpAndDive_Stand,
	RunUpAndDive_Down,
	FlyFromApronToRing,
	FlyFromApronToOutOfRing,
	RunAndFlyToOutOfRing,
	RunAttackAfterHammerThrow,
	RunAtkToStunnedOpponent,			// スタンしてる相手に走り込んでいく最初の１フレーム
	PriAct_RunAtk,						// キックバック成功後に走っていく最初の１フレーム
	RunDownAtk,
	CornerAtk,
	DownAtk,
	DragDownOpponent,	// 倒れてる相手を引きずって移動
	AdjustDistance,
	GoAround,
	StandAtk,
	WaitAtCenterOfRing,
	C_BREATH,
	CounterAtk,
	GoToOutOfRing,
	FoxSleep,
	C_CUTCUT,		//	ショートカット
	C_WAIT2,
	C_GETKYO1,		//	ヒキズリアニメまで
	C_GETKYO2,		//	俺を呼びな
	C_DIGCENT,
	PrepareWewpon,	//	武器セット
	DisturbReferee,	//	レフリー妨害
	/// <summary>
	/// Num is the number of actions, so new actions go just before it.
	/// </summary>
	Num
}
/// <summary>
/// Values run in the same order as the AIOpt_Down entries and then the dive, performance, run,
/// grapple and back options.
/// </summary>
public enum AIPriorityActEnum
{
	Raise = 0,
	Reverse,
	Atk_Head_M,
	Atk_Foot_M,	
	Atk_Head_H,
	Atk_Foot_H,
	Fall_Head,
	Fall_Foot,
	RunUpDive_Stand,
	RunUpDive_Down,
	CornerDive_L,
	CornerDive_M,
	CornerDive_H,
	CornerDive_Sp,
	Performance_1,
	Performance_2, 
	Performance_3, 
	Performance_4, 
	Run_X, 
	Run_A, 
	Run_B, 
	RunDown_B, 
	Grapple_X, 
	Grapple_X_U, 
	Grapple_X_LR, 
	Grapple_X_D, 
	Grapple_A, 
	Grapple_A_U, 
	Grapple_A_LR, 
	Grapple_A_D, 
	Grapple_B, 
	Grapple_B_U, 
	Grapple_B_LR, 
	Grapple_B_D, 
	Grapple_XA, 
	Back_X, 
	Back_A, 
	Back_B, 
	Back_B_UD, 
	Back_B_LR, 
	Back_XA, 
	Num,
	/// <summary>
	/// Invalid is -1 and below every real action, so it can be tested before indexing.
	/// </summary>
	Invalid = -1
};

/// <summary>
/// AIActionオプション Grapple
/// </summary>
public enum AIOpt_Grapple
{
	/// <summary>
	/// Four per strength: plain, up, left or right, down.
	/// </summary>
	Atk_L = 0,	Atk_L_U,	Atk_L_LR,	Atk_L_D,
	Atk_M,		Atk_M_U,	Atk_M_LR,	Atk_M_D,
	Atk_H,		Atk_H_U,	Atk_H_LR,	Atk_H_D,
	Atk_SP,
	HammerThrough,
	Headlock,
	Num
}

/// <summary>
/// AIActionオプション 背面
/// </summary>
public enum AIOpt_BackMount
{
	Atk_L = 0,
	Atk_M,
	Atk_H,
	Num
}
/// <summary>
/// AIActionオプション 背面返し
/// </summary>
public enum AIOpt_BackReversal
{
	Reversal_L = 0,
	Reversal_M,
	Num
}

/// <summary>
/// AIActionオプション バックドロップ
/// </summary>
public enum AIOpt_BackGrapple
{
	Atk_L = 0,	
	Atk_M,		
	Atk_H,		
	Atk_H_UD,
	Atk_H_LR,	
	Atk_Sp,
	HammerThrough,
	Num
}

/// <summary>
/// AIActionオプション ガードポジション
/// </summary>
public enum AIOpt_GuardPosision
{
	Atk_L = 0,
	Atk_M,
	Atk_H,
	Num
}


/// <summary>
/// AIActionオプション フェイスロック
/// </summary>
public enum AIOpt_FaceLock
{
	Atk_L = 0,
	Atk_M,
	Atk_H,	
	Num
}



/// <summary>
/// AIActionオプション 遠距離
/// </summary>
public enum AIOpt_Far
{
	Grapple = 0,
	AdjustDistance,
	GoAround,
	Atk_L,
	Atk_M,
	Atk_H_Dir,
	Atk_H,
	Atk_Sp,
	Num
}

/// <summary>
/// AIActionオプション 相手が場外状態
/// </summary>
public enum AIOpt_OpponentOutOfRing
{
	Nothing = 0,
	GoToOutOfRing,
	FlyFromApronToOutOfRing,
	RunToOutOfRing,
	FlyAtk_L,
	FlyAtk_M,
	FlyAtk_H,
	FlyAtk_Sp,
	Num
}

/// <summary>
/// AIActionオプション ダウン
/// </summary>
public enum AIOpt_Down
{
	Raise = 0,
	Reverse,
	Atk_Head_M,
	Atk_Foot_M,	
	Atk_Head_H,
	Atk_Foot_H,
	Fall_Head,
	Fall_Foot, 
	Num
}

/// <summary>
/// AIActionオプション パフォーマンス
/// </summary>
public enum AIOpt_Performance
{
	/// <summary>
	/// Nothing is 0 here, so Performance_1 is 1, one above AIPriorityActEnum's count of that block.
	/// </summary>
	Nothing,
	Performance_1,
	Performance_2, 
	Performance_3, 
	Performance_4, 
	Num
}

/// <summary>
/// AIActionオプション スタン
/// </summary>
public enum AIOpt_Stun
{
	Grapple = 0,
	BackGrapple,
	Atk_H_Dir,
	Atk_H,	
	Atk_Sp,
	Num	
}

/// <summary>
/// AIActionオプション スタンセンター
/// </summary>
public enum AIOpt_StunCenter
{
	Nothing = 0,
	RunAtk_L,
	RunAtk_M,	
	RunAtk_H,
	Num
}

/// <summary>
/// AIActionオプション スタンニアコーナー
/// </summary>
public enum AIOpt_StunNearCorner
{
	Nothing = 0,
	FlyAtk_L,
	FlyAtk_M,
	FlyAtk_H,
	FlyAtk_Sp,	
	RunUpAndFly,
	FlyFromApronToRing,
	Num	
}

/// <summary>
/// AIActionオプション ダウンセンター
/// </summary>
public enum AIOpt_DownCenter
{
	Nothing = 0,
	RunDownAtk,
	CornerToCornerMove, 
	Num
}


/// <summary>
/// AIActionオプション ダウンニアコーナー
/// </summary>
public enum AIOpt_DownNearCorner
{
	Nothing = 0,
	FlyAtk_L,
	FlyAtk_M,
	FlyAtk_H,
	FlyAtk_Sp,	
	RunUpAndDive,
	Num	
}

/// <summary>
/// AIActionオプション ハンマースルー
/// </summary>
public enum AIOpt_HammerThrough
{
	RunAtk_L = 0,
	RunAtk_M,
	RunAtk_H,
	Counter_L,
	Counter_M,	
	Counter_H,
	Faint,
	Num	
}

/// <summary>
/// AIActionオプション コーナーでもたれだったら使用
/// </summary>
public enum AIOpt_LeanOnCorner
{
	CornerToCornerAtk = 0,
	Grapple_U,
	Grapple_LR,	
	Grapple_D,
	Num	
}
