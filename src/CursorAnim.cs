/*
 * Cycles a UI sprite through fifteen frames, switching frame once more than 0.1 seconds of frame
 * time has built up and wrapping back to the first. SetVisible restarts the cycle and shows or
 * hides the sprite, and SetDecision shows one fixed frame. Awake caches the UISprite that
 * SetVisible toggles, so SetVisible must not run before Awake.
 */
using UnityEngine;

public class CursorAnim : MonoBehaviour
{
    private UISprite uispr;
    private GameObject Obj_Cursor;
    private float anim_frame;
    private int anim_count;
    /// <summary>
    /// Frames in play order; Update indexes this with anim_count, which wraps to 0 once it reaches
    /// Length.
    /// </summary>
    private string[] anim_name =
        {
            "message_icon_01", "message_icon_02", "message_icon_03", "message_icon_04", "message_icon_05",
            "message_icon_06", "message_icon_07", "message_icon_08", "message_icon_09", "message_icon_10",
            "message_icon_11", "message_icon_12", "message_icon_13", "message_icon_14", "message_icon_15"
        };

    private string decision_name = "message_icon_00";

    public void SetVisible(bool flg)
    {
        if (flg)
        {
            Ngui_Lib.ChangeTexture(gameObject, anim_name[0]);
            anim_frame = 0.0f;
            anim_count = 0;
            uispr.enabled = true;
        }
        else
        {
            uispr.enabled = false;
        }
    }

    public void SetDecision()
    {
        Ngui_Lib.ChangeTexture(gameObject, decision_name);
        // Update keeps running, so the fixed frame is replaced by anim_name[0] once the next 0.1
        // seconds build up.
        anim_frame = 0.0f;
        anim_count = 0;
    }

    void Awake()
    {
        anim_frame = 0.0f;
        anim_count = 0;
        uispr = gameObject.GetComponent<UISprite>();
    }

    void Start()
    {

    }

    void Update()
    {
        anim_frame += Time.deltaTime;
        // The test is strictly greater, and any excess is dropped on reset. At a steady 0.03 s per
        // frame, the fourth update reaches 0.12 and switches, so frames change every 0.12 s.
        if (anim_frame > 0.1f)
        {
            anim_frame = 0.0f;
            // The frame is shown before the count advances, so the first switch after a reset
            // shows anim_name[0] again.
            Ngui_Lib.ChangeTexture(gameObject, anim_name[anim_count]);
            anim_count++;
            if(anim_count >= anim_name.Length)
            {
                anim_count = 0;
            }
        }

    }
}
