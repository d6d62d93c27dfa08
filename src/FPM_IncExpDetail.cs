/*
 * Builds and fills a list of money breakdown rows under a title sprite. InitSetDetailNum must run
 * first: it clones the template title and value labels once per row, steps each clone down by
 * cFontSize, and hides the templates. SetDetailInfo then writes one row's text, and
 * GetDetailHeight derives the block height from the row count. Awake picks the currency mark and
 * an "_e" sprite suffix from the saved language, and SetDetailType appends that suffix to the
 * title sprite name.
 */
using UnityEngine;

public class FPM_IncExpDetail : MonoBehaviour
{

	public enum eDetailType
	{
		performanceInc,
		goods, //グッズ収入
		sponsor,  //スポンサー収入
		broadcast, //放送収入
		fanClub,  //ファンクラブ収入
		other_inc,  //その他収入
		entertainment,
		organization,
		other,

		num
	};
    const int cFontSize = 24;
    [SerializeField] private UISprite _titleTex = null;
    [SerializeField] private UILabel _titleText = null;
	[SerializeField] private UILabel _valueText = null;
    /// <summary>
    /// The number of rows created; SetDetailInfo silently ignores any index outside 0 to _detailNum
    /// - 1.
    /// </summary>
    private int _detailNum = 0;
    private UILabel[] _titleArray = null;
    private UILabel[] _valueArray = null;
	private string _moneyMark = null;
	private string _english = null;

	//=============================================
	/// <summary>
	/// 内訳表示オブジェクトを生成して並べていく
	/// </summary>
	/// <param name="num">収入内訳の数</param>
	//=============================================
	public void InitSetDetailNum(int num)
	{
		_detailNum = num;
		_titleArray = new UILabel[num];
		_valueArray = new UILabel[num];
		for (int n = 0; n < num; n++)
		{
			_titleArray[n] = GameObject.Instantiate(_titleText.gameObject, _titleText.transform.parent, false).GetComponent<UILabel>();
			// Both clones go under the title template's parent, so titles and values share one
			// coordinate space.
			_valueArray[n] = GameObject.Instantiate(_valueText.gameObject, _titleText.transform.parent, false).GetComponent<UILabel>();
			Vector3 pos = _titleArray[n].gameObject.transform.localPosition;
			// Row n is offset n times 24 below its template, so row 3 sits 72 lower.
			pos.y -= n * cFontSize;
			_titleArray[n].gameObject.transform.localPosition = pos;
			pos = _valueArray[n].gameObject.transform.localPosition;
			pos.y -= n * cFontSize;
			_valueArray[n].gameObject.transform.localPosition = pos;
		}
		// The templates are hidden after cloning so that only the row copies show.
		_titleText.gameObject.SetActive(false);
		_valueText.gameObject.SetActive(false);
	}

	//=============================================
	/// <summary>
	/// 表示タイプの変更
	/// </summary>
	/// <param name="type">表示させる内訳の種類</param>
	//=============================================
	public void SetDetailType(eDetailType type)
	{
		string name = null;
		switch(type)
		{
		case eDetailType.performanceInc:
			name = "FPM_re_SS_title_s_01";
			break;
		case eDetailType.goods:
			name = "FPM_re_SS_title_s_02";
			break;
		case eDetailType.sponsor:
			name = "FPM_re_SS_title_s_03";
			break;
		case eDetailType.broadcast:
			name = "FPM_re_SS_title_s_04";
			break;
		case eDetailType.fanClub:
			name = "FPM_re_SS_title_s_05";
			break;
		case eDetailType.entertainment:
			name = "FPM_re_SS_title_s_06";
			break;
		case eDetailType.organization:
			name = "FPM_re_SS_title_s_07";
			break;
		case eDetailType.other_inc:
		// other_inc and other share sprite 08. For num no case matches, so the name is null and
		// only the suffix is left.
		case eDetailType.other:
			name = "FPM_re_SS_title_s_08";
			break;
		}
		// In Japanese _english is null, which concatenates as nothing and leaves the base sprite
		// name unchanged.
		_titleTex.spriteName = name + _english;
	}

	//=============================================
	/// <summary>
	/// 表示する内容を設定
	/// </summary>
	/// <param name="index">表示させる内訳番号</param>
	/// <param name="dispType">値の表示形式</param>
	//=============================================
	public void SetDetailInfo(int index, string title, long value, bool man, int dispType)
	{
		if (index < 0 || index >= _detailNum)
			return;
		// The colour is reset on every call so that red from an earlier dispType 2 does not carry
		// over to this row.
		_valueArray[index].color = Color.white;
		_titleArray[index].text = title;
		//同時人数を表示させる場合は金額ではなく○から数字を表示させる
		if(man)
		{
			// man overrides dispType; 12345 shows as ○12,345.
			_valueArray[index].text =  "○"+value.ToString("#,0");
		}else if(dispType == 1){
			// Percent values show the raw number without digit grouping.
			_valueArray[index].text = value.ToString() + "％";
		}else if(dispType == 2){
			_valueArray[index].color = Color.red;
			// The yen sign and full-width minus are literal here and are not taken from
			// _moneyMark.
			_valueArray[index].text = "￥－" + FP_StringData.GetMoneyString(value, false);
		}else{
			_valueArray[index].text = FP_StringData.GetMoneyString(value, true);
		}

	}

	//=============================================
	/// <summary>
	/// 内訳表示の縦長さを取得する
	/// </summary>
	/// <return>内訳表示の縦長さ</return>
	//=============================================
	public int GetDetailHeight()
	{
		int Height = 80;
		// 80 for the first row plus 24 for each further row: 4 rows give 152. A count of zero
		// gives 56.
		Height += (_detailNum - 1)  * cFontSize;
		return Height;
	}

	void Awake()
	{
		_moneyMark = "￥";
		_english = null;
		if(SaveData.GetLanguage() == Language.EN)
		{
			_moneyMark = "＄";
			_english = "_e";
		}
	}
}
