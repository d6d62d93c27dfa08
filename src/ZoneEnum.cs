public enum ZoneEnum{
/// <summary>
/// The values are implicit, from 0 to 10, and there is no count member.
/// </summary>
InRing=0,	// 16m四方のリング
OutOfRing,	// リングの外
Apron,		// リングの外のマット
HorizontalRunway,	// 横方向の花道
OnCornerPost,	// リング外の四隅ロープ前
InsideCage,	// ケージの内側
OnCageCornerTop,// ケージ四隅ポスト上
OutsideCage,// ケージの外
SlopeRunway,//	斜めに延びた花道
Stage,//ステージ。後ろ2列
StageEntrance,//ステージ。前
}
