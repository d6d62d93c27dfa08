/*
 * Board showing a preferred style and a preferred area, with back and decision buttons. Awake
 * creates the two buttons, and Start writes localized titles, button sprites, button text and
 * colliders. SetCursor highlights a button when the cursor row matches, and GetCursor reports
 * which button the mouse is over.
 */
using UnityEngine;

public class FPM_scout_StyleBoard : MonoBehaviour
{
    public static string[,] FP_Scout_boardTitle = new string[,] {
        { "得意なスタイル", "得意な地域" },
		{ "Preferred Style", "Preferred Territory" }
    };

    /// <summary>
    /// Indices into _label: 0 and 1 are the titles, 2 and 3 the values. titleNum bounds the title
    /// loop in Start, and the aliases share those values.
    /// </summary>
    enum eLabel
    {
        titleNum = 2,
        beginTitle = 0,
        styleTit = beginTitle,
        areaTit = 1,
        endTitle = titleNum,
        style = 2,
        area = 3,

        num = 4,
    }

    public enum eBtn
    {
        back,
        decision,

        num
    }

    [SerializeField] private GameObject _dialogBtnPrefab;
    [SerializeField] private Transform[] _dialogBtnTrs;
    [SerializeField] private UILabel[] _label;

    private GameObject[] _dialogBtn;

    private int _myIdx;

    private Ngui_Lib ngui;   // 操作用

    public void SetMyYIdx(int yIdx)
    {
        _myIdx = yIdx;
    }

    // 得意スタイル反映
    public void SetStyle(string style)
    {
        _label[(int)eLabel.style].text = style;
    }

    // 得意地域反映
    public void SetArea(string area)
    {
        _label[(int)eLabel.area].text = area;
    }

    /// <summary>
    /// The button at column xx gets dialog_button_02 when yy matches this board's index. Every
    /// other button gets dialog_button_01, so a non-matching row sets both buttons to 01.
    /// </summary>
    public void SetCursor(int xx, int yy)
    {
        int xTmp = -1;
        if(yy == _myIdx){
            xTmp = xx;
        }

        for(int i = 0; i < _dialogBtn.Length; i++){
            if(xTmp == i){
                ngui.changeTexture(_dialogBtn[i], "dialog_button_02");
            }
            else
            {
                ngui.changeTexture(_dialogBtn[i], "dialog_button_01");
            }
        }
    }

    /// <summary>
    /// Sets xx to the index of the hit button and returns true; otherwise xx is left unchanged.
    /// </summary>
    public bool GetCursor(ref int xx)
    {
        if (Menu_MouseInput.Check_HitObject())
        {
            GameObject hitObj = Menu_MouseInput.GetHiTObject();
            for (int i = 0; i < _dialogBtn.Length; i++)
            {
                if (hitObj == _dialogBtn[i].gameObject)
                {
                    xx = i;
                    return true;
                }
            }
        }

        return false;
    }

    //-----------------------------------

    void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        _dialogBtn = new GameObject[(int)eBtn.num];
        for (int i = 0; i < _dialogBtn.Length; i++)
        {
            _dialogBtn[i] = Instantiate(_dialogBtnPrefab, _dialogBtnTrs[i], false);
        }
    }

    // Use this for initialization
    void Start()
    {
        int language = (int)SaveData.GetLanguage();

        // The title table has two rows, so the language value has to be 0 or 1.
        for (int i = 0; i < (int)eLabel.titleNum; i++)
        {
            _label[i].text = FP_Scout_boardTitle[language, i];
        }

        for (int i = 0; i < _dialogBtn.Length; i++)
        {
            // スプライト変更
            ngui.changeTexture(_dialogBtn[i], "dialog_button_02");

            // ラベル入れ替え
            if (i == (int)eBtn.back)
            {
                // Only Language.JP gets the Japanese text; every other language gets English.
                // Child 0 of each button holds its label.
                if (language == (int)Language.JP)
                {
                    Ngui_Lib.setText(_dialogBtn[i].transform.GetChild(0).gameObject, "戻る");
                }
                else
                {
                    Ngui_Lib.setText(_dialogBtn[i].transform.GetChild(0).gameObject, "Return");
                }
            }
            else
            {
                if (language == (int)Language.JP)
                {
                    Ngui_Lib.setText(_dialogBtn[i].transform.GetChild(0).gameObject, "決定");
                }
                else
                {
                    Ngui_Lib.setText(_dialogBtn[i].transform.GetChild(0).gameObject, "OK");
                }
            }

            // 当たり判定
            Ngui_Lib.AddBoxCollider(_dialogBtn[i].gameObject, -10f);
        }
    }

}
