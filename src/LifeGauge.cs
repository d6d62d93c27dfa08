/*
 * Drives a two-layer bar. SetLife scales the yellow layer to the current ratio at once and records
 * when that happened. RedBarAnm lets the red layer lag behind, then slide down to the yellow
 * width. Update stamps LastFrmTime each frame, and RedBarAnm uses it as the reference for elapsed
 * time.
 */
using UnityEngine;

/// <summary>
/// ライフゲージ
/// </summary>
public class LifeGauge : MonoBehaviour
{
    private const float Frequency = 0.5f;


    float RedScale;
    float YellowScale;

    float StartTime;
    float LastFrmTime;

    private GameObject LifeBar_Yellow;
    private GameObject LifeBar_Red;

    void Awake()
    {
        RedScale = 1;
        YellowScale = 1;

        LifeBar_Yellow = gameObject.transform.Find("LifeBar_Yellow").gameObject;
        LifeBar_Red = gameObject.transform.Find("LifeBar_Red").gameObject;

        LastFrmTime = Time.time;
    }

    //HPが減った時、ゲージを赤くして現在HPを示す機能をつけようと思ったが…

    public void SetLife(float life, float max_life)
    {
        // The ratio is clamped to 0..1: life 30 of 100 gives 0.3, and life 120 of 100 gives 1.
        YellowScale = life / max_life;
        if (YellowScale < 0) YellowScale = 0;
        if (YellowScale > 1) YellowScale = 1;
        LifeBar_Yellow.transform.localScale = new Vector3(YellowScale, 1, 1);
        StartTime = Time.time;
    }

    void RedBarAnm()
    {
        float progress = Time.time - StartTime;
        // The red layer holds for 2 seconds after the last SetLife, then shrinks by 1/1.666 of the
        // full width per second. If the yellow layer is above it, red snaps up to match.
        if (progress >= 2.0f)
        {
            float deltaTime = Time.time - LastFrmTime;
            if (YellowScale < RedScale)
            {
                RedScale -= deltaTime / 1.666f;
            }
            if (YellowScale > RedScale)
            {
                RedScale = YellowScale;
            }
            LifeBar_Red.transform.localScale = new Vector3(RedScale, 1, 1);
        }
    }

    void Update()
    {
        // This timestamp is the previous-frame time that RedBarAnm subtracts to get its step.
        LastFrmTime = Time.time;
    }
}
