public enum WrestlerID
{
	// ----------------------新日プロ
	// 外国人選手
	BlanFleming,		//  0
	/// <summary>
	/// The first block is implicit and runs from 0 to 30, as the trailing comments show. It has no
	/// count member.
	/// </summary>
	KartsRowdy,			//  1
	SamBlocks,			//  2
	RedDragon,			//  3
	DagBoomer,			//  4
	HinomiyaTakaya,		//  5
	BloodAngel,			//  6
	OliverEspadas,		//  7
	MaxBertrand,		//  8
	TrevorDarius,		//  9
	MrCobra,			// 10
	AkatsukiFuji,		// 11
	SteelJohnson,		// 12
	BobbyBobby,			// 13
	EdwardJoseph,		// 14
	LeonardoPascual,	// 15
	AllenHawkins,		// 16
	FugoDai,			// 17
	LaurenceHolland,	// 18
	KandaSoji,			// 19
	JohnSmith,			// 20

	// その他
	AsakawaKeiichiro,	// 21
	/// <summary>
	/// This group continues the same count, from 21 to 30.
	/// </summary>
	AlexThompson,		// 22
	JoseSantos,			// 23
	DamonSmith,			// 24
	ErnestMiller,		// 25
	AbbieJones,			// 26
	SophiaRodrigues,	// 27
	CarolineCollins,	// 28
	JamieWilson,		// 29
	LindseyStewart,		// 30

	// ----------------------
	// 追加選手
	TakayamaYoshihiro	=	1000,		// 高山善廣
	// ----------------------新日プロ――COLISEUM 2015―― ラインナップ

	TanahashiHiroshi	=	1100,		// 棚橋弘至
	/// <summary>
	/// This block counts up from 1100 and ends at 1138. The next explicit value is 1180.
	/// </summary>
	ShibataKatsuyori,					// 柴田勝頼
	TenzanHiroyoshi,					// 天山廣吉
	NakanishiManabu,					// 中西学
	KojimaSatoshi,						// 小島聡
	MichaelElgin,						// マイケル・エルガン
	JuiceRobinson,						// ジュース・ロビンソン
	SuperStrongMachine,					// スーパー・ストロング・マシン
	NagataYuji,							// 永田裕志
	MakabeTogi,							// 真壁刀義
	HonmaTomoaki,						// 本間朋晃
	TaguchiRyusuke,						// 田口隆祐
	KUSHIDA,							// KUSHIDA
	KawatoHirai,						// 川人啓次
	KitamuraKatsuya,					// 北村克哉
	OkaTomoyuki,						// 岡倫之
	OkadaKazuchika,						// 岡田和睦
	GotoHirooki,						// 後藤洋央紀
	IshiiTomohiro,						// 石井智宏
	YanoToru,							// 矢野通
	YOSHI_HASHI,						// YOSHI-HASHI
	Gedo,								// ジエド
	NaitoTetsuya,						// 内藤哲也
	EVIL,								// イービル
	SANADA,								// SANADA
	BUSHI,								// BUSHI
	TakahashiHiromu,					// 高橋ヒロム
	SuzukiMinoru,						// 鈴木みのる
	TAKAMichinoku,						// TAKAみちのく
	ZackSabreJr,						// ザック・セイバーJr
	IizukaTakashi,						// 飯塚高史
	Taichi,								// TAICHI
	KanemaruYoshinobu,					// 金丸義信
	ElDesperado,						// エル・デスペラード
	KennyOmega,							// ケニー・オメガ
	BadLuckFale,						// バッドラック・ファレ
	TamaTonga,							// タマ・トンガ
	TangaLoa,							// タンガ・ロア
	IbushiKota,							// IBUSHI（デイヴ・ファーランド）

	/// <summary>
	/// The explicit 1180 restarts the count, so the next entry is 1181.
	/// </summary>
	HayashiNoriyuki		=	1180,		// 林田 敬之
	KakizakiYoshio,						// カキザキ ヨシオ

	// ストーリーモード主人公 ---直近の新日プロ参戦選手初期値
	StoryPlayer_NJPW_1	=	1182,		// ストーリーモード主人公１

	/// <summary>
	/// These mark the start of ID ranges rather than single wrestlers, so compare against them with
	/// &gt;=.
	/// </summary>
	FPWrestlerIDTop		=	6000,
	EditWrestlerIDTop	=	10000,
	/// <summary>
	/// Negative values are special markers, never real IDs.
	/// </summary>
	Invalid				=	-1,
	StoryPlayer			=	-2,

}
