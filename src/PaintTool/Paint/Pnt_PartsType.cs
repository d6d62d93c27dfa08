/*
 * Label component that shows a part type as text and tints its background: light grey for a known
 * type, dark grey for Unknown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
public class Pnt_PartsType : MonoBehaviour
{
    private Text m_Text;
    private Image m_Background;

    private Color m_ColorValid = new Color32(200, 200, 200, 255);
    private Color m_ColorInValid = new Color32(100, 100, 100, 255);

    public PartsTypeEnum type
    {
        set {
            if (value == PartsTypeEnum.Unknown)
            {
                m_Text.text = string.Empty;

                m_Background.color = m_ColorInValid;
            }
			else
			{
				// The enum value indexes the name table and a fixed suffix is appended. The setter
				// needs Awake to have found the Text and Image first.
				m_Text.text = Pnt_PaintToolConst.PartsTypeName[(int)value] + "パーツ";
				m_Background.color = m_ColorValid;
			}
		}
    }


	void Awake()
    {

        m_Text = GetComponentInChildren<Text>();

        m_Background = transform.Find("Background").GetComponent<Image>();

        
	}

	// Use this for initialization
	void Start ()
    {
        
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        

	}
}
}
