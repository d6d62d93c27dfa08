public enum Workshop_TagWeight : int{
	/// <summary>
	/// Max = 3 counts None as well.
	/// </summary>
	None = 0,		// 指定しない
	Heavyweight,	// ヘビー級
	JuniorHeavyweight,	// ジュニアヘビー級
	Max				// 最大数
}
