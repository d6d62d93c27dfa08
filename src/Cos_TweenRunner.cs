using System.Collections;
using UnityEngine;

/// <summary>
/// Runs one tween at a time as a coroutine of the MonoBehaviour given to Init; starting a new
/// tween stops the one still running.
/// </summary>
public class Cos_TweenRunner<T> where T : Cos_FloatTween
{
	protected MonoBehaviour m_CoroutineContainer;
	protected IEnumerator m_Tween;

	private static IEnumerator Start(T tweenInfo)
	{
		float elapsed = 0f;
		while (elapsed < tweenInfo.duration)
		{
			elapsed += tweenInfo.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			tweenInfo.TweenValue(Mathf.Clamp01(elapsed / tweenInfo.duration));
			yield return null;
		}
		tweenInfo.TweenValue(1f);
		tweenInfo.OnEnd();
	}

	public void Init(MonoBehaviour coroutineContainer)
	{
		m_CoroutineContainer = coroutineContainer;
	}

	public void StartTween(T info)
	{
		if (m_CoroutineContainer == null)
		{
			Debug.LogWarning("Coroutine container not configured... did you forget to call Init?");
			return;
		}

		StopTween();

		// An inactive owner cannot run coroutines, so the tween jumps to its end.
		if (!m_CoroutineContainer.gameObject.activeInHierarchy)
		{
			info.TweenValue(1f);
			info.OnEnd();
			return;
		}

		m_Tween = Start(info);
		m_CoroutineContainer.StartCoroutine(m_Tween);
	}

	public void StopTween()
	{
		if (m_Tween != null)
		{
			m_CoroutineContainer.StopCoroutine(m_Tween);
			m_Tween = null;
		}
	}
}
