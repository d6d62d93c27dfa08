/*
 * Spins a loading circle and shows it only after the fade overlay has been fully opaque for a set
 * number of frames, hiding it whenever the overlay is not opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class Indicator : MonoBehaviour {

    public static Indicator inst = null;

	public GameObject circleObj;
	public GameObject baseObj;

    const float speed = 5.0f;
	float r = 0;
	const int defDelay = 5;
	int delay = defDelay;

    void Awake()
    {
        inst = this;
		
		DontDestroyOnLoad(gameObject);

		circleObj = this.gameObject.transform.Find("Image_Circle").gameObject;
		baseObj = this.gameObject.transform.Find("Image_Base").gameObject;
	}

	public void SetDelayFrm( int frm = defDelay )
	{
		delay= frm;
	}

	void Update()
	{
		r+= speed;
		if( r >= 360 )
        {
            r = 0;
        }

		circleObj.transform.rotation = Quaternion.Euler(0.0f, 0.0f, r * -1.0f);

		bool flg = Fade.GetInst().CheckAlphaMax();
		if( flg )
		{
			// The delay counts down only while the overlay is opaque and is reset only through
			// SetDelayFrm; with 5, the icon appears on the fifth opaque frame.
			delay-= 1;
			if(  delay > 0 )
			{
				return;
			}

			circleObj.SetActive( true );
			baseObj.SetActive( true );
		}
		else
        {
			circleObj.SetActive( false );
			baseObj.SetActive( false );
        }

    }
}
