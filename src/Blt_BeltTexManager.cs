/*
 * Loads ten belt textures, ten plate textures and their highlight textures from Resources once in
 * Awake. It serves them by part number to the preview windows through a static instance. It also
 * turns a colour into a highlight strength: the colour is matched against the Blt_Const tables to
 * get an index, and that index selects an entry in an Inspector-editable alpha array.
 */
using UnityEngine;

public class Blt_BeltTexManager : MonoBehaviour 
{
	//============================================
	//定数
	//============================================
	public const int PartsMax = 10;

	//============================================
	//クラス変数
	//============================================

	//画像配列
	Texture2D[]		m_BeltImage;
	Texture2D[]		m_PlateImage;

	Texture2D[]		m_BeltHighLightTex;
	Texture2D[]		m_PlateHighLightTex;

	private Material m_BeltMaterial;
	private Material m_PlateMaterial;

	//=============================================
	//静的クラス
	//=============================================

	//インスタンス
	private static Blt_BeltTexManager mInst;

	//ベルトのハイライトの強さ
	[SerializeField,Header("ベルトのハイライトの強さ。Sizeは１０でお願いします。", order = 1),
	Header("0:白　1:薄茶　2:茶　3:強い茶　4:焦げ茶　5:赤　6:青　7:緑　8:灰色　9:黒　", order = 2)]
	private float[] m_BeltHighLight = new float[10]{ 1, 1, 1, 1, 1,
											   		 1, 1, 1, 1, 1};

	//プレートのハイライトの強さ
	[SerializeField,Header("プレートのハイライトの強さ。Sizeは１０でお願いします。", order = 3),
		Header("0:銀　1:金４　2:金３　3:金２　4:金強め　5:赤　6:青　7:緑　8:白　9:黒　", order = 4)]
	private float[] m_PlateHighLight = new float[10]{ 1.0f, 1.0f, 1.0f, 1.0f, 1.0f,
                                                      1.0f, 1.0f, 1.0f, 1.0f, 1.0f};

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//パブリックメソッド

	/// <summary>
	/// インスタンスにアクセスする為のプロパティ
	/// </summary>
	public static Blt_BeltTexManager GetInstance {  
		get { return mInst; }
	}

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//プライベートメソッド

	// Use this for initialization
	void Awake () 
	{
		mInst = this;

		//配列確保
		m_BeltImage = new Texture2D[PartsMax];
		m_PlateImage = new Texture2D[PartsMax];
		m_BeltHighLightTex = new Texture2D[PartsMax];
		m_PlateHighLightTex = new Texture2D[PartsMax];

		//画像を読み込む
		LoadBeltImage();
		LoadPlateImage();
		LoadBeltHighLightImage();
		LoadPlateHighLightImage();
	}


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void LoadBeltImage()
	{
		for(int i = 0; i < m_BeltImage.Length; i++)
		{
			// With i running from 0 to 9 the name ends in 00 to 09; for example, i = 3 loads
			// FPR_BeltEdit_ScreenShot_Belt_03. A missing asset, or one that is not a Texture2D,
			// leaves that slot null.
			m_BeltImage[i] = Resources.Load("Interface/BELTEDIT/PartsTex/Base/FPR_BeltEdit_ScreenShot_Belt_0"+ i) as Texture2D;
		}
	}

	private void LoadPlateImage()
	{
		for(int i = 0; i < m_PlateImage.Length; i++)
		{
			m_PlateImage[i] = Resources.Load("Interface/BELTEDIT/PartsTex/Base/FPR_BeltEdit_ScreenShot_Plate_0"+ i) as Texture2D;;
		}
	}

	private void LoadBeltHighLightImage()
	{
		for(int i = 0; i < m_BeltHighLightTex.Length; i++)
		{
			// Highlight names add _h to the base name, so i = 3 loads
			// FPR_BeltEdit_ScreenShot_Belt_03_h from the HighLight folder.
			m_BeltHighLightTex[i] = Resources.Load("Interface/BELTEDIT/PartsTex/HighLight/FPR_BeltEdit_ScreenShot_Belt_0"+ i + "_h") as Texture2D;;
		}
	}

	private void LoadPlateHighLightImage()
	{
		for(int i = 0; i < m_PlateHighLightTex.Length; i++)
		{
			m_PlateHighLightTex[i] = Resources.Load("Interface/BELTEDIT/PartsTex/HighLight/FPR_BeltEdit_ScreenShot_Plate_0"+ i + "_h") as Texture2D;
		}
	}

	/// <summary>
	/// 引数に渡したナンバーと一致するベルトスプライトを返す
	/// </summary>
	public Sprite GetBeltSprite(int no)
	{
		Sprite sprite = null;

		// Only the upper bound is checked. Each call builds a new Sprite over the bottom-left 500
		// by 256 pixels with its pivot at that corner, so each belt texture must be at least that
		// large.
		if(no < PartsMax)
		{
			sprite = Sprite.Create(m_BeltImage[no],new Rect(0f,
				    	        0.0f,
				                500.0f,
				                256.0f),
				                Vector2.zero);
		}
		else
		{
			sprite = null;
		}

		return sprite;
	}

	/// <summary>
	/// 引数に渡したナンバーと一致するスプライトを返す
	/// </summary>
	public Sprite GetPlateSprite(int no)
	{
		Sprite sprite = null;

		// Same rules as GetBeltSprite, applied to the plate textures.
		if(no < PartsMax)
		{
			sprite = Sprite.Create(m_PlateImage[no],new Rect(0f,
				    	        0.0f,
				                500.0f,
				                256.0f),
				                Vector2.zero);
		}
		else
		{
			sprite = null;
		}

		return sprite;
	}

	/// <summary>
	/// 引数に渡したナンバーと一致するスプライトを返す
	/// </summary>
	public Texture GetBeltHighLightSprite(int no)
	{
		Texture texture = null;

		// Returns the cached texture itself, which callers assign to a material's _AddTex
		// property.
		if(no < PartsMax)
		{
			texture = m_BeltHighLightTex[no];
		}
		else
		{
			texture = null;
		}

		return texture;
	}

	/// <summary>
	/// 引数に渡したナンバーと一致するスプライトを返す
	/// </summary>
	public Texture GetPlateHighLightSprite(int no)
	{
		Texture texture = null;

		if(no < PartsMax)
		{
			texture = m_PlateHighLightTex[no];
		}
		else
		{
			texture = null;
		}

		return texture;
	}


	/// <summary>
	/// 引数に渡したナンバーと一致する透過率を返す
	/// </summary>
	public float GetPlateHighLightAlpha(Color col)
	{
		// The colour maps to an index and the index maps to a strength; for example, a colour
		// equal to Blt_Const.PlateColors[4] yields m_PlateHighLight[4].
		return GetPlateHighLightAlpha( GetPlateColNumber(col) );
	}

	/// <summary>
	/// 引数に渡したナンバーと一致する透過率を返す
	/// </summary>
	public float GetPlateHighLightAlpha(int no)
	{
		float alpha = 1.0f;

		// The alpha array is serialized, so its Inspector size may differ from 10; any index past
		// its end gets full strength 1.
		if(no < m_PlateHighLight.Length)
		{
			alpha = m_PlateHighLight[no];
		}
		else
		{
			alpha = 1.0f;
		}

		return alpha;
	}

	/// <summary>
	///  引数に渡したナンバーと一致する透過率を返す
	/// </summary>
	public float GetBeltHighLightAlpha(Color col)
	{
		// A colour found nowhere in Blt_Const.BeltColors maps to index 0, so a freely picked
		// colour gets the strength of belt colour 0.
		return GetBeltHighLightAlpha( GetBeltColNumber(col) );
	}

	/// <summary>
	/// 引数に渡したナンバーと一致する透過率を返す
	/// </summary>
	public float GetBeltHighLightAlpha(int no)
	{
		float alpha = 1.0f;

		if(no < m_BeltHighLight.Length)
		{
			alpha = m_BeltHighLight[no];
		}
		else
		{
			alpha = 1.0f;
		}

		return alpha;
	}


	public int GetBeltColNumber(Color col)
	{
		int colorNo = 0;
		// The first match wins. Each Color32 is converted to Color before the comparison, and 0 is
		// returned when nothing matches.
		for(int i = 0; i < Blt_Const.BeltColors.Length; i++)
		{
			if(col == (Color)Blt_Const.BeltColors[i])
			{
				colorNo = i;
				return colorNo;
			}
		}
		return colorNo;
	}

	public int GetPlateColNumber(Color col)
	{
		int colorNo = 0;
		
		for(int i = 0; i < Blt_Const.PlateColors.Length; i++)
		{	
			if(col == (Color)Blt_Const.PlateColors[i])
			{
				colorNo = i;
				return colorNo;
			}
		}
		return colorNo;
	}
}
