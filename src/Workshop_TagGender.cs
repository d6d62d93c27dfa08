public enum Workshop_TagGender : int{
	/// <summary>
	/// Max = 5 counts None as well.
	/// </summary>
	None = 0		// 指定しない
	, Male 			// 男性
	, Female 		// 女性
	, Male_Unknown 	// 男性ではない
	, Female_Unknown// 女性ではない
	, Max			// 最大数
}
