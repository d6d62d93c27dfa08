/*
 * A MonoBehaviour wrapping one NGUI UILabel on its own GameObject. Create builds the object, adds
 * this component and runs Init, which attaches the label, applies the Style's color, font size,
 * line count and spacing, and sets a fixed widget size. The string is also kept in m_str so it can
 * be read back and reassigned after alpha or color changes. Every setter and getter checks m_text
 * for null, so before Init they do nothing and the getters return fixed fallbacks.
 */
using UnityEngine;

/// <summary>
/// テキスト
/// </summary>
public class StoryScpText : MonoBehaviour 
{
	//スタイルリスト
	public class Style
	{
		public Color 			m_color;
		public int   			m_font_size;
		public TextAnchor 		m_anchor;
		public TextAlignment 	m_align;
		public int				m_line_cnt;
		public float			m_line_space;
		public string 			m_font_name;
		
		/// <summary>
		/// The defaults of font size 1 and line spacing 1.0 match what GetFontSize and
		/// GetLineSpacing return when no label exists.
		/// </summary>
		public Style(Color color, int font_size = 1, int line_cnt = 1, float line_space = 1.0f, string font_name = null, TextAnchor anchor = TextAnchor.UpperLeft, TextAlignment align = TextAlignment.Left)
		{
			m_color = color;
			m_font_size = font_size;
			m_anchor = anchor;
			m_align = align;
			m_line_cnt = line_cnt;
			m_line_space = line_space;
			m_font_name = font_name;
		}
	}
	
	/// <summary>
	/// Holds the clamped alpha from the last SetAlpha; Init starts it at 1.
	/// </summary>
	private float 	m_alpha;
	private UILabel	m_text;
	/// <summary>
	/// Mirrors the label text so GetText and GetLength work even when there is no label.
	/// </summary>
	private string	m_str;
	
	//Create インスタンサ作成
	public static StoryScpText Create(string str, StoryScpText.Style style, UnityEngine.Font font)
	{
		GameObject obj = new GameObject("StoryScpText");
		
		StoryScpText text = obj.AddComponent<StoryScpText>();
		
		text.Init(obj, str, style, font);
		
		return text;
	}
	
	//初期化
	public void Init(UnityEngine.GameObject obj, string str, StoryScpText.Style style, UnityEngine.Font font)
	{
		m_alpha = 1.0f;
		
		// obj should be this component's own GameObject, as Create passes, since the other methods
		// act on this.gameObject.
		m_text = obj.AddComponent<UILabel>();
		m_text.ambigiousFont = font;
		m_text.alignment = NGUIText.Alignment.Left;
		m_text.fontSize = style.m_font_size;
		m_text.maxLineCount = style.m_line_cnt;
		// Spacing is truncated to an int, e.g. 1.9 becomes 1.
		m_text.spacingY = (int)style.m_line_space;
		m_text.pivot = UIWidget.Pivot.Top;
		
		UIWidget widget = m_text.GetComponent<UIWidget>();
		// The widget is 1280x720 whatever the style says; with pivot Top, the position refers to
		// its top centre.
		widget.width = 1280;
		widget.height = 720;

		widget.color = style.m_color;
		
		
		SetText(str);
		
		return;
	}
	
	//文字列のセット
	public void SetText(string str)
	{
		// m_str is stored even when no label exists yet.
		if (m_text != null) m_text.text = str;
		m_str = str;

		return; 
	}
	
	//アルファ設定
	public void SetAlpha(float alpha, int idx = -1) 
	{ 
		alpha = Mathf.Clamp(alpha, 0.0f, 1.0f);
		// m_alpha keeps the value SUT.SetAlpha returns, which is the clamped alpha.
		m_alpha = SUT.SetAlpha(this.gameObject, alpha);
		
		SetText(m_str);
		
		return;
	}
	
	//アルファ取得
	public float GetAlpha() { return m_alpha; }
	
	//カラー設定
	public void SetColor(Color32 color, int idx = -1)
	{
		// Color32 converts implicitly to Color for the label, and GetColor returns it as a Color.
		if (m_text != null) m_text.color = color;
		SetText(m_str);
		
		return;
	}
	
	//カラー取得
	public Color GetColor() 
	{ 
		if(m_text != null){
			return m_text.color; 
		}
		
		return Color.black;
	}
	//ポジション設定(座標指定）
	public void SetPos(Vector3 pos)
	{
		this.gameObject.transform.position = pos;
	}
	
	//ポジション設定(相対座標指定）
	public void SetLocalPos(Vector3 pos)
	{
		this.gameObject.transform.localPosition = pos;
	}
	
	//ポジション取得（座標指定）
	public Vector3 GetPos()
	{
		return this.gameObject.transform.position;
	}
	
	//ポジション取得（相対座標指定）
	public Vector3 GetLocalPos()
	{
		return this.gameObject.transform.localPosition;
	}
	
	//スケール設定
	public void SetScl(Vector3 scl)
	{
		this.gameObject.transform.localScale = scl;
	}
	
	//現在の文字列を取得
	public string GetText()
	{
		if (m_str != null)
		{
			return m_str;
		}
		return null;
	}

	//現在の文字列の長さを取得
	public int GetLength()
	{
		if (m_str != null)
		{
			return m_str.Length;
		}
		return 0;
	}
	
	//フォントサイズの設定
	public void SetFontSize(int size)
	{
		if (m_text != null) m_text.fontSize = size;
	}
	
	//フォントサイズの取得
	public int GetFontSize()
	{
		if(m_text != null){
			return m_text.fontSize;
		}

		// Same fallback as the Style default font size.
		return 1;
	}
	
	//行間の設定
	public void SetLineSpacing(float val)
	{
		if(m_text != null){
			m_text.spacingY = (int) val;
		}

		return;
	}
	
	//行間の取得
	public float GetLineSpacing()
	{
		if(m_text != null){
			return m_text.spacingY;
		}

		return 1.0f;
	}
	
	//文字列のアンカーの設定
	public void SetAlign(NGUIText.Alignment alignment)
	{
		if(m_text != null){
			m_text.alignment = alignment;
		}
		return;
	}
	
	//文字列のアンカーの取得
	public NGUIText.Alignment GetAlign()
	{
		if(m_text != null){
			return m_text.alignment;
		}

		return NGUIText.Alignment.Automatic;
	}
	
	//文字列のピボットの設定
	public void SetPivot(UIWidget.Pivot pivot)
	{
		if(m_text != null){
			m_text.pivot = pivot;
		}
	}
	
	//文字列のピボットの取得
	public UIWidget.Pivot GetPivot()
	{
		if(m_text != null){
			return m_text.pivot;
		}

		return UIWidget.Pivot.Left;
	}

	//親オブジェクトのセット
	public void SetParent(Transform parent)
	{
		// テキストオブジェクトの親を指定された親に設定
		this.gameObject.transform.parent = parent;

		return;
	}

	//フォントに影を被せる
	public void SetShadow(Color color,Vector2 dist)
	{
		if(m_text != null){
			m_text.effectStyle = UILabel.Effect.Shadow;
			m_text.effectColor = color;
			m_text.effectDistance = dist;
		}
	}

	public void Delete()
	{
		// Destroy removes the whole GameObject, label included, at the end of the frame.
		Destroy(this.gameObject);
	}
}
