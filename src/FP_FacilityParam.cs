/// <summary>
/// 練習施設レベルパラメーター参照用クラス
/// レベルは0からはじまります
/// </summary>
public class FP_FacilityParam{
	//各レベルに対応した体力回復効果値
	public int[] physicalRecovery;
	//各レベルに対応した無効化
	public int[] invalidInjury;
	//各レベルに対応した持続ダメージ回復
	public int[] injuryRecovery;
	//各レベルに対応した信頼性
	public int[] reliability;
	//各レベルに対応したスカウト成功率
	public int[] scoutSuccess;
	//各レベルに対応した所属可能人数
	public int[] wrestlerNum;
	//各レベルに対応した拡張費用
	public int[] expansionCost;
	//各レベルに対応した修理費用（施設のみ）
	public int[] repairCost;
	//各レベルに対応したランクポイント
	public int[] rankPoint;
	
	/// <summary>
	/// Each array is indexed by facility level from 0; the references are stored as given, without
	/// copying or length checks, so every array must cover the same levels.
	/// </summary>
	public FP_FacilityParam( int[] physical,int[] invInjury,int[] injuryRec,int[] reliabi,int[] scout,int[] wreNum,int[] expans,int[] repair,int[] rankp){
		physicalRecovery = physical;
		invalidInjury = invInjury;
		injuryRecovery = injuryRec;
		reliability = reliabi;
		scoutSuccess = scout;
		wrestlerNum = wreNum;
		expansionCost = expans;
		repairCost = repair;
		rankPoint = rankp;
	}
}
