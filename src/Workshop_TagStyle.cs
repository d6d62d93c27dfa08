public enum Workshop_TagStyle : int{
	/// <summary>
	/// Max = 3 counts None as well.
	/// </summary>
	None = 0,			// 指定なし
	Pro_wrestlingStyle,	// プロレススタイル
	Cement_Style,		// セメントスタイル
	Max					// 最大数
}
