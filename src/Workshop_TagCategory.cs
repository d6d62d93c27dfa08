public enum Workshop_TagCategory : int{  
	/// <summary>
	/// Max = 6 counts None as well.
	/// </summary>
	None = 0,		// 指定しない
	Pro_Wrestler,	// プロレスラー
	MMA_Fighter,	// 総合格闘家
	Body,			// 体
	Wear,			// 服
	Accessory,		// アクセサリー
	Max				// 最大数
}
