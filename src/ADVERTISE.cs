/// <summary>
/// 宣伝方法
/// </summary>
public enum ADVERTISE
{
	/// <summary>
	/// MAX counts the methods and is not one itself.
	/// </summary>
	NOTHING = 0,
	POSTER,
	SNS,
	MAGAZINE,
	TELEVISION,
	MAX
}
