/*
 * Shows the player's match records in two panels: one single value each for CPU and human play,
 * and one with win, lose and draw counts for CPU and human play. Awake registers the instance as a
 * static singleton, caches the eight value Text fields, fills every caption from
 * Menu_Online_TextResources and then zeroes all values. Other code updates the numbers through the
 * public setters, which clamp each value and write it as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Online_MatchRecord : MonoBehaviour
{
	public enum CemRecord
	{
		Win, Lose, Draw
	}

	/// <summary>
	/// Set in Awake. If more than one instance wakes, the last one replaces the earlier ones, and
	/// it stays null until some Awake has run.
	/// </summary>
	private static Menu_Online_MatchRecord m_Inst;
	private Text m_ProCPU;
	private Text m_ProHuman;
	private Text m_CemCPUWin;
	private Text m_CemCPULose;
	private Text m_CemCPUDraw;
	private Text m_CemHumanWin;
	private Text m_CemHumanLose;
	private Text m_CemHumanDraw;

	public static Menu_Online_MatchRecord GetInstance
	{
		get
		{
			return m_Inst;
		}
	}

	void Awake()
	{
		m_Inst = this;
		// Each path must exist under this object. Find returns null for a missing child, and the
		// GetComponent call on that null then throws, which stops Awake before the remaining
		// fields and captions are set.
		m_ProCPU = transform.Find("Prowres/Logic/Param").GetComponent<Text>();
		m_ProHuman = transform.Find("Prowres/Manual/Param").GetComponent<Text>();
		m_CemCPUWin = transform.Find("Cement/Logic/Win").GetComponent<Text>();
		m_CemCPULose = transform.Find("Cement/Logic/Lose").GetComponent<Text>();
		m_CemCPUDraw = transform.Find("Cement/Logic/Draw").GetComponent<Text>();
		m_CemHumanWin = transform.Find("Cement/Manual/Win").GetComponent<Text>();
		m_CemHumanLose = transform.Find("Cement/Manual/Lose").GetComponent<Text>();
		m_CemHumanDraw = transform.Find("Cement/Manual/Draw").GetComponent<Text>();
		
        // Captions are set once here from the text resources; only the value fields are kept for
        // later updates.
        var temp = transform.Find("Prowres/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Record_Pro);
        temp = transform.Find("Prowres/Logic/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_CPU);
        temp = transform.Find("Prowres/Logic/Text").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_MaxRecord);
        temp = transform.Find("Prowres/Manual/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Human);
        temp = transform.Find("Prowres/Manual/Text").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_MaxRecord);

        temp = transform.Find("Cement/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Record_Cem);
        temp = transform.Find("Cement/Logic/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_CPU);
        temp = transform.Find("Cement/Logic/unit1").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Win);
        temp = transform.Find("Cement/Logic/unit2").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Lose);
        temp = transform.Find("Cement/Logic/unit3").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Draw);
        temp = transform.Find("Cement/Manual/Label").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Human);
        temp = transform.Find("Cement/Manual/unit1").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Win);
        temp = transform.Find("Cement/Manual/unit2").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Lose);
        temp = transform.Find("Cement/Manual/unit3").GetComponent<Text>();
        temp.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Match_Draw);
       
        // Must run after the fields above are cached, since the init methods write straight into
        // them. Both single values and all six cement counts start at 0.
        InitProWresRecord();
		InitCementRecord();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	void InitProWresRecord()
	{
		SetProWresRecordCPU(0);
		SetProWresRecordHuman(0);
	}
	public void SetProWresRecordCPU(int record)
	{
		// Values above 100 display as 100, so 150 shows "100". Negative values are not clamped and
		// show with a minus sign.
		if(record > 100)
			record = 100;
		m_ProCPU.text = record.ToString();
	}
	public void SetProWresRecordHuman(int record)
	{
		if (record > 100)
			record = 100;
		m_ProHuman.text = record.ToString();
	}


	void InitCementRecord()
	{
		SetCementRecordCPUWin(0);
		SetCementRecordCPULose(0);
		SetCementRecordCPUDraw(0);
		SetCementRecordHumanWin(0);
		SetCementRecordHumanLose(0);
		SetCementRecordHumanDraw(0);
	}

	/// <summary>
	/// Sets all three CPU counts in one call through the per-field setters, so each count is
	/// clamped on its own.
	/// </summary>
	public void SetCementRecordCPU(int win, int lose, int draw)
	{
		SetCementRecordCPUWin(win);
		SetCementRecordCPULose(lose);
		SetCementRecordCPUDraw(draw);
	}
	public void SetCementRecordHuman(int win, int lose, int draw)
	{
		SetCementRecordHumanWin(win);
		SetCementRecordHumanLose(lose);
		SetCementRecordHumanDraw(draw);
	}

	void SetCementRecordCPUWin(int record)
	{
		// Caps the display at six digits, so 1234567 shows "999999". All six cement setters use
		// the same cap.
		if (record > 999999)
			record = 999999;
		m_CemCPUWin.text = record.ToString();
	}
	void SetCementRecordCPULose(int record)
	{
		if (record > 999999)
			record = 999999;
		m_CemCPULose.text = record.ToString();
	}
	void SetCementRecordCPUDraw(int record)
	{
		if (record > 999999)
			record = 999999;
		m_CemCPUDraw.text = record.ToString();
	}
	void SetCementRecordHumanWin(int record)
	{
		if (record > 999999)
			record = 999999;
		m_CemHumanWin.text = record.ToString();
	}
	void SetCementRecordHumanLose(int record)
	{
		if (record > 999999)
			record = 999999;
		m_CemHumanLose.text = record.ToString();
	}
	void SetCementRecordHumanDraw(int record)
	{
		if (record > 999999)
			record = 999999;
		m_CemHumanDraw.text = record.ToString();
	}

	/// <summary>
	/// Hides or shows the whole record panel, children included.
	/// </summary>
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
