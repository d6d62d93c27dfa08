/*
 * Shows the details of one organization in a panel of NGUI labels, plus one button created at
 * runtime. Awake makes that button from the prefab, sizes it and sets its caption for the saved
 * language. SetData reads the current progress data, shows the button only for the player
 * organization and fills each label by casting its array index to eText. The labels in the
 * inspector must therefore follow the enum order. IsHitBtn and SetBtnState use the button that
 * Awake creates, so they expect Awake to have run first.
 */
using UnityEngine;

public class FPM_OrgInfoWindow : MonoBehaviour
{
	/// <summary>
	/// SetBtnState gives each state its own sprite on the button.
	/// </summary>
	public enum eBtnState
	{
		off, 
		on, 
		confirm
	}

	/// <summary>
	/// These two are used only in Awake, to create _btn under _btn_parent.
	/// </summary>
	[SerializeField] private GameObject _btn_prefab;
	[SerializeField] private Transform _btn_parent;
		
	/// <summary>
	/// Label i gets the value for (eText)i. If the array is longer than the enum, the extra labels
	/// fall to the default case and are left as they are. If it is shorter, the later rows are
	/// never filled.
	/// </summary>
	[SerializeField]
	private UILabel[] _text_list;

	/// <summary>
	/// This is null until Awake runs. SetData checks for null, but IsHitBtn and SetBtnState do not.
	/// </summary>
	private GameObject _btn;

	/// <summary>
	/// Each member's position is its index into _text_list. Inserting or reordering a member moves
	/// every label after it. Each title row comes just before its value row.
	/// </summary>
	private enum eText
	{
		OrgName, 					// 団体名

		Popular_title,				// 人気度タイトル
		Popular_country1,			// 人気の国１
		Popular_rank1,				// 人気ランク１
		Popular_country2,			// 人気の国２
		Popular_rank2,				// 人気ランク２
		Popular_country3,			// 人気の国３
		Popular_rank3,				// 人気ランク３
		Popular_country4,			// 人気の国４
		Popular_rank4,				// 人気ランク４

		Detail,						// 団体の詳細情報

		Wrestler_title,				// レスラー数タイトル
		Wrestler_num,				// レスラー数

		Country_title,				// 日本タイトル
		Country,					// 日本

		Mp_title,					// マネータイトル
		Mp,							// マネー

		Belt_title,					// ベルトタイトル
		Belt_num,					// ベルト数

		Relation_title,				// 他団体との関係値
		Relation,					// 他団体との関係値(評価を入れる)

		Style_title,    			// 団体の試合スタイルタイトル
		Style,          			// 団体の試合スタイル

		StyleRate,					// スタイルレート表示タイトル
		Style_name1,				// スタイル名１
		Style_rate1,				// スタイルレート１
		Style_name2,				// スタイル名２
		Style_rate2,				// スタイルレート２
		Style_name3,				// スタイル名３
		Style_rate3,				// スタイルレート３
		Style_name4,				// スタイル名４
		Style_rate4,				// スタイルレート４

		Style_name5,				// スタイル名５
		Style_rate5,				// スタイルレート５
		Style_name6,				// スタイル名６
		Style_rate6,				// スタイルレート６

		Style_name7,				// スタイル名７
		Style_rate7,				// スタイルレート７

		Ranking,					// ランキングタイトル
		Ranking_rank				// ランキング順位
	}
		
	/// <summary>
	/// org_idx must be a valid index into orgList. Every call reads the current progress data
	/// again, so calling it a second time refreshes the panel after the data changes.
	/// </summary>
	public void SetData( int org_idx )
	{
		FP_ProgressData d = FP_ProgressData.GetCurrent();
		FP_OrgData org = d.orgList[org_idx];

		// This picks the row of FP_StringData's two-dimensional tables, so all the titles follow
		// the saved language.
		int language_idx = (int)SaveData.GetLanguage();

		bool is_player_org = false;
		if( org_idx == FP_CmnConst.PlayerOrgIdx ) is_player_org = true;

		if( _btn != null )
		{
			_btn.SetActive( org_idx == FP_CmnConst.PlayerOrgIdx );	// 今は見た目チェンジボタンしかないから
		}

		// The seven entries are read in the order of the Style_rate rows, from Strong through
		// Free, so ratio must hold at least seven values.
		int[] ratio = org.GetWrestlerStyleRatio();

		// The switch uses only the index, so labels are filled in array order.
		for( int i = 0; i < _text_list.Length; i++ )
		{
			switch( (eText)i )
			{
			case eText.OrgName:		// 団体名
				// This reads element 1 of org.name, so the array needs at least two entries.
				_text_list[ i ].text = org.name[ 1 ];
				break;
					
				case eText.Popular_title:	// 人気度タイトル
				_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 0 ];
				break;

			case eText.Popular_country1:	// 人気の国１
				// The four countries are fixed in the order USA, Japan, LatinAmerica, Europe, and
				// each pairs with popularity[0] to [3]. popularity must hold at least four values,
				// and its order must match this one.
				_text_list[ i ].text = FP_StringData.GetCountryString( FP_Country.USA );
				break;

			case eText.Popular_rank1:		// 人気ランク１
				// Get_Rank turns the raw popularity value into a rank, which is shown as text.
				_text_list[ i ].text = FP_ProgressData.Get_Rank( org.popularity[ 0 ] ).ToString();
				break;

			case eText.Popular_country2:	// 人気の国２
				_text_list[ i ].text = FP_StringData.GetCountryString( FP_Country.Japan );
				break;

			case eText.Popular_rank2:		// 人気ランク２
				_text_list[ i ].text = FP_ProgressData.Get_Rank( org.popularity[ 1 ] ).ToString();
				break;

			case eText.Popular_country3:	// 人気の国３
				_text_list[ i ].text = FP_StringData.GetCountryString( FP_Country.LatinAmerica );
				break;

			case eText.Popular_rank3:		// 人気ランク３
				_text_list[ i ].text = FP_ProgressData.Get_Rank( org.popularity[ 2 ] ).ToString();
				break;

			case eText.Popular_country4:	// 人気の国４
				_text_list[ i ].text = FP_StringData.GetCountryString( FP_Country.Europe );
				break;

			case eText.Popular_rank4:		// 人気ランク４
				_text_list[ i ].text = FP_ProgressData.Get_Rank( org.popularity[ 3 ] ).ToString();
				break;

			case eText.Detail:	// 団体の詳細情報
				_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 1 ];
				break;

					case eText.Wrestler_title:	// レスラー数タイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 2 ];
					break;
					
					case eText.Wrestler_num:	// レスラー数
						// For the player organization the row shows two numbers, such as "12 /
						// 20": the count from GetWrestlerNum and the figure from
						// GetEnableOrgWrestlerNum. Other organizations show only the first count.
						if( is_player_org == true )
						{
                // 不参加可能レスラー数も表示
                _text_list[i].text = org.GetWrestlerNum() + " / " + FP_FacilityData.GetEnableOrgWrestlerNum(FP_CmnConst.PlayerOrgIdx);
						}
						else
						{
							_text_list[ i ].text = org.GetWrestlerNum().ToString();
						}
						break;

					case eText.Country_title:	// 日本タイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 3 ];
					break;
					
					case eText.Country:	// 日本
						_text_list[ i ].text = FP_StringData.GetCountryString( org.country );
						break;

					case eText.Mp_title:	// マネータイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 4 ];
					break;
					
					case eText.Mp:	// マネー
						_text_list[ i ].text = FP_StringData.GetMoneyString( org.mp, true );
						break;

					case eText.Belt_title:	// ベルトタイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 5 ];
					break;
					
					// This counts the belts in d.org_belt that have at least one champion
					// belonging to org_idx. A belt counts once however many champions match. For
					// example, three belts with matching counts 2, 0 and 1 show "2".
					case eText.Belt_num:	// ベルト数
					{
							int num = 0;
							foreach( FP_BeltData belt in d.org_belt )
							{
								if( belt.GetChampionNum_BelongingSpecifiedPromoter( org_idx ) > 0 )
								{
									num ++;
								}
							}
							_text_list[ i ].text = num.ToString();
							break;
					}

					case eText.Relation_title:	// 他団体との関係値
						_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 6 ];
						break;

					case eText.Relation:	// 他団体との関係値(評価を入れる)
					// The player organization shows "---" because no relation to itself is looked
					// up. Every other organization shows its friendship text toward the player.
					string text = "---";
					if( org_idx != FP_CmnConst.PlayerOrgIdx )
					{
						text = Get_FriendshipText( org_idx, language_idx );
					}
					_text_list[i].text = text;
					break;

				case eText.Style_title:	// 団体の試合スタイルタイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 7 ];
					break;

				case eText.Style:	// 団体の試合スタイル
					// org.style is cast to int and used as the column in FP_Style.
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)org.style ];
					break;

				case eText.StyleRate:	// スタイルレート表示タイトル
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 8 ];
					break;

				case eText.Style_name1:	// スタイル名１
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Strong ];
					break;

				// Each Style_rate row shows the ratio entry with the same index plus "%". It is
				// yellow when it is the organization's own style and white otherwise. Both colors
				// are set because a reused label keeps its last color. For example, ratio[0] = 40
				// with style Strong shows a yellow "40%".
				case eText.Style_rate1:	// スタイルレート１
					_text_list[ i ].text = ratio[ 0 ] + "%";
						if( org.style == FP_MatchStyle.Strong )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
					break;

				case eText.Style_name2:	// スタイル名２
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.KingsRoad ];
					break;

				case eText.Style_rate2:	// スタイルレート２
					_text_list[ i ].text = ratio[ 1 ] + "%";
						if( org.style == FP_MatchStyle.KingsRoad )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

				case eText.Style_name3:	// スタイル名３
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Showman ];
					break;

				case eText.Style_rate3:	// スタイルレート３
					_text_list[ i ].text = ratio[ 2 ] + "%";
						if( org.style == FP_MatchStyle.Showman )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

				case eText.Style_name4:	// スタイル名４
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Stoic ];
					break;

				case eText.Style_rate4:	// スタイルレート４
					_text_list[ i ].text = ratio[ 3 ] + "%";
						if( org.style == FP_MatchStyle.Stoic )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

				case eText.Style_name5:	// スタイル名５
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Lucha ];
					break;

				case eText.Style_rate5:	// スタイルレート５
					_text_list[ i ].text = ratio[ 4 ] + "%";
						if( org.style == FP_MatchStyle.Lucha )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

				case eText.Style_name6:	// スタイル名６
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Hardcore ];
					break;

				case eText.Style_rate6:	// スタイルレート６
					_text_list[ i ].text = ratio[ 5 ] + "%";
						if( org.style == FP_MatchStyle.Hardcore )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

				case eText.Style_name7:	// スタイル名７
					_text_list[ i ].text = FP_StringData.FP_Style[ language_idx, (int)FP_MatchStyle.Free ];
					break;

				case eText.Style_rate7:	// スタイルレート７
					_text_list[ i ].text = ratio[ 6 ] + "%";
						if( org.style == FP_MatchStyle.Free )
						{
							_text_list[ i ].color = Color.yellow;
						}
						else
						{
							_text_list[ i ].color = Color.white;
						}
						break;

					case eText.Ranking:	// ランキング
					_text_list[ i ].text = FP_StringData.OrgInfo_Param[ language_idx, 9 ];
						break;
					
					case eText.Ranking_rank:
					// During year 1 the row shows "---". From year 2 on it takes lastRanking[0]
					// modulo 1000, keeping only the last three digits, so 1003 becomes 3 before it
					// is formatted.
					string rank = "---";
					if( d.date.year > 1 )
					{
						int ranking = d.orgList[org_idx].lastRanking[0];
						ranking %= 1000;
						rank = FP_StringData.GetRankingString( ranking );
					}
					_text_list[ i ].text = rank;
					break;


			default:
				break;
			}
		}
	}

	/// <summary>
	/// Looks up the friendship rank from the player organization toward org_id. The enum value is
	/// the column in OrgSelect_Friendship, and the language is the row.
	/// </summary>
	private string Get_FriendshipText( int org_id, int language )
	{
		FP_ProgressData d = FP_ProgressData.GetCurrent();
		FP_FriendshipRank v = d.GetOrgFriendshipRank( FP_CmnConst.PlayerOrgIdx, org_id );
		int id = (int)v;
		return FP_StringData.OrgSelect_Friendship[ language, id ];
	}

	public bool IsHitBtn()
	{
		bool ret = false;
		// The object under the pointer, as reported by Menu_MouseInput, is compared with the
		// created button.
		if( Menu_MouseInput.GetHiTObject() == _btn )
		{
			ret = true;
		}
		return ret;
	}

	/// <summary>
	/// Needs _btn to carry a UISprite. A value outside the three cases leaves the sprite unchanged.
	/// </summary>
	public void SetBtnState( eBtnState state )
	{
		UISprite sprite = _btn.GetComponent<UISprite>();
		switch( state )
		{
			case eBtnState.off:
				sprite.spriteName = "dialog_button_01";
				break;
			
			case eBtnState.on:
				sprite.spriteName = "dialog_button_02";
				break;
			
			case eBtnState.confirm:
				sprite.spriteName = "dialog_button_04";
				break;

		}
	}

	void Awake()
	{
		// Passing false keeps the prefab's local transform, so the button sits relative to
		// _btn_parent.
		_btn = Instantiate( _btn_prefab, _btn_parent, false );
		UISprite sprite = _btn.GetComponent<UISprite>();
		// The sprite is at depth 14 and the caption at 15, so the caption is drawn above the
		// button.
		sprite.depth = 14;
		sprite.width = 214;
		sprite.height = 38;
		// The caption is taken from the button's first child, so the prefab must keep its UILabel
		// there.
		UILabel label = _btn.gameObject.transform.GetChild( 0 ).gameObject.GetComponent<UILabel>();
		label.text = FP_StringData.OrgInfo_ChangeStyle[ (int)SaveData.GetLanguage() ];
		label.depth = 15;
		Ngui_Lib.AddBoxCollider( _btn);

	}
}
