/*
 * Finds a scene object by name at Awake and hides it; SetOneShot shows it only when SW is 1.
 */
using UnityEngine;

public class OneShotForSamplePlayer : MonoBehaviour{

	GameObject OneShot_1;
	
	private void Awake()
    {
		OneShot_1 = GameObject.Find ("Entrance_00_OneShot_1");
		OneShot_1.SetActive (false);
	}
	
	void SetOneShot(int SW)
    {
		OneShot_1.SetActive (SW == 1);
	}
}
