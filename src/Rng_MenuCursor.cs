/*
 * Makes the cursor pulse. StartAnimation sets the extra scale to 2; each frame shows 1 plus it,
 * then multiplies it by 0.8, giving 3, 2.6, 2.28 and approaching 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Rng_MenuCursor : MonoBehaviour
{

    float m_Scale = 2;

    public Vector3 position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    void Awake()
    {
    }
    void Start()
    {

    }

    void Update()
    {
        float s = 1.0f + m_Scale;
        Vector3 scale = transform.localScale;
        scale.Set(s, s, s);
        transform.localScale = scale;

        m_Scale *= 0.8f;
    }
    public void StartAnimation()
    {
        m_Scale = 2.0f;
    }
}
