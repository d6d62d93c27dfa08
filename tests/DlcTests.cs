using System;
using DLC;
using Steamworks;
using UnityEngine;
using Xunit;

// DLC packs unlock only while Steam says they are owned: DLCManager.Update (run from the title screen) installs
// owned packs into the save, and SaveData.IsDLCInstalled asks DLCChecker.IsOwner before the save's flag.
// The Steam stand-in answers "not owned" unless a test sets ownership itself.
[Collection("SaveData")]
public class DlcTests : IDisposable
{
	static readonly DLCEnum[] Packs = { DLCEnum.TakayamaAssets, DLCEnum.FirePromoter, DLCEnum.StoryMode_NJPW1_Assets };

	readonly SaveData previous = SaveData.inst;
	readonly SaveData save;

	public DlcTests()
	{
		// Added to an inactive object, so SaveData.Awake (which loads the whole save) does not run.
		GameObject holder = new GameObject("SaveData");
		holder.SetActive(false);
		save = holder.AddComponent<SaveData>();
		SaveData.inst = save;
	}

	public void Dispose()
	{
		SteamApps.SetOwnedForTest(AppIdOf(DLCEnum.FirePromoter), false);
		SaveData.inst = previous;
	}

	static AppId_t AppIdOf(DLCEnum pack)
	{
		return new AppId_t((uint)DLCID.GetDLCID(pack));
	}

	[Fact]
	public void UnownedDlcStaysLockedEvenWhenTheSaveMarksItInstalled()
	{
		foreach (DLCEnum pack in Packs)
		{
			save.dlcVersion[(int)pack] = 1;
		}

		// As the save loads, before the title screen runs DLCManager.Update.
		foreach (DLCEnum pack in Packs)
		{
			Assert.False(DLCChecker.IsOwner(pack));
			Assert.False(save.IsDLCInstalled(pack, false));
		}

		DLCManager.Update();

		foreach (DLCEnum pack in Packs)
		{
			Assert.False(save.IsDLCInstalled(pack, true));
		}
	}

	[Fact]
	public void OwnedDlcInstallsAndLocksAgainWhenOwnershipEnds()
	{
		SteamApps.SetOwnedForTest(AppIdOf(DLCEnum.FirePromoter), true);

		DLCManager.Update();

		Assert.True(save.IsDLCInstalled(DLCEnum.FirePromoter));
		Assert.False(save.IsDLCInstalled(DLCEnum.TakayamaAssets));
		Assert.False(save.IsDLCInstalled(DLCEnum.StoryMode_NJPW1_Assets));

		SteamApps.SetOwnedForTest(AppIdOf(DLCEnum.FirePromoter), false);
		DLCManager.Update();

		Assert.False(save.IsDLCInstalled(DLCEnum.FirePromoter));
	}
}
