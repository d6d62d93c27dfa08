/*
 * Drives the preview of the parts kind chosen in the dropdown. It holds a facing direction index
 * that the pad, the page buttons and the Cos_PartsPreviewArrow components step around, and it
 * draws the ten layers through Cos_PartsPreviewTex. Input handlers only change partsPreviewDir or
 * partsPreviewSelecting and set partsPreviewStateChange; Update then refreshes the arrows, the
 * blocker and all layer textures once and clears the flag. The data drawn is read from the shared
 * Cos_Main.Context: the dropdown entry (bui) picks the kind and bank.number picks the parts set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_PartsPreview : MonoBehaviour {
    /// <summary>
    /// Set in Awake. Cos_PartsPreviewArrow and Cos_PartsSetting reach the direction, the dirty flag
    /// and the redraw through it, so only one preview should be alive at a time.
    /// </summary>
    public static Cos_PartsPreview inst;

    // パーツ表示
    [SerializeField]
    private Cos_PartsPreviewTex tex;

    // パーツの向き
    [SerializeField]
    private Cos_PartsPreviewArrow leftArrow;
    [SerializeField]
    private Cos_PartsPreviewArrow rightArrow;

    // プレビューボタン
    public Button button;

    // プレビュー中のアレ
    private GameObject blocker;



    private void Awake() {
        inst = this;

        // Forces the first Update to draw the arrows, the blocker and the textures before any
        // input arrives.
        partsPreviewStateChange = true;

        // Children are looked up by name, so Awake throws if "Button_PartsPreview" or "Blocker" is
        // renamed in the hierarchy.
        button = transform.Find("Button_PartsPreview").gameObject.GetComponent<Button>();

        blocker = transform.Find("Blocker").gameObject;
    }

    /// <summary>
    /// tex.Initialize creates the per-image materials that SetAllPartsTex writes to, so it has to
    /// run first. The arrows fetch their Image in Initialize, which must happen before SetActive.
    /// </summary>
    public void Initialize() {
        tex.Initialize();
        SetAllPartsTex();

        leftArrow.Initialize();
        rightArrow.Initialize();

        leftArrow.SetActive(partsPreviewSelecting);
        rightArrow.SetActive(partsPreviewSelecting);
    }

    /// <summary>
    /// The arrow sprites and the blocker all follow partsPreviewSelecting. The blocker is shown
    /// only in the state in which OnClicked_Blocker does anything.
    /// </summary>
    public void RefreshArrow() {
        leftArrow.SetActive(partsPreviewSelecting);
        rightArrow.SetActive(partsPreviewSelecting);
        blocker.SetActive(partsPreviewSelecting);
    }

    /// <summary>
    /// Reads the committed data context.parts[bank.number] at [kind, layer] for layers 0 to 9 and
    /// draws each one through SetPartsTex.
    /// </summary>
    public void SetAllPartsTex() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];
        int type = context.bank.number;

        for (int i = 0; i < 10; ++i) {
            int contrast = context.parts[type].contrast[iKind, i];
            SetPartsTex((Cos_PartsLayerEnum)i, context.parts[type].layerTex[iKind, i], context.parts[type].color[iKind, i], context.GetPartsScaleValue((PartsTexEnum)iKind), contrast);
        }
    }

    /// <summary>
    /// Does the same as SetAllPartsTex but reads context.tempPartsInfo, which is not indexed by
    /// bank.
    /// </summary>
    public void SetAllPartsTexPreview() {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        for (int i = 0; i < 10; ++i) {
            int contrast = context.tempPartsInfo.contrast[iKind, i];
            SetPartsTex((Cos_PartsLayerEnum)i, context.tempPartsInfo.layerTex[iKind, i], context.tempPartsInfo.color[iKind, i], context.GetPartsScaleValue((PartsTexEnum)iKind), contrast);
        }
    }

    /// <summary>
    /// Maps partsPreviewDir to a sprite cell. Directions past the middle reuse earlier cells, which
    /// Cos_PartsPreviewTex then mirrors. With 8 directions, dir 5 uses cell 3 and dir 7 uses cell
    /// 1. With 12 directions, dir 8 uses cell 4. For any other PartsPreviewDirMax the cell stays 0.
    /// </summary>
    public void SetPartsTex(Cos_PartsLayerEnum layerEnum, string texID, Color color, float scale, int contrast) {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        // ドロップダウンリスト : パーツ種別
        // 基本の向き ... 5ドット 垂れ目の上向き 、 定形のカスタムこうげき 、 棍棒88 、 旋棍の向き 、 旋棍の前と後ろの向き 、 盾の向き 、 丸盾の向き 、 デコパーツの向き
        int[] dirSet8_0 = { 0, 1, 2, 3, 4, 3, 2, 1 };
        // 横に向けると反対を向いてしまう ... 鎖の向き 、 大鎌の向き 、 大鎌88の向き
        int[] dirSet12_0 = { 0, 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 };

        PartsTexEnum partsKind = Cos_CmnConst.DropdownPartsKind[context.bui];
        int index = 0;

        // Update and the arrows keep partsPreviewDir within 0 to PartsPreviewDirMax-1. The two
        // tables have exactly 8 and 12 entries to match those maxima.
        if (Cos_CmnConst.PartsPreviewDirMax[(int)partsKind] == 8) {
            index = dirSet8_0[partsPreviewDir];
        } else if (Cos_CmnConst.PartsPreviewDirMax[(int)partsKind] == 12) {
            index = dirSet12_0[partsPreviewDir];
        }

        tex.SetPartsTex(layerEnum, texID, index, contrast);
        tex.SetPartsColor(layerEnum, color);
    }

    public void SetPartsColor(Cos_PartsLayerEnum layerEnum, Color color) {
        tex.SetPartsColor(layerEnum, color);
    }

    /// <summary>
    /// Every layer image is sized to the kind's cell size times scale, so a scale of 2.0 doubles
    /// both its width and its height.
    /// </summary>
    public void SetPartsScale(float scale) {
        Cos_GlobalContext context = Cos_Main.Context;
        int iKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

        tex.SetPartsScale(Cos_CmnConst.TexCellSize[iKind], scale);
    }

    // プレビューボタン
    public bool partsPreviewSelecting;
    /// <summary>
    /// Direction index. Every writer wraps it at PartsPreviewDirMax of the current kind.
    /// </summary>
    public int partsPreviewDir;
    /// <summary>
    /// Dirty flag. Any writer may set it, and Update clears it after one redraw.
    /// </summary>
    public bool partsPreviewStateChange = true;

    /// <summary>
    /// Toggles direction-selection mode. The arrows, the blocker and the textures change on the
    /// next Update, not here.
    /// </summary>
    public void OnPushedButton_PartsPreview() {
        partsPreviewSelecting = !partsPreviewSelecting;
        partsPreviewStateChange = true;
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    /// <summary>
    /// Does nothing when direction selection is off. Otherwise it leaves the mode and returns UI
    /// focus to the preview button.
    /// </summary>
    public void OnClicked_Blocker(BaseEventData baseEventData) {
        if (!partsPreviewSelecting) {
            return;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

        partsPreviewSelecting = false;
        partsPreviewStateChange = true;

        EventSystem.current.SetSelectedGameObject(button.gameObject);
    }

    public void Update() {
        Cos_GlobalContext context = Cos_Main.Context;
        PartsTexEnum iKind = Cos_CmnConst.DropdownPartsKind[context.bui];

        if (partsPreviewSelecting) {
            // Left increments and right decrements, the same as the arrow components, and both
            // wrap. With max 8, dir 7 plus left gives 0 and dir 0 plus right gives 7. Because of
            // else-if, only one step is taken per frame.
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
                ++partsPreviewDir;
                if (partsPreviewDir >= Cos_CmnConst.PartsPreviewDirMax[(int)iKind]) {
                    partsPreviewDir = 0;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                partsPreviewStateChange = true;

            } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) {
                --partsPreviewDir;
                if (partsPreviewDir < 0) {
                    partsPreviewDir = Cos_CmnConst.PartsPreviewDirMax[(int)iKind] - 1;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                partsPreviewStateChange = true;

            } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
                partsPreviewSelecting = false;
                partsPreviewStateChange = true;
            }
        }

        // The page buttons turn the preview even when selection mode is off, but not while
        // Cos_PartsSelectWindow reports partsSelecting.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.PrevPage)) {
            if (!Cos_PartsSelectWindow.inst.partsSelecting) {
                ++partsPreviewDir;
                if (partsPreviewDir >= Cos_CmnConst.PartsPreviewDirMax[(int)iKind]) {
                    partsPreviewDir = 0;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                partsPreviewStateChange = true;
            }
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.NextPage)) {
            if (!Cos_PartsSelectWindow.inst.partsSelecting) {
                --partsPreviewDir;
                if (partsPreviewDir < 0) {
                    partsPreviewDir = Cos_CmnConst.PartsPreviewDirMax[(int)iKind] - 1;
                }
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                partsPreviewStateChange = true;
            }
        }

        // All changes made this frame collapse into one redraw. The redraw reads the committed
        // context.parts, not tempPartsInfo.
        if (partsPreviewStateChange) {
            RefreshArrow();
            SetAllPartsTex();
            partsPreviewStateChange = false;
        }
    }
}
