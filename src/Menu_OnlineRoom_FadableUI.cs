/*
 * Online-room UI that fades in and out by tweening a CanvasGroup's alpha, adding the group on
 * first use if it is missing. Each fade starts from the current alpha, sets isFade while it runs,
 * and on completion raises onFadeInEnd or onFadeOutEnd, then clears isFade. Awake must run before
 * FadeIn or FadeOut because it creates the tween runner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


// フェードイン・フェードアウト可能なUIクラス
public class Menu_OnlineRoom_FadableUI : UIBehaviour
{
	public delegate void OnFadeInEnd();
	public delegate void OnFadeOutEnd();

	public event OnFadeInEnd onFadeInEnd;
	public event OnFadeOutEnd onFadeOutEnd;

	protected Cos_TweenRunner<Cos_FloatTween> m_TweenRunner;

	private bool m_IsFade;
	public bool isFade
	{
		get { return m_IsFade; }
		private set { m_IsFade = value; }
	}

	protected override void Awake()
	{
		base.Awake();

		m_TweenRunner = new Cos_TweenRunner<Cos_FloatTween>();
		m_TweenRunner.Init(this);
	}

	public virtual void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	public virtual void FadeIn(float duration)
	{
		var canvasGroup = this.GetComponent<CanvasGroup>();

		if (canvasGroup == null)
		{
			canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
			// A group created here starts fully transparent, so the fade-in begins at 0 rather
			// than at a CanvasGroup's default alpha of 1.
			canvasGroup.alpha = 0.0f;
		}

		// Starting from the current alpha means a fade begun at alpha 0.4 tweens 0.4 to 1 over the
		// whole duration, not a shortened one.
		var floatTween = new Cos_FloatTween
		{
			duration = duration,
			startValue = canvasGroup.alpha,
			targetValue = 1.0f
		};

		floatTween.AddOnChangedCallback((float value) =>
		{
			canvasGroup.alpha = value;
		});

		floatTween.AddOnEndCallback(() =>
		{
			if (onFadeInEnd != null)
			{
				onFadeInEnd();
			}

			// isFade is cleared only after the listeners run, so a handler that reads isFade still
			// sees true.
			isFade = false;

		});

		floatTween.ignoreTimeScale = true;

		m_TweenRunner.StartTween(floatTween);

		isFade = true;
	}

	public virtual void FadeOut(float duration)
	{
		var canvasGroup = this.GetComponent<CanvasGroup>();

		if (canvasGroup == null)
		{
			canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
			// A new group starts opaque, so the fade-out visibly runs from 1 to 0.
			canvasGroup.alpha = 1.0f;
		}

		var floatTween = new Cos_FloatTween
		{
			duration = duration,
			startValue = canvasGroup.alpha,
			targetValue = 0.0f
		};

		floatTween.AddOnChangedCallback((float value) =>
		{
			canvasGroup.alpha = value;
		});

		floatTween.AddOnEndCallback(() =>
		{

			if (onFadeOutEnd != null)
			{
				onFadeOutEnd(); // invoke
			}

			isFade = false;

		});

		floatTween.ignoreTimeScale = true;

		m_TweenRunner.StartTween(floatTween);

		// isFade stays true from here until the end callback of this tween runs.
		isFade = true;
	}
}
