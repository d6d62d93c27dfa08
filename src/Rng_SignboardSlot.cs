/*
 * A slot that displays one signboard picked from the list and reacts to focus and decide input.
 * Init must run first: it finds the child images, saves their original sprites, and routes the
 * child handler's pointer, select, submit and cancel events into this slot's onSelect, onDecide
 * and onCancel. Its own subscribers highlight the caption on select and keep the highlighted
 * sprites after a decision until SetSpriteNormal restores the saved ones.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 看板のスロット。サインボードリストで選ばれた看板を表示できる
/// </summary>
public class Rng_SignboardSlot : MonoBehaviour
{
    public GameObject background { get { return m_ContentBackground.gameObject; } }

    public delegate void OnSelect();
    public event OnSelect onSelect;

    public delegate void OnDecide();
    public event OnDecide onDecide;

    public delegate void OnCancel();
    public event OnDecide onCancel;

    Rng_SpriteSwap m_Caption;
    Image m_Content;
    Image m_ContentBackground;

    public Sprite[] SignboardSprite;

    Sprite m_CaptionSourceSprite;
    Sprite m_BgSourceSprite;

    public void Init()
    {
        m_Caption = transform.Find("Caption").GetComponent<Rng_SpriteSwap>();
        m_Content = transform.Find("Content/Image").GetComponent<Image>();
        m_ContentBackground = transform.Find("Content").GetComponent<Image>();

        // Saved so that SetSpriteNormal can undo SetSpriteHighlighted.
        m_CaptionSourceSprite = m_Caption.image.sprite;
        m_BgSourceSprite = m_ContentBackground.sprite;

        Rng_UIEventHandler handler = GetComponentInChildren<Rng_UIEventHandler>();
        handler.onPointerEnter += (PointerEventData _) => onSelect();
        handler.onSelect += (BaseEventData _) => onSelect();
        handler.onDeselect += (BaseEventData _) => m_Caption.state = Rng_SpriteSwap.State.Normal;
        handler.onPointerClick += (PointerEventData eventData) => {
            if (eventData.button == PointerEventData.InputButton.Left)
                onDecide();
        };
        handler.onSubmit += (BaseEventData _) => onDecide();
        handler.onCancel += (BaseEventData _) => onCancel();

        onSelect += () => {
            m_Caption.state = Rng_SpriteSwap.State.Highlighted;
        };

        onDecide += () => {
            SetSpriteHighlighted();
        };
    }

    public void SetImage(int id)
    {
        // A negative id hides the image instead of indexing the array.
        m_Content.enabled = id >= 0;

        if(id >= 0)
            m_Content.sprite = SignboardSprite[id];
    }

    public void SetSpriteHighlighted()
    {
        // Replaces the base sprite rather than the override, so it stays after a deselect sets the
        // caption back to Normal, which only clears the override.
        m_Caption.image.sprite = m_Caption.spriteState.highlightedSprite;
        m_ContentBackground.sprite = m_ContentBackground.GetComponent<Selectable>().spriteState.highlightedSprite;
    }

    public void SetSpriteNormal()
    {
        m_Caption.image.sprite = m_CaptionSourceSprite;
        m_ContentBackground.sprite = m_BgSourceSprite;
    }
}
