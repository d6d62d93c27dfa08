public enum ThemeMusicID
{
	MaximumCrisis				=0,			// 「MAXIMUM CRISIS」
	ChaoticDarkness				=1,			// 「クワ゛オ゛ティック・タークネス」
	QueenOfThePlanet			=2,			// 「クィーン・オブ・ザ・プラネット」
	StandUpToTheSky				=3,			// 「スタンタ゛ッ・アッフ・ツ゛・スカイ」
	SakuraDanceAround			=4,			// 「SAKURA DANCE AROUND」
	EarlySummerWind				=5,			// 「初夏の風」
	/// <summary>
	/// Built-in themes take 0 to 5. Custom themes start at 10000, and the negative values are
	/// special markers.
	/// </summary>
	CustomThemeMusicIDStart		= 10000,	// ユーザー設定テーマ曲開始

	Invalid						=-1,		// 無効値
	UserSet						=-2,		// ユーザー設定テーマ曲

}
