/*
 * Represents the transparent-color button. Deciding it switches the shared work data to
 * transparent painting and shows an active background, and deciding the color operation clears
 * that look again. Selection highlighting is suppressed while transparent is in use, so the active
 * sprite is not overwritten. Color changes tint the icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
    /// <summary>
    /// 透明色操作
    /// </summary>
    public class Pnt_OperationTransparent : Pnt_Operation
    {
        [SerializeField]
        private Sprite m_NormalSprite;
        [SerializeField]
        private Sprite m_SelectedSprite;
        [SerializeField]
        private Sprite m_ActiveSprite;

        private Image m_Icon;
        private Image m_Background;

        /// <summary>
        /// Write-only: true shows the active sprite, and false falls back to the normal sprite, not
        /// the selected one.
        /// </summary>
        public bool active
        {
            set
            {
                m_Background.sprite = (value) ? m_ActiveSprite : m_NormalSprite;
            }
        }

        private void Awake()
        {
            m_Icon = transform.Find("Icon").GetComponent<Image>();
            m_Background = GetComponent<Image>();
        }

        // Use this for initialization
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {

        }

        public override void OnUpdate()
        {
            
        }

        /// <summary>
        /// 選択中に呼ばれるハンドラ
        /// </summary>
        public override void OnSelect()
        {
            // While transparent is already chosen, the background keeps its active sprite instead
            // of the selection highlight. OnDeselect applies the same rule.
            if (Pnt_PaintToolGlobal.GetInst().workData.colorType != ColorTypeEnum.Transparent)
            {
                m_Background.sprite = m_SelectedSprite;
            }
        }

        /// <summary>
        /// 非選択になった際に呼ばれるハンドラ
        /// </summary>
        public override void OnDeselect()
        {
            if(Pnt_PaintToolGlobal.GetInst().workData.colorType != ColorTypeEnum.Transparent)
            {
                m_Background.sprite = m_NormalSprite;
            }
        }

        /// <summary>
        /// 決定時に呼ばれるハンドラ
        /// </summary>
        public override void OnDecide()
        {
            active = true;
            Pnt_PaintToolGlobal.GetInst().workData.colorType = ColorTypeEnum.Transparent;
        }

        /// <summary>
        /// 他で決定された際に呼ばれるハンドラ
        /// </summary>
        public override void OnDecideOther(OperationTypeEnum type)
        {
            // Only a decision on the color operation turns the active look off; deciding other
            // operations leaves it shown.
            if(type == OperationTypeEnum.Color)
            {
                active = false;
            }
        }

        public override void OnColorChange(Color color)
        {
            m_Icon.color = color;
        }
    }
}
