/// <summary>
/// Settings of one computer level, read from DataBase/COMLevel (COMLevelDataManager).
/// </summary>
public class COMLevelData
{
	public int grappleAttackWait_Max;			///< 抑止の最大値
	public int grappleAttackWait_Min;			///< 抑止の最小値
	public int pushButtonNumPerSecond_Min;		///< ボタンの押下回数（最小）
	public int pushButtonNumPerSecond_Max;		///< ボタンの押下回数（最大）
	public int powerCompetitionProbability;		///< パワー勝負の発動率
	public int foxSleepProbability;				///< 意識飛ばし受け身の発生率
}
