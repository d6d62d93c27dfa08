/*
 * Shows a match clock as four digit sprites, two for minutes and two for seconds, taken from
 * NumTex. Awake finds the images, sets inst and shows all zeros; SetMatchTime splits each value
 * into digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class DispMatchTime : MonoBehaviour 
{
    public static DispMatchTime inst;

	public DispMatchTime() {
	}

    public static DispMatchTime GetInst()
    {
        return inst;
    }

    void Awake()
    {
        inst = this;
		MinObj[ 0 ] = transform.Find( "Min_0" ).gameObject.GetComponent<Image>();
		MinObj[ 1 ] = transform.Find( "Min_1" ).gameObject.GetComponent<Image>();
		SecObj[ 0 ] = transform.Find( "Sec_0" ).gameObject.GetComponent<Image>();
		SecObj[ 1 ] = transform.Find( "Sec_1" ).gameObject.GetComponent<Image>();

        MinObj[ 0 ].sprite   = NumTex[ 0 ];
        MinObj[ 1 ].sprite   = NumTex[ 0 ];
        SecObj[ 0 ].sprite   = NumTex[ 0 ];
        SecObj[ 1 ].sprite   = NumTex[ 0 ];
    }
    /// <summary>
    /// Indexed by digit value 0 to 9.
    /// </summary>
    public Sprite[] NumTex = new Sprite[ 10 ];

	Image[] MinObj = new Image[ 2 ];
	Image[] SecObj = new Image[ 2 ];

	void Update () 
    {

	}

    public void SetMatchTime( MatchTime t )
    {
        // Index 0 is the ones digit and index 1 the tens digit. For example, min 7 and sec 45 give
        // min0 7, min1 0, sec0 5, sec1 4. Minutes of 100 or more keep only their last two digits.
        int min0 = t.min % 10;
        int min1 = ( t.min / 10 ) % 10;
        int sec0 = t.sec % 10;
        int sec1 = ( t.sec / 10 ) % 10;

        MinObj[ 0 ].sprite   = NumTex[ min0 ];
        MinObj[ 1 ].sprite   = NumTex[ min1 ];
        SecObj[ 0 ].sprite   = NumTex[ sec0 ];
        SecObj[ 1 ].sprite   = NumTex[ sec1 ];
    }

    public void SetDisp( bool sw )
    {
        gameObject.SetActive( sw );
    }
}
