/*
 * Wraps a Unity Animator so open and close animations can be started and checked by state name.
 * Awake calls the virtual Init, which falls back to an Animator on the same GameObject when none
 * is assigned in the inspector. Update calls the virtual Run every frame; it is empty here, so
 * subclasses add per-frame behaviour by overriding it. Open, Close and Skip all go through Play,
 * which does nothing when there is no Animator or the state name is null or empty. The query
 * methods compare the current state on a layer against the stored names.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    [SerializeField]
    protected string _openAnimStr;
    [SerializeField]
    protected string _closeAnimStr;

    [SerializeField]
    protected Animator _animator;

    //-------------------------------------------------------------
    private void Awake()
    {
        this.Init();
    }
    //-------------------------------------------------------------
    private void Update()
    {
        this.Run();
    }

    //-------------------------------------------------------------
    protected virtual void Init()
    {
        if (_animator == null)
        {
            _animator = gameObject.GetComponent<Animator>();
        }        
    }

    //-------------------------------------------------------------
    protected virtual void Run()
    {
    }

    //-------------------------------------------------------------
    public virtual void Open()
    {
        Play(_openAnimStr, 0f);
    }

    //-------------------------------------------------------------
    public virtual bool IsOpenPlay()
    {
        return IsPlaying(_openAnimStr, 0);
    }

    //-------------------------------------------------------------
    public virtual void Close()
    {
        Play(_closeAnimStr, 0f);
    }

    //-------------------------------------------------------------
    public virtual bool IsClosePlaye()
    {
        return IsPlaying(_closeAnimStr, 0);
    }

    //-------------------------------------------------------------
    public void Play(string animStr, float normalizeTime = 0f, int layer = 0)
    {
        if (_animator != null)
        {
            if (animStr != null && animStr.Length > 0)
            {
                // A normalized time of 0 restarts the state from its beginning, even if that state
                // is already playing.
                _animator.Play(animStr, layer, normalizeTime);
            }
        }
    }

    //-------------------------------------------------------------
    public bool IsPlaying(string animStr, int layer = 0)
    {
        bool ret = false;

        AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(layer);

        // Only the short name hash is compared, so a state with the same name matches whatever its
        // layer path is.
        int animHash = Animator.StringToHash(animStr);
        if (info.shortNameHash == animHash)
        {
            ret = true;
        }

        return ret;
    }

    //-------------------------------------------------------------
    public void Skip(string animStr, int layer = 0)
    {
        // Starting at normalized time 1.0 jumps to the end of the state, so the final pose of that
        // animation shows at once.
        Play(animStr, 1.0f, layer);
    }

    //-------------------------------------------------------------
    public void InitSetOpenAnimStr(string str)
    {
        // Replaces the state name that later Open and IsOpenPlay calls use.
        _openAnimStr = str;
    }
}
