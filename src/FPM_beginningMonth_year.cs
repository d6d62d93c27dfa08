/*
 * Shows the year as one, two or three digit sprites in a Japanese or English layout. SetYear,
 * called before Open, clamps the year to 999, splits it into digits, writes the matching sprites
 * and records the digit count. Open hides every layout group and reveals only the one for that
 * count and language. After opening, Update nudges the shown group 1 unit left on one frame and
 * back on the next. Start hides the object and sets the year label sprites.
 */
using UnityEngine;

public class FPM_beginningMonth_year : AnimatorController
{
	[SerializeField]
	private UISprite _year01;
	[SerializeField]
	private UISprite _year10;
	[SerializeField]
	private UISprite _year11;
	[SerializeField]
	private UISprite[] _yearStr;

	[SerializeField]
	private UISprite _year01_e;
	[SerializeField]
	private UISprite _year10_e;
	[SerializeField]
	private UISprite _year11_e;
	[SerializeField]
	private UISprite[] _year_3;
	[SerializeField]
	private UISprite[] _year_3_e;
    [SerializeField]
	private UISprite[] _yearStr_e;

	/// <summary>
	/// True in English mode; set in Init.
	/// </summary>
	private bool _english;

	/// <summary>
	/// 1, 2 or 3 from the last SetYear; while it is 0, Open shows no group.
	/// </summary>
	private int _digit;

    /// <summary>
    /// _shiftOnOpen requests a one-unit left shift; Update then sets _shiftBack so the following
    /// frame undoes it.
    /// </summary>
    private bool _shiftOnOpen;
    private bool _shiftBack;

	public void SetYear(int year)
	{
		// Zero and negative years leave the sprites and _digit unchanged.
		if (year <= 0) return;

        int rest = 0;

		// Years of 1000 and above are shown as 999.
		if (year >= 1000) year = 999;

        if (year >= 100)
        {
            // For example, 123 gives hundreds 1, rest 23, tens 2 and ones 3.
            int hundreds = year / 100;
            rest = year % 100;
            int tens = rest / 10;
            int ones = rest % 10;

			if(_english){
				_year_3_e[0].spriteName = "fpm_gst_nen_num_" + hundreds.ToString();
				_year_3_e[1].spriteName = "fpm_gst_nen_num_" + tens.ToString();
				_year_3_e[2].spriteName = "fpm_gst_nen_num_" + ones.ToString();
			}else{
            	_year_3[0].spriteName = "fpm_gst_nen_num_" + hundreds.ToString();
            	_year_3[1].spriteName = "fpm_gst_nen_num_" + tens.ToString();
            	_year_3[2].spriteName = "fpm_gst_nen_num_" + ones.ToString();
			}

			this._digit = 3;
        }
        else if (year >= 10)
        {
			this._digit = 2;

            // In the two-digit layout, _year11 holds the tens and _year10 the ones, e.g. 42 gives
            // 4 and 2.
            int tens = year / 10;
            int ones = year % 10;

			if(_english){
				_year11_e.spriteName = "fpm_gst_nen_num_" + tens.ToString();
				_year10_e.spriteName = "fpm_gst_nen_num_" + ones.ToString();
			}else{
            	_year11.spriteName = "fpm_gst_nen_num_" + tens.ToString();
            	_year10.spriteName = "fpm_gst_nen_num_" + ones.ToString();
			}

        }
        else
        {
			this._digit = 1;
			if(_english){
				_year01_e.spriteName = "fpm_gst_nen_num_" + year.ToString();
			}else{
            	_year01.spriteName = "fpm_gst_nen_num_" + year.ToString();
			}
        }
	}

    public override void Open()
    {
        base.Open();
        gameObject.SetActive(true);

		//外でスプライト名を書き換えるので、初期化する
		_year_3_e[0].transform.parent.gameObject.SetActive(false);
		_year_3[0].transform.parent.gameObject.SetActive(false);
		_year10.transform.parent.gameObject.SetActive(false);
		_year01.transform.parent.gameObject.SetActive(false);
		_year10_e.transform.parent.gameObject.SetActive(false);
		_year01_e.transform.parent.gameObject.SetActive(false);
		// Only the group for _digit and the current language is re-enabled.
		switch(_digit)
		{
		case 1:
			if(_english){
				_year01_e.transform.parent.gameObject.SetActive(true);
			}else{
				_year01.transform.parent.gameObject.SetActive(true);
			}
			break;		
		case 2:
			if(_english){
				_year10_e.transform.parent.gameObject.SetActive(true);
			}else{
				_year10.transform.parent.gameObject.SetActive(true);
			}
			break;		
		case 3:
			if(_english){
				_year_3_e[0].transform.parent.gameObject.SetActive(true);
			}else{
				_year_3[0].transform.parent.gameObject.SetActive(true);
			}
			break;		
		}

        _shiftOnOpen = true;
    }

    protected override void Init()
    {
        base.Init();
        InitSetOpenAnimStr("fpm_gst_open_in");
		_english = false;
		if(SaveData.GetLanguage () == Language.EN){
			_english = true;
		}
    }

    private void Start()
    {
        gameObject.SetActive(false);

        //yearだけ最初に入れて置く必要がある
		if(_english){
			// English mode fills a separate set of label sprites.
			for (int i = 0; i < _yearStr_e.Length; ++i)
			{
				_yearStr_e[i].spriteName = "fpm_gst_nen_e";
			}
		}else{
			for (int i = 0; i < _yearStr.Length; ++i)
			{
				_yearStr[i].spriteName = "fpm_gst_nen";
			}
		}
    }

    private void Update()
    {
        if (_shiftOnOpen || _shiftBack)
        {
            // or is -1 on the first frame after Open and +1 on the next, so the group ends at its
            // starting x.
            float or = 1f;
            _shiftBack = false;
            if (_shiftOnOpen)
            {
                or = -1f;
                _shiftBack = true;
            }
            _shiftOnOpen = false;

			switch(_digit)
			{
			case 1:
				if(_english){
        			Vector3 pos = _year01_e.transform.parent.localPosition;
        			pos.x += or;
        			_year01_e.transform.parent.localPosition = pos;
				}else{
        			Vector3 pos = _year01.transform.parent.localPosition;
        			pos.x += or;
        			_year01.transform.parent.localPosition = pos;
				}
				break;		
			case 2:
				if(_english){
        			Vector3 pos = _year10_e.transform.parent.localPosition;
        			pos.x += or;
        			_year10_e.transform.parent.localPosition = pos;
				}else{
        			Vector3 pos = _year10.transform.parent.localPosition;
        			pos.x += or;
        			_year10.transform.parent.localPosition = pos;
				}
				break;		
			case 3:
				if(_english){
        			Vector3 pos = _year_3_e[0].transform.parent.localPosition;
        			pos.x += or;
        			_year_3_e[0].transform.parent.localPosition = pos;
				}else{
        			Vector3 pos = _year_3[0].transform.parent.localPosition;
        			pos.x += or;
        			_year_3[0].transform.parent.localPosition = pos;
				}
				break;		
			}
        }
    }
}
