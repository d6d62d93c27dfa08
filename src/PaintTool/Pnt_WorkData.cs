/*
 * Holds every setting of one painting session: the part being painted, the brush, the colors, the
 * tool, the zoom, and the texture's size, position, format and encoded bytes. Pnt_PaintToolIO
 * saves and loads it, and Pnt_PaintToolGlobal applies it to the canvas and controls.
 */
namespace PaintTool
{
    using UnityEngine;

    public class Pnt_WorkData
    {
        public Pnt_WorkData()
        {
            // The array must exist before Initialize runs, because Initialize copies into it using
            // its current length. These 12 slots also fix how many colors a work file holds.
            quickPickerColor = new Color[12];

            this.Initialize();
        }

        public PartsTypeEnum partsType { get; set; }

        public int thickness { get; set; }

        public Color color { get; set; }

        public Color[] quickPickerColor { get; set; }

        public DrawToolTypeEnum drawToolType { get; set; }

        public ColorTypeEnum colorType { get; set; }

        public int scale { get; set; }

        public string textureName { get; set; }

        public int textureWidth { get; set; }

        public int textureHeight { get; set; }

        public Vector2 texturePosition { get; set; }

        public TextureFormat textureFormat { get; set; }

        public int textureDataSize { get; set; }

        public byte[] textureData { get; set; }

        /// <summary>
        /// Resets the fields in place and reuses the same color array, so
        /// Pnt_PaintToolConst.InitialQuickPickerColor needs at least 12 entries. With no
        /// textureData, ApplyCanvas produces a fully transparent 300×400 canvas.
        /// </summary>
        public void Initialize()
        {
            this.partsType = PartsTypeEnum.Face;
            this.thickness = 1;
            this.color = Color.black;

            for (int i = 0; i < this.quickPickerColor.Length; i++)
            {
                this.quickPickerColor[i] = Pnt_PaintToolConst.InitialQuickPickerColor[i];
            }

            this.drawToolType      = DrawToolTypeEnum.Pen;
            this.colorType         = ColorTypeEnum.Color;
            this.scale             = 100;
            this.textureName       = string.Empty;
            this.textureWidth      = 300;
            this.textureHeight     = 400;
            this.texturePosition   = Vector2.zero;
            this.textureFormat     = TextureFormat.DXT5;
            this.textureDataSize   = 0;
            this.textureData       = null;
        }
    }
}
