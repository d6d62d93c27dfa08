/*
 * Shared constants and lookup tables for the costume editor: screen size, file dialog filters, a
 * form data path, bank and layer counts, and many per-part tables with nine entries each, one per
 * body part from face to feet. Layer tables convert between layer name strings and
 * Cos_PartsLayerEnum, whose int value then indexes a layer slot. The highlight strength is kept as
 * an index into ContrastAlpha, and GetHighlightIntensityTblIdx turns a stored float back into that
 * index. The localized name properties pick the English or Japanese array each time they are read,
 * from the current language option in SaveData.inst.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Cos_CmnConst
{
	/// <summary>スクリーン幅</summary>
	public const int ScreenWidth = 1920;

	/// <summary>スクリーン高さ</summary>
	public const int ScreenHeight = 1080;

	/// <summary>コスチュームフィルタ</summary>
	public const string CosDataFilter = "コスチュームファイル(*.cos)|*.cos";

	/// <summary>組み合わせフィルタ</summary>
	public const string CscDataFilter = "組み換えファイル(*.csc)|*.csc";

	/// <summary>
	/// Full-width percent sign, matching the full-width characters used in the Japanese UI strings.
	/// </summary>
	public const string Percent = "％";

	/// <summary>フォームデータのパス</summary>
	public const string FormDataPath = "Tools/COSEDIT/fprform";

	/// <summary>コスチュームバンク数</summary>
	public const int MaxBank = 4;

	/// <summary>パーツ毎のレイヤー数 (CostumeData の 9x16)</summary>
	public const int MaxMergeableLayer = 16;

	/// <summary>スタンスの名称</summary>
	private static readonly string[] StanceNameEN =
	{
		"Strong", "Technician", "Wrestling", "Power", "Luchador",
		"Shooter", "Mysterious", "Koppo", "Kobudo", "Boxing", "Mix Style"
	};

	/// <summary>スタンスの名称</summary>
	private static readonly string[] StanceNameJP =
	{
		"ストロング", "テクニック", "アマレス", "パワー", "ルチャ", "シューティング", "ミステリアス",
		"骨法", "古武道", "ボクシング", "総合系"
	};

	/// <summary>フォームタブの名称</summary>
	private static readonly string[] FormNameEN = { "Small", "Medium", "Large", "Giant", "Female" };

	/// <summary>フォームタブの名称</summary>
	private static readonly string[] FormNameJP = { "Ｓ", "Ｍ", "Ｌ", "Ｇ", "Ｆ" };

	/// <summary>肌色設定 名称</summary>
	private static readonly string[] SkinColorTypeNameEN = { "Combined", "Separated" };

	/// <summary>肌色設定 名称</summary>
	private static readonly string[] SkinColorTypeNameJP = { "統一する", "部位別にする" };

	/// <summary>テクスチャ名：レイヤーボタン</summary>
	public static readonly string[] LayerName =
	{
		"BASE", "LAYER 1", "LAYER 2", "LAYER 3", "LAYER 4", "LAYER 5",
		"LAYER 6", "LAYER 7", "LAYER 8", "LAYER 9"
	};

	/// <summary>テクスチャ名：パーツボタン</summary>
	private static readonly string[] PartsNameEN =
	{ "Face", "Chest", "Waist", "Upper Arm", "Forearm", "Hand", "Thigh", "Calf", "Feet" };

	/// <summary>テクスチャ名：パーツボタン</summary>
	private static readonly string[] PartsNameJP =
	{ "顔", "胸", "腹", "上腕", "前腕", "手", "太腿", "すね", "足" };

	/// <summary>ドロップダウンのパーツ種別</summary>
	public static PartsTexEnum[] DropdownPartsKind = new[]
	{
		PartsTexEnum.Face, PartsTexEnum.Chest, PartsTexEnum.Body, PartsTexEnum.UpperArm,
		PartsTexEnum.ForeArm, PartsTexEnum.Hand, PartsTexEnum.Thigh, PartsTexEnum.Shin, PartsTexEnum.Foot
	};

	/// <summary>テクスチャフォルダ名</summary>
	public static readonly string[] TexFolderName =
	{
		"P0_FACE", "P1_CHEST", "P2_BODY", "P3_UARM", "P4_FARM",
		"P5_SHIN", "P6_THIGH", "P7_HAND", "P8_FOOT"
	};

	/*
	 * 拡大率
	 */

	/// <summary>最小値</summary>
	public static int[] PartsScale_Min = { 85, 85, 85, 80, 80, 80, 80, 80, 80 };

	/// <summary>最大値</summary>
	public static int[] PartsScale_Max = { 120, 120, 120, 130, 130, 130, 130, 130, 130 };

	/// <summary>推奨範囲</summary>
	public static int[,] PartsScale_RecommendedRange = {
		{94, 111}, /* 顔 */
		{94, 111}, /* 胸 */
		{94, 111}, /* 腹 */
		{94, 111}, /* 上腕 */
		{94, 111}, /* 前腕 */
		{94, 111}, /* 手 */
		{94, 111}, /* 太腿 */
		{94, 111}, /* すね */
		{94, 111}, /* 足 */
	};

	/*
	 * 強調の設定
	 */

	/// <summary>強調度の割合</summary>
	public static readonly float[] ContrastAlpha = { 0.0f, 0.25f, 0.50f, 0.75f, 1.00f };

	/// <summary>
	/// Rounds an intensity up to the first table step that is at least as large. For example, 0.3
	/// is above 0.25, so the result is index 2 (0.50), and 0.0 or any negative value gives index 0.
	/// Values above 1.0, and NaN because every comparison with it is false, fall through to the
	/// last index, 4. It is the reverse of reading ContrastAlpha by index.
	/// </summary>
	public static int GetHighlightIntensityTblIdx(float intensity)
	{
		// ContrastAlpha is one-dimensional, so GetLength(0) is simply its Length.
		for (int idx = 0; idx < ContrastAlpha.GetLength(0); ++idx)
		{
			if (intensity <= ContrastAlpha[idx])
			{
				return idx;
			}
		}
		// Reached only when the intensity exceeds every step, so the result is clamped to the
		// largest step.
		return (ContrastAlpha.GetLength(0) - 1);
	}

	/// <summary>体格毎のモーションIDX</summary>
	public static readonly int[] ChokuritsuFormIdx = {
		34899, // 小
		34905, // 中
	};

	/// <summary>
	/// Twelve rows of two animation values each, read as [row, column].
	/// </summary>
	public static readonly SkillAnmEnum[,] SkillIdx = {
		{SkillAnmEnum.KIR_0030_RSF, SkillAnmEnum.KIR_0031_RSF}, // 0
		{SkillAnmEnum.KIR_0301_RSF, SkillAnmEnum.KIR_0302_RSF}, // 1
		{SkillAnmEnum.KIR_0024_RSF, SkillAnmEnum.KIR_0025_RSF}, // 2
		{SkillAnmEnum.KIR_0018_RSF, SkillAnmEnum.KIR_0019_RSF}, // 3
		{SkillAnmEnum.KIR_0039_RSF, SkillAnmEnum.KIR_0040_RSF}, // 4
		{SkillAnmEnum.KIR_0021_RSF, SkillAnmEnum.KIR_0022_RSF}, // 5
		{SkillAnmEnum.KIR_0042_RSF, SkillAnmEnum.KIR_0043_RSF}, // 6
		{SkillAnmEnum.KIR_0027_RSF, SkillAnmEnum.KIR_0028_RSF}, // 7
		{SkillAnmEnum.KIR_0304_RSF, SkillAnmEnum.KIR_0305_RSF}, // 8
		{SkillAnmEnum.KIR_0663_RSF, SkillAnmEnum.KIR_0664_RSF}, // 9
		{SkillAnmEnum.KIR_0681_RSF, SkillAnmEnum.KIR_0682_RSF}, // 10
		{SkillAnmEnum.KIR_1105_RSF, SkillAnmEnum.KIR_1101_RSF}, // 11
	};

	/// <summary>
	/// Has the same 12 by 2 shape as SkillIdx, so the same index pair can address both tables; only
	/// the X component is ever non-zero.
	/// </summary>
	public static readonly Vector3[,] FormOffset = {
		{new Vector3(0, 0, 0), new Vector3(0, 0, 0)},  // 0
		{new Vector3(28, 0, 0), new Vector3(25, 0, 0)},  // 1
		{new Vector3(15, 0, 0), new Vector3(15, 0, 0)},  // 2
		{new Vector3(0, 0, 0), new Vector3(10, 0, 0)},  // 3
		{new Vector3(0, 0, 0), new Vector3(0, 0, 0)},  // 4
		{new Vector3(0, 0, 0), new Vector3(10, 0, 0)},  // 5
		{new Vector3(10, 0, 0), new Vector3(20, 0, 0)},  // 6
		{new Vector3(10, 0, 0), new Vector3(0, 0, 0)},  // 7
		{new Vector3(10, 0, 0), new Vector3(20, 0, 0)},  // 8
		{new Vector3(0, 0, 0), new Vector3(0, 0, 0)},  // 9
		{new Vector3(0, 0, 0), new Vector3(0, 0, 0)},  // 10
		{new Vector3(0, 0, 0), new Vector3(0, 0, 0)},  // 11
	};

	/*
	 * レイヤー名
	 */
	/// <summary>明示的にレイヤー種別を列挙しておくことでリソースデータ抽出元レイヤー名からレイヤー種別に変換することが可能に為り、
	/// レイヤー種別をintキャストすればテクスチャテーブル配列のレイヤー要素にアクセスが出来る</summary>
	public static readonly Dictionary<string, Cos_PartsLayerEnum> LayerNameLayerEnumDict =
		new Dictionary<string, Cos_PartsLayerEnum>()
		{
			{"Base", Cos_PartsLayerEnum.Base},
			{"Layer1", Cos_PartsLayerEnum.Layer1},
			{"Layer2", Cos_PartsLayerEnum.Layer2},
			{"Layer3", Cos_PartsLayerEnum.Layer3},
			{"Layer4", Cos_PartsLayerEnum.Layer4},
			{"Layer5", Cos_PartsLayerEnum.Layer5},
			{"Layer6", Cos_PartsLayerEnum.Layer6},
			{"Layer7", Cos_PartsLayerEnum.Layer7},
			{"Layer8", Cos_PartsLayerEnum.Layer8},
			{"Layer9", Cos_PartsLayerEnum.Layer9}
		};

	/// <summary>
	/// Reverse of LayerNameLayerEnumDict. Cos_PartsLayerEnum.Unknown has no entry, so indexing with
	/// it throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<Cos_PartsLayerEnum, string> LayerEnumLayerNameDict =
		new Dictionary<Cos_PartsLayerEnum, string>()
		{
			{Cos_PartsLayerEnum.Base,   "Base"},
			{Cos_PartsLayerEnum.Layer1, "Layer1"},
			{Cos_PartsLayerEnum.Layer2, "Layer2"},
			{Cos_PartsLayerEnum.Layer3, "Layer3"},
			{Cos_PartsLayerEnum.Layer4, "Layer4"},
			{Cos_PartsLayerEnum.Layer5, "Layer5"},
			{Cos_PartsLayerEnum.Layer6, "Layer6"},
			{Cos_PartsLayerEnum.Layer7, "Layer7"},
			{Cos_PartsLayerEnum.Layer8, "Layer8"},
			{Cos_PartsLayerEnum.Layer9, "Layer9"}
		};

	/// <summary>各パーツのテクスチャのUVタイリングインデックス</summary>
	public static readonly int[,] TexCellID = new[,]
	{
		{0, 2, 4}, // 顔
		{0, 3, 6}, // 胸
		{0, 3, 6}, // 腹
		{0, 3, 6}, // 上腕
		{0, 3, 6}, // 前腕
		{0, 3, 6}, // 手首〜指先
		{0, 3, 6}, // 太腿
		{0, 2, 4}, // すね
		{0, 3, 6}  // 足
	};

	/// <summary>各パーツのテクスチャセルのサイズ</summary>
	public static readonly Vector2[] TexCellSize = {
		new Vector2(64, 64), // 顔
		new Vector2(64, 64), // 胸
		new Vector2(64, 64), // 腹
		new Vector2(64, 64), // 上腕
		new Vector2(64, 64), // 前腕
		new Vector2(64, 64), // 手
		new Vector2(64, 64), // 太腿
		new Vector2(64, 64), // すね
		new Vector2(64, 64)  // 足
	};

	// パーツ選択ウィンドウの横方向のパーツ数
	public static readonly int PartsSelectWinNumContentHorizontalMax = 3;

	// パーツ選択ウィンドウのプレビュー画像
	public static readonly int[] PartsPreviewDirMax = {
		8,  // 顔
		12, // 胸
		12, // 腹
		12, // 上腕
		12, // 前腕
		12, // 手
		12, // 太腿
		8,  // すね
		12, // 足
	};

	/// <summary>スタンス名</summary>
	public static string[] StanceName
	{
		get
		{
			// Any language other than EN gets the Japanese names. The static array itself is
			// returned, not a copy, so writing into the result changes the table for every caller.
			return (SaveData.inst.optionSettings.language == Language.EN ? StanceNameEN : StanceNameJP);
		}
	}

	/// <summary>フォーム名</summary>
	public static string[] FormName
	{
		get
		{
			// Chosen again on each read, so a language change shows up on the next access.
			return (SaveData.inst.optionSettings.language == Language.EN ? FormNameEN : FormNameJP);
		}
	}

	/// <summary>肌色設定 名称</summary>
	public static string[] SkinColorTypeName
	{
		get
		{
			// Same language switch; the two arrays are parallel, indexed by the same setting
			// value.
			return (SaveData.inst.optionSettings.language == Language.EN ? SkinColorTypeNameEN : SkinColorTypeNameJP);
		}
	}

	/// <summary>パーツ名: ボタン名</summary>
	public static string[] PartsName
	{
		get
		{
			// Each array has nine names in the same part order as DropdownPartsKind.
			return (SaveData.inst.optionSettings.language == Language.EN ? PartsNameEN : PartsNameJP);
		}
	}
}
