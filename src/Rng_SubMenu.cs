/*
 * Runs a five-item edit menu (save, ring design, signboard, delete, return) on top of
 * Rng_MenuBase. Awake finds each item child by its path in ItemName and subscribes its
 * Rng_UIEventHandler events to cursor moves, sounds and a decision handler. Awake also sets each
 * item's label from Rng_TextResources and stores its starting sprite. selectedItem is shared by
 * every item's select and decision handlers; it updates the Guide text only when the selection
 * changes. A left click or submit raises the matching public event, and cancel on any item raises
 * onCancel. Other code can place the cursor or swap item sprites by Item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//! @file
//! @brief エディットメニューの「セーブ」「リングデザイン」「サインボード設定」「データ削除」「戻る」の制御クラスのスクリプト
//! @par [CreateDay] 2020/12/05
//! @par [UpDateDay] 2020/12/08

//<summary>
//エディットメニューで「セーブ」「リングデザイン」「サインボード設定」「データ削除」「戻る」を受け付けて、それぞれの選択に応じた処理を行うクラス
//</summary>
public class Rng_SubMenu : Rng_MenuBase
{
    //! @enum Item
    //! @brief 制御対象となる項目
    public enum Item
    {
        Save,           //!< セーブ
        RingDesign,     //!< リングデザイン
        Signboard,      //!< サインボード
        Delete,         //!< データ削除
        Return,         //!< 戻る
        /// <summary>
        /// Num equals the count of real items and sizes both ItemName and m_SourceImage, so a new
        /// item must go before Num and get a path and a sprite slot.
        /// </summary>
        Num,            //!< アイテム数
        /// <summary>
        /// Invalid lies past Num, so it must never index ItemName or m_SourceImage; it marks
        /// "nothing selected" so the next onSelect of any item counts as a change.
        /// </summary>
        Invalid         //!< 未選択状態
    };

    //! @delegate OnSaveDecided
    //! @brief セーブが決定されたときに投げられるイベントの型
    public delegate void OnSaveDecided();
    /// <summary>
    /// Each decision event is raised by its handler below after the left-button filter and before
    /// the select sound plays.
    /// </summary>
    public event OnSaveDecided onSaveDecided;

    //! @delegate OnRingDecided
    //! @brief リングデザインが決定されたときに投げられるイベントの型
    public delegate void OnRingDecided();
    public event OnRingDecided onRingDesignDecided;

    //! @delegate OnSignboardDecided
    //! @brief サインボード設定が決定されたときに投げられるイベントの型
    public delegate void OnSignboardDecided();
    public event OnSignboardDecided onSignboardDecided;

    //! @delegate OnDeleteDecided
    //! @brief データ削除が決定されたときに投げられるイベントの型
    public delegate void OnDeleteDecided();
    public event OnDeleteDecided onDeleteDecided;

    //! @delegate OnReturnDecided
    //! @brief 戻るが決定されたときに投げられるイベントの型
    public delegate void OnReturnDecided();
    public event OnReturnDecided onReturnDecided;

    //! @delegate OnCancel
    //! @brief キャンセルの入力が決定されたときに投げられるイベントの型
    public delegate void OnCancel();
    public event OnCancel onCancel;

    //! @brief 選択中の項目の取得・代入
    //! @retval Item 選択中の項目
    Item selectedItem { get; set; }

    //! @brief メニューのアイテム名
    string[] ItemName = new string[(int)Item.Num] {
        "Menu/Items/Save",
        "Menu/Items/RingDesign",
        "Menu/Items/Signboard",
        "Menu/Items/Delete",
        "Menu/Items/Return"
    };

    //! @brief カーソルオブジェクト
    Rng_MenuCursor m_Cursor;

    /// <summary>
    /// Looked up by object name in Awake, not among this menu's children.
    /// </summary>
    Guide GuideScript;

    //! @brief メニューアイテムの画像リソースを格納する配列。これを参照しメニューの描画を切り替える。
    private Sprite[] m_SourceImage = new Sprite[(int)Item.Num];

    //! @brief
    //! - 入力イベントを登録する
    protected override void Awake()
    {
        // The base class's setup runs before any item is looked up or wired.
        base.Awake();

        {
            // The guide object is optional here; every onSelect handler below skips
            // GuideScript.SetText when no "Guide" exists in the scene.
            GameObject guide = GameObject.Find("Guide");
            if (guide != null) GuideScript = guide.GetComponent<Guide>();

        }

        // セーブ ==================================================
        Rng_UIEventHandler saveuiEventHandler = transform.Find(ItemName[(int)Item.Save]).GetComponent<Rng_UIEventHandler>();

        // 入力の登録
        saveuiEventHandler.onPointerDown += SetCursor;          // カーソル前に動かす
        // Click and submit share one handler; the handler itself drops non-left pointer buttons,
        // while submit data is not PointerEventData and always passes.
        saveuiEventHandler.onPointerClick += SaveDecided;       // イベントを投げる
        saveuiEventHandler.onSubmit += SaveDecided;

        // アイテムへカーソルが当たったらその場所へ移動するメソッドを登録
        saveuiEventHandler.onPointerEnter += OnPointerEnter;
        // Events fire in subscription order, so OnPointerEnter compares against the selection and
        // may change it before SetCursor moves the cursor to the hovered item.
        saveuiEventHandler.onPointerEnter += SetCursor;
        // SetCursor takes BaseEventData, so one method fits the pointer, axis and base delegate
        // types; for a move it takes the Y of eventData.selectedObject.
        saveuiEventHandler.onMove += SetCursor;
        saveuiEventHandler.onMove += OnMove;

        // 項目が選択されたらカーソルアニメーションを開始する
        saveuiEventHandler.onSelect += delegate
        {
            // m_Cursor is read when the event fires, not now; it is assigned at the end of Awake,
            // so a select raised during Awake would find it null.
            m_Cursor.StartAnimation();
        };
        saveuiEventHandler.onSelect += delegate
        {
            // The guide text is rewritten only when the selection actually changes, e.g. Invalid
            // to Save writes it, Save to Save does not.
            if (selectedItem != Item.Save && GuideScript != null)
            {
                GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.SubMenu_Save_Desc));
            }
            selectedItem = Item.Save;
        };
        saveuiEventHandler.onCancel += delegate
        {
            // Cancel does the same thing whichever item had focus.
            Cancel();
        };

        // 子オブジェの設定を元にボタン名の変更
        saveuiEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.SubMenu_Save);
        // Taken before any SetSpriteHighlighted call, so SetSpriteNormal can restore it; index 0
        // must equal (int)Item.Save.
        m_SourceImage[0] = saveuiEventHandler.GetComponent<Image>().sprite;

        // リングデザイン ==================================================


        Rng_UIEventHandler ringuiEventHandler = transform.Find(ItemName[(int)Item.RingDesign]).GetComponent<Rng_UIEventHandler>();

        // 入力の登録
        ringuiEventHandler.onPointerDown += SetCursor;          // カーソル前に動かす
        ringuiEventHandler.onPointerClick += RingDesignDecided; // イベントを投げる
        ringuiEventHandler.onSubmit += RingDesignDecided;

        // アイテムへカーソルが当たったらその場所へ移動するメソッドを登録
        ringuiEventHandler.onPointerEnter += OnPointerEnter;
        ringuiEventHandler.onPointerEnter += SetCursor;
        ringuiEventHandler.onMove += SetCursor;
        ringuiEventHandler.onMove += OnMove;

        // 項目が選択されたらカーソルアニメーションを開始する
        ringuiEventHandler.onSelect += delegate
        {
            m_Cursor.StartAnimation();
        };
        ringuiEventHandler.onSelect += delegate
        {
            // Because RingDesignDecided resets selectedItem to Invalid, returning focus here after
            // that decision rewrites this guide text again.
            if (selectedItem != Item.RingDesign && GuideScript != null)
            {
                GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.SubMenu_RingDesign_Desc));
            }
            selectedItem = Item.RingDesign;
        };
        ringuiEventHandler.onCancel += delegate
        {
            Cancel();
        };

        // 子オブジェの設定を元にボタン名の変更
        ringuiEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.SubMenu_RingDesign);
        // Index 1 must equal (int)Item.RingDesign.
        m_SourceImage[1] = ringuiEventHandler.GetComponent<Image>().sprite;

        // サインボード ==================================================
        Rng_UIEventHandler signboarduiEventHandler = transform.Find(ItemName[(int)Item.Signboard]).GetComponent<Rng_UIEventHandler>();

        // 入力の登録
        signboarduiEventHandler.onPointerDown += SetCursor;             // カーソル前に動かす
        signboarduiEventHandler.onPointerClick += SignboardDecided;     // イベントを投げる
        signboarduiEventHandler.onSubmit += SignboardDecided;

        // アイテムへカーソルが当たったらその場所へ移動するメソッドを登録
        signboarduiEventHandler.onPointerEnter += OnPointerEnter;
        signboarduiEventHandler.onPointerEnter += SetCursor;
        signboarduiEventHandler.onMove += SetCursor;
        signboarduiEventHandler.onMove += OnMove;

        // 項目が選択されたらカーソルアニメーションを開始する
        signboarduiEventHandler.onSelect += delegate
        {
            m_Cursor.StartAnimation();
        };
        signboarduiEventHandler.onSelect += delegate
        {
            if (selectedItem != Item.Signboard && GuideScript != null)
            {
                GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.SubMenu_Signboard_Desc));
            }
            selectedItem = Item.Signboard;
        };
        signboarduiEventHandler.onCancel += delegate
        {
            Cancel();
        };

        // 子オブジェの設定を元にボタン名の変更
        signboarduiEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.SubMenu_Signboard);
        // Index 2 must equal (int)Item.Signboard.
        m_SourceImage[2] = signboarduiEventHandler.GetComponent<Image>().sprite;

        // データ削除 ==================================================
        Rng_UIEventHandler deleteuiEventHandler = transform.Find(ItemName[(int)Item.Delete]).GetComponent<Rng_UIEventHandler>();

        // 入力の登録
        deleteuiEventHandler.onPointerDown += SetCursor;        // カーソル前に動かす
        deleteuiEventHandler.onPointerClick += DeleteDecided;   // イベントを投げる
        deleteuiEventHandler.onSubmit += DeleteDecided;

        // アイテムへカーソルが当たったらその場所へ移動するメソッドを登録
        deleteuiEventHandler.onPointerEnter += OnPointerEnter;
        deleteuiEventHandler.onPointerEnter += SetCursor;
        deleteuiEventHandler.onMove += SetCursor;
        deleteuiEventHandler.onMove += OnMove;

        // 項目が選択されたらカーソルアニメーションを開始する
        deleteuiEventHandler.onSelect += delegate
        {
            m_Cursor.StartAnimation();
        };
        deleteuiEventHandler.onSelect += delegate
        {
            if (selectedItem != Item.Delete && GuideScript != null)
            {
                GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.SubMenu_Delete_Desc));
            }
            selectedItem = Item.Delete;
        };
        deleteuiEventHandler.onCancel += delegate
        {
            Cancel();
        };

        // 子オブジェの設定を元にボタン名の変更
        deleteuiEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.SubMenu_Delete);
        // Index 3 must equal (int)Item.Delete.
        m_SourceImage[3] = deleteuiEventHandler.GetComponent<Image>().sprite;

        // 戻る ==================================================
        Rng_UIEventHandler returnuiEventHandler = transform.Find(ItemName[(int)Item.Return]).GetComponent<Rng_UIEventHandler>();

        // 入力の登録
        returnuiEventHandler.onPointerDown += SetCursor;        // カーソル前に動かす
        returnuiEventHandler.onPointerClick += ReturnDecided;   // イベントを投げる
        returnuiEventHandler.onSubmit += ReturnDecided;

        // アイテムへカーソルが当たったらその場所へ移動するメソッドを登録
        returnuiEventHandler.onPointerEnter += OnPointerEnter;
        returnuiEventHandler.onPointerEnter += SetCursor;
        returnuiEventHandler.onMove += SetCursor;
        returnuiEventHandler.onMove += OnMove;

        // 項目が選択されたらカーソルアニメーションを開始する
        returnuiEventHandler.onSelect += delegate
        {
            m_Cursor.StartAnimation();
        };
        returnuiEventHandler.onSelect += delegate
        {
            if (selectedItem != Item.Return && GuideScript != null)
            {
                GuideScript.SetText(Rng_TextResources.GetText(Rng_Text.SubMenu_Return_Desc));
            }
            selectedItem = Item.Return;
        };
        returnuiEventHandler.onCancel += delegate
        {
            Cancel();
        };

        // 子オブジェの設定を元にボタン名の変更
        returnuiEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.MainMenu_Return);
        // Index 4 must equal (int)Item.Return; the label set just above uses MainMenu_Return,
        // since Rng_Text has no SubMenu entry for the return label.
        m_SourceImage[4] = returnuiEventHandler.GetComponent<Image>().sprite;

        // カーソルの取得
        m_Cursor = GetComponentInChildren<Rng_MenuCursor>();

        // 選択中アイテムの初期化
        selectedItem = Item.Invalid;
    }

    void Start()
    {
        
    }

    void Update() {
        
    }

    //! @brief メニュー項目のゲームオブジェクトを取得する
    //! @param value=要求する選択肢
    //! @retval メニュー項目のゲームオブジェクト
    public override GameObject GetGameObject(int value)
    {
        // value indexes ItemName directly, so it must be 0 to 4; passing (int)Item.Num or
        // (int)Item.Invalid throws IndexOutOfRangeException.
        return GetGameObject(ItemName[value]);
    }

    //! @brief セーブ選択時のイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void SaveDecided(BaseEventData eventData)
    {
        // 入力がポインタの場合
        if (eventData is PointerEventData)
        {
            // 左クリックか判定する
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // セーブ選択時の動作をここに記述
        onSaveDecided();

        // Unlike the other decision handlers, this one leaves selectedItem at Save, so refocusing
        // Save afterwards does not rewrite the guide text.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief リングデザイン選択時のイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void RingDesignDecided(BaseEventData eventData)
    {
        // 入力がポインタの場合
        if (eventData is PointerEventData)
        {
            // 左クリックか判定する
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // 選択中の項目をリセットしておく
        selectedItem = Item.Invalid;

        // リングデザイン選択時の動作をここに記述
        onRingDesignDecided();

        // selectedItem was reset to Invalid before the event was raised, so the next select of any
        // item, even this one, counts as a change.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief サインボード設定選択時のイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void SignboardDecided(BaseEventData eventData)
    {
        // 入力がポインタの場合
        if (eventData is PointerEventData)
        {
            // 左クリックか判定する
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // 選択中の項目をリセットしておく
        selectedItem = Item.Invalid;

        // サインボード設定選択時の動作をここに記述
        onSignboardDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief データ削除選択時のイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void DeleteDecided(BaseEventData eventData)
    {
        // 入力がポインタの場合
        if (eventData is PointerEventData)
        {
            // 左クリックか判定する
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // 選択中の項目をリセットしておく
        selectedItem = Item.Invalid;

        // データ削除選択時の動作をここに記述
        onDeleteDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief 戻る選択時のイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void ReturnDecided(BaseEventData eventData)
    {
        // 入力がポインタの場合
        if (eventData is PointerEventData)
        {
            // 左クリックか判定する
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // 選択中の項目をリセットしておく
        selectedItem = Item.Invalid;

        // 戻る選択時の動作をここに記述
        onReturnDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief キャンセルの押下時のイベント＆コールバック
    void Cancel()
    {
        // 選択中の項目をリセットしておく
        selectedItem = Item.Invalid;

        // キャンセル時の動作をここに記述
        onCancel();

        // Cancel plays the CANCEL sound, where decisions play SELECT.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    //! @brief カーソルが項目に当たったとき＆項目が移り変わったときのイベント&コールバック
    //! @param [in] eventData UI入力の情報
    void OnPointerEnter(PointerEventData eventData)
    {
        // 最後に選択されたものと今の項目が異なったら音声再生
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
        {
            // Runs only when the hovered object differs from the EventSystem's current selection,
            // so hovering the item that already has focus plays no cursor sound.
            SetGameObjectSelected(eventData);
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    }

    //! @brief 向きを入力したときのイベント＆コールバック
    //! @param [in] eventData UI入力の情報
    void OnMove(AxisEventData eventData)
    {
        // Only vertical moves sound; left and right input is silent because the items are stacked.
        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }

    }

    //! @brief カーソルの位置を選択中の項目に合わせる
    //! @param [in] eventData UI入力の情報
    protected void SetCursor(BaseEventData eventData)
    {
        // 選択中の項目のY座標を取得
        Vector3 v = m_Cursor.position;
        // For a pointer the Y comes from the raycast hit object; otherwise it comes from the
        // selected object; X and Z of the cursor are kept.
        if (eventData is PointerEventData)
        {
            v.y = (eventData as PointerEventData).pointerCurrentRaycast.gameObject.transform.position.y;
        }
        else
        {
            v.y = eventData.selectedObject.transform.position.y;
        }

        // カーソルをその場所へ移動させる
        m_Cursor.position = v;
    }

    //! @brief カーソルの位置をアイテム内のものへ移動させる（オーバーロード版）
    //! @param [in] item=カーソルを移動させてほしい項目
    public void SetCursor(Item item)
    {
        // 項目の場所の取得
        Transform itemTransform = transform.Find(ItemName[(int)item]);

        // 選択中の項目のY座標を取得
        Vector3 v = m_Cursor.position;
        // Only Y is copied, so the cursor keeps its own horizontal position; item must be a real
        // item, not Num or Invalid.
        v.y = itemTransform.position.y;

        // カーソルをその場所へ移動させる
        m_Cursor.position = v;
    }

    //! @brief photoshopで作成したボタンにしか効果がありません！
    //! @param item=強調したい項目
    public void SetSpriteHighlighted(Item item)
    {
        Rng_UIEventHandler uiEventHandler = transform.Find(ItemName[(int)item]).GetComponent<Rng_UIEventHandler>();
        // The item needs a Selectable beside its Image; its sprite state's highlighted sprite
        // replaces the displayed one until SetSpriteNormal.
        uiEventHandler.GetComponent<Image>().sprite = uiEventHandler.GetComponent<Selectable>().spriteState.highlightedSprite;
    }

    //! @brief photoshopで作成したボタンにしか効果がありません！
    //! @param item=通常の表示に戻したい項目
    public void SetSpriteNormal(Item item)
    {
        Rng_UIEventHandler uiEventHandler = transform.Find(ItemName[(int)item]).GetComponent<Rng_UIEventHandler>();
        // Restores the sprite saved in Awake for this item's index.
        uiEventHandler.GetComponent<Image>().sprite = m_SourceImage[(int)item];
    }
}
