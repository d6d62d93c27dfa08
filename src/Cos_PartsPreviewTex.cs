/*
 * Renders the preview's ten layers as child Images, each with its own additive material so that a
 * highlight texture and its alpha can be set per layer. SetPartsTex loads the layer's texture and
 * its highlight texture through two reference-counted resource managers and releases the ID that
 * layer held before. It then crops one cell by cellIndex and mirrors the image horizontally for
 * the back half of the directions. Initialize must run first, because mPartsMaterial is null until
 * then.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cos_PartsPreviewTex : MonoBehaviour {
    // α値が1の画像。
    [SerializeField]
    private Sprite alphaSprite;

    // パーツを表示する用のデータ
    private Material[] mPartsMaterial = null;

    /// <summary>
    /// Last texture ID per layer, indexed by Cos_PartsLayerEnum. It is kept so the previous load
    /// can be released when the layer changes.
    /// </summary>
    private string[] mTexID = new string[10];


    private void Start() {
    }

    // 初期化するやつ
    public void Initialize() {
        // 全画像にパーツを設定する

        // 画像を取得
        Image[] imageGroup = GetComponentsInChildren<Image>();

        // マテリアルを作る
        mPartsMaterial = new Material[imageGroup.Length];

        // 画像にマテリアルを設置する
        for (int i = 0; i < imageGroup.Length; ++i) {
            // One material per child Image, in GetComponentsInChildren order. SetPartsTex indexes
            // this array by layer number, so the child order must match the layer enum.
            mPartsMaterial[i] = new Material(Shader.Find("UI/Additive"));
            mPartsMaterial[i].color = Color.white;
            // This starting alpha is replaced from ContrastAlpha whenever a texture is set.
            mPartsMaterial[i].SetFloat("_AddAlpha", 1.0f);

            imageGroup[i].material = mPartsMaterial[i];
        }
    }

    public void SetPartsTex(Cos_PartsLayerEnum layerEnum, string texID, int cellIndex, int contrast) {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        // 対象となる画像を取得
        Image partsImage = transform.Find(Cos_CmnConst.LayerEnumLayerNameDict[layerEnum]).GetComponent<Image>();

        // ResourceManagerのレファレンスカウントを下げたい ID を記録しておく
        string oldTexID = mTexID[(int)layerEnum];

        // 現在のパーツのIDを登録しておく。
        mTexID[(int)layerEnum] = texID;

        // 何もない時はデフォルトにするよ
        if (string.IsNullOrEmpty(texID)) {
            // 画像を空に
            partsImage.sprite = this.alphaSprite;

            // ResourceManager の登録を解除したよ
            Cos_ResourceManager<Cos_PartsTexResourceManager, string, Texture2D>.instance.Release(oldTexID);
            // For an empty ID the layer shows the fully opaque alpha sprite, and both managers
            // release the old ID. The material keeps its previous highlight texture and alpha.
            Cos_ResourceManager<Cos_HighlightPartsTexResourceManager, string, Texture2D>.instance.Release(oldTexID);

            return;
        }

        // 画像を取得
        Texture2D partsTex = null;
        // Loading comes before releasing the old ID. If the same ID is set again, its count rises
        // before it falls and never drops to zero in between.
        partsTex = Cos_ResourceManager<Cos_PartsTexResourceManager, string, Texture2D>.instance.Load(texID);

        // ResourceManager の登録を解除したよ
        Cos_ResourceManager<Cos_PartsTexResourceManager, string, Texture2D>.instance.Release(oldTexID);

        // The cell rectangle uses the kind encoded in the texture's ID. The mirroring below uses
        // the dropdown's kind instead.
        PartsTexEnum partsKind = PartsInfoManager.GetPartsTexKind(texID);
        Rect partsRect = FormRenderer.CalcPartsRect(partsKind, partsTex.width, partsTex.height, cellIndex);

        // 画像を設置
        partsImage.sprite = Sprite.Create(partsTex, partsRect, new Vector2(0.5f, 0.5f), 200.0f);

        // ScaleX を変更する

        PartsTexEnum partsKind2 = Cos_CmnConst.DropdownPartsKind[context.bui];

        if (Cos_CmnConst.PartsPreviewDirMax[(int)partsKind2] == 8) {

            Vector3 _scale = partsImage.rectTransform.localScale;

            // With 8 directions, dirs 5 to 7 are flipped. With 12 directions, dirs 7 to 11 are
            // flipped. The pivot is centered, so flipping keeps the image in place.
            _scale.x = (Cos_PartsPreview.inst.partsPreviewDir > 4) ? -1 : 1;

            partsImage.rectTransform.localScale = _scale;
        } else if (Cos_CmnConst.PartsPreviewDirMax[(int)partsKind2] == 12) {

            // Scaleを変更する

            Vector3 _scale = partsImage.rectTransform.localScale;

            _scale.x = (Cos_PartsPreview.inst.partsPreviewDir > 6) ? -1 : 1;
            partsImage.rectTransform.localScale = _scale;
        }

        // イルミネーションのテクスチャを作る
        Texture highlightTex = null;
        highlightTex = Cos_ResourceManager<Cos_HighlightPartsTexResourceManager, string, Texture2D>.instance.Load(texID);

        // ResourceManager の登録を解除したよ
        Cos_ResourceManager<Cos_HighlightPartsTexResourceManager, string, Texture2D>.instance.Release(oldTexID);

        // セットする
        mPartsMaterial[(int)layerEnum].SetTexture("_AddTex", highlightTex);
        // contrast indexes ContrastAlpha directly, so it must be within that table.
        mPartsMaterial[(int)layerEnum].SetFloat("_AddAlpha", Cos_CmnConst.ContrastAlpha[contrast]);
    }

    // パーツの色を設定する
    public void SetPartsColor(Cos_PartsLayerEnum layerEnum, Color color) {
        // 対象となる画像を取得
        Image partsImage = transform.Find(Cos_CmnConst.LayerEnumLayerNameDict[layerEnum]).GetComponent<Image>();

        partsImage.color = color;
    }

    // パーツのScaleを設定する
    public void SetPartsScale(Vector2 cellSize, float scale) {
        // Every child gets the same size whatever its layer. The casts require UI RectTransforms.
        RectTransform myTransform = (RectTransform)transform;
        // 子オブジェクト全部の大きさを変更する
        for (int i = 0; i < myTransform.childCount; ++i) {
            RectTransform childTransform = (RectTransform)myTransform.GetChild(i);
            childTransform.sizeDelta = new Vector2(cellSize.x * scale, cellSize.y * scale);
        }
    }
}
