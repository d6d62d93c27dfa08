public enum Workshop_Tag : int{
	/// <summary>
	/// Max = 5 gives one entry for each kind of tag.
	/// </summary>
	Style		= 0,	// スタイル
	Category	,		// カテゴリ
	Area		,		// 地方
	Class		,		// 体重区分
	Gender		,		// 性別
	Max					// 最大数
}
