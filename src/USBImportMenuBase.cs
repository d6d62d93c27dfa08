/*
 * Base for the import menu windows. Awake creates the tween runner, so overrides must call
 * base.Awake before any fade starts. The class offers child lookup by path and an index lookup
 * that returns null unless a subclass overrides it. It also sets EventSystem selection and fades
 * the object through CanvasGroup alpha, raising onFadeInEnd or onFadeOutEnd when each tween ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class USBImportMenuBase : MonoBehaviour {
	public delegate void OnFadeInEnd();
	public delegate void OnFadeOutEnd();

	public event OnFadeInEnd onFadeInEnd;
	public event OnFadeOutEnd onFadeOutEnd;

	protected Cos_TweenRunner<Cos_FloatTween> m_TweenRunner;

	protected virtual void Awake() {
		this.m_TweenRunner = new Cos_TweenRunner<Cos_FloatTween>();
		this.m_TweenRunner.Init(this);
	}

	public GameObject GetGameObject(string name) {
		var tTransform = transform.Find(name);
		return tTransform == null ? null : tTransform.gameObject;
	}

	public virtual GameObject GetGameObject(int value) {
		return null;
	}

	protected void SetGameObjectSelected(PointerEventData eventData) {
		// Selects whatever the pointer's raycast hit, without the alreadySelecting check used in
		// the other overload.
		if (EventSystem.current != null) {
			EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
		}
	}

	protected void SetGameObjectSelected(GameObject go) {
		// The call is skipped while the EventSystem is already changing selection, because
		// SetSelectedGameObject does not accept a nested call.
		if (EventSystem.current != null && EventSystem.current.alreadySelecting == false) {
			EventSystem.current.SetSelectedGameObject(go);
		}
	}

	public virtual void SetActive(bool isActive) {
		gameObject.SetActive(isActive);
	}


	public void FadeIn(float duration) {
		var tCanvasGroup = GetComponent<CanvasGroup>();
		if (tCanvasGroup == null) {
			// A missing group is added fully transparent, so the first fade-in starts from hidden.
			// An existing group fades from its current alpha.
			tCanvasGroup = this.gameObject.AddComponent<CanvasGroup>();
			tCanvasGroup.alpha = 0.0f;
		}
		var tTween = new Cos_FloatTween();
		tTween.duration = duration;
		tTween.startValue = tCanvasGroup.alpha;
		tTween.targetValue = 1.0f;
		tTween.AddOnChangedCallback((float value) => { tCanvasGroup.alpha = value; });
		tTween.AddOnEndCallback(() => {
			if (onFadeInEnd != null) {
				onFadeInEnd();
			}
		});
		tTween.ignoreTimeScale = true;

		m_TweenRunner.StartTween(tTween);
	}

	public void FadeOut(float duration) {
		var tCanvasGroup = GetComponent<CanvasGroup>();
		if (tCanvasGroup == null) {
			// The mirror case: a missing group starts opaque, so a fade-out runs from 1 to 0.
			tCanvasGroup = this.gameObject.AddComponent<CanvasGroup>();
			tCanvasGroup.alpha = 1.0f;
		}

		var tTween = new Cos_FloatTween();
		tTween.duration = duration;
		tTween.startValue = tCanvasGroup.alpha;
		tTween.targetValue = 0.0f;
		tTween.AddOnChangedCallback((float value) => { tCanvasGroup.alpha = value; });
		tTween.AddOnEndCallback(() => {
			if (onFadeOutEnd != null) {
				onFadeOutEnd();
			}
		});
		tTween.ignoreTimeScale = true;

		m_TweenRunner.StartTween(tTween);
	}
}
