// Stand-in for Unity's ScrollRect (UnityEngine.UI.ScrollRect): content, viewport and the vertical scrollbar; the normalized position is worked out from the content's and viewport's rects as Unity does, a scroll moves the content (kept inside the viewport) and the scrollbar follows, and moving the scrollbar moves the content. No inertia or elastic motion.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IScrollHandler
	{
		[SerializeField]
		RectTransform m_Content;
		[SerializeField]
		bool m_Horizontal = true;
		[SerializeField]
		bool m_Vertical = true;
		[SerializeField]
		float m_ScrollSensitivity = 1.0f;
		[SerializeField]
		RectTransform m_Viewport;
		[SerializeField]
		Scrollbar m_VerticalScrollbar;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }

		public Scrollbar verticalScrollbar
		{
			get { return m_VerticalScrollbar; }
			set
			{
				if (m_VerticalScrollbar)
					m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
				m_VerticalScrollbar = value;
				if (m_VerticalScrollbar)
					m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
			}
		}

		RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (m_VerticalScrollbar)
				m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
		}

		protected override void OnDisable()
		{
			if (m_VerticalScrollbar)
				m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
			base.OnDisable();
		}

		// The content's corners in the viewport's space, as Unity's GetBounds.
		Bounds GetContentBounds()
		{
			var corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			var view = viewRect;
			var vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			var vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int j = 0; j < 4; j++)
			{
				Vector3 v = view.InverseTransformPoint(corners[j]);
				vMin = Vector3.Min(v, vMin);
				vMax = Vector3.Max(v, vMax);
			}
			var bounds = new Bounds(vMin, Vector3.zero);
			bounds.Encapsulate(vMax);
			return bounds;
		}

		Bounds GetViewBounds()
		{
			var r = viewRect.rect;
			return new Bounds(r.center, r.size);
		}

		float GetNormalizedPosition(int axis)
		{
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			if (contentBounds.size[axis] <= viewBounds.size[axis] || Mathf.Approximately(contentBounds.size[axis], viewBounds.size[axis]))
				return (viewBounds.min[axis] > contentBounds.min[axis]) ? 1 : 0;
			return (viewBounds.min[axis] - contentBounds.min[axis]) / (contentBounds.size[axis] - viewBounds.size[axis]);
		}

		void SetVerticalNormalizedPosition(float value)
		{
			if (m_Content == null)
				return;
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			float hiddenLength = contentBounds.size.y - viewBounds.size.y;
			float contentBoundsMinPosition = viewBounds.min.y - value * hiddenLength;
			float newAnchoredPosition = m_Content.anchoredPosition.y + contentBoundsMinPosition - contentBounds.min.y;
			Vector2 anchoredPosition = m_Content.anchoredPosition;
			if (Mathf.Abs(anchoredPosition.y - newAnchoredPosition) > 0.01f)
			{
				anchoredPosition.y = newAnchoredPosition;
				SetContentAnchoredPosition(anchoredPosition);
			}
		}

		// Moves the content and has the scrollbar show the new position.
		void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal)
				position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical)
				position.y = m_Content.anchoredPosition.y;
			if (position == m_Content.anchoredPosition)
				return;
			m_Content.anchoredPosition = position;
			if (m_VerticalScrollbar)
			{
				Bounds contentBounds = GetContentBounds();
				Bounds viewBounds = GetViewBounds();
				m_VerticalScrollbar.size = contentBounds.size.y > 0 ? Mathf.Clamp01(viewBounds.size.y / contentBounds.size.y) : 1;
				m_VerticalScrollbar.value = GetNormalizedPosition(1);
			}
		}

		// How far the content must move to stay inside the viewport.
		Vector2 CalculateOffset(Vector2 delta)
		{
			Vector2 offset = Vector2.zero;
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			Vector2 min = contentBounds.min;
			Vector2 max = contentBounds.max;
			if (m_Horizontal)
			{
				min.x += delta.x;
				max.x += delta.x;
				if (min.x > viewBounds.min.x)
					offset.x = viewBounds.min.x - min.x;
				else if (max.x < viewBounds.max.x)
					offset.x = viewBounds.max.x - max.x;
			}
			if (m_Vertical)
			{
				min.y += delta.y;
				max.y += delta.y;
				if (max.y < viewBounds.max.y)
					offset.y = viewBounds.max.y - max.y;
				else if (min.y > viewBounds.min.y)
					offset.y = viewBounds.min.y - min.y;
			}
			return offset;
		}

		public virtual void OnScroll(PointerEventData data)
		{
			if (!IsActive() || m_Content == null)
				return;
			Vector2 delta = data.scrollDelta;
			delta.y *= -1;
			if (m_Vertical && !m_Horizontal)
			{
				if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
					delta.y = delta.x;
				delta.x = 0;
			}
			if (m_Horizontal && !m_Vertical)
			{
				if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
					delta.x = delta.y;
				delta.y = 0;
			}
			Vector2 position = m_Content.anchoredPosition;
			position += delta * m_ScrollSensitivity;
			// Here the content is always clamped inside the viewport. Unity's ScrollRect applies
			// this offset on scroll only when its movementType is Clamped, and the default is
			// Elastic.
			position += CalculateOffset(position - m_Content.anchoredPosition);
			SetContentAnchoredPosition(position);
		}
	}
}
