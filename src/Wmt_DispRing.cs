using UnityEngine;
using System.Collections;

// ring edit
public class Wmt_DispRing : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		// Waits for the arena to be set up before the first frame of the edit scene goes on.
		yield return Ring.inst.SetupArena_ForMoveEdit();
	}
	
	// Update is called once per frame
	void Update () {
		Ring.inst.UpdateRing();
	}
}
