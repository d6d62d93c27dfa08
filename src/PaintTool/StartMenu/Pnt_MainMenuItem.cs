/*
 * A menu entry that shows its highlighted sprite while selected and its normal sprite otherwise;
 * its update and decide steps do nothing. Both sprites are set in the inspector and applied to the
 * Image on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_MainMenuItem : Pnt_MenuItem {
		[SerializeField] private Sprite m_NormalSprite;
		[SerializeField] private Sprite m_HighlightedSprite;
		private Image m_Image;
		private void Awake() {
			m_Image = GetComponent<Image>();
		}

		private void Start() {
		}

		private void Update() {
		}

		public override void OnUpdate() {
		}

		public override void OnSelect() {
			m_Image.sprite = m_HighlightedSprite;
		}
		public override void OnDeselect () {
			m_Image.sprite = m_NormalSprite;
		}
		public override void OnDecide () {
		}
	}
}
