/*
 * Spins its GameObject by -10 degrees about Z each frame, with no time scaling, for as long as it
 * is active.
 */
using UnityEngine;

/// <summary>
/// プレイヤーロード中に表示するアイコンクラス
/// </summary>
public class PlayerLoadingIcon : MonoBehaviour
{
    Vector3 rot;

	void Awake () 
    {
        rot = Vector3.zero;
        rot.z = -10.0f;
	}
	
	public void Update()
    {
        gameObject.transform.Rotate(rot);
	}
}
