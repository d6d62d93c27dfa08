/*
 * Shows an income or expense total with a heading sprite, a currency mark and red text when
 * negative. Init, run through the AnimatorController base, picks the mark and an "_e" sprite
 * suffix from the saved language and names the open animation.
 */
using UnityEngine;

public class FPM_SumIncExp : AnimatorController
{
	[SerializeField] UILabel _valText = null;
	[SerializeField] UISprite _incExpTex = null;
	private string _moneyMark = null;
	private string _english = null;

	public void SetType(bool isIncome)
	{
		string name = "FPM_re_SS_title_m_02";
		if (isIncome)
		{
			name = "FPM_re_SS_title_m_01";
		}
		// A null _english leaves the Japanese sprite name unchanged.
		_incExpTex.spriteName = name + _english;
	}

	public void SetSumValue(long value)
	{
		Color col = Color.white;
		string negative = string.Empty;

		if(value < 0) 
		{
			negative = "－";
			col = Color.red;
		}

		// The format's negative section writes no minus, so a negative total shows one sign,
		// as in ￥－1,200.
		_valText.text = _moneyMark + negative + value.ToString("#,0;#,0");
		_valText.color = col;
	}
	protected override void Init()
	{
		base.Init();

		_moneyMark = "￥";
		_english = null;
		if(SaveData.GetLanguage() == Language.EN)
		{
			_moneyMark = "＄";
			_english = "_e";
		}

		InitSetOpenAnimStr("FPM_re_mon_goukei_sitaji");
	}

}
