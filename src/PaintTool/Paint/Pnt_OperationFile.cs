/*
 * Toolbar button that opens the file menu. Hovering swaps its background to the selected sprite,
 * leaving restores the normal one, and deciding activates the Pnt_FileMenu instance. It has no
 * active state and ignores other operations and color changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
	public class Pnt_OperationFile : Pnt_Operation
	{
		[SerializeField] private Sprite m_NormalSprite;
		[SerializeField] private Sprite m_SelectedSprite;

		private Image m_Background;

		void Awake()
		{
			m_Background = GetComponentInChildren<Image>();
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
			m_Background.sprite = m_SelectedSprite;
		}

		public override void OnDeselect()
		{
			m_Background.sprite = m_NormalSprite;
		}

		public override void OnDecide()
		{
			Pnt_FileMenu.GetInst().SetActive(true);
		}

		public override void OnDecideOther(OperationTypeEnum type)
		{
		}

		public override void OnColorChange(Color color)
		{
		}
	}
}
