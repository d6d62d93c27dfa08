/*
 * Drives the line thickness panel: a slider whose integer value sets the width of a preview line
 * image, a numeric label and the thickness stored in shared work data. Awake finds the child
 * controls and wires the slider, and Start restores the saved value. OnUpdate steps the slider
 * from the gamepad only while thickness is the current operation. The selection and decide
 * handlers do nothing here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
    /// <summary>
    /// 太さ操作
    /// </summary>
    public class Pnt_OperationThickness : Pnt_Operation
    {
        private Image m_ImageLine;
        private Text m_Thickness;

        private Slider m_Slider;

        private static Pnt_OperationThickness s_Inst;

        public Slider slider
        {
            get { return m_Slider; }
        }

        /// <summary>
        /// インスタンスの取得.
        /// </summary>
        /// <returns>The inst.</returns>
        public static Pnt_OperationThickness GetInst()
        {
            return s_Inst;
        }

        private void Awake()
        {
            s_Inst = this;

            m_ImageLine = transform.Find("Image").GetComponent<Image>();
            m_Thickness = transform.Find("Value").GetComponent<Text>();

            m_Slider = transform.Find("Slider").GetComponent<Slider>();
            // The float value is truncated to an int for both the preview and the work data, so
            // 7.9 becomes 7.
            m_Slider.onValueChanged.AddListener((float x) =>
            {
                SetThickness((int)x);
                Pnt_PaintToolGlobal.GetInst().workData.thickness = (int)x;
            });
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        private void Start()
        {
            // The slider, the preview and the label are restored here from the saved thickness.
            m_Slider.value = Pnt_PaintToolGlobal.GetInst().workData.thickness;
            // Called directly because the slider raises onValueChanged only when its value
            // actually changes. Without this call, a saved value equal to the slider's starting
            // value would leave the preview and label unset.
            SetThickness(Pnt_PaintToolGlobal.GetInst().workData.thickness);
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 太さの設定.
        /// </summary>
        /// <param name="thickness">Thickness.</param>
        private void SetThickness(int thickness)
        {
            // Only the preview's width follows the thickness, one unit per step of thickness, so
            // thickness 12 makes the line image 12 wide while its height stays as laid out.
            Vector2 size = m_ImageLine.rectTransform.sizeDelta;
            size.x = thickness;
            m_ImageLine.rectTransform.sizeDelta = size;
            m_Thickness.text = thickness.ToString();
        }

        public override void OnUpdate()
        {
            if (Pnt_PaintOperation.GetInst().currentType != OperationTypeEnum.Thickness)
            {
                return;
            }

            // Each repeat tick moves the slider by one through the slider property, and the change
            // listener then updates the preview, the label and the work data.
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
            {
                slider.value -= 1f;
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                slider.value += 1f;
            }
        }

        /// <summary>
        /// 選択中に呼ばれるハンドラ
        /// </summary>
        public override void OnSelect()
        {
            
        }

        /// <summary>
        /// 非選択になった際に呼ばれるハンドラ
        /// </summary>
        public override void OnDeselect()
        {
            
        }

        /// <summary>
        /// 決定時に呼ばれるハンドラ
        /// </summary>
        public override void OnDecide()
        {
            
        }

        /// <summary>
        /// 他で決定された際に呼ばれるハンドラ
        /// </summary>
        public override void OnDecideOther(OperationTypeEnum type)
        {
            
        }

        public override void OnColorChange(Color color)
        {
            
        }
    }
}
