/*
 * Puts a texture on the assigned mesh's material, and does nothing when no mesh renderer is
 * assigned.
 */
using UnityEngine;

public class FP_BG_Event : MonoBehaviour {

	[SerializeField]
	private MeshRenderer _bg;

	public void SetTexture(Texture tex) {
		if(_bg != null) {
			_bg.material.mainTexture = tex;
		}
	}
}
