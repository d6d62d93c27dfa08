/*
 * Lets the user pick upload tags from a list of checkbox toggles, split into an area group of five
 * and a gender group of four, using pad, keyboard or mouse. Awake splits the serialized toggle
 * list into the two groups by the Item enum and hooks pointer, select and submit events to cursor
 * and decide sounds. Each frame, Update keeps something selected, moves the cursor image onto the
 * selected toggle's checkmark and reports closing on cancel or right click. Callers read and write
 * each group as a 1-based id, where 0 means nothing is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Referee 情報入力画面 [Workshop学習ツール用]
/// </summary>
public class Menu_Workshop_Referee_InputTag : Menu_Workshop_MenuBase
{
    //----- params -----

    // 定数 ---------------------------------------------

    /// <summary>
    /// [サブアイテム] 識別子
    /// </summary>
    public enum Item
    {
        /// <summary>
        /// These values double as indexes into m_TagToggleList, so the serialized list must follow
        /// this order: five area toggles, then four gender toggles.
        /// </summary>
        Tag_Area_USA = 0,           // アメリカ
        Tag_Area_Japan,             // 日本
        Tag_Area_Mexico,            // メキシコ
        Tag_Area_Other_Country,     // その他の国
        Tag_Area_Aerial,            // 空中

        Tag_Gender_Male,            // 男性
        Tag_Gender_Female,          // 女性
        Tag_Gender_MaleUnknown,     // 男性(不明)
        Tag_Gender_FemaleUnknown,   // 女性(不明)

        Max
    };

    // 変数 ---------------------------------------------

    //----- field -----

    [SerializeField]
    // 項目ラベル
    private Text m_LabelText;

    [SerializeField]
    // カーソル
    private Image m_Cursor;

    /// <summary>
    /// Every entry needs a Menu_Workshop_UIEventHandler and a Background/Checkmark child, since
    /// Awake reads both for each toggle.
    /// </summary>
    [SerializeField]
    // タグトグルリスト(タグ追加時にここは変更する)
    private Toggle[] m_TagToggleList;

    // タグごとのチェックマークリスト
    private GameObject[] m_TagCheckmarkObjList;

    /// <summary>
    /// Area toggles in Item order at indexes 0 to 4; id n from CheckArea or GetTagArea refers to
    /// index n - 1.
    /// </summary>
    private Toggle[] m_AreaToggle;

    /// <summary>
    /// Gender toggles in Item order at indexes 0 to 3, with the same 1-based id mapping.
    /// </summary>
    private Toggle[] m_GenderToggle;

    // 前回の選択オブジェクト
    private GameObject m_SelectedObject;

    //----- methods -----

    public delegate void OnClosed();

    /// <summary>
    /// Raised from Update on cancel input, so it must be set while this screen is active.
    /// </summary>
    public OnClosed onClosed { get; set; }

    //------------------------------
    // 起動時処理
    //------------------------------
    private void Awake()
    {
        // トグル割り当て
        this.m_AreaToggle = new Toggle[5];
        this.m_AreaToggle[0] = this.m_TagToggleList[(int)Item.Tag_Area_USA];
        this.m_AreaToggle[1] = this.m_TagToggleList[(int)Item.Tag_Area_Japan];
        this.m_AreaToggle[2] = this.m_TagToggleList[(int)Item.Tag_Area_Mexico];
        this.m_AreaToggle[3] = this.m_TagToggleList[(int)Item.Tag_Area_Other_Country];
        this.m_AreaToggle[4] = this.m_TagToggleList[(int)Item.Tag_Area_Aerial];

        this.m_GenderToggle = new Toggle[4];
        this.m_GenderToggle[0] = this.m_TagToggleList[(int)Item.Tag_Gender_Male];
        this.m_GenderToggle[1] = this.m_TagToggleList[(int)Item.Tag_Gender_Female];
        this.m_GenderToggle[2] = this.m_TagToggleList[(int)Item.Tag_Gender_MaleUnknown];
        this.m_GenderToggle[3] = this.m_TagToggleList[(int)Item.Tag_Gender_FemaleUnknown];

        // タグトグルごとのリスナ登録
        this.m_TagCheckmarkObjList = new GameObject[this.m_TagToggleList.Length];
        for (int i = 0; i < this.m_TagToggleList.Length; ++i)
        {
            // マウスオーバー
            Menu_Workshop_UIEventHandler ueh = this.m_TagToggleList[i].GetComponent<Menu_Workshop_UIEventHandler>();
            // These handlers only play sounds and move the selection; no tag value is written
            // here.
            ueh.onPointerEnter += OnCheckBoxCursor;
            ueh.onPointerClick += OnDecide;

            // カーソル
            ueh.onSelect += this.OnSelect;
            ueh.onSubmit += OnDecide;

            // チェックマーク
            this.m_TagCheckmarkObjList[i] = this.m_TagToggleList[i].transform.Find("Background/Checkmark").gameObject;
        }

        // ラベルテキストを有効
        this.m_LabelText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Tag);
    }

    //--------------------------
    // カーソル/選択 音
    //--------------------------
    public void OnSelect(BaseEventData eventData)
    {
        // m_SelectedObject holds last frame's selection, saved in Update, so the cursor sound
        // plays only when the selection actually moves to a new object.
        GameObject currentObj = eventData.selectedObject;
        if (currentObj == null || currentObj == m_SelectedObject)
        {
            return;
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Submit events are not pointer events, so they always pass the check; clicks play the decide
    /// sound only for the left button.
    /// </summary>
    private void OnDecide(BaseEventData eventData)
    {
        //左クリックのみ受け付ける
        if (eventData is PointerEventData && ((PointerEventData)eventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Climbs two parents from the object under the pointer to reach the toggle and selects it,
    /// which also makes Update move the cursor there on the next frame.
    /// </summary>
    private void OnCheckBoxCursor(PointerEventData eventData)
    {
        //チェックボックスにマウスカーソルが乗ったらカーソル移動
        SetGameObjectSelected(eventData.pointerEnter.gameObject.transform.parent.parent.gameObject); //3親移動 (checkmark -> background -> checkboxObj)
    }

    //------------------------------
    // 開始時処理
    //------------------------------
    private void Start()
    {
        // 何もしない
    }

    //------------------------------
    // 稼動時処理
    //------------------------------
    private void Update()
    {
        //未選択なら以前の選択状態に戻す
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // Clicking empty space clears the EventSystem selection; restoring the previous object
            // keeps pad navigation working.
            EventSystem.current.SetSelectedGameObject(m_SelectedObject);
        }

        //前回の入力を保存
        m_SelectedObject = EventSystem.current.currentSelectedGameObject;

        //カーソル表示(チェックマークに重ねる表示)
        for (int i = 0; i < this.m_TagToggleList.Length; ++i)
        {
            //同一オブジェクトを見つけたら移動
            if (this.m_TagToggleList[i].gameObject == EventSystem.current.currentSelectedGameObject)
            {
                // The cursor is placed over the selected toggle's checkmark; if the selection is
                // outside the list, the cursor stays where it was.
                this.m_Cursor.transform.position = this.m_TagCheckmarkObjList[i].transform.position;
            }
        }

        //クローズ報告
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || UnityEngine.Input.GetMouseButtonDown(1))
        {
            this.onClosed();
        }
    }

    //----------------------------------------------------
    // 同タググループ内で対象のみチェックマーク、他はチェック外す
    //----------------------------------------------------
    private void CheckToggle(Toggle[] group, int id)
    {
        // 排他なので全解除
        if (id == 0)
        {
            // A nonzero id turns on one toggle and does not clear the others in this method; an id
            // above the group size is out of range.
            for (int i = 0; i < group.Length; ++i)
            {
                group[i].isOn = false;
            }
            // This return is needed, since without it id 0 would reach group[-1].
            return;
        }

        // どれかひとつにチェックを入れる
        // グループ内の先頭からid-1の位置をON
        group[id - 1].isOn = true;
    }

    //-------------------
    // チェック取得
    //-------------------
    public int GetCheckToggleId(Toggle[] group)
    {
        // Returns the 1-based position of the first checked toggle: only the third area toggle on
        // gives 3, none on gives 0, and if several are on the lowest index wins.
        for (int i = 0; i < group.Length; ++i)
        {
            if (group[i].isOn == true)
            {
                return i + 1;
            }
        }

        return 0;
    }

    //-------------------
    // 地域チェック
    //-------------------
    public void CheckArea(Workshop_TagArea area)
    {
        // The enum value is passed straight through as the 1-based id, so Workshop_TagArea values
        // must line up with the area toggle order.
        this.CheckToggle(this.m_AreaToggle, (int)area);
    }

    //-------------------
    // 性別チェック
    //-------------------
    public void CheckGender(Workshop_TagGender gender)
    {
        this.CheckToggle(this.m_GenderToggle, (int)gender);
    }

    //-------------------
    // 地域取得
    //-------------------
    public Workshop_TagArea GetTagArea()
    {
        // Inverse of CheckArea: the 1-based id, or 0 for none, is cast back to Workshop_TagArea.
        return (Workshop_TagArea)this.GetCheckToggleId(this.m_AreaToggle);
    }

    //-------------------
    // 性別取得
    //-------------------
    public Workshop_TagGender GetTagGender()
    {
        return (Workshop_TagGender)this.GetCheckToggleId(this.m_GenderToggle);
    }

    //------------------------------
    // ゲームオブジェクトを戻す
    //------------------------------
    public override GameObject GetGameObject(int value)
    {
        // value indexes the combined list, so it follows Item order.
        return this.m_TagToggleList[value].gameObject;
    }

    /// <summary>
    /// アクティブ状態をセットする
    /// </summary>
    /// <param name="isActive"></param>
    public override void SetActive(bool isActive)
    {
        // Opening selects the first toggle and places the cursor on it; closing unchecks every
        // toggle, so tags must be read with GetTagArea and GetTagGender before hiding.
        if (isActive)
        {
            // 先頭を選択状態にする
            SetGameObjectSelected(GetGameObject(0));

            // カーソル (先頭位置)
            this.m_Cursor.transform.position = this.m_TagCheckmarkObjList[0].transform.position;
        }
        else
        {
            for (int i = 0; i < this.m_TagToggleList.Length; ++i)
            {
                this.m_TagToggleList[i].isOn = false;
            }
        }

        base.SetActive(isActive);
    }
}
