public enum Workshop_TagArea : int { 
	/// <summary>
	/// Max = 6 counts None as well.
	/// </summary>
	None = 0,		// 地方指定しない
	USA,			// アメリカ
	Japan,			// 日本
	Mexico,			// メキシコ
	Other_Country,	// その他の国
	Aerial,			// 空中
	Max				// 最大かず
}
