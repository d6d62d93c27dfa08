/*
 * Makes an object flash at random intervals of 2 to 10 seconds. Alpha jumps to 3 and decays by
 * 0.75 each frame while the scale grows 2% per frame.
 */
using UnityEngine;

public class Blink_Parts : MonoBehaviour
{
	private const float BLINK_TIME_MIM = 2;
	private const float BLINK_TIME_MAX = 10;

	private float Timer = 0;
	private float Alpha = 0;
	private float Scale = 1;

	void Awake () {
		Timer = Random.Range(BLINK_TIME_MIM,BLINK_TIME_MAX);
		Alpha = 0.0f;
		Ngui_Lib.change_color_alpha(this.gameObject, Alpha);
	}


	// Update is called once per frame
	void Update ()
	{
		Timer -= Time.deltaTime;
		if(Timer < 0){
			Timer = Random.Range(BLINK_TIME_MIM,BLINK_TIME_MAX);
			Alpha = 3;
			Scale = 1f;
		}
		if(Alpha > 0){
			Alpha *= 0.75f;
			if( Alpha < 0.05f )
				Alpha = 0;
			// Decay runs before display, so the first frames show 2.25, 1.69 and 1.27, all capped
			// to 1, and the fade begins at 0.95.
			float work_Alpha = Alpha;
			if(work_Alpha > 1.0f)
				work_Alpha = 1.0f;
			Ngui_Lib.change_color_alpha(this.gameObject, work_Alpha);
			this.gameObject.transform.localScale = new Vector3(Scale, Scale,Scale);
			Scale *= 1.02f;
		}
	}
}
