/*
 * Shows a belt preview image and a plate preview image, each with its own highlight material, and
 * changes their sprites, tints and highlight strengths on request. Awake must run before any
 * setter, because it finds the child images and builds the materials they use. Sprites, highlight
 * textures and alphas come from the Blt_BeltTexManager singleton, so that manager must already be
 * awake when a type is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blt_BeltOptionPreview : Blt_MenuBase
{
	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//静的クラス

	//インスタンス
	private static Blt_BeltOptionPreview mInst;

	//ベルトプレビュー
	private GameObject m_Belt;
	private GameObject m_Plate;

	//イメージ達
	private Image m_BeltImage;
	private Image m_PlateImage;

	//マテリアル達
	private Material m_PlateMaterial;
	private Material m_BeltMaterial;

	//ベルトナンバー
	private int m_BeltNo;
	private int m_PlateNo;

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//パブリックメソッド


	/// <summary>
	/// インスタンスにアクセスする為のプロパティ
	/// </summary>
	public static Blt_BeltOptionPreview GetInstance {  
		get { return mInst; }
	}

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//プライベートメソッド

	// Use this for initialization
	void Awake () {
		mInst = this;

		//ベルトプレビュー取得
		m_Belt = transform.Find("BeltPreview").gameObject;
		m_Plate = transform.Find("PlatePreview").gameObject;

		//イメージ取得
		m_BeltImage = m_Belt.GetComponent<Image>();
		m_PlateImage = m_Plate.GetComponent<Image>();

		//マテリアル作成
		m_BeltMaterial = new UnityEngine.Material(Shader.Find("UI/Additive2"));
		m_PlateMaterial = new UnityEngine.Material(Shader.Find("UI/Additive2"));

		m_BeltMaterial.color = Color.white;
		m_PlateMaterial.color = Color.white;

		//ハイライト透過率を１に初期化
		m_BeltMaterial.SetFloat("_AddAlpha", 1.0f);
		m_PlateMaterial.SetFloat("_AddAlpha", 1.0f);
		//マテリアル設定
		m_BeltImage.material = m_BeltMaterial;
		m_PlateImage.material = m_PlateMaterial;

		m_BeltNo = 0;
		m_PlateNo = 0;

		
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	//ベルトのタイプをセット
	public void SetBeltType(int no)
	{
		m_BeltNo = no;

		//イメージ設定
		Sprite img = Blt_BeltTexManager.GetInstance.GetBeltSprite(m_BeltNo);
		m_BeltImage.sprite = img;

		//ハイライトセット
		if(m_BeltImage.sprite == null)
		{
			m_Belt.SetActive( false );
		}
		else
		{
			SetBeltHighLight();
			m_Belt.SetActive( true );
		}
			
	}

	//プレートのタイプをセット
	public void SetPlateType(int no)
	{
		m_PlateNo = no;

		//イメージセット
		Sprite img = Blt_BeltTexManager.GetInstance.GetPlateSprite(m_PlateNo);
		m_PlateImage.sprite = img;

		// Same rule as the belt: a number of 10 or more gives no sprite and hides the plate.
		if(m_PlateImage.sprite == null)
		{
			m_Plate.SetActive( false );
		}
		else
		{
			SetPlateHighLight();
			m_Plate.SetActive( true );
		}
	}

	//ベルトの色をセット
	public void SetBeltColor(Color color)
	{
		m_BeltImage.color = color;
	}

	//プレートの色をセット
	public void SetPlateColor(Color color)
	{
		m_PlateImage.color = color;
	}

	//ベルトのハイライトをセット
	private void SetBeltHighLight()
	{
		Texture image = Blt_BeltTexManager.GetInstance.GetBeltHighLightSprite( m_BeltNo );
		m_BeltMaterial.SetTexture("_AddTex",image);

		//透過率をセット
		Color c = Blt_Belt.beltdata.baseColor;
		m_BeltMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetBeltHighLightAlpha(c));
	}

	//プレートのハイライトをセット
	private void SetPlateHighLight()
	{
		Texture image = Blt_BeltTexManager.GetInstance.GetPlateHighLightSprite( m_PlateNo );
		m_PlateMaterial.SetTexture("_AddTex",image);

		//透過率をセット
		Color c = Blt_Belt.beltdata.plateColor;
		m_PlateMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(c));
	}

	//任意のカラーのハイライトを適用
	public void SetHighLight(Color beltcol,Color platecol)
	{
		//透過率をセット
		m_BeltMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetBeltHighLightAlpha(beltcol));
		//透過率をセット
		m_PlateMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(platecol));
		
	}

}
