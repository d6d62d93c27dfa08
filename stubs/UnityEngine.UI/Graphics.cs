// Stand-in for Unity's UI graphics (UnityEngine.UI: Graphic, MaskableGraphic, Image, RawImage, Text, Mask; UnityEngine: Font, FontStyle, TextAnchor, wrap modes, TextGenerator, TextGenerationSettings). Nothing draws: each holds its values; Text measures with a plain fixed-advance estimate.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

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

	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1
	}

	public enum VerticalWrapMode
	{
		Truncate = 0,
		Overflow = 1
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }

		public Material material { get; set; }
		public string[] fontNames { get; set; }
		public bool dynamic { get { return true; } }
		public int fontSize { get; set; } = 16;
		public int lineHeight { get { return fontSize; } }

		public static Font CreateDynamicFontFromOSFont(string fontname, int size)
		{
			return new Font(fontname) { fontSize = size, fontNames = new[] { fontname } };
		}

		public bool HasCharacter(char c) { return true; }
		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
	}

	public struct TextGenerationSettings
	{
		public Font font;
		public Color color;
		public int fontSize;
		public float lineSpacing;
		public bool richText;
		public float scaleFactor;
		public FontStyle fontStyle;
		public TextAnchor textAnchor;
		public bool alignByGeometry;
		public bool resizeTextForBestFit;
		public int resizeTextMinSize;
		public int resizeTextMaxSize;
		public bool updateBounds;
		public VerticalWrapMode verticalOverflow;
		public HorizontalWrapMode horizontalOverflow;
		public Vector2 generationExtents;
		public Vector2 pivot;
		public bool generateOutOfBounds;
	}

	// Measures text as if every character were half the font size wide and each line font size times line spacing high.
	public sealed class TextGenerator
	{
		public TextGenerator() { }
		public TextGenerator(int initialCapacity) { }

		public int characterCount { get; private set; }
		public int lineCount { get; private set; }
		public int fontSizeUsedForBestFit { get; private set; }

		static string[] Lines(string str)
		{
			return (str ?? "").Replace("\r\n", "\n").Split('\n');
		}

		public float GetPreferredWidth(string str, TextGenerationSettings settings)
		{
			float width = 0f;
			foreach (var line in Lines(str))
				width = Mathf.Max(width, line.Length * settings.fontSize * 0.5f);
			return width / Mathf.Max(settings.scaleFactor, 0.0001f);
		}

		public float GetPreferredHeight(string str, TextGenerationSettings settings)
		{
			int lines = Lines(str).Length;
			return lines * settings.fontSize * (settings.lineSpacing == 0f ? 1f : settings.lineSpacing) / Mathf.Max(settings.scaleFactor, 0.0001f);
		}

		public bool Populate(string str, TextGenerationSettings settings)
		{
			characterCount = (str ?? "").Length;
			lineCount = Lines(str).Length;
			fontSizeUsedForBestFit = settings.fontSize;
			return true;
		}

		public void Invalidate()
		{
			characterCount = 0;
			lineCount = 0;
		}
	}
}

namespace UnityEngine.UI
{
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
			set
			{
				if (m_Color == value)
					return;
				m_Color = value;
				SetVerticesDirty();
			}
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
			set
			{
				if (m_Material == value)
					return;
				m_Material = value;
				SetMaterialDirty();
			}
		}

		public virtual Material materialForRendering { get { return material; } }

		public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }

		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public int depth { get { return -1; } }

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

		// Dirty flags: nothing rebuilds a mesh in the stand-in, so they only record that a rebuild was asked for.
		public bool verticesDirty { get; private set; }
		public bool materialDirty { get; private set; }
		public bool layoutDirty { get; private set; }

		public virtual void SetAllDirty()
		{
			SetLayoutDirty();
			SetVerticesDirty();
			SetMaterialDirty();
		}

		public virtual void SetLayoutDirty() { layoutDirty = true; }
		public virtual void SetVerticesDirty() { verticesDirty = true; }
		public virtual void SetMaterialDirty() { materialDirty = true; }

		protected override void OnEnable()
		{
			base.OnEnable();
			SetAllDirty();
		}

		// Builds the quad of the rect in the graphic's colour, as Unity's default.
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			var r = GetPixelAdjustedRect();
			var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
			Color32 color32 = color;
			vh.Clear();
			vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}

		// The mesh this graphic would draw, after its mesh modifiers (Shadow, Outline, BaseMeshEffect) ran on it.
		public void PopulateMesh(VertexHelper vh)
		{
			OnPopulateMesh(vh);
			var modifiers = new List<IMeshModifier>(GetComponents<IMeshModifier>());
			foreach (var m in modifiers)
				m.ModifyMesh(vh);
			verticesDirty = false;
		}

		public Rect GetPixelAdjustedRect()
		{
			var rt = rectTransform;
			return rt != null ? rt.rect : new Rect();
		}

		public virtual void SetNativeSize() { }

		public Vector2 PixelAdjustPoint(Vector2 point)
		{
			return point;
		}

		public virtual bool Raycast(Vector2 sp, Camera eventCamera)
		{
			return isActiveAndEnabled && raycastTarget;
		}

		// No tweening: the target colour or alpha is set on the canvas renderer at once.
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
		}

		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
			if (!useRGB && !useAlpha)
				return;
			var cr = canvasRenderer;
			Color current = cr.GetColor();
			if (!useRGB)
				targetColor = new Color(current.r, current.g, current.b, targetColor.a);
			else if (!useAlpha)
				targetColor = new Color(targetColor.r, targetColor.g, targetColor.b, current.a);
			cr.SetColor(targetColor);
		}

		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			canvasRenderer.SetAlpha(alpha);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
		[SerializeField]
		bool m_Maskable = true;

		public bool maskable
		{
			get { return m_Maskable; }
			set { m_Maskable = value; }
		}
	}

	public class Image : MaskableGraphic
	{
		public enum Type
		{
			Simple,
			Sliced,
			Tiled,
			Filled
		}

		public enum FillMethod
		{
			Horizontal,
			Vertical,
			Radial90,
			Radial180,
			Radial360
		}

		public enum OriginHorizontal { Left, Right }
		public enum OriginVertical { Bottom, Top }
		public enum Origin90 { BottomLeft, TopLeft, TopRight, BottomRight }
		public enum Origin180 { Bottom, Left, Top, Right }
		public enum Origin360 { Bottom, Right, Top, Left }

		[SerializeField]
		Sprite m_Sprite;
		Sprite m_OverrideSprite;
		[SerializeField]
		Type m_Type = Type.Simple;
		[SerializeField]
		bool m_PreserveAspect;
		[SerializeField]
		bool m_FillCenter = true;
		[SerializeField]
		FillMethod m_FillMethod = FillMethod.Radial360;
		[SerializeField]
		float m_FillAmount = 1.0f;
		[SerializeField]
		bool m_FillClockwise = true;
		[SerializeField]
		int m_FillOrigin;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set
			{
				if (m_Sprite == value)
					return;
				m_Sprite = value;
				SetAllDirty();
			}
		}

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
			set
			{
				if (m_OverrideSprite == value)
					return;
				m_OverrideSprite = value;
				SetAllDirty();
			}
		}

		public Type type
		{
			get { return m_Type; }
			set { if (m_Type != value) { m_Type = value; SetVerticesDirty(); } }
		}

		public bool preserveAspect
		{
			get { return m_PreserveAspect; }
			set { if (m_PreserveAspect != value) { m_PreserveAspect = value; SetVerticesDirty(); } }
		}

		public bool fillCenter
		{
			get { return m_FillCenter; }
			set { if (m_FillCenter != value) { m_FillCenter = value; SetVerticesDirty(); } }
		}

		public FillMethod fillMethod
		{
			get { return m_FillMethod; }
			set
			{
				if (m_FillMethod == value)
					return;
				m_FillMethod = value;
				m_FillOrigin = 0;
				SetVerticesDirty();
			}
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set
			{
				value = Mathf.Clamp01(value);
				if (m_FillAmount == value)
					return;
				m_FillAmount = value;
				SetVerticesDirty();
			}
		}

		public bool fillClockwise
		{
			get { return m_FillClockwise; }
			set { if (m_FillClockwise != value) { m_FillClockwise = value; SetVerticesDirty(); } }
		}

		public int fillOrigin
		{
			get { return m_FillOrigin; }
			set { if (m_FillOrigin != value) { m_FillOrigin = value; SetVerticesDirty(); } }
		}

		public float alphaHitTestMinimumThreshold { get; set; }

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

		public bool hasBorder
		{
			get { return overrideSprite != null && overrideSprite.border.sqrMagnitude > 0f; }
		}

		public float pixelsPerUnit
		{
			get { return overrideSprite != null ? overrideSprite.pixelsPerUnit / 100f : 1f; }
		}

		public float preferredWidth
		{
			get { return overrideSprite == null ? 0f : overrideSprite.rect.width / pixelsPerUnit; }
		}

		public float preferredHeight
		{
			get { return overrideSprite == null ? 0f : overrideSprite.rect.height / pixelsPerUnit; }
		}

		public override void SetNativeSize()
		{
			var s = overrideSprite;
			if (s == null || rectTransform == null)
				return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
			SetAllDirty();
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField]
		Texture m_Texture;
		[SerializeField]
		Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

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
			set
			{
				if (m_Texture == value)
					return;
				m_Texture = value;
				SetVerticesDirty();
				SetMaterialDirty();
			}
		}

		public Rect uvRect
		{
			get { return m_UVRect; }
			set
			{
				if (m_UVRect == value)
					return;
				m_UVRect = value;
				SetVerticesDirty();
			}
		}

		public override void SetNativeSize()
		{
			var tex = mainTexture;
			if (tex == null || rectTransform == null)
				return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(tex.width * uvRect.width, tex.height * uvRect.height);
		}
	}

	public class Text : MaskableGraphic
	{
		[SerializeField]
		Font m_Font;
		[SerializeField]
		protected string m_Text = String.Empty;
		[SerializeField]
		int m_FontSize = 14;
		[SerializeField]
		FontStyle m_FontStyle = FontStyle.Normal;
		[SerializeField]
		TextAnchor m_Alignment = TextAnchor.UpperLeft;
		[SerializeField]
		float m_LineSpacing = 1f;
		[SerializeField]
		bool m_RichText = true;
		[SerializeField]
		bool m_BestFit;
		[SerializeField]
		int m_MinSize = 10;
		[SerializeField]
		int m_MaxSize = 40;
		[SerializeField]
		HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
		[SerializeField]
		VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
		[SerializeField]
		bool m_AlignByGeometry;

		TextGenerator m_TextCache;
		TextGenerator m_TextCacheForLayout;

		public TextGenerator cachedTextGenerator
		{
			get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
		}

		public TextGenerator cachedTextGeneratorForLayout
		{
			get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
		}

		public override Texture mainTexture
		{
			get
			{
				if (font != null && font.material != null && font.material.mainTexture != null)
					return font.material.mainTexture;
				return m_Material != null ? m_Material.mainTexture : base.mainTexture;
			}
		}

		public Font font
		{
			get { return m_Font; }
			set
			{
				if (m_Font == value)
					return;
				m_Font = value;
				SetAllDirty();
			}
		}

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					if (String.IsNullOrEmpty(m_Text))
						return;
					m_Text = "";
					SetVerticesDirty();
				}
				else if (m_Text != value)
				{
					m_Text = value;
					SetVerticesDirty();
					SetLayoutDirty();
				}
			}
		}

		public bool supportRichText
		{
			get { return m_RichText; }
			set { if (m_RichText != value) { m_RichText = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public bool resizeTextForBestFit
		{
			get { return m_BestFit; }
			set { if (m_BestFit != value) { m_BestFit = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public int resizeTextMinSize
		{
			get { return m_MinSize; }
			set { if (m_MinSize != value) { m_MinSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public int resizeTextMaxSize
		{
			get { return m_MaxSize; }
			set { if (m_MaxSize != value) { m_MaxSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public TextAnchor alignment
		{
			get { return m_Alignment; }
			set { if (m_Alignment != value) { m_Alignment = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public bool alignByGeometry
		{
			get { return m_AlignByGeometry; }
			set { if (m_AlignByGeometry != value) { m_AlignByGeometry = value; SetVerticesDirty(); } }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { if (m_FontSize != value) { m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public HorizontalWrapMode horizontalOverflow
		{
			get { return m_HorizontalOverflow; }
			set { if (m_HorizontalOverflow != value) { m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public VerticalWrapMode verticalOverflow
		{
			get { return m_VerticalOverflow; }
			set { if (m_VerticalOverflow != value) { m_VerticalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public float lineSpacing
		{
			get { return m_LineSpacing; }
			set { if (m_LineSpacing != value) { m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public FontStyle fontStyle
		{
			get { return m_FontStyle; }
			set { if (m_FontStyle != value) { m_FontStyle = value; SetVerticesDirty(); SetLayoutDirty(); } }
		}

		public float pixelsPerUnit
		{
			get
			{
				var c = canvas;
				return c == null ? 1f : c.scaleFactor;
			}
		}

		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
		{
			var settings = new TextGenerationSettings();
			settings.generationExtents = extents;
			settings.fontSize = m_FontSize;
			settings.resizeTextMinSize = m_MinSize;
			settings.resizeTextMaxSize = m_MaxSize;
			settings.textAnchor = m_Alignment;
			settings.alignByGeometry = m_AlignByGeometry;
			settings.scaleFactor = pixelsPerUnit;
			settings.color = color;
			settings.font = m_Font;
			settings.pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f);
			settings.richText = m_RichText;
			settings.lineSpacing = m_LineSpacing;
			settings.fontStyle = m_FontStyle;
			settings.resizeTextForBestFit = m_BestFit;
			settings.updateBounds = false;
			settings.horizontalOverflow = m_HorizontalOverflow;
			settings.verticalOverflow = m_VerticalOverflow;
			return settings;
		}

		public virtual float preferredWidth
		{
			get
			{
				var settings = GetGenerationSettings(Vector2.zero);
				return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, settings) / pixelsPerUnit;
			}
		}

		public virtual float preferredHeight
		{
			get
			{
				var extents = rectTransform != null ? rectTransform.rect.size : Vector2.zero;
				var settings = GetGenerationSettings(new Vector2(extents.x, 0.0f));
				return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, settings) / pixelsPerUnit;
			}
		}
	}

	public class Mask : UIBehaviour
	{
		[SerializeField]
		bool m_ShowMaskGraphic = true;

		public bool showMaskGraphic
		{
			get { return m_ShowMaskGraphic; }
			set { m_ShowMaskGraphic = value; }
		}

		public Graphic graphic { get { return GetComponent<Graphic>(); } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public virtual bool MaskEnabled() { return IsActive() && graphic != null; }
	}
}
