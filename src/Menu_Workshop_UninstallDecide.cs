/*
 * Runs a confirmation dialog with an Uninstall button and a Back button. Awake finds the buttons
 * by child name and wires their event handlers. Submit or left click raises onUninstall or onBack;
 * pointer enter goes to the base class's SetGameObjectSelected; select plays the cursor sound.
 * Awake also fills the texts. While m_SelectingMenu is true, Update keeps an EventSystem selection
 * alive by restoring the remembered object. SetMenuMode switches between a compact layout for
 * wrestlers and referees and a larger one for every other item.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 解約確認画面
/// </summary>
public class Menu_Workshop_UninstallDecide : Menu_Workshop_MenuBase {

    /// <summary>
    /// 解約の決定
    /// </summary>
    public delegate void OnDecide();

    /// <summary>
    /// 解約の決定処理
    /// </summary>
    public OnDecide onUninstall { get; set; }

    /// <summary>
    /// 戻るの決定処理
    /// </summary>
    public OnDecide onBack { get; set; }

    /// <summary>
    /// 解約項目
    /// </summary>
    public enum Item {
        /// <summary>
        /// Enum values index ItemName, so the enum order must match that array.
        /// </summary>
        Uninstall,

        Back
    }

    [SerializeField]
    private RectTransform m_BackGroundRTrans;               // バックグラウンドのトランスフォーム

    [SerializeField]
    private RectTransform m_ItemTextRTrans;                 // アイテム名のトランスフォーム

    [SerializeField]
    private RectTransform m_MessageTextRTrans;              // メッセージのトランスフォーム

    [SerializeField]
    private RectTransform m_BackBtnRTrans;                  // 戻るボタンのトランスフォーム

    [SerializeField]
    private RectTransform m_UninstallBtnRTrans;              // 解約ボタンのトランスフォーム

    [SerializeField]
    private Text m_ItemText;                                // 項目テキスト

    [SerializeField]
    private Text m_MessageText;                             // メッセージテキスト

    private string[] ItemName = {
        "Btn_Uninstall",
        "Btn_Back"
    };

    // 選択中のゲームオブジェクト
    private GameObject m_SelectedObject;

    /// <summary>メニュー選択中かどうか</summary>
    private bool m_SelectingMenu;

    /// <summary>メニューセレクト音再生中か</summary>
    private bool m_IsPlayMenuSelectSound;

    /// <summary>メッセージ右オフセットの初期値を保持済みか</summary>
    private bool m_MessageOffsetMaxXSaved;

    /// <summary>メッセージ右オフセットの初期値</summary>
    private float m_MessageOffsetMaxX;

    /// <summary>
    /// 起動時の処理
    /// </summary>
    private void Awake() {
        // 解約ボタン
        Menu_Workshop_UIEventHandler btn_uninstall = transform.Find(ItemName[(int)Item.Uninstall]).GetComponent<Menu_Workshop_UIEventHandler>();
        // Submit and click both reach OnUninstall; the handler itself filters out non-left pointer
        // buttons.
        btn_uninstall.onSubmit += OnUninstall;
        btn_uninstall.onPointerClick += OnUninstall;
        btn_uninstall.onPointerEnter += SetGameObjectSelected;                  // コールバックセット
        // Selection changes go to MenuSelect, which decides whether to play the cursor sound.
        btn_uninstall.onSelect += MenuSelect;                                   // コールバックセット
        // 戻るボタン
        Menu_Workshop_UIEventHandler btn_back = transform.Find(ItemName[(int)Item.Back]).GetComponent<Menu_Workshop_UIEventHandler>();
        btn_back.onSubmit += OnBack;
        btn_back.onPointerClick += OnBack;
        btn_back.onPointerEnter += SetGameObjectSelected;                       // コールバックセット
        btn_back.onSelect += MenuSelect;                                        // コールバックセット
        // 確認メッセージ
        m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallDecide_Message);
        // 解約ボタン
        var btn_uninstall_item = transform.Find(ItemName[(int)Item.Uninstall]).GetComponentInChildren<Text>();
        // Each button label is the first Text component found under the button object.
        btn_uninstall_item.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallDecide_Uninstall);
        // 戻るボタン
        var btn_back_item = transform.Find(ItemName[(int)Item.Back]).GetComponentInChildren<Text>();
        btn_back_item.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallDecide_Return);
        // メニュー選択音再生フラグ
        m_IsPlayMenuSelectSound = false;
        // メニュー選択中かどうか
        m_SelectingMenu = false;
    }

    /// <summary>
    /// 開始時の処理
    /// </summary>
    private void Start() {


    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update() {
        // アイテム選択中
        if(m_SelectingMenu) {
            // 何も選択していなかったら（デフォルトオブジェクトを設定）
            if(EventSystem.current.currentSelectedGameObject == null) {
                // When nothing is selected, the remembered object is reselected; before any
                // selection has been remembered it is null, and the selection stays empty.
                EventSystem.current.SetSelectedGameObject(m_SelectedObject);
            }
            // Remembered every frame, both for the restore above and as the previous selection
            // that MenuSelect compares against.
            m_SelectedObject = EventSystem.current.currentSelectedGameObject;
        }
    }

    /// <summary>
    /// 解約ボタンの押下処理
    /// </summary>
    private void OnUninstall(BaseEventData eventData) {
        // 押下したボタンが左クリック以外の場合処理をしない
        if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
            // Submit events are plain BaseEventData and pass this check; only pointer events from
            // a button other than the left are dropped.
            return;
        }
        // 選択中フラグを落とす
        m_SelectingMenu = false;
        // 解約ボタンが押されたのでコールバック
        onUninstall();
    }

    /// <summary>
    /// 戻るボタンの押下処理
    /// </summary>
    /// <param name="eventData">イベントデータ</param>
    private void OnBack(BaseEventData eventData) {
        // 押下したボタンが左クリック以外の場合処理をしない
        if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
            // Clearing m_SelectingMenu before the callback stops Update from forcing a selection
            // back onto this dialog.
            return;
        }
        // 選択中フラグを落とす
        m_SelectingMenu = false;
        // 戻るボタンが押されたのでコールバック
        onBack();
    }

    /// <summary>
    ///  選択が変わったときに呼ばれる関数
    /// </summary>
    private void MenuSelect(BaseEventData eventData) {
        var next_obj = eventData.selectedObject;
        // The first selection after Awake only arms m_IsPlayMenuSelectSound and stays silent.
        // After that, the sound plays only for a non-null object that differs from the remembered
        // one, for example moving from Btn_Uninstall to Btn_Back.
        if(next_obj == null || next_obj == m_SelectedObject || !m_IsPlayMenuSelectSound) {
            // オブジェクトがなかったり、前回と選択したものが同じだったら音を出さない
            m_IsPlayMenuSelectSound = true;
            return;
        }
        // カーソル音を再生する
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
    }

    /// <summary>
    /// 項目名のテキスト設定
    /// </summary>
    /// <param name="item">設定する商品の名称</param>
    public void SetItem(string item) {
        m_ItemText.text = item;
    }

    /// <summary>
    /// インデックスからゲームオブジェクトを取得
    /// </summary>
    /// <param name="value">インデックス</param>
    /// <returns>ゲームオブジェクト</returns>
    public override GameObject GetGameObject(int value) {
        // value is an Item index; anything outside 0..1 throws on the ItemName array.
        return transform.Find(ItemName[value]).gameObject;
    }

    /// <summary>
    /// アクティブセット
    /// </summary>
    /// <param name="isActive">アクティブにするかどうか</param>
    public override void SetActive(bool isActive) {
        // 選択中かどうか
        m_SelectingMenu = isActive;
        // The flag is set before the base call, so Update starts or stops managing the selection
        // together with the visibility change.
        base.SetActive(isActive);
    }

    /// <summary>
    /// アイテム選択中かセット
    /// </summary>
    /// <param name="isSelect">選択中かどうか</param>
    public void SelectingMenu(bool isSelect) {
        m_SelectingMenu = isSelect;
        // イメージのレイキャストターゲットをオン/オフする
        GetGameObject((int)Item.Uninstall).GetComponent<Image>().raycastTarget = isSelect;
        GetGameObject((int)Item.Back).GetComponent<Image>().raycastTarget = isSelect;
    }

    /// <summary>
    /// メニューのモードセット
    /// </summary>
    /// <param name="item">アイテム種別</param>
    public void SetMenuMode(Workshop_Item item) {
        // The original right offset is cached once. Both layouts write its negation, and reading
        // offsetMax.x again on each call would flip the sign on every call.
        if(!m_MessageOffsetMaxXSaved) {
            m_MessageOffsetMaxX = m_MessageTextRTrans.offsetMax.x;
            m_MessageOffsetMaxXSaved = true;
        }
        switch(item) {
            case Workshop_Item.Wrestler:
            case Workshop_Item.Referee: {
                    // バックグラウンドのサイズを変化させる
                    m_BackGroundRTrans.sizeDelta = new Vector2(460, 250);
                    // アイテム名の位置を変化させる
                    m_ItemTextRTrans.localPosition = new Vector3(0, 71, 0);
                    // メッセージの位置を変化
                    m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallDecide_Message);
                    m_MessageTextRTrans.offsetMax = new Vector2(-m_MessageOffsetMaxX, -232);
                    // Only the vertical bottom offset changes here; the horizontal left offset
                    // keeps its current value.
                    m_MessageTextRTrans.offsetMin = new Vector2(m_MessageTextRTrans.offsetMin.x, 238);

                    // 戻るボタンの位置を変化させる
                    m_BackBtnRTrans.localPosition = new Vector3(-105, -70, 0);
                    // 解約ボタンの位置を変化させる
                    m_UninstallBtnRTrans.localPosition = new Vector3(105, -70, 0);
                    break;
                }
            // Every item other than Wrestler and Referee gets the larger panel and the
            // craft-specific message.
            default: {
                    // バックグラウンドのサイズを変化させる
                    m_BackGroundRTrans.sizeDelta = new Vector2(670, 350);
                    // アイテム名の位置を変化させる
                    m_ItemTextRTrans.localPosition = new Vector3(0, 129, 0);
                    // メッセージの位置を変化
                    m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallDecide_Message_Craft);
                    m_MessageTextRTrans.offsetMax = new Vector2(-m_MessageOffsetMaxX, -217);
                    m_MessageTextRTrans.offsetMin = new Vector2(m_MessageTextRTrans.offsetMin.x, 203);

                    // 戻るボタンの位置を変化させる
                    m_BackBtnRTrans.localPosition = new Vector3(-105, -130, 0);
                    // 解約ボタンの位置を変化させる
                    m_UninstallBtnRTrans.localPosition = new Vector3(105, -130, 0);
                    break;
                }
        }
    }
}
