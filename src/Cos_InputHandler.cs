/* Cos_InputHandler.cs
 * 
 */
using System.Collections.Generic;
using System.Windows.Forms;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Its callbacks read and write the shared state in Cos_Main.Context. The class registers itself in
/// inst and keeps the receiver passed to Initialize.
/// </summary>
public class Cos_InputHandler : MonoBehaviour, Cos_ICoseditEvent
{
    /// <summary>
    /// Awake sets this, so the instance that awoke last is the one referenced here.
    /// </summary>
    public static Cos_InputHandler inst;

    /// <summary>
    /// Initialize sets this. OnClickWindowsMenuLoadPresetArea calls it after a preset file loads,
    /// so Initialize must run before that menu is used.
    /// </summary>
    Cos_EventReceiver mReceiver;

    public Cos_InputHandler()
    {
    }

    public void Awake()
    {
        inst = this;
    }

    public void Initialize(Cos_EventReceiver receiver)
    {
        mReceiver = receiver;
    }


    /// <summary>
    /// The keyboard is polled before the pad. In the same call, a keyboard action such as Delete
    /// acts on the current selection before the pad can move the cursor off it.
    /// </summary>
    public void UpdateInput()
    {
        Cos_KeyboardInputHandler.Update();
        Cos_PadInputHandler.Update();
    }



    /// <summary>
    /// 矢印キーの入力に応じてフォーカスを移動する
    /// </summary>
    public static void SelectObject(Selectable sel, KeyCode key)
    {
        // With no current selection the call does nothing and plays no sound.
        if (sel == null)
            return;

        // Each arrow moves focus only if that direction has a navigation neighbour and the
        // neighbour is interactable. The cursor sound plays only when focus actually moves. Any
        // key other than the four arrows is ignored.
        switch (key)
        {
            case KeyCode.LeftArrow:
                // The Selectable is tested through Unity's object-to-bool conversion, so a missing
                // or destroyed neighbour counts as absent.
                if (sel.navigation.selectOnLeft)
                {
                    if (sel.navigation.selectOnLeft.IsInteractable())
                    {
                        EventSystem.current.SetSelectedGameObject(sel.navigation.selectOnLeft.gameObject);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                }
                break;

            case KeyCode.RightArrow:
                if (sel.navigation.selectOnRight)
                {
                    if (sel.navigation.selectOnRight.IsInteractable())
                    {
                        EventSystem.current.SetSelectedGameObject(sel.navigation.selectOnRight.gameObject);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                }
                break;

            case KeyCode.UpArrow:
                if (sel.navigation.selectOnUp)
                {
                    if (sel.navigation.selectOnUp.IsInteractable())
                    {
                        EventSystem.current.SetSelectedGameObject(sel.navigation.selectOnUp.gameObject);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                }
                break;

            case KeyCode.DownArrow:
                if (sel.navigation.selectOnDown)
                {
                    if (sel.navigation.selectOnDown.IsInteractable())
                    {
                        EventSystem.current.SetSelectedGameObject(sel.navigation.selectOnDown.gameObject);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                }
                break;
        }
    }

    //==========================================================
    /// <summary>
    /// コスチュームロード
    /// </summary>
    public void OnLoadCostumeData(CostumeData costume)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        // A fresh appearance record is built. The loaded costume goes in slot 0, and slots 1 to 3
        // get newly initialised empty costumes, so nothing from the previous wrestler is kept.
        WrestlerAppearanceData data = new WrestlerAppearanceData();
        CostumeDataUtility.InitAppearanceData(data);
        data.costumeData[0] = costume;
        data.costumeData[1] = new CostumeData(); CostumeDataUtility.InitCostumeData(data.costumeData[1], false);      // empty
        data.costumeData[2] = new CostumeData(); CostumeDataUtility.InitCostumeData(data.costumeData[2], false);      // empty
        data.costumeData[3] = new CostumeData(); CostumeDataUtility.InitCostumeData(data.costumeData[3], false);      // empty
        // The context is set only after all four slots are filled, so it never receives a partly
        // built record.
        context.Set(data);
    }
    //==========================================================
    /// <summary>
    /// レスラー名選択
    /// </summary>
    public void OnNameClicked()
    {
    }
    //==========================================================
    /// <summary>
    /// 構え選択
    /// </summary>
    public void OnKamaeChanged(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        // The dropdown's option index is stored as-is. OnCostumeBank2Clicked compares this value
        // with 11.
        context.kamae = dropdown.value;
    }
    //==========================================================
    /// <summary>
    /// サイズ選択
    /// </summary>
    public void OnSizeChanged(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        context.size = dropdown.value;
    }
    //==========================================================
    /// <summary>
    /// 全身パーツ選択
    /// </summary>
    public void OnZenshinChanged(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        Dictionary<string, WrestlerAppearanceData> preset_data = Cos_Main.PresetData;
        // Only the currently selected bank is changed. The whole-body choice also overwrites the
        // three sub-part indices with the same dropdown index.
        int bank_no = context.bank.number;
        context.parameter[bank_no].zenshin = dropdown.value;
        context.parameter[bank_no].toubu = dropdown.value;
        context.parameter[bank_no].doubu = dropdown.value;
        context.parameter[bank_no].kyakubu = dropdown.value;
        // The preset is looked up by the option's display text, not by its index. That text must
        // exist as a key in PresetData, or the dictionary indexer throws.
        string key = dropdown.options[dropdown.value].text;
        context.SetPresetZenshin(
            bank_no,
            preset_data[key],
            false);
    }
    public void OnZenshinPreviewChanged(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        Dictionary<string, WrestlerAppearanceData> preset_data = Cos_Main.PresetData;
        // selectedValue, the option under the cursor, is used here rather than value. This lets
        // the preview change while browsing without touching the bank's stored parameters.
        string key = dropdown.options[dropdown.selectedValue].text;
        context.SetPresetPreviewZenshin(preset_data[key]);
    }
    public void OnZenshinSelectCanceled(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;
        Dictionary<string, WrestlerAppearanceData> preset_data = Cos_Main.PresetData;
        int bank_no = context.bank.number;
        // On cancel only zenshin is restored from the committed value, not toubu, doubu or
        // kyakubu. The committed preset is then reapplied with the last argument true.
        context.parameter[bank_no].zenshin = dropdown.value;
        string key = dropdown.options[dropdown.value].text;
        context.SetPresetZenshin(
            bank_no,
            preset_data[key],
            true);
    }
    //==========================================================
    /// <summary>
    /// バンク選択
    /// </summary>
    public void OnCostumeBank1Selected()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        // Selecting a bank that is not valid is silently ignored, with no sound and no change of
        // bank.
        if (context.bank.valid[0])
        {
            context.bank.number = 0;
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
        }
    }
    public void OnCostumeBank2Selected()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        if (context.bank.valid[1])
        {
            context.bank.number = 1;
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
        }
    }
    public void OnCostumeBank3Selected()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        if (context.bank.valid[2])
        {
            context.bank.number = 2;
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
        }
    }
    public void OnCostumeBank4Selected()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        if (context.bank.valid[3])
        {
            context.bank.number = 3;
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
        }
    }

    public void OnCostumeBank1Clicked()
    {
    }
    public void OnCostumeBank2Clicked()
    {
        // The bank buttons keep the valid banks contiguous from bank 0. A bank can be switched off
        // only if the bank after it is off, and switched on only if the bank before it is on.
        // Example: valid [T,T,F,F] with number 1 gives valid [T,F,F,F] and number 0 after a click.
        Cos_GlobalContext context = Cos_Main.Context;
        if (context.bank.valid[1])
        {
            if (!context.bank.valid[2])
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                context.bank.valid[1] = false;
                // If the bank being switched off is the selected one, selection steps back to the
                // previous bank, which the contiguity rule keeps valid.
                if (context.bank.number == 1)
                    context.bank.number--;
            }
        }
        else if (context.kamae != 11 && context.bank.valid[0])
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            context.bank.valid[1] = true;
        }
    }
    public void OnCostumeBank3Clicked()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        if (context.bank.valid[2])
        {
            if (!context.bank.valid[3])
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                context.bank.valid[2] = false;
                if (context.bank.number == 2)
                    context.bank.number--;
            }
        }
        else if (context.bank.valid[1])
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            context.bank.valid[2] = true;
        }
    }
    public void OnCostumeBank4Clicked()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        // The fourth bank has no bank after it, so it can be switched off whenever it is valid.
        if (context.bank.valid[3])
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            context.bank.valid[3] = false;
            if (context.bank.number == 3)
                context.bank.number--;
        }
        else if (context.bank.valid[2])
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            context.bank.valid[3] = true;
        }
    }

    public void OnBuiChanged(Cos_Dropdown dropdown)
    {
        Cos_GlobalContext context = Cos_Main.Context;

        // The previous part kind is read before context.bui is overwritten. Without this order,
        // the old and new direction counts would always match.
        int old_kind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        context.bui = dropdown.value;

        //---------------------------------------
        // デグリーの変換
        //---------------------------------------
        // Type-12 -> Type-8
        int[] preview_dir_degree12to8 = new int[] {0, 1, 1, 2, 3, 3, 4, 5, 5, 6, 7, 7};
        // Type-8 -> Type-12
        int[] preview_dir_degree8to12 = new int[] {0, 1, 3, 4, 6, 8, 9, 11};

        PartsTexEnum new_kind = Cos_CmnConst.DropdownPartsKind[context.bui];
        // The preview direction is remapped only when the new part kind uses a different direction
        // count. Example: going to an 8-direction kind from direction 5 gives 12to8[5] = 3; going
        // back from 3 gives 8to12[3] = 4. A count other than 8 or 12 leaves the direction
        // unchanged.
        if (Cos_CmnConst.PartsPreviewDirMax[(int)new_kind] != Cos_CmnConst.PartsPreviewDirMax[old_kind])
        {
            if (Cos_CmnConst.PartsPreviewDirMax[(int)new_kind] == 8)
            {
                Cos_PartsPreview.inst.partsPreviewDir = preview_dir_degree12to8[Cos_PartsPreview.inst.partsPreviewDir];
            }
            else if (Cos_CmnConst.PartsPreviewDirMax[(int)new_kind] == 12)
            {
                Cos_PartsPreview.inst.partsPreviewDir = preview_dir_degree8to12[Cos_PartsPreview.inst.partsPreviewDir];
            }
        }
    }
    //==========================================================
    /// <summary>
    /// ドロップダウン決定
    /// </summary>
    public void OnDropdownSubmit(Cos_Dropdown dropdown)
    {
        Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
    }
    //==========================================================
    /// <summary>
    /// 地肌色selection
    /// </summary>
    public void OnSkinColorClicked()
    {
        Cos_GlobalContext context = Cos_Main.Context;
        // This is a two-way toggle: any value other than BRIGHT becomes BRIGHT.
        context.skinColor = context.skinColor == Cos_SkinColorChangeEnum.BRIGHT ? Cos_SkinColorChangeEnum.DARK : Cos_SkinColorChangeEnum.BRIGHT;
        Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
    }

    //==========================================================
    /// <summary>
    /// ウィンドウズメニューにマウスカーソルエンター
    /// </summary>
    public void OnPointerEnterWindowsMenu()
    {
    }
    //==========================================================
    /// <summary>
    /// ウィンドウズメニューにマウスカーソルエグジット
    /// </summary>
    public void OnPointerExitWindowsMenu()
    {
    }
    //==========================================================
    /// <summary>
    /// ウィンドウズメニューにマウスカーソルクリック
    /// </summary>
    public void OnClickWindowsMenuFile()
    {
    }
    public void OnClickWindowsMenuLoadPresetArea()
    {
        //------- シンプルなファイルを開くダイアログを作る
        //"new" を使って明示的にオブジェクトの
        //インスタンスを作成する
        //デフォルト
        Dictionary<string, WrestlerAppearanceData> preset_data = Cos_Main.PresetData;
        // The preset list is replaced only after a file has been read, so a cancelled dialog
        // keeps the current presets.
        Dictionary<string, WrestlerAppearanceData> loaded = new Dictionary<string, WrestlerAppearanceData>();
        // The new list always begins with a "-" entry mapped to null, before any entries read from
        // the file.
        loaded.Add("-", null);

        // The filter limits the dialog to .cos files.
        OpenFileDialog ofd = new OpenFileDialog();
        //[ファイルの種類]に表示される選択肢を指定する
        //指定しないとすべてのファイルが表示される
        ofd.Filter = "コスチュームファイル(*.cos)|*.cos";
        //ダイアログを表示する
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            // The file is read into the separate list first. If ReadPresetData throws, the shared
            // list has not yet been cleared.
            Cos_CoseditIO.ReadPresetData(ofd.FileName, loaded);
            // The shared dictionary is cleared and refilled in place rather than replaced. Any
            // code holding the object returned by Cos_Main.PresetData therefore sees the new
            // presets.
            preset_data.Clear();
            foreach (KeyValuePair<string, WrestlerAppearanceData> pair in loaded)
                preset_data.Add(pair.Key, pair.Value);
            mReceiver.OnSelectLoadPresetArea();
        }
        // The dialog is disposed whether the user chose OK or cancelled.
        ofd.Dispose();
    }
    //==========================================================
    /// <summary>
    /// ウィンドウズメニューキャンセル
    /// </summary>
    public void OnCancelWindowsMenu()
    {
    }
    //==========================================================
    /// <summary>
    /// プリセットエリアのデータ選択
    /// </summary>
    public void OnSelectLoadPresetArea()
    {
    }
    //==========================================================
    /// <summary>
    /// カスタムエリアのデータ選択
    /// </summary>
    public void OnSelectLoadWorkArea()
    {
        // Only the current bank is reset: all four part indices go back to 0.
        Cos_GlobalContext context = Cos_Main.Context;
        int bank_no = context.bank.number;
        context.parameter[bank_no].zenshin = 0;
        context.parameter[bank_no].toubu = 0;
        context.parameter[bank_no].doubu = 0;
        context.parameter[bank_no].kyakubu = 0;
    }
    //==========================================================
    /// <summary>
    /// 組み替えサンプルデータ選択
    /// </summary>
    public void OnSelectLoadKumikae()
    {
    }
}
