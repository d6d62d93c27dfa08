/*
 * Destroys its own GameObject about three seconds after Start runs.
 */
using UnityEngine;

public class effect_observe : MonoBehaviour
{
    private float time;
    
	void Start ()
	{
        time = 3.0f;
	}
	
	void Update ()
	{
        //タイマー制限
        time -= Time.deltaTime;
        if (time < 0.0f) Destroy(this.gameObject);
	}
}
