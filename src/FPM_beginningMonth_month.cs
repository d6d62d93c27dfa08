/*
 * Shows the month number sprite on the start-of-month screen; Init picks Japanese or English
 * sprites and the matching open animation. SetMonth chooses the sprite and shifts the layout. In
 * English mode an anchor x is taken from a per-month table, which LateUpdate reapplies every
 * frame; in Japanese, a single-digit month moves the parent 22 units left. Start hides the object
 * until Open activates it.
 */
using UnityEngine;

public class FPM_beginningMonth_month : AnimatorController
{
	[SerializeField]
	private UISprite _monthSpr;
    [SerializeField]
    private UISprite _monthStr;
    [SerializeField]
    private Transform _nullP;

	private string _english;
    private bool _englishMode;
    private int _month;

    /// <summary>
    /// Indexed by month 1 to 12; index 0 is the value LateUpdate uses before any valid SetMonth
    /// call.
    /// </summary>
    static private readonly float[] table = {0f, -10f, -3f, 0f, -2f, -9f, 10f, -15f, 7f, 23f, -14f, 0f, -2f};

	public void SetMonth(int month)
	{
		// Months outside 1 to 12 are ignored, leaving the sprite and _month unchanged.
		if (month <= 0 || month > 12) return;
		this._monthSpr.spriteName = "fpm_gst_kaishi_num_" + month.ToString("00") + _english;

        if (_englishMode)
        {
            Vector3 p = _nullP.localPosition;
            // Adds the table offset here; LateUpdate then sets x to that table value outright.
            p.x += table[month];
            _nullP.localPosition = p;
        }
        else if (month < 10)
        {
            Vector3 p = transform.parent.localPosition;
            p.x -= 22f;
            transform.parent.localPosition = p;
        }

        _month = month;
	}

	public override void Open()
	{
		base.Open();
        gameObject.SetActive(true);
	}

	protected override void Init()
    {
        base.Init();

        _englishMode = SaveData.GetLanguage() == Language.EN;

        if(_englishMode){
			InitSetOpenAnimStr("fpm_gst_kaishi_e_in");
			_english = "_e";
		}else{
			InitSetOpenAnimStr("fpm_gst_kaishi_in");
			_english = null;
		}
	}

    private void Start()
    {
        gameObject.SetActive(false);

        // _english is null in Japanese mode, and null concatenates as nothing.
        this._monthStr.spriteName = "fpm_gst_kaishi" + _english;
    }

    private void LateUpdate()
    {
        if (_englishMode)
        {
            Vector3 p = _nullP.localPosition;
            p.x = table[_month];
            _nullP.localPosition = p;
        }
    }
}
