/*
 * Tag input panel of the workshop character-craft publish menu. Awake splits the inspector toggle
 * list into a three-toggle category group and a four-toggle gender group by Item index, and hooks
 * each toggle's pointer enter so that hovering selects it. Each frame Update restores a lost
 * selection, moves the cursor image onto the selected toggle's checkmark, and calls onClosed on
 * Cancel or right click. Category and gender pass in and out as a 1-based toggle position, with 0
 * meaning none is checked. CheckParts shows at most one of nine part images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Workshop_Menu キャラメイク情報入力 タグ選択
/// </summary>
public class Menu_Workshop_CharaCraft_InputTag : Menu_Workshop_MenuBase
{
    /// <summary>
    /// Nine members, matching the nine slots of m_PartsObj.
    /// </summary>
    public enum Parts
    {
        Face,
        Chest,
        Waist,
        UpperArm,
        LowerArm,
        Hand,
        Thigh,
        Calf,
        Feet,
    }

    //_________________________________________________

    public enum Item
    {
        /// <summary>
        /// These values are indexes into m_TagToggleList, so the toggles must be ordered in the
        /// inspector to follow this enum.
        /// </summary>
        Tag_Category_Body,          // カテゴリー：体型
        Tag_Category_Wear,          // カテゴリー：服
        Tag_Category_Accessory,     // カテゴリー：アクセサリー
        Tag_Gender_Male,            // 性別：男
        Tag_Gender_Female,          // 性別：女
        Tag_Ggender_Male_Unknown,   // 性別：男・不明
        Tag_Gender_Female_Unknown,  // 性別：女・不明

        Max
    }

    //_________________________________________________

    [SerializeField]
    private Text		m_LabelText;                    // ラベルテキスト

    [SerializeField]
    private Image		m_Cursor;                       // 表示中の方のカーソル

    /// <summary>
    /// Must hold at least nine entries, because Awake copies the first nine into m_PartsObj.
    /// </summary>
    [SerializeField]
    private GameObject[]	m_PartsList;                    // パーツリスト

    /// <summary>
    /// Must hold at least seven toggles; Awake reads up to index 6, Tag_Gender_Female_Unknown.
    /// </summary>
    [SerializeField]
    private Toggle[]    m_TagToggleList;                // トグルリスト

    /// <summary>
    /// Built in Awake, holding one checkmark per toggle at the same index, and used as the cursor
    /// position.
    /// </summary>
    private GameObject[]	m_TagCheckmarkObjList;      // トグルオブジェクトリスト

    private GameObject[]	m_PartsObj = new GameObject[9]; // パーツオブジェクト

    private Toggle[]    m_CategoryToggle = new Toggle[3];   // カテゴリトグル

    /// <summary>
    /// A toggle's 1-based position here is cast directly to and from Workshop_TagGender.
    /// </summary>
    private Toggle[]    m_GenderToggle = new Toggle[4];     // 性別トグル

    /// <summary>
    /// Remembered each frame so that Update can put the selection back after it is cleared.
    /// </summary>
    private GameObject m_SelectedObject = null;             // 選択中オブジェクト

    //_________________________________________________

    public OnClosed onClosed { get; set; }

    //_________________________________________________

    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        m_PartsObj[0] = m_PartsList[0];
        m_PartsObj[1] = m_PartsList[1];
        m_PartsObj[2] = m_PartsList[2];
        m_PartsObj[3] = m_PartsList[3];
        m_PartsObj[4] = m_PartsList[4];
        m_PartsObj[5] = m_PartsList[5];
        m_PartsObj[6] = m_PartsList[6];
        m_PartsObj[7] = m_PartsList[7];
        m_PartsObj[8] = m_PartsList[8];

        m_CategoryToggle[0] = m_TagToggleList[(int)Item.Tag_Category_Body];
        m_CategoryToggle[1] = m_TagToggleList[(int)Item.Tag_Category_Wear];
        m_CategoryToggle[2] = m_TagToggleList[(int)Item.Tag_Category_Accessory];

        m_GenderToggle[0] = m_TagToggleList[(int)Item.Tag_Gender_Male];
        m_GenderToggle[1] = m_TagToggleList[(int)Item.Tag_Gender_Female];
        m_GenderToggle[2] = m_TagToggleList[(int)Item.Tag_Ggender_Male_Unknown];
        m_GenderToggle[3] = m_TagToggleList[(int)Item.Tag_Gender_Female_Unknown];

        m_TagCheckmarkObjList = new GameObject[m_TagToggleList.Length];

        for (int i = 0; i < m_TagToggleList.Length; ++i)
        {
            // Every toggle needs a Menu_Workshop_UIEventHandler component, otherwise this call
            // fails at Awake.
            Menu_Workshop_UIEventHandler ev = m_TagToggleList[i].GetComponent<Menu_Workshop_UIEventHandler>();
            ev.onPointerEnter += OnCheckBoxCursor;
            m_TagCheckmarkObjList[i] = m_TagToggleList[i].transform.Find("Background/Checkmark").gameObject;
        }

        // All parts start hidden until CheckParts shows one.
        for (int i = 0; i < m_PartsObj.Length; ++i)
        {
            m_PartsObj[i].SetActive(false);
        }

        m_LabelText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Tag);
    }

    /// <summary>
    /// マウスカーソル下のチェックボックスを選択
    /// </summary>
    private void OnCheckBoxCursor(PointerEventData eventData)
    {
        // Walks two parents up from the entered object; entering the Checkmark, for example, goes
        // via Background up to the toggle, so the toggle itself is selected.
        SetGameObjectSelected(eventData.pointerEnter.gameObject.transform.parent.parent.gameObject);
    }

    void Start()
    {

    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // When something such as a click on empty space clears the selection, the last selected
        // object is selected again, so the pad or keys still have a target.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(m_SelectedObject);
        }

        m_SelectedObject = EventSystem.current.currentSelectedGameObject;

        // The cursor moves only when the selection is one of the tag toggles; otherwise it stays
        // where it was.
        for (int i = 0; i < m_TagToggleList.Length; ++i)
        {
            if (m_TagToggleList[i].gameObject == EventSystem.current.currentSelectedGameObject)
            {
                m_Cursor.transform.position = m_TagCheckmarkObjList[i].transform.position;
            }
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
           Input.GetMouseButtonDown(1))
        {
            // Called with no null check, so onClosed must be assigned before this panel updates.
            onClosed();
        }
    }

    /// <summary>
    /// パーツ表示
    /// </summary>
    /// <param name="subItem">カーソル位置にあるパーツ</param>

    public void CheckParts(Workshop_SubItem_CharaCraft subItem)
    {
        for (int i = 0; i < m_PartsObj.Length; ++i)
        {
            m_PartsObj[i].SetActive(false);
        }

        // None shows nothing; any other value maps to the slot one below it, so value 3 shows
        // m_PartsObj[2].
        if ((int)subItem == (int)Workshop_SubItem_CharaCraft.None)
        {
            return;
        }

        m_PartsObj[(int)subItem - 1].SetActive(true);
    }

    /// <summary>
    /// トグルをチェックする
    /// </summary>
    /// <param name="group">チェックしたいtoggleグループ</param>
    /// <param name="id">チェックしたいトグル</param>
    private void CheckToggle(Toggle[] group, int id)
    {
        // An id of 0 or less clears the whole group, while a positive id only turns group[id-1] on
        // and leaves the other toggles as they are.
        if (id <= 0)
        {
            for (int i = 0; i < group.Length; ++i)
            {
                group[i].isOn = false;
            }
        }
        else
        {
            group[id - 1].isOn = true;
        }
    }

    /// <summary>
    /// チェックしているトグルのIDを取得
    /// </summary>
    /// <param name="group">調べたいtoggleグループ</param>
    /// <returns>index+1</returns>
    public int GetCheckToggleId(Toggle[] group)
    {
        // Returns the position of the first checked toggle, 1-based; with the second on, the
        // result is 2, and with none on, it is 0.
        for (int i = 0; i < group.Length; ++i)
        {
            if (group[i].isOn)
            {
                return i + 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// カテゴリのトグルをチェックする
    /// </summary>
    /// <param name="category">チェックしたいカテゴリ</param>
    public void CheckCategory(Workshop_TagCategory category)
    {
        // Unknown values fall through to None and clear the group.
        switch (category)
        {
            default:
            case Workshop_TagCategory.None:
                CheckToggle(m_CategoryToggle, 0);
                break;
            case Workshop_TagCategory.Body:
                CheckToggle(m_CategoryToggle, 1);
                break;
            case Workshop_TagCategory.Wear:
                CheckToggle(m_CategoryToggle, 2);
                break;
            case Workshop_TagCategory.Accessory:
                CheckToggle(m_CategoryToggle, 3);
                break;
        }
    }

    /// <summary>
    /// 性別のトグルをチェックする
    /// </summary>
    /// <param name="gender">チェックしたい性別</param>
    public void CheckGender(Workshop_TagGender gender)
    {
        // The enum value is used as the id, so 0 clears the group and values must stay within 0 to
        // 4.
        CheckToggle(m_GenderToggle, (int)gender);
    }

    /// <summary>
    /// カテゴリを取得
    /// </summary>
    public Workshop_TagCategory GetTagCategory()
    {
        switch(GetCheckToggleId(m_CategoryToggle))
        {
            default:
            case 0: return Workshop_TagCategory.None;
            case 1: return Workshop_TagCategory.Body;
            case 2: return Workshop_TagCategory.Wear;
            case 3: return Workshop_TagCategory.Accessory;
        }
    }

    /// <summary>
    /// 性別を取得
    /// </summary>
    public Workshop_TagGender GetTagGender()
    {
        // Inverse of CheckGender: 0 when nothing is checked, otherwise the 1-based position cast
        // to the enum.
        return (Workshop_TagGender)GetCheckToggleId(m_GenderToggle);
    }

    /// <summary>
    /// ゲームオブジェクトを取得
    /// </summary>
    public override GameObject GetGameObject(int value)
    {
        // value is an Item index into the tag toggle list.
        return m_TagToggleList[value].gameObject;
    }

    /// <summary>
    /// アクティブ状態の設定
    /// </summary>
    public override void SetActive(bool isActive)
    {
        if (isActive)
        {
            // Activation selects the first toggle, Tag_Category_Body, and snaps the cursor to its
            // checkmark without waiting for Update.
            SetGameObjectSelected(GetGameObject(0));
            m_Cursor.transform.position = m_TagCheckmarkObjList[0].transform.position;
        }
        else
        {
            // Deactivation unchecks every tag toggle, so the next opening starts empty until
            // CheckCategory or CheckGender set it.
            for (int i = 0; i < m_TagToggleList.Length; ++i)
            {
                m_TagToggleList[i].isOn = false;
            }
        }

        base.SetActive(isActive);
    }

    public delegate void OnClosed();
};


// EOF
