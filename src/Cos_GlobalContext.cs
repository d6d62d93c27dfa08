/// <summary>
/// Contextual global variables for Cosedit
/// </summary>
public class Cos_GlobalContext
{
    /// <summary>
    /// Struct with infos about the current bank
    /// </summary>
    public struct Cos_BankInfo
    {
        /// <summary>
        /// Index of the active bank, used to pick the entries of parameter and parts that the
        /// editor reads and writes.
        /// </summary>
        public int number; // Current bank (0-3)
        /// <summary>
        /// One flag per bank, indexed like number; Set fills them from costumeData[n].valid, and
        /// CopyBankInfo writes into this array, so it must already be allocated.
        /// </summary>
        public bool[] valid; // Bank available

        /// <summary>
        /// Must run before valid is used, because a struct's array field starts as null; leaves
        /// only bank 0 available.
        /// </summary>
        public void Initialize()
        {
            number = 0;
            valid = new bool[4];
            valid[0] = true;
            valid[1] = false;
            valid[2] = false;
            valid[3] = false;
        }
    }

    /// <summary>
    /// Struct with infos about the parts tex, usually per bank
    /// </summary>
    public struct Cos_PartsInfo
    {
        /// <summary>
        /// The tex IDs for each layer, per body part
        /// Use the enum PartsTexEnum and Cos_CmnConst.MaxMergeableLayer
        /// </summary>
        public string[,] layerTex; // PartsTexEnum, LayerTexNo

        /// <summary>
        /// Mark parts as force dispplay
        /// Used for quick change of tex with connected parts (arm's tex will change automatically with costume's tex) 
        /// </summary>
        public bool[,] forceParts; // PartsTexEnum, LayerTexNo

        /// <summary>
        /// Color of tex for each layer, per body part
        /// Use the enum PartsTexEnum and Cos_CmnConst.MaxMergeableLayer
        /// </summary>
        public UnityEngine.Color[,] color; // PartsTexEnum, LayerTexNo

        /// <summary>
        /// Holds an index into the highlight intensity table, as returned by
        /// Cos_CmnConst.GetHighlightIntensityTblIdx, not the intensity value itself.
        /// </summary>
        public int[,] contrast; // PartsTexEnum, LayerTexNo

        /// <summary>
        /// Initialize with default values for wrestler's JohnSmith preset
        /// </summary>
        public void Initialize()
        {
            // The first dimension is a fixed 9 body parts. Every loop in this class over parts
            // also uses 9 or PartsTexEnum.Num, so those must agree.
            layerTex = new string[9, Cos_CmnConst.MaxMergeableLayer];
            // All four arrays must be allocated here because Set and the static copy helpers write
            // element by element into existing arrays.
            forceParts = new bool[9, Cos_CmnConst.MaxMergeableLayer];
            color = new UnityEngine.Color[9, Cos_CmnConst.MaxMergeableLayer];
            contrast = new int[9, Cos_CmnConst.MaxMergeableLayer];

            // Initialize with JohnSmith
            WrestlerAppearanceData baseAppearance = PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith);

            for (int parts = 0; parts < 9; ++parts)
            {
                for (int layer = 0; layer < Cos_CmnConst.MaxMergeableLayer; ++layer)
                {
                    if (layer == 0)
                    {
                        // Only layer 0 of costume bank 0 of the JohnSmith preset is read; every
                        // other layer of the preset is ignored.
                        string baseTex = baseAppearance.costumeData[0].layerTex[parts, 0];
                        layerTex[parts, layer] = baseTex;
                        color[parts, layer] = UnityEngine.Color.white;
                        forceParts[parts, layer] = false;

                        // Force the layer until it selects a new one (ie forceDispTexID != null)
                        CostumePartsInfo costumeParts =
                            PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)parts, baseTex);
                        // When the base texture has forced display textures, they fill the layers
                        // right after it. The loop variable is advanced, so the outer loop resumes
                        // after them. Example: with ftNum 2, layers 1 and 2 get forcedDispTexID[0]
                        // and [1], and the outer loop continues at layer 3.
                        int ftNum = costumeParts.GetForceDispTexNum();
                        for (int i = 0; i < ftNum; ++i)
                        {
                            layer += 1;
                            layerTex[parts, layer] = costumeParts.forcedDispTexID[i];
                            // Each forced layer takes the previous layer's color, so here all of
                            // them end up white. Their forceParts and contrast entries keep the
                            // array defaults of false and 0.
                            color[parts, layer] = color[parts, layer - 1]; // Color copy
                        }
                    }
                    else
                    {
                        // Layers after the base and its forced layers start empty.
                        layerTex[parts, layer] = null;
                        color[parts, layer] = UnityEngine.Color.white;
                        forceParts[parts, layer] = false;
                    }

                    contrast[parts, layer] = 0;
                }
            }
        }

        /// <summary>
        /// Copies other PartsInfo struct values to this instance.
        /// </summary>
        /// <param name="partsInfo"></param>
        public void Set(Cos_PartsInfo partsInfo)
        {
            // Copies element by element. Assigning the struct instead would make both structs
            // share the same arrays, because arrays are reference types. Both instances must have
            // been initialized first.
            for (int parts = 0; parts < 9; ++parts)
            {
                for (int layer = 0; layer < Cos_CmnConst.MaxMergeableLayer; ++layer)
                {
                    this.layerTex[parts, layer] = partsInfo.layerTex[parts, layer];
                    this.forceParts[parts, layer] = partsInfo.forceParts[parts, layer];
                    this.color[parts, layer] = partsInfo.color[parts, layer];
                    this.contrast[parts, layer] = partsInfo.contrast[parts, layer];
                }
            }
        }
    }

    /// <summary>
    /// Container used to temporarly store my copy action(color or costume).
    /// </summary>
    public class Cos_CopyInfo
    {
        /// <summary>
        /// Selects which of the four buffers below holds the current copy; each buffer has its own
        /// valid flag.
        /// </summary>
        public enum CopyMode { Color, BuiCostume, BankCostume, WrestlerCostume }
        public CopyMode        mode;

        /// <summary>
        /// Container used to temporarly store color
        /// </summary>
        public struct Cos_ColorCopy
        {
            public UnityEngine.Color       color; // temporarly color copy
            public Cos_PartsLayerEnum      layer;  // temporarly layer copy
            public bool                    valid;
        }

        public Cos_ColorCopy color;

        /// <summary>
        /// Container used to temporarly store costume info when copying a BUI.
        /// </summary>
        public struct Cos_BuiCopy
        {
            public string[,]          layerTex;
            public bool[,]            forceParts;
            public UnityEngine.Color[,]        color;
            public PartsTexEnum       bui;
            public int[,]             highlight;
            public bool               valid;
        }

        public Cos_BuiCopy bui;

        /// <summary>
        /// Unlike the other buffers, this is a class, so copyInfo.bank is a shared reference and
        /// its parts field can be initialized in place through it.
        /// </summary>
        public class Cos_BankCopy
        {
            public int number;
            public Cos_PartsInfo      parts;
            public bool               valid;
            public Cos_Parameter parameter = new Cos_Parameter();
        }

        public Cos_BankCopy bank = new Cos_BankCopy();

        /// <summary>
        /// Container used to temporarly store costume info when copying a whole wrestler.
        /// </summary>
        public struct Cos_WrestlerCopy
        {
            public Cos_Parameter[] parameter;
            public Cos_PartsInfo[] parts;
            public Cos_BankInfo bank;
            public bool valid;
        }
        public Cos_WrestlerCopy wrestler;
    }

    public struct Cos_PartsSkipDialogInfo
    {
        public bool isSkip;
        public string texID;
    }

    //--------------------------------------------------------------------------

    public int name;
    /// <summary>
    /// Current informations about bank (0-3)
    /// </summary>
    public Cos_BankInfo bank;

    /// <summary>
    /// Stance value cast from WrestlerAppearanceData.stance; SetPreset leaves it alone while it
    /// equals 11.
    /// </summary>
    public int kamae;
    /// <summary>
    /// Form size stored as an int and cast back to FormSizeEnum by GetFormSize.
    /// </summary>
    public int size;

    /// <summary>
    /// One entry per bank, indexed by bank.number; partsScale values are percentages, such as 114
    /// for x1.14.
    /// </summary>
    public Cos_Parameter[] parameter;

    /// <summary>
    /// Current parts informations, per bank (bank 1 to 4 overlap)
    /// </summary>
    public Cos_PartsInfo[] parts;

    public Cos_PreviewPoseEnum previewPose;
    public int previewDir;
    public Cos_SkinColorChangeEnum skinColor;

    // BUI (selected ?)
    public int bui;

    public Cos_PartsLayerEnum selectedPartsLayer;

    // Copy content
    public Cos_CopyInfo copyInfo = new Cos_CopyInfo();

    /// <summary>
    /// Stores skip dialog informations (if skip dialog, don't revert to previous state)
    /// </summary>
    public Cos_PartsSkipDialogInfo skipDialogInfo;

    public Cos_Dropdown activeDropdown;
    public int dropdownOldIndex;
    public bool dropdownLRSelect;

    /// <summary>
    /// Snapshot that SetPreset writes when applying a preset and reads back on revert or a null
    /// preset. SetPresetPreview only reads it, so a preview can be undone.
    /// </summary>
    public Cos_Parameter      prevParameter = new Cos_Parameter();
    public UnityEngine.GameObject oldSelectedGameObject;

    public int prevKamae;
    public int prevSize;
    /// <summary>
    /// Parts snapshot used the same way as prevParameter; it is restored whole into the current
    /// bank.
    /// </summary>
    public Cos_PartsInfo prevPartsInfo;

    /// <summary>
    /// Temporary storage
    /// </summary>
    public Cos_PartsInfo tempPartsInfo;


    /// <summary>
    /// Every Cos_PartsInfo here must be initialized before use. Its Initialize reads the JohnSmith
    /// preset through PresetWrestlerDataMan and PartsInfoManager, so both must be available before
    /// this constructor runs.
    /// </summary>
    public Cos_GlobalContext()
    {
        name = 0;
        kamae = 0;
        size = 0;

        // Called on the field itself rather than a copy, so the struct's valid array is kept.
        bank.Initialize();

        parameter = new Cos_Parameter[Cos_CmnConst.MaxBank];
        for (int i = 0; i < Cos_CmnConst.MaxBank; ++i)
        {
            parameter[i] = new Cos_Parameter();
        }

        parts = new Cos_PartsInfo[Cos_CmnConst.MaxBank];
        for (int i = 0; i < Cos_CmnConst.MaxBank; ++i)
        {
            // Calling Initialize through the array element changes the stored struct in place.
            parts[i].Initialize();
        }

        previewPose = Cos_PreviewPoseEnum.Standing;
        previewDir = 0;
        skinColor = Cos_SkinColorChangeEnum.ALL;

        bui = 0;

        selectedPartsLayer = Cos_PartsLayerEnum.Base;

        skipDialogInfo.isSkip = false;
        skipDialogInfo.texID = null;

        activeDropdown = null;
        dropdownOldIndex = 0;
        dropdownLRSelect = false;

        // Copy Buffer (redundant part)
        copyInfo.mode = Cos_CopyInfo.CopyMode.Color;
        copyInfo.color.color = UnityEngine.Color.white;
        copyInfo.color.layer = Cos_PartsLayerEnum.Base;
        copyInfo.color.valid = false;
        // The BUI copy buffer uses the same 9 by MaxMergeableLayer shape as Cos_PartsInfo.
        copyInfo.bui.layerTex = new string[9, Cos_CmnConst.MaxMergeableLayer];
        copyInfo.bui.forceParts = new bool[9, Cos_CmnConst.MaxMergeableLayer];
        copyInfo.bui.color = new UnityEngine.Color[9, Cos_CmnConst.MaxMergeableLayer];
        copyInfo.bui.bui = PartsTexEnum.Face;
        copyInfo.bui.highlight = new int[9, Cos_CmnConst.MaxMergeableLayer];
        copyInfo.bui.valid = false;
        copyInfo.bank.number = 0;
        // Works in place because bank is a class instance and parts is a field inside it.
        copyInfo.bank.parts.Initialize();
        copyInfo.bank.valid = false;
        copyInfo.wrestler.parameter = new Cos_Parameter[Cos_CmnConst.MaxBank];
        copyInfo.wrestler.parts = new Cos_PartsInfo[Cos_CmnConst.MaxBank];
        for (int i = 0; i < Cos_CmnConst.MaxBank; ++i)
        {
            copyInfo.wrestler.parameter[i] = new Cos_Parameter();
            copyInfo.wrestler.parts[i].Initialize();
        }
        copyInfo.wrestler.bank.Initialize();

        oldSelectedGameObject = null;
        prevKamae = 0;
        prevSize = 0;
        // Both snapshots start with JohnSmith defaults, so a revert before any preset is applied
        // restores that look.
        prevPartsInfo.Initialize();
        tempPartsInfo.Initialize();
    }

    /// <summary>
    /// Get parts scale multiplier (ie x1.14)
    /// </summary>
    public float GetPartsScaleValue(PartsTexEnum parts)
    {
        // Values are between 50 - 160
        return (this.parameter[this.bank.number].partsScale[(int)parts] / 100f);
    }

    /// <summary>
    /// Plain cast, so any int in size yields an enum value whether or not it is named.
    /// </summary>
    public FormSizeEnum GetFormSize()
    {
        return (FormSizeEnum)this.size;
    }

    /// <summary>
    /// Does not include the L'ed parts
    /// </summary>
    public int GetNumParts(int bank, PartsTexEnum texEnum)
    {
        // Counts the layers of one part in one bank whose texture ID is neither null nor empty.
        // Example: layers A, null, B, "" give 2.
        int num = 0;
        for (int i = 0; i < Cos_CmnConst.MaxMergeableLayer; ++i)
        {
            if (!string.IsNullOrEmpty(this.parts[bank].layerTex[(int)texEnum, i]))
            {
                num += 1;
            }
        }
        return num;
    }

    /// <summary>
    /// Loads a whole wrestler into the editor: the active bank resets to 0, the four validity
    /// flags, stance and form size are copied, and then every bank's scales and parts are copied.
    /// costumeData must have at least MaxBank entries.
    /// </summary>
    public void Set(WrestlerAppearanceData data)
    {
        this.bank.number = 0;
        // Bank validity (disabled = eye closed icon)
        this.bank.valid[0] = data.costumeData[0].valid;
        this.bank.valid[1] = data.costumeData[1].valid;
        this.bank.valid[2] = data.costumeData[2].valid;
        this.bank.valid[3] = data.costumeData[3].valid;
        // This appear in top left part
        this.kamae = (int)data.stance;
        this.size = (int)data.formSize;

        for (int bank = 0; bank < Cos_CmnConst.MaxBank; ++bank)
        {
            this.parameter[bank].SetPartsScale(data.costumeData[bank].partsScale);
        }

        for (int bank = 0; bank < Cos_CmnConst.MaxBank; ++bank)
        {
            for (int parts = 0; parts < (int)PartsTexEnum.Num; ++parts)
            {
                // Reset for each part, so forced-layer skipping never carries over from one part
                // to the next.
                int longcoatSkipCount = 0;
                for (int layer = 0; layer < Cos_CmnConst.MaxMergeableLayer; ++layer)
                {
                    // Texture and color are copied for every layer, including the forced ones.
                    this.parts[bank].layerTex[parts, layer] = data.costumeData[bank].layerTex[parts, layer];
                    this.parts[bank].color[parts, layer] = data.costumeData[bank].color[parts, layer];
                    // Layers covered by a previous layer's forced textures skip the lookup and
                    // keep their forceParts value. Example: if layer 0 reports 2 forced textures,
                    // layers 1 and 2 are skipped and layer 3 is looked up again.
                    if (longcoatSkipCount > 0)
                    {
                        --longcoatSkipCount;
                    }
                    else
                    {
                        CostumePartsInfo costumePartsInfo =
                            PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)parts, data.costumeData[bank].layerTex[parts, layer]);
                        if (costumePartsInfo != null)
                        {
                            int forceDispTexNum = costumePartsInfo.GetForceDispTexNum();
                            if (forceDispTexNum >= 1)
                            {
                                longcoatSkipCount = forceDispTexNum;
                            }
                        }
                        // Cleared only on layers that were looked up, whether or not a parts info
                        // was found.
                        this.parts[bank].forceParts[parts, layer] = false;
                    }
                    // Contrast is converted for every layer, skipped or not.
                    this.parts[bank].contrast[parts, layer] = Cos_CmnConst.GetHighlightIntensityTblIdx(data.costumeData[bank].highlightIntensity[parts, layer]);
                }
            }
        }
    }

    /// <summary>
    /// Applies the preset to all 9 parts. Each SetPreset call also repeats the stance, size and
    /// scale update; only the parts step differs by part.
    /// </summary>
    public void SetPresetZenshin(int bank, WrestlerAppearanceData presetData, bool revert = false)
    {
        for (int i = 0; i < 9; ++i)
        {
            this.SetPreset(bank, presetData, (PartsTexEnum)i, revert);
        }
    }
    /// <summary>
    /// Preview variant for all 9 parts; it always targets the current bank and leaves the prev
    /// snapshots untouched.
    /// </summary>
    public void SetPresetPreviewZenshin(WrestlerAppearanceData presetData)
    {
        for (int i = 0; i < 9; ++i)
        {
            this.SetPresetPreview(presetData, (PartsTexEnum)i);
        }
    }

    public void SetPresetToubu(int bank, WrestlerAppearanceData presetData)
    {
        this.SetPreset(bank, presetData, PartsTexEnum.Face, false);
    }

    /// <summary>
    /// The body group is Chest, Body, UpperArm, ForeArm and Hand; these group helpers never revert.
    /// </summary>
    public void SetPresetDoubu(int bank, WrestlerAppearanceData presetData)
    {
        this.SetPreset(bank, presetData, PartsTexEnum.Chest, false);
        this.SetPreset(bank, presetData, PartsTexEnum.Body, false);
        this.SetPreset(bank, presetData, PartsTexEnum.UpperArm, false);
        this.SetPreset(bank, presetData, PartsTexEnum.ForeArm, false);
        this.SetPreset(bank, presetData, PartsTexEnum.Hand, false);
    }

    /// <summary>
    /// The leg group is Shin, Thigh and Foot.
    /// </summary>
    public void SetPresetKyakubu(int bank, WrestlerAppearanceData presetData)
    {
        this.SetPreset(bank, presetData, PartsTexEnum.Shin, false);
        this.SetPreset(bank, presetData, PartsTexEnum.Thigh, false);
        this.SetPreset(bank, presetData, PartsTexEnum.Foot, false);
    }

    // Sets current informations to contextual-variable
    private void SetPreset(int bankNum, WrestlerAppearanceData presetData, PartsTexEnum texEnum, bool revert)
    {
        // Row index of this part in the per-layer arrays.
        int parts = (int)texEnum;

        int longcoatSkipCount = 0;

        // Not using WrestlerAppearanceData (normal or clear)
        if (presetData == null)
        {
            // A null preset restores stance, size, all 9 scales and the whole parts set of the
            // current bank from the snapshots. The texEnum and bankNum arguments are not used in
            // this branch.
            this.kamae = this.prevKamae;
            this.size = this.prevSize;

            for (int i = 0; i < 9; ++i)
            {
                this.parameter[this.bank.number].partsScale[i] = this.prevParameter.partsScale[i];
            }

            this.parts[this.bank.number].Set(this.prevPartsInfo);
        }
        // Use WrestlerAppearanceData
        else
        {
            // Without revert, the preset's stance is written both to the live value and to
            // prevKamae, so a later revert returns to this preset.
            if (kamae != 11) // Doesn't affect dog's kamae
            {
                if (revert) this.kamae = this.prevKamae;
                else this.kamae = this.prevKamae = (int)presetData.stance;
            }

            if (revert) this.size = this.prevSize;
            else this.size = this.prevSize = (int)presetData.formSize;

            if (revert)
            {
                // Revert
                for (int i = 0; i < 9; ++i)
                {
                    this.parameter[this.bank.number].partsScale[i] = this.prevParameter.partsScale[i];
                }
            }
            else
            {
                for (int i = 0; i < 9; ++i)
                {
                    // Scale is between 50 and 160
                    int scale = UnityEngine.Mathf.RoundToInt(presetData.costumeData[0].partsScale[i] * 100);
                    // The preset stores a float multiplier; it is rounded to a percentage.
                    // Example: 1.14 becomes 114. Only costumeData[0] of the preset is read.
                    this.parameter[this.bank.number].partsScale[i] = this.prevParameter.partsScale[i] = scale;
                }
            }

            // Revert restores every part of the current bank, not just texEnum.
            if (revert)
            {
                // Revert
                this.parts[this.bank.number].Set(this.prevPartsInfo);
            }
            else
            {
                // Writes only this part's row, across all layers, to both bankNum's parts and
                // prevPartsInfo.
                for (int i = 0; i < Cos_CmnConst.MaxMergeableLayer; ++i)
                {
                    this.parts[bankNum].layerTex[parts, i] = this.prevPartsInfo.layerTex[parts, i] = presetData.costumeData[0].layerTex[parts, i];
                    this.parts[bankNum].color[parts, i] = this.prevPartsInfo.color[parts, i] = presetData.costumeData[0].color[parts, i];
                    this.parts[bankNum].contrast[parts, i] = this.prevPartsInfo.contrast[parts, i] = Cos_CmnConst.GetHighlightIntensityTblIdx(presetData.costumeData[0].highlightIntensity[parts, i]);

                    if (longcoatSkipCount > 0)
                    {
                        --longcoatSkipCount;
                    }
                    else
                    {
                        // Empty layers skip the lookup and keep their current forceParts value.
                        if (string.IsNullOrEmpty(presetData.costumeData[0].layerTex[parts, i]))
                        {
                            // nop
                        }
                        else
                        {
                            CostumePartsInfo costumePartsInfo =
                                PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)parts, presetData.costumeData[0].layerTex[parts, i]);
                            if (costumePartsInfo != null)
                            {
                                int forceDispTexNum = costumePartsInfo.GetForceDispTexNum();
                                if (forceDispTexNum >= 1)
                                {
                                    longcoatSkipCount = forceDispTexNum;
                                }
                            }
                            // Cleared in both the live state and the snapshot, so a revert keeps
                            // the flag consistent.
                            this.parts[bankNum].forceParts[parts, i] = this.prevPartsInfo.forceParts[parts, i] = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as SetPreset without revert, but the prev fields are only read. Calling SetPreset
    /// with a null preset afterwards undoes the preview.
    /// </summary>
    private void SetPresetPreview(WrestlerAppearanceData presetData, PartsTexEnum texEnum)
    {
        int parts = (int)texEnum;

        if (presetData == null)
        {
            kamae = prevKamae;
            size = prevSize;

            for (int i = 0; i < 9; ++i)
            {
                this.parameter[this.bank.number].partsScale[i] = this.prevParameter.partsScale[i];
            }

            this.parts[this.bank.number].Set(this.prevPartsInfo);
        }
        else
        {
            if (kamae != 11) // Doesn't affect dog's kamae
            {
                kamae = (int)presetData.stance;
            }
            size = (int)presetData.formSize;

            for (int i = 0; i < 9; ++i)
            {
                // Scale is between 50 and 160
                int scale = UnityEngine.Mathf.RoundToInt(presetData.costumeData[0].partsScale[i] * 100);
                this.parameter[this.bank.number].partsScale[i] = scale;
            }

            // Forced-layer skipping works as in Set: after a layer with n forced textures, the
            // next n layers skip the lookup.
            int longcoatSkipCount = 0;
            for (int i = 0; i < Cos_CmnConst.MaxMergeableLayer; ++i)
            {
                this.parts[bank.number].layerTex[parts, i] = presetData.costumeData[0].layerTex[parts, i];
                this.parts[bank.number].color[parts, i] = presetData.costumeData[0].color[parts, i];
                this.parts[bank.number].contrast[parts, i] = Cos_CmnConst.GetHighlightIntensityTblIdx(presetData.costumeData[0].highlightIntensity[parts, i]);

                if (longcoatSkipCount > 0)
                {
                    --longcoatSkipCount;
                }
                else
                {
                    if (string.IsNullOrEmpty(presetData.costumeData[0].layerTex[parts, i]))
                    {
                        // nop
                    }
                    else
                    {
                        CostumePartsInfo costumePartsInfo =
                            PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)parts, presetData.costumeData[0].layerTex[parts, i]);
                        if (costumePartsInfo != null)
                        {
                            int forceDispTexNum = costumePartsInfo.GetForceDispTexNum();
                            if (forceDispTexNum >= 1)
                            {
                                longcoatSkipCount = forceDispTexNum;
                            }
                        }
                        this.parts[bank.number].forceParts[parts, i] = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the four values and each partsScale entry into dst's existing array, so dst must be a
    /// constructed Cos_Parameter whose array has at least PartsTexEnum.Num entries.
    /// </summary>
    public static void CopyParameter(Cos_Parameter src, Cos_Parameter dst)
    {
        dst.zenshin = src.zenshin;
        dst.toubu = src.toubu;
        dst.doubu = src.doubu;
        dst.kyakubu = src.kyakubu;
        for (int i = 0; i < (int)PartsTexEnum.Num; ++i)
        {
            dst.partsScale[i] = src.partsScale[i];
        }
    }
    /// <summary>
    /// The structs are passed by ref, but only array elements are written. Both must have been
    /// initialized, and they keep separate arrays afterward.
    /// </summary>
    public static void CopyPartsInfo(ref Cos_PartsInfo src, ref Cos_PartsInfo dst)
    {
        for (int i = 0; i < (int)PartsTexEnum.Num; ++i)
        {
            for (int j = 0; j < Cos_CmnConst.MaxMergeableLayer; ++j)
            {
                dst.layerTex[i, j] = src.layerTex[i, j];
                dst.color[i, j] = src.color[i, j];
                dst.forceParts[i, j] = src.forceParts[i, j];
                dst.contrast[i, j] = src.contrast[i, j];
            }
        }
    }
    /// <summary>
    /// Copies into dst's existing valid array, which must hold at least four entries.
    /// </summary>
    public static void CopyBankInfo(ref Cos_BankInfo src, ref Cos_BankInfo dst)
    {
        dst.number = src.number;
        dst.valid[0] = src.valid[0];
        dst.valid[1] = src.valid[1];
        dst.valid[2] = src.valid[2];
        dst.valid[3] = src.valid[3];
    }
}
