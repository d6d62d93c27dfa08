/*
 * One row of the scout frame: four button cells (style, area, period, state) built from the
 * ItemCom prefab, plus a scout-name cell and a cost cell whose labels are found by child name.
 * eBtn and eLabel values index the cell and label arrays. The parent frame assigns the row index,
 * then drives highlighting through SetCursor and hit tests through GetHitBtnIdx.
 */
using UnityEngine;

public class FPM_scout_ItemAll : MonoBehaviour
{
    [SerializeField] private FPM_scout_ItemCom _item_comPrefab;
    [SerializeField] private GameObject _item_scoutPrefab, _item_keihiPrefab;

    [SerializeField] private Transform[] _item_comTrs;
    [SerializeField] private Transform _item_scoutTrs, _item_keihiTrs;

    private FPM_scout_ItemCom[] _itemCom;

    private GameObject _itemScout, _itemKeihi;
    private UILabel[] _label;

    private bool _enable;

    /// <summary>
    /// Compared with the cursor row in SetCursor; the title row uses -1.
    /// </summary>
    private int _myIdx;

    public enum eBtn
    {
        style,
        area,
        period,
        state,

        num
    }

    public enum eLabel
    {
        comName,
        cost,
        notCost,

        num
    }

    public void SetMyIdx(int idx)
    {
        _myIdx = idx;
    }

    /// <summary>
    /// Requires Awake to have built the cells. Without these colliders, GetHitBtnIdx cannot match a
    /// mouse hit on the buttons.
    /// </summary>
    public void SettingCollider()
    {
        for(int i = 0; i < _itemCom.Length; i++){
            Ngui_Lib.AddBoxCollider(_itemCom[i].GetBtnObj(), -10f);
        }
    }

    /// <summary>
    /// Returns the index of the cell whose button is the object under the mouse. It returns -1 when
    /// nothing is hit or the hit is outside this row.
    /// </summary>
    public int GetHitBtnIdx()
    {
        int idx = -1;

        if(Menu_MouseInput.Check_HitObject())
        {
            GameObject hitObj = Menu_MouseInput.GetHiTObject();
            for (int i = 0; i < _itemCom.Length; i++)
            {
                if (hitObj == _itemCom[i].GetBtnObj())
                {
                    idx = i;
                    break;
                }
            }
        }

        return idx;
    }

    public void SetBtnEnable(bool enable)
    {
        _enable = enable;
    }

    /// <summary>
    /// For a row with index 2, cursor (1,2) selects the area cell and clears the rest. Cursor (1,3)
    /// leaves xTmp at -1 and clears every cell.
    /// </summary>
    public void SetCursor(int xx, int yy)
    {
        int xTmp = -1;
        if(yy == _myIdx){
            xTmp = xx;
        }

        for(int i = 0; i < _itemCom.Length; i++){
            if(xTmp == i){
                _itemCom[i].SetSelect(true);
            }
            else{
                _itemCom[i].SetSelect(false);
            }
        }
    }

    public void SetStr(eBtn type, string str, Color color, bool colorEnable)
    {
        _itemCom[(int)type].SetStr(str, color, colorEnable);
    }

    /// <summary>
    /// When colorEnable is false, the label keeps its current color.
    /// </summary>
    public void SetStr(eLabel type, string str, Color color, bool colorEnable)
    {
        _label[(int)type].text = str;
        if(colorEnable == true)
        {
            _label[(int)type].color = color;
        }
    }

    /// <summary>
    /// comName changes the scout cell's background; any other label value changes the cost cell's
    /// background.
    /// </summary>
    public void SetLabelBackSpriteName(eLabel label, string sprName)
    {
        if (label == eLabel.comName)
        {
            UISprite back = _itemScout.transform.Find("FPM_scout_koumoku02").GetComponent<UISprite>();
            back.spriteName = sprName;
        }
        else
        {
            UISprite back = _itemKeihi.transform.Find("FPM_scout_koumoku03").GetComponent<UISprite>();
            back.spriteName = sprName;
        }
    }

    /// <summary>
    /// Shows exactly one of the two cost labels: true shows notCost and hides cost.
    /// </summary>
    public void SetHyphen(bool hyphen)
    {
        _label[(int)eLabel.cost].gameObject.SetActive(!hyphen);
        _label[(int)eLabel.notCost].gameObject.SetActive(hyphen);
    }

    public void SetBackGray(eBtn idx, bool gray)
    {
        _itemCom[(int)idx].SetBackGray(gray);
    }

    //-----------------------------------

    // Use this for initialization
    void Awake()
    {
        _itemCom = new FPM_scout_ItemCom[(int)eBtn.num];
        for (int i = 0; i < _itemCom.Length; i++)
        {
            // _item_comTrs needs one transform per eBtn value, four in all.
            _itemCom[i] = Instantiate(_item_comPrefab, _item_comTrs[i], false);
        }

        _itemScout = Instantiate(_item_scoutPrefab, _item_scoutTrs, false);
        _itemKeihi = Instantiate(_item_keihiPrefab, _item_keihiTrs, false);

        _label = new UILabel[(int)eLabel.num];
        // The instantiated prefabs must contain children with these names, or GetComponent fails
        // on the null Find result.
        _label[(int)eLabel.comName] = _itemScout.transform.Find("Label_name").GetComponent<UILabel>();
        _label[(int)eLabel.cost] = _itemKeihi.transform.Find("Label_num_r").GetComponent<UILabel>();
        _label[(int)eLabel.notCost] = _itemKeihi.transform.Find("Label_num_c").GetComponent<UILabel>(); ;
    }

    void Start()
    {
        // Every cell starts unselected.
        for(int i = 0; i < _itemCom.Length; i++){
            _itemCom[i].SetSelect(false);
            _itemCom[i].SetPullDown(false);
        }
    }
}
