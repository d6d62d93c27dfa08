/*
 * Draws a line graph of up to ten years for every non-bankrupt company in a list, one row per
 * company. Init maps list indices to row indices, works out the year span and creates one line
 * sprite and one point sprite per row and year. SetDispType fills _value with either ranks derived
 * from pointHistory or raw mp_history values, sets the scale bounds, then places and rotates the
 * sprites and writes the axis labels. SetCursorIdx highlights one row and shows its latest value.
 * Update cycles the six view types with the pad or the arrow buttons while input is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class FPM_rankGraph_matome : MonoBehaviour
{
	/// <summary>
	/// 表示タイプ
	/// </summary>
	public enum eDispType
	{
		rank,
		populer,
		wrestler,
		facility,
		mp,
		belt,

		num,
	}

	/// <summary>
	/// ラベル
	/// </summary>
	private enum eLabelIdx
	{
		firstYear,
		lastYear,
		minUnit,
		maxUnit,
		value,

		num
	}
	/// <summary>
	/// 表示年数
	/// </summary>
	private const int	cDispYearNum = 10;

	/// <summary>
	/// 初期位置X
	/// </summary>
	private const float	cInitX = -308f;

	/// <summary>
	/// 初期位置Y
	/// </summary>
	private const float	cInitY = -208f;

	/// <summary>
	/// 横幅
	/// </summary>
	private const float	cDispWidth = 617f;

	/// <summary>
	/// 縦幅
	/// </summary>
	private const float	cDispHeight = 381f;

	/// <summary>
	/// 表示座標
	/// </summary>
	[SerializeField] private UISprite	_pointPrefab;

	/// <summary>
	/// ラインプレハブ
	/// </summary>
	[SerializeField] private UISprite	_linePrefab;

	/// <summary>
	/// 項目タイトル
	/// </summary>
	[SerializeField] private UISprite	_titleSpr;

	/// <summary>
	/// ラベル
	/// </summary>
	[SerializeField] UILabel[]	_labelArray;

	/// <summary>
	/// ライン親
	/// </summary>
	[SerializeField] private Transform _lineParent;

	/// <summary>
	/// 左矢印
	/// </summary>
	[SerializeField] private GameObject _arrowLeftPrefab;
	/// <summary>
	/// Holds the first child of the instantiated prefab, which is the object that mouse hits are
	/// compared against in Update; _arrowRight works the same way.
	/// </summary>
	private GameObject _arrowLeft;

	/// <summary>
	/// 右矢印
	/// </summary>
	[SerializeField] private GameObject _arrowRightPrefab;
	private GameObject _arrowRight;

	/// <summary>
	/// 開始年
	/// </summary>
	private int	_startYear = 0;

	/// <summary>
	/// 会社数
	/// </summary>
	private int	_orgNum = 0;

	/// <summary>
	/// 表示ライン数
	/// </summary>
	private int	_dispLineNum = 0;

	/// <summary>
	/// ラインオブジェクト
	/// </summary>
	private UISprite[,]		_lineArray;

	/// <summary>
	/// 表示座標位置
	/// </summary>
	private UISprite[,]		_pointArray;

	/// <summary>
	/// 値
	/// </summary>
	private long[,]			_value;

	/// <summary>
	/// 一覧のインデックスからカーソルのインデックスを取得
	/// </summary>
	private int[]	_listToCur;

	/// <summary>
	/// カーソルのインデックスから一覧のインデックスを取得
	/// </summary>
	private int[]	_curToList;

	/// <summary>
	/// 最大値
	/// </summary>
	private long _maximum;

	/// <summary>
	/// 最小値
	/// </summary>
	private long _minimum;

	/// <summary>
	/// 表示タイプ
	/// </summary>
	private eDispType	_dispType;

	/// <summary>
	/// カーソル番号
	/// </summary>
	private int		_cursor = -1;

	/// <summary>
	/// The full company list, bankrupt entries included; array rows reach it only through
	/// _curToList.
	/// </summary>
	private List<FP_OrgData> _orgList = null;

	/// <summary>
	/// 入力を受け付けるか
	/// </summary>
	public bool		_inputEnable = true;

	// ここから下は確認用
	[SerializeField] long mamama;
	/// <summary>
	/// In Update, pressing A copies mamama and mimimi into _maximum and _minimum, then refreshes
	/// only the unit labels.
	/// </summary>
	[SerializeField] long mimimi;

	/// <summary>
	/// 初期処理
	/// </summary>
	public void Init( List<FP_OrgData> org_list , int nowYear )
	{
		// The first pass counts the surviving companies so the row-indexed arrays can be sized
		// exactly.
		int cnt = 0;
		_orgList = org_list;
		for( int i = 0; i < org_list.Count; ++i )
		{
			if( org_list[i].flg_bankruptcy ) { continue; }
			++cnt;
		}
		_orgNum = cnt;
		_listToCur = new int[org_list.Count];
		_curToList = new int[cnt];

		// Example: with flags [no, yes, no], _curToList becomes [0, 2] and _listToCur becomes [0,
		// -1, 1].
		cnt = 0;
		for( int i = 0; i < org_list.Count; ++i )
		{
			if( org_list[i].flg_bankruptcy )
			{
				_listToCur[i] = -1;
			}
			else
			{
				_curToList[cnt] = i;
				_listToCur[i] = cnt;
				++cnt;
			}
		}
		
		// 表示できる年数
		_dispLineNum = cDispYearNum;
		// Fewer years are shown early in the game. For example, nowYear 4 gives 4 columns covering
		// years 1 to 4.
		if( nowYear < cDispYearNum ) { _dispLineNum = nowYear; }

		// 開始年
		_startYear = nowYear - cDispYearNum;
		// When the span reaches back before year 1, the first-year label moves to the second
		// column's x position instead of the first column's.
		if( _startYear < 1 ) {
			_startYear = 1;
			float interval = cDispWidth / _dispLineNum;
			_labelArray[(int)eLabelIdx.firstYear].transform.localPosition = new Vector3( cInitX - 3f + 1f * interval , cInitY - 21f , 0f );
		}
		else
		{
			// Example: nowYear 15 gives 15 - 10 + 1 = 6, so the columns cover years 6 to 15.
			++_startYear;
		}
		
		int lang = (int)SaveData.GetLanguage();
		_labelArray[(int)eLabelIdx.firstYear].text = _startYear.ToString()  + FP_StringData.Years[lang];
		_labelArray[(int)eLabelIdx.lastYear].text  = nowYear.ToString()		+ FP_StringData.Years[lang];

		// Arrays are indexed [row, year column]. Column 0 is _startYear and the last column is the
		// current year.
		_lineArray = new UISprite[cnt,_dispLineNum];
		_pointArray = new UISprite[cnt,_dispLineNum];

		for( int i = 0; i < cnt; ++i ) {
			for( int j = 0; j < _dispLineNum; ++j ) {
				_lineArray[i,j] = Instantiate( _linePrefab , _lineParent , false );
				_pointArray[i,j] = Instantiate( _pointPrefab , _lineParent , false );
			}
		}
		_value = new long[cnt,_dispLineNum];
	}

	public void SetDispType( eDispType type )
	{
		_dispType = type;
		// The history arrays are read as 100-entry rings indexed by year mod 100. For example,
		// start year 95 plus column 7 gives 102, which wraps to index 2.
		int yearIdx = _startYear % 100;
		// -1 marks the bounds as not yet set, so the first value read sets both of them.
		_minimum = -1L;
		_maximum = -1L;

		string langChar = string.Empty;
		if( SaveData.GetLanguage() == Language.EN ) { langChar = "_e";}

		switch( type ) {
			case eDispType.rank:		// ランキング順位
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_01" + langChar;
				SetRankVal( Ranking.Total );
				break;
			case eDispType.wrestler:	// レスラー順位
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_04" + langChar;
				SetRankVal( Ranking.WRESTLER );
				break;
			case eDispType.populer:		// 人気順位
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_03" + langChar;
				SetRankVal( Ranking.POPULARITY );
				break;
			case eDispType.facility:	// 施設順位
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_05" + langChar;
				SetRankVal( Ranking.FACILITY );
				break;
			case eDispType.belt:		// ベルト順位
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_06" + langChar;
				SetRankVal( Ranking.BELT );
				break;
			case eDispType.mp:			// 動員
				_titleSpr.spriteName = "FPM_GRAPH_GRA_title_02" + langChar;
				for( int i = 0; i < _orgNum; ++i ) {
					for( int j = 0; j < _dispLineNum; ++j ) {
						int idx = yearIdx + j;
						if( idx >= 100 ) { idx -= 100; }
						_value[i,j] = _orgList[GetListIdxAtCursorIdx(i)].mp_history[idx];
						if( _minimum == -1 || _value[i,j] < _minimum ) { _minimum = _value[i,j]; }
						if( _maximum == -1 || _maximum < _value[i,j] ) { _maximum = _value[i,j]; }
					}
				}
				// The bounds are widened to two significant digits. For example, values 11,500 to
				// 12,345 give a scale of 11,000 to 13,000.
				_maximum = CeilSecondDigit( _maximum );
				_minimum = FloorSecondDigit( _minimum );
				// 最大値と最小値の単位が揃ってなかったら最小値を0にする
				if( !IsMinimumSameGrade( _maximum , _minimum ) ) { _minimum = 0; }
				break;
		}

		UpdateDisp( );
		UpdateLabelValue( _cursor );
	}

	/// <summary>
	/// 値からランキングを算出
	/// </summary>
	/// <param name="ranking"></param>
	void SetRankVal( Ranking ranking )
	{
		// Each year column is ranked on its own, so a company's rank can change from one column to
		// the next.
		int yearIdx = _startYear % 100;
		int[] val = new int[_orgNum];
		int[] idx = new int[_orgNum];
		for( int j = 0; j < _dispLineNum; ++j ) {
			int listIdx = yearIdx + j;
			if( listIdx >= 100 ) { listIdx -= 100; }
			for( int i = 0; i < _orgNum; ++i ) {
				val[i] = _orgList[GetListIdxAtCursorIdx(i)].pointHistory[(int)ranking , listIdx];
			}
			// SetRank sorts val in descending order in place, and idx records which row each
			// sorted value came from.
			SetRank( val , idx );
			// Ties share a rank and the next rank skips ahead. For example, sorted values 50, 30,
			// 30, 10 give ranks 1, 2, 2, 4.
			int rank = 1;
			for( int i = 0; i < _orgNum; ++i ) {
				if( i > 0 ) {
					for( int k = 1; k < _orgNum; ++k ) {
						if( val[k-1] != val[k] ) {
							rank = k+1;
						}
						if( k >= i ) { break; }
					}
				}
				_value[idx[i],j] = rank;
			}
		}
		// The rank scale always runs from 1 to the company count, whatever the data.
		_minimum = 1;
		_maximum = _orgNum;
	}

	/// <summary>
	/// カーソルのインデックスをセット
	/// </summary>
	/// <param name="idx"></param>
	public void SetCursorIdx( int idx )
	{
		// Repeating the same index does nothing, so calling this every frame only recolours the
		// graph when the cursor moves.
		if( _cursor != idx ) {
			int prevCursor = _cursor;
			_cursor = idx;
			ChangeCursorInfo( prevCursor , _cursor );
		}
	}

	/// <summary>
	/// 入力を有効にする
	/// </summary>
	/// <param name="enable"></param>
	public void SetEnableInput( bool enable )
	{
		_inputEnable = enable;
	}

	/// <summary>
	/// 表ランキング順にindex検索用配列を再作成
	/// 別にソートしてるわけではないので整合性の保証はしません
	/// </summary>
	void SetRank( int[] valArray , int[] idxArray )
	{
		// A bubble sort that moves larger values forward. It swaps only on strict less-than, so
		// tied rows keep their original row order. Both arrays are changed in place.
		for( int i = 0; i < valArray.Length; ++i ) { idxArray[i] = i; }
		for( int i = 0; i < valArray.Length-1; ++i ) {
			for( int j = valArray.Length-1; j > i; --j ) {
				if( valArray[j-1] < valArray[j] ) {
					int tmp = valArray[j-1];
					valArray[j-1] = valArray[j];
					valArray[j] = tmp;
					tmp = idxArray[j-1];
					idxArray[j-1] = idxArray[j];
					idxArray[j] = tmp;
				}
			}
		}
	}


	/// <summary>
	/// 位置とかを更新
	/// </summary>
	private void UpdateDisp()
	{
		// If the range is 0, val stays 1 and every point is drawn at the top edge.
		float val = 1f;
		float interval = cDispWidth / _dispLineNum;
		long range = _maximum - _minimum;
		switch( _dispType ) {
			case eDispType.rank:
			case eDispType.populer:
			case eDispType.wrestler:
			case eDispType.facility:
			case eDispType.belt:
				for( int i = 0; i < _orgNum; ++i ) {
					for( int j = 0; j < _dispLineNum; ++j ) {
						if( range != 0 ) {
							long diffVal = _value[i,j] - _minimum;
							if( diffVal == 0 ) {
								val = 0f;
							} else {
								val = (float)diffVal / (float)range;
							}
							// Rank 1 is drawn at the top. For example, with scale 1 to 5, rank 2
							// gives 0.25, which becomes 0.75, so y = -208 + 381 × 0.75 = 77.75.
							val = 1f - val;	// 順位は上に行く程低い
						}
						// The x step is 617 divided by the column count, so ten columns sit 61.7
						// apart starting at -308.
						_lineArray[i,j].transform.localPosition = new Vector3( cInitX + j * interval , cInitY + cDispHeight * val , 0f );
						_pointArray[i,j].transform.localPosition = new Vector3( cInitX + j * interval , cInitY + cDispHeight * val , 0f );
					}
				}
				break;
			case eDispType.mp:
				for( int i = 0; i < _orgNum; ++i ) {
					for( int j = 0; j < _dispLineNum; ++j ) {
						if( range != 0 ) {
							long diffVal = _value[i,j] - _minimum;
							if( diffVal == 0 ) {
								val = 0f;
							} else {
								val = (float)diffVal / (float)range;
							}
						}
						_lineArray[i,j].transform.localPosition = new Vector3( cInitX + j * interval , cInitY + cDispHeight * val , 0f );
						_pointArray[i,j].transform.localPosition = new Vector3( cInitX + j * interval , cInitY + cDispHeight * val , 0f );
					}
				}
				break;
		}
		
		for( int i = 0; i < _orgNum; ++i ) {
			for( int j = 0; j < _dispLineNum; ++j ) {
				// The first column's point is hidden, so only the segment leaving it marks that
				// year.
				if( j == 0 ) {
					_pointArray[i,j].gameObject.SetActive( false );
				}else{
					_pointArray[i,j].gameObject.SetActive( true );
				}
				// Segment j is stretched to the distance from point j to point j+1 and turned by
				// atan2 converted to degrees. The last segment has no next point and is hidden.
				if( j+1 < _dispLineNum ) {
					// 画像の回転
					Vector3 diffPos = _lineArray[i,j+1].transform.localPosition - _lineArray[i,j].transform.localPosition;
					float length = Mathf.Sqrt( diffPos.x * diffPos.x + diffPos.y * diffPos.y );
					float rad = Mathf.Atan2( diffPos.y , diffPos.x );
					rad = rad * 180f / 3.141592653f;	// 返ってくるのはラジアン
					_lineArray[i,j].width = (int)length;
					_lineArray[i,j].transform.localEulerAngles = new Vector3( 0f , 0f , rad );

					_lineArray[i,j].gameObject.SetActive( true );
				} else {
					_lineArray[i,j].gameObject.SetActive( false );
				}
			}
		}

		UpdateUnit();
	}

	/// <summary>
	/// 表示単位
	/// </summary>
	void UpdateUnit()
	{
		switch( _dispType ) {
			case eDispType.rank:
			case eDispType.populer:
			case eDispType.wrestler:
			case eDispType.facility:
			case eDispType.belt:
				// For ranks, the maxUnit label gets _minimum (rank 1) and the minUnit label gets
				// _maximum, which matches the inverted y axis.
				_labelArray[(int)eLabelIdx.maxUnit].text = _minimum.ToString();
				_labelArray[(int)eLabelIdx.minUnit].text = _maximum.ToString();
				break;
			case eDispType.mp:
				_labelArray[(int)eLabelIdx.maxUnit].text = GetMaximumShortTxt( _maximum );
				_labelArray[(int)eLabelIdx.minUnit].text = GetMinimumShortTxt( _maximum , _minimum );
				break;
		}
	}

	/// <summary>
	/// カーソル位置の表示を更新
	/// </summary>
	/// <param name="before"></param>
	/// <param name="now"></param>
	private void ChangeCursorInfo( int before , int now )
	{
		// The previous row returns to white at base depths. The new row turns red at higher depths
		// so it draws above the others.
		for( int j = 0; j < _dispLineNum; ++j ) {
			if( before >= 0 && before < _orgNum ) {
				_lineArray[before,j].depth = cDispYearNum;
				_lineArray[before,j].color = Color.white;
				_pointArray[before,j].depth = cDispYearNum+1;
				_pointArray[before,j].color = Color.white;
			}
			if( now >= 0 && now < _orgNum ) {
				_lineArray[now,j].depth = cDispYearNum+2;
				_lineArray[now,j].color = Color.red;
				// The last point of the highlighted row is not recoloured. It gets its own depth
				// and sprite below.
				if( j < _dispLineNum-1 ) {
					_pointArray[now,j].depth = cDispYearNum+3;
					_pointArray[now,j].color = Color.red;
				}
			}
		}
		if( before >= 0 && before < _orgNum ) {
			_pointArray[before,_dispLineNum-1].spriteName = "FPM_GRAPH_GRA_PT_b";
		}
		if( now >= 0 && now < _orgNum ) {
			_pointArray[now,_dispLineNum-1].depth = cDispYearNum+4;
			_pointArray[now,_dispLineNum-1].spriteName = "FPM_GRAPH_GRA_PT_a";
			switch( _dispType ) {
				case eDispType.rank:
				case eDispType.populer:
				case eDispType.wrestler:
				case eDispType.facility:
				case eDispType.belt:
					if( SaveData.GetLanguage() == Language.EN ) {
						_labelArray[(int)eLabelIdx.value].text  = "No." + _value[now,_dispLineNum-1].ToString();
					}
					else {
						_labelArray[(int)eLabelIdx.value].text = _value[now,_dispLineNum-1].ToString() + "位";
					}
					break;
				case eDispType.mp:
					_labelArray[(int)eLabelIdx.value].text = FP_StringData.GetMoneyString( _value[now,_dispLineNum-1] , true );
					break;
			}
		}
		// UpdateLabelValue clears and rewrites the value label, so the text set just above is
		// replaced by the same content.
		UpdateLabelValue( now );
	}

	void UpdateLabelValue( int nowCursor )
	{
		// The label always shows the value of the latest year column. An out-of-range cursor, such
		// as the initial -1, leaves it empty.
		_labelArray[(int)eLabelIdx.value].text = string.Empty;
		if( nowCursor >= 0 && nowCursor < _orgNum ) {
			_pointArray[nowCursor,_dispLineNum-1].depth = cDispYearNum+4;
			_pointArray[nowCursor,_dispLineNum-1].spriteName = "FPM_GRAPH_GRA_PT_a";
			switch( _dispType ) {
				case eDispType.rank:
				case eDispType.populer:
				case eDispType.wrestler:
				case eDispType.facility:
				case eDispType.belt:
					if( SaveData.GetLanguage() == Language.EN ) {
						_labelArray[(int)eLabelIdx.value].text  = "No." + _value[nowCursor,_dispLineNum-1].ToString();
					}
					else {
						_labelArray[(int)eLabelIdx.value].text = _value[nowCursor,_dispLineNum-1].ToString() + "位";
					}
					break;
				case eDispType.mp:
					_labelArray[(int)eLabelIdx.value].text = FP_StringData.GetMoneyString( _value[nowCursor,_dispLineNum-1] , true );
					break;
			}
		}
	}

	/// <summary>
	/// カーソルのインデックスから一覧のインデックスを取得
	/// </summary>
	/// <param name="cursorIdx"></param>
	/// <returns></returns>
	private int GetListIdxAtCursorIdx( int cursorIdx )
	{
		return _curToList[cursorIdx];
	}

	/// <summary>
	/// 一覧のインデックスからカーソルのインデックスを取得
	/// </summary>
	/// <param name="orgIdx"></param>
	/// <returns></returns>
	private int GetCurIdxAtListIdx( int orgIdx )
	{
		return _listToCur[orgIdx];
	}

	/// <summary>
	/// カーソルのインデックスから会社一覧のIDを取得
	/// </summary>
	/// <param name="cursorIdx"></param>
	/// <returns></returns>
	private int GetOrgListIdx( int cursorIdx )
	{
		// Finds the same index as _curToList by scanning the list, and returns 0 when cursorIdx
		// matches no surviving company.
		int orgID = 0;
		int curIdx = 0;
		for( int i = 0; i < _orgList.Count; ++i ) {
			if( _orgList[i].flg_bankruptcy ) { continue; }
			if( cursorIdx == curIdx ) { orgID = i; break; }
			++curIdx;
		}
		return orgID;
	}

	/// <summary>
	/// 会社一覧のIDからライン配列インデックスを取得
	/// </summary>
	/// <param name="orgID"></param>
	/// <returns></returns>
	private int GetLineArrayIdx( int orgID )
	{
		// Counts the surviving companies before orgID. If orgID is bankrupt or past the end, the
		// loop never breaks and the result is the total surviving count.
		int idx = 0;
		for( int i = 0; i < _orgList.Count; ++i ) {
			if( _orgList[i].flg_bankruptcy ) { continue; }
			if( i == orgID ) { break; }
			++idx;
		}
		return idx;
	}

	private int GetDigit( long val )
	{
		// Counts decimal digits by dividing by 10. Any value below 10, including 0 and negatives,
		// counts as one digit.
		int digit = 1;
		for( long div = val; div >= 10; div /= 10L ) {
			++digit;
		}
		return digit;
	}

	/// <summary>
	/// 第二桁切り上げ
	/// </summary>
	/// <param name="val"></param>
	/// <returns></returns>
	long CeilSecondDigit( long val )
	{
		// Keeps the top two digits, adds 1 and restores the magnitude. For example, 12,345 becomes
		// 12 + 1 = 13 and then 13,000. Exact values still go up, so 12,000 becomes 13,000, and 7
		// becomes 8.
		if( val == 0 ) { return 0; }
		long firstDigit = 0;
		long secondDigit = 0;

		long localValue = val;
		for( ; localValue >= 100L; localValue /= 10L ) {}

		firstDigit = localValue / 10L;
		secondDigit = localValue % 10L;
		localValue = firstDigit * 10L + secondDigit + 1;

		int digit = GetDigit( val );
		for( int i = 0; i < digit-2; ++i ) {
			localValue *= 10L;
		}
		val = localValue;
		return val;
	}

	/// <summary>
	/// 第二桁切り下げ
	/// </summary>
	/// <param name="val"></param>
	/// <returns></returns>
	long FloorSecondDigit( long val )
	{
		// Mirrors CeilSecondDigit but subtracts 1. For example, 12,345 and 12,000 both become
		// 11,000, 10 becomes 9, and 1 becomes 0.
		if( val == 0 ) { return 0; }
		long firstDigit = 0;
		long secondDigit = 0;

		long localValue = val;
		for( ; localValue >= 100L; localValue /= 10L ) {}

		firstDigit = localValue / 10L;
		secondDigit = localValue % 10L;
		localValue = firstDigit * 10L + secondDigit - 1;

		int digit = GetDigit( val );
		for( int i = 0; i < digit-2; ++i ) {
			localValue *= 10L;
		}
		val = localValue;
		return val;
	}

	/// <summary>
	/// 短縮単位の値にしてテキストを返す
	/// </summary>
	/// <param name="maximum"></param>
	/// <returns></returns>
	string GetMaximumShortTxt( long maximum )
	{
		// Each grade removes 4 digits in Japanese or 3 digits otherwise, up to grade 3. For
		// example, in English 1,300,000 has 7 digits, which goes to 4 (grade 1) and then 1, so the
		// label is 1300 followed by Unit[lang, 1]. A six-digit value stays at grade 0.
		long localValue = maximum;
		int digit = GetDigit( maximum );
		int grade = 0;

		int lang = (int)SaveData.GetLanguage();
		int limitDigit = lang == (int)Language.JP ? 1 : 3;
		int adjustDigit = lang == (int)Language.JP ? 4 : 3;
		int divValue = lang == (int)Language.JP ? 10000 : 1000;
		while( digit > limitDigit ) {
			digit -= adjustDigit;
			if( digit > limitDigit ) {
				++grade;
				if( grade >= 3 ) { break; }
			}
		}

		for( int i = 0; i < grade; ++i ) {
			localValue /= divValue;
		}
		string text = FP_StringData.GetMoneyString( localValue , false ) + GetShortUnit( grade );

		return text;
	}

	/// <summary>
	/// 短縮単位の値にしてテキストを返す。最大値に最小値を大きく引き離されている場合は0を返す
	/// </summary>
	/// <param name="maximum"></param>
	/// <returns></returns>
	string GetMinimumShortTxt( long maximum , long minimum )
	{
		// Runs the same digit loop on both bounds. lastMinimumGrade records the last grade at
		// which the minimum still had more than the digit limit.
		long localValue = minimum;
		int maximumDigit = GetDigit( maximum );
		int minimumDigit = GetDigit( minimum );
		int grade = 0;
		int lastMinimumGrade = 0;

		int lang = (int)SaveData.GetLanguage();
		int limitDigit = lang == (int)Language.JP ? 1 : 3;
		int adjustDigit = lang == (int)Language.JP ? 4 : 3;
		int divValue = lang == (int)Language.JP ? 10000 : 1000;
		while( maximumDigit > limitDigit ) {
			maximumDigit -= adjustDigit;
			minimumDigit -= adjustDigit;
			if( maximumDigit > limitDigit ) {
				++grade;
				if( minimumDigit > limitDigit ) {
					lastMinimumGrade = grade;
				}
				if( grade >= 3 ) { break; }
			}
		}

		string text = null;
		// The minimum is scaled only when it reaches the maximum's grade; otherwise the label
		// reads as zero. For example, in English a maximum of 1,300,000 (grade 1) with a minimum
		// of 11,000 (grade 0) gives the zero label.
		if( lastMinimumGrade == grade ) {
			for( int i = 0; i < grade; ++i ) {
				localValue /= divValue;
			}
			text = FP_StringData.GetMoneyString( localValue , false ) + GetShortUnit( grade );
		}
		else {
			text = FP_StringData.GetMoneyString( 0L , false );
		}

		return text;
	}

	/// <summary>
	/// 最大値と比較したときに最小値が同じ単位なら
	/// </summary>
	/// <param name="maximum"></param>
	/// <param name="minimum"></param>
	/// <returns></returns>
	bool IsMinimumSameGrade( long maximum , long minimum )
	{
		// Returns true when the minimum would be scaled to the same grade as the maximum in
		// GetMinimumShortTxt. SetDispType sets the minimum to 0 when this is false, so the lowest
		// line and its label agree.
		bool isSameGrade = false;
		long localValue = minimum;
		int maximumDigit = GetDigit( maximum );
		int minimumDigit = GetDigit( minimum );
		int grade = 0;
		int lastMinimumGrade = 0;

		int lang = (int)SaveData.GetLanguage();
		int limitDigit = lang == (int)Language.JP ? 1 : 3;
		int adjustDigit = lang == (int)Language.JP ? 4 : 3;
		int divValue = lang == (int)Language.JP ? 10000 : 1000;
		// Uses the same digit limit as the label functions: 1 in Japanese, 3 in
		// English.
		while( maximumDigit > limitDigit ) {
			maximumDigit -= adjustDigit;
			minimumDigit -= adjustDigit;
			if( maximumDigit > limitDigit ) {
				++grade;
				if( minimumDigit > limitDigit ) {
					lastMinimumGrade = grade;
				}
				if( grade >= 3 ) { break; }
			}
		}

		if( lastMinimumGrade == grade ) {
			isSameGrade = true;
		}

		return isSameGrade;
	}

	/// <summary>
	/// The grade selects the column of FP_StringData.Unit, and grade 0 uses whatever entry sits at
	/// index 0.
	/// </summary>
	private string GetShortUnit( int grade )
	{
		int lang = ( int )SaveData.GetLanguage();
		return FP_StringData.Unit[lang,grade];
	}

	void Awake()
	{
		// The arrows are parented to the line parent, and each gets a box collider so
		// Menu_MouseInput can hit its child.
		_arrowLeft  = Instantiate( _arrowLeftPrefab , _lineParent , false ).transform.GetChild(0).gameObject;
		_arrowRight = Instantiate( _arrowRightPrefab , _lineParent , false ).transform.GetChild(0).gameObject;

		Ngui_Lib.AddBoxCollider( _arrowLeft , -30f );
		Ngui_Lib.AddBoxCollider( _arrowRight , -30f );
	}

	void Update()
	{
		// 確認用
		if( Input.GetKeyDown( KeyCode.A ) ) {
			_maximum = mamama;
			_minimum = mimimi;
			UpdateUnit();
		}

		// Pad left and right take priority over a mouse click in the same frame. FPM_RankGraph
		// disables this input while its dialog is open.
		if( _inputEnable ) {
			if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) ) {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				_dispType = (eDispType)( (int)_dispType - 1 );
				// Cycling wraps within rank..belt, so the six view types loop and num is never
				// shown.
				if( (int)_dispType < 0 ) { _dispType = eDispType.belt; }
				SetDispType( _dispType );
			} else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight) ) {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
				_dispType = (eDispType)( (int)_dispType + 1 );
				if( (int)_dispType >= (int)eDispType.num ) { _dispType = eDispType.rank; }
				SetDispType( _dispType );
			}
			else if( Input.GetMouseButtonDown(0) && Menu_MouseInput.Check_HitObject() ) {
				GameObject obj = Menu_MouseInput.GetHiTObject();
				if( obj == _arrowLeft ) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
					_dispType = (eDispType)( (int)_dispType - 1 );
					if( (int)_dispType < 0 ) { _dispType = eDispType.belt; }
					SetDispType( _dispType );
				}
				else if( obj == _arrowRight ) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );
					_dispType = (eDispType)( (int)_dispType + 1 );
					if( (int)_dispType >= (int)eDispType.num ) { _dispType = eDispType.rank; }
					SetDispType( _dispType );
				}
			}
		}
	}
}
