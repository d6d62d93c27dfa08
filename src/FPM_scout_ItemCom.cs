/*
 * A single button cell: it holds a label, a selection sprite, a pull-down sprite and the button
 * object. The parent row toggles the selection, exposes the button for colliders and hit tests,
 * and swaps the button background.
 */
using UnityEngine;

public class FPM_scout_ItemCom : MonoBehaviour {

    [SerializeField] private UILabel _label;
    [SerializeField] private UISprite _select;
    [SerializeField] private UISprite _pulldown;
    [SerializeField] private GameObject _btnObj;

    /// <summary>
    /// When colorEnable is false, the label's color is left as it was.
    /// </summary>
    public void SetStr(string str, Color color, bool colorEnable)
    {
        _label.text = str;
        if (colorEnable == true)
        {
            _label.color = color;
        }
    }

    public void SetSelect(bool select)
    {
        _select.gameObject.SetActive(select);
    }

    public void SetPullDown(bool pullDown)
    {
        _pulldown.gameObject.SetActive(false);
    }

    public GameObject GetBtnObj()
    {
        return _btnObj;
    }

    /// <summary>
    /// Swaps the button's sprite name: the true case is the one the title row uses.
    /// </summary>
    public void SetBackGray(bool gray)
    {
        if (gray == true)
        {
            _btnObj.GetComponent<UISprite>().spriteName = "FPM_scout_koumokumei01";
        }
        else
        {
            _btnObj.GetComponent<UISprite>().spriteName = "FPM_scout_koumoku01";
        }
    }
}
