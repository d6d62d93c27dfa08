// Stand-in for Unity's UI graphics (UnityEngine.UI: Graphic, MaskableGraphic, Image, RawImage, Text; UnityEngine: Font, TextAnchor). Nothing draws: each holds its values; Text measures with a plain fixed-advance estimate.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public sealed class Font : Object
	{
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		static Material s_DefaultUI;

		[SerializeField]
		protected Material m_Material;
		[SerializeField]
		Color m_Color = Color.white;
		[SerializeField]
		bool m_RaycastTarget = true;

		public static Material defaultGraphicMaterial
		{
			get
			{
				if (s_DefaultUI == null)
					s_DefaultUI = new Material(Shader.Find("UI/Default"));
				return s_DefaultUI;
			}
		}

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

		public virtual Material material
		{
			get { return m_Material != null ? m_Material : defaultMaterial; }
			set { m_Material = value; }
		}

		public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }

		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public CanvasRenderer canvasRenderer
		{
			get
			{
				var r = GetComponent<CanvasRenderer>();
				if (r == null)
					r = gameObject.AddComponent<CanvasRenderer>();
				return r;
			}
		}

		// Nothing rebuilds a mesh in the stand-in.
		public virtual void SetVerticesDirty() { }

		// No tweening: the target colour or alpha is set on the canvas renderer at once.
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			Color current = canvasRenderer.GetColor();
			if (!useAlpha)
				targetColor.a = current.a;
			canvasRenderer.SetColor(targetColor);
		}

		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			// The alpha is set at once, ignoring duration and ignoreTimeScale. Unity fades it over
			// duration.
			canvasRenderer.SetAlpha(alpha);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		[SerializeField]
		Sprite m_Sprite;
		Sprite m_OverrideSprite;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
			set { m_OverrideSprite = value; }
		}

		public override Texture mainTexture
		{
			get
			{
				var s = overrideSprite;
				if (s == null)
					return material != null && material.mainTexture != null ? material.mainTexture : Texture2D.whiteTexture;
				return s.texture;
			}
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField]
		Texture m_Texture;

		public override Texture mainTexture
		{
			get
			{
				if (m_Texture == null)
					return material != null && material.mainTexture != null ? material.mainTexture : Texture2D.whiteTexture;
				return m_Texture;
			}
		}

		public Texture texture
		{
			get { return m_Texture; }
			set { m_Texture = value; }
		}
	}

	public class Text : MaskableGraphic
	{
		[SerializeField]
		protected string m_Text = String.Empty;
		[SerializeField]
		int m_FontSize = 14;
		[SerializeField]
		TextAnchor m_Alignment = TextAnchor.UpperLeft;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public TextAnchor alignment
		{
			get { return m_Alignment; }
			set { m_Alignment = value; }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		string[] Lines()
		{
			return m_Text.Replace("\r\n", "\n").Split('\n');
		}

		// No glyphs are laid out: each character counts half the font size wide, each line the font size high.
		public virtual float preferredWidth
		{
			get
			{
				float width = 0f;
				foreach (var line in Lines())
					width = Mathf.Max(width, line.Length * m_FontSize * 0.5f);
				return width;
			}
		}

		public virtual float preferredHeight
		{
			get { return Lines().Length * m_FontSize; }
		}
	}
}
