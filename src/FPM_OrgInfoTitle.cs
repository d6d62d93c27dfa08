using UnityEngine;

public class FPM_OrgInfoTitle : MonoBehaviour {

    [SerializeField] UISprite _title = null; 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 0 picks the Japanese title art; any other value picks the English one.
    /// </summary>
    public void SetLanguage(int lang)
    {
        if(lang == 0)
        {
            _title.spriteName = "FPM_DANJ_title"; ;
        }
        else
        {
            _title.spriteName = "FPM_DANJ_title_e";
        }
    }
}
