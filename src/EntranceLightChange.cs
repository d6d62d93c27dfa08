/*
 * Sets this object's renderer materials to the listed colours while the component is enabled, and
 * back to white when it is disabled.
 */
using UnityEngine;

public class EntranceLightChange : MonoBehaviour
{
	public Color[] ChangeMaterialColors;
	
	void OnEnable ()
    {
		// Colours are matched to materials by index. sharedMaterials are the material assets
		// themselves, so every renderer using them sees the change.
		for (int i = 0; i < this.GetComponent<Renderer> ().sharedMaterials.Length; i++) {
			this.GetComponent<Renderer> ().sharedMaterials [i].color = ChangeMaterialColors [i];
		}
	}
	
	void OnDisable ()
    {
		for (int i = 0; i < this.GetComponent<Renderer> ().sharedMaterials.Length; i++) {
			this.GetComponent<Renderer> ().sharedMaterials [i].color = Color.white;
		}
	}
}
