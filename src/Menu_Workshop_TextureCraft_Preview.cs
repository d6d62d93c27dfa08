/*
 * Drives a preview panel that shows a texture craft's title, a description chosen by item type,
 * and the texture shrunk to fit a 350-unit square, with a back panel sized to match the scaled
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Workshop_TextureCraft_Preview : Menu_Workshop_MenuBase
{
	[SerializeField]
	private Text m_TitleText;

	[SerializeField]
	private Text m_TitleDescription;

	[SerializeField]
	private RectTransform m_ImageBackRTrans;

	[SerializeField]
	private RectTransform m_ImageFrontRTrans;

	[SerializeField]
	private RawImage m_ImageFront;

	/// <summary>
	/// Largest width or height, in UI units, that a preview texture is drawn at; smaller textures
	/// keep their own size.
	/// </summary>
	private const int TEX_DRAWABLE_SIZE_MAX = 350;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Clears only the title; the description and texture stay until they are set again.
	/// </summary>
	public void ResetInfo()
	{
		m_TitleText.text = string.Empty;
	}

	public void SetTitle(string text)
	{
		m_TitleText.text = text;
	}

	/// <summary>
	/// Only RingCraft and CharaCraft set a description; for any other item the previous description
	/// text stays.
	/// </summary>
	public void SetDescription(Workshop_Item item)
	{
		if (item == Workshop_Item.RingCraft)
		{
			m_TitleDescription.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Preview_RingCraft_Description);
		}
		else if (item == Workshop_Item.CharaCraft)
		{
			m_TitleDescription.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Preview_CharaCraft_Description);
		}
	}

	/// <summary>
	/// The front image keeps the texture's pixel size and is shrunk through localScale, while the
	/// back panel gets the scaled size as its own size.
	/// </summary>
	public void SetTexture(Texture2D texture)
	{
		m_ImageFront.texture = texture;
		m_ImageFrontRTrans.sizeDelta = new Vector2(texture.width, texture.height);
		float widthScale = 1f;
		if (texture.width > TEX_DRAWABLE_SIZE_MAX)
		{
			widthScale = TEX_DRAWABLE_SIZE_MAX / (float)texture.width;
		}
		float heightScale = 1f;
		if (texture.height > TEX_DRAWABLE_SIZE_MAX)
		{
			heightScale = TEX_DRAWABLE_SIZE_MAX / (float)texture.height;
		}
		// Taking the smaller factor keeps the aspect ratio; for example, 700x350 gives scales of
		// 0.5 and 1, so the image is drawn at 350x175 and the back panel is set to 350x175.
		float scale = Mathf.Min(widthScale, heightScale);
		m_ImageFrontRTrans.transform.localScale = new Vector3(scale, scale, 1f);
		m_ImageBackRTrans.sizeDelta = new Vector2(texture.width * scale, texture.height * scale);
	}
}
