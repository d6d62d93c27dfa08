/*
 * Shows a number sprite that unfolds horizontally, holds, and then fades out, frame by frame. The
 * class has no Update, so callers must call UpdateAnm themselves each frame. ReqAnm resets the
 * state to Appear and picks the sprite. Stop hides the sprite at once and also ends the Disappear
 * phase. FallCount calls Stop before starting its own animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 汎用カウント表示
/// </summary>
public class GenericCount : MonoBehaviour
{
    // ---
    private enum StateEnum
    {
        Sleep,
        Appear,
        Stay,
        Disappear
    }

    // ---
    private const int AppearFrm = 5;
    private const int StayFrm = 115;
    private const int DisappearFrm = 30;

    // ---
    public static GenericCount inst;

    private StateEnum State;

    // -------
    private Image NumObj;
    public Sprite[] NumTex = new Sprite[20];

    private int AnmCnt;
    // -------

    // ---

    public static GenericCount GetInst()
    {
        return inst;
    }

    void Awake()
    {
        inst = this;

        //---
        
        NumObj = gameObject.GetComponent<Image>();
        NumObj.sprite = NumTex[1];
        State = StateEnum.Sleep;
        gameObject.SetActive(false);
    }

    //---

    public void ReqAnm(int num)
    {
        if (num < 1) num = 1;
        // Clamping lets num-1 index 0..19 of NumTex, so num 1 shows NumTex[0].
        if (num > 20) num = 20;

        State = StateEnum.Appear;
        AnmCnt = 0;
        gameObject.SetActive(true);
        NumObj.sprite = NumTex[num-1];
        NumObj.color = new Color(1, 1, 1, 1);
        // The x-scale starts at 0 and alpha at 1, so a restarted count replays the unfold instead
        // of continuing an earlier fade.
        gameObject.transform.localScale = new Vector3(0, 1, 1);
    }

    public void Stop()
    {
        AnmCnt = 0;
        gameObject.SetActive(false);
        State = StateEnum.Sleep;
    }

    public void UpdateAnm()
    {
        switch (State)
        {
            case StateEnum.Sleep:
                break;
            case StateEnum.Appear:
                AnmCnt++;
                // Scale grows by 0.2 per frame: frames 1 to 5 give 0.2, 0.4 and so on up to 1.0.
                float anm_per = AnmCnt / (float)AppearFrm;
                if (anm_per > 1.0f) anm_per = 1;
                gameObject.transform.localScale = new Vector3(anm_per, 1, 1);

                // AnmCnt is not reset on entering Stay, so Stay counts on from 5 to 115 and lasts
                // 110 frames.
                if (AnmCnt >= AppearFrm) { State = StateEnum.Stay; }
                break;
            case StateEnum.Stay:
                AnmCnt++;
                if (AnmCnt >= StayFrm){
                    AnmCnt = 0;
                    State = StateEnum.Disappear;
                }
                break;
            case StateEnum.Disappear:
                AnmCnt++;
                float anm_per2 = 1.0f - AnmCnt / (float)DisappearFrm;
                if (anm_per2 > 1.0f) anm_per2 = 1;
                if (anm_per2 < 0.0f) anm_per2 = 0;
                NumObj.color = new Color(1, 1, 1, anm_per2);
                // Alpha reaches 0 at AnmCnt 30, and Stop runs on frame 31 of this phase.
                if (AnmCnt > DisappearFrm){
                    Stop();
                }
                break;
        }
    }
}
