/*
 * A cursor whose scale jumps up when StartAnimation is called and then settles back toward 1 each
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_MenuCursor : MonoBehaviour {
		private float m_Scale = 2.0f;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		private void Awake() {
		}

		private void Start() {
		}

		/// <summary>
		/// The extra scale shrinks by 0.8 each frame, giving 3.0, then 2.6, then 2.28, and so on
		/// toward 1. The rate depends on frame count, not elapsed time.
		/// </summary>
		private void Update() {
			float scale = 1.0f + m_Scale;
			Vector3 vector = transform.localScale;
			vector.Set( scale, scale, scale );
			transform.localScale = vector;
			m_Scale = m_Scale * 0.8f;
		}

		public void StartAnimation() {
			m_Scale = 2.0f;
		}
	}
}
