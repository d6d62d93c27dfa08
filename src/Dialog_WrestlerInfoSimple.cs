/*
 * Fills a compact wrestler card. Start writes the localized row titles, and SetDispWrestler fills
 * one wrestler's values from facility-adjusted parameters and progress data. The helpers turn raw
 * values into rank letters, condition text, style names and a slash-joined popularity list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_WrestlerInfoSimple : MonoBehaviour {
	[SerializeField]
	UILabel[] _labelArray;

	[SerializeField]
	UILabel[] _titleArray;

	/// <summary>
	/// Indexes shared by _labelArray and _titleArray; num counts the rows.
	/// </summary>
	enum eLabelIdx {
		name = 0,
		attack,
		defence,//defense
		state,
		style,
		popular,
		trust,
		salary,

		num
	}

	// Use this for initialization
	void Start () {
		int lang = (int)SaveData.GetLanguage();
		// Table columns do not follow the enum order, and the name row gets no title.
		_titleArray[ (int)eLabelIdx.attack ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 2];
		_titleArray[ (int)eLabelIdx.defence ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 3];
		_titleArray[ (int)eLabelIdx.state ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 4];
		_titleArray[ (int)eLabelIdx.style ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 6];
		_titleArray[ (int)eLabelIdx.popular ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 7];
		_titleArray[ (int)eLabelIdx.trust ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 9];
		_titleArray[ (int)eLabelIdx.salary ].text	= FP_StringData.BookMatch_WrestlerInfoItems[lang, 5];
	}
	
	public void SetDispWrestler( WrestlerID wid ) {
		var progress = FP_ProgressData.GetCurrent();

		//レスラーの情報取得
		WrestlerParam	param	= FacilityData.GetWrestlerParam_AppliedFacilityEffects( wid );
		FP_WrestlerData	wdata	= progress.GetFPWrestlerData( wid );
		int orgid = progress.GetWrestlerOrgID( wid );

		string str_nick		= param.nickName;								//ニックネーム
		string str_name		= progress.GetWrestlerName(wid);	//名前

		//表示テキスト取得
		_labelArray[ (int)eLabelIdx.name ].text		= str_name;
		_labelArray[ (int)eLabelIdx.attack ].text	= Get_ParamRank( param, false );	//攻撃ランク
		_labelArray[ (int)eLabelIdx.defence ].text	= Get_ParamRank( param, true );		//防御ランク
		_labelArray[ (int)eLabelIdx.state ].text	= Get_ConditionName( wdata );	//状態
		_labelArray[ (int)eLabelIdx.style ].text	= Get_StyleName( wdata );	//スタイル
		_labelArray[ (int)eLabelIdx.popular ].text	= Get_Popularity( wdata );		//人気

		//未所属なら「---」表示
		if( orgid < 0 ) {
			_labelArray[ (int)eLabelIdx.trust].text = "---";
		} else {
			_labelArray[ (int)eLabelIdx.trust].text = FP_ProgressData.Get_Rank(wdata.trust).ToString();	//信用度
		}

		var wage = wdata.Get_Saraly();
		var wage_str = FP_StringData.GetMoneyString( wage, true );

		_labelArray[ (int)eLabelIdx.salary ].text	= wage_str;	//給与
	}


	/**
	 * 攻撃・防御ランク文字列取得
	 */
	private string Get_ParamRank( WrestlerParam param, bool flg_select ) {
		//パラメータの合計値を確認
		var sum = 0;
		// Each of the ten values counts one more than stored, so ten zeros sum to 10. Example: ten
		// values of 3 sum to 40, which is below 41 and gives C.
		for (int l = 0; l < 10; l++) {
			if ( flg_select ) {
				sum += param.defParam[l] + 1;
			} else {
				sum += param.atkParam[l] + 1;
			}
		}
		//sum値　D20,D+30,C40,C+50,B60,B+70,A80,A+90,S
		if       ( sum < 20 ) {
			return "D";
		}
		else if  ( sum < 31 ) {
			return "D+";
		}
		else if  ( sum < 41 ) {
			return "C";
		}
		else if  ( sum < 51 ) {
			return "C+";
		}
		else if  ( sum < 61 ) {
			return "B";
		}
		else if  ( sum < 71 ) {
			return "B+";
		}
		else if  ( sum < 81 ) {
			return "A";
		}
		else if  ( sum < 91 ) {
			return "A+";
		}
		return "S";
	}

	//コンディション
	static string Get_ConditionName( FP_WrestlerData wd ) {
		
		var lang = (int)SaveData.GetLanguage();

		//怪我の場合
		if ( wd.state == FP_WrestlerState.InHospital ){
			var _str = new string[2]{
				"あと{0}ヶ月",
				"Out on doctor's orders for {0} month.",
			};
			return string.Format( _str[lang], wd.comebackCnt_Month );
		}

		// 調子
		var cond = wd.GetCondition();

		return FP_StringData.FP_WrestlerCondition[ lang, (int)cond ];
	}
	

	//試合スタイル
	string Get_StyleName( FP_WrestlerData wrestler ) {
		// The option language is used directly as the table row.
		var lang = SaveData.inst.optionSettings.language;
		var style = wrestler.GetStyleByRank();
		return FP_StringData.FP_Style[ (int)lang, (int)style ];
	}

	//人気
	string Get_Popularity( FP_WrestlerData wrestler ) {
		
		var str = string.Empty;

		// Ranks are joined with '/', then the last slash is removed, so B/C/ becomes B/C.
		foreach( var pop in wrestler.popularity ){
			str += ( FP_ProgressData.Get_Rank(pop) + "/" );
		}

		//"/"の部分を消却
		str = str.Remove( str.Length-1, 1 );

		return str;
	}


	/// <summary>
	/// States other than hospital and training give ---.
	/// </summary>
	string Get_StateName( FP_WrestlerState state ) {
		
		string str = "---";
		
		switch( state ) {
		case FP_WrestlerState.InHospital:
			str = (SaveData.inst.optionSettings.language==Language.EN) ? "Hospitalized" : "入院中";
			break;

		case FP_WrestlerState.Training:
			str = (SaveData.inst.optionSettings.language==Language.EN) ? "Training Expedition" : "武者修行中";
			break;
		}
		return str;
	}
}
