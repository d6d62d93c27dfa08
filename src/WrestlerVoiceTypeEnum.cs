public enum WrestlerVoiceTypeEnum
{
	/// <summary>
	/// The values are not declared in numeric order. Generic voice types take 0 to 19.
	/// </summary>
	American_M_0	=0,	// 声のタイプ・アメリカン・男_ヒール1・通常声
	American_M_1	=1,	// 声のタイプ・アメリカン・男_ヒール2・スゴミ声
	American_M_2	=2,	// 声のタイプ・アメリカン・男_ヒール3・熱血声

	American_F_0	=3,	// 声のタイプ・アメリカン・女_通常声
	American_F_1	=4,	// 声のタイプ・アメリカン・女_お姉さん系1
	American_M_3	=9,	// 声のタイプ・アメリカン・男_ベビー1・陽極
	American_M_4	=10,	// 声のタイプ・アメリカン・男_ベビー2・陰極
	American_M_5	=11,	// 声のタイプ・アメリカン・男_ベビー3・ビッグマウス

	Japanease_M_0	=5,	// 声のタイプ・日本人・男_通常
	Japanease_M_1	=6,	// 声のタイプ・日本人・男_クセノある平均点

	Japanease_M_2	=12,	// 声のタイプ・新日本・男_とにかく明るい平均点
	Japanease_M_3	=13,	// 声のタイプ・新日本・男_雄としての階級は社長クラス
	Japanease_M_4	=14,	// 声のタイプ・新日本・男_陽気で明朗、爽やかで幅のある快活声
	Japanease_M_5	=15,	// 声のタイプ・新日本・男_大阪のオッサンみたいな声
	Japanease_M_6	=16,	// 声のタイプ・新日本・男_時として激音を伴う怪音を発す

	Japanease_F_0	=7,	// 声のタイプ・日本人・女_可愛い系1
	Japanease_F_1	=8,	// 声のタイプ・日本人・女_可愛い系2
	Japanease_F_2	=17,	// 声のタイプ・新日本・女_ヘビー級
	Japanease_F_3	=18,	// 声のタイプ・新日本・女_カワイ子
	Japanease_F_4	=19,	// 声のタイプ・新日本・女_ベビーフェイス系始まったね

	// 人物固有
	TanahashiHiroshi=20,	// 棚橋弘至
	ShibataKatsuyori=21,	// 柴田勝頼
	TenzanHiroyoshi	=22,	// 天山広吉
	NakanishiManabu	=23,	// 中西学
	KojimaSatoshi	=24,	// 小島聡
	ElginMichael	=25,	// マイケル・エルガン
	RobinsonJuice	=26,	// ジュース・ロビンソン
	SuperStrongMachine=27,	// スーパー・ストロング・マシン
	NagataYuji		=28,	// 永田裕志
	MakabeTogi		=29,	// 真壁刀義
	HonmaTomoaki	=30,	// 本間朋晃
	JyushinThunderLiger	=31,	// 獣神サンダー・ライガー
	TaguchiRyusuke	=32,	// 田口隆祐
	KUSHIDA			=33,	// KUSHIDA
	OkaTomoyuki		=34,	// 岡倫之
	OkadaKazuchika	=35,	// 岡田和睦
	GotoHirooki		=36,	// 後藤洋央紀
	IshiiTomohiro	=37,	// 石井智宏
	YanoToru		=38,	// 矢野通
	YOSHI_HASHI		=39,	// YOSHI-HASHI
	Gedo			=40,	// ジエド
	NaitoTetsuya	=41,	// 内藤哲也
	EVIL			=42,	// EVIL(ケビン・ブラウン)
	SANADA			=43,	// SANADA(ガービン・マグノラ)
	BUSHI			=44,	// BUSHI(フランシスコ・アキラ)
	TakahashiHiromu	=45,	// 高橋ヒロム
	SuzukiMinoru	=46,	// 鈴木みのる
	TAKAMichinoku	=47,	// TAKAみちのく
	ZackSabreJr		=48,	// ザック・セイバーJr(ジェイク・ハゲワースJr)
	Taichi			=49,	// TAICHI
	KanemaruYoshinobu	= 50,	// 金丸義信
	ElDesperado		=51,	// エル・デスペラード
	KennyOmega		=52,	// ケニー・オメガ
	BadLuckFale		=53,	// バッドラック・ファレ
	TamaTonga		=54,	// タマ・トンガ
	TangaLoa		=55,	// タンガ・ロア
	IbushiKota		=56,	// IBUSHI（デイヴ・ファーランド）

	/// <summary>
	/// Num comes after the last declared member, 56, so it is 57, the count of 0 to 56.
	/// </summary>
	Num,
}
