public enum DECAL_TYPE
{
	TEX_MAT,		// マット
	TEX_APRON,		// エプロン
	TEX_CORNER,		// コーナーマット
	TEX_POST,		// ポスト
}
