using UnityEngine;

/// <summary>
/// Removes the object named "Cursor" at start, if present.
/// </summary>
public class DebugCursor : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    GameObject obj = GameObject.Find("Cursor");
        if (obj)
        {
            Destroy(obj);
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
