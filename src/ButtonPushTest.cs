/*
 * Counts how often the struggle buttons are pressed within a fixed window, using a small per-frame
 * state machine. Update merges the presses of pads 0 and 1. Sleep waits for Start, Ready waits for
 * the first struggle press, and Measuring counts presses while its timer runs down, returning to
 * Sleep at zero.
 */
using UnityEngine;

public class ButtonPushTest : MonoBehaviour
{
    enum StateEnum
    {
        Sleep,
        Ready,
        Measuring,
    }

    const PadBtnEnum StruggleBtn = (PadBtnEnum)2047;

    StateEnum state;
    int timer;
    int pushCnt;
    PadBtnEnum padPush;

    // Use this for initialization
    void Start()
    {
    }
	
	// Update is called once per frame
	void Update ()
	{
        padPush = GamePadMan.padPush[0] | GamePadMan.padPush[1];

        switch (state)
        {
            case StateEnum.Sleep:
                if ((padPush & PadBtnEnum.Start) != 0)
                {
                    pushCnt = 0;
                    // timer counts Update calls, so Measuring lasts 180 frames: starting at 180,
                    // the 180th decrement reaches 0 and ends it.
                    timer = 180;
                    state = StateEnum.Ready;
                }
                break;
            case StateEnum.Ready:
                // The press that leaves Ready is not counted, so counting starts on the next
                // frame. pushCnt keeps its result through Sleep until the next Start resets it.
                if((padPush & StruggleBtn) != 0)
                {
                    state = StateEnum.Measuring;
                }
                break;
            case StateEnum.Measuring:
                if ((padPush & StruggleBtn) != 0)
                {
                    pushCnt++;
                }
                timer--;
                if (timer <= 0)
                {
                    state = StateEnum.Sleep;
                }
                break;
        }
	}
}
