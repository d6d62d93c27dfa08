/*
 * Shows a profile panel made of a category label, a name and a preview image. Set first calls
 * ResetInfo to clear everything, then fills the category, the name and the image in that order. A
 * texture is shown at its native size and shrunk uniformly so neither side exceeds 520 units, and
 * the back panel is resized to match. A null texture hides both image objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI(プロフィール)
/// </summary>
public class Menu_Workshop_TextureCraft_Profile : Menu_Workshop_MenuBase {

    /// <summary>テクスチャの最大サイズ</summary>
    private const int TEX_DRAWABLE_SIZE_MAX = 520;

    [SerializeField]
    private Text m_CategoryText;        // テキスト(カテゴリー)

    [SerializeField]
    private Text m_NameText;        // テキスト(名前)

    [SerializeField]
    private RectTransform m_ImageBackRTrans;        // UI用画像の親トランスフォーム

    [SerializeField]
    private RectTransform m_ImageFrontRTrans;        // UI用画像用トランスフォーム

    [SerializeField]
    private RawImage m_ImageFront;      // UI用画像

    /// <summary>
    /// 起動時の処理
    /// </summary>
    private void Awake() {
        ResetInfo();
    }

    /// <summary>
    /// 情報をリセット
    /// </summary>
    public void ResetInfo() {
        // Workshop_Item.None falls through to the else branch of SetSubItem, which clears the
        // category text.
        SetSubItem(Workshop_Item.None, 0);
        SetName(string.Empty);
        SetImage(null);
        // スケールとサイズ情報のリセット
        m_ImageFrontRTrans.localScale = new Vector3(1, 1, 1);
        // Restores the defaults so that after a null image the front transform carries no leftover
        // scale or size from the previous texture.
        m_ImageFrontRTrans.sizeDelta = new Vector2(TEX_DRAWABLE_SIZE_MAX, TEX_DRAWABLE_SIZE_MAX);
    }

    /// <summary>
    /// 情報をセット
    /// </summary>
    /// <param name="item">アイテム種別</param>
    /// <param name="sub_item">アイテム種別</param>
    /// <param name="ring_name">リングネーム</param>
    /// <param name="ring_tex">リングのテクスチャ</param>
    public void Set(Workshop_Item item, int sub_item, string ring_name, Texture2D ring_tex) {
        ResetInfo();
        SetSubItem(item, sub_item);
        SetName(ring_name);
        SetImage(ring_tex);
    }

    /// <summary>
    /// 小項目をセット
    /// </summary>
    /// <param name="sub_item">小項目</param>
    private void SetSubItem(Workshop_Item item, int sub_item) {
        if(item == Workshop_Item.RingCraft) {
            // sub_item is cast straight to the sub-item enum of the chosen craft type, so its
            // meaning depends on item.
            m_CategoryText.text = Menu_Workshop_TextResources.GetRingCraftProfileTagCategoryText((Workshop_SubItem_RingCraft)sub_item);
        }
        else if(item == Workshop_Item.CharaCraft) {
            m_CategoryText.text = Menu_Workshop_TextResources.GetCharaCraftProfileTagCategoryText((Workshop_SubItem_CharaCraft)sub_item);
        }
        else {
            m_CategoryText.text = string.Empty;
        }
    }

    /// <summary>
    /// 名前情報をセット
    /// </summary>
    /// <param name="name">名前情報</param>
    private void SetName(string name) {
        m_NameText.text = name;
    }

    /// <summary>
    /// UI用の画像を表示する
    /// </summary>
    /// <param name="texture">表示するテクスチャ</param>
    public void SetImage(Texture2D texture) {
        // テクスチャがなければ終了
        if(texture == null) {
            m_ImageFrontRTrans.gameObject.SetActive(false);
            m_ImageBackRTrans.gameObject.SetActive(false);
            return;
        }
        // テクスチャがあれば処理を行う
        m_ImageFrontRTrans.gameObject.SetActive(true);
        m_ImageBackRTrans.gameObject.SetActive(true);
        // テクスチャをセット
        m_ImageFront.texture = texture;
        m_ImageFrontRTrans.sizeDelta = new Vector2(texture.width, texture.height);
        // スケールを取得する
        float scale_x = 1;
        if(texture.width > TEX_DRAWABLE_SIZE_MAX) {
            // Example: a 1040x260 texture gives scale_x 0.5 and scale_y 1, so Min picks 0.5 and it
            // displays as 520x130.
            scale_x = TEX_DRAWABLE_SIZE_MAX / (float)texture.width;
        }
        float scale_y = 1;
        if(texture.height > TEX_DRAWABLE_SIZE_MAX) {
            scale_y = TEX_DRAWABLE_SIZE_MAX / (float)texture.height;
        }
        float scale = Mathf.Min(scale_x, scale_y);
        // スケールセット
        m_ImageFrontRTrans.transform.localScale = new Vector3(scale, scale, 1);
        // The front image shrinks through localScale rather than sizeDelta, so the back panel
        // takes the scaled size explicitly to enclose it.
        m_ImageBackRTrans.sizeDelta = new Vector2(texture.width * scale, texture.height * scale);
    }
}
