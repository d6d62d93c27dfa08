public enum Workshop_Visibility : int{
	/// <summary>
	/// Max = 4 counts None as well.
	/// </summary>
	None = 0,		// 指定なし
	Public,			// 公開！
	Friends_Only,	// フレンド限定公開！
	Hidden,			// 非公開
	Max				// 最大数
}
