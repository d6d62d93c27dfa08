/// <summary>
/// Slots of RingData.customTexFileName: the mat, the two aprons, the corner mats and the posts.
/// </summary>
public enum RingCustomTex
{
	Mat = 0,		// マット
	MatSide_L,		// エプロン(西)
	MatSide_R,		// エプロン(東)
	CornerMat,		// コーナーマット
	Pillar,			// ポスト
}
