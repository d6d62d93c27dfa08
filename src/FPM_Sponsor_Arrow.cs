/*
 * Shows or hides two arrow panels, index 0 for up and index 1 for down, by setting their alpha to
 * 1 or 0. Start fetches the objects from the InstanceObject list, sets their local x to 0.01 and
 * hides both, so it must run before InitArrow or SetArrow. InitArrow writes both states outright,
 * while SetArrow writes a panel only when its flag differs from the cached one.
 */
using UnityEngine;

public class FPM_Sponsor_Arrow : MonoBehaviour
{
    private GameObject[] arrow_obj;
    private UIPanel[] _arrow;
    private bool _up;
    private bool _down;
     
	// Use this for initialization
	void Start ()
    {
        // Only the first two objects of the list are used, and the list must hold at least two.
        arrow_obj = gameObject.GetComponent<InstanceObject>().GetObjList();
        _arrow = new UIPanel[arrow_obj.Length];

        //X位置補正
        Vector3 pos = arrow_obj[0].transform.localPosition;
        pos.x = 0.01f;
        arrow_obj[0].transform.localPosition = pos;

        _arrow[0] = arrow_obj[0].GetComponent<UIPanel>();

        pos = arrow_obj[1].transform.localPosition;
        pos.x = 0.01f;
        arrow_obj[1].transform.localPosition = pos;

        _arrow[1] = arrow_obj[1].GetComponent<UIPanel>();

        _arrow[0].alpha = 0;
        _arrow[1].alpha = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void InitArrow(bool up,bool down)
    {
        _up = up;
        _arrow[0].alpha = up ? 1 : 0;
        _down = down;
        _arrow[1].alpha = _down ? 1 : 0;
    }
    
    public void SetArrow(bool up,bool down)
    {
        //上
        if (_up != up)
        {
            _up = up;
            _arrow[0].alpha = up ? 1 : 0;
        }

        //下
        if (_down != down)
        {
            _down = down;
            _arrow[1].alpha = _down ? 1 : 0;
        }
    }
}
