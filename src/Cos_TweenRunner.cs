using System.Collections;
using UnityEngine;

/// <summary>
/// Plays one tween at a time as a coroutine on the MonoBehaviour given to Init; a new tween
/// replaces the one still playing.
/// </summary>
public class Cos_TweenRunner<T> where T : Cos_FloatTween
{
	private MonoBehaviour m_Owner;
	private IEnumerator m_Running;

	public void Init(MonoBehaviour owner)
	{
		m_Owner = owner;
	}

	public void StartTween(T tween)
	{
		StopTween();

		// An inactive owner runs no coroutines, so the tween is finished at once and its end
		// callbacks still run.
		if (!m_Owner.gameObject.activeInHierarchy)
		{
			tween.TweenValue(1f);
			tween.OnEnd();
			return;
		}

		m_Running = Play(tween);
		m_Owner.StartCoroutine(m_Running);
	}

	public void StopTween()
	{
		if (m_Running != null)
		{
			m_Owner.StopCoroutine(m_Running);
			m_Running = null;
		}
	}

	private static IEnumerator Play(T tween)
	{
		float time = 0f;
		while (time < tween.duration)
		{
			time += tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			tween.TweenValue(Mathf.Clamp01(time / tween.duration));
			yield return null;
		}
		tween.TweenValue(1f);
		tween.OnEnd();
	}
}
