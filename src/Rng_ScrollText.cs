/*
 * Moves the Text on this object from the start anchor toward the end anchor by a fixed step each
 * frame, jumps back to the start on arrival and loops. StartScroll resets the position and turns
 * the loop on. OnDisable turns it off, so StartScroll has to be called again after the object is
 * re-enabled. The Text and its RectTransform are fetched on first access.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rng_ScrollText : MonoBehaviour
{
    //-- private ---------------------------------------------------
    // Text컴포넌트.
    private Text    m_Text;
    
    // RectTransform컴포넌트.
    private RectTransform   m_TextTrans;

    //-- inspector ---------------------------------------------------
    // 시작좌표.
    [SerializeField]
    private RectTransform   m_Start;
    
    // 종료좌표.
    [SerializeField]
    private RectTransform   m_End;

    // 스크롤판단.
    private bool    m_IsScroll  = false;

    // 스크롤 속도.
    [SerializeField]
    private int     m_Speed     = 2;

    //-- ゲッター ---------------------------------------------------
    public string   text
    {
        get
        {
            if(m_Text == null)
            {
                m_Text  = this.GetComponent<Text>();
            }
            
            return m_Text.text;
        }
        set
        {
            if( m_Text == null)
            {
                m_Text  = this.GetComponent<Text>();
            }
            
            m_Text.text   = value;
        }
    }

    private RectTransform   textTrans
    {
        get
        {
            if( m_TextTrans == null)
            {
                m_TextTrans = this.GetComponent<Text>().rectTransform;
			}
            return  m_TextTrans;
        }
    }

    public int speed
    {
        get { return m_Speed; }
        set { m_Speed = value; }
    }
    
    //---------------------------------------------------------------------------
    private void Awake()
    {
    }

    //---------------------------------------------------------------------------
    private void Start()
    {
    }

    //---------------------------------------------------------------------------
    private void Update()
    {
        if( m_IsScroll )
        {
            // Each Update moves the text speed units along the unit direction, without scaling by
            // frame time. For example, speed 2 from (0,0) toward (100,0) moves 2 per frame.
            Vector2 direction   = (m_End.anchoredPosition - m_Start.anchoredPosition).normalized * speed;
            textTrans.anchoredPosition   = textTrans.anchoredPosition + direction;

            // 目的座標に近づいたら座標をリセットする
            if( Vector2.Distance(m_End.anchoredPosition, textTrans.anchoredPosition) < Mathf.Abs(speed))
            {
                textTrans.anchoredPosition   = m_Start.anchoredPosition;
            }
        }
    }

    //-------------------------------------------------------------------------
    private void OnDisable()
    {
        m_IsScroll  = false;
    }

    //-------------------------------------------------------------------------
    public void StartScroll()
    {
        textTrans.anchoredPosition   = m_Start.anchoredPosition;
        m_IsScroll              = true;
    }
}
