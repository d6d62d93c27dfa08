using UnityEngine;
using UnityEngine.UI;


// メニュー項目選択時の点滅マーク
public class Blt_MenuMarker : MonoBehaviour
{
    // プロパティ ---------------------------------------------------------------
    // 位置座標
    public Vector3 position {
        get { return transform.position; }
        set { transform.position = value; }
    }


    // 変数 ---------------------------------------------------------------------
    private float m_Scale = 2.0f; // 画像のサイズ

    // Initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // m_Scale decays by 0.8 each frame, so the mark starts at 3x and eases to 1x: 3.0, 2.6,
        // 2.28 and so on.
        float scale = 1.0f + m_Scale;
        Vector3 pos = transform.localScale;
        pos.Set(scale, scale, scale);
        transform.localScale = pos;
        // The decay is per frame, not per second, so the animation runs faster at higher frame
        // rates.
        m_Scale *= 0.8f;
    }

    // start animation
    public void StartAnimation()
    {
        // Restarts the shrink from 3x even if a previous one is still running.
        m_Scale = 2.0f;
    }
}
