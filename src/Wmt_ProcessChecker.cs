using UnityEngine;
using UnityEngine.UI;

public class Wmt_ProcessChecker : MonoBehaviour {

    [SerializeField]
    RectTransform mBar;
    Vector3 mBarPos;

	// Use this for initialization
	void Start ()
    {
        mBarPos = Vector3.zero;
        mBarPos = mBar.localPosition;
	}

    // Update is called once per frame
    void Update ()
    {
        // Moves 500 units per second. A full sweep from -986 to 986 takes about 3.9 s.
        mBarPos.x += 500.0f * Time.deltaTime;

        // Jumps back to the left edge once past 986, so the bar keeps cycling while this object is
        // active.
        if( mBarPos.x > 986.0f )
        {
            mBarPos.x = -986.0f;
        }

        mBar.localPosition = mBarPos;
    }
}
