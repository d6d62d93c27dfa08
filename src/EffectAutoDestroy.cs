/*
 * Removes its own game object once the particle system on its first child is no longer alive,
 * checked every frame.
 */
using UnityEngine;

public class EffectAutoDestroy : MonoBehaviour {

	//パーティクルへの参照
	ParticleSystem psys;
	void Awake()
	{						//子へあるパーティクルの情報を取得
		GameObject o = gameObject.transform.GetChild(0).gameObject;
		psys = o.GetComponent<ParticleSystem>();
	}

	//毎フレーム呼ばれる処理
	void Update()
	{
		if( psys.IsAlive() == false )
		{		//パーティクルが終了していたら自分を削除
			Destroy(gameObject);
		}
	}
}
