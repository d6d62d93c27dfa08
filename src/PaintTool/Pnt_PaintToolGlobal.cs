/*
 * Holds the paint tool's shared session settings in one lazily created instance and fills paint UI
 * objects from a Pnt_WorkData. ApplyCanvas builds the canvas texture from the saved size and PNG
 * bytes, and ApplyOperation pushes the saved tool settings into the operation controls. The
 * remaining static helpers map a craft type or texture kind to a folder path. Callers load or
 * prepare the shared workData first and then pass it to the two Apply methods.
 */
namespace PaintTool
{
    using UnityEngine;

    public class Pnt_PaintToolGlobal
    {
        /// <summary>
        /// Created on the first GetInst call. Because the constructor is private, every caller
        /// shares this one instance and its workData.
        /// </summary>
        private static Pnt_PaintToolGlobal s_Inst;

        /// <summary>
        /// Defaults are the start menu state, character crafting, and a fresh work data set to its
        /// own initial values.
        /// </summary>
        private Pnt_PaintToolGlobal()
        {
            this.paintToolState = PaintToolStateEnum.StartMenu;
            this.craftType = CraftTypeEnum.CharaCraft;
            this.workData = new Pnt_WorkData();
        }

        public CraftTypeEnum craftType { get; set; }

        public static Pnt_PaintToolGlobal GetInst()
        {
            if (s_Inst == null)
            {
                s_Inst = new Pnt_PaintToolGlobal();
            }

            return s_Inst;
        }

        public PaintToolStateEnum paintToolState { get; set; }

        public Pnt_WorkData workData { get; set; }

        /// <summary>
        /// Builds a texture of exactly textureWidth × textureHeight that starts fully transparent.
        /// The decoded image is then placed so that its top-left corner sits at the canvas's
        /// top-left corner. Anything outside the image stays clear, and any part of the image that
        /// does not fit is cut off.
        /// </summary>
        public static void ApplyCanvas(Pnt_WorkData workData, PaintTool.Paint.Pnt_PaintCanvas canvas)
        {
            Texture2D texture = new Texture2D(workData.textureWidth, workData.textureHeight);

            PaintTool.Paint.Pnt_PaintUtil.Fill(texture, Color.clear);

            if (workData.textureData != null)
            {
                // LoadImage resizes this texture to the encoded image's own size, so its width and
                // height can differ from the work data's size.
                Texture2D tempTexture = new Texture2D(workData.textureWidth, workData.textureHeight, workData.textureFormat, false);

                tempTexture.LoadImage(workData.textureData);

                // Unity's pixel rows start at the bottom, so skipping the surplus rows keeps the
                // top of the image. For a 320×450 image on a 300×400 canvas, beginY is 50 and rows
                // 50–449 are copied.
                int beginY = (tempTexture.height > workData.textureHeight) ? (tempTexture.height - workData.textureHeight) : 0;
                int w = Mathf.Clamp(tempTexture.width, 0, workData.textureWidth);
                int h = Mathf.Clamp(tempTexture.height, 0, workData.textureHeight);

                // The destination starts at textureHeight - h, so a short image is pinned to the
                // top. For a 200×300 image on 300×400, the copy lands at y 100, leaving the bottom
                // 100 rows and the right 100 columns transparent.
                texture.SetPixels(0, workData.textureHeight - h, w, h, tempTexture.GetPixels(0, beginY, w, h));
                texture.Apply();
            }

            canvas.texture = texture;
            canvas.SetScale(workData.scale);
            canvas.texturePosition = workData.texturePosition;
        }

        /// <summary>
        /// Pushes the saved thickness, colors, drawing tool, color mode and zoom into the matching
        /// UI controls.
        /// </summary>
        public static void ApplyOperation(Pnt_WorkData workData, PaintTool.Paint.Pnt_PaintOperation operation, PaintTool.Paint.Pnt_OperationThickness operationThickness, PaintTool.Paint.Pnt_OperationScale operationScale, PaintTool.Paint.Pnt_QuickColorPicker quickColorPicker)
        {
            operation.partsType = workData.partsType;

            operationThickness.slider.value = (float)workData.thickness;

            operation.colorPicker.color = workData.color;
            quickColorPicker.SetupColor(workData.quickPickerColor);

            // The enum's integer value indexes this table, so DrawToolTypeEnum must run Pen, Line,
            // Circle, Rectangle from 0. A value of 4 or more throws IndexOutOfRangeException.
            OperationTypeEnum[] drawToolTypeTable = { OperationTypeEnum.Pen, OperationTypeEnum.Line, OperationTypeEnum.Circle, OperationTypeEnum.Rectangle };
            operation.NotifyDecide(drawToolTypeTable[(int)workData.drawToolType]);

            // ColorTypeEnum 0 selects Transparent and 1 selects Color. Two separate NotifyDecide
            // calls set the tool and the color mode independently.
            OperationTypeEnum[] colorTypeTable = { OperationTypeEnum.Transparent, OperationTypeEnum.Color };
            operation.NotifyDecide(colorTypeTable[(int)workData.colorType]);

            operationScale.slider.value = (float)workData.scale;
        }

        /// <summary>
        /// Any type other than CharaCraft resolves to the SignboardCraft folder. The folder sits
        /// beside the data folder, one level up, and ends with a slash so that a file name can be
        /// appended directly.
        /// </summary>
        public static string GetWorkDataPath(CraftTypeEnum type)
        {
            return Application.dataPath + ((type == CraftTypeEnum.CharaCraft) ? ("/../Tools/PaintTool/Work/CharaCraft/") : ("/../Tools/PaintTool/Work/SignboardCraft/"));
        }

        public static string GetGameDataPath(CraftTypeEnum type)
        {
            return Application.dataPath + ((type == CraftTypeEnum.CharaCraft) ? ("/../Tools/PaintTool/Game/CharaCraft/") : ("/../Tools/PaintTool/Game/SignboardCraft/"));
        }

        /// <summary>
        /// Every body-part kind shares the one external image folder, while each ring kind has its
        /// own folder. Kinds not listed fall through to string.Empty.
        /// </summary>
        public static string GetExternalImagePath(EditTexKindEnum kind)
        {
            switch (kind)
            {
                case EditTexKindEnum.Parts_Face:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Chest:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Body:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_UpperArm:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_ForeArm:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Shin:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Thigh:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Hand:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Parts_Foot:
                    return Pnt_PaintToolConst.GetExternalImagePath();

                case EditTexKindEnum.Ring_Mat:
                    return Pnt_PaintToolConst.GetExternalImagePath_Mat();

                case EditTexKindEnum.Ring_Curtain:
                    return Pnt_PaintToolConst.GetExternalImagePath_Apron();

                case EditTexKindEnum.Ring_Cornermat:
                    return Pnt_PaintToolConst.GetExternalImagePath_Cornermat();

                case EditTexKindEnum.Ring_Post:
                    return Pnt_PaintToolConst.GetExternalImagePath_Post();

                default:
                    break;
            }

            return string.Empty;
        }
    }
}
