/*
 * Holds one wrestler's match state as a Unity component and sets it up in three stages. Awake
 * creates the finish-move records, the shadow object and the optional attack-collision sprite, and
 * fills the gauges. Init builds the renderer, animator, skill table and controllers, then picks
 * the active controller from the pad port and the online flag. InitAllWorks resets the working
 * fields, and its round_init argument keeps a few values between rounds. InitAllWorks calls
 * animator and plCont_AI, which only Init creates, so Init must have run first. The remaining
 * methods handle state changes, visibility, skill and voice lookup, finish-move recording,
 * ownership checks, out-count eligibility, and clamping PlPos to the current Zone's terrain, with
 * the push-back reported in MovXp and MovYp.
 */
using UnityEngine;

/// <summary>
/// プレイヤー
/// </summary>
public partial class Player : MonoBehaviour {

	#region 定数
	public const int FoxSleepTime = 192;                ///< スリーパーで抵抗できる時間
	public const int FalseTimingPenaltyFrm = 32;        ///< グラップル失敗ペナルティ時間

	public const int DHEL = 64;
	public const float FALL_X = 1.0833333f;
	public const float FALL_Y = 0.49999997f;
	/// <summary>
	/// Same value as the 3 that Init writes into downMoveTimes.
	/// </summary>
	public const int DownMoveMax = 3;

	private const int FormIdx_DownOnBack = 100;
	private const int FormIdx_DownOnFace = 101;

	private const int ASTOPTIME = 4;  ///< アフターストップ時間
	private const int DSTOPTIME = 8;   ///< ダウンストップ時間

	private const float SP_HEAL_L = 0.75f;  ///< 苦痛回復へ変えるのがちょっと気がひける。以前は「Lvl」だった
	private const float SP_HEAL_M = 1f;
	private const float SP_HEAL_H = 1.25f;
	/// <summary>
	/// The gauge starts at 300 in InitAllWorks and its maximum is 500, so the 200 between them is
	/// five H steps, ten M steps or twenty L steps.
	/// </summary>
	private const float IncAmount_ExchangeOfStrikingGauge_L = 10f; ///< 打ち合いゲージ上昇量（小）
	private const float IncAmount_ExchangeOfStrikingGauge_M = 20f;
	private const float IncAmount_ExchangeOfStrikingGauge_H = 40f;
	public const float ExchangeOfStrikingGaugeMax = 500f;	///< 打ち合いゲージ最大値
	private const int ExchangeOfStriking_Times = 4;       ///< 打ち合い勝敗世代値表示用演出時間

	private const float FlyHomingAng_RunToOutOfRing = 35f; ///< ダッシュから場外へ飛ぶ時何度範囲まで許容するか
	private const float FlyHomingAng_FromApronToOutOfRing = 60f;  ///< アプロンから場外へ飛ぶ時何度範囲まで許容するか

	/// <summary>
	/// These SP amounts use the same scale that SP is filled to (0xFFFF = 65535). Most are
	/// multiples of 256, for example 1536 = 1.5 × 1024 and 6144 = 6 × 1024.
	/// </summary>
	public const float SPHeal_FallStruggle = 20.0f;   // ロープ落下時もがいた
	public const float SPHeal_CriticalMove = 1024f;  ///< クリティカルムーブ
	public const float SPHeal_SpecialMove = 256f;    ///< スペシャルムーブ
	public const float SPHeal_PERFORM = 1024f;       ///< パフォーマンス
	public const float SPHeal_EscapedSubmission = 1536f; ///< 捕獲技抜け
	public const float SPHeal_HOLD = 1024f;          ///< 目突き、ロープブレイク
	public const float SPHeal_CNT_Y = 512f;          ///< Y：カウンター

	private const float SP_F_USE = 6144f;     ///< フラワー・オブ・ザ・カミカゼ

	public const float SP_PATIENT = 2048f;    ///< 忍耐

	private const float SP_TANUKI = 4f;   ///< タヌキ寝入り
	private const float SP_RINGOUT = 3f;  ///< リングアウト

	private const float SP_GUARD = 768f; ///< ガード

	private const float SP_C_RUN = 1024f;   ///< CPU側の「走る」赤毛軽減

	/// <summary>
	/// On the same scale as HP, which starts at 0xFFFF (65535). 53248 is 13 × 4096, about 81% of
	/// full.
	/// </summary>
	private const float ContestOfStrength_HappenHP = 53248f;  ///< 力較べが発生するHP
	private const int ContestOfStrength_Times = 6;       ///< 力較べ世代値表示用演出時間

	private const float RopeEscape_MaxMoveSpeed = 0.007f;   ///< ロープエスケープ時に打ち消す事ができる押し出し力の大きさ
	private const float RopeEscape_Acceleration = 0.0005f;  ///< 同加速度
	/// <summary>
	/// Written as 0 minus 0.0001, so the value is -0.0001. For scale, adding 0.0005 per step from
	/// zero would reach the 0.007 cap in 14 steps.
	/// </summary>
	private const float RopeEscape_Deceleration = (0f - 0.0001f); ///< 同減速度

	public const float DIAG_RANGE1 = 0.41666663f;
	/// <summary>
	/// The negative of DIAG_RANGE1, and the same magnitude as GrappleDist.
	/// </summary>
	public const float DIAG_RANGE2 = -0.41666663f;

	public const float WeaponPickableRange = 1f;   ///< 武器を拾える範囲

	public const float GrappleDist = 0.41666663f;	///< グラップル成立最大距離

	public const float FASTENDIST = 0.6666666f;	///< 串刺し成立最大距離

	public const float GrappleDist_InRingAndApron = 0.56249994f;	// リング上とアプロンでグラップル成立最大距離を制限する場合、こっちを使う

	private const int PYR_TIME = 32;	///< ピンチで使用する-汗->怒りの表情までの時間

	private const float ConsumeBreath_Running = 32f;//消費：空に浮く・荷物を持ってダッシュ

	private const float CP_RUNUP_PS			= 0.12499999f	;

	private const float CP_SUMMER_PS			= 0.62499994f	;

	public  const float RopeBreakDist			= 0.666667f	;	///< ロープを突き破って場外へ落下する位置判定

	private const float TOUCH_HZ			= 1.8333333f	;

	private const int POST_BNS1		= 64	;

	/// <summary>
	/// Twice POST_BNS1 (2 × 64).
	/// </summary>
	private const int POST_BNS2		= 128	;	///< (4*32)

	#region 追い討ち

	public const float RunningDownAtk_Range = 0.37499997f;   ///< 追い討ち距離
	public const float RunningDownAtk_Ofs = 0.81249994f;    ///< 追い討ちオフセット

	public const float CornerToCenterMove_HomingRange = 1.6666665f;   ///< コーナーからセンターへ飛ぶ時の相手ホーミング角度
	
	// ロープでダブり邪魔された時の当たり判定
	private const float HitPlayerRande_RopeRebound = 0.63f;
	#endregion
	//-----------------------------------------------------------
	/**走る速さ*/
	public const float MUL_RUN = 2.125f;

	#region ダメージ
	private const float WRS_HITSIZE = 0.37499997f;   ///< 技判定値サイズ
	private const float REF_HITSIZE = 0.041666664f; ///< リファー判定値サイズ

	private const float Damage_Clashed = 1.5f * 1024f;
	private const float Damage_Landmine = 9f * 1024f;
	#endregion

	#region バイブ情報
	private const float BPBS1 = 50f; ///< 押されかかる
	private const float BPBS2 = 25f; ///< 攻撃ヒット、攻撃受け止め

	public  const float BPBS3	= 2.34f;	///< パイルドライバー時のバイブ震え具合
	#endregion

	public const int KO_RET_PT = 320;               ///< (10 0 20 00H)KO後回復するポイント

	/// <summary>
	/// Evaluates to 1.125. As a factor, a 1024 hit becomes 1152.
	/// </summary>
	public const float OUTDMGRATE = (1f + (1/8f));     ///< (10H / 8F Modify)場外カウント中のダメージ倍率

	public const int SecondFreeTime = 1000;            ///< セコンドアウトからファイトが始まるまでの時間

	public const int OkiteYaburiMax = 1;			// 同じ技での掟破りの最大～敵の攻撃がヒットするかガード状態に遷移された時点で攻撃中だった技を再度使用できる回数

	/// <summary>
	/// Sets the length of JmpVerticalVel, so valid table indices run from 0 to 511.
	/// </summary>
	public const int FlyVelTblSize = 512;			// ジャンプ垂直速度テーブルのサイズ

	/// <summary>
	/// Button flags joined with OR, so one AND against padOn or padPush tests several buttons at
	/// once. This mask covers A, B, C and Z.
	/// </summary>
	private const PadBtnEnum jABCZbt = PadBtnEnum.A | PadBtnEnum.B | PadBtnEnum.C | PadBtnEnum.Z;
	/// <summary>
	/// Adds X and Y to the four buttons in jABCZbt, giving all six.
	/// </summary>
	private const PadBtnEnum Buttons_All = PadBtnEnum.A | PadBtnEnum.B | PadBtnEnum.C | PadBtnEnum.X | PadBtnEnum.Y | PadBtnEnum.Z;	///< 全ボタン
	#endregion

	//***************************************************************
	//フィールド
	//***************************************************************
	public GameObject Prefab_Shadow;
	/// <summary>
	/// Instantiated in Awake only when the match setting isShowAtkCol is on. Otherwise AtkColSpr
	/// stays null.
	/// </summary>
	public GameObject Prefab_AtkColSpr;
	/// <summary>
	/// Overwritten in Awake by the child found under the name "UserName", which starts out hidden.
	/// </summary>
	public GameObject userNameObj;
	string userName;

	/// <summary>
	/// /プレイヤインデックス
	/// </summary>
	public int PlIdx;									///< プレイヤインデックス
	/// <summary>
	/// Created by Init. When init_for_cache is true, the existing renderer is reused and only its
	/// bleeding and poison values are reset.
	/// </summary>
	public FormRenderer FormRen;							///< 人体ライン作成＆Rendererクラス
	/// <summary>
	/// Created in Init together with FormRen. InitAllWorks calls its InitAllWorks, so it must exist
	/// first.
	/// </summary>
	public FormAnimator animator;

	/// <summary>
	/// /位置情報
	/// </summary>
	public Vector3 PlPos;		///< 位置情報

	/// <summary>
	/// /影表示用のZ座標
	/// </summary>
	private float shadowZ;	///影表示用のZ座標
	/// <summary>
	/// /移動速度／Ｘ速度
	/// </summary>
	public float MovXp;									///< 移動速度／Ｘ速度
	/// <summary>
	/// /移動速度／Ｙ速度
	/// </summary>
	public float MovYp;									///< 移動速度／Ｙ速度
	/// <summary>
	/// /自力ジャンプ時の横方向速度
	/// </summary>
	public Vector2 jmpVel_H;                            ///< 自力ジャンプ時の横方向速度

	/// <summary>
	/// /リングの方向 ( 1:右, -1:左 )
	/// </summary>
	public PlDirEnum PlDir;							///< リングの方向 ( 1:右, -1:左 )

	/// <summary>
	/// /ターゲットのインデックス番号
	/// </summary>
	public int TargetPlIdx;                             ///< ターゲットのインデックス番号
	public int SortOrderY;		// 自動ソートされる場合の、Y座標に起因する表示順番号
	
	/// <summary>
	/// パラメータ情報
	/// </summary>
	public WrestlerParam WresParam;      ///< パラメータ情報

	/// <summary>
	/// /コスチュームデータ
	/// </summary>
	public CostumeData costumeData;						///< コスチュームデータ

	/// <summary>
	/// /表示位置座標
	/// </summary>
	public int DispXp;									///< 表示位置座標

	/// <summary>
	/// /キャラの足元を中心にした表示位置補正値
	/// </summary>
	public Vector3 PlPosOfs;		///< キャラの足元を中心にした表示位置補正値

	/// <summary>
	/// /キャラクタの現在の状態(MoveCpu()では未使用)
	/// </summary>
	public PlStateEnum State;								///< キャラクタの現在の状態(MoveCpu()では未使用)

	/// <summary>
	/// /前の制御状態
	/// </summary>
	public PlStateEnum PrevState;						///< 前の制御状態

	/// <summary>
	/// /次の制御状態
	/// </summary>
	public PlStateEnum NextState;							///< 次の制御状態

	/// <summary>
	/// /ステータスフラグ２ (#defineエンベーションマクロでアクセスすること)
	/// </summary>
	public Status2Flags Status2;						///< ステータスフラグ２ (#defineエンベーションマクロでアクセスすること)

	/// <summary>
	/// /ステータスフラグ３ (#defineエンベーションマクロでアクセスすること)
	/// </summary>
	public uint Status3;								///< ステータスフラグ３ (#defineエンベーションマクロでアクセスすること)

	// ケージに当たってるかどうかのフラグ
	public CageHitFlags cageHitFlags;

	/// <summary>
	/// InitAllWorks clears this to 0, and Init ORs in the bits from MatchData.ConvSpSkillFlagTbl
	/// for the wrestler's special skill. The bits therefore survive only if InitAllWorks ran before
	/// Init.
	/// </summary>
	public SpSkillFlags spSkillFlags;	// 特殊技記憶フラグ(#defineエンベーションマクロでアクセスすること)

	public int FoxSleepCnt;							// 狐落とし：相手（次）キャラのスリーパー抵抗可能残り時間

	public float HP;										///< HPカウンタ
	public float SP;										///< SPカウンタ
	public float BP;										///< BPカウンタ
	public float HP_Neck;								///< HP：首
	public float HP_Arm;								///< HP：腕
	public float HP_Waist;								///< HP：腰
	public float HP_Leg;								///< HP：足

	/// <summary>
	/// InitAllWorks starts this at 300. ExchangeOfStrikingGaugeMax (500) is its upper bound.
	/// </summary>
	public float ExchangeOfStrikingGauge;     // 打ち合いゲージ

	public int UkeRecoveryPoint;					// 受け身ボーナスによる回復値
	public int UkeInput;							// 受け身ボーナスの入力値
	public int UkeBonusTime;						// 受け身ボーナスの表示時間

	public FormSizeEnum formSize;    // フォームサイズ
	public StanceEnum Stance;    // 構え

	public WrestlerAlignmentEnum Alignment;          ///< レスラーの善玉悪玉属性

	public float WrsDP;								///< ダウンポイント
	public int DownTime;							///< ダウン状態保持時間
	public int DownTimeBK;							///< ダウン時間（更新停止用）
	public int StunTime;							///< 立ち止め状態継続時間

	public float LastDamage;							///<最終ダメージ

	public uint KO_Return;							///<倒された時のHP回復
	public int KoCntProc;						///<KOカウント進行状態
	private int KoCntWait;							///<KOカウント待ち時間
	private int KoCntTime;							///<KOカウント鳴っている時間
	public float KoLastDamage;							///< KOカウント中の最終ダメージ
	public uint TKO_Count;							///<倒された回数

	public uint FHLTime;               ///< 足殺し時間

	public float ropeEscape_MoveSpeed;                // ロープエスケープ専用の移動速度
	public bool ropeEscape_Moved;                     // ロープエスケープ専用の移動可能フラグ
	public int ropeEscape_VibTimer;                      // ロープエスケープ専用のバイブレーションタイマー
	/// <summary>
	/// /相方キャラの立ち位置
	/// </summary>
	public TagStandbyPosEnum TagStandbyPos;			///< 相方キャラの立ち位置

	/// <summary>
	/// /セカンドキャラの立ち位置
	/// </summary>
	public SecondStandbyPosEnum SecondPos;			///< セカンドキャラの立ち位置

	private PlStateEnum ChainNextOpponentState;     // 連携攻撃（スイングDDT／チャールストンフェイド攻撃技）で相手に返す、次の制御状態を保持しておく変数
	private BasicSkillEnum ChainNextBasicAnm;       // 連携攻撃のパターン別アニメ番号

	/// <summary>
	/// Written by the PreserveAttackMove_* methods. Those methods stop recording once MatchMain
	/// reports the match has ended.
	/// </summary>
	public FinishMoveInfo finishMove_Atk;		// トドメ技に使用されてる変数
	/// <summary>
	/// Awake creates both entries. Init and InitAllWorks call Clear on both, so the array needs its
	/// two elements before either call.
	/// </summary>
	public FinishMoveInfo[] finishMove_Def;
	/// <summary>
	/// Init sets this to the wrestler in the opposing team's first slot: matchWrestlerInfo[4] for
	/// PlIdx 0-3, matchWrestlerInfo[0] otherwise.
	/// </summary>
	public WrestlerID finishWewstlerID;					// 対戦相手のレスラーID
	public int finishPlIdx;

	public bool isSallying;                         ///< 助走中ならTrue
	public bool isReadyToSally; // 助走の準備ができたらTrue

	public int sallyTime;             ///< 助走を始めたフレーム番号を記憶しておく変数

	public int SecondCount;							///<２回目の技を使用するためのカウンタ
	public int CriticalMoveHitCnt;						///< 何発当たったか記憶しておくヒット数カウンタ

	public float DistanceToTarget;						///< ターゲットのキャラクタとの距離
	public float Distance2;
	private float Distance3;
	public int moveSpeed;								///< キャラ移動速度

	public ZoneEnum Zone;
	public CornerPostEnum PostPos;					///< コーナーポスト位置
	/// <summary>
	/// Set straight from Init's group argument. This is separate from the PlIdx-based team ranges
	/// below.
	/// </summary>
	public int Group;									///< キャラクタ敵味方識別フラグ(0:リングの左側 1:リングの右側)
	private int JmpCnt; // 残りジャンプ可能回数

	public int nearestFriendInSameZone;					///< 一番近い味方が存在するエリア
	public int FriendAllZone;							///< 味方プレイヤー数

	// フィールドにいる敵のうち、自身から一番多く距離がある敵にたいし、ジャイアントスイングなどを使用するとき使う
	// リング上か場外か問わず、自身から一番多く距離がある敵にたいし、回転ジャーマンやコークスクリューちらし、リバースイングDDTを使用するとき使う
	private int PlIdx_NearestEnemyInRing;
	private int PlIdx_NearestEnemyInOutRing;	

	public int EnemyNoRight;							///< 敵プレイヤー番号状態(0:全員の敵1-3:共闘1-3Pなし)
	private int plIdx_NearestInApron;					///< アプロンにいる自分から一番近いプレイヤー番号
	private float dist_NearestInApron;					///< アプロンにいる自分から一番近いプレイヤーとの距離

	public ForceCtrlEnum forceControl;					///<強制制御状態		
	private ForceCtrlEnum requestedForceControl;          ///<強制制御状態(temp)
	public int NtCornerSize;							///<首四方固め・コーナー押し付け
	private int reboundLimitCnt;							///<リバウンド限度回数用カウンタ
	public int reboundTimes;						///<リバウンド回数
	public int penaltyTime;							///<アイコン表示時間(ペナルティ用)

	public GrappleTypeEnum grappleType;					///<掴み技：判定通常時、失敗時、成功時(他)

	public SkillSlotEnum avalancheSkillSlot;			///< アバランシュホールド失敗時の技スロット

	private int CompetitionWorkIdx;						///< 力比べ情報構造体テーブルインデックス

	private uint SuperPain;							///<クリストファー：フリーズ時のHP攻撃回数

	public WrestlerAnmData.TerrainColTypeEnum TerrainColType;					///< 地形判定タイプ
	public int downMoveTimes;          // スタンダードでもダメージを受ける地形で、復帰可能回数 (3:膝着き 4:立ち)
	public int RopeReboundFrm;                         // ロープリバウンド時間

	//埠頭対戦相手が自分より前にいるかどうかを判定するためのプレイヤーインデックス
	public int MyGroupPlIdx_Start;
	/// <summary>
	/// Team index ranges are half-open: Start is included and End is not. Init sets them to 0-4 and
	/// 4-8 depending on whether PlIdx is below 4. GetAllyHasRight scans the own-team range.
	/// </summary>
	public int MyGroupPlIdx_End;
	public int EnemyGroupPlIdx_Start;
	public int EnemyGroupPlIdx_End;

	/// <summary>
	/// Seven counters. InitAllWorks clears them with a loop that also runs to 7.
	/// </summary>
	public int[] EnemyOutZone = new int[7]; // 場外にいる敵プレイヤーの台数(NL、NR含む)

	/// <summary>
	/// -1 means no weapon is held. Both Init and InitAllWorks write -1.
	/// </summary>
	public int weaponIdx;						///< 所持している武器アイテムのインデックス

	StandWalkAnmEnum StandWalkAnm;
	BasicSkillEnum CageStandWalkAnm;

	#region ボタン入力

	public PadBtnEnum padOn;							///< """""	ボタン状態
	public PadBtnEnum padPush;							///< """""	ボタン押した
	uint anaStickDir;										///< アナログスティック方向
	#endregion

	#region 受け身情報
	/// <summary>
	/// Init allocates 91 entries, indexed by the SkillSlotEnum value. GetSkillData_Equip refuses
	/// slots at or above the same bound of 91.
	/// </summary>
	public SkillInfo[] skillInfo; ///< 技情報
	#endregion

	#region 自動移動テンポラリー
	int AutoRunStep;						///< 自動移動：ステップ
	Vector2 AutoRunDest;					///< 自動移動：移動方向
	SkillSlotEnum AutoRunWaza;				///< 自動移動：使用する技ID
	#endregion

	#region 暴走情報一時作業用変数
	public int DigCentStep; // 暴走ステップ
	Vector2 DigCentDir;     // 暴走方向
	public int DigCentCnt; // 暴走カウント
	int DigCombCnt; // 暴走コンボカウント(最大暴走回数４回まで制限)

	#endregion

	#region 移動技処理一時作業変数
	public int ActSeq;					///< 技シーケンス
	#endregion

	#region 空中指固め一時作業用変数
	//指固め
	BasicSkillEnum SSE_Anm;					///< ベーシックアニメ番号
	public SkillSlotEnum SSE_Waza;					///< スキルスロット番号(0xFFならエラー)
	public int SSE_Wait;					///< ウエイト時間
	#endregion

	#region マッチ開始時の演出の一時作業用変数
	public bool ChangeRefereeGiveUpAnm;        ///< 警告を与えずに反則負けの演出にする場合True
	#endregion
	#region ネットダウン遷移時の一時作業用変数
	int NetDownStep;						///< ステップ
	int NetDownType;						///< 種類
	float NetDownSpeed;                        ///< ダウンの方向に与える速度	
	float NetDownGravi;						///< 重力	
	#endregion

	#region リングロープ反動技処理の一時作業用変数

	int OTR_Step;							///<ステップカウンタ
	AreaEnum OTR_AtkPlArea;					///<技を使用したプレイヤーの項目位置、縦横
	public bool OTR_Lose;					///<技を使用した側の負け設定
	int OTR_Type;							///<技シーケンス事の処理仕方の効率化のためのタイプ分け変数
	#endregion

	#region 妨害時の一時作業用変数
	public int disturbingStep;				///<邪魔された状態
	#endregion

	#region 掟破りの一時作業用変数

	/// <summary>
	/// /AIの行動：掟破りによる技の攻撃値アップフラグ
	/// </summary>
	public bool isOkiteYaburi;							///< AIの行動：掟破りによる技の攻撃値アップフラグ
	/// <summary>
	/// /AIの行動：掟破りによる攻撃実施回数
	/// </summary>
	public int okiteYaburiCnt;						///< AIの行動：掟破りによる攻撃実施回数

	#endregion

	#region 串刺し／カウンターの一時作業用変数

	/// <summary>
	/// Cleared together with grappleInputFrm whenever ChangeState enters PlStateEnum.Grapple, and
	/// also in InitAllWorks.
	/// </summary>
	public GrappleInput grappleInput = new GrappleInput();					///< 串刺しグラップル時の受付タイミング調整用

	/// <summary>
	/// /串刺しグラップル時の受付タイミング調整用
	/// </summary>
	public int grappleInputFrm;

	#endregion


	public GameObject Shadow;							///< 影

	public GameObject AtkColSpr;						///< 格闘判定

	ExchangeOfStrikingKindEnum ExchangeOfStrikingKind;	// 打ち合い制御状態

	#region 各制御
	/// <summary>
	/// Points at one of the controllers below, chosen by SetPlayerController. It can be null if Pad
	/// or NetCom is chosen before that controller exists.
	/// </summary>
	public PlayerController plController;
	public PlayerController_NoControl plCont_NoControl;             // 操作不能な場合専用の制御
	public PlayerController_External plCont_External;               // 外部システム制御
	public PlayerController_GamePad plCont_Pad;                     // ゲームパッド制御
	public PlayerController_AI plCont_AI;                           // ＡＩ制御
	public PlayerController_Tutorial plCont_Tutorial;               // チュートリアル制御
	public PlayerController_Network plCont_NetCom;					// オンライン対戦制御

	/// <summary>
	/// Created once in Awake and bound to this player. It is not rebuilt by Init or InitAllWorks.
	/// </summary>
	public PlayerForcedController plForcedController;	// 特別遷移があったとき、必ず遷移する制御
	#endregion

	// 乱入してきたやつ参照用インターフェース
	public bool forViewer;							///< Viewer表示

	public int royalRambleAppearTime;      ///< 乱入が現れた時間

	public SkillSlotEnum lastSkill;					///< 最後に入力された技をを記憶しておく変数(0xff=none)
	public bool lastSkillHit;                       // 記憶してあるスキルが攻撃ヒットした場合True

	private int bloodstainTimer;                    // 出血からの貧血時間
	private int downDiveCnt;                        // ダウン受け身から連続で大の字ダイブしないようにするためのカウンタ
	public int standDiveCnt;                        // 立ち受け身から連続でダイブしないようにするためのカウンタ

	public int intrusionTimer;                      // 乱入表示時間

	/// <summary>
	/// Set through SetInvisibleTimer, which also switches the renderer's master alpha.
	/// </summary>
	public int invisibleTimer;             ///< 透明化持続時間

	public int hasRightFrm;           ///< 実際に所有権を失うまでのフレーム数(中継メール舞い用)

	/// <summary>
	/// CheckRight and GetAllyHasRight both read this.
	/// </summary>
	public bool hasRight;							///<当り判定発生中
	public bool isSecond;							///<２回目使用可フラグ

	public bool isDoubleImpactFlying;                 ///< ダブルインパクト攻撃中の二人がダウン中の場合、互いに吹っ飛ばないようにするフラグ

	public bool isKOCount;							///<倒された時のカウント音鳴らす管理フラグ
	public bool isKO;								///<プレイヤーのKO=TRUE～試合登場時はFALSE、フラグのON/OFF制御はカウントに集約されているため、カウントについても。

	public bool isPinfallAtk;						///<フォール技宣言
	public bool isPinfallDef;						///<フォール技宣言(ブリッジかわし)
	public bool isPinfallLose;						///<フォール負け

	public bool isSubmissionAtk;					///<捕獲技：ペナルティにならない技や表情を浮かべることができなくするため
	public bool isSubmissionDef;					///<捕獲技：ペナルティにならない技や表情を浮かべることができなくするため

	public bool isTagPartnerStandby;                // タッチ成立でリングに侵入してくれた時、立ち座りフラグを戻す（立ちからスタートさせる）ために使用

	public bool ModifyZ_AfterMove;							///< 移動演出後にＺ座標を補正する場合True
	public bool isIgnoreTerrainCol;							///< 地形判定無視
	public bool isStandingStunOK;							///< 立ったままスタン受付可能(倒された状態の失神ではない)
	public bool isDisableUpdateDownTime;					///< ダウン時間更新しない
	/// <summary>
	/// When true, CheckRight returns false whatever hasRight says.
	/// </summary>
	public bool isLose;								///< 勝負に負けた
	public bool isFoul;								///< 反則状態
	public bool isAtkHit;							///< 攻撃ヒットした。デバッグ表示に使用している

	public bool isPossibleFoxSleep;					///< スリーパー受付可能。セコンドウエイトでの落とし一致判定による仕様。スリーパーの抜け操作はこのフラグがONしていないと受け付けない。
	public bool isEscapedFromCage;							///< ケージから抜けた

	/// <summary>
	/// /撲殺遷移「気持ちよくないね」吹き出し表示
	/// </summary>
	public bool isSleep;								///< 撲殺遷移「気持ちよくないね」吹き出し表示


	public bool isCriticalMove;							///< クリティカルムーブ中
	public bool isSpecialMove;							///< スペシャルムーブ中
	public bool isBleeding;							///< 出血フラグ
	public bool isDecDownTime;						///< ダウン時間デクリメントできるかどうか(ダウンが攻撃受けてるかどうか)
	public bool isVibratePad;						///< パッドを振動させる場合True
	public bool isPossibleToGrapple;					///< グラップル可能

	/// <summary>
	/// Taken from the immortal argument of InitAllWorks on every reset.
	/// </summary>
	public bool isImmortal;							///< 不死身。死ぬほどのダメージの蓄積を受けたが、最後に生き残るためのフラグ。

	public bool isEntranceWalking;                    ///< 入場歩行演出中
	public bool isEntrancePerformance;                ///< 入場演出中
	public bool isPathMoveMode;                       ///< 指定された点を移動させる
	public bool isFixedWalkSpeed;                       ///< 歩行速度固定
	public bool isVibratePlayer;					///< 格闘派手演出

	/// <summary>
	/// Cleared every frame by FrameInit.
	/// </summary>
	public bool isWinSimultaneousInput;				///< 自分が同時入力時に勝つ場合True

	public bool isForcedSexual;						///< 強○除外一時停止状態オーバーライドで使用する

	public bool isEnduredCageShake;					///< ケージ技を耐えたことがあるかどうか。True:耐えた

	public bool isReversePlDirWithMoveCage;			///< 移動ケージ詳細判定で、視線反転を実施するどうかのフラグ

	/// <summary>
	/// InitAllWorks resets this only when round_init is false, so it carries over between rounds.
	/// </summary>
	public bool isShowGrappleInputTiming;			///< 串刺しグラップル時の受付タイミングを表示するかどうか

	public bool isSummersaultChecked;               ///< サマーソルトのチェック用：この技を使ったと記憶しておく

	public bool isInvokedUkeBonus;					///< オート受け身にてUKEボーナスが発生したかどうか

	public bool isUke;						///<受け身判定

	public bool isStarPeformance;							///< スター演出

	public bool isLoseAndStop;								///< 敗者のため動かさない

	public bool isWannaGiveUp;									///< ギブアップしたい

	public bool isCheckedDisturbing;                            ///< 邪魔され確認済み

	public bool isCriticalMoveRecieved;             ///< クリティカルムーブを受けたらチェック
	public bool isS1MoveRecieved;             ///< Ｓ１技を受けたらチェック
	public bool isDownRequested;                         ///< 場合によっては必ずダウンしなければいけない状況を他状態にならないように使用する
	public bool isAddedDownTimeByPerformance;           ///< フォーチュンヴァルキリーのダウン時間が減少しないように、他演出では変数を触らないようにしていたが、マーダードールズにて別プレイヤー演出にて使用しているので追加した。

	/// <summary>
	/// Like isShowGrappleInputTiming, kept when InitAllWorks runs with round_init set to true.
	/// </summary>
	public bool isIntruder;						///< マッチ途中に乱入したか


	/// <summary>
	/// Its Init method is called from InitAllWorks.
	/// </summary>
	public STR_FLYSETUP FlyData = new STR_FLYSETUP();

	private float[] JmpVerticalVel = new float[FlyVelTblSize];		// 自力ジャンプ時に使用する垂直速度。配列数は最大飛行時間分

	/// <summary>
	/// Eight distances and an 8×3 grid of grapple flags. InitAllWorks zeroes both with loops that
	/// use the same sizes.
	/// </summary>
	private float[] distList = new float[8];    // 味方と敵 も含めて最大９人から、それでも気づいたら歪んでいた事を解消したいと思う。
	private bool[,] grappleResult = new bool[8,3];    // そういう訳で、グラップル結果保存用


	private void Awake()
	{
		// Match settings are read here only to decide whether the attack-collision sprite is
		// created.
		var ms = GlobalWork.inst.MatchSetting;

		// finishMove_Def is given two entries, because Init and InitAllWorks call Clear on
		// elements 0 and 1.
		finishMove_Atk = new FinishMoveInfo();
		finishMove_Def = new FinishMoveInfo[2];
		for (int i = 0; i < 2; ++i) finishMove_Def[i] = new FinishMoveInfo();

		// 影の描画
		Shadow = Instantiate(Prefab_Shadow) as GameObject;

		// Without isShowAtkCol, AtkColSpr stays null.
		if (ms.isShowAtkCol) AtkColSpr = Instantiate(Prefab_AtkColSpr) as GameObject;

		// The forced controller is created once per component and keeps a reference to this
		// player.
		plForcedController = new PlayerForcedController(this);

		// マックスHP
		this.HP = 0xFFFF;
		// 蓄積技満タン
		this.SP = 0xFFFF;
		// 演技点満タン
		this.BP = 0xFFFF;

		// Body-part HP starts at the same 0xFFFF as HP.
		this.HP_Neck = 0xFFFF;
		this.HP_Arm = 0xFFFF;
		this.HP_Waist = 0xFFFF;
		this.HP_Leg = 0xFFFF;

		// 摘発対応 場外乱闘めくりのみの保持変数はRound_Initを通さないように
		this.okiteYaburiCnt = 0;

		// Find returns null when the prefab has no direct child named "UserName", and the
		// .gameObject access would then throw. The label starts hidden.
		userNameObj = gameObject.transform.Find("UserName").gameObject;
		userNameObj.SetActive(false);

	}


	/// <summary>
	/// 全ワーク初期化
	/// </summary>
	public void InitAllWorks(bool round_init = false, bool immortal = false)
	{
		// 位置情報
		this.PlPos = Vector3.zero;

		// Returns every working field to its start value. When round_init is true, okiteYaburiCnt,
		// isShowGrappleInputTiming and isIntruder keep their current values, and isImmortal always
		// takes the immortal argument. The calls to animator.InitAllWorks and
		// plCont_AI.InitAllWorks need both objects, which only Init creates.
		this.shadowZ = 0f;
		this.MovXp = 0;
		this.MovYp = 0;
		this.jmpVel_H = Vector2.zero;

		// リングの左側にいる時は右向き固定
		this.PlDir = PlDirEnum.Left;

		// 特になし
		this.TargetPlIdx = 0;
		this.SortOrderY = 0;

		// 表示位置座標
		this.DispXp = 0;

		// キャラクタの現在の状態(未使用)
		this.State = PlStateEnum.Free;
		// 前の制御状態
		this.PrevState = PlStateEnum.Free;
		// 次の制御状態
		this.NextState = PlStateEnum.Free;
		// ステータスフラグ２
		this.Status2 = 0;
		// ステータスフラグ３
		this.Status3 = 0;

		// ケージ接触状態
		this.cageHitFlags = 0;

		// 特殊技記憶フラグ
		this.spSkillFlags = 0;

		// Refills the gauges to the same 0xFFFF as Awake, so each reset starts the player at full
		// values.
		this.HP = 0xFFFF;
		this.SP = 0xFFFF;
		this.BP = 0xFFFF;

		this.HP_Neck = 0xFFFF;
		this.HP_Arm = 0xFFFF;
		this.HP_Waist = 0xFFFF;
		this.HP_Leg = 0xFFFF;

		// 受け身ボーナス関連作業用変数初期化
		this.UkeRecoveryPoint = 0;					// 受け身ボーナスによる回復値
		this.UkeInput = 0;							// 受け身ボーナスの入力値
		this.UkeBonusTime = 0;						// 受け身ボーナスの表示時間

		// ダウンポイント
		this.WrsDP = 0;

		// ダウン状態保持時間
		this.DownTime = 0;
		// ダウン時間（更新停止用）
		this.DownTimeBK = 0;
		// 立ち止め状態継続時間
		this.StunTime = 0;

		// ダウン攻撃時の最終ダメージ値
		this.LastDamage = 0;

		// 倒された時のポイント
		this.KO_Return = 0;
		// KOカウント進行状態
		this.KoCntProc = 0;
		// KOカウント待ち時間
		this.KoCntWait = 0;
		// KOカウント鳴っている時間
		this.KoCntTime = 0;
		// KOカウント中の最終ダメージ
		this.KoLastDamage = 0;
		// 倒された回数
		this.TKO_Count = 0;
		// 足殺し時間
		this.FHLTime = 0;

		// ロープエスケープ専用の移動速度
		this.ropeEscape_MoveSpeed = 0;
		// ロープエスケープ専用の移動可能フラグ
		this.ropeEscape_Moved = false;
		// ロープエスケープ専用のバイブレーションタイマー
		this.ropeEscape_VibTimer = 0;

		this.TagStandbyPos = TagStandbyPosEnum.RightCorner_D;
		this.SecondPos = SecondStandbyPosEnum.LeftCorner_D2;

		this.ChainNextOpponentState = PlStateEnum.Free;
		this.ChainNextBasicAnm = BasicSkillEnum._0;

		this.finishWewstlerID = WrestlerID.BlanFleming;
		this.finishPlIdx = 0;

		this.sallyTime = 0;

		// トドメステート中の２回目使用可所持変数初期化
		this.SecondCount = 0;
		// クリティカルムーブヒット数カウンタ
		this.CriticalMoveHitCnt = 0;
		// ターゲットのキャラクタとの距離
		this.DistanceToTarget = 0;
		this.Distance2 = 0;
		this.Distance3 = 0;
		this.dist_NearestInApron = 0;
		// キャラ移動速度
		this.moveSpeed = 0;

		// 場内外制御テンポラリーマスク
		this.Zone = ZoneEnum.InRing;
		// コーナーポスト位置
		this.PostPos = CornerPostEnum.Unknown;

		this.JmpCnt = 0;

		this.nearestFriendInSameZone = 0;
		// 場外状態への参照情報
		this.FriendAllZone = 0;

		PlIdx_NearestEnemyInRing = 0;
		PlIdx_NearestEnemyInOutRing = 0;

		this.EnemyNoRight = 0;
		plIdx_NearestInApron = 0;

		this.forceControl = ForceCtrlEnum.None;
		this.NtCornerSize = 0;
		this.reboundLimitCnt = 0;
		this.reboundTimes = 0;
		this.penaltyTime = 0;

		// 通常時の掴み技：判定通常時、失敗時、成功時(他)
		this.grappleType = GrappleTypeEnum.Normal;
		this.avalancheSkillSlot = SkillSlotEnum.Stand_X;

		// 力比べ情報構造体テーブルインデックス
		this.CompetitionWorkIdx = -1;

		// クリストファー：蓄積技記録作業用変数
		this.SuperPain = 0;

		// 地形判定タイプ
		TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
		downMoveTimes = 0;
		RopeReboundFrm = 0;

		// -1 marks that no weapon is held, matching Init.
		weaponIdx = -1;

		// 自動歩行アニメ初期状態
		StandWalkAnm = StandWalkAnmEnum.SWA_S00;
		CageStandWalkAnm = BasicSkillEnum._0;

		AutoRunStep = 0;						///< 自動移動：ステップ
		AutoRunDest = Vector2.zero;					///< 自動移動：移動方向
		AutoRunWaza = SkillSlotEnum.Stand_X;						///< 自動移動：使用する技ID
		DigCentStep = 0; // 暴走情報一時作業用変数
		DigCentDir = Vector2.zero;                                    // 暴走方向
		DigCentCnt = 0;
		DigCombCnt = 0; // 暴走コンボカウント(最大暴走回数４回まで制限)

		ActSeq = 0;						///< 技シーケンス

		SSE_Anm = BasicSkillEnum._0;						///< ベーシックアニメ番号
		SSE_Waza = SkillSlotEnum.Stand_X;						///< スキルスロット番号(0xFFならエラー)
		SSE_Wait = 0;						///< ウエイト時間

		ChangeRefereeGiveUpAnm = false;				///< 警告を与えずに反則負けの演出にする

		NetDownStep = 0;							///< ステップ
		NetDownType = 0;							///< 種類
		NetDownSpeed = 0;							///< 移動
		NetDownGravi = 0;                               ///< 重力

		OTR_Step = 0;						///<ステップカウンタ
		OTR_AtkPlArea = AreaEnum.HCenter;                       ///< HOMEでも除外したい
		OTR_Lose = false;						///<技を使用した側の負け設定
		OTR_Type = 0;                           ///<技種類

		disturbingStep = 0;                       ///<邪魔されたステップ

		padOn = 0;						///< """""	ボタン状態
		padPush = 0;						///< """""	ボタン押した
		anaStickDir = 0;					///< アナログスティック方向

		ExchangeOfStrikingKind = ExchangeOfStrikingKindEnum.Beggining;  // 打ち合い制御状態

		// Viewer表示
		forViewer = false;

		//まっちばとるでいじるフォックスさんたち初期化
		FoxSleepCnt = 0;						///< カウント 

		bloodstainTimer = 0;                // 血の待った残っている時間
		downDiveCnt = 0;                    // ダウン中の大の字ダイブのカウンタ
		standDiveCnt = 0;                   // 立ち中の大の字ダイブのカウンタ

		hasRightFrm = 0;

		lastSkill = SkillSlotEnum.Invalid;                      ///< 最後に発動した技の取得(0xff=none)
		lastSkillHit = false;               // 記憶してあるスキルが攻撃ヒットした場合True

		// With round_init set, the foul-move count is kept through rounds. Awake zeroes it once
		// when the component is created.
		if (round_init == false)
		{
			// 摘発対応 場外乱闘めくりのみの保持変数は乱入、セカンド、ラウンド経過を通して保持させる
			this.okiteYaburiCnt = 0;                      ///< 掟破りの使用回数
		}

		hasRight = false;						///<当り判定発生中
		isSecond = false;						///<２回目使用可フラグ

		isDoubleImpactFlying = false;                     ///< ダブルインパクト吹っ飛び中

		isKOCount = false;						///<倒された時のカウント音鳴らす管理フラグ
		isKO = false;						///<プレイヤーのKO=TRUE～試合登場時はFALSE、フラグのON/OFF制御はカウントに集約されているため、カウントについても。
						
		isPinfallAtk = false;					///<フォール技宣言
		isPinfallDef = false;					///<フォール技宣言
		isPinfallLose = false;					///<フォール負け

		isSubmissionAtk = false;                    ///< 捕獲技宣言
		isSubmissionDef = false;                    ///< 捕獲宣言作業用変数

		isTagPartnerStandby = false;                ///< タッチ入場演出作業用変数

		ModifyZ_AfterMove = false;					///< 移動演出後にＺ座標を補正する場合True
		isIgnoreTerrainCol = false;					///< 地形判定無視
		isStandingStunOK = false;					///< 立ったままスタン許可
		isDisableUpdateDownTime = false;				///< ダウン時間更新しない

				
		isLose = false;						///< 勝負に負けた
		isFoul = false;						///< 反則状態
		isAtkHit = false;                     ///< 攻撃ヒットその１

		isPossibleFoxSleep = false;				///< スリーパー受付可能時間ON
		isSallying = false;						///< 助走可能 
		isReadyToSally = false;     // 助走の準備が終わったらTrue
		isEscapedFromCage = false;					///< ケージから脱出
		isSleep = false;						///< 撲殺後の状態
		isCriticalMove = false;             ///<クリティカルムーブ中
		isSpecialMove = false;				///<スペシャルムーブ中
		isBleeding = false;					///< 出血フラグ
		isDecDownTime = false;				///< ダウン時間デクリメントできるかどうか(ダウンが攻撃受けてるかどうか)
		isVibratePad = false;				///< パッドを振動させる場合True
		isPossibleToGrapple = false;		///< グラップル可能圏内にいるときはTRUE

		// Immortality is not simply cleared like the other flags. It comes from the argument on
		// every call.
		isImmortal = immortal;				///< 不死身

		isEntranceWalking = false;              ///< 入場歩行演出中
		isEntrancePerformance = false;          ///< 入場演出中
		isPathMoveMode = false;                 ///< 移動を徹底して指示された場所まで移動させる場合True
		isFixedWalkSpeed = false;                 ///< 歩行速度固定
		isVibratePlayer = false;            // 場外乱闘と制裁の時にゆすれてほしい

		isOkiteYaburi = false;					///< AIの行動：掟破りによる技の攻撃値アップフラグ
		isWinSimultaneousInput = false;			///< 自分が同時入力時に勝つ場合True

		isForcedSexual = false;                   ///< 強○除外一時停止状態オーバーライド

		isEnduredCageShake = false;             ///< ケージ技を耐えたことがあるかどうか。True:耐えた
		isReversePlDirWithMoveCage = false;		///< 移動ケージ詳細判定で、視線反転を実施するどうかのフラグ

		// 以下のフラグはセカンド突入時のみ解除する
		if (round_init == false)
		{
			isShowGrappleInputTiming = false;	// 串刺しグラップル時の受付タイミングを表示するかどうか
		}

		isSummersaultChecked = false;   // サマーソルトのチェック用：この技を使ったと記憶しておく
		isInvokedUkeBonus = false;      // オート受け身にてUKEボーナスが発生したかどうか

		isUke = false;
		isStarPeformance = false;			///< スター演出

		isLoseAndStop = false;
		isWannaGiveUp = false;

		isCheckedDisturbing = false;         ///< 邪魔され確認済み

		isCriticalMoveRecieved = false;     ///< クリティカルムーブを受けているかどうか
		isS1MoveRecieved = false;           ///< Ｓ１技を受けているかどうか
		isDownRequested = false;            ///< 場合によっては必ずダウンしなければいけない状況を他状態にならないように使用する
		isAddedDownTimeByPerformance = false;   ///< フォーチュンヴァルキリーのダウン時間が減少しないように、他演出では変数を触らないようにしていたが、マーダードールズにて別プレイヤー演出にて使用しているので追加した。

		// 以下のフラグはセカンド突入時のみ解除する
		if (round_init == false)
		{
			isIntruder = false;                 ///<乱入 
		}


		// 強制制御請求メッセージ一時作業用変数
		requestedForceControl = ForceCtrlEnum.None;


		#region 一時作業用変数初期化
		// Same clearing that ChangeState performs on entering Grapple.
		grappleInput.Clear();
		grappleInputFrm = 0;
		#endregion

		// Throws if Init has not yet created animator.
		animator.InitAllWorks();
		FlyData.Init();

		// 打ち合いゲージ初期値
		ExchangeOfStrikingGauge = 300;

		// Loop bound 7 matches the EnemyOutZone array length.
		for(int i = 0; i < 7; i++)
		{
			EnemyOutZone[i] = 0;
		}


		finishMove_Atk.Clear();
		finishMove_Def[0].Clear();
		finishMove_Def[1].Clear();

		// Throws if Init has not yet created plCont_AI.
		plCont_AI.InitAllWorks();

		// Bounds 8 and 3 match the sizes of distList and grappleResult.
		for (int i = 0; i < 8; ++i)
		{
			distList[i] = 0f;
			for (int j = 0; j < 3; ++j) grappleResult[i, j] = false;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(WrestlerID wid, PadPort pad_port, int group)
	{
		// プレイヤーのパラメータデータを取得
		var param = DataBase.GetWrestlerParam(wid);

		// レスラーの外観データを取得
		var appearance = DataBase.GetAppearanceData(wid);

		// とりあえず固定でデフォルトボディのみ
		var cstm = appearance.costumeData[0];

		// Looks up the wrestler's parameters and appearance, always uses the first costume, and
		// passes init_for_cache as false, so a new renderer and animator are built.
		Init(param, cstm, pad_port, group, appearance.formSize, appearance.stance, false);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(WrestlerParam param, CostumeData costume, PadPort pad_port, int group, FormSizeEnum fsize, StanceEnum stance, bool init_for_cache = false)
	{
		// Cache path: the existing FormRen and animator are reused. The pad and network
		// controllers are set to null so that code outside can assign its own afterwards.
		if (init_for_cache)
		{
			// キャッシュ初期化のときはプレイヤー制御を外部の正しいオブジェクトで強制書き換えるため上書きしませんよ
			this.plCont_NetCom = null;
			this.plCont_Pad = null;

			// 初期化後、検索した結果使っていたので塗り替えられている可能性が高い
			FormRen.isBleeding = false;
			FormRen.PoisonedCnt = 0;
		}
		else
		{
			// 人体ライン作成＆Rendererクラス生成
			FormRen = new FormRenderer(this);

			// The renderer and animator are created here only on the non-cache path, and later
			// steps and InitAllWorks depend on them.
			animator = new FormAnimator(this);
		}

		// フォームサイズ
		this.formSize = fsize;
		FormRen.formSize = fsize;

		// Nine scale entries are read, so both partsScale arrays need at least nine. Zero and
		// negative scales are replaced with 1.
		for (int i = 0; i < 9; ++i)
		{
			FormRen.partsScale[i] = costume.partsScale[i];
			if (FormRen.partsScale[i] <= 0f) FormRen.partsScale[i] = 1f; // スケールが０とか負になってるっぽいので・・・
		}

		var ms = GlobalWork.inst.MatchSetting;

		#region ステータス初期化
		this.WresParam = param;

		// A fresh table is allocated on every call. Its entries stay null when WresParam is null,
		// because the filling loop below is skipped.
		this.skillInfo = new SkillInfo[91];

		if (this.WresParam != null)
		{
			// Starts at Stand_X and runs while the numeric slot value is below 91. Each entry is
			// filled from the wrestler's skillSlot array through SkillInfoManager.
			for (SkillSlotEnum i = SkillSlotEnum.Stand_X; (int)i < 91; ++i)
			{
				global::SkillID wid = this.WresParam.skillSlot[(int)i];
				this.skillInfo[(int)i] = SkillInfoManager.inst.GetSkillInfo(wid);
			}
		}

		// マッチ前に記憶していた数値
		var sd = SaveData.inst;

		// 善玉悪玉属性初期化
		this.Alignment = WrestlerAlignmentEnum.Neutral;

		// Alignment stays Neutral unless the wrestler has a groupID above 0 and SaveData returns
		// info for that group.
		if (this.WresParam != null && this.WresParam.groupID > 0)
		{
			var groupInfo = sd.GetGroupInfo(this.WresParam.groupID);
			if (groupInfo != null)
			{
				this.Alignment = groupInfo.alignment;
			}
		}

		#endregion

		#region 外観描画初期化
		// Stores the result of costume.Clone() rather than the costume argument itself.
		this.costumeData = costume.Clone();

		#endregion


		// The controllers take PlIdx when they are built, so PlIdx must already be set before Init
		// runs.
		plCont_NoControl = new PlayerController_NoControl(this.PlIdx);
		plCont_External = new PlayerController_External(this.PlIdx);
		plCont_AI = new PlayerController_AI(this.PlIdx);
		plCont_AI.Init(this);
		plCont_Tutorial = new PlayerController_Tutorial(this);

		SetPlayerController(PlayerControllerKind.NoControl);

		// ゲストとエントリーしてるパッド取得
		if (pad_port != PadPort.Num)
		{
			// Online play gets a network controller and offline play gets a game-pad controller.
			// The other kind is left as it was.
			if (GlobalParam.flg_IsOnline)
			{
				plCont_NetCom = new PlayerController_Network(pad_port, this.PlIdx);
			}
			else
			{
				plCont_Pad = new PlayerController_GamePad(pad_port, this.PlIdx);
			}
			
		}

		// PadPort.Num means no pad is assigned, so the AI controller drives this player. Otherwise
		// the controller matching the online flag is selected.
		if (pad_port == PadPort.Num)
		{
			SetPlayerController(PlayerControllerKind.AI);
		}
		else
		{
            if (GlobalParam.flg_IsOnline)
			{
				SetPlayerController(PlayerControllerKind.NetCom);
			}
			else
			{
				SetPlayerController(PlayerControllerKind.Pad);
			}
			
		}

		// リングの左（0）側か右（1）側か
		Group = group;

		// 初期位置を設定
		this.PlPos.x = MatchData.PlayerInitialPosTbl[this.PlIdx].x;
		// The start position comes from MatchData.PlayerInitialPosTbl, indexed by PlIdx, with z
		// fixed at 1.
		this.PlPos.y = MatchData.PlayerInitialPosTbl[this.PlIdx].y;
		this.PlPos.z = 1f;

		this.downMoveTimes = 3;     // 膝着き４回 立ち５回で移動TYPE_GROUNDへ遷移できる

		// 構え
		this.Stance = stance;

		// 特技の設定
		if (this.WresParam != null)
		{
			// The flags are ORed in, not assigned, so bits already present in spSkillFlags stay
			// set.
			this.spSkillFlags |= MatchData.ConvSpSkillFlagTbl[(int)this.WresParam.specialSkill];
		}

		this.finishMove_Atk.Clear();
		finishMove_Def[0].Clear();
		finishMove_Def[1].Clear();

		// 自分のチーム番号の範囲と相手チームの番号の範囲を保持しておく
		if(PlIdx < 4)
		{
			//自分のチーム
			MyGroupPlIdx_Start = 0;
			// For example, PlIdx 5 takes the else branch: own team 4-7, enemy team 0-3, and
			// finishWewstlerID comes from matchWrestlerInfo[0].
			MyGroupPlIdx_End = 4;
			//相手のチーム
			EnemyGroupPlIdx_Start = 4;
			EnemyGroupPlIdx_End = 8;

			// このプレイヤーから見た相手チームの１Pプレイヤーの番号
			this.finishWewstlerID = ms.matchWrestlerInfo[4].wrestlerID;
		}
		else
		{
			//自分のチーム
			MyGroupPlIdx_Start = 4;
			MyGroupPlIdx_End = 8;
			//相手のチーム
			EnemyGroupPlIdx_Start = 0;
			EnemyGroupPlIdx_End = 4;

			// このプレイヤーから見た相手チームの１Pプレイヤーの番号
			this.finishWewstlerID = ms.matchWrestlerInfo[0].wrestlerID;

		}

		weaponIdx = -1;		// 未所持
	}

	public void SetPlayerController( PlayerControllerKind kind )
	{
		// A kind not listed here leaves plController unchanged. Pad and NetCom can assign null if
		// Init did not create that controller.
		switch( kind )
		{
			case PlayerControllerKind.Pad:
				plController = plCont_Pad;
				break;
			case PlayerControllerKind.AI:
				plController = plCont_AI;
				break;
			case PlayerControllerKind.Tutorial:
				plController = plCont_Tutorial;
				break;
			case PlayerControllerKind.NetCom:
				plController = plCont_NetCom;
				break;
			case PlayerControllerKind.NoControl:
				plController = plCont_NoControl;
				break;
			case PlayerControllerKind.External:
				plController = plCont_External;
				break;
		}
	}

	/// <summary>
	/// フレーム初期化
	/// </summary>
	public void FrameInit()
	{
		// Called once per frame to clear values that last only one frame. Currently that is only
		// the simultaneous-input win flag.
		this.isWinSimultaneousInput = false;	// 毎フレーム初期化

	}


	/// <summary>
	/// ステート変更
	/// </summary>
	public void ChangeState( PlStateEnum st )
	{
		// Entering Grapple restarts the grapple input window. PrevState and NextState are not
		// touched here.
		if ( st == PlStateEnum.Grapple )
		{
			this.grappleInputFrm = 0;		// 串刺しグラップル入力可能タイムカウンタ初期化
			this.grappleInput.Clear();
		}

		this.State = st;
	}

	/// <summary>
	/// スリープ状態設定
	/// </summary>
	public void SetSleep( bool sw )
	{
		isSleep = sw;

		if ( sw == true )
		{	// 非表示
			// Awake instantiates Shadow as a separate root object, not a child of this player, so
			// it has to be hidden and shown explicitly alongside gameObject.
			gameObject.SetActive( false );
			Shadow.SetActive( false );
		}
		else
		{	// 表示
			gameObject.SetActive( true );
			Shadow.SetActive( true );
		}

	}


	/// <summary>
	/// 透明化タイマーセット
	/// </summary>
	/// <param name="frm"></param>
	public void SetInvisibleTimer( int frm )
	{
		invisibleTimer = frm;

		// Any value above 0 makes the player fully transparent. Zero or a negative value restores
		// full alpha. The timer is only stored here, not counted down.
		if ( invisibleTimer > 0 )
		{
			FormRen.SetMasterAlpha(0f, true);
		}
		else
		{
			FormRen.SetMasterAlpha(1f, true);
		}
	}

	public void SetLastSkill(SkillSlotEnum skill)
	{
		// A newly set skill starts as not hit, and the AI's record of its checked priority action
		// is reset at the same time.
		lastSkill = skill;
		lastSkillHit = false;

		// 記憶している攻撃技を空に
		plCont_AI.ResetCheckedPriAct();
	}

	public SkillData GetSkillData_Equip(SkillSlotEnum slot, int anm_ofs = 0)
	{
		// Slots at or above 91 return null. Valid slots look up the wrestler's equipped SkillID
		// and return entry anm_ofs of that skill's data array. WresParam must be set, and anm_ofs
		// must be within the array.
		if ( (int)slot >= 91 )
		{
			return null;
		}

		global::SkillID skl_id = WresParam.skillSlot[(int)slot];
		SkillData[] sdata = SkillDataMan.inst.GetSkillData(skl_id);
		return sdata[anm_ofs];
	}

	public bool IsS1Waza(SkillSlotEnum slot)
	{
		// Ｓ１の技ですよっと
		SkillData sdata = GetSkillData_Equip(slot);
		// For slots at or above 91, this passes the null from GetSkillData_Equip into
		// SkillDataMan.IsS1Waza.
		return SkillDataMan.IsS1Waza(sdata);
	}

	/// <summary>
	/// 技の設定値に応じて、レスラー固有ボイスを再生するメソッド
	/// </summary>
	public void PlayWrestlerVoice() {

		// 早送り時は早めに処理しちゃう
		if (MatchMain.inst != null && MatchMain.inst.isFastForwardMatch && Fade.inst.IsFadeFinish()) {
			// In a fast-forwarded match, once the fade has finished, only frames whose counter is
			// a multiple of 20 continue. For example, frames 40 and 60 play a voice and frames 41
			// to 59 return early.
			if (MatchMain.inst.MchFrameCnt % 20 != 0) return;
		}

		// Only animations requested as slot skills carry a voice.
		if (this.animator.AnmReqType != AnmReqTypeEnum.SlotSkill) return;

		// The voice comes from the animation's host player, which can be a different player than
		// this one. That host's skillVoice entry for the current slot picks the voice.
		var hostPl = PlayerMan.inst.GetPlObj(animator.AnmHostPlayer);
		int voiceID = hostPl.WresParam.skillVoice[(int)this.animator.SkillSlotID];
		// A negative voice ID means the skill has no voice.
		if (voiceID < 0) return; // 鳴らさないよ

		Menu_SoundManager.Play_WrestlerVoice(hostPl.PlIdx, voiceID);

		// When an Audience exists, the voice's attributes can also trigger a crowd cheer. Voices
		// marked Invalid for cheering skip it.
		if (Audience.inst != null) {
			var wva = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceAttr(hostPl.WresParam.voiceType[voiceID], hostPl.WresParam.voiceID[voiceID]);
			if(wva.cheerVoice != CheerVoiceEnum.Invalid) {
				Audience.inst.PlayCheerVoice(wva.cheerVoice, 4);
			}
		}
	}

	/// <summary>
	/// プレイヤーの表示している足の位置や、エリアに応じたＳＥを再生するメソッド
	/// </summary>
	public void PlayStepSE() {

		// Default is the mat table at full volume. Stage-type zones are checked first, so they use
		// the stage table even when the renderer reports the player as out of the ring. Each table
		// needs an entry for every index MatchRandom.Range(0, 3) can return.
		float  vol = 1f;

		// エリアごとにＳＥ指定
		MatchSEEnum[] arr = on_mat_tbl;
        var ms = GlobalWork.inst.MatchSetting;
        if (this.Zone == ZoneEnum.Stage || this.Zone == ZoneEnum.StageEntrance || this.Zone == ZoneEnum.HorizontalRunway || this.Zone == ZoneEnum.SlopeRunway)
        {
            arr = on_stage_tbl;
        }
		else if (this.FormRen.pos_OutOfRing)
		{
			// Outside the ring, the two landmine venues use their own table at full volume. Any
			// other venue uses the out-of-ring table at 0.6 volume.
			if( ms.arena == VenueEnum.LandMine_BarbedWire || ms.arena == VenueEnum.LandMine_FluorescentLamp )
			{
				arr = on_birbed_wire;
			}
			else
			{
				arr = out_of_ring_tbl;
				vol = 0.6f; //体育館うるさいよ
			}
		}

		// エリアごとのＳＥをランダムで選んで鳴らす
		MatchMisc.PlayMatchSE(arr[MatchRandom.Range( 0, 3 )], vol, this.PlIdx);
	}




	public void PreserveAttackMove_EquippedSkill(int pl_idx, SkillSlotEnum skill_slot)
	{
		// Nothing is recorded when there is no MatchMain or the match has ended, so the
		// finish-move record stops changing at match end. The two variants below follow the same
		// rule.
		var m = MatchMain.inst;
		if (!m) return;
		if(m.isMatchEnd) return;

		this.finishMove_Atk.Set_EquippedSkill(skill_slot, pl_idx);
	}
	public void PreserveAttackMove_OkiteYaburi(int pl_idx, SkillSlotEnum skill_slot, int owner)
	{
		var m = MatchMain.inst;
		if(!m) return;
		if(m.isMatchEnd) return;

		this.finishMove_Atk.Set_OkiteYaburi(skill_slot, pl_idx, owner);	
	}
	public void PreserveAttackMove_Reversal(int pl_idx, ReversalSkillEnum idx)
	{
		var m = MatchMain.inst;
		if (!m) return;
		if (m.isMatchEnd) return;

		this.finishMove_Atk.Set_Reversal(idx, pl_idx);
	}

	/// <summary>
	/// 負けておらず、所有権を持っているかどうか確認する
	/// </summary>
	/// <returns></returns>
	public bool CheckRight()
	{
		// True only while the player has not lost and still holds hasRight.
		if (this.isLose == true)
		{
			return false;
		}
		if (this.hasRight == false)
		{
			return false;
		}
		return true;
	}

	public int GetAllyHasRight()
	{
		// Scans this player's own team range, including itself, and returns the first index whose
		// player holds hasRight. Missing player objects are skipped, and -1 means no teammate
		// holds it.
		for( int i = MyGroupPlIdx_Start; i < MyGroupPlIdx_End; ++i )
		{
			Player pl = PlayerMan.inst.GetPlObj(i);
			if ( !pl ) continue;

			if( pl.hasRight == true )
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// 場外カウントの対象かどうか確認する
	/// </summary>
	/// <returns></returns>
	public bool	IsTargetOfOutCount()
	{
		// Out of the ring, on the slope runway or on the stage, the player counts unless its state
		// is moving to the apron or into the ring. InRing, Apron, cage and other zones never
		// count.
		if ( Zone == ZoneEnum.OutOfRing || Zone == ZoneEnum.SlopeRunway || Zone == ZoneEnum.Stage )
		{	// 場外にいる
			if ( State != PlStateEnum.MoveToApron && State != PlStateEnum.MoveToRing )
			{
				return true;	// リングとアプロンには行かない
			}
		}
		else if ( Zone == ZoneEnum.HorizontalRunway && Ring.inst.TestCollision_InsideHorizontalRunway((Vector2)PlPos, 2, 0.02f) == false)
		{
			// On the horizontal runway, the player counts only when Ring's inside-runway test
			// returns false for the current position.
			return true;
		}

		return false;
	}

	/// <summary>
	/// 地形判定チェック。
	/// </summary>
	public void ResolveTerrainCollision()
	{
		// Movement is zeroed first, so the early return for isIgnoreTerrainCol reports no
		// push-back. Zones without a case also end with zero movement.
		MovXp = MovYp = 0f;

		// With terrain collision ignored, PlPos is left exactly as it is.
		if (isIgnoreTerrainCol) return;

		float cur_x = PlPos.x;
		float cur_y = PlPos.y;

        Vector2 pos2 = new Vector2(PlPos.x, PlPos.y);

        switch ( Zone )
		{
		case ZoneEnum.InRing:
			{
				Vector2 v2 = Ring.inst.TestCollision_InsideOctagon(pos2, Ring.inst.colData_InsideRing);
				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;

		case ZoneEnum.OutOfRing:
			{
				// Out of the ring, three tests run in sequence, each taking the previous result:
				// keep inside the outer octagon, push out of the rhombus around the ring, then
				// push out of the horizontal runway.
				Vector2 v2 = Ring.inst.TestCollision_InsideOctagon(pos2, Ring.inst.colData_OutOfRing);
				v2 = Ring.inst.TestCollision_OutsideRhombus(Ring.inst.colData_AroundRing, v2.x, v2.y);
				v2 = Ring.inst.TestCollision_OutsideHorizontalRunway(v2);

				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;

		case ZoneEnum.Apron:
			{
				Vector2 v2 = Ring.inst.TestCollision_InApron(pos2);
				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;

		case ZoneEnum.HorizontalRunway:
			{
				Vector2 v2 = Ring.inst.TestCollision_InsideHorizontalRunway(pos2);
				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;

		case ZoneEnum.InsideCage:
			cageHitFlags = 0;
			PlPos = Ring.inst.TestCollision_Cage(PlPos, 0, out cageHitFlags);
			break;

		case ZoneEnum.OutsideCage:
			cageHitFlags = 0;
			PlPos = Ring.inst.TestCollision_Cage(PlPos, 1, out cageHitFlags);
			break;

		case ZoneEnum.SlopeRunway:
			{
				Vector2 v2 = Ring.inst.TestCollision_InsideSlopeRunway(pos2);
				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;

		case ZoneEnum.Stage:
			{
				Vector2 v2 = Ring.inst.TestCollision_InsideStage(pos2);
				PlPos.x = v2.x;
				PlPos.y = v2.y;
			}
			break;				
		}

		// MovXp and MovYp end up as the correction applied by the collision step. For example, x
		// clamped from 3.2 to 3.0 gives MovXp -0.2.
		MovXp = PlPos.x - cur_x;
		MovYp = PlPos.y - cur_y;

	}
}
