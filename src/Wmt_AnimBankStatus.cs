/*
 * Builds scrollable pick lists of numbered status entries for three categories (AS, AE, Lm), one
 * list per bank, and lets the user pick an entry to label a button. Start fills every list from
 * the three text arrays by instantiating the item prefab and wiring pointer events. The public
 * OnPointerDown* methods, hooked up elsewhere, record which category and bank is open, show that
 * list and turn on the blocker. While the blocker is active, Update scrolls the open list in
 * 50-unit steps from the mouse wheel or the vertical axes. Hovering an item highlights it, and
 * pressing it writes the item's number into the owning button's text and closes every list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Wmt_AnimBankStatus : MonoBehaviour {

    // 型
    enum Wmt_ANIMSTATUS
    {
        /// <summary>
        /// Values double as mSelectKind codes; OnPointerDown casts mSelectKind back to this enum to
        /// choose which list's button to relabel, and Unknow or MAX fall to its default branch.
        /// </summary>
        Unknow = -1,
        AS = 0,
        AE = 1,
        Lm = 2,
        MAX,
    }

    // リストアイテムプレハブ
    [SerializeField]
    GameObject mListItemPre;

    // 選択リスト
    [SerializeField]
    GameObject[] mAsScrollParent;
    [SerializeField]
    GameObject[] mAeScrollParent;
    [SerializeField]
    GameObject[] mLmScrollParent;

    // 選択中以外を操作出来なくする物
    [SerializeField]
    GameObject mBlocker;   	

    // 選択テクスチャ
    [SerializeField]
    Sprite mSelcTex;
    /// <summary>
    /// mSelcTex marks the hovered item and mNomlTex restores it; both are applied to the No/Bg and
    /// Text/Bg images of an item.
    /// </summary>
    [SerializeField]
    Sprite mNomlTex;

    // アニメバンクステータスリスト
	string[] mLmText = new string[]{"特殊処理無し","接触せず相手の下をくぐる","位置を問わず場外落下しない","位置次第で場外に落ちる", "場所移動時の特殊処理用"};
	/// <summary>
	/// Array position is the entry's code: it is shown in the item's No field and used as the
	/// item's object name, and that name is what gets written to the button on selection.
	/// </summary>
	string[] mAeText = new string[]{"特殊処理無し","ピヨリになる","ちどり足になる","前にフラフラ歩く","力尽きダウンする","毒霧くらい","ダメージ次第で力尽きダウン","短いピヨリになる","次バンクのコーナー間走りに移行",
		"自動走りに移行","相手自動走り時待機に移行","連続串刺し攻撃に移行","連続串刺し攻撃やられに移行","コーナー組み攻撃側・自動走りに移行","コーナー組みやられ側・自動走り時待機に移行"};
	string[] mAsText = new string[]{"特殊処理無し","バックを取る","バックを取られる","返し技でバックを取る","技の間に場外に出る","ガードポジションを取る","ガードポジションを取られる","がぶり組みする",
		"がぶり組みされる","バックマウントを取る","バックマウントを取られる","グラウンドの相手のガードポジションを取る","グラウンドの相手のバックマウントを取る","技の間にエプロンからリングに入る",
		"技の間にエプロンに出る","技の間にポスト上に登る","呼吸を大量消費","グラウンドの相手にがぶり組みする","立ち上がったらピヨリになる","特殊ギブアップに変更","毒霧を受けた"};

    // リストパーツコンポーネント
    GameObject[] mAsContent;
    /// <summary>
    /// Item arrays are indexed by entry, not by bank, so each bank's loop overwrites them and after
    /// Start they hold the items of the last bank built.
    /// </summary>
    GameObject[] mAsContentItem;
    GameObject[] mAeContent;
    GameObject[] mAeContentItem;
    GameObject[] mLmContent;
    GameObject[] mLmContentItem;


	// 現在のスクロールビューのコンポーネント
	RectTransform mSelcContentRect;

    //セレクトしているオブジェクト
    GameObject mSelectItem;

    /// <summary>
    /// Bank index and Wmt_ANIMSTATUS kind of the list opened last; OnPointerDown relies on them to
    /// find which button to relabel.
    /// </summary>
    int mSelectBank;
    int mSelectKind;

    // Use this for initialization
	void Start () {
        // Content arrays get one slot per bank, item arrays one slot per entry.
        mAsContent = new GameObject[mAsScrollParent.Length];
        mAsContentItem = new GameObject[mAsText.Length];
        mAeContent = new GameObject[mAeScrollParent.Length];
        mAeContentItem = new GameObject[mAeText.Length];
        mLmContent = new GameObject[mLmScrollParent.Length];
        mLmContentItem = new GameObject[mLmText.Length];

        InstanceAsList();
        InstanceAeList();
        InstanceLmList();

        // mSelcContentRect stays unset until an OnPointerDown* call, so one of those must run
        // before scrolling can work.
        mSelectBank = 0;
        mSelectKind = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // The blocker is shown only while a list is open, so scroll input is read only then.
        if(mBlocker.activeInHierarchy)
            CraftDataScroll();
	}

    // AS用の生成
    void InstanceAsList()
    {
        // Each bank gets its own full copy of the entries under its child at Viewport/Content.
        for (int bank = 0; bank < mAsScrollParent.Length; ++bank)
        {
            //コンテンツ取得
            mAsContent[bank] = mAsScrollParent[bank].transform.Find("Viewport/Content").gameObject;

            //----------リストの生成
            for (int index = 0; index < mAsText.Length; ++index)
            {
                mAsContentItem[index] = Instantiate(mListItemPre) as GameObject;
                mAsContentItem[index].transform.SetParent(mAsContent[bank].transform);
                mAsContentItem[index].name = index.ToString();
                // Items are stacked 50 units apart downward: entry 3 sits at y = -150.
                mAsContentItem[index].transform.localPosition = new Vector3(0, -50 * ((index)), 0);
                mAsContentItem[index].transform.localScale = Vector3.one;

                //No
                Text NoText = mAsContentItem[index].transform.Find("No/Text").gameObject.GetComponent<Text>();
                NoText.text = index.ToString();

                //Text
                Text text = mAsContentItem[index].transform.Find("Text/Text").gameObject.GetComponent<Text>();
                text.text = mAsText[index];

                //イベントハンドラ登録
                EventTrigger eventTrigger = mAsContentItem[index].gameObject.AddComponent<EventTrigger>();
                EventTrigger.Entry Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerEnter;
                Edata.callback.AddListener(OnPointerEnter);
                eventTrigger.triggers.Add(Edata);

                eventTrigger = mAsContentItem[index].gameObject.AddComponent<EventTrigger>();
                Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerDown;
                Edata.callback.AddListener(OnPointerDown);
                eventTrigger.triggers.Add(Edata);
            }

            //コンテンツの高さ
            mAsContent[bank].GetComponent<RectTransform>().sizeDelta = new Vector2(280f, 50 * mAsText.Length);
        }
    }

    // AE用の生成
    void InstanceAeList()
    {  
        int listCount;
        for (int bank = 0; bank < mAeScrollParent.Length; ++bank)
        {
            // listCount counts entries hidden so far and is reset per bank so every bank is laid
            // out alike.
            listCount = 0;
            //コンテンツ取得
            mAeContent[bank] = mAeScrollParent[bank].transform.Find("Viewport/Content").gameObject;

            //----------リストの生成
            for (int index = 0; index < mAeText.Length; ++index)
            {
                mAeContentItem[index] = Instantiate(mListItemPre) as GameObject;
                mAeContentItem[index].transform.SetParent(mAeContent[bank].transform);
                mAeContentItem[index].name = index.ToString();
                // Positions close the gaps left by hidden entries: entry 3 follows one hidden
                // entry and lands at -50 * (3 - 1) = -100, entry 6 follows two and lands at -200.
                mAeContentItem[index].transform.localPosition = new Vector3(0, -50 * ((index - listCount)), 0);
                mAeContentItem[index].transform.localScale = Vector3.one;

                //No
                Text NoText = mAeContentItem[index].transform.Find("No/Text").gameObject.GetComponent<Text>();
                NoText.text = index.ToString();

                //Text
                Text text = mAeContentItem[index].transform.Find("Text/Text").gameObject.GetComponent<Text>();
                text.text = mAeText[index];

                //イベントハンドラ登録
                EventTrigger eventTrigger = mAeContentItem[index].gameObject.AddComponent<EventTrigger>();
                EventTrigger.Entry Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerEnter;
                Edata.callback.AddListener(OnPointerEnter);
                eventTrigger.triggers.Add(Edata);

                eventTrigger = mAeContentItem[index].gameObject.AddComponent<EventTrigger>();
                Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerDown;
                Edata.callback.AddListener(OnPointerDown);
                eventTrigger.triggers.Add(Edata);

                // Entries 2 and 5 are built but deactivated; the counter rises after the entry's
                // position is set, so each hidden entry shares a slot with the next visible one,
                // and numbers still match array positions.
                if (index == 2 || index == 5)
                {
                    ++listCount;
                    mAeContentItem[index].SetActive(false);
                }
            }

            //コンテンツの高さ
            mAeContent[bank].GetComponent<RectTransform>().sizeDelta = new Vector2(280f, 50 * (mAeText.Length - listCount));
        }
    }

    // Lm用の生成
    void InstanceLmList()
    {
        // Same build as the AS list, without hidden entries, and this loop leaves the content
        // height as it is.
        for (int bank = 0; bank < mLmScrollParent.Length; ++bank)
        {
            //コンテンツ取得
            mLmContent[bank] = mLmScrollParent[bank].transform.Find("Viewport/Content").gameObject;

            //----------リストの生成
            for (int index = 0; index < mLmText.Length; ++index)
            {
                mLmContentItem[index] = Instantiate(mListItemPre) as GameObject;
                mLmContentItem[index].transform.SetParent(mLmContent[bank].transform);
                mLmContentItem[index].name = index.ToString();
                mLmContentItem[index].transform.localPosition = new Vector3(0, -50 * ((index)), 0);
                mLmContentItem[index].transform.localScale = Vector3.one;

                //No
                Text NoText = mLmContentItem[index].transform.Find("No/Text").gameObject.GetComponent<Text>();
                NoText.text = index.ToString();

                //Text
                Text text = mLmContentItem[index].transform.Find("Text/Text").gameObject.GetComponent<Text>();
                text.text = mLmText[index];

                //イベントハンドラ登録
                EventTrigger eventTrigger = mLmContentItem[index].gameObject.AddComponent<EventTrigger>();
                EventTrigger.Entry Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerEnter;
                Edata.callback.AddListener(OnPointerEnter);
                eventTrigger.triggers.Add(Edata);

                eventTrigger = mLmContentItem[index].gameObject.AddComponent<EventTrigger>();
                Edata = new EventTrigger.Entry();
                Edata.eventID = EventTriggerType.PointerDown;
                Edata.callback.AddListener(OnPointerDown);
                eventTrigger.triggers.Add(Edata);
            }
        }
    }

    //-------------------------------------------------------
    //  キー取得
    //-------------------------------------------------------
    void CraftDataScroll()
    {
        // A negative wheel delta or a positive raw value on either vertical axis moves the content
        // up one 50-unit row, showing later entries; the other direction is only checked when this
        // one fails.
        if (Input.GetAxis("Mouse ScrollWheel") < 0f
            || Input.GetAxisRaw("R_YAxis_1") > 0
            || Input.GetAxisRaw("DPad_YAxis_1") > 0)
        {
            Vector3 _contentPos = Vector3.zero;
            _contentPos.y = 50;
            // The content may rise only while its y stays within height - 350: for the 1050-high
            // AS list, y steps 0, 50, ... up to 700 and then stops.
            if (mSelcContentRect.localPosition.y + _contentPos.y <= mSelcContentRect.sizeDelta.y - 350f)
                mSelcContentRect.localPosition += _contentPos;
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0f
            || Input.GetAxisRaw("R_YAxis_1") < 0
            || Input.GetAxisRaw("DPad_YAxis_1") < 0)
        {
            Vector3 _contentPos = Vector3.zero;
            _contentPos.y = 50;
            // Moves back down one row while y is above 0, so starting from a multiple of 50 it
            // stops at 0.
            if (mSelcContentRect.localPosition.y > 0f)
                mSelcContentRect.localPosition -= _contentPos;
        }
    }

    /// <summary>
    /// Opens bank's AS list; mSelcContentRect is assigned before the blocker is enabled because
    /// Update starts scrolling it as soon as the blocker is active.
    /// </summary>
    public void OnPointerDownAS(int bank)
    {
        mSelectBank = bank;
        mSelectKind = (int)Wmt_ANIMSTATUS.AS;
        mSelcContentRect = mAsContent[bank].GetComponent<RectTransform>();
        mAsScrollParent[bank].SetActive(true);
        mBlocker.SetActive(true);
    }

    /// <summary>
    /// Same sequence as OnPointerDownAS for the AE list of the given bank.
    /// </summary>
    public void OnPointerDownAE(int bank)
    {
        mSelectBank = bank;
        mSelectKind = (int)Wmt_ANIMSTATUS.AE;
        mSelcContentRect = mAeContent[bank].GetComponent<RectTransform>();
        mAeScrollParent[bank].SetActive(true);
        mBlocker.SetActive(true);
    }

    /// <summary>
    /// Same sequence as OnPointerDownAS for the Lm list of the given bank.
    /// </summary>
    public void OnPointerDownLM(int bank)
    {
        mSelectBank = bank;
        mSelectKind = (int)Wmt_ANIMSTATUS.Lm;
        mSelcContentRect = mLmContent[bank].GetComponent<RectTransform>();
        mLmScrollParent[bank].SetActive(true);
        mBlocker.SetActive(true);
    }

    public void AllScrollClose()
    {
        // Loops over the AS bank count for all three categories, so the AE and Lm parent arrays
        // need at least as many entries as the AS one.
        for (int bank = 0; bank < mAsContent.Length; ++bank)
        {
            mAsScrollParent[bank].SetActive(false);
            mAeScrollParent[bank].SetActive(false);
            mLmScrollParent[bank].SetActive(false);
        }
        mBlocker.SetActive(false);
    }

    // タップ時呼ばれる
    void OnPointerDown(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        GameObject hitObject = pointerEventData.pointerCurrentRaycast.gameObject;

        //呼ばれたのがセレクトスクロールビューのボタンか
        if (hitObject.name == "Target")
        {
            // アイテム選択
            GameObject item;

            string selecteValue;
            // The Target's parent is the list item itself, whose name was set to its entry number
            // in the build loops, so selecteValue is that number as text, such as 7.
            GameObject selecteItemList = hitObject.transform.parent.gameObject;
            selecteValue = selecteItemList.name;

            switch ((Wmt_ANIMSTATUS)mSelectKind)
            {
                case Wmt_ANIMSTATUS.AS:
                    // The label to update is Button/Text under the scroll view's parent, so each
                    // bank's button and list must share a parent.
                    item = mAsScrollParent[mSelectBank].transform.parent.transform.Find("Button/Text").gameObject;
                    item.GetComponent<Text>().text = selecteValue;
                    break;
                case Wmt_ANIMSTATUS.AE:
                    item = mAeScrollParent[mSelectBank].transform.parent.transform.Find("Button/Text").gameObject;
                    item.GetComponent<Text>().text = selecteValue;
                    break;
                case Wmt_ANIMSTATUS.Lm:
                    item = mLmScrollParent[mSelectBank].transform.parent.transform.Find("Button/Text").gameObject;
                    item.GetComponent<Text>().text = selecteValue;
                    break;
                default:
                    break;
            }

            // Closing all lists also hides the blocker, which stops scroll handling in Update.
            AllScrollClose();
        }
    }

    //ポインタが選択した時に変更されるイベント
    void OnPointerEnter(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        GameObject hitObject = pointerEventData.pointerCurrentRaycast.gameObject;

        //呼ばれたのがセレクトスクロールビューのボタンか
        if (hitObject.name == "Target")
        {
            // Only one item is highlighted at a time: the previous one, which may belong to
            // another list, is reset before the new one is marked.
            Image image;
            // 前の選択したアイテムを非選択状態に戻す
            if (mSelectItem)
            {
                image = mSelectItem.transform.Find("No/Bg").gameObject.GetComponent<Image>();
                image.sprite = mNomlTex;
                image = mSelectItem.transform.Find("Text/Bg").gameObject.GetComponent<Image>();
                image.sprite = mNomlTex;
            }

            // ホバー中のアイテム選択
            GameObject hoverItemList = hitObject.transform.parent.gameObject;

            image = hoverItemList.transform.Find("No/Bg").gameObject.GetComponent<Image>();
            image.sprite = mSelcTex;

            image = hoverItemList.transform.Find("Text/Bg").gameObject.GetComponent<Image>();
            image.sprite = mSelcTex;

            // Kept so the next hover can clear it; closing the lists does not reset it, so the
            // last hovered item stays highlighted when its list is reopened.
            mSelectItem = hoverItemList;
        }
    }
}
