/*
 * Fills a belt detail window with four value texts, a belt image, a plate image and four caption
 * labels. Awake looks up the children by path and gives both images their own highlight material.
 * It also hides images that start without a sprite and writes the captions in English or Japanese
 * from the saved language option. Callers then push texts and parts through the public setters,
 * which take sprites, highlight textures and alphas from the Blt_BeltTexManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blt_BeltPreviewWindow : Blt_MenuBase
{
	//=============================================
	//メンバ変数
	//=============================================

	//画像
	private Image		m_Plate;
	private Image		m_Belt;

	private Text		m_Lank;
	private Text		m_PlayerNum;
	private Text		m_MatchType;
	private Text		m_TitleHolder;

	//マテリアル
	private Material	m_BeltMaterial;
	private Material	m_PlateMaterial;

	// Use this for initialization
	void Awake () 
	{
		//インスタンス取得
		m_Plate = transform.Find("PlateImage").GetComponent<Image>();
		m_Belt = transform.Find("BeltImage").GetComponent<Image>();

		//テキスト
		m_Lank = transform.Find("Lank/Text").GetComponent<Text>();
		m_PlayerNum = transform.Find("Num/Text").GetComponent<Text>();
		m_MatchType = transform.Find("MatchType/Text").GetComponent<Text>();
		m_TitleHolder = transform.Find("TitleHolder/Text").GetComponent<Text>();

		//マテリアルを作る
		m_BeltMaterial = new UnityEngine.Material(Shader.Find("UI/Additive2"));
		m_PlateMaterial = new UnityEngine.Material(Shader.Find("UI/Additive2"));

		m_BeltMaterial.color = Color.white;
		m_PlateMaterial.color = Color.white;
		//ハイライト透過率を１に初期化
		m_BeltMaterial.SetFloat("_AddAlpha", 1.0f);
		m_PlateMaterial.SetFloat("_AddAlpha", 1.0f);
		//マテリアル設定
		m_Belt.material = m_BeltMaterial;
		m_Plate.material = m_PlateMaterial;


		//初期化
		if( m_Plate.sprite == null )
		{
			m_Plate.gameObject.SetActive( false );
		}

		//初期化
		if( m_Belt.sprite == null )
		{
			m_Belt.gameObject.SetActive( false );
		}

		Language lang = SaveData.inst.optionSettings.language;

		//*******ラベル系の言語変更********************************************************
		Text label_Lindk = transform.Find ("Lank/Label").GetComponent<Text>();
		// Only Language.EN gets the English captions; every other language setting shows the
		// Japanese text.
		label_Lindk.text = (lang == Language.EN) ? "Weight Class": "階級";

		Text label_PlayerNum = transform.Find ("Num/Label").GetComponent<Text>();
		label_PlayerNum.text = (lang == Language.EN) ? "Participants": "人数";

		Text label_MatchType = transform.Find ("MatchType/Label").GetComponent<Text>();
		label_MatchType.text = (lang == Language.EN) ? "Match Rules": "試合形式";

		Text label_TitleHolder = transform.Find ("TitleHolder/Label").GetComponent<Text>();
		label_TitleHolder.text = (lang == Language.EN) ? "Current Champion": "現王者";
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// 情報セット
	/// </summary>
	public void SetLankText(string lank)
	{
		m_Lank.text = lank;
	}

	/// <summary>
	/// 情報セット
	/// </summary>
	public void SetPlayerNumText(string num)
	{
		m_PlayerNum.text = num;
	}

	/// <summary>
	/// 情報セット
	/// </summary>
	public void SetMatchTypeText(string type)
	{
		m_MatchType.text = type;
	}

	/// <summary>
	///情報セット
	/// </summary> 
	public void SetTitleHolderText(string title)
	{
		m_TitleHolder.text = title;
	}
	
	public void SetPlateImage(Color color,int no)
	{
		// The limit of 10 matches Blt_BeltTexManager.PartsMax. For example, no = 3 shows plate
		// sprite 3 tinted with color, and the highlight alpha comes from the position of color in
		// Blt_Const.PlateColors.
		if(no < 10)
		{
			m_Plate.sprite = Blt_BeltTexManager.GetInstance.GetPlateSprite(no);

			//ハイライトセット
			Texture image = Blt_BeltTexManager.GetInstance.GetPlateHighLightSprite(no);
			m_PlateMaterial.SetTexture("_AddTex",image);
			//色をセット
			m_Plate.color = color;
			//透過率をセット
			m_PlateMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(color));

			m_Plate.gameObject.SetActive(true);
		}
		else
		{
			// For 10 or more the image returns to its empty state, so a later call with a valid
			// number starts again from a white tint.
			m_Plate.sprite = null;
			m_Plate.color = Color.white;

			m_Plate.gameObject.SetActive(false);
		}
	}

	public void SetBeltImage(Color color,int no)
	{
		// Same flow as SetPlateImage, except that the alpha comes from the colour's position in
		// Blt_Const.BeltColors.
		if(no < 10)
		{
			m_Belt.sprite = Blt_BeltTexManager.GetInstance.GetBeltSprite(no);

			//ハイライトセット
			Texture image = Blt_BeltTexManager.GetInstance.GetBeltHighLightSprite(no);
			m_BeltMaterial.SetTexture("_AddTex",image);
			//色をセット
			m_Belt.color = color;
			//透過率をセット
			m_BeltMaterial.SetFloat("_AddAlpha",Blt_BeltTexManager.GetInstance.GetBeltHighLightAlpha(color));

			m_Belt.gameObject.SetActive( true );
		}
		else
		{
			m_Belt.sprite = null;
			m_Belt.color = Color.white;

			m_Belt.gameObject.SetActive(false);
		}
	}
}
