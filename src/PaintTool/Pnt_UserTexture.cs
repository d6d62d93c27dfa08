/*
 * Serializable container for a game texture file: a format version, a kind number, a byte count
 * and the image bytes. Pnt_PaintToolIO writes and reads these four fields in that order.
 */
namespace PaintTool
{
    using System;

    [Serializable]
    public class Pnt_UserTexture
    {
        [UnityEngine.SerializeField]
        private int m_Ver;

        [UnityEngine.SerializeField]
        private int m_Kind;

        [UnityEngine.SerializeField]
        private int m_Size;

        [UnityEngine.SerializeField]
        private byte[] m_Image;

        /// <summary>
        /// Starts at version 1 with no image. Callers set image and a matching size before saving,
        /// because size tells the loader how many bytes to read.
        /// </summary>
        public Pnt_UserTexture()
        {
            this.ver  = 1;
            this.kind = 0;
            this.size = 0;
            this.image  = null;
        }

        public int ver
        {
            get
            {
                return m_Ver;
            }
            set
            {
                m_Ver = value;
            }
        }

        public int kind
        {
            get
            {
                return m_Kind;
            }
            set
            {
                m_Kind = value;
            }
        }

        public int size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
            }
        }

        public byte[] image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }
    }
}
