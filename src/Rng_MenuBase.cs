/*
 * Serves as the base for menus. It creates a tween runner in Awake, looks up child menu items by
 * path, moves the EventSystem selection, and fades the whole menu through a CanvasGroup, raising
 * onFadeInEnd or onFadeOutEnd when a fade finishes. Subclasses that override Awake must call
 * base.Awake before fading.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class Rng_MenuBase : MonoBehaviour
{
    // イベント（融合メニューなどで使用）
    public delegate void OnFadeInEnd();
    public event OnFadeInEnd onFadeInEnd;

    public delegate void OnFadeOutEnd();
    public event OnFadeOutEnd onFadeOutEnd;

    // トゥイーン
    protected Cos_TweenRunner<Cos_FloatTween> m_TweenRunner;

    protected virtual void Awake()
    {
        m_TweenRunner = new Cos_TweenRunner<Cos_FloatTween>();
        m_TweenRunner.Init(this);
    }


    // メニュー項目取得
    public GameObject GetGameObject(string name)
    {  
        Transform target = transform.Find(name);

        // A missing path returns null rather than throwing.
        if (target == null)
            return null;

        return target.gameObject;
    }
	public virtual GameObject GetGameObject(int value)
    {
        // Returns null by default; subclasses override it to map an item index to its child.
        return null;
    }

    // メニュー項目をセット
    protected void SetGameObjectSelected(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
        }
    }
    protected void SetGameObjectSelected(GameObject go)
    {
        // The selection is skipped while the EventSystem is already changing its selection.
        if (EventSystem.current != null
            && !EventSystem.current.alreadySelecting)
        {
            EventSystem.current.SetSelectedGameObject(go);
        }
    }

    // 表示非表示
    public virtual void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    // メニューフェードイン
    public void FadeIn(float duration)
    {
        CanvasGroup menuCanvasGroup = GetComponent<CanvasGroup>();

        // Without a CanvasGroup, one is added at alpha 0 so the fade-in starts from invisible.
        // Otherwise the fade runs from the current alpha; for example, 0.4 rises to 1 over
        // duration.
        if (menuCanvasGroup == null)
        {
            menuCanvasGroup = gameObject.AddComponent<CanvasGroup>();
            menuCanvasGroup.alpha = 0;
        }

        Cos_FloatTween tween = new Cos_FloatTween();
        tween.duration = duration;
        tween.startValue = menuCanvasGroup.alpha;
        tween.targetValue = 1.0f;

        tween.AddOnChangedCallback((float value) => { menuCanvasGroup.alpha = value; });
        tween.AddOnEndCallback(() => { if (onFadeInEnd != null) { onFadeInEnd(); } });
        tween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(tween);
    }

    // メニューフェードアウト
    public void FadeOut(float duration)
    {
        CanvasGroup menuCanvasGroup = GetComponent<CanvasGroup>();

        if (menuCanvasGroup == null)
        {
            // A new CanvasGroup starts fully visible (alpha 1), so the fade-out runs from 1 to 0.
            menuCanvasGroup = gameObject.AddComponent<CanvasGroup>();
            menuCanvasGroup.alpha = 1;
        }


        Cos_FloatTween tween = new Cos_FloatTween();
        tween.duration = duration;
        tween.startValue = menuCanvasGroup.alpha;
        tween.targetValue = 0f;

        tween.AddOnChangedCallback((float value) => { menuCanvasGroup.alpha = value; });
        tween.AddOnEndCallback(() => { if (onFadeOutEnd != null) { onFadeOutEnd(); } });
        tween.ignoreTimeScale = true;

        m_TweenRunner.StartTween(tween);
    }
}
