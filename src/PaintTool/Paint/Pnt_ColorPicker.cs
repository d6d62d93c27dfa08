/*
 * An HSV and RGB color picker that keeps the current color as three floats (hue, saturation,
 * value) and draws its own gradient textures into child RawImages found by fixed paths in Awake. A
 * left press goes to PointerDown, which hit-tests the hue strip, the SV square and the three RGB
 * sliders and records the area it hit in m_DragParam. UpdateDrag then maps each drag position only
 * to that area until OnPointerUp clears it. Every setter ends in the color property, which clamps
 * the values, raises onColorChanged only when HSV actually changes, and repaints textures, labels
 * and pointers. That setter reads textures and pointers that Awake creates, so Awake must run
 * before any value is set.
 */
namespace PaintTool.Paint
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;

	public class Pnt_ColorPicker : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

		/// <summary>
		/// A concrete non-generic subclass, so that Unity can serialize the event and show it in
		/// the inspector.
		/// </summary>
		[System.Serializable]
		public class ColorPickerEvent : UnityEngine.Events.UnityEvent<Color> { }

		/// <summary>
		/// Each value is its own bit, so the values can be combined into the uint mask that Select
		/// reads; m_DragParam holds only one at a time, and None means no drag is active.
		/// </summary>
		public enum Parameter
		{
			H = 0x02,
			SV = 0x04,
			R = 0x08,
			G = 0x10,
			B = 0x20,
			None = 0x00
		}

		[SerializeField]
		private ColorPickerEvent m_OnColorChanged = new ColorPickerEvent();

		private RawImage m_H;
		/// <summary>
		/// Index 0 is a solid fill of the current hue and is repainted whenever the color changes;
		/// index 1 holds a fixed greyscale and alpha gradient that is built once in Awake.
		/// </summary>
		private RawImage[] m_SV = new RawImage[2];

		private class RGBSlider {
			public RawImage slider
			{
				get
				{
					return m_Slider;
				}
				set
				{
					m_Slider = value;
				}
			}

			public Text text
			{
				get
				{
					return m_Text;
				}
				set
				{
					m_Text = value;
				}
			}

			public RectTransform pointer
			{
				get
				{
					return m_Pointer;
				}
				set
				{
					m_Pointer = value;
				}
			}
			public Image[] pointerImage
			{
				get
				{
					return m_PointerImage;
				}
				set
				{
					m_PointerImage = value;
				}
			}
			/// <summary>
			/// Tints every Image found under the pointer; Select uses this to highlight a channel.
			/// </summary>
			public void SetPointerColor (Color color) 
			{
				for (int i = 0; i < m_PointerImage.Length; ++i)
				{
					m_PointerImage[i].color = color;
				}
			}

			private RawImage m_Slider;
			private Text m_Text;
			private RectTransform m_Pointer;
			private Image[] m_PointerImage;
		}
		RGBSlider m_R = new RGBSlider();
		RGBSlider m_G = new RGBSlider();
		RGBSlider m_B = new RGBSlider();

		private RectTransform m_ColorPointer;
		private Image m_ColorPointerImage;
		private RectTransform m_HPointer;
		private Image[] m_HPointerImage;

		private Parameter m_DragParam;
		/// <summary>
		/// Holds the last mask passed to Select; the drag code never reads it.
		/// </summary>
		private uint m_SelectedParam;

		public uint Selected { get { return m_SelectedParam; } }

		/// <summary>
		/// All three are zero until the first set, so Awake builds the first textures from black
		/// and the hue red (GetH(0)); after any set, each stays within [0.0001, 0.9999].
		/// </summary>
		private float m_HValue;
		private float m_SValue;
		private float m_VValue;

		/// <summary>
		/// Supplies a camera when an event carries none; in Overlay mode the camera stays null,
		/// which RectTransformUtility treats as screen space.
		/// </summary>
		private Canvas m_Canvas;

		public ColorPickerEvent onColorChanged
		{
			get
			{
				return m_OnColorChanged;
			}
			set
			{
				m_OnColorChanged = value;
			}
		}

		/// <summary>
		/// Recomputed from HSV on every read, so the R, G and B getters also convert HSV each time.
		/// </summary>
		public Color color
		{
			get
			{
				return Color.HSVToRGB(m_HValue, m_SValue, m_VValue);
			}
			set
			{
				float new_h = m_HValue, new_s = m_SValue, new_v = m_VValue;
				Color.RGBToHSV (value, out new_h, out new_s, out new_v);
				// The clamp moves the extremes off 0 and 1; for example, pure red gives h 0,
				// stored as 0.0001. Because RGBToHSV returns hue 0 for any grey, setting a grey
				// resets the stored hue to 0.0001.
				new_h = Mathf.Clamp (new_h, 0.0001f, 0.9999f);
				new_s = Mathf.Clamp (new_s, 0.0001f, 0.9999f);
				new_v = Mathf.Clamp (new_v, 0.0001f, 0.9999f);
				// The event receives the unclamped value and fires before the fields below are
				// updated, so a listener that reads H, S or V during the callback sees the old
				// values. An equal color returns early, with no event and no repaint.
				if (new_h != m_HValue || new_s != m_SValue || new_v != m_VValue)
				{
					m_OnColorChanged.Invoke (value);
				} 
				else 
				{
					return;
				}
				m_HValue = new_h;
				m_SValue = new_s;
				m_VValue = new_v;

				m_SV[0].texture = SetPixelsColor ((Texture2D)m_SV[0].texture, GetH(m_HValue));

				// Each slider is redrawn as a gradient of its own channel, with the other two
				// channels taken from the new color.
				m_R.slider.texture = SetPixelsRSlider ((Texture2D)m_R.slider.texture, value);
				m_G.slider.texture = SetPixelsGSlider ((Texture2D)m_G.slider.texture, value);
				m_B.slider.texture = SetPixelsBSlider ((Texture2D)m_B.slider.texture, value);

				// Labels show 0 to 255; for example, r 0.2 gives 51.
				m_R.text.text = Mathf.RoundToInt(value.r * 255).ToString("");
				m_G.text.text = Mathf.RoundToInt(value.g * 255).ToString("");
				m_B.text.text = Mathf.RoundToInt(value.b * 255).ToString("");

				// The SV and hue pointers use the clamped stored values, while the RGB pointers
				// use the raw channels.
				SetColorPointerPosition(m_SValue, m_VValue);
				SetHPointerPosition(m_HValue);
				SetRPointerPosition(value.r);
				SetGPointerPosition(value.g);
				SetBPointerPosition(value.b);
			}
		}

		/// <summary>
		/// The clamped hue goes through RGB and back, so the stored hue is whatever RGBToHSV
		/// recovers, not new_h itself.
		/// </summary>
		public float H
		{
			get
			{
				return m_HValue;
			}
			set
			{
				float new_h = Mathf.Clamp (value, 0.0001f, 0.9999f);

				color = Color.HSVToRGB (new_h, m_SValue, m_VValue);
			}
		}
		public float S
		{
			get
			{
				return m_SValue;
			}
			set
			{
				float new_s = Mathf.Clamp (value, 0.0001f, 0.9999f);

				color = Color.HSVToRGB (m_HValue, new_s, m_VValue);
			}
		}
		public float V
		{
			get
			{
				return m_VValue;
			}
			set
			{
				float new_v = Mathf.Clamp (value, 0.0001f, 0.9999f);

				color = Color.HSVToRGB (m_HValue, m_SValue, new_v);
			}
		}

		/// <summary>
		/// Write-only, with no clamp of its own; the color setter does the clamping.
		/// </summary>
		public Vector2 SV
		{
			set
			{
				color = Color.HSVToRGB (m_HValue, value.x, value.y);
			}
		}

		/// <summary>
		/// Rebuilds the current color, replaces the red channel with a clamped value, and assigns
		/// it only when red differs. G and B below follow the same steps for their own channels.
		/// </summary>
		public float R
		{
			get
			{
				return color.r;
			}
			set
			{
				Color new_color = Color.HSVToRGB (m_HValue, m_SValue, m_VValue);
				new_color.r = Mathf.Clamp (value, 0.0001f, 0.9999f);

				if (new_color.r != color.r)
				{
					color = new_color;
				}
			}
		}
		public float G
		{
			get
			{
				return color.g;
			}
			set
			{
				Color new_color = Color.HSVToRGB (m_HValue, m_SValue, m_VValue);
				new_color.g = Mathf.Clamp (value, 0.0001f, 0.9999f);

				if (new_color.g != color.g)
				{
					color = new_color;
				}
			}
		}
		public float B
		{
			get
			{
				return color.b;
			}
			set
			{
				Color new_color = Color.HSVToRGB (m_HValue, m_SValue, m_VValue);
				new_color.b = Mathf.Clamp (value, 0.0001f, 0.9999f);

				if (new_color.b != color.b)
				{
					color = new_color;
				}
			}
		}

		/// <summary>
		/// Maps the position to 0..1 as 1 - (h/2 - y)/h, which equals 0.5 + y/h for a centered
		/// pivot; for example, height 200 and local y 50 give 0.75. The five tests are not
		/// exclusive: every rect that is hit gets applied, and the last one hit sets m_DragParam.
		/// </summary>
		public void PointerDown (Vector2 screen_pos, Camera cam = null)
		{
			if (cam == null) 
			{
				if (m_Canvas.renderMode == RenderMode.ScreenSpaceCamera || m_Canvas.renderMode == RenderMode.WorldSpace) 
				{
					cam = m_Canvas.worldCamera;
				}
			}

			RectTransform rect = (RectTransform)m_H.gameObject.transform;
			Vector2 local_pos;
			if (RectTransformUtility.RectangleContainsScreenPoint(rect, screen_pos, cam)) {
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				H = 1 - (rect.rect.height/2 - local_pos.y) / rect.rect.height;
				m_DragParam = Parameter.H;
			}
			rect = (RectTransform)m_SV[0].gameObject.transform;
			if (RectTransformUtility.RectangleContainsScreenPoint(rect, screen_pos, cam)) {
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				// S and V are set one after the other, so a single press can run two color updates
				// and raise two events.
				S = 1 - (rect.rect.width/2 - local_pos.x) / rect.rect.width;
				V = 1 - (rect.rect.height/2 - local_pos.y) / rect.rect.height;
				m_DragParam = Parameter.SV;
			}
			rect = (RectTransform)m_R.slider.gameObject.transform;
			if (RectTransformUtility.RectangleContainsScreenPoint(rect, screen_pos, cam)) {
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				R = 1 - (rect.rect.width/2 - local_pos.x) / rect.rect.width;
				m_DragParam = Parameter.R;
			}
			rect = (RectTransform)m_G.slider.gameObject.transform;
			if (RectTransformUtility.RectangleContainsScreenPoint(rect, screen_pos, cam)) {
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				G = 1 - (rect.rect.width/2 - local_pos.x) / rect.rect.width;
				m_DragParam = Parameter.G;
			}
			rect = (RectTransform)m_B.slider.gameObject.transform;
			if (RectTransformUtility.RectangleContainsScreenPoint(rect, screen_pos, cam)) {
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				B = 1 - (rect.rect.width/2 - local_pos.x) / rect.rect.width;
				m_DragParam = Parameter.B;
			}
		}
		/// <summary>
		/// Does no hit test, so a drag that leaves the area keeps changing the same parameter; a
		/// point above the top maps past 1 and is clamped to 0.9999. With m_DragParam None, nothing
		/// happens.
		/// </summary>
		public void UpdateDrag (Vector2 screen_pos, Camera cam = null) 
		{
			if (cam == null) 
			{
				if (m_Canvas.renderMode == RenderMode.ScreenSpaceCamera || m_Canvas.renderMode == RenderMode.WorldSpace) 
				{
					cam = m_Canvas.worldCamera;
				}
			}

			RectTransform rect;
			Vector2 local_pos;
			float value;
			if (m_DragParam == Parameter.H) {
				rect = (RectTransform)m_H.gameObject.transform;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				value = 1 - (rect.rect.height / 2 - local_pos.y) / rect.rect.height;
				H = Mathf.Clamp (value, 0.0001f, 0.9999f);
			}
			else if (m_DragParam == Parameter.SV) {
				rect = (RectTransform)m_SV[0].gameObject.transform;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				float value_s = 1 - (rect.rect.width / 2 - local_pos.x) / rect.rect.width;
				float value_v = 1 - (rect.rect.height / 2 - local_pos.y) / rect.rect.height;
				S = Mathf.Clamp (value_s, 0.0001f, 0.9999f);
				V = Mathf.Clamp (value_v, 0.0001f, 0.9999f);
			}
			else if (m_DragParam == Parameter.R) {
				rect = (RectTransform)m_R.slider.gameObject.transform;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				value = 1 - (rect.rect.width / 2 - local_pos.x) / rect.rect.width;
				// Clamp01 is applied here, and the R setter then narrows the value again to
				// [0.0001, 0.9999].
				R = Mathf.Clamp01 (value);
			}
			else if (m_DragParam == Parameter.G) {
				rect = (RectTransform)m_G.slider.gameObject.transform;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				value = 1 - (rect.rect.width / 2 - local_pos.x) / rect.rect.width;
				G = Mathf.Clamp01 (value);
			}
			else if (m_DragParam == Parameter.B) {
				rect = (RectTransform)m_B.slider.gameObject.transform;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (rect, screen_pos, cam, out local_pos);
				value = 1 - (rect.rect.width / 2 - local_pos.x) / rect.rect.width;
				B = Mathf.Clamp01 (value);
			}
		}

		public void OnPointerDown (PointerEventData eventData)
		{
			// Only the left button starts a press; other buttons leave m_DragParam unchanged.
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			PointerDown (eventData.position, eventData.enterEventCamera);
		}
		/// <summary>
		/// A release of any button ends the drag, so later OnDrag calls change nothing until the
		/// next left press.
		/// </summary>
		public void OnPointerUp (PointerEventData eventData)
		{
			m_DragParam = Parameter.None;
		}
		public void OnDrag (PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			UpdateDrag (eventData.position, eventData.enterEventCamera);
		}

		/// <summary>
		/// The bits match the Parameter values; for example, param 0x0C (SV and R) turns the SV
		/// pointer and the R pointer red and all others black.
		/// </summary>
		public void Select (uint param)
		{
			for (int i = 0; i < m_HPointerImage.Length; ++i)
			{
				m_HPointerImage [i].color = ((param & 0x02 ) != 0) ? Color.red : Color.black;
			}
			m_ColorPointerImage.color = ( (param & 0x04) != 0) ? Color.red : Color.black;
			m_R.SetPointerColor(((param & 0x08) != 0) ? Color.red : Color.black);
			m_G.SetPointerColor(((param & 0x10) != 0) ? Color.red : Color.black);
			m_B.SetPointerColor(((param & 0x20) != 0) ? Color.red : Color.black);

			m_SelectedParam = param;
		}

		// Use this for initialization
		void Awake () {

			// Awake depends on these child names; if a child is missing, Find returns null and the
			// GetComponent call on it throws.
			m_H = transform.Find ("H/Slider").GetComponent<RawImage> ();
			m_SV [0] = transform.Find ("SV/Color").GetComponent<RawImage> ();
			m_SV [1] = transform.Find ("SV/Greyscale").GetComponent<RawImage> ();
			m_R.slider = transform.Find ("R/Slider").GetComponent<RawImage> ();
			m_G.slider = transform.Find ("G/Slider").GetComponent<RawImage> ();
			m_B.slider = transform.Find ("B/Slider").GetComponent<RawImage> ();

			m_R.text = transform.Find ("R/Value").GetComponent<Text> ();
			m_G.text = transform.Find ("G/Value").GetComponent<Text> ();
			m_B.text = transform.Find ("B/Value").GetComponent<Text> ();

			m_R.pointer = transform.Find ("R/Slider/Pointer").GetComponent<RectTransform> ();
			m_G.pointer = transform.Find ("G/Slider/Pointer").GetComponent<RectTransform> ();
			m_B.pointer = transform.Find ("B/Slider/Pointer").GetComponent<RectTransform> ();
			m_R.pointerImage = m_R.pointer.GetComponentsInChildren<Image> ();
			m_G.pointerImage = m_G.pointer.GetComponentsInChildren<Image> ();
			m_B.pointerImage = m_B.pointer.GetComponentsInChildren<Image> ();

			m_ColorPointer = transform.Find ("SV/Pointer").GetComponent<RectTransform> ();
			m_ColorPointerImage = m_ColorPointer.GetComponent<Image> ();
			m_HPointer = transform.Find ("H/Pointer").GetComponent<RectTransform> ();
			m_HPointerImage = m_HPointer.GetComponentsInChildren<Image> ();

			// The canvas is taken from the first Graphic found among the children.
			m_Canvas = GetComponentInChildren<Graphic> ().canvas;

			RectTransform rect = (RectTransform)m_H.gameObject.transform;
			// Each texture is the rect size truncated to whole pixels; the pointer methods scale
			// by texture size, so pointer placement matches the rect only while the two sizes
			// agree.
			m_H.texture = SetPixelsH (new Texture2D ((int)rect.rect.width, (int)rect.rect.height));
			rect = (RectTransform)m_SV [0].gameObject.transform;
			m_SV [0].texture = SetPixelsColor (new Texture2D ((int)rect.rect.width, (int)rect.rect.height), GetH (m_HValue));
			rect = (RectTransform)m_SV [1].gameObject.transform;
			m_SV [1].texture = SetPixelsGreyscale (new Texture2D ((int)rect.rect.width, (int)rect.rect.height));

			Color color = Color.HSVToRGB (m_HValue, m_SValue, m_VValue);
			rect = (RectTransform)m_R.slider.gameObject.transform;
			m_R.slider.texture = SetPixelsRSlider (new Texture2D ((int)rect.rect.width, (int)rect.rect.height), color);
			m_G.slider.texture = SetPixelsGSlider (new Texture2D ((int)rect.rect.width, (int)rect.rect.height), color);
			m_B.slider.texture = SetPixelsBSlider (new Texture2D ((int)rect.rect.width, (int)rect.rect.height), color);
		}
		void Start () {
		}
		void Update () {
		}

		/// <summary>
		/// Maps s across the width and v down from the top; for example, width 200 and s 0.5 give x
		/// 100, and v 1 gives y 0 while lower v moves the pointer down.
		/// </summary>
		private void SetColorPointerPosition (float s, float v) {
			Vector2 pos = m_ColorPointer.anchoredPosition;
			pos.x = s * m_SV[0].texture.width;
			pos.y = (v - 1) * m_SV[0].texture.height;
			m_ColorPointer.anchoredPosition = pos;
		}

		/// <summary>
		/// Uses the same vertical mapping as the SV pointer, with x pinned to 0.
		/// </summary>
		private void SetHPointerPosition (float h) {
			Vector2 pos = m_HPointer.anchoredPosition;
			pos.x = 0;
			pos.y = (h - 1) * m_H.texture.height;
			m_HPointer.anchoredPosition = pos;
		}

		/// <summary>
		/// For example, r 0.25 on a 256-pixel-wide texture places the pointer at x 64.
		/// </summary>
		private void SetRPointerPosition (float r) {
			Vector2 pos = m_R.pointer.anchoredPosition;
			pos.x = r * m_R.slider.texture.width;
			pos.y = 0;
			m_R.pointer.anchoredPosition = pos;
		}
		private void SetGPointerPosition (float g) {
			Vector2 pos = m_G.pointer.anchoredPosition;
			pos.x = g * m_G.slider.texture.width;
			pos.y = 0;
			m_G.pointer.anchoredPosition = pos;
		}
		private void SetBPointerPosition (float b) {
			Vector2 pos = m_B.pointer.anchoredPosition;
			pos.x = b * m_B.slider.texture.width;
			pos.y = 0;
			m_B.pointer.anchoredPosition = pos;
		}

		/// <summary>
		/// Reads the pixels only to get an array of the right size; column x gets red = x/width, so
		/// the last column of a 256-wide texture is 255/256, not 1. Alpha is forced to 1, and the
		/// same texture is changed in place and returned.
		/// </summary>
		private Texture2D SetPixelsRSlider (Texture2D tex, Color color) {
			Color[] pixels = tex.GetPixels ();
			color.a = 1.0f;
			for (int x = 0; x < tex.width; ++x) {
				color.r = (float)x / (float)tex.width;
				for (int y = 0; y < tex.height; ++y) {
					pixels [y * tex.width + x] = color;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}
		private Texture2D SetPixelsGSlider (Texture2D tex, Color color) {
			Color[] pixels = tex.GetPixels ();
			color.a = 1.0f;
			for (int x = 0; x < tex.width; ++x) {
				color.g = (float)x / (float)tex.width;
				for (int y = 0; y < tex.height; ++y) {
					pixels [y * tex.width + x] = color;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}
		private Texture2D SetPixelsBSlider (Texture2D tex, Color color) {
			Color[] pixels = tex.GetPixels ();
			color.a = 1.0f;
			for (int x = 0; x < tex.width; ++x) {
				color.b = (float)x / (float)tex.width;
				for (int y = 0; y < tex.height; ++y) {
					pixels [y * tex.width + x] = color;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}

		/// <summary>
		/// Row 0 is the bottom row of a Texture2D, so the strip starts at red at the bottom and
		/// runs through the hue wheel going upward.
		/// </summary>
		private Texture2D SetPixelsH (Texture2D tex)
		{
			Color[] pixels = tex.GetPixels ();
			for (int y = 0; y < tex.height; ++y) {
				Color color = GetH ((float)y/(float)tex.height);
				for (int x = 0; x < tex.width; ++x) {
					pixels [y * tex.width + x] = color;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}
		/// <summary>
		/// Fills every pixel with one color; used for the hue layer of the SV square.
		/// </summary>
		private Texture2D SetPixelsColor (Texture2D tex, Color color)
		{
			Color[] pixels = tex.GetPixels ();
			for (int y = 0; y < tex.height; ++y) {
				for (int x = 0; x < tex.width; ++x) {
					pixels [y * tex.width + x] = color;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}
		/// <summary>
		/// Gray level is (1-u)*v and alpha is 1-u*v. The top-left corner is opaque white, the whole
		/// bottom row is opaque black, and the top-right corner is fully transparent.
		/// </summary>
		private Texture2D SetPixelsGreyscale (Texture2D tex)
		{
			Color[] pixels = tex.GetPixels ();
			for (int y = 0; y < tex.height; ++y) {
				for (int x = 0; x < tex.width; ++x) 
				{
					float u = (float)x / tex.width;
					float v = (float)y / tex.height;
					float r = (1.0f - u) * v;
					float a = 1.0f - u * v;
					pixels [y * tex.width + x].r = r;
					pixels [y * tex.width + x].g = r;
					pixels [y * tex.width + x].b = r;
					pixels [y * tex.width + x].a = a;
				}
			}
			tex.SetPixels (pixels);
			tex.Apply ();
			return tex;
		}
		/// <summary>
		/// A piecewise linear hue wheel with six segments of 1/6 each. For example, 0.25 falls in
		/// the second segment: t = (0.25 - 1/6)*6 = 0.5, giving (0.5, 1, 0). Lerp clamps t, and any
		/// value of 5/6 or more uses the last segment, so 1.0 gives red again.
		/// </summary>
		private Color GetH (float value)
		{
			Color color;
			color.a = 1.0f;

			if (value < 1.0f / 6.0f) {
				//red
				color.r = 1.0f;
				color.g = Mathf.Lerp (0.0f, 1.0f, value * 6.0f);
				color.b = 0.0f;
			} else if (value < 1.0f / 3.0f) {
				//yellow
				color.r = Mathf.Lerp (1.0f, 0.0f, (value - 1.0f / 6.0f) * 6.0f);
				color.g = 1.0f;
				color.b = 0.0f;
			} else if (value < 1.0f / 2.0f) {
				//green
				color.r = 0.0f;
				color.g = 1.0f;
				color.b = Mathf.Lerp (0.0f, 1.0f, (value - 1.0f / 3.0f) * 6.0f);
			} else if (value < 2.0f / 3.0f) {
				//light-blue
				color.r = 0.0f;
				color.g = Mathf.Lerp (1.0f, 0.0f, (value - 1.0f / 2.0f) * 6.0f);
				color.b = 1.0f;
			} else if (value < 5.0f / 6.0f) {
				//blue
				color.r = Mathf.Lerp (0.0f, 1.0f, (value - 2.0f / 3.0f) * 6.0f);
				color.g = 0.0f;
				color.b = 1.0f;
			} else {
				//pink
				color.r = 1.0f;
				color.g = 0.0f;
				color.b = Mathf.Lerp (1.0f, 0.0f, (value - 5.0f / 6.0f) * 6.0f);
			}
			return color;
		}
	}
}
