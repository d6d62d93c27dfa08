using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : IDisposable
{
	// The components ResidentObj adds by type name.
	static readonly string[] Resident = {
		"GamePadMan", "MouseMoveChecker", "GlobalWork", "SkillInfoManager", "FormDataMan", "SkillDataMan",
		"PartsInfoManager", "GroupDataManager", "OrganizationDataManager", "PresetWrestlerDataMan",
		"RefereeDataManager", "PresetBeltDataManager", "PresetRingDataManager", "SaveData", "PresetCostumeDataMan",
		"MissionManager", "CutSceneScriptManager", "MatchEvaluation", "MatchEvaluationData", "AchievementManager",
		"COMLevelDataManager", "BloodTexMan", "TextureSynthesizer", "WrestlerTexCache", "StoryMatchSettingManager",
		"StoryBranchPtsDataManager", "WrestlerVoiceInfoManager", "ThemeMusicInfoManager", "CountryDataManager",
		"FP_SaveFileListManager",
	};

	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "BootTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public BootTests()
	{
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition);
	}

	// The first scene as the start runs it, on an empty data folder: every manager wakes on the
	// shipped data, SaveData writes savedata.dat and the logo hands on to the title. A second boot
	// (a fresh engine, as a new process has) reads that save back instead of the defaults.
	[Fact]
	public void BootWritesTheSaveReachesTheTitleAndReadsTheSaveBack()
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;	// as in a new process: an earlier test's boot set it
		GameObject scene = GameStart.Boot(m_Dir);
		FrameLoop.Run(300);

		Assert.Empty(m_Exceptions);
		foreach (string name in Resident)
			Assert.True(scene.GetComponent(Type.GetType(name + ", Game")) != null, name);
		Assert.True(File.Exists(Path.Combine(m_Dir, "savedata.dat")));
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);

		SaveData.inst.optionSettings.seVol = 12;
		SaveData.inst.Save();

		FrameLoop.Reset();
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);

		Assert.Empty(m_Exceptions);
		Assert.Equal(12, SaveData.inst.optionSettings.seVol);
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);
	}

	// The booted game's screen fade: a fade-in asked for while a fade-out is under way clears the
	// screen from where the fade-out got to, and a mask covers the screen in black.
	[Fact]
	public void FadeInDuringAFadeOutClearsTheScreenAndTheMaskCoversIt()
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);
		UnityEngine.UI.RawImage image = Fade.inst.transform.Find("Fade").GetComponent<UnityEngine.UI.RawImage>();

		Fade.inst.FadeOut(30);
		FrameLoop.Run(10);
		Assert.True(image.color.a > 0f);
		Fade.inst.FadeIn(30);
		FrameLoop.Run(40);
		Assert.True(Fade.inst.IsFadeFinish());
		Assert.Equal(0f, image.color.a);

		Fade.inst.Mask();
		FrameLoop.Run(2);
		Assert.Equal(Color.black, image.color);
		Fade.inst.FadeIn(30);
		FrameLoop.Run(40);
		Assert.Equal(0f, image.color.a);
		Assert.Empty(m_Exceptions);
	}

	// On a machine whose culture writes decimals with a comma, the shipped tables read as they are
	// written: the match evaluation's 1.0 and the tag partner's touch time coefficient 0.5.
	[Fact]
	public void ShippedTablesKeepTheirDecimalsOnADecimalCommaMachine()
	{
		System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			FrameLoop.Reset();
			GamePadMan.initialized = false;
			GameObject scene = GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			Assert.Equal(1f, scene.GetComponent<MatchEvaluationData>().MaxEvaluation_EachCategory[0, 0]);
			Assert.Equal(0.5f, COMLevelDataManager.inst.touchTimePrm_Coefficient);
			Assert.Empty(m_Exceptions);
		}
		finally
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}
