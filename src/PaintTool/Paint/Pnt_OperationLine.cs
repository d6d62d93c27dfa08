/*
 * Toolbar button that makes the line the current draw tool. Its background shows one of three
 * sprites: normal, selected while hovered, and active while line is the chosen tool. Deciding it
 * switches the canvas to LineStart and stores Line in the shared work data. Choosing pen, circle
 * or rectangle returns it to normal, and color changes tint its icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
	public class Pnt_OperationLine : Pnt_Operation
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
			// Hover highlighting is skipped while line is the current tool, so the active sprite
			// is not overwritten.
			if (Pnt_PaintToolGlobal.GetInst().workData.drawToolType != DrawToolTypeEnum.Line)
			{
				m_Background.sprite = m_SelectedSprite;
			}
		}

		public override void OnDeselect()
		{
			if (Pnt_PaintToolGlobal.GetInst().workData.drawToolType != DrawToolTypeEnum.Line)
			{
				m_Background.sprite = m_NormalSprite;
			}
		}

		public override void OnDecide()
		{
			active = true;

			Pnt_PaintCanvas.GetInst().state = Pnt_PaintCanvas.CanvasState.LineStart;
			Pnt_PaintToolGlobal.GetInst().workData.drawToolType = DrawToolTypeEnum.Line;
		}

		public override void OnDecideOther(OperationTypeEnum type)
		{
			if (type == OperationTypeEnum.Pen ||
				type == OperationTypeEnum.Circle ||
				type == OperationTypeEnum.Rectangle)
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
