/*
 * Drives the zoom panel: a slider whose value is a percentage scale, shown as text, stored in the
 * shared work data and pushed to the paint canvas as its display size. Awake wires the reset
 * button and the slider listener, Start restores the saved scale, and OnUpdate lets gamepad input
 * move the slider only while scale is the current operation. The selection handlers swap the
 * button background between the normal and selected sprites.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
    /// <summary>
    /// スケール操作
    /// </summary>
    public class Pnt_OperationScale : Pnt_Operation
    {
        [SerializeField]
        private Sprite m_NormalSprite;
        [SerializeField]
        private Sprite m_SelectedSprite;

        private Text m_Text;
        private Image m_Background;

        private Slider m_Slider;

        /// <summary>
        /// Set in Awake, so GetInst returns null before that, and the last instance to wake
        /// replaces any earlier one.
        /// </summary>
        private static Pnt_OperationScale s_Inst;

        public Slider slider
        {
            get { return m_Slider; }
        }

        /// <summary>
        /// インスタンスの取得.
        /// </summary>
        /// <returns>The inst.</returns>
        public static Pnt_OperationScale GetInst()
        {
            return s_Inst;
        }

        private void Awake()
        {
            s_Inst = this;

            m_Text = transform.Find("Zoom/Text").GetComponent<Text>();
            m_Background = transform.Find("Button").GetComponent<Image>();

            var resetButton = transform.Find("Button").GetComponent<Button>();
            // The reset lambda reads m_Slider when the button is clicked, so it works even though
            // the slider is only looked up further down in Awake.
            resetButton.onClick.AddListener(() =>
            {
                m_Slider.value = 100;
            });

            m_Slider = GetComponentInChildren<Slider>();
            // Every change updates the label (150 gives "150％"), truncates the float to an int for
            // the work data, and rescales the canvas. Mouse, gamepad and reset changes all take
            // this path.
            m_Slider.onValueChanged.AddListener((float scale) =>
            {
                m_Text.text = scale.ToString() + "％";
                Pnt_PaintToolGlobal.GetInst().workData.scale = (int)scale;
                Pnt_PaintCanvas.GetInst().SetScale((int)scale);
            });

        }

        // Use this for initialization
        void Start()
        {
            m_Slider.value = Pnt_PaintToolGlobal.GetInst().workData.scale;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public override void OnUpdate()
        {
            if (Pnt_PaintOperation.GetInst().currentType != OperationTypeEnum.Scale)
            {
                return;
            }

            // Reset goes through the button's onClick, so the gamepad and the mouse share one
            // path. Left and right each step one percent, and the slider clamps the value to its
            // own limits.
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.ResetScale))
            {
                var resetButton = transform.Find("Button").GetComponent<Button>();
                resetButton.onClick.Invoke();
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
            {
                m_Slider.value -= 1f;
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                m_Slider.value += 1f;
            }
        }

        /// <summary>
        /// 選択中に呼ばれるハンドラ
        /// </summary>
        public override void OnSelect()
        {
            m_Background.sprite = m_SelectedSprite;
        }

        /// <summary>
        /// 非選択になった際に呼ばれるハンドラ
        /// </summary>
        public override void OnDeselect()
        {
            m_Background.sprite = m_NormalSprite;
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
