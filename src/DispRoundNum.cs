/*
 * Shows the current round as one of 15 number sprites on an Image. SetRoundNum picks the sprite
 * and SetDisp toggles the whole display.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 何ラウンド目か表示する機能（アニメなし）
/// </summary>
public class DispRoundNum : MonoBehaviour
{
    public static DispRoundNum inst;

    // -------
    private Image RoundNumObj;
    // -------
    public Sprite[] NumTex = new Sprite[15];

    // ---
    public static DispRoundNum GetInst()
    {
        return inst;
    }

    void Awake()
    {
        inst = this;

        //---
        RoundNumObj = gameObject.transform.Find("RoundNum").gameObject.GetComponent<Image>();
        RoundNumObj.sprite = NumTex[0];
    }

    //---

    public void SetRoundNum(int round)
    {
        // Rounds are clamped to 1..15 so the sprite index stays within 0..14. Round 0 shows
        // NumTex[0] and round 20 shows NumTex[14].
        if (round < 1) round = 1;
        if (round > 15) round = 15;
        RoundNumObj.sprite = NumTex[round - 1];
    }

    public void SetDisp(bool sw)
    {
       gameObject.SetActive(sw);
    }

    void Update()
    {
    }
}
