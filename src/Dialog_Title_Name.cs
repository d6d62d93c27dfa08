/*
 * Drives a title plate built with NGUI: Awake caches the BasePlane object and its Label and Title
 * children, and the public setters then change the label text, the plate's position, the sprite
 * sizes and the sprite textures. Awake has to run before any setter, because each setter uses
 * those cached objects.
 */
using UnityEngine;
using Rewired;

public class Dialog_Title_Name : MonoBehaviour
{
    GameObject Obj_BasePlane;

    GameObject TitleMatch_Name;
    GameObject Obj_Title;

    Ngui_Lib ngui;

    void Awake()
    {
        // The cached instance is used only for changeTexture; setText is called statically.
        ngui = Menu_ResourceManager.Get_Ngui();

        // These paths are relative to this object, so a missing child makes Find return null and
        // the .gameObject access throws.
        Obj_BasePlane = transform.Find("BasePlane").gameObject;
        TitleMatch_Name = transform.Find("BasePlane/Label").gameObject;
        Obj_Title = transform.Find("BasePlane/Title").gameObject;
    }

    void Start()
    {
      
    }

    public void Set_TitleMatch_Name(string name)
    {
        Ngui_Lib.setText(TitleMatch_Name, name);

    }

    public void Set_TitleMatch_NamePosition(Vector3 pos)
    {
        Obj_BasePlane.transform.localPosition = pos;

    }

    /// <summary>
    /// With no arguments the frame is 420 by 65; Set_TitleMatch_NameChange passes 520 and keeps the
    /// height of 65.
    /// </summary>
    public void Set_TitleMatch_FrameSize(int wight=420, int height=65)
    {
        UISprite uIPanel = Obj_BasePlane.GetComponent<UISprite>();

        UIWidget widget = uIPanel.GetComponent<UIWidget>();

        widget.width = wight;
        widget.height = height;
    }


    public void Set_TitleMatch_FrameChange(string sprite_name)
    {
        ngui.changeTexture(Obj_BasePlane,sprite_name);
    }


    /// <summary>
    /// Widens the frame to 520, fixes the title at 558 by 16, then shows "League_Name" when league
    /// is true and "Tournament_Name" otherwise.
    /// </summary>
    public void Set_TitleMatch_NameChange(bool league = false)
    {
        Set_TitleMatch_FrameSize(520);
        UISprite uIPanel = Obj_Title.GetComponent<UISprite>();

        UIWidget widget = uIPanel.GetComponent<UIWidget>();

        widget.width = 558;
        widget.height = 16;

        if (league)
        {
            ngui.changeTexture(Obj_Title, "League_Name");
        }
        else
        {
            ngui.changeTexture(Obj_Title, "Tournament_Name");
        }
    }


    public void Set_TitleMatch_NameSize(UIWidget.Pivot pivot, int width=274,int height=16)
    {
        UISprite uIPanel = Obj_Title.GetComponent<UISprite>();

        UIWidget widget = uIPanel.GetComponent<UIWidget>();

        // The pivot is set before the size; the size defaults to 274 by 16.
        widget.pivot = pivot;

        widget.width = width;
        widget.height = height;
    }

    void Update()
    {

    }

}
