/*
 * Plays a two-image effect together with a sound. ReqAnm restarts both animated images at once,
 * and Update hides each image after its Animator finishes one pass of the current clip. The static
 * inst lets other code trigger it.
 */
using UnityEngine;

/// <summary>
/// おきて破りの演出
/// </summary>
public class DispOkiteYaburi : MonoBehaviour
{

    public static DispOkiteYaburi inst;

    private const int ImageNum = 2; 

    private GameObject[] gameObj = new GameObject[ImageNum];
    private Animator[] animator = new Animator[ImageNum];

    void Awake()
    {
        inst = this;
        
        //---
        gameObj[0] = gameObject.transform.Find("Image_Okite").gameObject;
        gameObj[1] = gameObject.transform.Find("Image_Yaburi").gameObject;

        for (int i = 0; i < ImageNum; i++){
            animator[i] = gameObj[i].GetComponent<Animator>();
            gameObj[i].SetActive(false);
        }
    }

    //---

    public void ReqAnm()
    {
        MatchSEPlayer.inst.PlayMatchSE(MatchSEEnum.Okiteyaburi, 1, -1);
        // Turning each image off before turning it on restarts its Animator from the beginning,
        // even if the effect was still playing.
        for (int i = 0; i < ImageNum; i++)
        {
            gameObj[i].SetActive(false);
            gameObj[i].SetActive(true);
        }
    }

    public void Update()
    {
        for (int i = 0; i < ImageNum; i++)
        {
            if (gameObj[i].activeSelf)
            {
                // normalizedTime reaches 1 at the end of the clip's first pass.
                if (animator[i].GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) gameObj[i].SetActive(false);
            }
        }
    }

}
