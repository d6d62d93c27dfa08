/* Cos_KeyboardInputHandler.cs
 * 
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each action takes the selected UI object from the EventSystem. It classifies the object by its
/// own name, its parent's name and its grandparent's name. It then either opens a menu or sets the
/// shared copyInfo in the context and hands the work to the canvas.
/// </summary>
public static class Cos_KeyboardInputHandler
{
    /// <summary>
    /// コンテキストメニュー表示
    /// </summary>
    public static void ShowContextMenu()
    {
        // Without an EventSystem or a selected object, nothing happens.
        if (!EventSystem.current)
            return;

        Cos_GlobalContext context = Cos_Main.Context;
        GameObject sel_obj = EventSystem.current.currentSelectedGameObject;
        if (!sel_obj)
            return;

        string obj_name = sel_obj.name;

        // The names default to empty, so an object with no parent or grandparent fails those name
        // tests.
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

        // Tests run in a fixed order: Parts, Color, a grandparent named Bui, Button, then a parent
        // named Name. The first branch that opens a menu returns. Parts falls through to the later
        // tests when its layer is Base or has no texture.
        if (obj_name == "Parts")
        {
            // The layer comes from the parent object's name, which must be a key in
            // LayerNameLayerEnumDict.
            Cos_PartsLayerEnum layer = Cos_CmnConst.LayerNameLayerEnumDict[parent_name];
            if (Cos_PartsSetting.inst.IsAssignedTexture(layer) && layer != Cos_PartsLayerEnum.Base)
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_DeleteMenu.inst.Open(layer, Cos_CoseditCanvas.ContextMenuLocation.SelectedItem, sel_obj.transform);
                return;
            }
        }
        // While the colour picker is selecting, no copy and paste menu opens for Color.
        if (obj_name == "Color" && !Cos_CoseditColorPicker.inst.colorSelecting)
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color, sel_obj.transform);
            return;
        }
        if (grandparent_name == "Bui")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume, sel_obj.transform);
            return;
        }
        if (obj_name == "Button")
        {
            // A negative result means the grandparent is not a bank. Only valid banks get a menu.
            int bank_no = Cos_Misc.GetBankNumberFromObjName(grandparent_name);
            if (bank_no >= 0 && context.bank.valid[bank_no])
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                // The bank is recorded in copyInfo before the menu opens, so the menu acts on this
                // bank.
                context.copyInfo.bank.number = bank_no;
                Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume, sel_obj.transform);
                return;
            }
        }
        if (parent_name == "Name")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            Cos_CopyPasteMenu.inst.Open(Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume, sel_obj.transform);
        }
    }
    /// <summary>
    /// コピー処理を実行
    /// </summary>
    public static void Process_Copy()
    {
        if (!EventSystem.current)
            return;

        Cos_GlobalContext context = Cos_Main.Context;
        GameObject sel_obj = EventSystem.current.currentSelectedGameObject;
        if (!sel_obj)
            return;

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

        // Copy sets copyInfo.mode and the matching valid flag before calling the canvas, which
        // acts on that mode. For Color, the layer comes from the grandparent's name, not the
        // parent's.
        if (obj_name == "Color")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color;
            context.copyInfo.color.layer = Cos_CmnConst.LayerNameLayerEnumDict[grandparent_name];
            context.copyInfo.color.valid = true;
            Cos_CoseditCanvas.inst.Process_Copy();
            return;
        }
        else if (grandparent_name == "Bui")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume;
            context.copyInfo.bui.valid = true;
            Cos_CoseditCanvas.inst.Process_Copy();
            return;
        }
        else if (obj_name == "Button")
        {
            int bank_no = Cos_Misc.GetBankNumberFromObjName(grandparent_name);
            // An invalid bank button is not copied. Control falls through to the Name test below.
            if (bank_no >= 0 && context.bank.valid[bank_no])
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume;
                context.copyInfo.bank.number = bank_no;
                context.copyInfo.bank.valid = true;
                Cos_CoseditCanvas.inst.Process_Copy();
                return;
            }
        }
        if (parent_name == "Name")
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
            context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume;
            context.copyInfo.wrestler.valid = true;
            Cos_CoseditCanvas.inst.Process_Copy();
        }
    }
    /// <summary>
    /// ペースト処理を実行
    /// </summary>
    public static void Process_Paste()
    {
        if (!EventSystem.current)
            return;

        Cos_GlobalContext context = Cos_Main.Context;
        GameObject sel_obj = EventSystem.current.currentSelectedGameObject;
        if (!sel_obj)
            return;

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

        // Paste runs only when the matching clipboard entry is valid. The Color and Bui branches
        // return even when nothing was pasted.
        if (obj_name == "Color")
        {
            if (context.copyInfo.color.valid)
            {
                context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color;
                // The destination layer overwrites copyInfo.color.layer before the canvas paste.
                context.copyInfo.color.layer = Cos_CmnConst.LayerNameLayerEnumDict[grandparent_name];
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_CoseditCanvas.inst.Process_Paste();
            }
            return;
        }
        if (grandparent_name == "Bui")
        {
            PartsTexEnum kind = Cos_CmnConst.DropdownPartsKind[context.bui];
            // A Bui paste also needs the copied part kind to equal the kind currently chosen in
            // the Bui dropdown.
            if (context.copyInfo.bui.valid && context.copyInfo.bui.bui == kind)
            {
                context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume;
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_CoseditCanvas.inst.Process_Paste();
            }
            return;
        }
        if (obj_name == "Button")
        {
            int bank_no = Cos_Misc.GetBankNumberFromObjName(grandparent_name);
            if (bank_no >= 0)
            {
                if (context.copyInfo.bank.valid && context.bank.valid[bank_no])
                {
                    context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume;
                    // The destination bank overwrites copyInfo.bank.number, which Process_Copy set
                    // to the source bank.
                    context.copyInfo.bank.number = bank_no;
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                    Cos_CoseditCanvas.inst.Process_Paste();
                }
                // Any bank button returns here, valid or not, so it never reaches the Name test.
                return;
            }
        }
        if (parent_name == "Name")
        {
            if (context.copyInfo.wrestler.valid)
            {
                context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume;
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_CoseditCanvas.inst.Process_Paste();
            }
        }
    }
    /// <summary>
    /// デリート処理を実行
    /// </summary>
    public static void Process_Delete()
    {
        if (!EventSystem.current)
            return;

        GameObject sel_obj = EventSystem.current.currentSelectedGameObject;
        if (!sel_obj)
            return;

        string obj_name = sel_obj.name;

        string parent_name = string.Empty;
        if (sel_obj.transform.parent)
        {
            parent_name = sel_obj.transform.parent.name;
        }

        // Delete only acts on a Parts object whose layer has an assigned texture. The Base layer
        // is never deleted.
        if (obj_name == "Parts")
        {
            Cos_PartsLayerEnum layer = Cos_CmnConst.LayerNameLayerEnumDict[parent_name];
            if (Cos_PartsSetting.inst.IsAssignedTexture(layer))
            {
                if (layer == Cos_PartsLayerEnum.Base)
                    return;
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                Cos_CoseditCanvas.inst.DeleteLayer(layer);
            }
        }
    }





    /// <summary>
    /// 更新
    /// </summary>
    public static void Update()
    {
        //==========================================================================
        // キーの入力に対してのシステム連動
        //==========================================================================

        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // Delete takes priority. Ctrl shortcuts are checked only when Delete was not pressed
            // this frame.
            Process_Delete();
        }
        else if (
            (Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl))
            )
        {
            // While Ctrl is held, C wins over V if both are pressed in the same frame. The pad
            // context-menu button is not checked at all while Ctrl is held.
            if (Input.GetKeyDown(KeyCode.C))
            {
                Process_Copy();
            }
            else if (Input.GetKeyDown(KeyCode.V))
            {
                Process_Paste();
            }
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.ContextMenu))
        {
            // This runs only when neither Delete nor Ctrl applies.
            ShowContextMenu();
        }

        return;
    }
}
