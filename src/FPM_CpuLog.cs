/*
 * Queues text messages and shows them one at a time on a board and label. Update runs a state
 * machine. It leaves non once a message is queued. init shows the head of the queue and starts the
 * open animation, open waits for that animation to end, wait holds for cWAIT_TIME, and close waits
 * for the close animation and then drops the message. Callers fill the queue with AddCpuLog or
 * AddRangeCpuLog and poll IsEnd.
 */
using System.Collections.Generic;
using UnityEngine;

public class FPM_CpuLog : MonoBehaviour
{
    private enum eState
    {
        non = -1,
        init,
        open,
        wait,
        close,
    }

    [SerializeField]
    UITexture _board;
    [SerializeField]
    UILabel _label;
    [SerializeField]
    AnimatorController _animator;

    List<string> _log_list;

    bool _start;

    const float cWAIT_TIME = 2.0f;

    float _timer;

    eState _state;
    bool _first;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        switch (_state)
        {
            case eState.init:
                if (_log_list.Count > 0)
                {
                    _state = eState.open;
                    // The head stays in the list for the whole cycle and is removed only in close,
                    // so the label always matches _log_list[0].
                    _label.text = _log_list[0];
                    _animator.Open();
                    if (!_first)
                    {
                        _board.enabled = true;
                        _label.enabled = true;
                    }
                }
                break;
            case eState.open:
                if (!_animator.IsOpenPlay())
                {
                    _state = eState.wait;
                }
                break;
            case eState.wait:
                // The timer counts up only after the open animation ends, so each message stays
                // fully shown for about two seconds before closing.
                if (_timer >= cWAIT_TIME)
                {
                    _timer = 0;
                    _animator.Close();
                    _state = eState.close;
                }
                else
                {
                    _timer += Time.deltaTime;
                }
                break;
            case eState.close:
                if (!_animator.IsClosePlaye())
                {
                    _log_list.RemoveAt(0);
                    _state = eState.init;
                }
                break;
            // Only the non state reaches this case. Once a cycle has started, the state moves
            // among init, open, wait and close and never returns to non.
            default:
                if (_log_list != null && _log_list.Count > 0)
                {
                    _state = eState.init;
                }
                break;
        }
    }

    public void Init()
    {
        // Replacing the list discards any queued messages. _board and _label must be assigned, or
        // Init throws.
        _log_list = new List<string>();
        _start = false;
        _timer = 0;
        _state = eState.non;

        if (_animator == null)
        {
            _animator = GetComponent<AnimatorController>();
        }

        _board.enabled = false;
        _label.enabled = false;
        _first = false;
    }

    public void AddCpuLog(string text)
    {
        _log_list.Add(text);
    }

    public void AddRangeCpuLog(List<string> text)
    {
        _log_list.AddRange(text);
    }

    public bool IsEnd()
    {
        bool rtn = true;
        // Returns true only when the queue is empty and the state is init. Before the first
        // message arrives the state is non, so IsEnd returns false.
        if (_log_list != null && _log_list.Count > 0 || _state != eState.init)
        {
            rtn = false;
        }
        return rtn;
    }

    void OnDestroy()
    {
        if (_log_list != null)
        {
            _log_list.Clear();
            _log_list = null;
        }
  
    }
}
