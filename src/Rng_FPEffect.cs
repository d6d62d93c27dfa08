/*
 * Flashes an image at random intervals of 2 to 10 seconds: alpha jumps to 3, shrinks by a quarter
 * each frame, and the image grows 2% per frame while lit.
 */
using UnityEngine;

public class Rng_FPEffect : MonoBehaviour {

	UnityEngine.UI.Image m_FPEffect;
	float m_Timer;
	float m_Alpha;
	float m_Scale = 1.0f;

	float alpha {
		get { return m_FPEffect.color.a; }
		set { Color c = m_FPEffect.color; c.a = value; m_FPEffect.color = c; }
	}
	float scale {
		set { Vector3 s = transform.localScale; s.Set(value, value, value); transform.localScale = s; }
	}

	const float BLINK_TIME_MIN = 2f;
	const float BLINK_TIME_MAX = 10f;

	void Awake () {
		m_FPEffect = GetComponent<UnityEngine.UI.Image>();
		m_Timer = Random.Range(BLINK_TIME_MIN, BLINK_TIME_MAX);
		m_Alpha = 0f;
		alpha = m_Alpha;
	}

	void Start () {
	}

	void Update () {
		m_Timer -= Time.deltaTime;
		if (m_Timer < 0f) {
			m_Timer = Random.Range(BLINK_TIME_MIN, BLINK_TIME_MAX);
			m_Alpha = 3f;
			m_Scale = 1f;
		}

		if (m_Alpha > 0f) {
			// Starting from 3, the clamped alpha stays fully opaque for four frames and reaches
			// zero on the 15th, when the scale is about 1.35.
			m_Alpha *= 0.75f;
			if (m_Alpha < 0.05f) {
				m_Alpha = 0f;
			}
			alpha = Mathf.Clamp01(m_Alpha);

			m_Scale *= 1.02f;
			scale = m_Scale;
		}
	}
}
