/*
 * Flashes the footer mark at random intervals. It stays invisible, then every 2 to 10 seconds it
 * jumps to full opacity and fades out while growing.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// メニュー下部Footerのファイティングプレデタースクリプト
/// </summary>
public class Blt_BlinkFPMark : MonoBehaviour 
{
	const float BLINK_TIME_MIM = 2.0f;
	const float BLINK_TIME_MAX	= 10.0f;
	private float m_Timer = 0.0f;
	private RawImage	m_FP;
	private Color		m_Color = new Color(1,1,1,0);
	private float		m_Sacal = 1.0f;
	// Use this for initialization
	void Awake () 
	{
		m_Timer = Random.Range(BLINK_TIME_MIM,BLINK_TIME_MAX);
		m_FP = GetComponent<RawImage>();
		m_FP.color = m_Color;
		transform.localScale = new Vector3(m_Sacal,m_Sacal,m_Sacal);
	}
	
	// Update is called once per frame
	void Update () 
	{

		m_Timer -= Time.deltaTime;

		if(m_Timer < 0.0f)
		{
			m_Timer = Random.Range(BLINK_TIME_MIM,BLINK_TIME_MAX);
			// 3 × 0.75 = 2.25 is clamped to 1 in the same frame. Alpha then falls by a factor of
			// 0.75 per frame and is set to 0 below 0.05, eleven frames later. Scale grows 2% per
			// frame to about 1.27, so the flash length is counted in frames.
			m_Color.a = 3.0f;
			m_FP.color = m_Color;
			m_Sacal = 1.0f;
			transform.localScale = new Vector3(m_Sacal,m_Sacal,m_Sacal);
		}

		if(m_Color.a > 0.0f)
		{
			m_Color.a *= 0.75f;

			if(m_Color.a < 0.05f)
			{
				m_Color.a = 0.0f;
			}

			if(m_Color.a > 1.0f)
			{
				m_Color.a = 1.0f;
			}

			m_FP.color = m_Color;

			m_Sacal *= 1.02f;
			transform.localScale = new Vector3(m_Sacal,m_Sacal,m_Sacal);
		}

	}
}
