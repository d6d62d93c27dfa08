/*
 * One row of the save-file list: an array of UILabels indexed by eText, whose text the list
 * manager sets through SetText.
 */
using UnityEngine;

public class FPM_SaveFileItem : MonoBehaviour
{
    public enum eText
    {
        id = 0,
        name,
        date,

        num


    }


    [SerializeField]    UILabel[] _text_list;



    void Awake()
    {
        Ngui_Lib.AddBoxCollider( gameObject, 0f );
    }


    public void SetText(eText type, string text )
    {
        _text_list[ (int)type ].text = text;
    }



}
