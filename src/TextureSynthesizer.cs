/*
 * Composites a part's stacked layer textures into one image. Each layer is tinted by its color,
 * and highlight layers are added over it. The GPU path works in three steps: Synthesize or
 * Synthesize_Highlight allocates renderTex and draws every layer into it at once; a readback
 * method then copies the result out; GetSynthesizedTexture and GetSynthesizedTexture_Grab finally
 * call End, which frees renderTex. The static SynthesizeTextures methods do the same
 * tint-and-stack on the CPU with GetPixel and SetPixel. A single instance is exposed through inst,
 * which Awake sets.
 */
using UnityEngine;

public class TextureSynthesizer : MonoBehaviour
{
	/// <summary>
	/// Null until some instance's Awake runs. If several instances wake, the last one to run Awake
	/// is the one kept.
	/// </summary>
	public static TextureSynthesizer inst = null;

	/// <summary>
	/// Slots are indexed by the costume layer index, so any layer index of 16 or more throws out of
	/// range.
	/// </summary>
	private Texture2D[] partsTex = new Texture2D[16];
	private Texture2D[] highlightTex = new Texture2D[16];	//２枚目のみハイライト用

	/// <summary>
	/// Per-layer tint and highlight strength, filled by Synthesize at the same indices as partsTex
	/// and read by DrawTex.
	/// </summary>
	private Color[] colorTbl = new Color[16];
	private float[] intensityTbl = new float[16];
    private Material RenderMat = null;
	private Material RenderMat_Additive = null;
	private Material RenderMat_Alpha = null;

	private Material RenderMat_SynthesisBase = null;
	private Material RenderMat_SynthesisEnd = null;

	/// <summary>
	/// Count of layers whose texture id was non-null in the last Synthesize. DrawTex draws slots 0
	/// to layerNum-1.
	/// </summary>
	private int layerNum = 0;
	/// <summary>
	/// Remembered only by Synthesize. GetTextureSize and GetSynthesizedTexture_PNG size themselves
	/// from it.
	/// </summary>
	private PartsTexEnum partsKind;

	RenderTexture renderTex = null;

    /// <summary>
    /// Raised by GetSynthesizedTexture_Start and cleared by OnPostRender once the capture is done.
    /// </summary>
    bool bGrab = false;

	public static TextureSynthesizer GetInst()
	{
		return TextureSynthesizer.inst;
	}
	
	void Awake() 
	{
		inst = this;
        // Each material is created once and reused for every blit. Any float not set again before
        // a blit keeps its value from the previous draw.
        RenderMat = new Material(Shader.Find("FiPro/CustomSprite"));
        RenderMat_Additive = new Material(Shader.Find("FiPro/CustomSprite_Additive"));
        RenderMat_Alpha = new Material(Shader.Find("FiPro/CustomSprite_Alpha"));
		RenderMat_SynthesisBase = new Material( Shader.Find( "FiPro/CustomSprite_SynthesisBase" ) );
		RenderMat_SynthesisEnd = new Material( Shader.Find( "FiPro/CustomSprite_SynthesisEnd" ) );
	}

	public void End()
	{
		// Does nothing when no render texture is held, so calling it twice has no further effect.
		if( renderTex )
		{
			renderTex.Release();
			Destroy( renderTex );
			renderTex = null;
		}
	}

	//hairの２枚目以降にハイライトがあるLoadPartsTex対応済み
	public void Synthesize( CostumeData cd, PartsTexEnum parts )
	{
		// A layer with a null texture id is skipped, but the slot used is still i. For example,
		// layers (A, null, C) fill slots 0 and 2, and layerNum becomes 2.
		partsKind = parts;
		layerNum = 0;
		int layMax = cd.GetLayerNum( parts );
		for( int i=0; i<layMax; i++ )
		{
			if( cd.layerTex[ (int)parts, i ] == null )
				continue;
			LoadPartsTex( i, cd.layerTex[ (int)parts, i ] );
			layerNum++;

            colorTbl[i] = cd.color[ (int)parts, i ];
			intensityTbl[i] = cd.highlightIntensity[ (int)parts, i ];
		}
		
		// The float size from TexSizeTbl is truncated to ints, so (256.0, 512.0) gives a 256×512
		// target. Point filtering and clamping stop neighbouring texels from being mixed in or
		// wrapped around.
		renderTex = new RenderTexture( (int)FormRenderer.TexSizeTbl[(int)parts].x, (int)FormRenderer.TexSizeTbl[(int)parts].y, 8, RenderTextureFormat.ARGB32 );
		renderTex.filterMode = FilterMode.Point;
		renderTex.wrapMode = TextureWrapMode.Clamp;
	    // Drawing happens here right away, so renderTex already holds the composite before any
	    // readback method is called.
	    DrawTex();
	}

    public void Synthesize_Highlight(PartsTexEnum parts, Texture2D[] tex, Texture2D[] h_tex, Color[] col, float[] hl_ratio, int layer_num )
	{
        // Takes the caller's arrays instead of the internal tables and leaves partsKind unchanged.
        // GetTextureSize and GetSynthesizedTexture_PNG still use the kind from the last
        // Synthesize.
        renderTex = new RenderTexture((int)FormRenderer.TexSizeTbl[(int)parts].x, (int)FormRenderer.TexSizeTbl[(int)parts].y, 8, RenderTextureFormat.ARGB32);
		renderTex.filterMode = FilterMode.Point;
		renderTex.wrapMode = TextureWrapMode.Clamp;

        DrawTex_Highlight(tex, h_tex, col, hl_ratio, layer_num );
	}

	void DrawTex()
	{
		Graphics.SetRenderTarget(renderTex);		//描画先
		// Clears depth and color to transparent black once, before the first layer.
		GL.Clear (true, true, new Color (0.0f, 0.0f, 0.0f, 0f));
		for( int i=0; i<layerNum; i++ )
		{
			// Clears only depth (the second argument is false), so the colors of earlier layers
			// stay under the next blit.
			GL.Clear (true, false, new Color (0.0f, 0.0f, 0.0f, 0f));
			RenderMat_SynthesisBase.SetFloat("_Color_R",colorTbl[i].r);
			RenderMat_SynthesisBase.SetFloat("_Color_G",colorTbl[i].g);
			RenderMat_SynthesisBase.SetFloat("_Color_B",colorTbl[i].b);
			RenderMat_SynthesisBase.SetFloat("_Color_A",colorTbl[i].a);
			RenderMat.SetFloat("_Color_R",colorTbl[i].r);
			RenderMat.SetFloat("_Color_G",colorTbl[i].g);
			RenderMat.SetFloat("_Color_B",colorTbl[i].b);
			RenderMat.SetFloat("_Color_A",colorTbl[i].a);
			partsTex[i].filterMode = FilterMode.Point;
			partsTex[i].wrapMode = TextureWrapMode.Clamp;
			// The first layer is drawn with the SynthesisBase material, which receives this
			// layer's color; later layers use RenderMat, which receives the same color.
			if( i == 0 )
				Graphics.Blit(partsTex[i],renderTex,RenderMat_SynthesisBase);
			else
				Graphics.Blit(partsTex[i],renderTex,RenderMat);

			// The highlight is drawn with a white tint, and its contribution is scaled by this
			// layer's intensity through _AddRatio.
			RenderMat_Additive.SetFloat("_AddRatio",intensityTbl[i]);
			RenderMat_Additive.SetFloat("_Color_R",1.0f);
			RenderMat_Additive.SetFloat("_Color_G",1.0f);
			RenderMat_Additive.SetFloat("_Color_B",1.0f);
			RenderMat_Additive.SetFloat("_Color_A",1.0f);
			highlightTex[i].filterMode = FilterMode.Point;
			highlightTex[i].wrapMode = TextureWrapMode.Clamp;
			Graphics.Blit(highlightTex[i],renderTex,RenderMat_Additive);
		}
		// Switches rendering back to the screen so later drawing does not land in renderTex.
		Graphics.SetRenderTarget(null);
	}

    /// <summary>
    /// Two-slot form: slot 0 is tinted as the base, then slot 1's part texture is added on top with
    /// colorTbl[1] and the given ratio.
    /// </summary>
    void DrawTex_Highlight(float hl_ratio )
    {
		Graphics.SetRenderTarget(renderTex);		//描画先
		GL.Clear (true, true, new Color (0.0f, 0.0f, 0.0f, 0f));
		RenderMat_SynthesisBase.SetFloat("_Color_R",colorTbl[0].r);
		RenderMat_SynthesisBase.SetFloat("_Color_G",colorTbl[0].g);
		RenderMat_SynthesisBase.SetFloat("_Color_B",colorTbl[0].b);
		RenderMat_SynthesisBase.SetFloat("_Color_A",colorTbl[0].a);
		partsTex[0].filterMode = FilterMode.Point;
		partsTex[0].wrapMode = TextureWrapMode.Clamp;
		Graphics.Blit(partsTex[0],renderTex,RenderMat_SynthesisBase);

		RenderMat_Additive.SetFloat("_AddRatio",hl_ratio);
		RenderMat_Additive.SetFloat("_Color_R",colorTbl[1].r);
		RenderMat_Additive.SetFloat("_Color_G",colorTbl[1].g);
		RenderMat_Additive.SetFloat("_Color_B",colorTbl[1].b);
		RenderMat_Additive.SetFloat("_Color_A",colorTbl[1].a);
		partsTex[1].filterMode = FilterMode.Point;
		partsTex[1].wrapMode = TextureWrapMode.Clamp;
		Graphics.Blit(partsTex[1],renderTex,RenderMat_Additive);
		Graphics.SetRenderTarget(null);
    }

	//HPアバター用に[layer_num]で個数指定
	void DrawTex_Highlight(Texture2D[] tex, Texture2D[] h_tex, Color[] col, float[] hl_ratio, int layer_num )
	{
		Graphics.SetRenderTarget(renderTex);		//描画先
		GL.Clear (true, true, new Color (0f, 0f, 0f, 0f));

		//本体
		for( int i=0; i<layer_num; i++ )
		{
			// A layer is left out of this pass if either its body texture or its highlight texture
			// is missing.
			if( tex[i] == null )
				continue;

			if( h_tex[i] == null )
				continue;

			tex[i].filterMode = FilterMode.Point;
			tex[i].wrapMode = TextureWrapMode.Clamp;

			if( i == 0 )
			{
				RenderMat_SynthesisBase.SetFloat("_Color_R",col[i].r);
				RenderMat_SynthesisBase.SetFloat("_Color_G",col[i].g);
				RenderMat_SynthesisBase.SetFloat("_Color_B",col[i].b);
				RenderMat_SynthesisBase.SetFloat("_Color_A",col[i].a);
				Graphics.Blit(tex[i],renderTex,RenderMat_SynthesisBase);
			}
			else
			{
				RenderMat.SetFloat("_Color_R",col[i].r);
				RenderMat.SetFloat("_Color_G",col[i].g);
				RenderMat.SetFloat("_Color_B",col[i].b);
				RenderMat.SetFloat("_Color_A",col[i].a);
				Graphics.Blit(tex[i],renderTex,RenderMat);
			}

			RenderMat_Additive.SetFloat("_AddRatio",hl_ratio[i]);
			RenderMat_Additive.SetFloat("_Color_R",1.0f);
			RenderMat_Additive.SetFloat("_Color_G",1.0f);
			RenderMat_Additive.SetFloat("_Color_B",1.0f);
			RenderMat_Additive.SetFloat("_Color_A",1.0f);
			h_tex[i].filterMode = FilterMode.Point;
			h_tex[i].wrapMode = TextureWrapMode.Clamp;
			Graphics.Blit(h_tex[i],renderTex,RenderMat_Additive);
		}

		//テッカマン用ハイライトテクスチャの残りを描く
		for( int i=0; i<layer_num; i++ )
		{
			if( tex[i] == null )
				continue;
			tex[i].filterMode = FilterMode.Point;
			tex[i].wrapMode = TextureWrapMode.Clamp;

			RenderMat_Alpha.SetFloat("_Color_R",col[i].r);
			RenderMat_Alpha.SetFloat("_Color_G",col[i].g);
			RenderMat_Alpha.SetFloat("_Color_B",col[i].b);
			RenderMat_Alpha.SetFloat("_Color_A",col[i].a);
			Graphics.Blit(tex[i],renderTex,RenderMat_Alpha);
		}

		Graphics.SetRenderTarget(null);
	}

	public void LoadPartsTex( int layer, string tid )
	{
		// Both textures come from the same id, so a layer's highlight always belongs to its body
		// texture.
		partsTex[layer] = PartsInfoManager.GetInst().LoadPartsTex( tid );
		highlightTex[layer] = PartsInfoManager.GetInst().LoadHighlightPartsTex( tid );
	}

	public Texture2D GetSynthesizedTexture()
	{
		// The result uses bilinear filtering even though the compositing used point filtering.
		Texture2D ret = new Texture2D( renderTex.width, renderTex.height, TextureFormat.ARGB32, false );
		ret.filterMode = FilterMode.Bilinear;
		ret.wrapMode = TextureWrapMode.Clamp;

		// One-texel UV steps for the end shader. For a 256-wide texture, _UVOfsX1p = 1/256 =
		// 0.00390625.
		RenderMat_SynthesisEnd.SetFloat( "_UVOfsX1p", 1.0f / renderTex.width );
		RenderMat_SynthesisEnd.SetFloat( "_UVOfsY1p", 1.0f / renderTex.height );
		RenderTexture tmp_rt = RenderTexture.GetTemporary( renderTex.width, renderTex.height, 0, renderTex.format );
		RenderTexture old_rt = RenderTexture.active;
		// ReadPixels reads from the active render texture, so tmp_rt must be made active before
		// the read.
		RenderTexture.active = tmp_rt;
		Graphics.Blit( renderTex, tmp_rt, RenderMat_SynthesisEnd );

		ret.ReadPixels( new Rect(0, 0, renderTex.width, renderTex.height ), 0, 0 );
		ret.Apply();
		RenderTexture.ReleaseTemporary( tmp_rt );
		// The previous active target is restored, and then End frees renderTex. A new Synthesize
		// is needed before any further readback.
		RenderTexture.active = old_rt;

        End();

		return ret;
	}

    /// <summary>
    /// Written only by OnPostRender while bGrab is set.
    /// </summary>
    Texture2D grabTexture { get; set; }

    public void GetSynthesizedTexture_Start()
    {
        bGrab = true;
    }

    public Texture2D GetSynthesizedTexture_Grab()
    {
        End();
        // Returns whatever the last capture produced, or null if none has run yet. End is called
        // either way.
        return grabTexture;
    }

    void OnPostRender()
    {
        // Unity calls OnPostRender only on components attached to a camera. The capture steps are
        // the same as in GetSynthesizedTexture, but they run after that camera renders.
        if( bGrab )
        {
            grabTexture = new Texture2D( renderTex.width, renderTex.height, TextureFormat.ARGB32, false );
            grabTexture.filterMode = FilterMode.Bilinear;
            grabTexture.wrapMode = TextureWrapMode.Clamp;

            RenderMat_SynthesisEnd.SetFloat( "_UVOfsX1p", 1.0f / renderTex.width );
            RenderMat_SynthesisEnd.SetFloat( "_UVOfsY1p", 1.0f / renderTex.height );
            RenderTexture tmp_rt = RenderTexture.GetTemporary( renderTex.width, renderTex.height, 0, renderTex.format );
            RenderTexture old_rt = RenderTexture.active;
            RenderTexture.active = tmp_rt;
            Graphics.Blit( renderTex, tmp_rt, RenderMat_SynthesisEnd );

            grabTexture.ReadPixels( new Rect(0, 0, renderTex.width, renderTex.height ), 0, 0 );
            grabTexture.Apply();
            RenderTexture.ReleaseTemporary( tmp_rt );
            RenderTexture.active = old_rt;

            bGrab = false;
        }
    }

	public void GetTextureSize( out int w, out int h )
	{
		// Reflects the parts kind of the most recent Synthesize call, not of Synthesize_Highlight.
		w = (int)FormRenderer.TexSizeTbl[(int)partsKind].x;
		h = (int)FormRenderer.TexSizeTbl[(int)partsKind].y;
	}

	public byte[] GetSynthesizedTexture_PNG()
	{
		int w = (int)FormRenderer.TexSizeTbl[(int)partsKind].x;
		int h = (int)FormRenderer.TexSizeTbl[(int)partsKind].y;
		Texture2D tex = new Texture2D( w, h, TextureFormat.ARGB32, false );
		// Reads renderTex directly, without the SynthesisEnd pass, and leaves it as the active
		// target. renderTex is not released here.
		RenderTexture.active = renderTex;
		tex.ReadPixels( new Rect(0, 0, w, h ), 0, 0 );
		tex.Apply();
		return tex.EncodeToPNG();
	}

	//レンダリングを使わない版
	//フォーマットはARGB32必須
	public static Texture2D SynthesizeTextures( CostumeData cd, PartsTexEnum parts  )
	{
		// This CPU path loads only the body textures; no highlights are drawn.
		int layMax = cd.GetLayerNum( parts );
		Texture2D[] texList = new Texture2D[layMax];
		Color[] colList = new Color[layMax];
		int eleNum = 0;
		for( int i=0; i<layMax; i++ )
		{
			if( cd.layerTex[ (int)parts, i ] == null )
				continue;
			texList[i] = PartsInfoManager.GetInst().LoadPartsTex( cd.layerTex[ (int)parts, i ] );
			colList[i] = cd.color[ (int)parts, i ];
			eleNum++;
		}

		return SynthesizeTextures( texList, colList, eleNum );
	}

	public static Texture2D SynthesizeTextures( Texture2D[] tex_list, Color[] col_list, int elm_num )
	{
		// Returns null if the list is null, the count is zero or negative, or the first texture is
		// missing. Otherwise the output takes the first texture's size.
		if( tex_list == null )
			return null;

		if( elm_num <= 0 )
			return null;
		
		if( !tex_list[0] )
			return null;

		int tw = tex_list[0].width;
		int th = tex_list[0].height;
		TextureFormat fmt = TextureFormat.RGBA32;
		Texture2D ret	 = new Texture2D( tw, th, fmt, false, false );

		//colorをかける→tex1*color1
		for( int y=0; y<th; y++ )
		{
			for( int x=0; x<tw; x++ )
			{
				// For the base layer, RGB is multiplied by the tint and alpha is kept. For
				// example, pixel (1, 0.5, 0.5, 0.8) with tint (0.5, 1, 1) gives (0.5, 0.5, 0.5,
				// 0.8).
				Color col = tex_list[0].GetPixel( x, y );
				col.r *= col_list[0].r;
				col.g *= col_list[0].g;
				col.b *= col_list[0].b;
				ret.SetPixel( x, y, col );
			}
		}

		//重ね合わせ→下半分にtex1を重ね合わせ
		for( int n= 1; n<elm_num; n++ )
		{
			for( int y=0; y<th; y++ )
			{
				for( int x=0; x<tw; x++ )
				{
					//retは下絵か下のレイヤーまで重ね合わせてあるもの
					//timは下のレイヤーに重ねるもう一つのテクスチャ
					Color dst = ret.GetPixel( x, y );
					Color tim = tex_list[n].GetPixel( x, y );

					tim.r *= col_list[n].r;
					tim.g *= col_list[n].g;
					tim.b *= col_list[n].b;

					// Each tinted upper pixel is mixed over the result by its own alpha. For
					// example, dst.r 0.5 and tim.r 1 at alpha 0.25 give 0.5×0.75 + 1×0.25 = 0.625.
					float a1 = tim.a;
					float a0 = 1.0f - a1;
					
					float r = dst.r * a0 + tim.r * a1;
					float g = dst.g * a0 + tim.g * a1;
					float b = dst.b * a0 + tim.b * a1;
					// The output alpha is the larger of the two alphas, not a composited alpha.
					float a = dst.a;
					if( a < tim.a )
						a = tim.a;
					ret.SetPixel( x, y, new Color( r, g, b, a ) );
				}
			}
		}
		
		// A single Apply after all the SetPixel calls uploads the finished pixels once.
		ret.Apply();
		return ret;

	}

	//レンダリングを使わない版(非同期対応)
	//フォーマットはARGB32必須
	static public void SynthesizeTextures_Async( Texture2D o_tex, Texture2D[] tex_list, int w, int h, Color[] col_list, int elm_num )
	{
		if( tex_list == null )
			return;

		if( elm_num <= 0 )
			return;
		
		if( !tex_list[0] )
			return;

		//colorをかける→tex1*color1
		for( int y=0; y<h; y++ )
		{
			for( int x=0; x<w; x++ )
			{
				Color col = tex_list[0].GetPixel( x, y );
				col.r *= col_list[0].r;
				col.g *= col_list[0].g;
				col.b *= col_list[0].b;
				o_tex.SetPixel( x, y, col );
			}
		}

		//重ね合わせ→下半分にtex1を重ね合わせ
		for( int n= 1; n<elm_num; n++ )
		{
			for( int y=0; y<h; y++ )
			{
				for( int x=0; x<w; x++ )
				{
					//retは下絵か下のレイヤーまで重ね合わせてあるもの
					//timは下のレイヤーに重ねるもう一つのテクスチャ
					Color dst = o_tex.GetPixel( x, y );
					Color tim = tex_list[n].GetPixel( x, y );

					tim.r *= col_list[n].r;
					tim.g *= col_list[n].g;
					tim.b *= col_list[n].b;

					float a1 = tim.a;
					float a0 = 1.0f - a1;
					
					float r = dst.r * a0 + tim.r * a1;
					float g = dst.g * a0 + tim.g * a1;
					float b = dst.b * a0 + tim.b * a1;

					float a = dst.a;
					if( a < tim.a )
						a = tim.a;
					o_tex.SetPixel( x, y, new Color( r, g, b, a ) );
				}
			}
		}
		
		o_tex.Apply();
		return;
	}

	void Update() 
	{
	}

}

/// <summary>
/// Holds only two version integers.
/// </summary>
public class WrestlerTexCacheHeader
{
	public int formatVer;
	public int dataVer;
}
