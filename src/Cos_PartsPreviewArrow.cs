/*
 * Clickable arrow image beside the parts preview. It swaps between an active and an inactive
 * sprite, and a left click steps Cos_PartsPreview.inst.partsPreviewDir by one with wraparound,
 * leaving the redraw to the preview's Update through partsPreviewStateChange. Initialize must be
 * called before SetActive, because m_Image is fetched only there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_PartsPreviewArrow : MonoBehaviour {
    // 矢印の向き
    public ArrowDir arrowDir;

    // アクティブ時と非アクティブ時に表示するスプライト
    [SerializeField]
    private Sprite m_ActiveSprite;
    [SerializeField]
    private Sprite m_DeactiveSprite;

    // 表示用 Image
    private Image m_Image;

    public enum ArrowDir {
        Left,
        Right
    }

    private void Start() {
    }

    // 手動で初期化
    public void Initialize() {
        m_Image = GetComponent<Image>();
    }

    // アクティブかどうか
    public void SetActive(bool isActive) {
        // Changes only the sprite. OnClicked does not check which sprite is shown.
        m_Image.sprite = (isActive) ? m_ActiveSprite : m_DeactiveSprite;
    }

    // クリックされた時に向きを変える
    public void OnClicked(BaseEventData eventData) {
        // The cast requires a pointer event. Clicks with the right or middle button change
        // nothing.
        PointerEventData e = (PointerEventData)eventData;
        Cos_GlobalContext context = Cos_Main.Context;


        if (e.button == PointerEventData.InputButton.Left) {
            PartsTexEnum _partsKind = Cos_CmnConst.DropdownPartsKind[context.bui];

            // Left increments and Right decrements, wrapping the same way as Update. With max 12,
            // dir 11 becomes 0 and dir 0 becomes 11.
            if (arrowDir == ArrowDir.Left) {
                ++Cos_PartsPreview.inst.partsPreviewDir;
                if (Cos_PartsPreview.inst.partsPreviewDir >= Cos_CmnConst.PartsPreviewDirMax[(int)_partsKind]) {
                    Cos_PartsPreview.inst.partsPreviewDir = 0;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                Cos_PartsPreview.inst.partsPreviewStateChange = true;
            } else {
                --Cos_PartsPreview.inst.partsPreviewDir;
                if (Cos_PartsPreview.inst.partsPreviewDir < 0) {
                    Cos_PartsPreview.inst.partsPreviewDir = Cos_CmnConst.PartsPreviewDirMax[(int)_partsKind] - 1;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                Cos_PartsPreview.inst.partsPreviewStateChange = true;
            }
        }
    }
}
