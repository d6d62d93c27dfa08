/*
 * Serializes the state held by the SaveData.inst singleton into a BinaryWriter as a header, a run
 * of tagged chunks and a chunk directory. Save_SaveDataHeader writes version 8 and a zero chunk
 * count, then skips 8 bytes. Each Save_ chunk writer first calls AddChunkData with its kind and
 * the current stream position, then writes its fields in a fixed order. WriteChunkList depends on
 * the chunk list those calls build, so it must run after them: it patches the count at byte 4 and
 * writes one kind, version and position entry per chunk from byte 16. The Write_ helpers serialize
 * nested records reused inside chunks.
 */
using UnityEngine;
using System;
using System.IO;

public class SaveData_SaveFunc {

	//セーブ関数へのデリゲート定義
	public delegate bool SaveDataSaveFunc(BinaryWriter writer);
	//セーブ関数テーブル用の配列
	public static SaveDataSaveFunc[] saveDataSaveFuncTbl;

//セーブ関数********************************************************
	
	public static void MakeSaveFuncTbl()
	{
		// The table has a fixed 21 slots, each filled below with one chunk writer. Adding a chunk
		// means growing this size and assigning the new slot, or that entry stays null.
		SaveData_SaveFunc.saveDataSaveFuncTbl = new SaveDataSaveFunc[21];
		// Slot order runs from option settings through Misc and differs from the order the Save_
		// methods appear in this class, so the assignments here, not source order, define each
		// index.
		SaveData_SaveFunc.saveDataSaveFuncTbl[0] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_OptionSettings);
		SaveData_SaveFunc.saveDataSaveFuncTbl[1] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_RemapData);
		SaveData_SaveFunc.saveDataSaveFuncTbl[2] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_MenuSettings);
		SaveData_SaveFunc.saveDataSaveFuncTbl[3] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Statistics);
		SaveData_SaveFunc.saveDataSaveFuncTbl[4] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_EditWrestler);
		SaveData_SaveFunc.saveDataSaveFuncTbl[5] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_EditReferee);
		SaveData_SaveFunc.saveDataSaveFuncTbl[6] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_EditRing);
		SaveData_SaveFunc.saveDataSaveFuncTbl[7] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Organization);
		SaveData_SaveFunc.saveDataSaveFuncTbl[8] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Group);
		SaveData_SaveFunc.saveDataSaveFuncTbl[9] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_PresetWrestlerGroup);
		SaveData_SaveFunc.saveDataSaveFuncTbl[10] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_WrestlerDispOrder);
		SaveData_SaveFunc.saveDataSaveFuncTbl[11] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_MoveName);
		SaveData_SaveFunc.saveDataSaveFuncTbl[12] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_TitleMatch);
		SaveData_SaveFunc.saveDataSaveFuncTbl[13] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Achievement);
		SaveData_SaveFunc.saveDataSaveFuncTbl[14] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Mission);
		SaveData_SaveFunc.saveDataSaveFuncTbl[15] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_OnlineRecords);
		SaveData_SaveFunc.saveDataSaveFuncTbl[16] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Workshop);
		SaveData_SaveFunc.saveDataSaveFuncTbl[17] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_DLCInfo);
		SaveData_SaveFunc.saveDataSaveFuncTbl[18] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_FPProgressData);
		SaveData_SaveFunc.saveDataSaveFuncTbl[19] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_StoryMode);
		SaveData_SaveFunc.saveDataSaveFuncTbl[20] = new SaveDataSaveFunc(SaveData_SaveFunc.Save_Misc);
	}
	
	//チャンクリスト書き込み
	public static bool WriteChunkList(BinaryWriter writer)
	{
		// The header count and directory are rewritten in place. The count comes from
		// chunkDataList at call time, so every chunk writer must already have registered through
		// AddChunkData.
		SaveData saveData = SaveData.inst;
		saveData.saveDataHeader.chunkDataNum = saveData.chunkDataList.Count;
		// Offset 4 is where Save_SaveDataHeader wrote the placeholder zero count, right after the
		// version.
		writer.BaseStream.Seek(4L, SeekOrigin.Begin);
		writer.Write(saveData.saveDataHeader.chunkDataNum);
		// Byte 16 matches the 16 bytes Save_SaveDataHeader lays down (version, count, then 8
		// skipped bytes), so directory entries start there.
		writer.BaseStream.Seek(16L, SeekOrigin.Begin);
		foreach(SaveDataChunk saveDataChunk in saveData.chunkDataList)
		{
			// Each entry is the kind as int, the chunk version, then the start position. For
			// example, three registered chunks produce three such triples in list order.
			writer.Write((int)saveDataChunk.chunkKind);
			writer.Write(saveDataChunk.ver);
			writer.Write(saveDataChunk.top);
		}
		return true;
	}

    public static bool Save_SaveDataHeader(BinaryWriter writer)
    {
        SaveData saveData = SaveData.inst;
        // The version is forced to 8 on every save, overwriting whatever value the header held
        // before.
        saveData.saveDataHeader.ver = 8;
        writer.Write(saveData.saveDataHeader.ver);
        // Zero is only a placeholder; WriteChunkList later seeks back and stores the real count.
        saveData.saveDataHeader.chunkDataNum = 0;
        writer.Write(saveData.saveDataHeader.chunkDataNum);
        // The skip is relative to the current position and reserves the rest of the 16-byte header
        // without writing those bytes here.
        writer.Seek(8, SeekOrigin.Current);
        return true;
    }

    //セーブチャンク「オプション設定」セーブ
    public static bool Save_OptionSettings(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		OptionSettings optionSettings = saveData.optionSettings;
		// Registering before any field is written captures the offset of the chunk's first byte,
		// which WriteChunkList later stores in the directory.
		saveData.AddChunkData(SaveDataChunkKind.OptionSettings, writer.BaseStream.Position);
		writer.Write(optionSettings.seVol);
		writer.Write(optionSettings.voiceVol);
		writer.Write(optionSettings.cheerVol);
		writer.Write(optionSettings.bgmVol_Menu);
		writer.Write(optionSettings.bgmVol_Entrance);
		writer.Write(optionSettings.bgmVol_Match);
		writer.Write(optionSettings.vibration);
		writer.Write(optionSettings.isSkipEntranceScene);
		// Enums are written as their int values, so reordering or renumbering enum members changes
		// what saved files mean.
		writer.Write((int)optionSettings.screenMode);
		writer.Write((int)optionSettings.language);
		writer.Write(optionSettings.V_Sync);
		writer.Write(optionSettings.ScreenSize);
		writer.Write(optionSettings.useTextureCache);
		return true;
	}
	
	//コントローラーリマップ情報セーブ
	public static bool Save_RemapData(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.RemapData, writer.BaseStream.Position);
		// The layout is 8 gamepad records, each with 16 guid entries then 7 remap entries,
		// followed by 15 keyboard entries. All counts are fixed, so shorter arrays throw
		// IndexOutOfRangeException.
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 16; j++)
			{
				writer.Write(saveData.remapData_GamePad[i].guid[j]);
			}
			for (int k = 0; k < 7; k++)
			{
				writer.Write(saveData.remapData_GamePad[i].remapData[k]);
			}
		}
		for (int l = 0; l < 15; l++)
		{
			writer.Write(saveData.remapData_Keyboard[l]);
		}
		return true;
	}
	
	//レスラーパラメータセーブ
	public static void Write_WrestlerParam(BinaryWriter writer, WrestlerParam p)
	{
		// Field order here is the stored layout, and the reader must consume the same sequence, so
		// inserting a field anywhere shifts everything after it.
		writer.Write(p.ver);
		writer.Write(p.sortingOrder);
		writer.Write((int)p.weightClass);
		writer.Write(p.isReverseNameDispOrder);
		writer.Write(p.name1);
		writer.Write(p.name2);
		writer.Write(p.nickName);
		writer.Write(p.nameDelimiter);
		writer.Write((int)p.country);
		writer.Write(p.height);
		writer.Write(p.weight);
		writer.Write(p.birthYear);
		writer.Write(p.birthMonth);
		writer.Write(p.birthDay);
		writer.Write(p.groupID);
		writer.Write((int)p.fightStyle);
		writer.Write((int)p.reversalType);
		writer.Write((int)p.sex);
		writer.Write((int)p.wrestlerRank);
		writer.Write((int)p.charismaRank);
		writer.Write((int)p.weaponLotTbl);
		writer.Write(p.hpRecovery);
		writer.Write(p.hpRecovery_Bleeding);
		writer.Write(p.bpRecovery);
		writer.Write(p.bpRecovery_Bleeding);
		writer.Write(p.spRecovery);
		writer.Write(p.spRecovery_Bleeding);
		writer.Write(p.defNeck);
		writer.Write(p.defArm);
		writer.Write(p.defWaist);
		writer.Write(p.defLeg);
		writer.Write(p.walkSpeed);
		writer.Write(p.upDownSpeed);
		writer.Write((int)p.cornerPostActType);
		writer.Write((int)p.criticalType);
		writer.Write(p.exchangeOfStriking);
		writer.Write((int)p.themeMusic);
		// Fixed-length arrays carry no length prefix: 10 voice types and 10 voice IDs, 12 attack
		// and 12 defense params, then 91 entries each for skill slot, attribute and voice.
		for(int i1 = 0;i1 < 10;i1++) writer.Write((int)p.voiceType[i1]);
		for(int i2 = 0;i2 < 10;i2++) writer.Write(p.voiceID[i2]);
		writer.Write((int)p.specialSkill);
		for(int i3 = 0;i3 < 12;i3++) writer.Write(p.atkParam[i3]);
		for(int i4 = 0;i4 < 12;i4++) writer.Write(p.defParam[i4]);
		for(int i5 = 0;i5 < 91;i5++) writer.Write((int)p.skillSlot[i5]);
		for(int i6 = 0;i6 < 91;i6++) writer.Write((int)p.skillAttr[i6]);
		for(int i7 = 0;i7 < 91;i7++) writer.Write(p.skillVoice[i7]);
		// AI parameters are written inline, so the flags field comes after the whole AI block.
		Save_AIParam(writer, p.aiParam);
		writer.Write(p.flags);
	}
	
	//AIパラメータセーブ
	private static void Save_AIParam(BinaryWriter writer, AIParam p)
	{
		// AIParam writes its own version ahead of its arrays. Every loop bound is a fixed size, so
		// no counts appear in the stream.
		writer.Write(p.ver);
		for(int i = 0;i < 8;i++) writer.Write(p.far_LDmg[i]);
		for(int j = 0;j < 8;j++) writer.Write(p.far_HDmg[j]);
		for(int k = 0;k < 15;k++) writer.Write(p.grapple_LDmg[k]);
		for(int l = 0;l < 15;l++) writer.Write(p.grapple_MDmg[l]);
		for(int m = 0;m < 15;m++) writer.Write(p.grapple_HDmg[m]);
		for(int n = 0;n < 7;n++) writer.Write(p.holdBack_LDmg[n]);
		for(int o = 0;o < 7;o++) writer.Write(p.holdBack_HDmg[o]);
		for(int p2 = 0;p2 < 7;p2++) writer.Write(p.throwToRope_LDmg[p2]);
		for(int q = 0;q < 7;q++) writer.Write(p.throwToRope_HDmg[q]);
		for(int r = 0;r < 4;r++) writer.Write(p.leanOnCorner_LDmg[r]);
		for(int s = 0;s < 4;s++) writer.Write(p.leanOnCorner_HDmg[s]);
		for(int t = 0;t < 6;t++) writer.Write(p.downNearCorner_LDmg[t]);
		for(int u = 0;u < 6;u++) writer.Write(p.downNearCorner_HDmg[u]);
		for(int v = 0;v < 3;v++) writer.Write(p.downCenter_LDmg[v]);
		for(int w = 0;w < 3;w++) writer.Write(p.downCenter_HDmg[w]);
		for(int x = 0;x < 8;x++) writer.Write(p.downOnBack_LDmg[x]);
		for(int y = 0;y < 8;y++) writer.Write(p.downOnBack_HDmg[y]);
		for(int z = 0;z < 8;z++) writer.Write(p.downOnBack_FDmg[z]);
		for(int aa = 0;aa < 8;aa++) writer.Write(p.downOnFace_LDmg[aa]);
		for(int ab = 0;ab < 8;ab++) writer.Write(p.downOnFace_HDmg[ab]);
		for(int ac = 0;ac < 8;ac++) writer.Write(p.downOnFace_FDmg[ac]);
		for(int ad = 0;ad < 7;ad++) writer.Write(p.stunNearCorner_LDmg[ad]);
		for(int ae = 0;ae < 7;ae++) writer.Write(p.stunNearCorner_HDmg[ae]);
		for(int af = 0;af < 4;af++) writer.Write(p.stunCenter_LDmg[af]);
		for(int ag = 0;ag < 4;ag++) writer.Write(p.stunCenter_HDmg[ag]);
		for(int ah = 0;ah < 5;ah++) writer.Write(p.stun_LDmg[ah]);
		for(int ai = 0;ai < 5;ai++) writer.Write(p.stun_HDmg[ai]);
		for(int aj = 0;aj < 5;aj++) writer.Write(p.stun_FDmg[aj]);
		for(int ak = 0;ak < 3;ak++) writer.Write(p.guardPosision_LDmg[ak]);
		for(int al = 0;al < 3;al++) writer.Write(p.guardPosision_HDmg[al]);
		for(int am = 0;am < 3;am++) writer.Write(p.faceLock_LDmg[am]);
		for(int an = 0;an < 3;an++) writer.Write(p.faceLock_HDmg[an]);
		for(int ao = 0;ao < 3;ao++) writer.Write(p.backMount_LDmg[ao]);
		for(int ap = 0;ap < 3;ap++) writer.Write(p.backMount_HDmg[ap]);
		// The three break-fall values are single fields, written between the array groups.
		writer.Write(p.breakFall_LDmg);
		writer.Write(p.breakFall_MDmg);
		writer.Write(p.breakFall_HDmg);
		for(int aq = 0;aq < 2;aq++) {writer.Write(p.backReversal[aq]);}
		for(int ar = 0;ar < 8;ar++) writer.Write(p.opponentOutOfRing[ar]);
		for(int @as = 0;@as < 5;@as++) writer.Write(p.performance_Stun[@as]);
		for(int at = 0;at < 5;at++) writer.Write(p.performance_Down[at]);
		for(int au = 0;au < 5;au++) writer.Write(p.performance_OutOfRing[au]);
		for(int av = 0;av < 5;av++) writer.Write(p.performance_CornerPost[av]);
		for(int aw = 0;aw < 12;aw++) writer.Write(p.priorityAct_LDmg[aw]);
		for(int ax = 0;ax < 12;ax++) writer.Write(p.priorityAct_HDmg[ax]);
		// Each of the 12 priority actions is written as a pair of ints: trigger, then move.
		for(int ay = 0;ay < 12;ay++)
		{
			writer.Write((int)p.priorityAct[ay].triggerAct);
			writer.Write((int)p.priorityAct[ay].moveAct);
		}
		writer.Write(p.personalTraits);
		writer.Write(p.discreation);
		writer.Write(p.flexibility);
		writer.Write(p.cooperation);
		writer.Write(p.returnFromOutOfRingCount);
		writer.Write(p.touchCond);
		writer.Write(p.takeWeapon);
		writer.Write(p.secondAggressiveness);
	}
	

	public static void Write_CostumeData(BinaryWriter writer, WrestlerAppearanceData ad)
	{
		// Both edit wrestlers and edit referees use this layout, so any change here alters both
		// chunks.
		writer.Write(ad.ver);
		writer.Write((int)ad.stance);
		writer.Write((int)ad.formSize);
		// All four costume slots are written whether valid or not, so the block size does not
		// depend on how many slots are in use.
		for(int i1 = 0;i1 < 4;i1++)
		{
			CostumeData cs = ad.costumeData[i1];
			writer.Write(cs.valid);
			// Each costume stores 9 by 16 grids, giving 144 layer texture values per costume.
			for(int i2 = 0;i2 < 9;i2++) for(int i3 = 0;i3 < 16;i3++) writer.Write(cs.layerTex[i2, i3]);
			for(int i2 = 0;i2 < 9;i2++) for(int i3 = 0;i3 < 16;i3++)
			{
				// Channels are written as a, b, g, r and the reader must read them back in that
				// order. Per costume that is 144 colors times 4, or 576 values.
				writer.Write(cs.color[i2, i3].a);
				writer.Write(cs.color[i2, i3].b);
				writer.Write(cs.color[i2, i3].g);
				writer.Write(cs.color[i2, i3].r);
			}
			for(int i2 = 0;i2 < 9;i2++)
			{
				writer.Write(cs.partsScale[i2]);
			}
			for(int i2 = 0;i2 < 9;i2++) for(int i3 = 0;i3 < 16;i3++) writer.Write(cs.highlightIntensity[i2,i3]);
		}
	}
	
	public static void Write_StoryWrestlerGrowthInfo(BinaryWriter writer, StoryWrestlerGrowthInfo d)
	{
		// The recovery, defense, speed and corner-post fields come first, then 6 critical type
		// entries, 22 special skill entries and the unlock phase.
		writer.Write(d.hpRecovery);
		writer.Write(d.hpRecovery_Bleeding);
		writer.Write(d.bpRecovery);
		writer.Write(d.bpRecovery_Bleeding);
		writer.Write(d.spRecovery);
		writer.Write(d.spRecovery_Bleeding);
		writer.Write(d.defNeck);
		writer.Write(d.defArm);
		writer.Write(d.defWaist);
		writer.Write(d.defLeg);
		writer.Write(d.walkSpeed);
		writer.Write(d.upDownSpeed);
		writer.Write((int)d.cornerPostActType);
		for(int i = 0;i < 6;i++) writer.Write(d.criticalType[i]);
		for(int i = 0;i < 22;i++) writer.Write(d.specialSkill[i]);
		writer.Write(d.skillUnlockPhase);
	}

	//レスラーエディットデータセーブ
	public static bool Save_EditWrestler(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.EditWrestler, writer.BaseStream.Position);
		// The count prefix tells the reader how many wrestler records follow. An empty list writes
		// just the count.
		writer.Write(saveData.editWrestlerData.Count);
		foreach(EditWrestlerData editWrestlerData in saveData.editWrestlerData)
		{
			Write_EditWrestler(writer, editWrestlerData);
		}
		return true;
	}
	
	//エディットウレスラーセーブ
	public static void Write_EditWrestler(BinaryWriter writer, EditWrestlerData d)
	{
		writer.Write(d.ver);
		writer.Write((int)d.editWrestlerID);
		Write_WrestlerParam(writer, d.wrestlerParam);
		writer.Write(d.editPoint);
		// BinaryWriter.Write(string) throws on null, so null is replaced with an empty string.
		// This also changes the stored wrestler object itself.
		if (d.criticalMoveName == null)
		{
			d.criticalMoveName = string.Empty;
		}
		writer.Write(d.criticalMoveName);
		writer.Write(d.texCacheID);
		writer.Write(d.invalidateTexCache);
		// The same null-to-empty replacement as above, applied to the theme music file name.
		if (d.ThemeMusic_Filename == null)
		{
			d.ThemeMusic_Filename = string.Empty;
		}
		writer.Write(d.ThemeMusic_Filename);
		Write_CostumeData(writer, d.appearanceData);
		// Growth info is written for every wrestler, whatever the value of isStoryWrestler.
		writer.Write(d.isStoryWrestler);
		Write_StoryWrestlerGrowthInfo(writer, d.storyWrestlerGrowthInfo);
	}
	
	public static bool Save_WrestlerDispOrder(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.WrestlerDispOrder, writer.BaseStream.Position);
		// The current preset wrestler count is stored ahead of the order list, so the file records
		// how many presets existed at save time.
		int presetWrestlerNum = PresetWrestlerDataMan.inst.GetPresetWrestlerNum();
		writer.Write(presetWrestlerNum);
		writer.Write(saveData.wrestlerDispOrder.Count);
		foreach (WrestlerID wrestlerID in saveData.wrestlerDispOrder)
		{
			writer.Write((int)wrestlerID);
		}
		return true;
	}
	
	public static bool Save_Organization(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Organization, writer.BaseStream.Position);
		writer.Write(saveData.organizationList.Count);
		foreach (OrganizationInfo organizationInfo in saveData.organizationList)
		{
			writer.Write(organizationInfo.longName);
			writer.Write(organizationInfo.shortName);
			writer.Write(organizationInfo.logoID);
			writer.Write((int)organizationInfo.presetOrgID);
		}
		// The display order values follow the entries with no length prefix of their own.
		foreach (int value in saveData.dispOrder_Organization)
		{
			writer.Write(value);
		}
		return true;
	}
	
	public static bool Save_Group(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Group, writer.BaseStream.Position);
		writer.Write(saveData.groupList.Count);
		foreach (GroupInfo groupInfo in saveData.groupList)
		{
			writer.Write(groupInfo.longName);
			writer.Write(groupInfo.shortName);
			writer.Write(groupInfo.organizationID);
			writer.Write((int)groupInfo.alignment);
			writer.Write((int)groupInfo.presetGroupID);
		}
		// As with organizations, the group display order values have no length prefix.
		foreach (int value in saveData.dispOrder_Group)
		{
			writer.Write(value);
		}
		return true;
	}
	
	public static bool Save_EditReferee(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.EditReferee, writer.BaseStream.Position);
		writer.Write(saveData.editRefereeData.Count);
		foreach (RefereeData editRefereeData in saveData.editRefereeData)
		{
			writer.Write(editRefereeData.ver);
			writer.Write((int)editRefereeData.editRefereeID);
			writer.Write(editRefereeData.Prm.name);
			writer.Write(editRefereeData.Prm.downTime);
			writer.Write(editRefereeData.Prm.fallCount);
			writer.Write(editRefereeData.Prm.foulCount);
			writer.Write(editRefereeData.Prm.walkSpeed);
			writer.Write(editRefereeData.Prm.outCount);
			writer.Write(editRefereeData.Prm.rumbleTime);
			writer.Write(editRefereeData.Prm.interfereTime);
			writer.Write((int)editRefereeData.Prm.voiceType);
			writer.Write(editRefereeData.referee_id);
			// Referee appearance uses the same costume layout as edit wrestlers.
			Write_CostumeData(writer, editRefereeData.appearanceData);
		}
		return true;
	}

    public static bool Save_PresetWrestlerGroup(BinaryWriter writer)
    {
        SaveData saveData = SaveData.inst;
        saveData.AddChunkData(SaveDataChunkKind.PresetWrestlerGroup, writer.BaseStream.Position);
        // Each entry is a wrestler ID and group ID pair, written after the count.
        int itemNum = saveData.groupIDOfPresetWrestler.Count;
        writer.Write(itemNum);
        foreach (PresetWrestlerGroupInfo presetWrestlerGroupInfo in saveData.groupIDOfPresetWrestler)
        {
            writer.Write((int)presetWrestlerGroupInfo.wrestlerID);
            writer.Write(presetWrestlerGroupInfo.groupID);
        }
        return true;
    }

    //リングエディットデータセーブ
    public static bool Save_EditRing(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.EditRing, writer.BaseStream.Position);
		writer.Write(saveData.editRingData.Count);
		foreach(RingData editRingData in saveData.editRingData)
		{
			// Each ring record opens with 5 date entries.
			for (int i = 0; i < 5; i++)
			{
				writer.Write(editRingData.date[i]);
			}
			writer.Write((int)editRingData.editRingID);
			writer.Write(editRingData.name);
			writer.Write((int)editRingData.matColorPattern);
			writer.Write((int)editRingData.cornerMatType);
			// There are 15 colors, each written in a, b, g, r order.
			for (int j = 0; j < 15; j++)
			{
				writer.Write(editRingData.color[j].a);
				writer.Write(editRingData.color[j].b);
				writer.Write(editRingData.color[j].g);
				writer.Write(editRingData.color[j].r);
			}
			// A constant int 0 sits between the colors and the texture names, and readers must
			// consume it to stay aligned.
			writer.Write(0);
            for (int l = 0; l < 5; l++)
            {
                // Null texture names become empty strings before writing, and the change is made
                // in the ring data itself.
                if (editRingData.customTexFileName[l] == null)
                {
                    editRingData.customTexFileName[l] = string.Empty;
                }
                writer.Write(editRingData.customTexFileName[l]);
            }
        }
		return true;
	}
	
	public static bool Save_Mission(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Mission, writer.BaseStream.Position);
		// Exactly 56 mission ranks are written, each as int.
		for (int i = 0; i < 56; i++)
		{
			writer.Write((int)saveData.missionClearRank[i]);
		}
		return true;
	}
	
	public static bool Save_MenuSettings(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.MenuSettings, writer.BaseStream.Position);
		// This writes 4 by 7 by 33, or 924, match config values, with the last index varying
		// fastest.
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				for (int k = 0; k < 33; k++)
				{
					writer.Write(saveData.MatchConfig[i, j, k]);
				}
			}
		}
		return true;
	}
	
	public static void Write_BeltData(BinaryWriter writer, TitleMatch_Data d)
	{
		// A belt record starts with 5 edit date entries, then the name, weight class, player count
		// and match type. It then writes 4 participant slots of wrestler, control number, costume
		// and second flag.
		for (int l = 0; l < 5; l++)
		{
			writer.Write(d.editDate[l]);
		}
		writer.Write(d.titleName);
		writer.Write((int)d.weightClass);
		writer.Write((int)d.playerNum);
		writer.Write((int)d.matchType);
		for (int l = 0; l < 4; l++)
		{
			writer.Write((int)d.wrestlerID[l]);
			writer.Write((int)d.CtrlNo[l]);
			writer.Write(d.Costume[l]);
			writer.Write(d.IsSecond[l]);
		}
		writer.Write(d.baseType);
		writer.Write(d.plateType);
		// Base and plate colors use the same a, b, g, r order as the other colors.
		writer.Write(d.baseColor.a);
		writer.Write(d.baseColor.b);
		writer.Write(d.baseColor.g);
		writer.Write(d.baseColor.r);
		writer.Write(d.plateColor.a);
		writer.Write(d.plateColor.b);
		writer.Write(d.plateColor.g);
		writer.Write(d.plateColor.r);
		writer.Write((int)d.presetBeltID);
		// Title history is count-prefixed. Each record holds 5 date entries, the champion, the
		// username and the defense count.
		writer.Write(d.titleMatch_Record_Data.Count);
        foreach (TitleMatch_Record_Data titleMatch_Record_Data in d.titleMatch_Record_Data)
        {
            for (int j = 0; j < 5; j++)
            {
                writer.Write(titleMatch_Record_Data.date[j]);
            }
            writer.Write(titleMatch_Record_Data.Champion);
            // Null usernames are replaced with an empty string in the record itself so the string
            // write does not throw.
            if (titleMatch_Record_Data.Username == null)
            {
                titleMatch_Record_Data.Username = string.Empty;
            }
            writer.Write(titleMatch_Record_Data.Username);
            writer.Write(titleMatch_Record_Data.DefenseCount);
        }
    }
	
	public static bool Save_TitleMatch(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.TitleMatch, writer.BaseStream.Position);
		// After the count, each belt goes through Write_BeltData.
		writer.Write(saveData.titleMatch_Data.Count);
		foreach(TitleMatch_Data titleMatch_Data in saveData.titleMatch_Data)
		{
            Write_BeltData(writer, titleMatch_Data);
        }
		return true;
	}
	
	public static bool Save_Achievement(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Achievement, writer.BaseStream.Position);
		// Exactly 32 achievement flags are written in index order.
		for (int i = 0; i < 32; i++)
		{
			writer.Write(saveData.achievementUnlocked[i]);
		}
		return true;
	}
	
	public static bool Save_Statistics(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Statistics, writer.BaseStream.Position);
		// Five counters are written in fixed order.
		writer.Write(saveData.statistics.matchNum);
		writer.Write(saveData.statistics.editWrestlerNum);
		writer.Write(saveData.statistics.editRefereeNum);
		writer.Write(saveData.statistics.editBeltNum);
		writer.Write(saveData.statistics.editRingNum);
		return true;
	}
	
	public static bool Save_OnlineRecords(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.OnlineRecords, writer.BaseStream.Position);
		writer.Write(saveData.online_RecordData.Style_Prowrestling_Manual);
		writer.Write(saveData.online_RecordData.Style_Prowrestling_Logic);
		// Shoot-style records hold 3 entries each, manual first, then logic.
		for (int i = 0; i < 3; i++)
		{
			writer.Write(saveData.online_RecordData.Style_Shoot_Manual[i]);
		}
		for (int j = 0; j < 3; j++)
		{
			writer.Write(saveData.online_RecordData.Style_Shoot_Logic[j]);
		}
		return true;
	}
	
	public static bool Save_MoveName(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.MoveName, writer.BaseStream.Position);
		// Each renamed move is written as its name, then its move number as int.
		writer.Write(saveData.changeMove.Count);
		foreach (ChangeMoveName changeMoveName in saveData.changeMove)
		{
			writer.Write(changeMoveName.name);
			writer.Write((int)changeMoveName.move_no);
		}
		return true;
	}



	public static bool Save_Workshop(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Workshop, writer.BaseStream.Position);
		// The four publish-info lists and the subscribe list are each count-prefixed and written
		// by the item's own FileSave, so their layout lives in those types.
		writer.Write(saveData.publishInfoData_Wrestler.Count);
		foreach (Menu_Workshop_PublishInfo menu_Workshop_PublishInfo in saveData.publishInfoData_Wrestler)
		{
			menu_Workshop_PublishInfo.FileSave(writer);
		}
		writer.Write(saveData.publishInfoData_Referee.Count);
		foreach (Menu_Workshop_PublishInfo menu_Workshop_PublishInfo2 in saveData.publishInfoData_Referee)
		{
			menu_Workshop_PublishInfo2.FileSave(writer);
		}
		writer.Write(saveData.publishInfoData_RingCraft.Count);
		foreach (Menu_Workshop_PublishInfo menu_Workshop_PublishInfo3 in saveData.publishInfoData_RingCraft)
		{
			menu_Workshop_PublishInfo3.FileSave(writer);
		}
		writer.Write(saveData.publishInfoData_CharaCraft.Count);
		foreach (Menu_Workshop_PublishInfo menu_Workshop_PublishInfo4 in saveData.publishInfoData_CharaCraft)
		{
			menu_Workshop_PublishInfo4.FileSave(writer);
		}
		writer.Write(saveData.subscribeItemInfoData.Count);
		foreach (SubscribeItemInfo subscribeItemInfo in saveData.subscribeItemInfoData)
		{
			subscribeItemInfo.FileSave(writer);
		}
		// The edit point and a count-prefixed list of skill IDs close the chunk.
		writer.Write(saveData.subscrib_EditPoint);
		writer.Write(saveData.subscrib_wrestler_move_id.Count);
		foreach (SkillID skillID in saveData.subscrib_wrestler_move_id)
		{
			writer.Write((int)skillID);
		}
		return true;
	}

	
	public static bool Save_DLCInfo(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.DLCInfo, writer.BaseStream.Position);
		// Exactly 100 DLC version entries are written.
		for (int i = 0; i < 100; i++)
		{
			writer.Write(saveData.dlcVersion[i]);
		}
		return true;
	}
	
	public static bool Save_FPProgressData(BinaryWriter writer)
	{
		return true;
	}
	
	public static bool Save_StoryMode(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.StoryMode, writer.BaseStream.Position);
		// The story mode layout is handled entirely by StoryWork.Save.
		StoryWork.Save(writer, saveData.smSaveData);
		return true;
	}

	public static bool Save_Misc(BinaryWriter writer)
	{
		SaveData saveData = SaveData.inst;
		saveData.AddChunkData(SaveDataChunkKind.Misc, writer.BaseStream.Position);
		writer.Write(saveData.leagueTournamentSaveDataIdentifier);
		writer.Write(saveData.saveDataID);
        // The unused ID counters are cast to int, which fixes each at 4 bytes.
        writer.Write((int)saveData.unusedEditWrestlerIDCnt);
        writer.Write((int)saveData.unusedEditRefereeIDCnt);
        writer.Write((int)saveData.unusedEditRingIDCnt);
		int reserved = 0;
		// 256 int zeros, 1024 bytes, end the chunk.
		for (int i = 0; i < 256; i++)
		{
			writer.Write(reserved);
		}
		return true;
	}

//セーブ関数ここまで*************************************************
}
