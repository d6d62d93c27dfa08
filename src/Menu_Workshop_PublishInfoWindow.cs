/*
 * Fills a Workshop publish-info panel with a title, description, visibility text, change notes, up
 * to five tag toggles and an item image. Set is the entry point. It first calls ResetInfo, which
 * hides the first five toggles and empties the tag-to-slot list. It then writes each field and
 * calls SetTag for each tag that is not None, so tags take toggle slots in the order they are set.
 * SetMode, run with Wrestler from Awake, decides whether the item image shows and shifts the first
 * toggles onto their neighbours' positions. Long title, description and notes are cut by the Limit
 * and DotLast helpers, which re-measure the Text after each edit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menu_Workshop_PublishInfoWindow : Menu_Workshop_MenuBase
{
	/// <summary>
	/// Chooses which tag image ChangeTagItemSprite loads; Max has no case there, so passing it
	/// leaves the sprite as it is.
	/// </summary>
	private enum eSprite
	{
		Referee,
		RingMat,
		Curtain,
		Cornermat,
		Post,
		Face,
		Chest,
		Waist,
		UpperArm,
		LowerArm,
		Hand,
		Thigh,
		Calf,
		Feet,
		Max,
	}

	[SerializeField]
	private UnityEngine.UI.Text m_TitleText;
	[SerializeField]
	private UnityEngine.UI.Text m_DescriptionText;
	[SerializeField]
	private UnityEngine.UI.Toggle[] m_Workshop_TagToggles;
	[SerializeField]
	private UnityEngine.UI.Text m_ChangeVisibilityText;
	[SerializeField]
	private UnityEngine.UI.Text m_ChangeNotes;
	[SerializeField]
	private UnityEngine.UI.Image m_Workshop_TagItem;

	/// <summary>
	/// Pixel limits compared with the Text's preferred width or height; a text that exceeds its
	/// limit is cut and ended with "...".
	/// </summary>
	private const int TITLE_TEXT_MAX_WIDTH = 317;
	private const int DESCRIPTION_TEXT_MAX_WIDTH = 317;
	private const int DESCRIPTION_TEXT_MAX_HEIGHT = 76;
	private const int CHANGE_NOTES_TEXT_MAX_HEIGHT = 76;
	/// <summary>
	/// Maps each tag set since the last ResetInfo to a toggle slot: a tag's index in this list is
	/// the slot it uses.
	/// </summary>
	private System.Collections.Generic.List<Workshop_Tag> m_Workshop_TagList;

	private void Awake()
	{
		// 情報欄初期化
		this.ResetInfo();

		// レスラー情報が入るように設定しておく
		SetMode(Workshop_Item.Wrestler);
	}

	/// <summary>
	/// Every call first hides the item image, so only Referee and CharaCraft leave it shown;
	/// Wrestler and RingCraft end with it hidden.
	/// </summary>
	public void SetMode(Workshop_Item item)
	{
		// いったん全部隠す
		m_Workshop_TagItem.gameObject.SetActive(false);

		// Wrestler keeps the toggles where the scene placed them.
		if(item == Workshop_Item.Wrestler)
		{
		}
		else if(item == Workshop_Item.Referee)
		{
			// 座標移動いらないが、暫定的に対応
			ChangeTagItemSprite(eSprite.Referee);
			m_Workshop_TagItem.gameObject.SetActive(true);
			// Order matters: toggle 0 takes toggle 1's position before toggle 1 is moved onto
			// toggle 2's. Swapping the two lines would put toggle 0 on toggle 2's position as
			// well.
			m_Workshop_TagToggles[0].transform.position = m_Workshop_TagToggles[1].transform.position;
			m_Workshop_TagToggles[1].transform.position = m_Workshop_TagToggles[2].transform.position;
		}
		else if(item == Workshop_Item.RingCraft)
		{
			// 座標移動いらないが、暫定的に対応
			m_Workshop_TagToggles[0].transform.position = m_Workshop_TagToggles[1].transform.position;
		}
		else if(item == Workshop_Item.CharaCraft)
		{
			m_Workshop_TagItem.gameObject.SetActive(true);
			m_Workshop_TagToggles[0].transform.position = m_Workshop_TagToggles[1].transform.position;
			m_Workshop_TagToggles[1].transform.position = m_Workshop_TagToggles[2].transform.position;
		}
	}

	public void ResetInfo()
	{
		// A fresh list drops the previous tag-to-slot mapping, so the next SetTag calls fill slots
		// from 0 again.
		this.m_Workshop_TagList = new List<Workshop_Tag>();

		// 情報欄初期化
		SetTitle( string.Empty );
		SetDescription( string.Empty );
		// Literal ints pick the private int overload, which clears and hides toggle slots 0 to 4
		// directly.
		SetTag( 0, string.Empty, false, false );
		SetTag( 1, string.Empty, false, false );
		SetTag( 2, string.Empty, false, false );
		SetTag( 3, string.Empty, false, false );
		SetTag( 4, string.Empty, false, false );
		SetChangeVisibility( string.Empty );
		SetChangeNotes( string.Empty );
	}

	/// <summary>
	/// Resetting first matters because SetTag only writes the slots it is given; without it,
	/// toggles from a previously shown item would stay visible.
	/// </summary>
	public void Set( Menu_Workshop_PublishInfo info )
	{
		// 情報欄初期化
		this.ResetInfo();

		// 情報を設定
		SetTitle( info.title );
		SetDescription( info.description );
		SetChangeVisibility( info.GetVisibilityText() );
		SetChangeNotes( info.changeNotes );

		// Each branch calls SetTag only for tags that are not None, so slots pack with no gaps.
		// For a referee with area and gender, Area lands in slot 0 and Gender in slot 1; with only
		// gender, Gender takes slot 0. The Wrestler and Referee branches leave the item image as
		// SetMode set it.
		if( info.GetItem() == Workshop_Item.Wrestler )
		{
			if( info.style != Workshop_TagStyle.None )
			{
				SetTag( Workshop_Tag.Style, info.GetStyleText(), true, true );
			}
			if( info.category != Workshop_TagCategory.None )
			{
				SetTag( Workshop_Tag.Category, info.GetCategoryText(), true, true );
			}
			if( info.area != Workshop_TagArea.None )
			{
				SetTag( Workshop_Tag.Area, info.GetAreaText(), true, true );
			}
			if( info.gender != Workshop_TagGender.None )
			{
				SetTag( Workshop_Tag.Gender, info.GetGenderText(), true, true );
			}
			if( info.weight != Workshop_TagWeight.None )
			{
				SetTag( Workshop_Tag.Class, info.GetWeightText(), true, true );
			}
		}
		else if( info.GetItem() == Workshop_Item.Referee )
		{
			if( info.area != Workshop_TagArea.None )
			{
				SetTag( Workshop_Tag.Area, info.GetAreaText(), true, true );
			}
			if( info.gender != Workshop_TagGender.None )
			{
				SetTag( Workshop_Tag.Gender, info.GetGenderText(), true, true );
			}
		}
		else if( info.GetItem() == Workshop_Item.RingCraft )
		{
			// The image starts hidden and is shown only for the four sub-items checked below; any
			// other sub-item value leaves it hidden.
			this.m_Workshop_TagItem.gameObject.SetActive(false);

			// アイテム用の画像を表示
			if( info.GetSubItem() == (int)Workshop_SubItem_RingCraft.RingMat )
			{
				ChangeTagItemSprite(eSprite.RingMat);
				this.m_Workshop_TagItem.gameObject.SetActive(true);
			}
			else if( info.GetSubItem() == (int)Workshop_SubItem_RingCraft.Curtain ) 
			{
				ChangeTagItemSprite(eSprite.Curtain);
				this.m_Workshop_TagItem.gameObject.SetActive(true);
			}
			else if( info.GetSubItem() == (int)Workshop_SubItem_RingCraft.Cornermat )
			{
				ChangeTagItemSprite(eSprite.Cornermat);
				this.m_Workshop_TagItem.gameObject.SetActive(true);
			}
			else if( info.GetSubItem() == (int)Workshop_SubItem_RingCraft.Post )
			{
				ChangeTagItemSprite(eSprite.Post);
				this.m_Workshop_TagItem.gameObject.SetActive(true);
			}


			if( info.area != Workshop_TagArea.None )
			{
				SetTag( Workshop_Tag.Area, info.GetAreaText(), true, true );
			}
		}
		else if( info.GetItem() == Workshop_Item.CharaCraft )
		{
			this.m_Workshop_TagItem.gameObject.SetActive(false);

			// アイテム用の画像を表示
			if( info.GetSubItem() != (int)Workshop_SubItem_CharaCraft.None )
			{
				m_Workshop_TagItem.gameObject.SetActive(true);
				switch( (Workshop_SubItem_CharaCraft)info.GetSubItem() )
				{
				case Workshop_SubItem_CharaCraft.Parts_Face: 		ChangeTagItemSprite(eSprite.Face);		break;
				case Workshop_SubItem_CharaCraft.Parts_Chest: 		ChangeTagItemSprite(eSprite.Chest);		break;
				case Workshop_SubItem_CharaCraft.Parts_Waist: 		ChangeTagItemSprite(eSprite.Waist);		break;
				case Workshop_SubItem_CharaCraft.Parts_UpperArm:	ChangeTagItemSprite(eSprite.UpperArm);	break;
				case Workshop_SubItem_CharaCraft.Parts_LowerArm: 	ChangeTagItemSprite(eSprite.LowerArm);	break;
				case Workshop_SubItem_CharaCraft.Parts_Hand: 		ChangeTagItemSprite(eSprite.Hand);		break;
				case Workshop_SubItem_CharaCraft.Parts_Thigh: 		ChangeTagItemSprite(eSprite.Thigh);		break;
				case Workshop_SubItem_CharaCraft.Parts_Calf:		ChangeTagItemSprite(eSprite.Calf);		break;
				case Workshop_SubItem_CharaCraft.Parts_Feet: 		ChangeTagItemSprite(eSprite.Feet);		break;
				}
			}

			if( info.category != Workshop_TagCategory.None )
			{
				SetTag( Workshop_Tag.Category, info.GetCategoryText(), true, true );
			}
			if( info.gender != Workshop_TagGender.None )
			{
				SetTag( Workshop_Tag.Gender, info.GetGenderText(), true, true );
			}
		}
	}

	public void SetTitle( string text )
	{
		this.m_TitleText.text = text;
		// Cutting runs only when the full title is wider than 317. SetDisplayLimitTextWidth first
		// keeps the longest prefix that fits, then SetDotLastTextWidth appends "..." and trims
		// until the result fits again.
		if( this.m_TitleText.preferredWidth > TITLE_TEXT_MAX_WIDTH )
		{
			this.SetDisplayLimitTextWidth( this.m_TitleText, TITLE_TEXT_MAX_WIDTH );
			this.SetDotLastTextWidth( this.m_TitleText, TITLE_TEXT_MAX_WIDTH );
		}
	}

	public void SetDescription( string text )
	{
		this.m_DescriptionText.text = text;
		// Same two-step cut as the title, but measured against the 76-pixel preferred height of
		// the wrapped text instead of the width.
		if( this.m_DescriptionText.preferredHeight > DESCRIPTION_TEXT_MAX_HEIGHT )
		{
			this.SetDisplayLimitTextHeight( this.m_DescriptionText, DESCRIPTION_TEXT_MAX_HEIGHT );
			this.SetDotLastTextHeight( this.m_DescriptionText, DESCRIPTION_TEXT_MAX_HEIGHT );
		}
	}

	public void SetTag( Workshop_Tag Workshop_Tag, string label, bool check, bool visible )
	{
		// The first SetTag for a tag appends it and gets the next free slot; setting the same tag
		// again reuses its slot and overwrites label and state.
		int id = this.m_Workshop_TagList.IndexOf( Workshop_Tag );
		if( id == -1 )
		{
			id = this.m_Workshop_TagList.Count;
			this.m_Workshop_TagList.Add( Workshop_Tag );
		}
		SetTag( id, label, check, visible );
	}

	private void SetTag( int id, string label, bool check, bool visible )
	{
		// Slots past the last toggle are dropped without error, so tags beyond the toggle count
		// are not shown.
		if ( id >= this.m_Workshop_TagToggles.Length )
		{
			return;
		}

		this.m_Workshop_TagToggles[ id ].isOn = check;
		// Each toggle is expected to have a child named "Label" with a Text, which receives the
		// tag label.
		this.m_Workshop_TagToggles[ id ].transform.Find( "Label" ).GetComponent<UnityEngine.UI.Text>().text = label;
		this.m_Workshop_TagToggles[ id ].gameObject.SetActive( visible );
	}

	public void SetChangeVisibility( string text )
	{
		m_ChangeVisibilityText.text = text;
	}

	public void SetChangeNotes( string text )
	{
		this.m_ChangeNotes.text = text;
		if( this.m_ChangeNotes.preferredHeight > CHANGE_NOTES_TEXT_MAX_HEIGHT )
		{
			this.SetDisplayLimitTextHeight( this.m_ChangeNotes, CHANGE_NOTES_TEXT_MAX_HEIGHT );
			this.SetDotLastTextHeight( this.m_ChangeNotes, CHANGE_NOTES_TEXT_MAX_HEIGHT );
		}
	}

	// 指定した文字数分だけ表示
	public void SetDisplayLimitTextWidth( Text text, int max_width )
	{
		string base_text = text.text;
		string set_text = string.Empty;

		// Builds the text one character at a time and re-measures after each step. The first
		// character that makes it wider than max_width is removed and the loop stops: if "ABCDEF"
		// is too wide but "ABCDE" fits, the result is "ABCDE". A text that fits whole is left
		// unchanged.
		for(int i = 0;i < base_text.Length;i++)
		{
			set_text += base_text[i];
			text.text = set_text;
			if( text.preferredWidth > max_width )
			{
				text.text = set_text.Remove(set_text.Length - 1, 1);
				break;
			}
		}
	}
	
	// 最後...を表示
	public void SetDotLastTextWidth( Text text, int max_width )
	{
		text.text = text.text + "...";
		while( text.preferredWidth > max_width )
		{
			// Removes the character just before the three dots (index Length - 4) until the text
			// fits. For example, "ABCDE..." that is too wide becomes "ABCD...", then "ABC...", and
			// so on.
			text.text = text.text.Remove(text.text.Length - 4, 1);
		}
	}

	// 指定した文字数分だけ表示
	public void SetDisplayLimitTextHeight( Text text, int max_height )
	{
		string base_text = text.text;
		string set_text = string.Empty;
		
		// Height twin of SetDisplayLimitTextWidth: grows the text one character at a time and
		// drops the character that makes the preferred height exceed max_height.
		for(int i = 0;i < base_text.Length;i++)
		{
			set_text += base_text[i];
			text.text = set_text;
			if( text.preferredHeight > max_height )
			{
				text.text = set_text.Remove(set_text.Length - 1, 1);
				break;
			}
		}
	}
	
	// 最後...を表示
	public void SetDotLastTextHeight( Text text, int max_height )
	{
		text.text = text.text + "...";
		while( text.preferredHeight > max_height )
		{
			// As in the width version, each pass removes the character before "..." until the
			// height is within max_height.
			text.text = text.text.Remove(text.text.Length - 4, 1);
		}
	}

	/// <summary>
	/// Loads the sprite from a Resources path on each call and assigns it to the item image; it
	/// does not change whether the image is shown.
	/// </summary>
	private void ChangeTagItemSprite(eSprite sprite)
	{
		switch(sprite)
		{
		case eSprite.Referee:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Referee_default_tag");	break;
		case eSprite.RingMat:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/RingMat_tag");			break;
		case eSprite.Curtain:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Curtain_tag");			break;
		case eSprite.Cornermat:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Cornermat_tag");		break;
		case eSprite.Post:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Post_tag");				break;
		case eSprite.Face:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Face_tag");				break;
		case eSprite.Chest:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Chest_tag");				break;
		case eSprite.Waist:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Waist_tag");				break;
		case eSprite.UpperArm:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Upper-Arm_tag");			break;
		case eSprite.LowerArm:	this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Lower-Arm_tag");			break;
		case eSprite.Hand:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Hand_tag");				break;
		case eSprite.Thigh:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Thigh_tag");				break;
		case eSprite.Calf:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Calf_tag");				break;
		case eSprite.Feet:		this.m_Workshop_TagItem.sprite = Resources.Load<Sprite>("Interface/Workshop/Feet_tag");				break;
		}
	}
}
