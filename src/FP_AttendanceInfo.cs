/*
 * Shows attendance against capacity plus a second figure on two labels, and flashes signed change
 * labels when setting values change. SetSettingAttendance writes the text and, unless init is
 * true, compares the new values with those kept from its previous call, sets a colored delta on
 * the matching effect label and starts its fade. Update then moves each effect label through fade
 * in, hold and fade out by setting its alpha from a timer. SetAttendance writes text only. Awake
 * must run first, since it finds the child labels and sizes the arrays.
 */
using UnityEngine;

public class FP_AttendanceInfo : MonoBehaviour {

	public static FP_AttendanceInfo inst;

	private int language;
	private UILabel label_Attendance;
	private UILabel label_AvgEvaluation;

	private const float cInTime = 0.15f;
	private const float cWaitTime = 1f;
	private const float cOutTime = 0.15f;

	private UILabel[] label_effect;
	private Color _colorRed = new Color32 (206, 6, 6, 255);
	private Color _colorBlue = new Color32 (21, 47, 219, 255);
	private int _settingCap;
	/// <summary>
	/// Baselines from the previous SetSettingAttendance call; both start at 0.
	/// </summary>
	private int _settingAte;
	private int _settingNeed;
	private float[] _timer;
	private eState[] _state;
	private enum eEffectLabel
	{
		att,
		avg,
		/// <summary>
		/// num is the count of effect labels and sizes the label, state and timer arrays.
		/// </summary>
		num,
	}
	private enum eState
	{
		/// <summary>
		/// end is the default value, so newly allocated states start idle.
		/// </summary>
		end, inn, wait, outt,
	}

	void Awake()
	{
		inst = this;

		language = (int)SaveData.GetLanguage ();
		GameObject obj = gameObject.transform.Find ("Attendance").gameObject;
		label_Attendance = obj.GetComponent<UILabel> ();

		obj = gameObject.transform.Find ("AvEvaluation").gameObject;
		label_AvgEvaluation = obj.GetComponent<UILabel> ();

		label_effect = new UILabel[(int)eEffectLabel.num];
		_state = new eState[(int)eEffectLabel.num];
		_timer = new float[(int)eEffectLabel.num];

		obj = gameObject.transform.Find ("AttEffect").gameObject;
		label_effect [(int)eEffectLabel.att] = obj.GetComponent<UILabel> ();

		obj = gameObject.transform.Find ("AvEffect").gameObject;
		label_effect [(int)eEffectLabel.avg] = obj.GetComponent<UILabel> ();
	}

	public void SetSettingAttendance(int attendance, int caps, int needMoney, bool init)
	{
		// An attendance above caps shows the AttendanceFull text in place of the number.
		if (attendance > caps)
		{
			label_Attendance.text = FP_StringData.SettingAttendance [language] + "/" + FP_StringData.Capacity [language] + " " + FP_StringData.AttendanceFull [language] + "/" + caps;
		}
		else
		{
			label_Attendance.text = FP_StringData.SettingAttendance [language] + "/" + FP_StringData.Capacity [language] + " " + attendance + "/" + caps;
		}

		label_AvgEvaluation.text = FP_StringData.SettingExpenses [language] + " " + FP_StringData.GetMoneyString (needMoney, true);

		// With init true, the text and baselines update without any effect.
		if(init == false)
		{
			string value = "+";
			Color text_color = _colorBlue;
			long effect = 0;

			if(_settingAte != attendance)
			{
				// Example: baseline 120 and new 100 give red "-20"; new 150 gives -30, negated to
				// blue "+30".
				effect = _settingAte - attendance;
				if(_settingAte > attendance)
				{
					text_color = _colorRed;
					value = "-";
				}
				else
				{
					text_color = _colorBlue;
					effect *= -1;
				}

				_state [(int)eEffectLabel.att] = eState.inn;
				label_effect [(int)eEffectLabel.att].text = value + effect.ToString ();

				// Zero alpha lets Update fade the label in from invisible.
				text_color.a = 0;
				label_effect [(int)eEffectLabel.att].color = text_color;
				_timer [(int)eEffectLabel.att] = 0;
			}

			if(_settingNeed != needMoney)
			{
				// Rising expenses show red "+": 500 to 800 gives -300, negated to "+300".
				effect = _settingNeed - needMoney;
				_state [(int)eEffectLabel.avg] = eState.inn;

				if(_settingNeed < needMoney)
				{
					text_color = _colorRed;
					value = "+";
					effect *= -1;
				}
				else
				{
					text_color = _colorBlue;
					value = "-";
				}
				label_effect [(int)eEffectLabel.avg].text = value + FP_StringData.GetMoneyString (effect, true);

				text_color.a = 0;
				label_effect [(int)eEffectLabel.avg].color = text_color;
				_timer [(int)eEffectLabel.avg] = 0;
			}
		}

		// Baselines are stored only after the comparison above.
		_settingAte = attendance;
		_settingCap = caps;
		_settingNeed = needMoney;
	}

	public void SetAttendance(int attendance, int caps, int evaluation)
	{
		if (attendance > caps)
		{
			label_Attendance.text = FP_StringData.Attendance [language] + "/" + FP_StringData.Capacity [language] + " " + FP_StringData.AttendanceFull [language] +"/" + caps;
		}
		else
		{
			label_Attendance.text = FP_StringData.Attendance [language] + "/" + FP_StringData.Capacity [language] + " " + attendance + "/" + caps;
		}
		label_AvgEvaluation.text = FP_StringData.AvgCardRating [language] + " " + evaluation + "%";	
	}

	void Update()
	{
		float delta = Time.deltaTime;
		for (int i = 0; i < (int)eEffectLabel.num; i++) {
			float value = 0;

			switch (_state [i]) {
			case eState.inn:
				value = _timer [i] / cInTime;
				// The timer resets on each transition, so every phase is timed from its own start.
				if (_timer [i] >= cInTime) {
					value = 1;
					_state [i] = eState.wait;
					_timer [i] = 0;
				}
				break;
			case eState.wait:
				value = 1;
				if (_timer [i] >= cWaitTime) {
					_state [i] = eState.outt;
					_timer [i] = 0;
				}
				break;
			case eState.outt:
				value = 1 - _timer [i] / cOutTime;
				if (_timer [i] >= cOutTime) {
					value = 0;
					_state [i] = eState.end;
					_timer [i] = 0;
				}
				break;
			}

			// In state end, value stays 0, so idle labels are kept transparent every frame.
			Color col = label_effect [i].color;
			col.a = value;
			label_effect [i].color = col;
			// The timer advances after use, so the first frame of a phase uses 0.
			_timer [i] += delta;
		}
	}
}
