/*
 * Workshop menu filter button that adds a check box, found under BasePlane/CheckBox, to the base
 * ButtonFilter. Callers switch the check box's visibility, its checked texture, the base plane's
 * selectable texture and the left arrow mark on their own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// フィルター用ボタン
/// </summary>
public class Menu_Workshop_ButtonFilter : ButtonFilter
{
    GameObject Obj_CheckBox;

    protected override void Awake()
    {
        base.Awake();
        // Looked up once at Awake, so the prefab must have this exact child path before any other
        // method here is called.
        Obj_CheckBox = this.transform.Find("BasePlane/CheckBox").gameObject;
    }

    /// <summary>
    /// オブジェクトの破棄
    /// </summary>
    public override void DeleteElement()
    {
        // The check box is destroyed before the base cleanup runs, so that cleanup never sees it.
        GameObject.Destroy(Obj_CheckBox);
        base.DeleteElement();
    }

    /// <summary>
    /// チェックボックスの表示切替
    /// </summary>
    /// <param name="on">チェックボックスを表示するかどうか</param>
    public void CheckBox(bool on)
    {
        Obj_CheckBox.SetActive(on);
    }

    /// <summary>
    /// チェックマークの表示切替
    /// </summary>
    /// <param name="on">チェックボックスにチェックマークを入れるかどうか</param>
    public void CheckMark(bool on)
    {
        // Only the texture changes here; whether the box shows at all is set separately through
        // CheckBox.
        if (on)
        {
            ngui.changeTexture(Obj_CheckBox, "common_rect_on");
        }
        else
        {
            ngui.changeTexture(Obj_CheckBox, "common_rect");
        }
    }

    /// <summary>
    /// 選択可能・不可の表示切替
    /// </summary>
    /// <param name="flg">フィルターが選択可能かどうか</param>
    public void Set_Selectable(bool flg)
    {
        if (flg)
        {
            ngui.changeTexture(Obj_Base_Plane, "None_button_on");
        }
        else
        {
            ngui.changeTexture(Obj_Base_Plane, "tournament_Nameplate");
        }
    }

    /// <summary>
    /// 左側の矢印を表示/非表示
    /// </summary>
    /// <param name="flg">左側の矢印を表示するかどうか</param>
    public void Set_Mark(bool flg)
    {
        Obj_Mark_Left.SetActive(flg);
    }
}
