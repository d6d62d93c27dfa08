/*
 * Spawns referee objects from a prefab and keeps the created Referee in slot zero, reachable
 * through a static instance.
 */
using UnityEngine;

public class RefereeMan : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last RefereeMan to awaken wins.
	/// </summary>
	static public RefereeMan inst;		// 参照用

	public		GameObject	Prefab_Referee;					// 「レフェリー」のプレハブ
	public		Referee[]	RefereeObj = new Referee[1];	// 「レフェリー」のタスク

	////////////////////////////
	// 取得系
	////////////////////////////
	static public RefereeMan GetInst( ) {
		return inst;
	}

	////////////////////////////
	// イベント系
	////////////////////////////
	void Awake( ) {
		// 参照用
		inst = this;
	}

	// Use this for initialization
	void Start () {
	}

	// 「レフェリー」を生成
	public Referee CreateReferee( ) {

		// レフェリーを生成する
		int i = 0;
		GameObject obj = GameObject.Instantiate( Prefab_Referee ) as GameObject;
		// Each call overwrites slot zero. The earlier referee object is left in the scene.
		RefereeObj[ i ] = obj.GetComponent < Referee >( );
		
		return RefereeObj[ i ];
	}

	// レフェリー情報の取得
	public Referee GetRefereeObj( ) {
		// Returns whatever slot zero last held.
		return RefereeObj[ 0 ];
	}
}
