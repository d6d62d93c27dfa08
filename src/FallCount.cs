/*
 * Plays a fall-count animation by activating one of four animated child images, with only one
 * playing at a time. ReqAnm first stops the GenericCount display, then deactivates all four images
 * and activates the requested one. Update deactivates the image again once its Animator clip has
 * run through, so a single ReqAnm call is all a caller needs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フォールカウント表示
/// </summary>
public class FallCount : MonoBehaviour
{

    private const int ImageNum = 4; // 同時に何種類のIMGを使えるようにするか

    private enum StateEnum
    {
        Sleep,
        Appear,
        Stay,
        Disappear
    }

    // ---
    private const int AppearFrm = 5;
    private const int StayFrm = 75;
    private const int DisappearFrm = 10;

    // ---
    public static FallCount inst;
    public GameObject[] gameObj_FallCount;
    public Animator[] animator;

    // -------

    // ---
    public static FallCount GetInst()
    {
        return inst;
    }

    void Awake()
    {
        inst = this;

        //---

        gameObj_FallCount = new GameObject[ImageNum];
        animator = new Animator[ImageNum];
        gameObj_FallCount[0] = gameObject.transform.Find("Image_FallCount_1").gameObject;
        gameObj_FallCount[1] = gameObject.transform.Find("Image_FallCount_2").gameObject;
        gameObj_FallCount[2] = gameObject.transform.Find("Image_FallCount_3").gameObject;
        // This fourth image is the one chosen when ReqAnm is given num 4.
        gameObj_FallCount[3] = gameObject.transform.Find("Image_FallCount_29").gameObject;
        for (int i = 0; i < ImageNum; i++)
        {
            var obj = gameObj_FallCount[i];
            {
                obj.SetActive(false);
                animator[i] = obj.GetComponent<Animator>();
            }
        }
    }

    //---

    public void ReqAnm(int num)
    {
        // カウントアニメが動作してたら止める
        GenericCount.GetInst().Stop();

        // 同時に再生中のアニメは停止する
        for (int i = 0; i < ImageNum; i++)
        {
            // Deactivating every image first means the requested one is always activated afresh,
            // so its Animator restarts from the beginning even on a repeated request.
            gameObj_FallCount[i].SetActive(false);
        }

        // 数字あやしい時はとりあえず補正する
        if (num < 1) num = 1;
        // Clamping keeps num-1 within 0..3. num 0 plays the first image and num 9 plays the last.
        if (num > 4) num = 4;

        // 何Fカウントか指定して、アニメ再生開始
        gameObj_FallCount[num - 1].SetActive(true);
    }

    public void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            if (gameObj_FallCount[i].activeSelf)
            {
                // Each image stays active only until its clip completes one pass.
                if (animator[i].GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) gameObj_FallCount[i].SetActive(false);
            }
        }
    }

}
