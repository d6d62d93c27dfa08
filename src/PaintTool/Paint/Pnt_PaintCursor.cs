/*
 * Wraps a cursor image whose position, sprite and tint are set from outside; the paint canvas
 * moves it and chooses its type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
    /// <summary>
    /// ペイントカーソル.
    /// </summary>
    public class Pnt_PaintCursor : MonoBehaviour
    {
        public Sprite[] m_CursorSprite;

        private Image m_CursorImage;
        private TypeEnum m_CursorType;

        private Vector2 m_CursorPos = Vector2.zero;

        public Vector2 position
        {
            get { return m_CursorPos; }
            set
            {
                // The stored copy is what the getter returns. It is written to localPosition, so
                // the value is relative to the parent.
                m_CursorPos.Set(value.x, value.y);
                transform.localPosition = m_CursorPos;
            }
        }

        /// <summary>
        /// カーソルタイプ.
        /// </summary>
        /// <value>The type.</value>
        public TypeEnum type
        {
            set
            {
                m_CursorType = value;
                // The enum value indexes the sprite array, so m_CursorSprite needs its entries in
                // enum order, Pen at 0 and Point at 1. This setter also needs Awake to have found
                // the Image.
                m_CursorImage.sprite = m_CursorSprite[(int)m_CursorType];
            }
        }

        public Color color
        {
            set { m_CursorImage.color = value; }
        }

        private void Awake()
        {
            m_CursorImage = GetComponent<Image>();
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            
        }

        /// <summary>
        /// カーソルタイプ.
        /// </summary>
        public enum TypeEnum
        {
            Pen,
            Point,
        }
    }
}
