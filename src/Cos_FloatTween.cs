using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A float going from startValue to targetValue over duration seconds; run by Cos_TweenRunner,
/// which reports each value to the changed callbacks and then calls the end callbacks.
/// </summary>
public class Cos_FloatTween
{
	private UnityEvent<float> m_Target = new UnityEvent<float>();
	private UnityEvent m_OnEnd = new UnityEvent();

	public float startValue { get; set; }
	public float targetValue { get; set; }
	public float duration { get; set; }
	public bool ignoreTimeScale { get; set; }

	public void AddOnChangedCallback(UnityAction<float> callback)
	{
		m_Target.AddListener(callback);
	}

	public void AddOnEndCallback(UnityAction callback)
	{
		m_OnEnd.AddListener(callback);
	}

	/// <summary>
	/// Reports the value at completion t (0..1).
	/// </summary>
	public void TweenValue(float t)
	{
		m_Target.Invoke(Mathf.Lerp(startValue, targetValue, t));
	}

	public void OnEnd()
	{
		m_OnEnd.Invoke();
	}
}
