/*
 * Provides the base for story save menus. Awake creates a tween runner, which FadeIn and FadeOut
 * use to animate a CanvasGroup's alpha, so subclasses overriding Awake must call base.Awake first.
 * It also offers child lookup by path and helpers that hand selection to the EventSystem.
 * GetGameObject(int) returns null here, and the list window overrides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StorySaveMenuBase : MonoBehaviour
{
    protected Cos_TweenRunner<Cos_FloatTween> m_TweenRunner;
    public event OnFadeInEnd onFadeInEnd;
    public delegate void OnFadeInEnd();
    public event OnFadeOutEnd onFadeOutEnd;
    public delegate void OnFadeOutEnd();

	virtual protected void Awake()
	{
        m_TweenRunner = new Cos_TweenRunner<Cos_FloatTween>();
        m_TweenRunner.Init(this);
	}

    public GameObject GetGameObject(string name)
    {
        // Find accepts slash-separated paths. A missing child gives null instead of throwing.
        Transform transform = this.transform.Find(name);
        return transform == null ? null : transform.gameObject;
    }

    virtual public GameObject GetGameObject(int value)
    {
        return null;
    }

    protected void SetGameObjectSelected(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
        }
    }

    protected void SetGameObjectSelected(GameObject go)
    {
        // The selection is skipped while the EventSystem is already changing selection, since
        // Unity reports an error if SetSelectedGameObject is called again during that change.
        if (EventSystem.current != null && !EventSystem.current.alreadySelecting)
        {
            EventSystem.current.SetSelectedGameObject(go);
        }
    }

    virtual public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void FadeIn(float duration)
    {
        var cg = GetComponent<CanvasGroup>();
        // If there is no group, one is added fully transparent so the fade starts from invisible.
        // An existing group fades from its current alpha; FadeOut mirrors this, adding a group
        // fully opaque.
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 0f;
        }

        var tween = new Cos_FloatTween {
            duration = duration,
            startValue = cg.alpha,
            targetValue = 1f
        };
        tween.AddOnChangedCallback(value =>
        {
            cg.alpha = value;
        });
        tween.AddOnEndCallback(() =>
        {
            // The end event fires only if someone has subscribed. Both fades report through
            // events, so several listeners can wait for the same fade.
            if (onFadeInEnd != null)
            {
                onFadeInEnd();
            }
        });
        tween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(tween);
    }

    public void FadeOut(float duration)
    {
        var cg = GetComponent<CanvasGroup>();
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1f;
        }

        var tween = new Cos_FloatTween
        {
            duration = duration,
            startValue = cg.alpha,
            targetValue = 0f
        };
        tween.AddOnChangedCallback(value =>
        {
            cg.alpha = value;
        });
        tween.AddOnEndCallback(() =>
        {
            if (onFadeOutEnd != null)
            {
                onFadeOutEnd();
            }
        });
        tween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(tween);
    }
}
