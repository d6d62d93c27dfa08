// Stand-in for Unity's ScrollRect (UnityEngine.UI.ScrollRect): content, viewport and scrollbars; the normalized positions are worked out from the content's and viewport's rects as Unity does, scrolling moves the content (clamped) and fires onValueChanged, and linked scrollbars follow. No inertia or elastic motion.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
	{
		public enum MovementType
		{
			Unrestricted,
			Elastic,
			Clamped,
		}

		public enum ScrollbarVisibility
		{
			Permanent,
			AutoHide,
			AutoHideAndExpandViewport,
		}

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField]
		RectTransform m_Content;
		[SerializeField]
		bool m_Horizontal = true;
		[SerializeField]
		bool m_Vertical = true;
		[SerializeField]
		MovementType m_MovementType = MovementType.Elastic;
		[SerializeField]
		float m_Elasticity = 0.1f;
		[SerializeField]
		bool m_Inertia = true;
		[SerializeField]
		float m_DecelerationRate = 0.135f;
		[SerializeField]
		float m_ScrollSensitivity = 1.0f;
		[SerializeField]
		RectTransform m_Viewport;
		[SerializeField]
		Scrollbar m_HorizontalScrollbar;
		[SerializeField]
		Scrollbar m_VerticalScrollbar;
		[SerializeField]
		ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		Vector2 m_PointerStartLocalCursor = Vector2.zero;
		Vector2 m_ContentStartPosition = Vector2.zero;
		bool m_Dragging;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
		public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
		public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public Vector2 velocity { get; set; }

		public Scrollbar horizontalScrollbar
		{
			get { return m_HorizontalScrollbar; }
			set
			{
				if (m_HorizontalScrollbar)
					m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
				m_HorizontalScrollbar = value;
				if (m_HorizontalScrollbar)
					m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
			}
		}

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

		protected RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (m_HorizontalScrollbar)
				m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
			if (m_VerticalScrollbar)
				m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
		}

		protected override void OnDisable()
		{
			if (m_HorizontalScrollbar)
				m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
			if (m_VerticalScrollbar)
				m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
			m_Dragging = false;
			base.OnDisable();
		}

		// The content's corners in the viewport's space, as Unity's GetBounds.
		Bounds GetContentBounds()
		{
			if (m_Content == null)
				return new Bounds();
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

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set
			{
				SetNormalizedPosition(value.x, 0);
				SetNormalizedPosition(value.y, 1);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return GetNormalizedPosition(0); }
			set { SetNormalizedPosition(value, 0); }
		}

		public float verticalNormalizedPosition
		{
			get { return GetNormalizedPosition(1); }
			set { SetNormalizedPosition(value, 1); }
		}

		float GetNormalizedPosition(int axis)
		{
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			if (contentBounds.size[axis] <= viewBounds.size[axis] || Mathf.Approximately(contentBounds.size[axis], viewBounds.size[axis]))
				return (viewBounds.min[axis] > contentBounds.min[axis]) ? 1 : 0;
			return (viewBounds.min[axis] - contentBounds.min[axis]) / (contentBounds.size[axis] - viewBounds.size[axis]);
		}

		void SetHorizontalNormalizedPosition(float value) { SetNormalizedPosition(value, 0); }
		void SetVerticalNormalizedPosition(float value) { SetNormalizedPosition(value, 1); }

		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null)
				return;
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			float hiddenLength = contentBounds.size[axis] - viewBounds.size[axis];
			float contentBoundsMinPosition = viewBounds.min[axis] - value * hiddenLength;
			float newAnchoredPosition = m_Content.anchoredPosition[axis] + contentBoundsMinPosition - contentBounds.min[axis];
			Vector2 anchoredPosition = m_Content.anchoredPosition;
			if (Mathf.Abs(anchoredPosition[axis] - newAnchoredPosition) > 0.01f)
			{
				anchoredPosition[axis] = newAnchoredPosition;
				SetContentAnchoredPosition(anchoredPosition);
			}
		}

		// Moves the content and reports the new normalized position to the listeners and the scrollbars.
		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal)
				position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical)
				position.y = m_Content.anchoredPosition.y;
			if (position == m_Content.anchoredPosition)
				return;
			m_Content.anchoredPosition = position;
			UpdateScrollbars();
			m_OnValueChanged.Invoke(normalizedPosition);
		}

		void UpdateScrollbars()
		{
			Bounds contentBounds = GetContentBounds();
			Bounds viewBounds = GetViewBounds();
			if (m_HorizontalScrollbar)
			{
				m_HorizontalScrollbar.size = contentBounds.size.x > 0 ? Mathf.Clamp01(viewBounds.size.x / contentBounds.size.x) : 1;
				m_HorizontalScrollbar.value = horizontalNormalizedPosition;
			}
			if (m_VerticalScrollbar)
			{
				m_VerticalScrollbar.size = contentBounds.size.y > 0 ? Mathf.Clamp01(viewBounds.size.y / contentBounds.size.y) : 1;
				m_VerticalScrollbar.value = verticalNormalizedPosition;
			}
		}

		// How far the content must move to stay inside the viewport when it is clamped.
		Vector2 CalculateOffset(Vector2 delta)
		{
			Vector2 offset = Vector2.zero;
			if (m_MovementType == MovementType.Unrestricted)
				return offset;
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
			if (vertical && !horizontal)
			{
				if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
					delta.y = delta.x;
				delta.x = 0;
			}
			if (horizontal && !vertical)
			{
				if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
					delta.x = delta.y;
				delta.y = 0;
			}
			Vector2 position = m_Content.anchoredPosition;
			position += delta * m_ScrollSensitivity;
			if (m_MovementType != MovementType.Unrestricted)
				position += CalculateOffset(position - m_Content.anchoredPosition);
			SetContentAnchoredPosition(position);
		}

		public virtual void OnInitializePotentialDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			velocity = Vector2.zero;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
				return;
			m_PointerStartLocalCursor = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
			m_ContentStartPosition = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			m_Dragging = false;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
				return;
			Vector2 localCursor;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor))
				return;
			var pointerDelta = localCursor - m_PointerStartLocalCursor;
			Vector2 position = m_ContentStartPosition + pointerDelta;
			if (m_MovementType != MovementType.Unrestricted)
				position += CalculateOffset(position - m_Content.anchoredPosition);
			SetContentAnchoredPosition(position);
		}

		public virtual void StopMovement()
		{
			velocity = Vector2.zero;
		}
	}
}
