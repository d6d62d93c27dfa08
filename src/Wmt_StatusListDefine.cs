/// <summary>
/// Labels and value limits for editing skill status. The index into each string array is the stored
/// value it labels. The Min/Max pairs bound each editable number, and several Max values come from
/// array lengths so that they follow their tables.
/// </summary>
public static class Wmt_StatusListDefine
{
	/// <summary>
	/// 22 labels, so AnimTypeMax is 21. Some labels repeat, so a label alone does not identify a
	/// value.
	/// </summary>
	public static readonly string[] AnimType =
	{
		"１人アニメ",
		"２人アニメ",
		"詳細不明",
		"詳細不明",
		"対角線串刺し攻撃",
		"汎用立ち攻撃",
		"詳細不明",
		"汎用ダウン打撃",
		"詳細不明",
		"汎用立ち攻撃",
		"詳細不明",
		"ツープラトン技",
		"スリープラトン技",
		"走りダウン技",
		"新区分連撃",
		"新区分連撃",
		"６１９型（仮）",
		"対角線中央攻撃",
		"スーパースターエルボー型",
		"セクシャル技",
		"多方向基本動作",
		"代用技アニメ"
	};

	/// <summary>
	/// Four labels. The range for these below is given as SkillData.ComboAnmPosMdfType members and
	/// not as a length, so adding a label does not widen that range.
	/// </summary>
	public static readonly string[] ZahyouHoseiType =
	{
		"攻撃側をやられ側に合わせる",
		"やられ側を攻撃側に合わせる",
		"二人の中央に合わせる",
		"座標補正しない"
	};

	/// <summary>
	/// 14 labels, so WazaTypeMax is 13.
	/// </summary>
	public static readonly string[] WazaType =
	{
		"プロレス打撃技",
		"シュート打撃技",
		"絞め技",
		"関節技",
		"投げ技",
		"パワー技",
		"テクニック技",
		"飛び技",
		"ラフ技",
		"ラフ打撃技",
		"パフォーマンス",
		"総合打撃技",
		"総合グランド技",
		"エンターテイメント技"
	};

	/// <summary>
	/// 16 labels, so YarareTypeMax is 15. The last four indices, 12 to 15, are not body-part
	/// reactions.
	/// </summary>
	public static readonly string[] YarareType =
	{
		"顔やられ（小）",
		"顔やられ（中）",
		"顔やられ（大）",
		"胸やられ（小）",
		"胸やられ（中）",
		"胸やられ（大）",
		"腹やられ（小）",
		"腹やられ（中）",
		"腹やられ（大）",
		"脚やられ（小）",
		"脚やられ（中）",
		"脚やられ（大）",
		"予備",
		"予備",
		"予備",
		"例外判別用"
	};

	/// <summary>
	/// Index 0 is off and 1 is on.
	/// </summary>
	public static readonly string[] OnOffStatus =
	{
		"-",
		"〇"
	};

	/// <summary>
	/// The seven members match the seven CriticalType labels by position, with NONE shown as "-".
	/// CriticalMax is 6.
	/// </summary>
	public enum CRITICALTYPE
	{
		NONE,
		TECHNIQUE,
		POWER,
		SUBMISSION,
		SUPLEX,
		STRIKING,
		KILLERTECH
	}

	public static readonly string[] CriticalType =
	{
		"-",
		"テクニック",
		"パワー",
		"サブミッション",
		"スープレックス",
		"打撃",
		"必殺技"
	};

	/// <summary>
	/// 7 labels, so KimariteMax is 6.
	/// </summary>
	public static readonly string[] KimariteType =
	{
		"（技名）",
		"（前の技名）→（技名）",
		"相手に反則させる技",
		"（技名）→体固め",
		"（技名）→片エビ固め",
		"（技名）→エビ固め",
		"（技名）→ジャックナイフ固め"
	};

	/// <summary>
	/// RankMax is taken from this table's length of 7, giving 6; SkillCheerLevel also has 7
	/// entries.
	/// </summary>
	public static readonly string[] SkillArtPoint =
	{
		"芸術点なし",
		"E",
		"D",
		"C",
		"B",
		"A",
		"S"
	};

	public static readonly string[] SkillCheerLevel =
	{
		"歓声なし",
		"E",
		"D",
		"C",
		"B",
		"A",
		"S"
	};

	public static readonly string[] Kansei =
	{
		"通常の歓声",
		"関節技系の歓声",
		"チョークスリーパー系の歓声"
	};

	/// <summary>
	/// Static initializers run in text order, so the arrays used for Length must stay above these
	/// fields or they would be null here.
	/// </summary>
	public static readonly int AnimTypeMin = 0;
	public static readonly int AnimTypeMax = AnimType.Length - 1;
	public static readonly SkillData.ComboAnmPosMdfType ZahyouHoseiMin = SkillData.ComboAnmPosMdfType.FixDef;
	public static readonly SkillData.ComboAnmPosMdfType ZahyouHoseiMax = SkillData.ComboAnmPosMdfType.None;
	public static readonly int RyuuketuMin = 0;
	/// <summary>
	/// Bounds set as fixed numbers are inclusive like the derived ones. Many stop at 255, the
	/// largest value a byte can hold.
	/// </summary>
	public static readonly int RyuuketuMax = 49;
	public static readonly int AnimLoopMin = 0;
	public static readonly int AnimLoopMax = 49;
	public static readonly int AtkStartMin = 0;
	public static readonly int AtkStartMax = 255;
	public static readonly int TobiSyateiMin = 0;
	public static readonly int TobiSyateiMax = 255;
	public static readonly int TobiTimeMin = 0;
	public static readonly int TobiTimeMax = 255;
	public static readonly int TobiShosokuMin = 0;
	public static readonly int TobiShosokuMax = 255;
	public static readonly int TobiKaishiTakasaMin = 0;
	public static readonly int TobiKaishiTakasaMax = 255;
	public static readonly int TobiSyuuryouTakasaMin = 0;
	public static readonly int TobiSyuuryouTakasaMax = 255;
	public static readonly int WazaTypeMin = 0;
	public static readonly int WazaTypeMax = WazaType.Length - 1;
	public static readonly int YarareTypeMin = 0;
	public static readonly int YarareTypeMax = YarareType.Length - 1;
	public static readonly int HitSEMin = 0;
	public static readonly int HitSEMax = 255;
	public static readonly int ATairyokuMin = 0;
	public static readonly int ATairyokuMax = 255;
	public static readonly int AKiryokuMin = 0;
	public static readonly int AKiryokuMax = 255;
	public static readonly int AKokyuuMin = 0;
	public static readonly int AKokyuuMax = 255;
	public static readonly int AKubiMin = 0;
	public static readonly int AKubiMax = 255;
	public static readonly int AUdeMin = 0;
	public static readonly int AUdeMax = 255;
	public static readonly int AKoshiMin = 0;
	public static readonly int AKoshiMax = 255;
	public static readonly int AAshiMin = 0;
	public static readonly int AAshiMax = 255;
	public static readonly int ColAngMin = 0;
	public static readonly int ColAngMax = 359;
	/// <summary>
	/// The only signed ranges are the collision position offsets, from -99 to 99.
	/// </summary>
	public static readonly int ColPosXMin = -99;
	public static readonly int ColPosXMax = 99;
	public static readonly int ColPosYMin = -99;
	public static readonly int ColPosYMax = 99;
	public static readonly int ColSizeXMin = 0;
	public static readonly int ColSizeXMax = 255;
	public static readonly int ColSizeYMin = 0;
	public static readonly int ColSizeYMax = 255;
	public static readonly int MainAtkMin = 0;
	/// <summary>
	/// The attack and defence values range from 0 to 10.
	/// </summary>
	public static readonly int MainAtkMax = 10;
	public static readonly int SubAtkMin = 0;
	public static readonly int SubAtkMax = 10;
	public static readonly int MainDefMin = 0;
	public static readonly int MainDefMax = 10;
	public static readonly int SubDefMin = 0;
	public static readonly int SubDefMax = 10;
	public static readonly int CriticalMin = 0;
	public static readonly int CriticalMax = CriticalType.Length - 1;
	public static readonly int JibakuHPMin = 0;
	public static readonly int JibakuHPMax = 255;
	public static readonly int JibakuSPMin = 0;
	public static readonly int JibakuSPMax = 255;
	public static readonly int JibakuKubiMin = 0;
	public static readonly int JibakuKubiMax = 255;
	public static readonly int JibakuUdeMin = 0;
	public static readonly int JibakuUdeMax = 255;
	public static readonly int JibakuKoshiMin = 0;
	public static readonly int JibakuKoshiMax = 255;
	public static readonly int JibakuAshiMin = 0;
	public static readonly int JibakuAshiMax = 255;
	public static readonly int KimariteMin = 0;
	public static readonly int KimariteMax = KimariteType.Length - 1;
	public static readonly int RankMin = 0;
	public static readonly int RankMax = SkillArtPoint.Length - 1;
	public static readonly int KanseiMin = 0;
	/// <summary>
	/// Three labels, so KanseiMax is 2.
	/// </summary>
	public static readonly int KanseiMax = Kansei.Length - 1;
	public static readonly int RSkillMin = 0;
	public static readonly int RSkillMax = 255;
	public static readonly int RRateMin = 0;
	public static readonly int RRateMax = 255;
}
