/*
 * Plain record for one preset referee: ID, status parameters, two names, costume resource file and
 * DLC flags.
 */
using UnityEngine;
//プリセットレフェリー情報
public class PresetRefereeInfo{
	public RefereeID id;	//データベース格納ID
	public RefereeParam param = new RefereeParam();	//レフェリーステータス
	public string[] name = new string[ 2 ];
	public string costumeFileName;

	public DLCEnum dlc;						// DLCで追加されたレスラーならここにどのDLCか記録
	public bool isOnlyForFirePromoter;		//フィアールプロモーター専売フラグ

}
