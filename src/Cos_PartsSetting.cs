/*
 * Manages the column of ten layer slots for the parts kind chosen in the dropdown. It fills each
 * Cos_PartsLayer from context.parts for the current bank, decides which slots are enabled, deletes
 * the selected layer on the X button, and reorders layers by mouse drag or by holding Confirm and
 * pressing up or down. A reorder swaps the four parallel arrays of context.parts in place (texture
 * ID, forceParts, color and contrast), then redraws the slots, Cos_PartsPreview and
 * Cos_PosePreview. Update blocks layer input while the parts select window is open, and after it
 * closes or the skip dialog changes, until the closing button is released, so one press is not
 * handled twice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_PartsSetting : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other components can reach this single instance.
    /// </summary>
    public static Cos_PartsSetting inst;

    // パーツ枠の背景画像
    [SerializeField]
    private Sprite sprite_Button_On;
    [SerializeField]
    private Sprite sprite_Button_Off;

    // パーツ種別に対するドロップダウンリスト
    public Cos_Dropdown dropdown_PartsKind;

    // パーツ表示用のオブジェクト群
    public Cos_PartsLayer[] layer;

    // スワップモードか
    private bool isSwapMode;

    // ドラッグしてるパーツ
    private Cos_PartsLayerEnum draggingLayer;

    // スワップした
    public bool swapped;
    /// <summary>
    /// The swapped field records that at least one swap happened during the current press or drag.
    /// On release, Update_SwapLayer uses it to decide whether the release still counts as a push of
    /// the slot.
    /// </summary>
    private void Awake() {
        inst = this;

        // parts object.
        layer = new Cos_PartsLayer[10];
        // Slot 0 is "Base" and slots 1 to 9 are "Layer1" to "Layer9" under Column0. The array
        // index equals the Cos_PartsLayerEnum value.
        layer[0] = transform.Find("Column0/Base").GetComponent<Cos_PartsLayer>();
        for (int i = 1; i < 10; ++i) {
            layer[i] = transform.Find("Column0/Layer" + i).GetComponent<Cos_PartsLayer>();
        }
    }

    /// <summary>
    /// Last value seen of the select window's flag. A difference means the window has just closed.
    /// </summary>
    private bool partsSelecting;
    private bool partsSelectingChange;

    /// <summary>
    /// Last value seen of context.skipDialogInfo.isSkip, compared the same way.
    /// </summary>
    private bool skipDialog;
    private bool skipDialogChange;

    /// <summary>
    /// When set, the next Confirm press only clears it and does not enter swap mode.
    /// </summary>
    public bool isSkipKeyInput;

    /// <summary>
    /// The dropdown options come from Cos_CmnConst.PartsName, and the listeners only play sounds.
    /// Each slot is initialized with its enum before it is filled and enabled.
    /// </summary>
    public void Initialize() {
        dropdown_PartsKind.ClearOptions();
        List<string> nameList = new List<string>(Cos_CmnConst.PartsName);
        dropdown_PartsKind.AddOptions(nameList);
        dropdown_PartsKind.onCreateDropdownList += () => Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        dropdown_PartsKind.onItemDecided.AddListener(_ => Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT));
        dropdown_PartsKind.onPointerEnterItem.AddListener(() => Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR));
        dropdown_PartsKind.onSelectCanceled.AddListener(() => Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL));

        for (int i = 0; i < 10; ++i) {
            layer[i].Initialize((Cos_PartsLayerEnum)i);
        }

        SetAllLayerParts();
        SetLayerActive();
    }

    public void SetButtonHighlight_Dropdown(bool sw) {
        Image image = dropdown_PartsKind.gameObject.GetComponent<Image>();

        if (sw) {
            image.sprite = sprite_Button_On;
        } else {
            image.sprite = sprite_Button_Off;
        }
    }

    /// <summary>
    /// Reads the ID the slot recorded, not context.parts, so the result reflects the last
    /// SetLayerParts call.
    /// </summary>
    public bool IsAssignedTexture(Cos_PartsLayerEnum l) {
        if (string.IsNullOrEmpty(layer[(int)l].mTexID)) {
            return false;
        } else {
            return true;
        }
    }

    /// <summary>
    /// Slot i takes context.parts[bank.number] at [kind, i].
    /// </summary>
    public void SetAllLayerParts() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];
        int iType = context.bank.number;

        for (int i = 0; i < 10; ++i) {
            int contrast = context.parts[iType].contrast[iKind, i];
            SetLayerParts((Cos_PartsLayerEnum)i, context.parts[iType].layerTex[iKind, i], context.parts[iType].forceParts[iKind, i], context.parts[iType].color[iKind, i], contrast);
        }
    }

    public void SetAllLayerPartsPreview() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        for (int i = 0; i < 10; ++i) {
            int contrast = context.tempPartsInfo.contrast[iKind, i];
            SetLayerParts((Cos_PartsLayerEnum)i, context.tempPartsInfo.layerTex[iKind, i], context.tempPartsInfo.forceParts[iKind, i], context.tempPartsInfo.color[iKind, i], contrast);
        }
    }

    /// <summary>
    /// The same contrast value hl is passed both to the texture and as the highlight value.
    /// </summary>
    public void SetLayerParts(Cos_PartsLayerEnum layerEnum, string texID, bool isForceParts, Color color, int hl) {
        layer[(int)layerEnum].SetPartsTex(texID, hl);
        layer[(int)layerEnum].SetPartsColor(color);
        layer[(int)layerEnum].SetForceParts(isForceParts);
        layer[(int)layerEnum].SetHighlightValue(hl);
    }

    /// <summary>
    /// Slot rule. The base is always on. Slot i is enabled only if every earlier slot holds a
    /// texture and slot i is not forceParts. The first empty slot stays enabled and every later
    /// slot is disabled. Example: with textures in 0 and 1 and slot 2 empty, slots 1 and 2 are
    /// enabled and 3 to 9 are disabled.
    /// </summary>
    public void SetLayerActive() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];
        int type = context.bank.number;

        bool blank = false;

        layer[0].SetActive(true);
        if (string.IsNullOrEmpty(context.parts[type].layerTex[iKind, 0])) {
            blank = true;
        }

        for (int i = 1; i < 10; ++i) {
            if (i < 10 && !blank) {
                if (!context.parts[type].forceParts[iKind, i]) {
                    layer[i].SetActive(true);
                } else {
                    layer[i].SetActive(false);
                }
            } else {
                layer[i].SetActive(false);
            }

            if (!blank && string.IsNullOrEmpty(context.parts[type].layerTex[iKind, i])) {
                blank = true;
            }
        }

        // Turns the background text on for slots 1 to 9.
        for (int i = 1; i < 10; ++i) {
            if (i < 10) {
                layer[i].SetBGTextActive(true);
            } else {
                layer[i].SetBGTextActive(false);
            }
        }
    }
    /// <summary>
    /// Applies the same rule as SetLayerActive, but to context.tempPartsInfo.
    /// </summary>
    public void SetLayerActivePreview() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        bool blank = false;

        layer[0].SetActive(true);
        if (string.IsNullOrEmpty(context.tempPartsInfo.layerTex[iKind, 0])) {
            blank = true;
        }

        for (int i = 1; i < 10; ++i) {
            if (i < 10 && !blank) {
                if (!context.tempPartsInfo.forceParts[iKind, i]) {
                    layer[i].SetActive(true);
                } else {
                    layer[i].SetActive(false);
                }
            } else {
                layer[i].SetActive(false);
            }

            if (!blank && string.IsNullOrEmpty(context.tempPartsInfo.layerTex[iKind, i])) {
                blank = true;
            }
        }

        for (int i = 1; i < 10; ++i) {
            if (i < 10) {
                layer[i].SetBGTextActive(true);
            } else {
                layer[i].SetBGTextActive(false);
            }
        }
    }

    public void SetPartsColor(Cos_PartsLayerEnum layerEnum, Color color) {
        layer[(int)layerEnum].SetPartsColor(color);
    }

    // 選択中のオブジェクトから Enum を得る
    private Cos_PartsLayerEnum GetSelectedLayer() {
        for (int i = 0; i < 10; ++i) {
            if (layer[i].IsSelected()) {
                return (Cos_PartsLayerEnum)i;
            }
        }

        // 不都合時
        return Cos_PartsLayerEnum.Unknown;
    }

    /// <summary>
    /// The base slot cannot be deleted. The removal itself is done by Cos_CoseditCanvas.
    /// </summary>
    private void DeleteLayer() {
        Cos_PartsLayerEnum engLayer = GetSelectedLayer();
        // 選択されていない
        if (engLayer == Cos_PartsLayerEnum.Unknown) {
            return;
        }

        // 選択されているのはカラーベースレイヤー
        if ((int)engLayer == 0) {
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

        // 削除
        Cos_CoseditCanvas.inst.DeleteLayer(engLayer);
    }

    // ドラッグ開始
    public void StartDrag(Cos_PartsLayerEnum l) {
        // 変数登録
        draggingLayer = l;
        // isSwapMode lets OnPointerEnter react. It also makes Update_SwapLayer treat the next
        // Confirm release as the end of a swap.
        isSwapMode = true;

        // ヘッダーボタンの無効化
        var e = FindObjectsOfType<Cos_MouseEventSoundHandler>();
        for (int i = 0; i < e.Length; ++i) {
            e[i].enabled = false;
        }

        // パーツボタンのサウンド無効化
        for (int i = 0; i < 10; ++i) {
            layer[i].DisableSoundHandler();
        }
    }

    // ドラッグ終了
    public void EndDrag() {
        // Does nothing unless a drag or swap is in progress, so a second call is harmless.
        if (!isSwapMode) {
            return;
        }

        // 掴んでいたオブジェクトのナビゲーションを通常状態に戻す
        layer[(int)draggingLayer].SetDefaultNavigation();

        // 変数初期化
        draggingLayer = Cos_PartsLayerEnum.Unknown;
        isSwapMode = false;
        // Clearing swapped here also resets it for Update_SwapLayer.
        swapped = false;

        // 無効化した MouseEventSoundHandler を復活させる
        var e = FindObjectsOfType<Cos_MouseEventSoundHandler>();
        for (int i = 0; i < e.Length; ++i) {
            e[i].enabled = true;
        }

        // パーツボタンのサウンド復活
        for (int i = 0; i < 10; ++i) {
            layer[i].RevertSoundHandler();
        }
    }

    /// <summary>
    /// While dragging, entering slot l walks one step at a time from the dragged slot toward l. The
    /// dragged part is swapped with each filled, non-base slot on the way, so the parts it passes
    /// shift by one. Example: dragging 2 onto 5 with 3 to 5 filled swaps 2 with 3, 3 with 4 and 4
    /// with 5, which ends with the part in 5 and the old parts 3, 4, 5 in 2, 3, 4.
    /// </summary>
    public void OnPointerEnter(Cos_PartsLayerEnum l) {
        // ドラッグ中じゃないともう使わない
        if (!isSwapMode) {
            return;
        }

        Cos_GlobalContext context = Cos_Main.Context;
        int iType = context.bank.number;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        // 自分の場所なら終わる
        if (draggingLayer == l) {
            return;
        }

        // The base and empty slots cannot be dragged.
        if (draggingLayer == 0 || string.IsNullOrEmpty(context.parts[iType].layerTex[iKind, (int)draggingLayer])) {
            return;
        }

        // The step is +1 or -1, stored as an enum value for the arithmetic below.
        Cos_PartsLayerEnum diffPos = (int)draggingLayer < (int)l ? (Cos_PartsLayerEnum)1 : (Cos_PartsLayerEnum)(-1);
        Cos_PartsLayerEnum beforePos = (Cos_PartsLayerEnum)((int)draggingLayer + (int)diffPos);

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

        while (true) {
            // Empty slots and the base are skipped, but the walk continues past them. A later swap
            // then jumps the dragged part over the gap.
            if ((int)beforePos != 0 && !string.IsNullOrEmpty(context.parts[iType].layerTex[iKind, (int)beforePos])) {
                string texID_old = context.parts[iType].layerTex[iKind, (int)beforePos];
                bool isForceParts_old = context.parts[iType].forceParts[iKind, (int)beforePos];
                Color color_old = context.parts[iType].color[iKind, (int)beforePos];
                int hl_old = context.parts[iType].contrast[iKind, (int)beforePos];

                context.parts[iType].layerTex[iKind, (int)beforePos] = context.parts[iType].layerTex[iKind, (int)draggingLayer];
                context.parts[iType].forceParts[iKind, (int)beforePos] = context.parts[iType].forceParts[iKind, (int)draggingLayer];
                context.parts[iType].color[iKind, (int)beforePos] = context.parts[iType].color[iKind, (int)draggingLayer];
                context.parts[iType].contrast[iKind, (int)beforePos] = context.parts[iType].contrast[iKind, (int)draggingLayer];

                context.parts[iType].layerTex[iKind, (int)draggingLayer] = texID_old;
                context.parts[iType].forceParts[iKind, (int)draggingLayer] = isForceParts_old;
                context.parts[iType].color[iKind, (int)draggingLayer] = color_old;
                context.parts[iType].contrast[iKind, (int)draggingLayer] = hl_old;

                // Swap navigation and selection follow the part to its new slot, so further
                // hovering continues from there.
                layer[(int)draggingLayer].SetDefaultNavigation();
                layer[(int)beforePos].SetSwapNavigation();
                layer[(int)beforePos].SelectPartsButton();

                draggingLayer = beforePos;

                // Everything is redrawn after each step, so a long walk redraws several times
                // within one event.
                SetAllLayerParts();
                SetLayerActive();
                Cos_PartsPreview.inst.SetAllPartsTex();
                Cos_PosePreview.inst.Refresh();

                // Slot sounds are muted again after the redraw, the same as in StartDrag.
                for (int i = 0; i < 10; ++i) {
                    layer[i].DisableSoundHandler();
                }

                swapped = true;
            }

            if (beforePos == l) {
                break;
            }

            beforePos = (Cos_PartsLayerEnum)((int)beforePos + (int)diffPos);
        }
    }

    /// <summary>
    /// Swaps every stored attribute of two slots and redraws. dest must be between Layer1 and Layer9 and
    /// must hold a texture, so nothing is ever swapped into the base or into an empty slot. An
    /// Unknown dest from Update_SwapLayer is expected to fail the range check.
    /// </summary>
    public void SwapLayer(Cos_PartsLayerEnum src, Cos_PartsLayerEnum dest) {
        Cos_GlobalContext context = Cos_Main.Context;
        int iType = context.bank.number;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        // 入れ替え先がおかしいとき
        if ((int)dest < (int)Cos_PartsLayerEnum.Layer1) {
            return;
        }
        if ((int)dest > (int)Cos_PartsLayerEnum.Layer9) {
            return;
        }

        // 入れ替え先のレイヤーのテクスチャが空のとき
        if (string.IsNullOrEmpty(context.parts[iType].layerTex[iKind, (int)dest])) {
            return;
        }

        string texID_old = context.parts[iType].layerTex[iKind, (int)dest];
        bool isForceParts_old = context.parts[iType].forceParts[iKind, (int)dest];
        Color color_old = context.parts[iType].color[iKind, (int)dest];
        int hl_old = context.parts[iType].contrast[iKind, (int)dest];

        // src is not checked. Update_SwapLayer passes only a non-base slot that holds a texture.
        context.parts[iType].layerTex[iKind, (int)dest] = context.parts[iType].layerTex[iKind, (int)src];
        context.parts[iType].forceParts[iKind, (int)dest] = context.parts[iType].forceParts[iKind, (int)src];
        context.parts[iType].color[iKind, (int)dest] = context.parts[iType].color[iKind, (int)src];
        context.parts[iType].contrast[iKind, (int)dest] = context.parts[iType].contrast[iKind, (int)src];

        context.parts[iType].layerTex[iKind, (int)src] = texID_old;
        context.parts[iType].forceParts[iKind, (int)src] = isForceParts_old;
        context.parts[iType].color[iKind, (int)src] = color_old;
        context.parts[iType].contrast[iKind, (int)src] = hl_old;

        // Swap navigation moves to dest, but unlike OnPointerEnter the selection is not moved
        // here.
        layer[(int)src].SetDefaultNavigation();
        layer[(int)dest].SetSwapNavigation();

        swapped = true;

        SetAllLayerParts();
        SetLayerActive();
        Cos_PartsPreview.inst.SetAllPartsTex();
        Cos_PosePreview.inst.Refresh();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
    }

    /// <summary>
    /// Pad reordering. Pressing Confirm on a slot enters swap mode. While Confirm is held, Up or
    /// Down swaps the slot with its neighbour. Releasing Confirm with no swap made counts as a
    /// normal push of the slot.
    /// </summary>
    private void Update_SwapLayer() {
        Cos_PartsLayerEnum engLayer = GetSelectedLayer();
        // 選択されていない
        if (engLayer == Cos_PartsLayerEnum.Unknown) {
            return;
        }

        Cos_GlobalContext context = Cos_Main.Context;
        int type = context.bank.number;
        int kind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        // ボタン押下時
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            if (isSkipKeyInput) {
                isSkipKeyInput = false;
                return;
            }

            layer[(int)engLayer].SetSwapNavigation();

            // スワップの始まり
            isSwapMode = true;

        } else if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.Confirm)) {
            if (isSwapMode) {
                layer[(int)engLayer].SetDefaultNavigation();

                if (!swapped) {
                    layer[(int)engLayer].PartsLayerPushed();
                }
                isSwapMode = false;
            }
            // Reset on every release, so each press starts with no swaps recorded.
            swapped = false;

            //ボタン押下中
        } else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.Confirm)) {
            if (!isSwapMode) {
                return;
            }

            // カラーベースとパーツが未登録のレイヤーはスワップ処理を行わない
            if ((int)engLayer == 0 || string.IsNullOrEmpty(context.parts[type].layerTex[kind, (int)engLayer])) {
                return;
            }

            //判定
            Cos_PartsLayerEnum dest = Cos_PartsLayerEnum.Unknown;
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
                // From Layer1, Up gives a value below Layer1, and from Layer9, Down gives one
                // above Layer9. SwapLayer's range check rejects both.
                dest = engLayer - 1;
            } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
                dest = engLayer + 1;
            }

            SwapLayer(engLayer, dest);
        }
    }

    /// <summary>
    /// While the select window is open, the flag is only recorded and nothing else runs.
    /// </summary>
    private void Update() {
        if (Cos_PartsSelectWindow.inst.partsSelecting) {
            partsSelecting = true;
            return;
        }

        Cos_GlobalContext context = Cos_Main.Context;

        // パーツ選択のダイアログが閉じようとしている
        if (partsSelecting != Cos_PartsSelectWindow.inst.partsSelecting) {
            partsSelecting = Cos_PartsSelectWindow.inst.partsSelecting;
            partsSelectingChange = true;
        }

        if (skipDialog != context.skipDialogInfo.isSkip) {
            skipDialog = context.skipDialogInfo.isSkip;
            skipDialogChange = true;
        }

        partsSelecting = Cos_PartsSelectWindow.inst.partsSelecting;
        skipDialog = context.skipDialogInfo.isSkip;

        if (partsSelectingChange) {
            // Input stays blocked until the button that closed the window is released (Confirm,
            // Cancel or either mouse button), so the release is not read as a push on a layer.
            if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.Confirm) || GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) {
                partsSelectingChange = false;
            }
            return;
        }

        // After a skip dialog change, input waits for the Confirm release in the same way.
        if (skipDialogChange) {
            if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.Confirm)) {
                skipDialogChange = false;
            }
            return;
        }

        // レイヤー削除
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton)) {
            // Deletion is handled before the swap input of the same frame.
            DeleteLayer();
        }

        Update_SwapLayer();
    }
}
