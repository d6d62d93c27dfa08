/*
 * Builds the scout list frame: five selectable rows stacked under a title row, plus one highlight
 * object that moves over the rows. Awake creates the rows and records where the highlight starts.
 * Start fills the title row with localized headings and gives the data rows colliders and their
 * indices. SetCursor pushes a (column, row) cursor to every data row and places the highlight,
 * while GetCursor turns a mouse hit on a row button back into those coordinates.
 */
using UnityEngine;

public class FPM_scout_Frame : MonoBehaviour
{
    [SerializeField] private FPM_scout_ItemAll _itemPrefab;

    [SerializeField] private Transform _itemTrs;
    [SerializeField] private GameObject _cursorObj;

    private Vector3 _curInitPos;

    /// <summary>
    /// Data rows are indices 0 to 4. Title aliases itemNum (5), so the title is the last of num (6)
    /// array elements.
    /// </summary>
    public enum eItem
    {
        itemNum = 5,
        title = itemNum,
        num = 6
    }

    FPM_scout_ItemAll[] _itemCom;

	/// <summary>
	/// One row per language index (0 and 1). The six columns are the headings that Start writes
	/// into the title row.
	/// </summary>
	public static string[,] FP_Scout_FrameTitle = new string[,] {
		{ "スカウト", "スタイル", "地域", "期間", "状態", "必要経費" },
		{ "Scout", "Style", "Territory", "Length", "Status", "Cost" }
	};

    /// <summary>
    /// Each data row lights its button at column xx only when yy matches that row's own index. The
    /// highlight hides for yy outside 0 to 4; otherwise it sits 36 units per row below its start,
    /// so yy = 3 puts it 108 below.
    /// </summary>
    public void SetCursor(int xx, int yy)
    {
        for(int i = 0; i < (int)eItem.itemNum; i++)
        {
            _itemCom[i].SetCursor(xx, yy);
        }

        if(yy < 0 || yy >= (int)eItem.itemNum)
        {
            _cursorObj.SetActive(false);
        }
        else
        {
            _cursorObj.SetActive(true);
            Vector3 pos = _curInitPos;
            pos.y -= yy * 36f;
            _cursorObj.transform.localPosition = pos;
        }
    }

    // true : アクティブ中 false : フレーム選択
    public bool GetCursor(ref int xx, ref int yy)
    {
        int tmpX = -1, tmpY = -1;

        // Checks the rows in order and stops at the first hit, giving yy as the row index and xx
        // as the button index. On false, both refs keep their values.
        for(int i = 0; i < _itemCom.Length; i++)
        {
            int idx = _itemCom[i].GetHitBtnIdx();
            if(idx != -1)
            {
                tmpY = i;
                tmpX = idx;
                break;
            }
        }

        if(tmpX != -1 && tmpY != -1)
        {
            xx = tmpX;
            yy = tmpY;
            return true;
        }

        return false;
    }

    public Vector3 GetListBoxPos(int xx, int yy)
    {
        return Vector3.one;
    }

    public void SetStr(int idx, FPM_scout_ItemAll.eBtn type, string str, Color color, bool colorEnable = true)
    {
        _itemCom[idx].SetStr(type, str, color, colorEnable);
    }

    public void SetStr(int idx, FPM_scout_ItemAll.eLabel type, string str, Color color, bool colorEnable = true)
    {
        _itemCom[idx].SetStr(type, str, color, colorEnable);
    }

    public void SetHyphen(int idx, bool hyphen)
    {
        _itemCom[idx].SetHyphen(hyphen);
    }

    //-----------------------------------

    // Use this for initialization
    void Awake()
    {
        _itemCom = new FPM_scout_ItemAll[(int)eItem.num];
        for (int i = 0; i < (int)eItem.num; i++)
        {
            _itemCom[i] = Instantiate(_itemPrefab, transform, false);

            Vector3 pos = _itemCom[i].transform.localPosition;
            // Data row i is placed 36*(i+1) below the prefab position, so row 0 sits at -36 and
            // row 4 at -180. The title keeps the prefab position above them.
            if (i == (int)eItem.title)
            {
            }
            else
            {
                pos.y -= 36f * (i + 1);
            }
            _itemCom[i].transform.localPosition = pos;
        }

        // SetCursor measures its offsets from this position.
        _curInitPos = _cursorObj.transform.localPosition;
    }

    void Start() {
        int language = (int)SaveData.GetLanguage();

        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eLabel.comName, FP_Scout_FrameTitle[language, 0], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eLabel.comName, FP_Scout_FrameTitle[language, 0], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eBtn.style, FP_Scout_FrameTitle[language, 1], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eBtn.area, FP_Scout_FrameTitle[language, 2], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eBtn.period, FP_Scout_FrameTitle[language, 3], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eBtn.state, FP_Scout_FrameTitle[language, 4], Color.white, enabled);
        _itemCom[(int)eItem.title].SetStr(FPM_scout_ItemAll.eLabel.notCost, FP_Scout_FrameTitle[language, 5], Color.white, enabled);
        // The title row shows its notCost label instead of the cost label.
        _itemCom[(int)eItem.title].SetHyphen(true);

        _itemCom[(int)eItem.title].SetBackGray(FPM_scout_ItemAll.eBtn.style, true);
        _itemCom[(int)eItem.title].SetBackGray(FPM_scout_ItemAll.eBtn.area, true);
        _itemCom[(int)eItem.title].SetBackGray(FPM_scout_ItemAll.eBtn.period, true);
        _itemCom[(int)eItem.title].SetBackGray(FPM_scout_ItemAll.eBtn.state, true);

        //背景変更
        _itemCom[(int)eItem.title].SetLabelBackSpriteName(FPM_scout_ItemAll.eLabel.comName, "FPM_scout_koumokumei02");
        _itemCom[(int)eItem.title].SetLabelBackSpriteName(FPM_scout_ItemAll.eLabel.cost, "FPM_scout_koumokumei03");

        for(int i = 0; i < _itemCom.Length; i++)
        {
            // An index of -1 never equals a cursor row, so the title is never highlighted. Only
            // data rows get colliders for mouse hit tests.
            if (i == (int)eItem.title)
            {
                _itemCom[i].SetMyIdx(-1);
            }
            else
            {
                _itemCom[i].SettingCollider();
                _itemCom[i].SetMyIdx(i);
            }
        }
    }
}
