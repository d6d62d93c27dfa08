/*
 * On Awake, walks this object and all its descendants recursively and puts every MeshRenderer
 * found on the sorting layer named by EFFECT_SORTING_LAYER_NAME.
 */
using UnityEngine;

public class Obj_SortLayer : MonoBehaviour {
	public	string EFFECT_SORTING_LAYER_NAME = "Dialog";

	// Use this for initialization
	void Awake () {
		SetSortingLayer( transform );
	}


    void SetSortingLayer( Transform parent ) {
		MeshRenderer rdr = parent.gameObject.GetComponent<MeshRenderer>();
		if( rdr != null ) {
            rdr.sortingLayerName = EFFECT_SORTING_LAYER_NAME;
		}
        foreach( Transform child in parent ) {
			SetSortingLayer( child );
        }
    }

}
