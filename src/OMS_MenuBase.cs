/*
 * Base for menu windows that fades the window by tweening a CanvasGroup's alpha and raises
 * onFadeInEnd or onFadeOutEnd when a fade finishes. It also offers helpers to find children and to
 * set the EventSystem selection. Awake builds the tween runner, so subclasses that override Awake
 * must call base.Awake before any fade starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//TweenRunnerを使ったFade inoutの実装

/// <summary>
/// Organization Management System Menu Base Class
/// </summary>
public class OMS_MenuBase : MonoBehaviour{

    protected Cos_TweenRunner<Cos_FloatTween> m_TweenRunner;

    #region Callback events

    public delegate void OnFadeInEnd();
    public delegate void OnFadeOutEnd();

    public event OnFadeInEnd onFadeInEnd;
    public event OnFadeOutEnd onFadeOutEnd;

    #endregion

    #region Initializing

    //初期化系
    protected virtual void Awake()
    {
        //Tweenrunner初期化
        m_TweenRunner = new Cos_TweenRunner<Cos_FloatTween>();
        m_TweenRunner.Init(this);
    }

    #endregion

    //見つからなければ nullを返す.
    public GameObject GetGameObject(string name)
    {
        Transform t = this.transform.Find(name);
        // Find searches by name or path relative to this window, and a missing child gives null.
        return t == null ? null : t.gameObject;
    }

    public virtual GameObject GetGameObject(int value)
    {
        // The base window has no indexed elements; subclasses map an index to their own elements.
        return null;
    }

    protected void SetGameObjectSelected(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            //=現在選択しているオブジェクト
            EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
        }
    }

    protected void SetGameObjectSelected(GameObject go)
    {
        // Skips the call while the EventSystem is already in the middle of changing the selection,
        // where a nested SetSelectedGameObject call is refused.
        if (EventSystem.current != null && !EventSystem.current.alreadySelecting)
        {
            //=現在選択しているオブジェクト
            EventSystem.current.SetSelectedGameObject(go);
        }
    }


    #region Called in MenuManager
    public virtual void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }
    #endregion

    /// <summary>
    /// メニューのフェードを行うメソッド
    /// </summary>
    public void FadeIn(float duration)
    {
        CanvasGroup cg = this.GetComponent<CanvasGroup>();
        if (cg == null)
        {
            // A newly added group starts at alpha 0, so the fade-in begins from invisible. An
            // existing group fades from its current alpha, so a fade that was interrupted midway
            // continues without a jump.
            cg = this.gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 0.0f;
        }

        var floatTween = new Cos_FloatTween
        {
            duration = duration,
            startValue = cg.alpha,
            targetValue = 1.0f
        };
        // Applied on each tween update, so the alpha moves from the start value toward 1 over the
        // given duration.
        floatTween.AddOnChangedCallback(delegate(float value)
        {

            cg.alpha = value;
        });
        floatTween.AddOnEndCallback(delegate()
        {
            if (onFadeInEnd != null)
            {
                onFadeInEnd();
            }
        });
        floatTween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(floatTween);
    }

    public void FadeOut(float duration)
    {
        CanvasGroup cg = this.GetComponent<CanvasGroup>();
        if (cg == null)
        {
            // Mirrors FadeIn: a newly added group starts fully visible before fading toward 0.
            cg = this.gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1.0f;
        }

        var floatTween = new Cos_FloatTween
        {
            duration = duration,
            startValue = cg.alpha,
            targetValue = 0.0f
        };

        floatTween.AddOnChangedCallback(delegate(float value)
        {
            cg.alpha = value;
        });
        floatTween.AddOnEndCallback(delegate()
        {
            if (onFadeOutEnd != null)
            {
                onFadeOutEnd();
            }
        });
        floatTween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(floatTween);
    }
}
