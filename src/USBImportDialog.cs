/*
 * A progress dialog whose gauge and percentage ease toward the latest target passed to SetGauge.
 */
using UnityEngine;
using UnityEngine.UI;

public class USBImportDialog : MonoBehaviour
{
	private void Awake()
	{
		this.m_Text = base.transform.Find("Text").GetComponent<Text>();
		this.m_Text.text = string.Empty;
		this.m_TextRate = base.transform.Find("Rate").GetComponent<Text>();
		this.m_ObjectGauge = base.transform.Find("Gauge").gameObject;
		this.m_ObjectGauge.transform.localScale = new Vector3(0f, 1f, 1f);
		this.m_CurrentRate = 0f;
		this.m_TargetRate = 0f;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Overshoot snaps to the target and stops the step. The percentage is rewritten every frame
	/// and truncated, so 0.456 shows "45%".
	/// </summary>
	private void Update()
	{
		this.m_CurrentRate += this.m_AddRate;
		if (this.m_TargetRate < this.m_CurrentRate)
		{
			this.m_CurrentRate = this.m_TargetRate;
			this.m_AddRate = 0f;
		}
		this.m_ObjectGauge.transform.localScale = new Vector3(this.m_CurrentRate, 1f, 1f);
		this.SetTextRate(this.m_CurrentRate * 100f);
	}

	public void SetText(string Text)
	{
		this.m_Text.text = Text;
	}

	public void SetTextRate(float Rate)
	{
		this.m_TextRate.text = string.Format("{0}%", (int)Rate);
	}

	/// <summary>
	/// Clamps to 0..1 and ignores any value not above the current target, so the gauge never moves
	/// back. Each frame adds a tenth of the remaining gap: from 0.2 to 0.7 that is 0.05 per frame.
	/// </summary>
	public void SetGauge(float Scale)
	{
		if (Scale < 0f)
		{
			Scale = 0f;
		}
		if (1f < Scale)
		{
			Scale = 1f;
		}
		if (Scale <= this.m_TargetRate)
		{
			return;
		}
		this.m_TargetRate = Scale;
		this.m_AddRate = (this.m_TargetRate - this.m_CurrentRate) / 10f;
	}

	private Text m_Text;

	private Text m_TextRate;

	private GameObject m_ObjectGauge;

	private float m_CurrentRate;

	private float m_TargetRate;

	private float m_AddRate;
}
