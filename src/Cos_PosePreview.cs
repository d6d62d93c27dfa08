/*
 * Drives a costume-editor preview of two figures, mFormMae and mFormUshiro, each drawn by its own
 * FormRenderer. Awake finds the scene objects and records their starting local positions.
 * Initialize then applies textures, colors, scale and size from Cos_Main.Context and loads the
 * stance animation through SetAnimData. Refresh reads the parts of the current bank and
 * Refresh_Preview reads ctx.tempPartsInfo; both reload textures through the reference-counted
 * managers and end in UpdateForm. Update calls UpdateForm every frame, which either shows two
 * fixed forms or steps through the stance animation using animCnt and frameCnt.
 */
using UnityEngine;
using UnityEngine.UI;

//コスチュームエディタ ポーズプレビュー本体
public class Cos_PosePreview : MonoBehaviour
{
    // インスタンスを変数として持つ
    public static Cos_PosePreview inst;

    // フォームレンダラー管理変数
    private FormRenderer mFormRenMae;
    /// <summary>
    /// Both renderers always get the same textures, colors, scale and form size; only their forms
    /// and positions differ.
    /// </summary>
    private FormRenderer mFormRenUshiro;

    //フォーム管理変数
    private Transform mFormMae = null;
    private Transform mFormUshiro = null;

    private Coroutine mCoroutine = null;

    /// 初期Pos変数
    private Vector3 mInitPosMae = Vector3.zero;
    /// <summary>
    /// Captured once in Awake. Every placement adds an offset to these values rather than to the
    /// current position, so offsets never pile up from frame to frame.
    /// </summary>
    private Vector3 mInitPosUshiro = Vector3.zero;

    //アニメーションデータ管理変数
    WrestlerAnmData mAnmDataFront;
    /// <summary>
    /// Set by SetAnimData. UpdateForm indexes both with the same animCnt but checks the count only
    /// against mAnmDataFront.formNum.
    /// </summary>
    WrestlerAnmData mAnmDataBack;

    //アニメーションカウント
    int animCnt;
    //フレームカウント
    int frameCnt;

    //ボタンのラベル
    private Text poseButtonLabel;

    // テクスチャ配列
    private Texture2D[] tex = new Texture2D[9 * 16];
    /// <summary>
    /// ID currently referenced by each slot, kept so the next refresh can release it as oldID. The
    /// flat index is kind * 16 + cell, so kind 2, cell 5 is slot 37.
    /// </summary>
    private string[] texID = new string[9 * 16];
    /// <summary>
    /// Same 9 by 16 layout as tex, but two-dimensional, holding the highlight texture per kind and
    /// cell.
    /// </summary>
    private Texture2D[,] highlightTex = new Texture2D[9, 16];

    // 初期化
    void Awake () {
        // Static handle other code can use to reach this preview; it is replaced by whichever
        // instance wakes last.
        inst = this;

        // GameObject をFind
        var obj = GameObject.Find("Canvas/PosePreview/Menu/Button_Pose/Text");
        //Text取得
        poseButtonLabel = obj.GetComponent<Text>();

        // フォーム取得
        mFormMae = GameObject.Find ("Canvas/FormObj/Mae").GetComponent <Transform>();
        // フォームのレンダラーにアタッチ
        mFormRenMae = new FormRenderer (null,mFormMae.gameObject);
        // 初期Pos変数
        mInitPosMae = mFormMae.localPosition;

        // フォーム取得
        mFormUshiro = GameObject.Find ("Canvas/FormObj/Ushiro").GetComponent <Transform>();
        // フォームのレンダラーにアタッチ
        mFormRenUshiro = new FormRenderer (null,mFormUshiro.gameObject);
        // 初期Pos変数
        mInitPosUshiro = mFormUshiro.localPosition;
    }

    public void Initialize()
    {
        // Textures must be on the renderers before SetAnimData below assigns forms that draw with
        // them.
        Refresh();

        UpdatePoseButtonLabel();

        var ctx = Cos_Main.Context;
        // ctx.kamae selects the row of Cos_CmnConst.SkillIdx and FormOffset used for the stance
        // animation.
        SetAnimData(ctx.kamae);
    }

    // 更新
    public void Refresh () {
        // ボディ のテクスチャ設定

        // テクスチャの情報を更新する
        RefreshTex();

        // 色の情報を更新する
        RefreshColor();

        // 拡大率情報を更新する
        RefreshScale();

        // フォームサイズを更新
        RefreshFormSize();

        // フォームの情報を更新する
        UpdateForm();
    }

    public void Refresh_Preview()
    {
        // テクスチャの情報を更新する
        RefreshTex_Preview();

        // 色の情報を更新する
        RefreshColor_Preview();

        // 拡大率情報を更新する
        RefreshScale();

        // フォームサイズを更新
        RefreshFormSize();

        // フォームの情報を更新する
        UpdateForm();
    }

    /// <summary>
    /// For each of the 144 slots, the new ID is loaded before the old one is released. If the ID is
    /// unchanged, its count goes 1 to 2 to 1, so the texture is never unloaded and reloaded. When
    /// the new ID is empty, the old one is only released and the slot stays null.
    /// </summary>
    private void RefreshTex()
    {
        var ctx = Cos_Main.Context;
        int bank = ctx.bank.number;
        // ボディパーツのテクスチャを調べる
        for (int kind = 0; kind < 9; kind++)
        {
            for (int cell = 0; cell < 16; cell++)
            {
                // Cleared first so a slot with no ID is handed to InitTexture as null instead of
                // keeping last refresh's texture.
                tex[kind * 16 + cell] = null;
                highlightTex[kind, cell] = null;

                string newID = ctx.parts[bank].layerTex[kind, cell];
                string oldID = texID[kind * 16 + cell];

                if (string.IsNullOrEmpty(newID))
                {
                    Cos_PartsTexResourceManager.instance.Release(oldID);
                    Cos_HighlightPartsTexResourceManager.instance.Release(oldID);
                }
                else
                {
                    tex[kind * 16 + cell] = Cos_PartsTexResourceManager.instance.Load(newID);

                    // 古いテクスチャをリリースする
                    Cos_PartsTexResourceManager.instance.Release(oldID);

                    highlightTex[kind, cell] = Cos_HighlightPartsTexResourceManager.instance.Load(newID);

                    // 古いテクスチャをリリースする
                    Cos_HighlightPartsTexResourceManager.instance.Release(oldID);
                }

                // Recorded even when empty, so the next refresh's Release call sees an empty key
                // and does nothing.
                texID[kind * 16 + cell] = newID;
            }
        }

        //古いフォームレンダラーにアタッチされているスプライトをすべて破棄する
        mFormRenMae.DestroySprite_LoadedFromResources();
        // Existing sprites are destroyed before InitTexture and InitSprite build new ones from the
        // updated tex array.
        mFormRenUshiro.DestroySprite_LoadedFromResources();

        // フォームレンダラーにテクスチャを登録する
        mFormRenMae.InitTexture(tex);
        mFormRenMae.InitSprite(true);
        mFormRenUshiro.InitTexture(tex);
        mFormRenUshiro.InitSprite(true);

        //ハイライトの設定をおこなう
        for (int bodyKind = 0; bodyKind < 15; bodyKind++)
        {
            // The 15 form parts map onto the 9 texture kinds, so some parts share a kind and
            // receive the same highlight texture and intensity.
            PartsTexEnum texKind = FormRenderer.FormPartsEnum_To_PartsTexEnum((FormPartsEnum)bodyKind);

            for (int cell = 0; cell < 16; cell++)
            {
                // This local shadows the texID field; it is read from the layer table only to skip
                // slots with no texture.
                string texID = ctx.parts[bank].layerTex[(int)texKind, cell];
                if (string.IsNullOrEmpty(texID))
                {
                    continue;
                }

                // Index into Cos_CmnConst.ContrastAlpha; the value found there becomes the
                // material's _HighlightIntensity.
                int contrast = ctx.parts[bank].contrast[(int)texKind, cell];

                mFormRenMae.GetMaterial((FormPartsEnum)bodyKind, cell).SetTexture("_HighlightMap", highlightTex[(int)texKind, cell]);
                mFormRenMae.GetMaterial((FormPartsEnum)bodyKind, cell).SetFloat("_HighlightIntensity", Cos_CmnConst.ContrastAlpha[contrast]);
                mFormRenUshiro.GetMaterial((FormPartsEnum)bodyKind, cell).SetTexture("_HighlightMap", highlightTex[(int)texKind, cell]);
                mFormRenUshiro.GetMaterial((FormPartsEnum)bodyKind, cell).SetFloat("_HighlightIntensity", Cos_CmnConst.ContrastAlpha[contrast]);
            }
        }
    }

    /// <summary>
    /// Same steps as RefreshTex, but reading ctx.tempPartsInfo instead of ctx.parts[bank]. Both
    /// methods share texID, so switching between them still releases whatever the other one loaded.
    /// </summary>
    private void RefreshTex_Preview()
    {
        var ctx = Cos_Main.Context;
        // ボディパーツのテクスチャを調べる
        for (int kind = 0; kind < 9; kind++)
        {
            for (int cell = 0; cell < 16; cell++)
            {
                tex[kind * 16 + cell] = null;
                highlightTex[kind, cell] = null;

                string newID = ctx.tempPartsInfo.layerTex[kind, cell];
                string oldID = texID[kind * 16 + cell];

                if (string.IsNullOrEmpty(newID))
                {
                    Cos_PartsTexResourceManager.instance.Release(oldID);
                    Cos_HighlightPartsTexResourceManager.instance.Release(oldID);
                }
                else
                {
                    tex[kind * 16 + cell] = Cos_PartsTexResourceManager.instance.Load(newID);

                    // 古いテクスチャをリリースする
                    Cos_PartsTexResourceManager.instance.Release(oldID);

                    highlightTex[kind, cell] = Cos_HighlightPartsTexResourceManager.instance.Load(newID);

                    // 古いテクスチャをリリースする
                    Cos_HighlightPartsTexResourceManager.instance.Release(oldID);
                }

                texID[kind * 16 + cell] = newID;
            }
        }

        //古いフォームレンダラーにアタッチされているスプライトをすべて破棄する
        mFormRenMae.DestroySprite_LoadedFromResources();
        mFormRenUshiro.DestroySprite_LoadedFromResources();

        // フォームレンダラーにテクスチャを登録する
        mFormRenMae.InitTexture(tex);
        mFormRenMae.InitSprite(true);
        mFormRenUshiro.InitTexture(tex);
        mFormRenUshiro.InitSprite(true);

        //ハイライトの設定をおこなう
        for (int bodyKind = 0; bodyKind < 15; bodyKind++)
        {
            PartsTexEnum texKind = FormRenderer.FormPartsEnum_To_PartsTexEnum((FormPartsEnum)bodyKind);

            for (int cell = 0; cell < 16; cell++)
            {
                string texID = ctx.tempPartsInfo.layerTex[(int)texKind, cell];
                if (string.IsNullOrEmpty(texID))
                {
                    continue;
                }

                int contrast = ctx.tempPartsInfo.contrast[(int)texKind, cell];

                mFormRenMae.GetMaterial((FormPartsEnum)bodyKind, cell).SetTexture("_HighlightMap", highlightTex[(int)texKind, cell]);
                mFormRenMae.GetMaterial((FormPartsEnum)bodyKind, cell).SetFloat("_HighlightIntensity", Cos_CmnConst.ContrastAlpha[contrast]);
                mFormRenUshiro.GetMaterial((FormPartsEnum)bodyKind, cell).SetTexture("_HighlightMap", highlightTex[(int)texKind, cell]);
                mFormRenUshiro.GetMaterial((FormPartsEnum)bodyKind, cell).SetFloat("_HighlightIntensity", Cos_CmnConst.ContrastAlpha[contrast]);
            }
        }
    }

    /// <summary>
    /// 色の情報を更新する
    /// </summary>
    public void RefreshColor()
    {
        var ctx = Cos_Main.Context;
        int bank = ctx.bank.number;

        for (int kind = 0; kind < 9; kind++)
        {
            for (int cell = 0; cell < 16; cell++)
            {
                // Colors go per kind and cell from the current bank; RefreshColor_Preview does the
                // same from tempPartsInfo.
                mFormRenMae.SetColor((PartsTexEnum)kind, cell, ctx.parts[bank].color[kind, cell]);
                mFormRenUshiro.SetColor((PartsTexEnum)kind, cell, ctx.parts[bank].color[kind, cell]);
            }
        }
    }

    public void RefreshColor_Preview()
    {
        var ctx = Cos_Main.Context;

        for (int kind = 0; kind < 9; kind++)
        {
            for (int cell = 0; cell < 16; cell++)
            {
                mFormRenMae.SetColor((PartsTexEnum)kind, cell, ctx.tempPartsInfo.color[kind, cell]);
                mFormRenUshiro.SetColor((PartsTexEnum)kind, cell, ctx.tempPartsInfo.color[kind, cell]);
            }
        }
    }

    public void RefreshScale()
    {
        var ctx = Cos_Main.Context;
        //フォームレンダラーの拡大率を変更
        for (int i = 0; i < 9; i++)
        {
            // One scale value per texture kind, nine in all, taken from the context.
            mFormRenMae.SetScale((PartsTexEnum)i, ctx.GetPartsScaleValue((PartsTexEnum)i));
            mFormRenUshiro.SetScale((PartsTexEnum)i, ctx.GetPartsScaleValue((PartsTexEnum)i));
        }
    }

    public void RefreshFormSize()
    {
        var ctx = Cos_Main.Context;
        mFormRenMae.SetFormSize(ctx.GetFormSize());
        mFormRenUshiro.SetFormSize(ctx.GetFormSize());
    }

    public void UpdatePoseButtonLabel()
    {
        var ctx = Cos_Main.Context;
        // The label table is indexed by language first and by pose second.
        poseButtonLabel.text = StringData.CosEdit_Pose[(int)SaveData.inst.optionSettings.language, (int)ctx.previewPose];
    }

    public void OnPushed_Pose()
    {
        var ctx = Cos_Main.Context;
        // Only Standing becomes Stance; every other value becomes Standing. The forms are not
        // redrawn here; the next Update picks up the new pose.
        if (ctx.previewPose == Cos_PreviewPoseEnum.Standing)
        {
            ctx.previewPose = Cos_PreviewPoseEnum.Stance;
        }
        else
        {
            ctx.previewPose = Cos_PreviewPoseEnum.Standing;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

        UpdatePoseButtonLabel();
    }

    //フォームを更新する
    void UpdateForm()
    {
        var ctx = Cos_Main.Context;

        int left_form = 0;
        int right_form = 0;

        //ポジション数値指定用変数
        Vector3 left_pos = Vector3.zero;
        Vector3 right_pos = Vector3.zero;

        // Sort keys are cleared before the forms are set, and both forms are set before
        // SortFormPartsLayer. Only then does each renderer apply the resulting order.
        PriorityManager.inst.ClearSortKeys();

        if (ctx.previewPose == Cos_PreviewPoseEnum.Standing)
        {
            // The two fixed forms come from ChokuritsuFormIdx entries 0 and 1. left_pos and
            // right_pos stay zero, so both figures sit at their initial positions.
            left_form = Cos_CmnConst.ChokuritsuFormIdx[0];
            right_form = Cos_CmnConst.ChokuritsuFormIdx[1];

            FormData temp;

            // フォームデータを取得
            temp = FormDataMan.inst.GetFormData(left_form);
            // フォームデータをアタッチ
            mFormRenMae.SetForm(temp);
            // ポジションにパーツごと足してあげる
            mFormMae.localPosition = mInitPosMae + left_pos;

            // フォームデータを取得
            temp = FormDataMan.inst.GetFormData(right_form);
            // フォームデータをアタッチ
            mFormRenUshiro.SetForm(temp);
            // ポジションに足してあげる
            mFormUshiro.localPosition = mInitPosUshiro + right_pos;

            PriorityManager.inst.SortFormPartsLayer();
            mFormRenMae.ApplySortingOrder();
            mFormRenUshiro.ApplySortingOrder();
        }
        else if (ctx.previewPose == Cos_PreviewPoseEnum.Stance)
        {
            //立っている部分のスキル関数も作るほどの余裕はないので、
            //流用できそうなためここでアニメを切り替える

            left_pos = Cos_CmnConst.FormOffset[ctx.kamae, 0];
            right_pos = Cos_CmnConst.FormOffset[ctx.kamae, 1];

            // Each animation entry stays for dispFrm frames. With dispFrm 3, frameCnt 0, 1 and 2
            // show the entry; at 3 animCnt advances and frameCnt resets.
            if (frameCnt >= mAnmDataFront.formDispList[animCnt].dispFrm)
            {
                animCnt++;
                frameCnt = 0;
            }
            // Wraps after the last entry; with formNum 4, animCnt 4 becomes 0.
            if (animCnt >= mAnmDataFront.formNum)
            {
                animCnt = 0;
            }

            mFormRenMae.SetForm(0, mAnmDataFront.formDispList[animCnt], 0, 0.0f);
            // ポジションにパーツごと足してあげる
            mFormMae.localPosition = mInitPosMae + left_pos;

            mFormRenUshiro.SetForm(0, mAnmDataBack.formDispList[animCnt], 0, 0.0f);
            // ポジションに足してあげる
            mFormUshiro.localPosition = mInitPosUshiro + right_pos;

            PriorityManager.inst.SortFormPartsLayer();
            mFormRenMae.ApplySortingOrder();
            mFormRenUshiro.ApplySortingOrder();

            // Counted after drawing, so the frame just shown counts toward the current entry.
            frameCnt++;
        }
    }

    /// <summary>
    /// Looks up the front and back skills through SkillIdx[no, 0] and [no, 1], takes their first
    /// animation, and draws entry 0 at once. It then sets animCnt to 1 with frameCnt 0, so the next
    /// Stance Update continues from entry 1. In Standing pose, the next Update overwrites these
    /// forms.
    /// </summary>
    public void SetAnimData(int no)
    {
        SkillData skill_data = SkillDataMan.inst.GetSkillData(Cos_CmnConst.SkillIdx[no, 0]);
        SkillData skill_data_back = SkillDataMan.inst.GetSkillData(Cos_CmnConst.SkillIdx[no, 1]);

        mAnmDataFront = skill_data.anmData[0];
        mAnmDataBack = skill_data_back.anmData[0];

        animCnt = 0;
        frameCnt = 0;

        Vector3 left_pos = Cos_CmnConst.FormOffset[no, 0];
        Vector3 right_pos = Cos_CmnConst.FormOffset[no, 1];

        mFormRenMae.SetForm(0, mAnmDataFront.formDispList[animCnt], 0, 0.0f);
        // ポジションにパーツごと足してあげる
        mFormMae.localPosition = mInitPosMae + left_pos;

        mFormRenUshiro.SetForm(0, mAnmDataBack.formDispList[animCnt], 0, 0.0f);
        // ポジションに足してあげる
        mFormUshiro.localPosition = mInitPosUshiro + right_pos;

        PriorityManager.inst.SortFormPartsLayer();
        mFormRenMae.ApplySortingOrder();
        mFormRenUshiro.ApplySortingOrder();

        animCnt++;
        frameCnt = 0;
    }

    /// <summary>
    /// Runs every frame, so pose changes and animation stepping happen here.
    /// </summary>
    void Update () {
        UpdateForm();
    }
}
