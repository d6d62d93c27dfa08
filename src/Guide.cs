/*
 * Shows a guide strip with two panels, a button-guide sprite under ButtonObj and a scrolling text
 * panel under TextObj, and swaps which panel sits at the rest position when a guide button is
 * pressed. Awake loads the sprites, scales the offsets to the screen and sets the starting layout.
 * Update then runs a small state machine in m_proc and m_proc2 that slides one panel away and
 * brings the other in. Sprite paths are built from platform, language and guide ID, and the ID is
 * remapped in story mode. Other objects reach the guide through the static inst, with ChangeID,
 * SetText, SetInfoh and SetProcBtn.
 */
using UnityEngine;

/// <summary>
/// ガイド処理実装クラス
/// </summary>
public class Guide : MonoBehaviour
{

    #region publicフィールド

    /// <summary>
    /// 一日に一回でガイド表示をリセットするか
    /// </summary>
    private static bool m_First = true;

    /// <summary>
    /// ガイド番号
    /// </summary>
    [SerializeField]
    public int m_ID = 1;

    /// <summary>
    /// プラットフォーム
    /// </summary>
    private int m_Platform;

    /// <summary>
    /// 言語リスト
    /// </summary>
    private int m_Language;

    /// <summary>
    /// ガイドモード
    /// </summary>
    [SerializeField]
    private int m_Mode;

    /// <summary>
    /// ガイド表示Object
    /// </summary>
    private GameObject m_GuideSprite;

    /// <summary>
    /// テキスト表示Object
    /// </summary>
    private GameObject m_TextSprite;

    /// <summary>
    /// シフト座標
    /// </summary>
    [SerializeField]
    private float m_Shift;

    /// <summary>
    /// Textの全角スペースのサイズ
    /// </summary>
    private float SIZE = 40f;

    /// <summary>
    /// 戻るボタンのボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_Button_Arts_ret;

    /// <summary>
    /// 技一覧を表示を表すボタンのボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_Button_Arts_list;

    /// <summary>
    /// Yボタン（ロジックスタート・オールガード開始・アーマーキャンセルARTS開始）のボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cpulogic_YButton;

    /// <summary>
    /// Aボタン（確定）のボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cpulogic_Confirm;

    /// <summary>
    /// RB（技の強度変更）のボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cpulogic_kidou;

    /// <summary>
    /// LB（ロジック登録・削除）のボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cpulogic_koudou;

    /// <summary>
    /// パーツ変更モードのボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cosedit_parts;

    /// <summary>
    /// 色変更モードのボタンIDを表す定数
    /// </summary>
    [SerializeField]
    public int m_cosedit_color;

    /// <summary>
    /// ロジック保存確認表示時のコメントを表す文字列
    /// </summary>
    public string m_SaveComment;

    /// <summary>
    /// ロジック編集時のコメントを表す文字列
    /// </summary>
    public string m_EditComment;

    /// <summary>
    /// ロジック削除確認表示時のコメントを表す文字列
    /// </summary>
    public string m_DeleteComment;

    /// <summary>
    /// ロジック編集画面から各選択肢画面へ遷移する時のコメントを表す文字列
    /// </summary>
    public string m_ReturnComment;

    /// <summary>
    /// ロジック編集画面表示中true
    /// </summary>
    public bool m_cpulogic;

    /// <summary>
    /// チーム会議画面表示中true
    /// </summary>
    public bool m_teamedit;

    #endregion publicフィールド


    #region privateフィールド

    /// <summary>
    /// ガイド表示Objectのスケール値
    /// </summary>
    private Vector3 m_lossyScale;

    /// <summary>
    /// ガイドの表示位置を上下どちらに置くか1・-1が入る
    /// </summary>
    private float m_move;

    /// <summary>
    /// ガイドの表示処理を決定する
    /// </summary>
    private int m_proc;

    /// <summary>
    /// ガイドの表示補間処理を決定する。(1で移動させる順番を決める)
    /// </summary>
    private int m_proc2;

    /// <summary>
    /// スケール値
    /// </summary>
    private float m_scale;

    /// <summary>
    /// ガイド表示するIDが変更されたか検知する
    /// </summary>
    private int m_ID_prev;

    /// <summary>
    /// ガイドモードが変更されたか検知する
    /// </summary>
    private int m_Mode_prev;

    /// <summary>
    /// チラつき防止用。一時的に画像を記憶する
    /// </summary>
    private string m_SpriteLoadTmp;

    #endregion privateフィールド


    /// <summary>
    /// 自身のInstance
    /// </summary>
    static public Guide inst;

    /// <summary>
    /// 起動時
    /// </summary>
    private void Awake()
    {
        // Publishes this instance through the static inst, so a later Guide's Awake replaces it.
        inst = this;

        // LoadSprite_OperationGuideButton below does not refresh the language itself, so this call
        // is what gives it m_Platform and m_Language.
        InitLanguageSetting();

        m_lossyScale = transform.lossyScale;
        // Vertical scale is normalised to a 720-pixel-high screen, so every later y offset grows
        // with resolution: a lossy y scale of 1 on a 1080-pixel screen gives 1.5.
        m_lossyScale.y *= Screen.height / 720f;
        // m_Shift is overwritten with the scaled value, so it is already in screen-scaled units
        // for every position here and in Update; an m_Shift of 10 at factor 1.5 becomes 15.
        m_Shift = m_Shift * m_lossyScale.y;

        // GameObject.Find resolves these names scene-wide among active objects, not only under
        // this object.
        m_GuideSprite = GameObject.Find("ButtonObj");
        m_TextSprite = GameObject.Find("TextObj");
        ScrollText com = transform.Find("TextObj/ScrollView/Label").GetComponent<ScrollText>();
        com.m_NewMode = true;

        // The story-mode remap runs before the first sprite load so that the file name uses the
        // remapped ID.
        m_ID = CheckStoryMode(m_ID);

        SpriteLoad(false);

        // TextObj/Sprite always gets the image with ID 000, whatever m_ID is.
        LoadSprite_OperationGuideButton();

        //座標の確定をさせる
        Vector3 pos;
        // Mode 1 places both panel sprites at y = 342 times the y scale plus the shift and sets
        // m_move to 1, so slide offsets go upwards; any other mode sets m_move to -1 and offsets
        // go downwards.
        if (m_Mode == 1)
        {
            pos = transform.position;
            pos.y = m_lossyScale.y * 342f + m_Shift;
            GameObject.Find("ButtonObj/Sprite").transform.position = pos;
            GameObject.Find("TextObj/Sprite").transform.position = pos;

            pos.x = m_lossyScale.x * -80;
            GameObject.Find("TextObj/ScrollView").transform.position = pos;

            m_move = 1;
        }
        else
            m_move = -1;

        pos = m_TextSprite.transform.position;
        // TextObj is moved one SIZE step in the m_move direction from where the scene placed it;
        // with m_move -1 and a y scale of 1.5 it drops by 60.
        pos.y = pos.y + m_move * m_lossyScale.y * SIZE;
        m_TextSprite.transform.position = pos;

        // An Infoh on this same object supplies the first text.
        Infoh info = transform.GetComponent<Infoh>();
        if (info != null)
        {
            SetInfoh(info.m_id);
        }

        // m_First is static, so only the first Guide to run Awake after it is initialised gets
        // this layout; later instances keep m_proc at 0.
        if (m_First)
        {
            m_First = false;
            pos = m_GuideSprite.transform.position;
            // This is the layout that state 2 ends in: ButtonObj sits one SIZE step away at
            // SIZE*m_move*scale+shift, and TextObj sits at m_Shift alone because its two SIZE
            // terms cancel.
            pos.y = SIZE * m_move * m_lossyScale.y + m_Shift;
            m_GuideSprite.transform.position = pos;

            pos = m_TextSprite.transform.position;
            pos.y = (SIZE * m_move - SIZE * m_move) * m_lossyScale.y + m_Shift;
            m_TextSprite.transform.position = pos;

            m_scale = 0;
            m_proc = 2; //文字の表示を最初にする。
            m_proc2 = 0;
        }
    }

    private void Start()
    {
        // Captured after Awake has remapped m_ID, so ChangeID compares against the remapped value.
        m_ID_prev = m_ID;
        m_Mode_prev = m_Mode;
    }


    /// <summary>
    /// スプライトのロード
    /// </summary>
    public void SpriteLoad(bool free)
    {
        InitLanguageSetting();

        // With a language other than English (0) and ID 7 this gives ButtonGuide/G10_007; D3 pads
        // the ID to three digits.
        string outstring = "ButtonGuide/G" + m_Platform.ToString() + m_Language.ToString() + "_" + m_ID.ToString("D3");

        // Loads only when the path changes, so the current sprite stays on screen otherwise; a
        // language change also changes the path and so triggers a load.
        if (outstring != m_SpriteLoadTmp)
        {
            m_SpriteLoadTmp = outstring;

            SpriteRenderer sprite = GameObject.Find("ButtonObj/Sprite").GetComponent<SpriteRenderer>();
            // The old sprite asset is unloaded before the new one is assigned. SetSprite does not
            // update m_SpriteLoadTmp, so after SetSprite a call here for the cached path leaves
            // the sprite SetSprite set.
            Resources.UnloadAsset(sprite.sprite);
            sprite.sprite = Resources.Load<Sprite>(outstring);
        }
    }

    /// <summary>
    /// オペレーションガイド　ボタン情報折りたたみモード時
    /// のUIを読み込む処理
    /// </summary>
    public void LoadSprite_OperationGuideButton()
    {
        SpriteRenderer sprite = GameObject.Find("TextObj/Sprite").GetComponent<SpriteRenderer>();
        // Uses the same path scheme as SpriteLoad with the ID fixed at 000, and takes whatever
        // platform and language were last computed.
        sprite.sprite = Resources.Load<Sprite>("ButtonGuide/G" + m_Platform.ToString() + m_Language.ToString() + "_000");
    }

    /// <summary>
    /// スプライトをロードするのみ
    /// </summary>
    /// <param name="id"></param>
    public Sprite SpriteLoad(int id)
    {
        InitLanguageSetting();

        string outstring = "ButtonGuide/G" + m_Platform.ToString() + m_Language.ToString() + "_" + id.ToString("D3");

        // Only loads: nothing is assigned and m_SpriteLoadTmp is untouched, so pair this with
        // SetSprite to show the result.
        Sprite sprite = Resources.Load<Sprite>(outstring);
        return sprite;
    }

    /// <summary>
    /// ロードしたスプライトを任意に張り替える。
    /// </summary>
    /// <param name="spr"></param>
    public void SetSprite(Sprite spr)
    {
        SpriteRenderer sprite = GameObject.Find("ButtonObj/Sprite").GetComponent<SpriteRenderer>();
        sprite.sprite = spr;
    }

    /// <summary>
    /// 言語設定
    /// </summary>
    private void InitLanguageSetting()
    {
        m_Platform = 1;
        // Platform is always 1; language is 1 for English and 0 for every other setting.
        m_Language = SaveData.inst.optionSettings.language == Language.EN ? 1 : 0;
    }

    /// <summary>
    /// レイヤーの設定
    /// </summary>
    /// <param name="layer"></param>
    public void SetLayer(int layer)
    {
        // GetComponentsInChildren includes this object's own Transform but by default skips
        // inactive children, so inactive children keep their layer.
        foreach (Transform children in this.gameObject.GetComponentsInChildren<Transform>())
        {
            children.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// ストーリーモードではＩＤを変える処理。
    /// </summary>
    private int CheckStoryMode(int id)
    {
        // Outside story mode IDs pass through unchanged. In story mode only the listed IDs are
        // remapped, and 40 depends on the training flag: 218 if it is set, else 202.
        if (GlobalParam.IsStoryMode())
        {
            switch (id)
            {
                case 2: id = 210; break;
                case 4: id = 211; break;
                case 6: id = 215; break;
                case 7: id = 212; break;
                case 19: id = 213; break;
                case 20: id = 214; break;
                case 40:
                    {
                        if (SaveData.story_work.m_is_training_before == true)
                        {
                            id = 218;
                        }
                        else
                        {
                            id = 202;
                        }
                        break;
                    }
            }
        }

        return id;
    }

    /// <summary>
    /// ガイドIDのチェンジ。
    /// </summary>
    /// <param name="id"></param>
    public void ChangeID(int id)
    {
        id = CheckStoryMode(id);

        // IDs of zero or below are ignored, as is a repeat of the last accepted ID, so no sprite
        // load runs for them.
        if (id > 0 && m_ID_prev != id)
        {
            m_ID_prev = m_ID = id;
            SpriteLoad(true);
        }
    }

    /// <summary>
    /// ガイドモードのチェンジ
    /// </summary>
    /// <param name="mode"></param>
    public void ChangeMode(int mode)
    {
        // Only m_Mode is stored. Placement and m_move are set in Awake alone, so a mode change
        // does not move the panels.
        if (m_Mode_prev != mode)
        {
            m_Mode_prev = m_Mode = mode;
        }
    }

    /// <summary>
    /// シフトボタンが押された？のと同じ。各処理のフラグのリセットを行っている。
    /// </summary>
    public void SetProcBtn()
    {
        // Applies state 0's final layout at once: with m_scale at 1, TextObj goes to the offset
        // position and ButtonObj to m_Shift, where state 3 finishes. The animation counters are
        // then cleared.
        m_scale = 1f;
        Vector3 pos = m_TextSprite.transform.position;
        pos.y = m_scale * SIZE * m_move * m_lossyScale.y + m_Shift;
        m_TextSprite.transform.position = pos;

        pos = m_GuideSprite.transform.position;
        pos.y = (SIZE * m_move - SIZE * m_move * m_scale) * m_lossyScale.y + m_Shift;
        m_GuideSprite.transform.position = pos;

        m_scale = 0;
        m_proc2 = 0;
        m_proc = 0;
    }

    /// <summary>
    /// アタッチしているオブジェクトから探しに行って文字列をセットする。
    /// </summary>
    public void SetText(string str)
    {
        ScrollText com = transform.Find("TextObj/ScrollView/Label").GetComponent<ScrollText>();
        com.SetText(str);
    }

    /// <summary>
    /// 表示中の文字列を取得する
    /// </summary>
    public string GetText()
    {
        // Reads back from the UILabel on the same Label object that SetText writes through
        // ScrollText.
        UILabel com = transform.transform.Find("TextObj/ScrollView/Label").GetComponent<UILabel>();
        return com.text;
    }

    /// <summary>
    /// 文字列ラベルの有効・無効
    /// </summary>
    public void SetTextActive(bool active)
    {
        UILabel com = transform.transform.Find("TextObj/ScrollView/Label").GetComponent<UILabel>();
        // Disables only the UILabel component; LabelActive instead deactivates the whole Label
        // object.
        com.enabled = active;
    }

    /// <summary>
    /// 文字列描画のオン・オフ
    /// </summary>
    /// <param name="active"></param>
    public void LabelActive(bool active)
    {
        transform.transform.Find("TextObj/ScrollView/Label").gameObject.SetActive(active);
    }

    /// <summary>
    /// GlobalParam.IFH_VALをガイドに反映させる
    /// </summary>
    public void SetInfoh(GameObject obj)
    {
        // A null object, or one without an Infoh, leaves the text unchanged.
        if (obj == null)
        {
            return;
        }

        Infoh info = obj.GetComponent<Infoh>();
        if (info != null)
        {
            SetInfoh(info.m_id);
        }
    }

    /// <summary>
    /// GlobalParam.IFH_VALをガイドに反映させる
    /// </summary>
    public void SetInfoh(GlobalParam.IFH_VAL infoh)
    {
        string st = StringData.GetInfohDescription(infoh);

        string comment = GetText();
        // SetText is skipped when the description already matches what the label shows.
        if (comment != st)
        {
            SetText(st);
        }
    }

    /// <summary>
    /// 毎フレーム呼ばれる
    /// </summary>
    private void Update()
    {
        // 通常シフトボタンが押された？のと同じ
        if ((GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.ChangeBtnGuid)) ||
            (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.HideTime)))
        {
            // Ｖスロークリア
            bool remove = false;

            // In story mode a press while guide 203 is shown is ignored, and the panels stay where
            // they are.
            if (GlobalParam.IsStoryMode() == true)
            {
                // Ｖスロー解説
                if (m_ID == 203)
                {
                    remove = true;
                }
            }

            if (remove == false)
            {
                // 0→1 and 2→3 start a swap from a resting layout; 1→3 and 3→1 reverse a swap
                // already under way. m_scale and m_proc2 restart so that the new slide begins at
                // its first phase.
                switch (m_proc)
                {
                    case 0: m_proc = 1; break;
                    case 1: m_proc = 3; break;
                    case 2: m_proc = 3; break;
                    case 3: m_proc = 1; break;
                }
                m_scale = 0;
                m_proc2 = 0;
            }
        }

        // m_scale rises by deltaTime*20 per frame, so each phase takes about 0.05 seconds and a
        // full swap about 0.1.
        const float START_POS = 20f;

        //ガイドの妥当な位置を表す
        Vector3 pos;

        // During a slide both panels are first parked at the offset position
        // SIZE*m_move*scale+shift. The phase code below then overrides only the panel being
        // animated, so the other stays parked.
        if (m_proc == 1 || m_proc == 3)
        {
            pos = m_GuideSprite.transform.position;
            pos.y = SIZE * m_move * m_lossyScale.y + m_Shift;
            m_GuideSprite.transform.position = pos;

            pos = m_TextSprite.transform.position;
            pos.y = SIZE * m_move * m_lossyScale.y + m_Shift;
            m_TextSprite.transform.position = pos;
        }

        //ボタンの表示
        if (m_proc == 1)
        {
            // Clamping lets m_scale land exactly on 1, which the equality checks below need to
            // change phase.
            m_scale = Mathf.Clamp(m_scale + Time.deltaTime * START_POS, 0, 1);
            // State 1, phase 0 moves ButtonObj from m_Shift to the offset: with m_move -1, scale
            // 1.5 and shift 0 it goes from 0 to -60. Phase 1 brings TextObj from the offset to
            // m_Shift and ends in state 2.
            if (m_proc2 == 0)
            {
                pos = m_GuideSprite.transform.position;
                pos.y = m_scale * SIZE * m_move * m_lossyScale.y + m_Shift;
                m_GuideSprite.transform.position = pos;

                if (m_scale == 1)
                {
                    m_scale = 0;
                    m_proc2 = 1;
                }
            }
            else
            {
                pos = m_TextSprite.transform.position;
                pos.y = (SIZE * m_move - SIZE * m_move * m_scale) * m_lossyScale.y + m_Shift;
                m_TextSprite.transform.position = pos;

                if (m_scale == 1)
                {
                    m_scale = 0;
                    m_proc = 2;//動作終了
                    m_proc2 = 0;

                }
            }
        }
        //文字の表示
        else if (m_proc == 3)
        {
            m_scale = Mathf.Clamp(m_scale + Time.deltaTime * START_POS, 0, 1);
            // State 3 mirrors state 1 with the panels swapped: TextObj leaves first, then
            // ButtonObj returns to m_Shift, ending in state 0.
            if (m_proc2 == 0)
            {
                pos = m_TextSprite.transform.position;
                pos.y = m_scale * SIZE * m_move * m_lossyScale.y + m_Shift;
                m_TextSprite.transform.position = pos;

                if (m_scale == 1)
                {
                    m_scale = 0;
                    m_proc2 = 1;
                }
            }
            else
            {
                pos = m_GuideSprite.transform.position;
                pos.y = (SIZE * m_move - SIZE * m_move * m_scale) * m_lossyScale.y + m_Shift;
                m_GuideSprite.transform.position = pos;

                if (m_scale == 1)
                {
                    m_scale = 0;
                    m_proc2 = 0;
                    m_proc = 0; //動作終了

                }
            }
        }
    }
}
