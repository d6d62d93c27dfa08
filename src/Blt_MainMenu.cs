/*
 * Builds the three-button main menu. Awake finds each button by name and wires its UI events to
 * handlers here. It also looks up the cursor, the blink mark and the optional guide, and fills the
 * labels and guide texts in English or Japanese from the saved language. A click or submit on a
 * button raises the matching public delegate and plays a sound. Selecting a button moves the
 * cursor, updates the guide text and restarts the blink. Hover selection goes through the
 * Blt_MenuBase helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


// メインメニュー画面のスクリプト
public class Blt_MainMenu : Blt_MenuBase
{
    // プロパティ ---------------------------------------------------------------



    // 変数 ---------------------------------------------------------------------



    // 定数 ---------------------------------------------------------------------



    // イベントハンドラー -----------------------------------------------------------
    public delegate void OnNewDecided();
    public delegate void OnLoadDecided();
    public delegate void OnReturnDecided();
    public delegate void OnCancel();

    /// <summary>
    /// These delegates are invoked without a null check, so each needs a target before its event
    /// can fire. The Return button never raises onCancel, because its cancel event is routed to
    /// ReturnDecided.
    /// </summary>
    public OnNewDecided onNewDecided { get; set; }
    public OnLoadDecided onLoadDecided { get; set; }
    public OnReturnDecided onReturnDecided { get; set; }
    public OnCancel onCancel { get; set; }



    // メインメニューのボタンの要素数
    public enum Item
    {
        New,     // 新規ベルト作成
        Load,    // データロード
        Return,  // 戻る
        Num,
    };
    /// <summary>
    /// These are child object names, indexed by Item. MenuSelect compares against the same strings,
    /// so renaming a child means changing both places.
    /// </summary>
    private static string[] ItemName = { "NewCreate", "DataLoad", "Return" };

    /// <summary>
    /// オブジェクト
    /// </summary>
    public GameObject[] buttonObj = new GameObject[(int)Item.Num];
    public static Blt_MainMenu inst;

    #region Expert thumb
    RectTransform m_Marker;        // メニュー項目を選択するカーソル
    Vector2       m_MarkTopPos;    // メニュー１番目の項目の位置座標
    Guide         GuideScript;     // 説明の台詞を吐くキャラクター「ガイド」のスクリプト
    Blt_MenuMarker m_Mark;          // メニュー項目選択時の点滅マーク
    string        m_CreateComment; // 新規作成メニュー項目選択時の「ガイド」の解説
    string        m_LoadComment;   // データロードメニュー項目選択時の「ガイド」の解説
    string        m_ReturnComment; // 戻るメニュー項目選択時の「ガイド」の解説
    #endregion



    // Initialization
    void Awake()
    {
        inst = this;
        // Each Find assumes the child exists. A missing name makes .gameObject throw, and the rest
        // of Awake does not run.
        for (int i = 0; i < (int)Item.Num; ++i)
        {
            buttonObj[i] = transform.Find(ItemName[i]).gameObject;
        }
        Blt_UIEventHandler eventHandler = null;
        eventHandler = buttonObj[(int)Item.New].GetComponent<Blt_UIEventHandler>();
        eventHandler.onPointerClick += NewDecided;
        eventHandler.onSubmit += NewDecided;
        eventHandler.onSelect += MenuSelect;
        eventHandler.onCancel += Cancel;
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onMove += OnMove;

        eventHandler = buttonObj[(int)Item.Load].GetComponent<Blt_UIEventHandler>();
        eventHandler.onPointerClick += LoadDecided;
        eventHandler.onSubmit += LoadDecided;
        eventHandler.onSelect += MenuSelect;
        eventHandler.onCancel += Cancel;
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onMove += OnMove;
        
        // Return binds onCancel to ReturnDecided rather than Cancel. Cancelling while Return is
        // selected therefore acts like choosing Return and plays the select sound, not the cancel
        // sound.
        eventHandler = buttonObj[(int)Item.Return].GetComponent<Blt_UIEventHandler>();
        eventHandler.onPointerClick += ReturnDecided;
        eventHandler.onSubmit += ReturnDecided;
        eventHandler.onSelect += MenuSelect;
        eventHandler.onCancel += ReturnDecided;
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onMove += OnMove;
        
        #region Expert thumb
        m_Marker     = transform.Find("Marker").GetComponent<RectTransform>();
        // The cursor's position in the scene marks the first item, and MenuSelect derives the
        // other positions from it.
        m_MarkTopPos = m_Marker.anchoredPosition;
        // The guide is optional. Without a Guide object, GuideScript stays null and MenuSelect
        // skips the text update.
        GameObject go = GameObject.Find("Guide");
        if (go != null)
        {
            GuideScript = go.GetComponent<Guide>();
        }
        m_Mark = this.GetComponentInChildren<Blt_MenuMarker>();
        Language language = SaveData.inst.optionSettings.language;
        Text text = null;
        text = transform.Find("NewCreate/Text").GetComponent<Text>();
        text.text = (language == Language.EN) ? "Create" : "新規作成";
        text = transform.Find("DataLoad/Text").GetComponent<Text>();
        text.text = (language == Language.EN) ? "Load Belt" : "ベルトをロード";
        text = transform.Find("Return/Text").GetComponent<Text>();
        text.text = (language == Language.EN) ? "Return" : "戻る";

        m_ReturnComment = (language == Language.EN) ? "Return to Main Menu" : "メインメニューに戻ります。";
        m_CreateComment = (language == Language.EN) ? "Create new belt." : "新しいベルトを作ります。";
        m_LoadComment   = (language == Language.EN) ? "Load custom belt for further edits. You can overwrite the current data or create new save data." : "作成済のベルトを読み込んで再編集します。セーブは別ファイルにも行えるので上書きの有無も選べます。";
        #endregion
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
    }

    // new belt creation button decided callback
    private void NewDecided(BaseEventData eventData)
    {
        // The button is ignored while Blt_Main.inst.EditDialog_OK is non-null. For pointer events
        // only the left button counts. Submit events are not PointerEventData, so they skip that
        // check. LoadDecided and ReturnDecided use the same guards.
        if (Blt_Main.inst.EditDialog_OK != null) { return; }
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onNewDecided();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // belt load button decided callback
    private void LoadDecided(BaseEventData eventData)
    {
        if (Blt_Main.inst.EditDialog_OK != null) { return; }
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onLoadDecided();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // return button decided callback
    private void ReturnDecided(BaseEventData eventData)
    {
        if (Blt_Main.inst.EditDialog_OK != null) { return; }
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onReturnDecided();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // cancelled callback
    private void Cancel(BaseEventData eventData)
    {
        // This handler has no dialog or button check, so a cancel on New or Load always raises
        // onCancel and plays the cancel sound.
        onCancel();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    private void OnPointerEnter(PointerEventData eventData)
    {
        if (EventSystem.current != null) {
            // Hovering selects the object and plays the cursor sound only when it differs from the
            // current selection. Resting the pointer on the already selected button stays silent.
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
                SetGameObjectSelected(eventData);
                #region Expert thumb
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                #endregion
            }
        }
    }

    private void OnMove(AxisEventData eventData)
    {
        // Left and right moves make no sound.
        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down) {
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        }
    }

    private void MenuSelect(BaseEventData eventData)
    {
        if (eventData.selectedObject == null) {
            return;
        }
        #region Expert thumb
        GameObject item = eventData.selectedObject;
        // Items sit 40 units apart: NewCreate uses the top position, DataLoad top.y − 40 and
        // Return top.y − 80, and x never changes. For example, with a top y of 100, Return puts
        // the cursor at y 20.
        if (item.name == "NewCreate") {
            m_Marker.anchoredPosition = m_MarkTopPos;
            if (GuideScript != null) {
                GuideScript.SetText(m_CreateComment);
            }
            // StartAnimation resets the marker's scale factor to 2. Its scale jumps to 3, then the
            // excess over 1 shrinks by 0.8 each frame (3, 2.6, 2.28, …). Object names other than
            // the three leave the cursor, guide and mark unchanged.
            m_Mark.StartAnimation();
        }
        else if (item.name == "DataLoad") {
            m_Marker.anchoredPosition = new Vector2(m_MarkTopPos.x, m_MarkTopPos.y - 40.0f);
            if (GuideScript != null) {
                GuideScript.SetText(m_LoadComment);
            }
            m_Mark.StartAnimation();
        }
        else if (item.name == "Return") {
            m_Marker.anchoredPosition = new Vector2(m_MarkTopPos.x, m_MarkTopPos.y - 80.0f);
            if (GuideScript != null) {
                GuideScript.SetText(m_ReturnComment);
            }
            m_Mark.StartAnimation();
        }
        #endregion
    }
}
