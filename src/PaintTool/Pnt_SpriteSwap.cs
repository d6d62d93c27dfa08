/*
 * Switches a UI Image between up to four looks by setting its overrideSprite. Normal clears the
 * override so the Image's own sprite shows, and the other states show the matching sprite from an
 * Inspector-set SpriteState.
 */
namespace PaintTool
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// RequireComponent keeps an Image on the same object, which the lazy GetComponent in the
    /// setter relies on.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class Pnt_SpriteSwap : MonoBehaviour
    {
        [SerializeField]
        private SpriteState m_SpriteState;

        private Image m_Image;
        private State m_State;

        /// <summary>
        /// The Image is fetched on first assignment, so the state can be set before any Unity
        /// callback has run on this component. A value outside the enum is stored but leaves the
        /// sprite unchanged.
        /// </summary>
        public State state
        {
            get
            {
                return this.m_State;
            }
            set
            {
                this.m_State = value;
                switch (this.m_State)
                {
                    case State.Normal:
                    {
                        if (this.m_Image == null)
                        {
                            this.m_Image = base.GetComponent<Image>();
                        }

                        // A null override makes the Image fall back to its assigned sprite.
                        this.m_Image.overrideSprite = null;
                        break;
                    }
                    case State.Highlighted:
                    {
                        if (this.m_Image == null)
                        {
                            this.m_Image = base.GetComponent<Image>();
                        }

                        this.m_Image.overrideSprite = this.m_SpriteState.highlightedSprite;
                        break;
                    }
                    case State.Pressed:
                    {
                        if (this.m_Image == null)
                        {
                            this.m_Image = base.GetComponent<Image>();
                        }

                        this.m_Image.overrideSprite = this.m_SpriteState.pressedSprite;
                        break;
                    }
                    case State.Disabled:
                    {
                        if (this.m_Image == null)
                        {
                            this.m_Image = base.GetComponent<Image>();
                        }

                        this.m_Image.overrideSprite = this.m_SpriteState.disabledSprite;
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
        }

        public enum State
        {
            Normal,
            Highlighted,
            Pressed,
            Disabled
        }
    }
}
