/// <summary>
/// Defence parameter a move is checked against: the index into WrestlerParam.defParam.
/// </summary>
public enum DefPrmType
{
	Shoot = 0,		// 打撃防御
	Kick,			// キック防御
	Throw,			// 投げ技防御
	Submission,		// 関節技防御
	Stretch,		// ストレッチ技防御
	FlyingAttack,	// 跳躍技防御
	Smash,			// 叩き技防御
	Lariat,			// ラリアット防御
	Counter,		// 切り返し
	Rough,			// ラフ攻撃防御
	ValeTudo,		// 総合系独特技防御
	Entertainment,	// エンタメ防御
}
