/*
 * Switches an Image between the sprites of a SpriteState according to a State value set from code.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class Rng_SpriteSwap : MonoBehaviour
{
    public enum State
    {
        Normal,
        Highlighted,
        Pressed,
        Disabled,
    }

    public SpriteState spriteState;

    Image m_Image;
    public Image image
    {
        get {
            // The Image is fetched on first use and then cached.
            if (m_Image == null)
                m_Image = GetComponent<Image>();

            return m_Image;
        }
    }

    State m_State;
    public State state {
        get { return m_State; }
        set {
            m_State = value;

            switch (m_State)
            {
                // Normal clears the override so the Image shows its own sprite again. Each other
                // state shows the matching SpriteState sprite.
                case State.Normal:
                    image.overrideSprite = null;
                    break;
                case State.Highlighted:
                    image.overrideSprite = spriteState.highlightedSprite;
                    break;
                case State.Pressed:
                    image.overrideSprite = spriteState.pressedSprite;
                    break;
                case State.Disabled:
                    image.overrideSprite = spriteState.disabledSprite;
                    break;
            }
        }
    }
}
