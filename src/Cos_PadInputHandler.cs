/* Cos_PadInputHandler.cs
 * 
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Cos_PadInputHandler
{
    /// <summary>
    /// The match is exact and case-sensitive: "Base" and "Layer0" to "Layer9" only.
    /// </summary>
    private static bool IsPartsSettingObjectName(string name)
    {
        if (
            name == "Base" ||
            name == "Layer0" ||
            name == "Layer1" ||
            name == "Layer2" ||
            name == "Layer3" ||
            name == "Layer4" ||
            name == "Layer5" ||
            name == "Layer6" ||
            name == "Layer7" ||
            name == "Layer8" ||
            name == "Layer9")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// ポップアップメニューを開く
    /// </summary>
    private static void OpenContextMenu(GameObject sel_obj)
    {
        // The routing mirrors the keyboard context menu, with two differences. Color is tested
        // before Parts. A Button object always returns, even for an invalid bank, so it never
        // reaches the Name test.
        if (sel_obj == null)
        {
            return;
        }
        Cos_GlobalContext context = Cos_Main.Context;

        string obj_name = sel_obj.name;

        string parent_name = string.Empty;
        string grandparent_name = string.Empty;
        if (sel_obj.transform.parent)
        {
            parent_name = sel_obj.transform.parent.name;
            if (sel_obj.transform.parent.parent)
            {
                grandparent_name = sel_obj.transform.parent.parent.name;
            }
        }

        if (obj_name == "Color" && !Cos_CoseditColorPicker.inst.colorSelecting)
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color, sel_obj.transform);
            return;
        }
        if (obj_name == "Parts")
        {
            Cos_PartsLayerEnum layer = Cos_CmnConst.LayerNameLayerEnumDict[parent_name];
            if (Cos_PartsSetting.inst.IsAssignedTexture(layer) && layer != Cos_PartsLayerEnum.Base)
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_DeleteMenu.inst.Open(layer, Cos_CoseditCanvas.ContextMenuLocation.SelectedItem, sel_obj.transform);
                return;
            }
        }
        if (grandparent_name == "Bui")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume, sel_obj.transform);
            return;
        }
        if (obj_name == "Button")
        {
            int bank_no = Cos_Misc.GetBankNumberFromObjName(grandparent_name);
            if (bank_no >= 0 && context.bank.valid[bank_no])
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                context.copyInfo.bank.number = bank_no;
                Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume, sel_obj.transform);
            }
            return;
        }
        if (parent_name == "Name")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume, sel_obj.transform);
        }
    }
    /// <summary>
    /// カーソルの移動
    /// </summary>
    public static void MoveCursor()
    {
        // プレビュー中は操作を抑制
        if (Cos_CoseditColorPicker.inst.colorSelecting)
            return;

        // プレビュー中は操作を抑制
        if (Cos_PartsPreview.inst.partsPreviewSelecting)
            return;

        // 選択中は操作を抑制
        if (Cos_PartsSelectWindow.inst.partsSelecting)
            return;

        // 変更中は操作を抑制
        if (Cos_ParameterSetting.inst.scaleChanging)
            return;

        // 選択されているもの
        GameObject sel_obj = null;
        // sel stays null when there is no EventSystem or selection. SelectObject then returns
        // without moving.
        Selectable sel = null;
        if (EventSystem.current != null)
        {
            sel_obj = EventSystem.current.currentSelectedGameObject;
            if (sel_obj != null)
            {
                sel = sel_obj.GetComponent<Selectable>();
            }
        }

        // フォーカスの切り替え
        bool do_keycode = false;
        KeyCode keycode = KeyCode.None;
        // Directions are checked left, right, up, down, and the first repeating one wins. Each is
        // turned into an arrow KeyCode so the pad shares SelectObject with arrow-key navigation.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            do_keycode = true;
            keycode = KeyCode.LeftArrow;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            do_keycode = true;
            keycode = KeyCode.RightArrow;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            do_keycode = true;
            keycode = KeyCode.UpArrow;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            do_keycode = true;
            keycode = KeyCode.DownArrow;
        }
        if (do_keycode)
        {
            Cos_InputHandler.SelectObject(sel, keycode);
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public static void Update()
    {
        // The selection is captured before MoveCursor. If the Y button is pressed in the same
        // frame as a cursor move, the menu opens for the object that was selected before the move.
        GameObject sel_obj = null;
        if (EventSystem.current != null)
        {
            sel_obj = EventSystem.current.currentSelectedGameObject;
        }

        MoveCursor();

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
        {
            OpenContextMenu(sel_obj);
        }
    }
}
