public enum Wmt_PreviewSex{
/// <summary>
/// Male = 0 is the default.
/// </summary>
Male = 0,	// 男性
Female,		// 女性
}
