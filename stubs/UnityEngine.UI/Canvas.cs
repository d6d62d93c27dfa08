// Stand-in for Unity's canvas types (UnityEngine: Canvas, CanvasGroup, CanvasRenderer, RenderMode, RectTransformUtility; UnityEngine.UI: GraphicRaycaster). Nothing renders: they hold their values; RectTransformUtility does the real screen-to-rect geometry.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }

		// The outermost canvas above this one (itself when it has none above it).
		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				var t = transform.parent;
				while (t != null)
				{
					var c = t.GetComponent<Canvas>();
					if (c != null)
						root = c;
					t = t.parent;
				}
				return root;
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public sealed class CanvasRenderer : Component
	{
		Color m_Color = Color.white;

		public void SetColor(Color color) { m_Color = color; }
		public Color GetColor() { return m_Color; }
		public void SetAlpha(float alpha) { m_Color.a = alpha; }
	}

	public static class RectTransformUtility
	{
		// As Unity: with no camera the screen point is a world point seen along +z.
		public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
		{
			if (cam != null)
				return cam.ScreenPointToRay(screenPos);
			Vector3 pos = screenPos;
			pos.z -= 100f;
			return new Ray(pos, Vector3.forward);
		}

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector2.zero;
			Ray ray = ScreenPointToRay(cam, screenPoint);
			Vector3 normal = rect.rotation * Vector3.back;
			float denom = Vector3.Dot(ray.direction, normal);
			if (Mathf.Approximately(denom, 0f))
				return false;
			float dist = Vector3.Dot(rect.position - ray.origin, normal) / denom;
			if (dist < 0f)
				return false;
			worldPoint = ray.GetPoint(dist);
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Vector3 worldPoint;
			if (ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
			{
				localPoint = rect.InverseTransformPoint(worldPoint);
				return true;
			}
			return false;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector2 local;
			if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local))
				return false;
			return rect.rect.Contains(local);
		}

		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			if (cam == null)
				return new Vector2(worldPoint.x, worldPoint.y);
			return cam.WorldToScreenPoint(worldPoint);
		}
	}
}

namespace UnityEngine.UI
{
	// No pointer ever casts in the stand-in; the raycaster holds its settings.
	public class GraphicRaycaster : BaseRaycaster
	{
		public override Camera eventCamera
		{
			get
			{
				var canvas = GetComponent<Canvas>();
				if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
					return null;
				// A screen-space-camera canvas with no worldCamera gets Camera.main here; Unity's
				// GraphicRaycaster returns null for it and falls back to Camera.main only for
				// world-space canvases.
				return canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
			}
		}

		/// <summary>
		/// Appends no hits, whereas Unity's GraphicRaycaster adds each raycast-target graphic under
		/// the pointer.
		/// </summary>
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
	}
}
