/*
 * Fills a broadcast contract panel from the current progress data. SetViewIndex picks which
 * registered broadcast to show. UpdateView then looks up its broadcast record and discard record
 * and writes caption/value pairs into the labels in eText order, using language-indexed string
 * tables. ChangeColor retints a separate set of widgets while keeping their alpha.
 */
using UnityEngine;

public class FPM_Broadcast_boad : MonoBehaviour 
{
	/// <summary>
	/// Labels are matched to eText by position, so the inspector order must follow the enum;
	/// entries past price match no case and are left untouched.
	/// </summary>
	[SerializeField]
	UILabel[]					_text_list;

	[SerializeField]
	UIWidget[]					_color_tabel;

	enum eText
	{
		area_text = 0,
		area,
		term_text,
		term,
		period_text,
		period,
		price_text,
		price,

		num,
	}

	/// <summary>
	/// Index into regist_broadcast of the current progress data; set it before calling UpdateView.
	/// </summary>
	int _view_idx						= 0;
						


	void Start () {
	
	}
	
	void Update () {
	
	}

	public void SetViewIndex( int idx)
	{
		_view_idx = idx;
	}

	public void UpdateView()
	{
		int lang = (int)SaveData.inst.optionSettings.language;

		FP_ProgressData cur_data = FP_ProgressData.GetCurrent();
		FP_RegistBroadcast reg_bro = cur_data.regist_broadcast[_view_idx];

		FP_BroadcastData bro_data = FP_BroadcastDataTable.GetBroadcastData( reg_bro.BroadcastID );
		// If the broadcast ID has no table entry, no label is changed.
		if( bro_data != null)
		{
			FP_BroadcastDiscardData disc_data = FP_BroadcastDiscardDataTable.GetBroadcastDiscardData( bro_data.DiscardID);

			for( int i = 0; i < _text_list.Length; i++)
			{
				switch( (eText)i)
				{
				case eText.area_text:
					_text_list[i].text = FP_StringData.Broadcast_Area [lang];
					break;
				case eText.area:
					_text_list[i].text = FP_StringData.Broadcast_Area_Name [lang, (int)bro_data.Area];
					break;
				case eText.term_text:
					_text_list[i].text = FP_StringData.Contract_Term [lang];
					break;
				case eText.term:
					_text_list[i].text = GetContractText (disc_data);
					break;
				case eText.period_text:
					_text_list[i].text = FP_StringData.Broadcast_Periode [lang];
					break;
				case eText.period:
					{
						// Splits a month count into years and months, e.g. 27 gives year 2 and
						// month 3; zero parts are omitted, so 0 months leaves the label empty.
						int year = reg_bro.Contract_Month / 12;
						int month = reg_bro.Contract_Month - (year * 12);

						_text_list[i].text = string.Empty;
						if (year > 0) {
							_text_list [i].text += FP_StringData.GetString_YearNum (year);
						}
						if (month > 0) {
							_text_list [i].text += FP_StringData.GetString_MonthNum (month);
						}
					}
					break;
				case eText.price_text:
					_text_list[i].text = FP_StringData.Broadcast_Price [lang];
					break;
				case eText.price:
					_text_list[i].text = FP_StringData.GetMoneyString (bro_data.PriceMonth, true);
					break;

				}
			}
		}
	}

	// 特記事項
	string GetContractText( FP_BroadcastDiscardData discard)
	{
		string ret = string.Empty;
		int lang = (int)SaveData.inst.optionSettings.language;

		// A missing discard record yields an empty string.
		if(discard != null)
		{
			ret = FP_StringData.Broadcast_ContractText [lang, (int)discard.Type];

			switch( discard.Type)
			{
			case FP_BroadcastDiscardData.eType.non:
			case FP_BroadcastDiscardData.eType.show:
				// そのまま
				break;
			case FP_BroadcastDiscardData.eType.dismissal:
			case FP_BroadcastDiscardData.eType.attendance:
			case FP_BroadcastDiscardData.eType.satisfaction:
				// These types replace the ① placeholder in the template text with the record's
				// Value.
				ret = ret.Replace ("①", discard.Value.ToString ());
				break;
			}
		}
		return ret;
	}


	public void ChangeColor( Color col)
	{
		if(_color_tabel != null)
		{
			for( int i = 0; i < _color_tabel.Length; i++)
			{
				// Each widget keeps its own alpha; only the RGB values come from col.
				col.a = _color_tabel [i].color.a;
				_color_tabel[i].color = col;
			}
		}
	}
}
