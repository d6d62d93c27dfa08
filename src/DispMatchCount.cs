/*
 * Shows the match number as a single sprite picked from NumTex, through a static inst set in
 * Awake; Awake also shows match 1 at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DispMatchCount : MonoBehaviour 
{
    public static DispMatchCount inst;

	public DispMatchCount() {
	}

    public static DispMatchCount GetInst()
    {
        return inst;
    }

    void Awake()
    {
        inst = this;
		matchCntObj = transform.Find( "Image_MatchCount" ).gameObject.GetComponent<Image>();
        SetMatchCount( 1 );
    }

    public Sprite[] NumTex = new Sprite[ 3 ];
    Image matchCntObj;

	void Update () 
    {
	
	}

    public void SetMatchCount( int cnt )
    {
        // Clamps to 1..3 before indexing, so 0 shows NumTex[0] and 5 shows NumTex[2].
        if ( cnt < 1 ) cnt = 1;
        if ( cnt > 3 ) cnt = 3;

        matchCntObj.sprite = NumTex[ cnt - 1 ];
    }

    public void SetDisp( bool sw )
    {
        gameObject.SetActive( sw );
    }
}
