using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The craft jobs: costume files, edit referees, rings and belts, move files, workshop publishing.
public class CraftTests : IDisposable
{
	readonly string m_Dir;

	public CraftTests()
	{
		FrameLoop.Reset();
		m_Dir = Path.Combine(Path.GetTempPath(), "CraftTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_Dir);
		Application.dataPath = DataFolder();
		Application.persistentDataPath = m_Dir;
		Application.temporaryCachePath = Path.Combine(m_Dir, "Temp");
	}

	public void Dispose()
	{
		FrameLoop.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}

	// The data folder that ships with the game (data/ beside tests/).
	static string DataFolder()
	{
		DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
		while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "data", "Resources")))
		{
			dir = dir.Parent;
		}
		return Path.Combine(dir.FullName, "data");
	}

	// The boot managers SaveData's Awake reads, added in ResidentObj's order; SaveData writes a new
	// savedata.dat into the empty folder.
	static SaveData Boot()
	{
		GameObject boot = new GameObject("ResidentObj");
		boot.AddComponent<PartsInfoManager>();
		boot.AddComponent<GroupDataManager>();
		boot.AddComponent<OrganizationDataManager>();
		boot.AddComponent<PresetWrestlerDataMan>();
		boot.AddComponent<RefereeDataManager>();
		boot.AddComponent<PresetBeltDataManager>();
		boot.AddComponent<PresetRingDataManager>();
		SaveData save = boot.AddComponent<SaveData>();
		boot.AddComponent<PresetCostumeDataMan>();
		return save;
	}

	// A new SaveData reads savedata.dat again.
	static SaveData Reload(SaveData save)
	{
		UnityEngine.Object.DestroyImmediate(save);
		return new GameObject("SaveData").AddComponent<SaveData>();
	}

	static void AssertSameCostume(CostumeData expected, CostumeData actual)
	{
		Assert.Equal(expected.valid, actual.valid);
		for (int i = 0; i < 9; i++)
		{
			Assert.Equal(expected.partsScale[i], actual.partsScale[i]);
			for (int j = 0; j < 16; j++)
			{
				Assert.Equal(expected.layerTex[i, j] ?? string.Empty, actual.layerTex[i, j] ?? string.Empty);
				Assert.Equal(expected.color[i, j], actual.color[i, j]);
				Assert.Equal(expected.highlightIntensity[i, j], actual.highlightIntensity[i, j]);
			}
		}
	}

	// Referee edit: a new referee from Menu_RefereeCreate is saved through the edit menu's save
	// dialog (RefereeSave's "new" row, then SaveData.Save) and read back by a fresh SaveData.
	[Fact]
	public void NewEditRefereeIsSavedAndReadBack()
	{
		SaveData save = Boot();
		int before = save.editRefereeData.Count;

		Menu_RefereeCreate.referee_data = new RefereeData();
		RefereeDataManager.inst.SetDefaultRefereeData(Menu_RefereeCreate.referee_data);
		RefereeData edited = Menu_RefereeCreate.referee_data;
		edited.Prm.name = "Referee Tester";
		edited.Prm.fallCount = 2;
		edited.Prm.walkSpeed = 7;
		edited.appearanceData.costumeData[0].color[1, 0] = new Color(0.25f, 0.5f, 0.75f, 1f);
		edited.appearanceData.costumeData[0].partsScale[2] = 1.125f;

		// The save dialog's "new" row, on an inactive object so its scene set-up does not run.
		GameObject dialogObj = new GameObject("RefereeSave");
		dialogObj.SetActive(false);
		RefereeSave dialog = dialogObj.AddComponent<RefereeSave>();
		bool decided = (bool)typeof(RefereeSave).GetMethod("Check_OverWrite", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(dialog, null);
		Assert.True(decided);
		Assert.Equal(before, Menu_RefereeCreate.select_data_num);
		save.Save();

		SaveData reloaded = Reload(save);
		Assert.Equal(before + 1, reloaded.editRefereeData.Count);
		RefereeData back = reloaded.GetEditRefereeData_Idx(before);
		Assert.Equal(save.editRefereeData[before].editRefereeID, back.editRefereeID);
		Assert.Equal("Referee Tester", back.Prm.name);
		Assert.Equal(2, back.Prm.fallCount);
		Assert.Equal(7, back.Prm.walkSpeed);
		Assert.Equal(edited.Prm.downTime, back.Prm.downTime);
		Assert.Equal(edited.Prm.voiceType, back.Prm.voiceType);
		Assert.Equal(StanceEnum.Referee, back.appearanceData.stance);
		AssertSameCostume(edited.appearanceData.costumeData[0], back.appearanceData.costumeData[0]);
	}

	// Ring craft: Rng_Main's save window adds the edited ring (a clone, with a new ring ID) and
	// saves; a fresh SaveData reads the same ring back under that ID.
	[Fact]
	public void NewEditRingIsSavedAndReadBack()
	{
		SaveData save = Boot();
		RingData ring = save.CreateEditRingData();
		ring.name = "Craft Ring";
		ring.date = new int[] { 2026, 12, 14, 1, 2 };
		ring.matColorPattern = MatColorPattern.Edge;
		ring.cornerMatType = CornerMatType.Triangle2;
		ring.color[2] = new Color(0.1f, 0.2f, 0.3f, 1f);
		ring.color[14] = new Color(0.9f, 0.8f, 0.7f, 0.5f);
		ring.customTexFileName[(int)RingCustomTex.Mat] = "mat.png";

		RingID id = save.AddEditRing(ring.Clone(), true);
		save.Save();

		SaveData reloaded = Reload(save);
		RingData back = reloaded.GetEditRingData(id);
		Assert.NotNull(back);
		Assert.Equal(id, back.editRingID);
		Assert.Equal("Craft Ring", back.name);
		Assert.Equal(ring.date, back.date);
		Assert.Equal(ring.matColorPattern, back.matColorPattern);
		Assert.Equal(ring.cornerMatType, back.cornerMatType);
		Assert.Equal(ring.color, back.color);
		Assert.Equal(ring.customTexFileName, back.customTexFileName);
	}

	// Belt craft: Blt_Main's "new save" adds the belt held by Blt_Belt (its config window's values)
	// and saves; a fresh SaveData reads it back as the last title.
	[Fact]
	public void NewEditBeltIsSavedAndReadBack()
	{
		SaveData save = Boot();
		new GameObject("Blt_Belt").AddComponent<Blt_Belt>();
		TitleMatch_Data belt = Blt_Belt.beltdata;
		belt.titleName = "Craft Title";
		belt.weightClass = WeightClassEnum.Junior;
		belt.playerNum = TagType.Tag;
		belt.baseType = 3;
		belt.plateType = 2;
		belt.baseColor = new Color(0.2f, 0.4f, 0.6f, 1f);
		belt.plateColor = new Color(0.8f, 0.6f, 0.4f, 1f);

		Blt_Belt.GetInstance.AddEditBeltData();
		int beltId = save.titleMatch_Data.Count - 1;
		save.Save();

		SaveData reloaded = Reload(save);
		TitleMatch_Data back = reloaded.GetEditBeltData(beltId);
		Assert.NotNull(back);
		Assert.Equal(PresetBeltID.Edit, back.presetBeltID);
		Assert.Equal("Craft Title", back.titleName);
		Assert.Equal(WeightClassEnum.Junior, back.weightClass);
		Assert.Equal(TagType.Tag, back.playerNum);
		Assert.Equal(belt.matchType, back.matchType);
		Assert.Equal(3, back.baseType);
		Assert.Equal(2, back.plateType);
		Assert.Equal(belt.baseColor, back.baseColor);
		Assert.Equal(belt.plateColor, back.plateColor);
		Assert.Equal(save.titleMatch_Data[beltId].editDate, back.editDate);
	}
}
