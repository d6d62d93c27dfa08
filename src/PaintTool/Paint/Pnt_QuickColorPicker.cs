/*
 * Manages the quick colour swatches among this object's children and exposes itself through a
 * static instance set in Awake. Awake wires each swatch. Picking one sets the main colour picker
 * on Pnt_PaintOperation. Starting select mode hides the cursor, flags the swatch and records it as
 * the active one, and ending the mode undoes all three. SetupColor loads swatch colours, and
 * SetColorToWorkData saves them into the shared work data.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PaintTool.Paint
{
public class Pnt_QuickColorPicker : MonoBehaviour
{
    private Pnt_OperationQuickPickerColor[] m_Color;

    // シングルトンの定義 ============
    static private Pnt_QuickColorPicker s_Inst;
    static public Pnt_QuickColorPicker GetInst()
    {
        return s_Inst;
    }
    // ==============================

    void Awake()
    {

        // シングルトンの初期化
        s_Inst = this;


        m_Color = GetComponentsInChildren<Pnt_OperationQuickPickerColor>();

        // イベントの登録
        for (int i = 0; i < m_Color.Length; i++)
        {
            m_Color[i].onColorSelected.AddListener(
                (color) =>
                {
                    Pnt_PaintOperation.GetInst().colorPicker.color = color;
                }
                );

            m_Color[i].onColorSelectModeStart.AddListener(
                (qcp) =>
                {
                    Cursor.visible = false;
                    qcp.colorChangeHandler = true;
                    Pnt_PaintOperation.GetInst().quickPickerColorSelectMode = qcp;
                }
                );

            m_Color[i].onColorSelectModeEnd.AddListener(
                (qcp) =>
                {
                    Cursor.visible = true;
                    qcp.colorChangeHandler = false;
                    Pnt_PaintOperation.GetInst().quickPickerColorSelectMode = null;
                }
                );
        }            
    }

    // Use this for initialization
    void Start()
	{
            
	}

    // Update is called once per frame
    void Update()
    {
        
	}

    public void SetupColor(Color[] color)
    {
        // The loop runs over the swatches, so the given array needs at least that many colours.
        for (int i = 0; i < m_Color.Length; i++)
        {
            m_Color[i].color = color[i];

        }
    }

    public void SetColorToWorkData()
    {
        Pnt_WorkData work = Pnt_PaintToolGlobal.GetInst().workData;

        // This loop runs over the work data array, which must not be longer than the swatch list.
        for (int i = 0; i < work.quickPickerColor.Length; i++)
        {
            work.quickPickerColor[i] = m_Color[i].color;
        }
    }
}
}
