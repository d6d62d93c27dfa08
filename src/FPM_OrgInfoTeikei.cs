/*
 * Shows one partner organisation's row: its name, a fixed partner status text and the remaining
 * cooperation months, along with a button created at runtime from a prefab. Awake must run before
 * SetBtnState or IsHitBtn, because both use the button it creates. Callers then set the name and
 * month, poll IsHitBtn each frame and switch the button sprite with SetBtnState.
 */
using UnityEngine;

public class FPM_OrgInfoTeikei : MonoBehaviour {

    public enum eBtnState
    {
        off,
        on,
        confirm,
    }

    /// <summary>
    /// Index into _text_list, so the labels must be assigned in this order, and at least the first
    /// three are read here.
    /// </summary>
    enum eText
    {
        name = 0,
        state,
        month,
        num,
    }


    [SerializeField] UILabel[] _text_list;
    [SerializeField] Transform _btn_parent;
    [SerializeField] GameObject _btn_prefab;

    GameObject _btn;


    private void Awake()
    {
        // ボタン用オブジェクト生成
        _btn = GameObject.Instantiate( _btn_prefab,_btn_parent,false);

        UISprite sprite = _btn.GetComponent<UISprite>();
        // Sprite depth 14 and label depth 15 keep the caption drawn above the button face.
        sprite.depth = 14;


        UILabel label = _btn.gameObject.transform.GetChild(0).gameObject.GetComponent<UILabel>();
        label.text = FP_StringData.FP_ReturnButton[(int)SaveData.GetLanguage()];
        label.depth = 15;
        Ngui_Lib.AddBoxCollider(_btn, 0.0f);

        // 文字
        _text_list[(int)eText.state].text = FP_StringData.OrgSelect_Partner[(int)SaveData.GetLanguage()];
    }

    /// <summary>
    /// 団体名
    /// </summary>
    public void SetOrgName(string name)
    { 
        _text_list[(int)eText.name].text = name;
    }

    public void SetMonth(int month)
    {
       _text_list[(int)eText.month].text = string.Format(FP_StringData.Cooperation_Remaining[(int)SaveData.GetLanguage()],month);
    }

    /// <summary>
    /// ボタン押されてるか
    /// </summary>
    public bool IsHitBtn()
    {
        bool ret = false;

        // The button counts as pressed only when the object under the pointer is this exact button
        // instance.
        if ( Menu_MouseInput.GetHiTObject() == _btn )
        {
            ret = true;
        }
        return ret;
    }
    /// <summary>
    /// ボタンの状態を変える
    /// </summary>
    public void SetBtnState(eBtnState state)
    {
        UISprite sprite = _btn.GetComponent<UISprite>();

        switch ( state )
        {
            case eBtnState.off:
                sprite.spriteName = "dialog_button_01";
                break;

            case eBtnState.on:
                sprite.spriteName = "dialog_button_02";
                break;

            case eBtnState.confirm:
                sprite.spriteName = "dialog_button_04";
                break;
        }
    }


}
