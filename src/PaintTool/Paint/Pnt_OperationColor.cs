/*
 * Toolbar button for painting with a solid color instead of transparent. Deciding it marks it
 * active and sets the work data's colorType to Color, and choosing the transparent operation
 * returns it to normal. Color changes tint its icon and are also written to the work data as the
 * drawing color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
	public class Pnt_OperationColor : Pnt_Operation
	{
		[SerializeField] private Sprite m_NormalSprite;
		[SerializeField] private Sprite m_SelectedSprite;
		[SerializeField] private Sprite m_ActiveSprite;

		private Image m_Icon;
		private Image m_Background;

		public bool active { set { m_Background.sprite = value ? m_ActiveSprite : m_NormalSprite; } }

		void Awake()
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

		public override void OnSelect()
		{
			// While solid color is the chosen mode, hovering leaves the active sprite in place.
			if (Pnt_PaintToolGlobal.GetInst().workData.colorType != ColorTypeEnum.Color)
			{
				m_Background.sprite = m_SelectedSprite;
			}
		}

		public override void OnDeselect()
		{
			if (Pnt_PaintToolGlobal.GetInst().workData.colorType != ColorTypeEnum.Color)
			{
				m_Background.sprite = m_NormalSprite;
			}
		}

		public override void OnDecide()
		{
			active = true;

			Pnt_PaintToolGlobal.GetInst().workData.colorType = ColorTypeEnum.Color;
		}

		public override void OnDecideOther(OperationTypeEnum type)
		{
			if (type == OperationTypeEnum.Transparent)
			{
				active = false;
			}
		}

		public override void OnColorChange(Color color)
		{
			m_Icon.color = color;
			Pnt_PaintToolGlobal.GetInst().workData.color = color;
		}
	}
}
