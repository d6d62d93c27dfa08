/*
 * Loads a binary save file into the shared SaveData.inst object, one chunk at a time.
 * Load_SaveDataHeader reads the version and chunk count at offset 0, and Load_ChunkDataList then
 * reads that many directory entries from offset 16, each giving a chunk kind, a chunk version and
 * a 64-bit start offset. MakeLoadFuncTbl builds a table indexed by chunk kind and then chunk
 * version, so each chunk can be sent to the loader that matches the layout it was written with.
 * The chunk loaders never seek, so the stream must already sit at the chunk's start when one is
 * called. The Read_ helpers return objects without storing them, and the Load_ wrappers and the
 * story-mode readers reuse them. Some chunks depend on others already being loaded, for example
 * Misc version 0 on the edit chunks.
 */
using System.IO;
using System.Collections.Generic;
/// <summary>
/// Static loaders only, with no instance state. Everything read lands either in SaveData.inst or in
/// objects handed back to the caller, and the dispatch table is the single static field.
/// </summary>
public class SaveData_LoadFunc {
    /// <summary>
    /// Signature shared by every table entry. A loader takes a reader already positioned at its
    /// chunk and reports success; every loader in this class returns true, and a stream that ends
    /// too early shows up as an exception from BinaryReader rather than as false.
    /// </summary>
    public delegate bool SaveDataLoadFunc(BinaryReader reader);

    /// <summary>
    /// Must run before Load_ChunkDataList, because that method loops over the chunkDataNum stored
    /// here.
    /// </summary>
    public static bool Load_SaveDataHeader(BinaryReader reader){
        SaveData SD = SaveData.inst;

        // Seeks to the start, so the header is read correctly wherever the stream was left, for
        // example after an earlier load attempt on the same reader.
        reader.BaseStream.Seek (0, SeekOrigin.Begin);

        // Two Int32 values make up the 8 bytes read from the header. The directory starts at 16,
        // so bytes 8 to 15 are not read by this code.
        SD.saveDataHeader.ver = reader.ReadInt32();
        SD.saveDataHeader.chunkDataNum = reader.ReadInt32();

		return(true);
	}

    /// <summary>
    /// Rebuilds the chunk directory. Each entry is 16 bytes: an Int32 kind, an Int32 version and an
    /// Int64 offset. With chunkDataNum 3, the entries occupy bytes 16 to 63.
    /// </summary>
    public static bool Load_ChunkDataList(BinaryReader reader){
        SaveData SD = SaveData.inst;

        // The fixed offset 16 is where the directory begins, independent of how many header bytes
        // were actually consumed above.
        reader.BaseStream.Seek (16, SeekOrigin.Begin);

        // A new list replaces any earlier directory, so calling this twice does not pile up
        // entries.
        SD.chunkDataList = new List<SaveDataChunk>();
		// A chunkDataNum of zero or below reads nothing and leaves the list empty.
		for (int i = 0; i < SD.saveDataHeader.chunkDataNum; ++i) {
            SaveDataChunk chunkData = new SaveDataChunk();

            // The kind is cast without a range check, so a value outside SaveDataChunkKind is
            // stored as it stands.
            chunkData.chunkKind = (SaveDataChunkKind)reader.ReadInt32();
            chunkData.ver = reader.ReadInt32();
            // The Int64 top is the chunk's byte offset. The loaders below rely on the stream being
            // moved there before they run.
            chunkData.top = reader.ReadInt64();

            SD.chunkDataList.Add (chunkData);
        }

		return(true);
    }

    //SaveData_LoadFunc.OptionSettings_ver0
    public static bool Load_OptionSettings_0(BinaryReader reader){
        // Version 0 of the option chunk: five Int32 volumes, two Boolean flags, two enums as
        // Int32, then V_Sync. Fields that later versions add are not assigned here.
        SaveData SD = SaveData.inst;

        OptionSettings optionSettings = SD.optionSettings;

        optionSettings.seVol = reader.ReadInt32();
        optionSettings.voiceVol = reader.ReadInt32();
        optionSettings.bgmVol_Menu = reader.ReadInt32();
        optionSettings.bgmVol_Entrance = reader.ReadInt32();
        optionSettings.bgmVol_Match = reader.ReadInt32();
        // BinaryReader.ReadBoolean consumes one byte, so the two flags take 2 bytes between the
        // Int32 fields.
        optionSettings.vibration = reader.ReadBoolean();
        optionSettings.isSkipEntranceScene = reader.ReadBoolean();
		// Enum values are cast from Int32 without validation; an unknown stored number passes
		// through unchanged.
		optionSettings.screenMode = (ScreenMode)reader.ReadInt32();
		optionSettings.language = (Language)reader.ReadInt32();
		optionSettings.V_Sync = reader.ReadBoolean();

        return(true);
	}

    //SaveData_LoadFunc.OptionSettings_ver1
    public static bool Load_OptionSettings_1(BinaryReader reader){
        // Version 1 keeps the version 0 layout and appends ScreenSize as one trailing Int32, so a
        // version 1 chunk is 4 bytes longer.
        SaveData SD = SaveData.inst;

        OptionSettings optionSettings = SD.optionSettings;

        optionSettings.seVol = reader.ReadInt32();
        optionSettings.voiceVol = reader.ReadInt32();
        optionSettings.bgmVol_Menu = reader.ReadInt32();
        optionSettings.bgmVol_Entrance = reader.ReadInt32();
        optionSettings.bgmVol_Match = reader.ReadInt32();
        optionSettings.vibration = reader.ReadBoolean();
        optionSettings.isSkipEntranceScene = reader.ReadBoolean();
        optionSettings.screenMode = (ScreenMode)reader.ReadInt32();
        optionSettings.language = (Language)reader.ReadInt32();
        optionSettings.V_Sync = reader.ReadBoolean();
        // This field is last in the stream, so reading a version 0 chunk with this loader would
        // take 4 bytes from whatever follows.
        optionSettings.ScreenSize = reader.ReadInt32();

        return(true);
    }

    //SaveData_LoadFunc.OptionSettings_ver2
    public static bool Load_OptionSettings_2(BinaryReader reader){
        // Version 2 appends useTextureCache as one byte after the version 1 layout.
        SaveData SD = SaveData.inst;

        OptionSettings optionSettings = SD.optionSettings;

        optionSettings.seVol = reader.ReadInt32();
        optionSettings.voiceVol = reader.ReadInt32();
        optionSettings.bgmVol_Menu = reader.ReadInt32();
        optionSettings.bgmVol_Entrance = reader.ReadInt32();
        optionSettings.bgmVol_Match = reader.ReadInt32();
        optionSettings.vibration = reader.ReadBoolean();
        optionSettings.isSkipEntranceScene = reader.ReadBoolean();
        optionSettings.screenMode = (ScreenMode)reader.ReadInt32();
        optionSettings.language = (Language)reader.ReadInt32();
        optionSettings.V_Sync = reader.ReadBoolean();
        optionSettings.ScreenSize = reader.ReadInt32();
        optionSettings.useTextureCache = reader.ReadBoolean();

        return(true);
    }

    //SaveData_LoadFunc.OptionSettings_ver3
    public static bool Load_OptionSettings_3(BinaryReader reader){
        // Version 3 does not simply append: cheerVol sits between voiceVol and bgmVol_Menu, which
        // shifts every later field by 4 bytes compared with version 2.
        SaveData SD = SaveData.inst;

        OptionSettings optionSettings = SD.optionSettings;

        optionSettings.seVol = reader.ReadInt32();
        optionSettings.voiceVol = reader.ReadInt32();
        // This position is what sets version 3 apart, so the read order here has to match the
        // writer exactly.
        optionSettings.cheerVol = reader.ReadInt32();
        optionSettings.bgmVol_Menu = reader.ReadInt32();
        optionSettings.bgmVol_Entrance = reader.ReadInt32();
        optionSettings.bgmVol_Match = reader.ReadInt32();
        optionSettings.vibration = reader.ReadBoolean();
        optionSettings.isSkipEntranceScene = reader.ReadBoolean();
        optionSettings.screenMode = (ScreenMode)reader.ReadInt32();
        optionSettings.language = (Language)reader.ReadInt32();
        optionSettings.V_Sync = reader.ReadBoolean();
        optionSettings.ScreenSize = reader.ReadInt32();
        optionSettings.useTextureCache = reader.ReadBoolean();

        return(true);
    }

    //SaveData_LoadFunc.RemapData_ver0
    public static bool Load_RemapData_0(BinaryReader reader){
        // Reads a fixed 412 bytes: 8 gamepad entries of a 16-byte guid plus 7 Int32 values (44
        // bytes each, 352 in total), then 15 Int32 keyboard values (60 bytes). The arrays in
        // SaveData must be at least these sizes.
        SaveData SD = SaveData.inst;

        for (int i = 0; i < 8; ++i) {
            for (int k = 0; k < 16; ++k) {
                // The guid is filled one byte at a time into an array that already exists, rather
                // than by replacing the array.
                SD.remapData_GamePad[i].guid[k] = reader.ReadByte ();
            }
            for (int k = 0; k < 7; ++k) {
                SD.remapData_GamePad[i].remapData[k] = reader.ReadInt32 ();
            }
        }

        // The keyboard table follows all 8 gamepad blocks, not interleaved with them.
        for (int i = 0; i < 15; ++i) {
            SD.remapData_Keyboard [i] = reader.ReadInt32 ();
        }

        return(true);
    }

    //SaveData_LoadFunc.MenuSettings_ver0
    public static bool Load_MenuSettings_0(BinaryReader reader){
        // Version 0 fills a 4 x 6 x 33 section of MatchConfig, 792 Int32 values or 3168 bytes,
        // with the last index varying fastest. Index 6 of the middle dimension is not written
        // here.
        SaveData SD = SaveData.inst;

		for (int i = 0; i < 4; ++i) {
			for (int j = 0; j < 6; ++j) {
				for (int k = 0; k < 33; ++k) {
					SD.MatchConfig[i, j, k] = reader.ReadInt32 ();
				}
			}
		}
		// Called only after the whole grid is read, and only by the version 0 loader, with the
		// argument 0.
		GlobalParam.Conversion_ConfigData(0);

		return(true);
	}

    //SaveData_LoadFunc.MenuSettings_ver1
    public static bool Load_MenuSettings_1(BinaryReader reader){
        // Version 1 has 7 entries in the middle dimension, 924 Int32 values or 3696 bytes, and
        // makes no follow-up conversion call.
        SaveData SD = SaveData.inst;

		for (int i = 0; i < 4; ++i) {
			for (int j = 0; j < 7; ++j) {
				for (int k = 0; k < 33; ++k) {
					SD.MatchConfig[i, j, k] = reader.ReadInt32 ();
				}
			}
		}

		return(true);
	}

    /// <summary>
    /// Layout used by edit-wrestler chunks 0 to 2. The field order is fixed: scalars, names, body
    /// data, recovery and defence values, theme music, voices, skill tables, a nested AIParam of
    /// version 0, then the flags.
    /// </summary>
    private static WrestlerParam Load_WrestlerParam_0(BinaryReader reader)
    {
        WrestlerParam wpm = new WrestlerParam();

        wpm.ver = reader.ReadInt32();
        wpm.sortingOrder = reader.ReadInt32();
        wpm.weightClass = (WeightClassEnum)reader.ReadInt32();
        // One byte, placed between two Int32 fields, so a wrong width here misaligns every field
        // after it.
        wpm.isReverseNameDispOrder = reader.ReadBoolean();
        // BinaryReader.ReadString reads a length prefix followed by that many bytes of encoded
        // text, so each string takes a variable number of bytes.
        wpm.name1 = reader.ReadString();
        wpm.name2 = reader.ReadString();
        wpm.nickName = reader.ReadString();
        wpm.nameDelimiter = reader.ReadString();
        wpm.country = (CountryEnum)reader.ReadInt32();
        wpm.height = reader.ReadInt32();
        wpm.weight = reader.ReadInt32();
        wpm.birthYear = reader.ReadInt32();
        wpm.birthMonth = reader.ReadInt32();
        wpm.birthDay = reader.ReadInt32();
        wpm.groupID = reader.ReadInt32();
        wpm.fightStyle = (FightStyleEnum)reader.ReadInt32();
        wpm.reversalType = (ReversalTypeEnum)reader.ReadInt32();
        wpm.sex = (SexEnum)reader.ReadInt32();
        wpm.wrestlerRank = (RankEnum)reader.ReadInt32();
        wpm.charismaRank = (RankEnum)reader.ReadInt32();
        wpm.weaponLotTbl = (FavoriteWeapon)reader.ReadInt32();
        wpm.hpRecovery = reader.ReadInt32();
        wpm.hpRecovery_Bleeding = reader.ReadInt32();
        wpm.bpRecovery = reader.ReadInt32();
        wpm.bpRecovery_Bleeding = reader.ReadInt32();
        wpm.spRecovery = reader.ReadInt32();
        wpm.spRecovery_Bleeding = reader.ReadInt32();
        wpm.defNeck = reader.ReadInt32();
        wpm.defArm = reader.ReadInt32();
        wpm.defWaist = reader.ReadInt32();
        wpm.defLeg = reader.ReadInt32();
        wpm.walkSpeed = reader.ReadInt32();
        wpm.upDownSpeed = reader.ReadInt32();
        wpm.cornerPostActType = (CornerPostActTypeEnum)reader.ReadInt32();
        wpm.criticalType = (CriticalTypeEnum)reader.ReadInt32();
        wpm.exchangeOfStriking = reader.ReadBoolean();
        // The stored theme number is remapped before it is cast. Values 0 to 5 keep their number,
        // and 6 or more move into a range starting at 10000, so stored 6 becomes 10000 and stored
        // 8 becomes 10002.
        int themeMusic = reader.ReadInt32();
        if(themeMusic >= 6){
            wpm.themeMusic = (ThemeMusicID)(10000 + (themeMusic - 6));
        } else {
            wpm.themeMusic = (ThemeMusicID)themeMusic;
        }

		// Only 2 voice entries exist in this layout, even when the voiceType array itself is
		// larger.
		for (int i = 0; i < 2; ++i){
			wpm.voiceType[i] = (WrestlerVoiceTypeEnum)reader.ReadInt32();
		}

		for (int i = 0; i < 2; ++i){
			wpm.voiceID[i] = reader.ReadInt32();
		}

        wpm.specialSkill = (SpecialSkillEnum)reader.ReadInt32();

        // Twelve attack values followed by twelve defence values, 96 bytes in all.
        for(int i = 0; i < 12;++i){
            wpm.atkParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 12;++i){
            wpm.defParam[i] = reader.ReadInt32();
        }

        // Three parallel tables of 91 entries each follow: skill IDs, slot attributes and voice
        // values, where index i in each refers to the same slot. Together they take 1092 bytes.
        for(int i = 0; i < 91;++i){
            wpm.skillSlot[i] = (SkillID)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillAttr[i] = (SkillSlotAttr)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillVoice[i] = reader.ReadInt32();
        }

        // The AI block is read inline from the same stream, so its size (1088 bytes for version 0)
        // decides where the flags start.
        wpm.aiParam = Load_AIParam_0(reader);

        // Read last as an unsigned 32-bit value, so no sign is involved when the bits are kept.
        wpm.flags = reader.ReadUInt32();

        return(wpm);
    }

    /// <summary>
    /// Identical to version 0 except that the nested AI block is read with Load_AIParam_3, which
    /// carries 10 priority actions instead of 3.
    /// </summary>
    public static WrestlerParam Load_WrestlerParam_3(BinaryReader reader)
    {
        WrestlerParam wpm = new WrestlerParam();

        wpm.ver = reader.ReadInt32();
        wpm.sortingOrder = reader.ReadInt32();
        wpm.weightClass = (WeightClassEnum)reader.ReadInt32();
        wpm.isReverseNameDispOrder = reader.ReadBoolean();
        wpm.name1 = reader.ReadString();
        wpm.name2 = reader.ReadString();
        wpm.nickName = reader.ReadString();
        wpm.nameDelimiter = reader.ReadString();
        wpm.country = (CountryEnum)reader.ReadInt32();
        wpm.height = reader.ReadInt32();
        wpm.weight = reader.ReadInt32();
        wpm.birthYear = reader.ReadInt32();
        wpm.birthMonth = reader.ReadInt32();
        wpm.birthDay = reader.ReadInt32();
        wpm.groupID = reader.ReadInt32();
        wpm.fightStyle = (FightStyleEnum)reader.ReadInt32();
        wpm.reversalType = (ReversalTypeEnum)reader.ReadInt32();
        wpm.sex = (SexEnum)reader.ReadInt32();
        wpm.wrestlerRank = (RankEnum)reader.ReadInt32();
        wpm.charismaRank = (RankEnum)reader.ReadInt32();
        wpm.weaponLotTbl = (FavoriteWeapon)reader.ReadInt32();
        wpm.hpRecovery = reader.ReadInt32();
        wpm.hpRecovery_Bleeding = reader.ReadInt32();
        wpm.bpRecovery = reader.ReadInt32();
        wpm.bpRecovery_Bleeding = reader.ReadInt32();
        wpm.spRecovery = reader.ReadInt32();
        wpm.spRecovery_Bleeding = reader.ReadInt32();
        wpm.defNeck = reader.ReadInt32();
        wpm.defArm = reader.ReadInt32();
        wpm.defWaist = reader.ReadInt32();
        wpm.defLeg = reader.ReadInt32();
        wpm.walkSpeed = reader.ReadInt32();
        wpm.upDownSpeed = reader.ReadInt32();
        wpm.cornerPostActType = (CornerPostActTypeEnum)reader.ReadInt32();
        wpm.criticalType = (CriticalTypeEnum)reader.ReadInt32();
        wpm.exchangeOfStriking = reader.ReadBoolean();
        int themeMusic = reader.ReadInt32();

        // Same remap as version 0: stored values of 6 or more are shifted to 10000 + (value - 6).
        if(themeMusic >= 6){
            wpm.themeMusic = (ThemeMusicID)(10000 + (themeMusic - 6));
        } else {
            wpm.themeMusic = (ThemeMusicID)themeMusic;
        }

        for(int i = 0; i < 2; ++i){
            wpm.voiceType[i] = (WrestlerVoiceTypeEnum)reader.ReadInt32();
        }

        for(int i = 0; i < 2; ++i){
            wpm.voiceID[i] = reader.ReadInt32();
        }

        wpm.specialSkill = (SpecialSkillEnum)reader.ReadInt32();

        for(int i = 0; i < 12;++i){
            wpm.atkParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 12;++i){
            wpm.defParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillSlot[i] = (SkillID)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillAttr[i] = (SkillSlotAttr)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillVoice[i] = reader.ReadInt32();
        }

        // This call alone makes the version 3 record 112 bytes longer than version 0.
        wpm.aiParam = Load_AIParam_3(reader);

        wpm.flags = reader.ReadUInt32();

        return(wpm);
    }

    /// <summary>
    /// Identical to version 3 apart from using Load_AIParam_4, with 12 priority actions.
    /// </summary>
    public static WrestlerParam Load_WrestlerParam_4(BinaryReader reader)
    {
        WrestlerParam wpm = new WrestlerParam();

        wpm.ver = reader.ReadInt32();
        wpm.sortingOrder = reader.ReadInt32();
        wpm.weightClass = (WeightClassEnum)reader.ReadInt32();
        wpm.isReverseNameDispOrder = reader.ReadBoolean();
        wpm.name1 = reader.ReadString();
        wpm.name2 = reader.ReadString();
        wpm.nickName = reader.ReadString();
        wpm.nameDelimiter = reader.ReadString();
        wpm.country = (CountryEnum)reader.ReadInt32();
        wpm.height = reader.ReadInt32();
        wpm.weight = reader.ReadInt32();
        wpm.birthYear = reader.ReadInt32();
        wpm.birthMonth = reader.ReadInt32();
        wpm.birthDay = reader.ReadInt32();
        wpm.groupID = reader.ReadInt32();
        wpm.fightStyle = (FightStyleEnum)reader.ReadInt32();
        wpm.reversalType = (ReversalTypeEnum)reader.ReadInt32();
        wpm.sex = (SexEnum)reader.ReadInt32();
        wpm.wrestlerRank = (RankEnum)reader.ReadInt32();
        wpm.charismaRank = (RankEnum)reader.ReadInt32();
        wpm.weaponLotTbl = (FavoriteWeapon)reader.ReadInt32();
        wpm.hpRecovery = reader.ReadInt32();
        wpm.hpRecovery_Bleeding = reader.ReadInt32();
        wpm.bpRecovery = reader.ReadInt32();
        wpm.bpRecovery_Bleeding = reader.ReadInt32();
        wpm.spRecovery = reader.ReadInt32();
        wpm.spRecovery_Bleeding = reader.ReadInt32();
        wpm.defNeck = reader.ReadInt32();
        wpm.defArm = reader.ReadInt32();
        wpm.defWaist = reader.ReadInt32();
        wpm.defLeg = reader.ReadInt32();
        wpm.walkSpeed = reader.ReadInt32();
        wpm.upDownSpeed = reader.ReadInt32();
        wpm.cornerPostActType = (CornerPostActTypeEnum)reader.ReadInt32();
        wpm.criticalType = (CriticalTypeEnum)reader.ReadInt32();
        wpm.exchangeOfStriking = reader.ReadBoolean();
        int themeMusic = reader.ReadInt32();

        // The theme remap still applies in this layout; version 5 drops it.
        if(themeMusic >= 6){
            wpm.themeMusic = (ThemeMusicID)(10000 + (themeMusic - 6));
        } else {
            wpm.themeMusic = (ThemeMusicID)themeMusic;
        }

        for(int i = 0; i < 2; ++i){
            wpm.voiceType[i] = (WrestlerVoiceTypeEnum)reader.ReadInt32();
        }

        for(int i = 0; i < 2; ++i){
            wpm.voiceID[i] = reader.ReadInt32();
        }

        wpm.specialSkill = (SpecialSkillEnum)reader.ReadInt32();

        for(int i = 0; i < 12;++i){
            wpm.atkParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 12;++i){
            wpm.defParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillSlot[i] = (SkillID)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillAttr[i] = (SkillSlotAttr)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillVoice[i] = reader.ReadInt32();
        }

        // The AI version is fixed by which wrestler loader runs, not by the ver value read into
        // the AIParam.
        wpm.aiParam = Load_AIParam_4(reader);

        wpm.flags = reader.ReadUInt32();

        return(wpm);
    }

    /// <summary>
    /// Version 5 differs from version 4 in two places: theme music is stored directly with no
    /// remap, and there are 10 voice type and voice ID entries instead of 2. The AI block still
    /// uses version 4.
    /// </summary>
    public static WrestlerParam Load_WrestlerParam_5(BinaryReader reader)
    {
        WrestlerParam wpm = new WrestlerParam();

        wpm.ver = reader.ReadInt32();
        wpm.sortingOrder = reader.ReadInt32();
        wpm.weightClass = (WeightClassEnum)reader.ReadInt32();
        wpm.isReverseNameDispOrder = reader.ReadBoolean();
        wpm.name1 = reader.ReadString();
        wpm.name2 = reader.ReadString();
        wpm.nickName = reader.ReadString();
        wpm.nameDelimiter = reader.ReadString();
        wpm.country = (CountryEnum)reader.ReadInt32();
        wpm.height = reader.ReadInt32();
        wpm.weight = reader.ReadInt32();
        wpm.birthYear = reader.ReadInt32();
        wpm.birthMonth = reader.ReadInt32();
        wpm.birthDay = reader.ReadInt32();
        wpm.groupID = reader.ReadInt32();
        wpm.fightStyle = (FightStyleEnum)reader.ReadInt32();
        wpm.reversalType = (ReversalTypeEnum)reader.ReadInt32();
        wpm.sex = (SexEnum)reader.ReadInt32();
        wpm.wrestlerRank = (RankEnum)reader.ReadInt32();
        wpm.charismaRank = (RankEnum)reader.ReadInt32();
        wpm.weaponLotTbl = (FavoriteWeapon)reader.ReadInt32();
        wpm.hpRecovery = reader.ReadInt32();
        wpm.hpRecovery_Bleeding = reader.ReadInt32();
        wpm.bpRecovery = reader.ReadInt32();
        wpm.bpRecovery_Bleeding = reader.ReadInt32();
        wpm.spRecovery = reader.ReadInt32();
        wpm.spRecovery_Bleeding = reader.ReadInt32();
        wpm.defNeck = reader.ReadInt32();
        wpm.defArm = reader.ReadInt32();
        wpm.defWaist = reader.ReadInt32();
        wpm.defLeg = reader.ReadInt32();
        wpm.walkSpeed = reader.ReadInt32();
        wpm.upDownSpeed = reader.ReadInt32();
        wpm.cornerPostActType = (CornerPostActTypeEnum)reader.ReadInt32();
        wpm.criticalType = (CriticalTypeEnum)reader.ReadInt32();
        wpm.exchangeOfStriking = reader.ReadBoolean();
        // No remap: the stored number is already the final ThemeMusicID, so stored 10002 stays
        // 10002.
        wpm.themeMusic = (ThemeMusicID)reader.ReadInt32();

        // Ten entries each for type and ID, 80 bytes in all, against 16 bytes in versions 0 to 4.
        for(int i = 0; i < 10; ++i){
            wpm.voiceType[i] = (WrestlerVoiceTypeEnum)reader.ReadInt32();
        }

        for(int i = 0; i < 10; ++i){
            wpm.voiceID[i] = reader.ReadInt32();
        }

        wpm.specialSkill = (SpecialSkillEnum)reader.ReadInt32();

        for(int i = 0; i < 12;++i){
            wpm.atkParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 12;++i){
            wpm.defParam[i] = reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillSlot[i] = (SkillID)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillAttr[i] = (SkillSlotAttr)reader.ReadInt32();
        }

        for(int i = 0; i < 91;++i){
            wpm.skillVoice[i] = reader.ReadInt32();
        }

        // Version 5 shares the AI layout of version 4, so a change to AIParam alone does not need
        // a new wrestler loader.
        wpm.aiParam = Load_AIParam_4(reader);

        wpm.flags = reader.ReadUInt32();

        return(wpm);
    }

    /// <summary>
    /// Reads 272 Int32 values, 1088 bytes: the ver, 251 situational weights, 3 priority actions at
    /// 4 Int32 each, and 8 trailing scalars. The arrays created by new AIParam() must be at least
    /// as long as these loop counts.
    /// </summary>
    private static AIParam Load_AIParam_0(BinaryReader reader)
    {
        AIParam AI = new AIParam();

        AI.ver = reader.ReadInt32();

        // Each group is a light, medium, heavy or similar damage set for one situation, read as
        // one array after another with no count prefix, so the counts in the loops are the format.
        for(int i = 0; i < 8;++i){
            AI.far_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.far_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_MDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_HDmg[i] = reader.ReadInt32();
        }
        // These three break-fall values are scalars, not arrays, so they sit in the stream as
        // three consecutive Int32 values.
        AI.breakFall_LDmg = reader.ReadInt32();
        AI.breakFall_MDmg = reader.ReadInt32();
        AI.breakFall_HDmg = reader.ReadInt32();
        for(int i = 0; i < 2;++i){
            AI.backReversal[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.opponentOutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Stun[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Down[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_OutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_CornerPost[i] = reader.ReadInt32();
        }

        // Version 0 stores 3 priority actions: all 3 LDmg values, then all 3 HDmg values, then the
        // 3 action pairs.
        for(int i = 0; i < 3;++i){
            AI.priorityAct_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.priorityAct_HDmg[i] = reader.ReadInt32();
        }
        // Each action is two Int32 values, trigger first and then move, so the pairs are
        // interleaved rather than stored as two separate arrays.
        for(int i = 0; i < 3;++i){
            AI.priorityAct[i].triggerAct = (SkillSlotEnum)reader.ReadInt32();
            AI.priorityAct[i].moveAct = (AIPriorityActEnum)reader.ReadInt32();
        }

        // Eight trailing scalars close the block. Their order must match the writer, since nothing
        // in the stream marks them.
        AI.personalTraits = reader.ReadInt32();
        AI.discreation = reader.ReadInt32();
        AI.flexibility = reader.ReadInt32();
        AI.cooperation = reader.ReadInt32();
        AI.returnFromOutOfRingCount = reader.ReadInt32();
        AI.touchCond = reader.ReadInt32();
        AI.takeWeapon = reader.ReadInt32();
        AI.secondAggressiveness = reader.ReadInt32();

        return(AI);
    }

    /// <summary>
    /// Same as version 0 except that the priority-action section holds 10 entries, 40 Int32 values
    /// instead of 12, giving 1200 bytes in all.
    /// </summary>
    private static AIParam Load_AIParam_3(BinaryReader reader)
    {
        AIParam AI = new AIParam();

        AI.ver = reader.ReadInt32();

        for(int i = 0; i < 8;++i){
            AI.far_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.far_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_MDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_HDmg[i] = reader.ReadInt32();
        }
        AI.breakFall_LDmg = reader.ReadInt32();
        AI.breakFall_MDmg = reader.ReadInt32();
        AI.breakFall_HDmg = reader.ReadInt32();
        for(int i = 0; i < 2;++i){
            AI.backReversal[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.opponentOutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Stun[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Down[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_OutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_CornerPost[i] = reader.ReadInt32();
        }

        // Growing from 3 to 10 entries here is the only change between AI versions 0 and 3.
        for(int i = 0; i < 10;++i){
            AI.priorityAct_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 10;++i){
            AI.priorityAct_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 10;++i){
            AI.priorityAct[i].triggerAct = (SkillSlotEnum)reader.ReadInt32();
            AI.priorityAct[i].moveAct = (AIPriorityActEnum)reader.ReadInt32();
        }

        AI.personalTraits = reader.ReadInt32();
        AI.discreation = reader.ReadInt32();
        AI.flexibility = reader.ReadInt32();
        AI.cooperation = reader.ReadInt32();
        AI.returnFromOutOfRingCount = reader.ReadInt32();
        AI.touchCond = reader.ReadInt32();
        AI.takeWeapon = reader.ReadInt32();
        AI.secondAggressiveness = reader.ReadInt32();

        return(AI);
    }

    /// <summary>
    /// Same as version 3 with 12 priority actions, 308 Int32 values or 1232 bytes.
    /// </summary>
    private static AIParam Load_AIParam_4(BinaryReader reader)
    {
        AIParam AI = new AIParam();

        AI.ver = reader.ReadInt32();

        for(int i = 0; i < 8;++i){
            AI.far_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.far_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_MDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 15;++i){
            AI.grapple_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.holdBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.throwToRope_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.leanOnCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 6;++i){
            AI.downNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.downCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnBack_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.downOnFace_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 7;++i){
            AI.stunNearCorner_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 4;++i){
            AI.stunCenter_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.stun_FDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.guardPosision_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.faceLock_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 3;++i){
            AI.backMount_HDmg[i] = reader.ReadInt32();
        }
        AI.breakFall_LDmg = reader.ReadInt32();
        AI.breakFall_MDmg = reader.ReadInt32();
        AI.breakFall_HDmg = reader.ReadInt32();
        for(int i = 0; i < 2;++i){
            AI.backReversal[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 8;++i){
            AI.opponentOutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Stun[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_Down[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_OutOfRing[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 5;++i){
            AI.performance_CornerPost[i] = reader.ReadInt32();
        }

        // The priorityAct array must have at least 12 elements, or this loop throws
        // IndexOutOfRangeException.
        for(int i = 0; i < 12;++i){
            AI.priorityAct_LDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 12;++i){
            AI.priorityAct_HDmg[i] = reader.ReadInt32();
        }
        for(int i = 0; i < 12;++i){
            AI.priorityAct[i].triggerAct = (SkillSlotEnum)reader.ReadInt32();
            AI.priorityAct[i].moveAct = (AIPriorityActEnum)reader.ReadInt32();
        }

        AI.personalTraits = reader.ReadInt32();
        AI.discreation = reader.ReadInt32();
        AI.flexibility = reader.ReadInt32();
        AI.cooperation = reader.ReadInt32();
        AI.returnFromOutOfRingCount = reader.ReadInt32();
        AI.touchCond = reader.ReadInt32();
        AI.takeWeapon = reader.ReadInt32();
        AI.secondAggressiveness = reader.ReadInt32();

        return(AI);
    }

    /// <summary>
    /// Appearance layout used by edit-wrestler chunks 0 to 2 and referee chunk 0: ver, stance, form
    /// size, then 4 costume slots. Each slot holds a valid flag, layer texture names, colours, 5
    /// part scales and highlight intensities.
    /// </summary>
    private static WrestlerAppearanceData Load_CostumeData_0(BinaryReader reader){
        WrestlerAppearanceData appearanceData = new WrestlerAppearanceData();

        appearanceData.ver = reader.ReadInt32();

		appearanceData.stance = (StanceEnum)reader.ReadInt32();
        appearanceData.formSize = (FormSizeEnum)reader.ReadInt32();

        // Exactly 4 costume slots are read whatever the valid flag says, so invalid slots still
        // take their full size in the stream.
        for (int i = 0; i < 4; ++i) {
            CostumeData costumeData = appearanceData.costumeData[i];
            costumeData.valid = reader.ReadBoolean();

            // Texture names are stored per part and per layer, with the layer index varying
            // fastest, PartsTexEnum.Num x MAX_PARTS_TEX_LAYER_NUM strings in all.
            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    costumeData.layerTex[j, k] = reader.ReadString ();
                }
            }

            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    // Channels are stored in a, b, g, r order, not r, g, b, a, and reading them in
                    // another order would swap colours without any error.
                    costumeData.color [j, k].a = reader.ReadSingle ();
                    costumeData.color [j, k].b = reader.ReadSingle ();
                    costumeData.color [j, k].g = reader.ReadSingle ();
                    costumeData.color [j, k].r = reader.ReadSingle ();
                }
            }

			// Version 0 keeps only 5 scale values and spreads them over 9 parts. For example, if
			// the second stored float is 1.2, both chest (index 1) and waist (index 2) get 1.2,
			// and the fifth float sets indexes 5, 6 and 8 together.
			float num = 1f;
			num = reader.ReadSingle ();
            costumeData.partsScale[0] = num;        //head
            num = reader.ReadSingle ();
            costumeData.partsScale[1] = num;        //chest
            costumeData.partsScale[2] = num;        //waist
			num = reader.ReadSingle ();
            costumeData.partsScale[3] = num;        //top arm
            costumeData.partsScale[4] = num;        //bottom arm
			num = reader.ReadSingle ();
            costumeData.partsScale[7] = num;        //top leg
			num = reader.ReadSingle ();
            costumeData.partsScale[5] = num;        //bottom leg
            costumeData.partsScale[6] = num;        //boot
            costumeData.partsScale[8] = num;        //hands

            // Intensities follow the scales, one float per part and layer, in the same
            // part-then-layer order as the texture names.
            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    costumeData.highlightIntensity[j, k] = reader.ReadSingle ();
                }
            }
        }

        return(appearanceData);
    }

	/// <summary>
	/// Version 3 appearance: same as version 0 except for the scale section, which stores one float
	/// per PartsTexEnum entry instead of 5 shared values.
	/// </summary>
	public static WrestlerAppearanceData Load_CostumeData_3(BinaryReader reader){
        WrestlerAppearanceData appearanceData = new WrestlerAppearanceData();

        appearanceData.ver = reader.ReadInt32();

        appearanceData.stance = (StanceEnum)reader.ReadInt32();
        appearanceData.formSize = (FormSizeEnum)reader.ReadInt32();

        for (int i = 0; i < 4; ++i) {
            CostumeData costumeData = appearanceData.costumeData[i];
            costumeData.valid = reader.ReadBoolean();

            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    costumeData.layerTex[j, k] = reader.ReadString ();
                }
            }

            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    costumeData.color [j, k].a = reader.ReadSingle ();
                    costumeData.color [j, k].b = reader.ReadSingle ();
                    costumeData.color [j, k].g = reader.ReadSingle ();
                    costumeData.color [j, k].r = reader.ReadSingle ();
                }
            }

            // One scale per part, read straight into its own index, so no value is copied to other
            // parts as in version 0.
            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                costumeData.partsScale[j] = reader.ReadSingle ();
            }

            for (int j = 0; j < (int)(PartsTexEnum.Num); ++j) {
                for (int k = 0; k < SaveData.MAX_PARTS_TEX_LAYER_NUM; ++k) {
                    costumeData.highlightIntensity[j, k] = reader.ReadSingle ();
                }
            }
        }

        return(appearanceData);
    }

    /// <summary>
    /// Fixed-size block of 84 bytes: 12 Int32 stats, one Int32 enum, 6 critical-type flags, 22
    /// special-skill flags and an Int32 unlock phase. The two Boolean arrays must have at least 6
    /// and 22 elements.
    /// </summary>
    public static StoryWrestlerGrowthInfo Load_StoryWrestlerGrowthInfo(BinaryReader reader)
    {
        StoryWrestlerGrowthInfo growthInfo = new StoryWrestlerGrowthInfo();

        growthInfo.hpRecovery = reader.ReadInt32();
        growthInfo.hpRecovery_Bleeding = reader.ReadInt32();
        growthInfo.bpRecovery = reader.ReadInt32();
        growthInfo.bpRecovery_Bleeding = reader.ReadInt32();
        growthInfo.spRecovery = reader.ReadInt32();
        growthInfo.spRecovery_Bleeding = reader.ReadInt32();
        growthInfo.defNeck = reader.ReadInt32();
        growthInfo.defArm = reader.ReadInt32();
        growthInfo.defWaist = reader.ReadInt32();
        growthInfo.defLeg = reader.ReadInt32();
        growthInfo.walkSpeed = reader.ReadInt32();
        growthInfo.upDownSpeed = reader.ReadInt32();
        growthInfo.cornerPostActType = (CornerPostActTypeEnum)reader.ReadInt32();
        // Critical types here are stored as 6 separate booleans, unlike the single enum value in
        // WrestlerParam.
        for(int i = 0; i < 6; ++i){
            growthInfo.criticalType[i] = reader.ReadBoolean();
        }
        for(int i = 0; i < 22; ++i){
            growthInfo.specialSkill[i] = reader.ReadBoolean();
        }

        growthInfo.skillUnlockPhase = reader.ReadInt32();

        return growthInfo;
    }

    /// <summary>
    /// Version 0 of the edit-wrestler chunk: an Int32 count, then for each wrestler a version 0
    /// WrestlerParam, edit points, the critical move name and a version 0 appearance. Entries are
    /// appended to whatever SaveData already holds.
    /// </summary>
    public static bool Load_EditWrestler_0(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = new EditWrestlerData();

            data.wrestlerParam = Load_WrestlerParam_0(reader);
            data.editPoint = reader.ReadInt32();
            data.criticalMoveName = reader.ReadString();
            data.appearanceData = Load_CostumeData_0(reader);

            // Added with false as the second argument. The ID is set afterwards, because this
            // version stores none.
            SD.AddEditWrestlerData(data, false);
        }

        // Runs after all entries are added, so IDs follow list position in SaveData.
        InitEditWrestlerID(SD);

        return(true);
    }

	/// <summary>
	/// Version 1 adds a 16-byte texture cache ID and a one-byte invalidate flag after the move
	/// name, before the appearance.
	/// </summary>
	public static bool Load_EditWrestler_1(BinaryReader reader){
		SaveData SD = SaveData.inst;

		int numEditWrestler = reader.ReadInt32();

		for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = new EditWrestlerData();

            data.wrestlerParam = Load_WrestlerParam_0(reader);
            data.editPoint = reader.ReadInt32();
			data.criticalMoveName = reader.ReadString();
			// BinaryReader.ReadBytes returns fewer than 16 bytes if the stream ends first, so the
			// array can come back short.
			data.texCacheID = reader.ReadBytes(16);
			data.invalidateTexCache = reader.ReadBoolean();
            data.appearanceData = Load_CostumeData_0(reader);

			SD.AddEditWrestlerData(data, false);
		}

        InitEditWrestlerID(SD);

		return(true);
	}

	/// <summary>
	/// Version 2 adds the theme music file name as a string directly before the appearance.
	/// </summary>
	public static bool Load_EditWrestler_2(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = new EditWrestlerData();

            data.wrestlerParam = Load_WrestlerParam_0(reader);
            data.editPoint = reader.ReadInt32();
            data.criticalMoveName = reader.ReadString();
            data.texCacheID = reader.ReadBytes(16);
            data.invalidateTexCache = reader.ReadBoolean();
            data.ThemeMusic_Filename = reader.ReadString ();
            data.appearanceData = Load_CostumeData_0(reader);

            SD.AddEditWrestlerData(data, false);
        }

        InitEditWrestlerID(SD);

        return(true);
    }

    /// <summary>
    /// Version 3 puts a per-entry ver in front of each record and switches to the version 3
    /// wrestler and appearance layouts.
    /// </summary>
    public static bool Load_EditWrestler_3(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = new EditWrestlerData();

            // This per-entry value is read before the wrestler data and is separate from the ver
            // inside WrestlerParam.
            data.ver = reader.ReadInt32();
            data.wrestlerParam = Load_WrestlerParam_3(reader);
            data.editPoint = reader.ReadInt32();
            data.criticalMoveName = reader.ReadString();
            data.texCacheID = reader.ReadBytes(16);
            data.invalidateTexCache = reader.ReadBoolean();
            data.ThemeMusic_Filename = reader.ReadString ();
            data.appearanceData = Load_CostumeData_3(reader);

            SD.AddEditWrestlerData(data, false);
        }

        InitEditWrestlerID(SD);

        return(true);
    }

    /// <summary>
    /// Same record layout as version 3 except for the wrestler parameters. The per-record reading
    /// is moved into Read_EditWrestler_4 so the record can also be read on its own.
    /// </summary>
    public static bool Load_EditWrestler_4(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = Read_EditWrestler_4(reader);

            SD.AddEditWrestlerData(data, false);
        }

        InitEditWrestlerID(SD);

        return(true);
    }

    /// <summary>
    /// Reads one complete edit-wrestler record without touching SaveData, so the caller decides
    /// where the result goes.
    /// </summary>
    public static EditWrestlerData Read_EditWrestler_4(BinaryReader reader)
    {
        EditWrestlerData data = new EditWrestlerData();

        data.ver = reader.ReadInt32();
        data.wrestlerParam = Load_WrestlerParam_4(reader);
        data.editPoint = reader.ReadInt32();
        data.criticalMoveName = reader.ReadString();
        data.texCacheID = reader.ReadBytes(16);
        data.invalidateTexCache = reader.ReadBoolean();
        data.ThemeMusic_Filename = reader.ReadString ();
        data.appearanceData = Load_CostumeData_3(reader);

        return data;
    }

    /// <summary>
    /// Version 5 records carry story data after the appearance, read by Read_EditWrestler_5, which
    /// Read_StoryData_0 also uses.
    /// </summary>
    public static bool Load_EditWrestler_5(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = Read_EditWrestler_5(reader);

            SD.AddEditWrestlerData(data, false);
        }

        InitEditWrestlerID(SD);

        return(true);
    }

    /// <summary>
    /// Same as Read_EditWrestler_4 with WrestlerParam version 5, plus a story flag and an 84-byte
    /// growth block at the end.
    /// </summary>
    public static EditWrestlerData Read_EditWrestler_5(BinaryReader reader)
    {
        EditWrestlerData data = new EditWrestlerData();

        data.ver = reader.ReadInt32();
        data.wrestlerParam = Load_WrestlerParam_5(reader);
        data.editPoint = reader.ReadInt32();
        data.criticalMoveName = reader.ReadString();
        data.texCacheID = reader.ReadBytes(16);
        data.invalidateTexCache = reader.ReadBoolean();
        data.ThemeMusic_Filename = reader.ReadString ();
        data.appearanceData = Load_CostumeData_3(reader);
        // Growth info is read whatever this flag holds, so the 84 bytes are present for every
        // record.
        data.isStoryWrestler = reader.ReadBoolean();
        data.storyWrestlerGrowthInfo = Load_StoryWrestlerGrowthInfo(reader);

        return data;
    }

    /// <summary>
    /// Version 6 stores each wrestler's ID, so no IDs are handed out by position after loading.
    /// </summary>
    public static bool Load_EditWrestler_6(BinaryReader reader){
        SaveData SD = SaveData.inst;

        int numEditWrestler = reader.ReadInt32();

        for (int idx = 0; idx < numEditWrestler; ++idx) {
            EditWrestlerData data = Read_EditWrestler_6(reader);

            SD.AddEditWrestlerData(data, false);
        }

        return(true);
    }

    /// <summary>
    /// The record used by version 6 chunks and Read_StoryData_1: ver, then the stored edit-wrestler
    /// ID, then the version 5 layout.
    /// </summary>
    public static EditWrestlerData Read_EditWrestler_6(BinaryReader reader)
    {
        EditWrestlerData data = new EditWrestlerData();

        data.ver = reader.ReadInt32();
        // The ID comes before the wrestler parameters, so the record is 4 bytes longer than
        // version 5.
        data.editWrestlerID = (WrestlerID)reader.ReadInt32();
        data.wrestlerParam = Load_WrestlerParam_5(reader);
        data.editPoint = reader.ReadInt32();
        data.criticalMoveName = reader.ReadString();
        data.texCacheID = reader.ReadBytes(16);
        data.invalidateTexCache = reader.ReadBoolean();
        data.ThemeMusic_Filename = reader.ReadString ();
        data.appearanceData = Load_CostumeData_3(reader);
        data.isStoryWrestler = reader.ReadBoolean();
        data.storyWrestlerGrowthInfo = Load_StoryWrestlerGrowthInfo(reader);

        return data;
    }

    /// <summary>
    /// Gives IDs by list position over every entry in editWrestlerData, including any added before
    /// this load. With 3 entries they become EditWrestlerIDTop, EditWrestlerIDTop + 1 and
    /// EditWrestlerIDTop + 2.
    /// </summary>
    private static void InitEditWrestlerID(SaveData sd){
        for (int i = 0; i < sd.editWrestlerData.Count; ++i) {
            EditWrestlerData data = sd.editWrestlerData[i];
            data.editWrestlerID = (WrestlerID)((int)WrestlerID.EditWrestlerIDTop + i);
        }
    }

    //SaveData_LoadFunc.WrestlerDispOrder_ver0
    public static bool Load_WrestlerDispOrder_0(BinaryReader reader){
		// Appends wrestler IDs to the display order, skipping preset IDs that no longer resolve to
		// preset data, then lets SaveData check its sort list.
		SaveData SD = SaveData.inst;

		// The first Int32 is read only to move past it, so that the count that follows is read
		// from the right place.
		int dmy0 = reader.ReadInt32();

		int num = reader.ReadInt32();
		for (int i = 0; i < num; ++i) {
            WrestlerID id = (WrestlerID)reader.ReadInt32();
            // IDs below EditWrestlerIDTop are checked against the preset data manager, and any
            // whose lookup returns null are dropped. IDs at or above it are kept without a check.
            if((int)id < (int)WrestlerID.EditWrestlerIDTop) {    //プリセットレスラー
                if (PresetWrestlerDataMan.inst.GetPresetWrestlerData(id) == null) {
                    continue;
                }
            }
			SD.wrestlerDispOrder.Add (id);
		}

        // Called once after the whole list is read, not once per ID.
        SD.CheckSortIdxList();
 
		return(true);
	}

	//SaveData_LoadFunc.Organization_ver0
	public static bool Load_Organization_0(BinaryReader reader){
		// Version 0 organisations: a count, that many name pairs with logo IDs, then the same
		// number of display-order Int32 values. Each entry is marked as an edit organisation,
		// because this version stores no preset ID.
		SaveData SD = SaveData.inst;

		int num = reader.ReadInt32();
		for (int i = 0; i < num; ++i) {
			OrganizationInfo info = new OrganizationInfo();
			info.longName = reader.ReadString();
			info.shortName = reader.ReadString();
			info.logoID = reader.ReadInt32();

            // Version 0 carries no preset identity, so every entry loaded here is treated as an
            // edit organisation.
            info.presetOrgID = PresetOrganizationID.Edit;

			SD.organizationList.Add (info);
		}

		// The display order uses the same count as the entries, so the two sections always have
		// equal length in the stream.
		for (int i = 0; i < num; ++i) {
			SD.dispOrder_Organization.Add (reader.ReadInt32());
		}

		return(true);
	}

	//SaveData_LoadFunc.Organization_ver1
	public static bool Load_Organization_1(BinaryReader reader){
		// Version 1 adds a stored preset organisation ID after each logo ID; the rest of the
		// layout is unchanged.
		SaveData SD = SaveData.inst;

        int num = reader.ReadInt32();
		for (int i = 0; i < num; ++i) {
			OrganizationInfo info = new OrganizationInfo();
			info.longName = reader.ReadString();
			info.shortName = reader.ReadString();
			info.logoID = reader.ReadInt32();

            // Replaces the fixed Edit value used in version 0 with the ID stored in the file.
            info.presetOrgID = (PresetOrganizationID)reader.ReadInt32();

			SD.organizationList.Add (info);
		}

        for (int i = 0; i < num; ++i) {
            SD.dispOrder_Organization.Add (reader.ReadInt32());
        }

		return(true);
	}

	//SaveData_LoadFunc.Group_ver0
	public static bool Load_Group_0(BinaryReader reader){
		// Version 0 groups: a count, each group's names, organisation ID and alignment, then the
		// same number of display-order values. Every group is marked as an edit group.
		SaveData SD = SaveData.inst;

		int num = reader.ReadInt32();
		for (int i = 0; i < num; ++i) {
			GroupInfo info = new GroupInfo();
			info.longName = reader.ReadString();
			info.shortName = reader.ReadString();
			info.organizationID = reader.ReadInt32();
			info.alignment = (WrestlerAlignmentEnum)reader.ReadInt32();

            // No preset ID is stored in version 0, so each loaded group is marked as an edit
            // group.
            info.presetGroupID = PresetGroupID.Edit;

			SD.groupList.Add (info);
		}

		// These values follow all group entries rather than sitting inside each one.
		for (int i = 0; i < num; ++i) {
			SD.dispOrder_Group.Add (reader.ReadInt32());
		}

		return(true);
	}

	//SaveData_LoadFunc.Group_ver1
	public static bool Load_Group_1(BinaryReader reader){
		// Version 1 appends a preset group ID to each entry; everything else matches version 0.
		SaveData SD = SaveData.inst;

		int num = reader.ReadInt32();
		for (int i = 0; i < num; ++i) {
			GroupInfo info = new GroupInfo();
			info.longName = reader.ReadString();
			info.shortName = reader.ReadString();
			info.organizationID = reader.ReadInt32();
			info.alignment = (WrestlerAlignmentEnum)reader.ReadInt32();

            info.presetGroupID = (PresetGroupID)reader.ReadInt32();

			SD.groupList.Add (info);
		}

		for (int i = 0; i < num; ++i) {
			SD.dispOrder_Group.Add (reader.ReadInt32());
		}

		return(true);
	}

    //SaveData_LoadFunc.EditReferee_ver0
    public static bool Load_EditReferee_0(BinaryReader reader){
        // Version 0 edit referees: a count, then for each referee a name, seven Int32 timing and
        // speed values, voice type, referee_id and a version 0 appearance. IDs are handed out by
        // position afterwards.
        SaveData SD = SaveData.inst;

        int numEditReferee = reader.ReadInt32();

        for (int idx = 0; idx < numEditReferee; ++idx) {
            RefereeData data = new RefereeData();

            data.Prm.name = reader.ReadString();
            data.Prm.downTime = reader.ReadInt32();
            data.Prm.fallCount = reader.ReadInt32();
            data.Prm.foulCount = reader.ReadInt32();
            data.Prm.walkSpeed = reader.ReadInt32();
            data.Prm.outCount = reader.ReadInt32();
            data.Prm.rumbleTime = reader.ReadInt32();
            data.Prm.interfereTime = reader.ReadInt32();
            data.Prm.voiceType = (RefereeVoiceTypeEnum)reader.ReadInt32();
            data.referee_id = reader.ReadInt32();
            // Version 0 referees use the 5-scale costume layout, the same as edit wrestlers 0 to
            // 2.
            data.appearanceData = Load_CostumeData_0(reader);

            SD.AddEditReferee(data, false);
        }

        // Sets editRefereeID from list position, because this version does not store it.
        InitEditRefereeID(SD);

        return(true);
    }

    //SaveData_LoadFunc.EditReferee_ver1
    public static bool Load_EditReferee_1(BinaryReader reader){
        // Version 1 puts a per-entry ver in front of each referee and switches to the version 3
        // appearance.
        SaveData SD = SaveData.inst;

        int numEditReferee = reader.ReadInt32();

        for (int idx = 0; idx < numEditReferee; ++idx) {
            RefereeData data = new RefereeData();

            data.ver = reader.ReadInt32();
            data.Prm.name = reader.ReadString();
            data.Prm.downTime = reader.ReadInt32();
            data.Prm.fallCount = reader.ReadInt32();
            data.Prm.foulCount = reader.ReadInt32();
            data.Prm.walkSpeed = reader.ReadInt32();
            data.Prm.outCount = reader.ReadInt32();
            data.Prm.rumbleTime = reader.ReadInt32();
            data.Prm.interfereTime = reader.ReadInt32();
            data.Prm.voiceType = (RefereeVoiceTypeEnum)reader.ReadInt32();
            data.referee_id = reader.ReadInt32();
            data.appearanceData = Load_CostumeData_3(reader);

            SD.AddEditReferee(data, false);
        }

        InitEditRefereeID(SD);

        return(true);
    }

    //SaveData_LoadFunc.EditReferee_ver2
    public static bool Load_EditReferee_2(BinaryReader reader){
        // Version 2 stores the edit referee ID after the ver, so positional IDs are not handed
        // out.
        SaveData SD = SaveData.inst;

        int numEditReferee = reader.ReadInt32();

        for (int idx = 0; idx < numEditReferee; ++idx) {
            RefereeData data = new RefereeData();

            data.ver = reader.ReadInt32();
            data.editRefereeID = (RefereeID)reader.ReadInt32();
            data.Prm.name = reader.ReadString();
            data.Prm.downTime = reader.ReadInt32();
            data.Prm.fallCount = reader.ReadInt32();
            data.Prm.foulCount = reader.ReadInt32();
            data.Prm.walkSpeed = reader.ReadInt32();
            data.Prm.outCount = reader.ReadInt32();
            data.Prm.rumbleTime = reader.ReadInt32();
            data.Prm.interfereTime = reader.ReadInt32();
            data.Prm.voiceType = (RefereeVoiceTypeEnum)reader.ReadInt32();
            data.referee_id = reader.ReadInt32();
            data.appearanceData = Load_CostumeData_3(reader);

            SD.AddEditReferee(data, false);
        }

        return(true);
    }

    /// <summary>
    /// Sets IDs over every referee in editRefereeData by position: index 0 gets RefereeID.Edit,
    /// index 2 gets RefereeID.Edit + 2.
    /// </summary>
    private static void InitEditRefereeID(SaveData sd){
        for (int i = 0; i < sd.editRefereeData.Count; ++i) {
            RefereeData data = sd.editRefereeData[i];
            data.editRefereeID = (RefereeID)((int)RefereeID.Edit + i);
        }
    }

    //SaveData_LoadFunc.PresetWrestlerGroup_ver0
    public static bool Load_PresetWrestlerGroup_0(BinaryReader reader){
        // Version 0 stores only group IDs, and the position in the list is taken as the
        // WrestlerID. Entries are appended, then SaveData restores the group assignments.
        SaveData SD = SaveData.inst;

        int num = reader.ReadInt32();

        for (int i = 0; i < num; ++i) {
            int groupID = reader.ReadInt32();

            // Position stands in for the wrestler ID here: the first group ID read belongs to
            // WrestlerID 0, the fifth to WrestlerID 4.
            PresetWrestlerGroupInfo info = new PresetWrestlerGroupInfo((WrestlerID)i, groupID);
            SD.groupIDOfPresetWrestler.Add(info);
        }

        // Runs once after all pairs are collected.
        SD.RestorePresetWrestlerGroupInfo();

        return(true);
    }

    //SaveData_LoadFunc.PresetWrestlerGroup_ver1
    public static bool Load_PresetWrestlerGroup_1(BinaryReader reader){
        // Version 1 stores each wrestler ID explicitly before its group ID, 8 bytes per entry, so
        // the list no longer depends on order.
        SaveData SD = SaveData.inst;

        int num = reader.ReadInt32();

        for (int i = 0; i < num; ++i) {
            WrestlerID wrestlerID = (WrestlerID)reader.ReadInt32();
            int groupID = reader.ReadInt32();

            PresetWrestlerGroupInfo info = new PresetWrestlerGroupInfo(wrestlerID, groupID);
            SD.groupIDOfPresetWrestler.Add(info);
        }

        SD.RestorePresetWrestlerGroupInfo();

        return(true);
    }

    //SaveData_LoadFunc.EditRing_ver0
    public static bool Load_EditRing_0(BinaryReader reader){
        // Version 0 edit rings: a count, then for each ring 5 date values, a name, mat pattern,
        // corner type, 15 colours and one skipped Int32. IDs are handed out by position
        // afterwards.
        SaveData SD = SaveData.inst;

        int numEditRing = reader.ReadInt32();

        for (int idx = 0; idx < numEditRing; ++idx) {
            RingData data = new RingData();

            // Five Int32 date fields, 20 bytes, fill an array that already exists.
            for (int i = 0; i < 5; ++i) {
                data.date [i] = reader.ReadInt32 ();
            }

            data.name = reader.ReadString();
            data.matColorPattern = (MatColorPattern)reader.ReadInt32();
            data.cornerMatType = (CornerMatType)reader.ReadInt32();

            // Fifteen colours of four floats each, 240 bytes, in a, b, g, r order.
            for (int i = 0; i < 15; ++i) {
                data.color[i].a = reader.ReadSingle();
                data.color[i].b = reader.ReadSingle();
                data.color[i].g = reader.ReadSingle();
                data.color[i].r = reader.ReadSingle();
            }

            // Read only to move past it, so the next ring starts at the right byte.
            int dmy0 = reader.ReadInt32();

            SD.AddEditRing(data, false);
        }

        // Positional IDs: the first ring gets RingID.Edit.
        InitEditRingID(SD);

        return(true);
    }

    //SaveData_LoadFunc.EditRing_ver1
    public static bool Load_EditRing_1(BinaryReader reader){
        // Version 1 adds 3 custom texture file names after the skipped Int32.
        SaveData SD = SaveData.inst;

        int numEditRing = reader.ReadInt32();

        for (int idx = 0; idx < numEditRing; ++idx) {
            RingData data = new RingData();

            for (int i = 0; i < 5; ++i) {
                data.date [i] = reader.ReadInt32 ();
            }

            data.name = reader.ReadString();
            data.matColorPattern = (MatColorPattern)reader.ReadInt32();
            data.cornerMatType = (CornerMatType)reader.ReadInt32();

            for (int i = 0; i < 15; ++i) {
                data.color[i].a = reader.ReadSingle();
                data.color[i].b = reader.ReadSingle();
                data.color[i].g = reader.ReadSingle();
                data.color[i].r = reader.ReadSingle();
            }

            int dmy0 = reader.ReadInt32();

            // Three strings here; version 2 raises this to 5, the only change between the two
            // versions.
            for (int i = 0; i < 3; ++i) {
                data.customTexFileName[i] = reader.ReadString();
            }

            SD.AddEditRing(data, false);
        }

        InitEditRingID(SD);

        return(true);
    }

    //SaveData_LoadFunc.EditRing_ver2
    public static bool Load_EditRing_2(BinaryReader reader){
        // Same as version 1 but with 5 custom texture names.
        SaveData SD = SaveData.inst;

        int numEditRing = reader.ReadInt32();

        for (int idx = 0; idx < numEditRing; ++idx) {
            RingData data = new RingData();

            for (int i = 0; i < 5; ++i) {
                data.date [i] = reader.ReadInt32 ();
            }

            data.name = reader.ReadString();
            data.matColorPattern = (MatColorPattern)reader.ReadInt32();
            data.cornerMatType = (CornerMatType)reader.ReadInt32();

            for (int i = 0; i < 15; ++i) {
                data.color[i].a = reader.ReadSingle();
                data.color[i].b = reader.ReadSingle();
                data.color[i].g = reader.ReadSingle();
                data.color[i].r = reader.ReadSingle();
            }

            int dmy0 = reader.ReadInt32();

            // customTexFileName must have at least 5 entries for this loop.
            for (int i = 0; i < 5; ++i) {
                data.customTexFileName[i] = reader.ReadString();
            }

            SD.AddEditRing(data, false);
        }

        InitEditRingID(SD);

        return(true);
    }

    //SaveData_LoadFunc.EditRing_ver3
    public static bool Load_EditRing_3(BinaryReader reader){
        // Version 3 stores each ring's ID, so InitEditRingID is not called.
        SaveData SD = SaveData.inst;

        int numEditRing = reader.ReadInt32();

        for (int idx = 0; idx < numEditRing; ++idx) {
            RingData data = new RingData();

            for (int i = 0; i < 5; ++i) {
                data.date [i] = reader.ReadInt32 ();
            }

            // The ID sits between the date and the name, not at the start of the record.
            data.editRingID = (RingID)reader.ReadInt32();
            data.name = reader.ReadString();
            data.matColorPattern = (MatColorPattern)reader.ReadInt32();
            data.cornerMatType = (CornerMatType)reader.ReadInt32();

            for (int i = 0; i < 15; ++i) {
                data.color[i].a = reader.ReadSingle();
                data.color[i].b = reader.ReadSingle();
                data.color[i].g = reader.ReadSingle();
                data.color[i].r = reader.ReadSingle();
            }

            int dmy0 = reader.ReadInt32();

            for (int i = 0; i < 5; ++i) {
                data.customTexFileName[i] = reader.ReadString();
            }

            SD.AddEditRing(data, false);
        }

        return(true);
    }

    /// <summary>
    /// Sets editRingID over every ring in editRingData by position, starting from RingID.Edit.
    /// </summary>
    private static void InitEditRingID(SaveData sd){
        for (int i = 0; i < sd.editRingData.Count; ++i) {
            RingData data = sd.editRingData[i];
            data.editRingID = (RingID)((int)RingID.Edit + i);
        }
    }

    //SaveData_LoadFunc.Mission_ver0
    public static bool Load_Mission_0(BinaryReader reader){
        SaveData SD = SaveData.inst;

        // One Int32 is read per mission slot of missionClearRank, so adding a mission changes the size
        // of the chunk.
        for(int i = 0; i < SD.missionClearRank.Length;++i){
            SD.missionClearRank[i] = (MissionClearRank)reader.ReadInt32();
        }

        return(true);
    }

    /// <summary>
    /// Reads one version 0 title: edit date, name, class, player count, match type, 4 participant
    /// entries, 160 discarded bytes, belt style and colours, one discarded Int32, then a counted
    /// list of title history records. presetBeltID is fixed to Edit.
    /// </summary>
    public static TitleMatch_Data Read_TitleMatch_0(BinaryReader reader){
        TitleMatch_Data record = new TitleMatch_Data();

        for (int i = 0; i < 5; ++i) {
            record.editDate [i] = reader.ReadInt32 ();
        }
        record.titleName = reader.ReadString ();
        record.weightClass = (WeightClassEnum)reader.ReadInt32 ();
        record.playerNum = (TagType)reader.ReadInt32 ();
        record.matchType = (MatchType)reader.ReadInt32 ();
        // Each participant entry is three Int32 values and a one-byte flag, 13 bytes, read
        // together per index rather than as four separate arrays.
        for (int i = 0; i < 4; ++i) {
            record.wrestlerID [i] = (WrestlerID)reader.ReadInt32 ();
            record.CtrlNo [i] = (MenuPadKind)reader.ReadInt32 ();
            record.Costume [i] = reader.ReadInt32 ();
            record.IsSecond [i] = reader.ReadBoolean ();
        }
        // Forty Int32 values, 160 bytes, are read only to move past them. Version 1 has no such
        // block.
        for (int i = 0; i < 40; ++i) {
            int dmy = reader.ReadInt32 ();
        }
        record.baseType = reader.ReadInt32 ();
        record.plateType = reader.ReadInt32 ();
        record.baseColor.a = reader.ReadSingle ();
        record.baseColor.b = reader.ReadSingle ();
        record.baseColor.g = reader.ReadSingle ();
        record.baseColor.r = reader.ReadSingle ();
        record.plateColor.a = reader.ReadSingle ();
        record.plateColor.b = reader.ReadSingle ();
        record.plateColor.g = reader.ReadSingle ();
        record.plateColor.r = reader.ReadSingle ();
        // This Int32 sits where version 1 stores the preset belt ID; here it is only read to keep
        // the stream aligned.
        int dmy1 = reader.ReadInt32 ();

        // With no stored preset ID in version 0, every title loaded here counts as an edit belt.
        record.presetBeltID = PresetBeltID.Edit;

        // A count followed by that many history records, each 5 date Int32 values, two strings and
        // a defence count.
        int num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            TitleMatch_Record_Data recordData = new TitleMatch_Record_Data ();
            for (int j = 0; j < 5; ++j) {
                recordData.date [j] = reader.ReadInt32 ();
            }
            recordData.Champion = reader.ReadString ();
            recordData.Username = reader.ReadString ();
            recordData.DefenseCount = reader.ReadInt32 ();
            record.titleMatch_Record_Data.Add (recordData);
        }

        return record;
    }

    /// <summary>
    /// Version 1 title: the 160-byte block is gone, and the preset belt ID is read where version 0
    /// had its skipped Int32.
    /// </summary>
    public static TitleMatch_Data Read_TitleMatch_1(BinaryReader reader){
        TitleMatch_Data record = new TitleMatch_Data();

        for (int i = 0; i < 5; ++i) {
            record.editDate [i] = reader.ReadInt32 ();
        }
        record.titleName = reader.ReadString ();
        record.weightClass = (WeightClassEnum)reader.ReadInt32 ();
        record.playerNum = (TagType)reader.ReadInt32 ();
        record.matchType = (MatchType)reader.ReadInt32 ();
        for (int i = 0; i < 4; ++i) {
            record.wrestlerID [i] = (WrestlerID)reader.ReadInt32 ();
            record.CtrlNo [i] = (MenuPadKind)reader.ReadInt32 ();
            record.Costume [i] = reader.ReadInt32 ();
            record.IsSecond [i] = reader.ReadBoolean ();
        }

        record.baseType = reader.ReadInt32 ();
        record.plateType = reader.ReadInt32 ();
        record.baseColor.a = reader.ReadSingle ();
        record.baseColor.b = reader.ReadSingle ();
        record.baseColor.g = reader.ReadSingle ();
        record.baseColor.r = reader.ReadSingle ();
        record.plateColor.a = reader.ReadSingle ();
        record.plateColor.b = reader.ReadSingle ();
        record.plateColor.g = reader.ReadSingle ();
        record.plateColor.r = reader.ReadSingle ();

        // Taken from the stream instead of being fixed to Edit as in version 0.
        record.presetBeltID = (PresetBeltID)reader.ReadInt32();

        int num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            TitleMatch_Record_Data recordData = new TitleMatch_Record_Data ();
            for (int j = 0; j < 5; ++j) {
                recordData.date [j] = reader.ReadInt32 ();
            }
            recordData.Champion = reader.ReadString ();
            recordData.Username = reader.ReadString ();
            recordData.DefenseCount = reader.ReadInt32 ();
            record.titleMatch_Record_Data.Add (recordData);
        }

        return record;
    }

    //SaveData_LoadFunc.TitleMatch_ver0
    public static bool Load_TitleMatch_0(BinaryReader reader){
        // A count of titles, each read by Read_TitleMatch_0 and appended to titleMatch_Data.
        SaveData SD = SaveData.inst;

        int num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            TitleMatch_Data record = Read_TitleMatch_0(reader);

            SD.titleMatch_Data.Add (record);
        }

        return(true);
    }

    //SaveData_LoadFunc.TitleMatch_ver1
    public static bool Load_TitleMatch_1(BinaryReader reader){
        // Same wrapper shape as version 0, using the version 1 record reader.
        SaveData SD = SaveData.inst;

        int num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            TitleMatch_Data record = Read_TitleMatch_1(reader);

            SD.titleMatch_Data.Add (record);
        }

        return(true);
    }

    //SaveData_LoadFunc.Achievement_ver0
    public static bool Load_Achievement_0(BinaryReader reader){
        SaveData SD = SaveData.inst;

        // One byte is read per achievement up to AchievementEnum.Num.
        for(int i = 0; i < (int)(AchievementEnum.Num);++i){
            SD.achievementUnlocked [i] = reader.ReadBoolean ();
        }

        return(true);
    }

    //SaveData_LoadFunc.Statistics_ver0
    public static bool Load_Statistics_0(BinaryReader reader){
        // Five Int32 counters, 20 bytes, copied into the statistics object in a fixed order.
        SaveData SD = SaveData.inst;

        SD.statistics.matchNum = reader.ReadInt32();
        SD.statistics.editWrestlerNum = reader.ReadInt32();
        SD.statistics.editRefereeNum = reader.ReadInt32();
        SD.statistics.editBeltNum = reader.ReadInt32();
        SD.statistics.editRingNum = reader.ReadInt32();

        return(true);
    }

    //SaveData_LoadFunc.Online_Records_ver0
    public static bool Load_OnlineRecords_0(BinaryReader reader){
        // Two scalar records followed by two arrays of 3, 32 bytes in all.
        SaveData SD = SaveData.inst;

        SD.online_RecordData.Style_Prowrestling_Manual = reader.ReadInt32 ();
        SD.online_RecordData.Style_Prowrestling_Logic = reader.ReadInt32 ();
        for (int i = 0; i < 3; ++i) {
            SD.online_RecordData.Style_Shoot_Manual [i] = reader.ReadInt32 ();
        }

        for (int i = 0; i < 3; ++i) {
            SD.online_RecordData.Style_Shoot_Logic [i] = reader.ReadInt32 ();
        }

        return(true);
    }

    //SaveData_LoadFunc.MoveName_ver0
    public static bool Load_MoveName_0(BinaryReader reader){
        // A count, then name and skill ID pairs appended to changeMove; duplicate skill IDs are
        // not filtered here.
        SaveData SD = SaveData.inst;

        int num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            ChangeMoveName move = new ChangeMoveName ();
            move.name = reader.ReadString ();
            move.move_no = (SkillID)reader.ReadInt32 ();
            SD.changeMove.Add (move);
        }

        return(true);
    }

    //SaveData_LoadFunc.Workshop_ver0
    public static bool Load_Workshop_0(BinaryReader reader){
        // Version 0 workshop: counted lists of wrestler publish info, referee publish info and
        // subscriptions, then the edit point value and a counted list of skill IDs. The reader is
        // passed into the constructors, so each list entry's size is set by its constructor.
        SaveData SD = SaveData.inst;

        int num;
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            // Version 0 is passed to the constructor so it reads the matching layout, and the next
            // count is read from wherever that constructor leaves the stream.
            SD.publishInfoData_Wrestler.Add (new Menu_Workshop_PublishInfo(0,reader));
        }
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.publishInfoData_Referee.Add (new Menu_Workshop_PublishInfo (0, reader));
        }
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.subscribeItemInfoData.Add (new SubscribeItemInfo (0, reader));
        }

        SD.subscrib_EditPoint = reader.ReadInt32 ();

        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.subscrib_wrestler_move_id.Add((SkillID)reader.ReadInt32 ());
        }

        return(true);
    }

    //SaveData_LoadFunc.Workshop_ver1
    public static bool Load_Workshop_1(BinaryReader reader){
        // Version 1 adds two more publish-info lists after the referee list and passes version 1
        // to every constructor.
        int dataVer = 1;
        SaveData SD = SaveData.inst;

        int num;
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.publishInfoData_Wrestler.Add (new Menu_Workshop_PublishInfo(dataVer,reader));
        }
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.publishInfoData_Referee.Add (new Menu_Workshop_PublishInfo (dataVer, reader));
        }
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            // The two new lists come between the referee list and the subscriptions, so version 0
            // and version 1 chunks differ from this point on.
            SD.publishInfoData_RingCraft.Add (new Menu_Workshop_PublishInfo (dataVer, reader));
        }
        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.publishInfoData_CharaCraft.Add (new Menu_Workshop_PublishInfo (dataVer, reader));
        }

        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.subscribeItemInfoData.Add (new SubscribeItemInfo (dataVer, reader));
        }

        SD.subscrib_EditPoint = reader.ReadInt32 ();

        num = reader.ReadInt32 ();
        for (int i = 0; i < num; ++i) {
            SD.subscrib_wrestler_move_id.Add((SkillID)reader.ReadInt32 ());
        }

        return(true);
    }

    //SaveData_LoadFunc.DLC_Info_ver0
    public static bool Load_DLCInfo_0(BinaryReader reader){
        // Fixed 100 Int32 values, 400 bytes, with no count prefix; dlcVersion must hold at least
        // 100 entries.
        SaveData SD = SaveData.inst;

        for (int i = 0; i < 100; ++i) {
            SD.dlcVersion [i] = reader.ReadInt32 ();
        }

        return(true);
    }

    //SaveData_LoadFunc.FPProgressData_ver0
    public static bool Load_FPProgressData_0(BinaryReader reader){
        return(true);
    }

    //SaveData_LoadFunc.StoryMode_ver0
    public static bool Load_StoryMode_0(BinaryReader reader){
        // Builds a new StoryWork and assigns it to smSaveData at the end, replacing the earlier
        // object instead of merging with it. The array lengths inside StoryWork decide how many
        // values are read, so resizing them changes the chunk layout.
        StoryWork work = new StoryWork();
        // The number of clear flags is taken from the array length, not from the stream, so writer
        // and reader must agree on that length.
        for (int i = 0, length = work.m_clear.Length; i < length; ++i) {
            work.m_clear [i].m_clear = reader.ReadBoolean ();
        }
        work.m_root_clear = reader.ReadBoolean ();
        for (int i = 0, length = work.m_save.Length; i < length; ++i) {
            Read_StoryData_0 (reader, work.m_save [i]);
        }
        // Assigned only after everything is read, so an exception partway through leaves the
        // previous story data in place.
        SaveData.inst.smSaveData = work;

        return(true);
    }

    //SaveData_LoadFunc.StoryMode_ver0
    private static void Read_StoryData_0(BinaryReader reader, StoryWork.ScpData d){
        // Reads one story save slot. The fixed fields before the wrestler take 20 bytes: 3 UInt16,
        // 10 bytes, 1 Int32 and the belt byte. A version 5 edit-wrestler record follows, then
        // arrays sized by the slot's own lengths.
        d.m_year = reader.ReadUInt16 ();
        d.m_month = reader.ReadByte ();
        d.m_day = reader.ReadByte ();
        d.m_hour = reader.ReadByte ();
        d.m_minute = reader.ReadByte ();
        d.m_route = (StoryWork.ROUTE)reader.ReadByte ();
        d.m_prog = reader.ReadUInt16 ();
        d.m_prog_col = reader.ReadByte ();
        d.m_main_bg = reader.ReadByte ();
        d.m_scp_num = reader.ReadUInt16 ();
        d.m_difficulty = reader.ReadByte ();
        d.m_pop_point = reader.ReadByte ();
        d.m_tra_point = reader.ReadInt32 ();
        d.m_belt = reader.ReadByte ();
        // The player character uses the same record layout as version 5 edit-wrestler chunks.
        d.m_pc = Read_EditWrestler_5 (reader);
        // Each of these loops uses the length of the array already in the slot, so the element
        // counts are not stored in the file.
        for (int i = 0, length = d.m_exp.Length; i < length; ++i) {
            d.m_exp [i] = reader.ReadUInt16 ();
        }
        for (int i = 0, length = d.m_group_point.Length; i < length; ++i) {
            d.m_group_point [i] = reader.ReadUInt16 ();
        }
        for (int i = 0, length = d.m_move_cnt.Length; i < length; ++i) {
            d.m_move_cnt [i] = reader.ReadInt32 ();
        }
        for (int i = 0, length = d.m_tment_route.Length; i < length; ++i) {
            d.m_tment_route [i] = reader.ReadByte ();
        }
        // Replaces the array with the bytes read, which has the old length unless the stream ends
        // early.
        d.m_leag_route = reader.ReadBytes (d.m_leag_route.Length);
        d.m_leag_point = reader.ReadByte ();
        d.m_match_bgm_id = (MatchBGM)reader.ReadInt32 ();
        d.m_entrance_scene_mode = (EntranceSceneMode)reader.ReadByte();
    }


    //SaveData_LoadFunc.StoryMode_ver1
    public static bool Load_StoryMode_1(BinaryReader reader){
        // Same as version 0 except that each slot is read with Read_StoryData_1.
        StoryWork work = new StoryWork();
        for (int i = 0, length = work.m_clear.Length; i < length; ++i) {
            work.m_clear [i].m_clear = reader.ReadBoolean ();
        }
        work.m_root_clear = reader.ReadBoolean ();
        for (int i = 0, length = work.m_save.Length; i < length; ++i) {
            Read_StoryData_1 (reader, work.m_save [i]);
        }
        SaveData.inst.smSaveData = work;

        return(true);
    }

    //SaveData_LoadFunc.StoryMode_ver1
    private static void Read_StoryData_1(BinaryReader reader, StoryWork.ScpData d){
        d.m_year = reader.ReadUInt16 ();
        d.m_month = reader.ReadByte ();
        d.m_day = reader.ReadByte ();
        d.m_hour = reader.ReadByte ();
        d.m_minute = reader.ReadByte ();
        d.m_route = (StoryWork.ROUTE)reader.ReadByte ();
        d.m_prog = reader.ReadUInt16 ();
        d.m_prog_col = reader.ReadByte ();
        d.m_main_bg = reader.ReadByte ();
        d.m_scp_num = reader.ReadUInt16 ();
        d.m_difficulty = reader.ReadByte ();
        d.m_pop_point = reader.ReadByte ();
        d.m_tra_point = reader.ReadInt32 ();
        d.m_belt = reader.ReadByte ();
        // The only difference from Read_StoryData_0: the player character is read with the version
        // 6 record, which includes a stored edit-wrestler ID.
        d.m_pc = Read_EditWrestler_6 (reader);
        for (int i = 0, length = d.m_exp.Length; i < length; ++i) {
            d.m_exp [i] = reader.ReadUInt16 ();
        }
        for (int i = 0, length = d.m_group_point.Length; i < length; ++i) {
            d.m_group_point [i] = reader.ReadUInt16 ();
        }
        for (int i = 0, length = d.m_move_cnt.Length; i < length; ++i) {
            d.m_move_cnt [i] = reader.ReadInt32 ();
        }
        for (int i = 0, length = d.m_tment_route.Length; i < length; ++i) {
            d.m_tment_route [i] = reader.ReadByte ();
        }
        d.m_leag_route = reader.ReadBytes (d.m_leag_route.Length);
        d.m_leag_point = reader.ReadByte ();
        d.m_match_bgm_id = (MatchBGM)reader.ReadInt32 ();
        d.m_entrance_scene_mode = (EntranceSceneMode)reader.ReadByte();
    }

    //SaveData_LoadFunc.Misc_ver0
	public static bool Load_Misc_0(BinaryReader reader){
		// Version 0 misc: reads an identifier, issues a new save data ID instead of reading one,
		// works out the next free edit IDs from the loaded lists, then moves past a reserved
		// block.
		SaveData SD = SaveData.inst;

        SD.leagueTournamentSaveDataIdentifier = reader.ReadUInt32();

        // Version 0 stores no save data ID, so a fresh one is issued and the issued flag is set.
        SD.saveDataID = SaveData.IssueSaveDataID();
        SaveData.isSaveDataIDIssued = true;

        // Version 0 has no stored counters, so the next unused edit IDs are taken from how many
        // entries are already loaded. With 3 edit wrestlers, the counter becomes WrestlerID.EditWrestlerIDTop +
        // 3. This is only correct if the edit wrestler, referee and ring chunks are loaded before
        // Misc.
        SD.unusedEditWrestlerIDCnt = (WrestlerID)((int)(WrestlerID.EditWrestlerIDTop) + SD.editWrestlerData.Count);
        SD.unusedEditRefereeIDCnt = (RefereeID)((int)(RefereeID.Edit) + SD.editRefereeData.Count);
        SD.unusedEditRingIDCnt = (RingID)((int)(RingID.Edit) + SD.editRingData.Count);

        //(予約領域)
		for (int i = 0; i < 256; ++i) {
			// 256 Int32 values, 1024 bytes, are read only to move past the reserved area.
			reader.ReadInt32 ();
		}

		return(true);
	}

    //SaveData_LoadFunc.Misc_ver1
    public static bool Load_Misc_1(BinaryReader reader){
        // Version 1 stores the save data ID and the three next-free edit ID counters directly, so
        // it does not depend on other chunks being loaded first.
        SaveData SD = SaveData.inst;

        SD.leagueTournamentSaveDataIdentifier = reader.ReadUInt32();

        // Taken from the stream, so no new ID is issued and the issued flag is left untouched.
        SD.saveDataID = reader.ReadUInt32();

        // Stored counters replace the count-based values of version 0, so IDs can stay unique even
        // after entries are deleted.
        SD.unusedEditWrestlerIDCnt = (WrestlerID)reader.ReadInt32();
        SD.unusedEditRefereeIDCnt = (RefereeID)reader.ReadInt32();
        SD.unusedEditRingIDCnt = (RingID)reader.ReadInt32();

        //(予約領域)
        for (int i = 0; i < 256; ++i) {
            // Same 1024-byte reserved block as version 0.
            reader.ReadInt32 ();
        }

        return(true);
    }

    /// <summary>
    /// Outer index is the chunk kind and inner index the chunk version. It is null until
    /// MakeLoadFuncTbl runs.
    /// </summary>
    public static SaveDataLoadFunc[][] saveDataLoadFuncTbl;

    /// <summary>
    /// Builds the dispatch table: one inner array per chunk kind, sized to its current version plus
    /// one, filled with the matching loader. Slots given no loader stay null.
    /// </summary>
    public static void MakeLoadFuncTbl(){
        // Creates a fresh outer array, so calling this again discards the previous table.
        saveDataLoadFuncTbl = new SaveDataLoadFunc[(int)(SaveDataChunkKind.Max)][];

        for (int i = 0; i < (int)(SaveDataChunkKind.Max); ++i) {
            // A kind whose current version is 3 gets slots 0 to 3. Each assignment below must stay
            // within this length, or it throws IndexOutOfRangeException.
            saveDataLoadFuncTbl [i] = new SaveDataLoadFunc[(int)(SaveData.ChunkDataVerList [i]) + 1];
        }

        //オプションデータ
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.OptionSettings)] [0] = Load_OptionSettings_0;
        // A new chunk version needs both a higher entry in ChunkDataVerList and a line here.
        // Otherwise the slot either does not exist or holds null.
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.OptionSettings)] [1] = Load_OptionSettings_1;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.OptionSettings)] [2] = Load_OptionSettings_2;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.OptionSettings)] [3] = Load_OptionSettings_3;

        //リマップデータ
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.RemapData)] [0] = Load_RemapData_0;

        //各メニューでの設定
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.MenuSettings)] [0] = Load_MenuSettings_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.MenuSettings)] [1] = Load_MenuSettings_1;

        //統計データ
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Statistics)] [0] = Load_Statistics_0;

        //てんさいエディッと
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [0] = Load_EditWrestler_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [1] = Load_EditWrestler_1;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [2] = Load_EditWrestler_2;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [3] = Load_EditWrestler_3;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [4] = Load_EditWrestler_4;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [5] = Load_EditWrestler_5;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditWrestler)] [6] = Load_EditWrestler_6;

        //審判エディッと
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditReferee)] [0] = Load_EditReferee_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditReferee)] [1] = Load_EditReferee_1;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditReferee)] [2] = Load_EditReferee_2;

        //リングエディッと
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditRing)] [0] = Load_EditRing_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditRing)] [1] = Load_EditRing_1;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditRing)] [2] = Load_EditRing_2;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.EditRing)] [3] = Load_EditRing_3;

        //団体情報
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Organization)] [0] = Load_Organization_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Organization)] [1] = Load_Organization_1;

        //チーム情報
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Group)] [0] = Load_Group_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Group)] [1] = Load_Group_1;

        //プリセットレスラーのグループ
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.PresetWrestlerGroup)] [0] = Load_PresetWrestlerGroup_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.PresetWrestlerGroup)] [1] = Load_PresetWrestlerGroup_1;

        //レスラー表示順
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.WrestlerDispOrder)] [0] = Load_WrestlerDispOrder_0;

        //必殺技名
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.MoveName)] [0] = Load_MoveName_0;

        //タイトルマッチ
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.TitleMatch)] [0] = Load_TitleMatch_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.TitleMatch)] [1] = Load_TitleMatch_1;

        //Achievement
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Achievement)] [0] = Load_Achievement_0;

        //Mission
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Mission)] [0] = Load_Mission_0;

        //Online_Records
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.OnlineRecords)] [0] = Load_OnlineRecords_0;

        //Workshop
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Workshop)] [0] = Load_Workshop_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Workshop)] [1] = Load_Workshop_1;

        //DLC_Info
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.DLCInfo)] [0] = Load_DLCInfo_0;

        //FPProgressData
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.FPProgressData)] [0] = Load_FPProgressData_0;

        //StoryMode
		saveDataLoadFuncTbl [(int)(SaveDataChunkKind.StoryMode)] [0] = Load_StoryMode_0;
		saveDataLoadFuncTbl [(int)(SaveDataChunkKind.StoryMode)] [1] = Load_StoryMode_1;

		//その他大量のデータ
		saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Misc)] [0] = Load_Misc_0;
        saveDataLoadFuncTbl [(int)(SaveDataChunkKind.Misc)] [1] = Load_Misc_1;
    }
}
