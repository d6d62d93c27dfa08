using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Team edit (Scene_TeamEdit, Menu_TeamEdit_Manager) on the booted game: its screens woken on the
// scene's named objects and driven by keys from the main menu.
[Collection("SaveData")]
public class TeamEditTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "TeamEditTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public TeamEditTests()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + "\n" + stackTrace);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		// The team edit entry leaves the main menu set to come back to the edit page.
		GlobalParam.flg_ReturnMainMenu = false;
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.TitleView;
		GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Wrestler;
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}

	void NoExceptions()
	{
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	static readonly string[] Guide = { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
		"Guide/TextObj/ScrollView/Label: UILabel, ScrollText" };

	// A menu scene: UI_Root with its camera, the guide and the given objects, the dialog camera,
	// the sound manager and the driver T beside the menus' resources, woken.
	static T Scene<T>(params string[] ui) where T : MonoBehaviour
	{
		List<string> lines = new List<string>(Guide);
		lines.AddRange(ui);
		foreach (MeshRenderer r in CompetitionScreens.Place("UI_Root", lines.ToArray()).GetComponentsInChildren<MeshRenderer>(true))
			r.material = new Material((Shader)null);
		CompetitionScreens.Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		T driver = go.AddComponent<T>();
		go.SetActive(true);
		return driver;
	}

	// Scene_TeamEdit: the six menu buttons and the wrestler display the dialogs draw through.
	static void TeamEdit()
	{
		List<string> ui = new List<string> { "UI_Camera/BasePlane: UISprite" };
		for (int i = 0; i < 6; i++)
			ui.AddRange(new[] { "UI_Camera/BasePlane/Curosr" + i + "/BasePlane: UISprite", "UI_Camera/BasePlane/Curosr" + i + "/BasePlane/Label: UILabel" });
		PlayerMan pm = new GameObject("PlayerMan").AddComponent<PlayerMan>();
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		Scene<Menu_TeamEdit_Manager>(ui.ToArray());
		FrameLoop.Run(60);
	}

	static void Keys(params KeyCode[] keys)
	{
		CompetitionScreens.Press(keys);
	}

	// From the main menu (Edit Mode > Team Edit) to the team edit screen.
	static void FromMainMenu()
	{
		SceneManager.LoadScene("Scene_MainMenu");
		FrameLoop.Step();
		Scene<Menu_SceneManager>("UI_Camera/Panel_Parent/Obj_AchievementLabel");
		FrameLoop.Run(60);
		Keys(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		CompetitionScreens.RunTo("Scene_TeamEdit");
		FrameLoop.Step();
		TeamEdit();
	}

	static void Boot(string dir)
	{
		CompetitionScreens.Boot(dir);
		// A new process starts on the main menu's first page.
		GlobalParam.flg_ReturnMainMenu = false;
		SaveData.inst.SetLanguage(Language.EN);
	}

	// Create New Team from the team edit menu's first row: team size Stable, Create (up from the
	// first row), then the team-move dialog that follows confirms the place it opens on.
	static void CreateStable()
	{
		Keys(KeyCode.Z, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z, KeyCode.UpArrow, KeyCode.Z);
		FrameLoop.Run(60);
	}

	// A Dialog_Select (it opens on No) answered Yes, and let fade out.
	static void Yes()
	{
		Keys(KeyCode.LeftArrow, KeyCode.Z);
		FrameLoop.Run(60);
	}

	// The rows' labels of the team list an open dialog shows (Button_TeamList under its scroll view).
	static List<string> Rows(string dialog)
	{
		List<string> rows = new List<string>();
		foreach (Button_TeamList b in GameObject.Find(dialog + "/BasePlane/ScrollView/BasePlane").GetComponentsInChildren<Button_TeamList>(true))
			rows.Add(b.transform.Find("BasePlane/Label").GetComponent<UILabel>().text);
		return rows;
	}

	// The job: from the main menu a stable is created and placed below Main Squad by the team-move
	// dialog that follows, Main Squad's two wrestlers are transferred to it, the wrestler order is
	// changed, and the team edit screen saves on the way back; a new boot reads all of it back,
	// and the transfer screen lists Main Squad and the stable under their own indexes.
	[Fact]
	public void StableIsCreatedOrderedAndGivenTwoWrestlersThenReadBack()
	{
		Boot(m_Dir);
		SaveData save = SaveData.inst;
		WrestlerID first = save.wrestlerDispOrder[0], second = save.wrestlerDispOrder[1];
		Assert.Equal(1, save.GetWrestlerGroupID(first));
		FromMainMenu();
		// Create New Team: team size Stable, then Create (up from the first row).
		Keys(KeyCode.Z);
		Assert.NotNull(GameObject.Find("Dialog_CreateTeam(Clone)"));
		Keys(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z, KeyCode.UpArrow, KeyCode.Z);
		FrameLoop.Run(60);
		NoExceptions();
		int stable = save.groupList.Count - 1;
		Assert.Equal(PresetGroupID.Edit, save.groupList[stable].presetGroupID);
		Assert.Equal("Stable00", save.groupList[stable].longName);
		// The team-move dialog opens on the new stable, first under the first promotion; one row
		// down puts it below Main Squad.
		Assert.Equal(new List<string> { "NJPW", "Stable00", "Main Squad", "Free", "Tohoku Local" }, Rows("Dialog_TeamSetting(Clone)"));
		Keys(KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Equal(new List<int> { 0, 1, stable, 2 }, save.dispOrder_Group);

		// Transfer Wrestlers: Main Squad's row, both wrestlers ticked, the stable chosen.
		Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(new List<string> { "NJPW", "Main Squad", "Stable00", "Free", "Tohoku Local", "Retire" }, Rows("Dialog_TeamSetting(Clone)"));
		Keys(KeyCode.DownArrow, KeyCode.Z, KeyCode.C, KeyCode.DownArrow, KeyCode.C, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(stable, save.GetWrestlerGroupID(first));
		Assert.Equal(stable, save.GetWrestlerGroupID(second));
		Keys(KeyCode.X);
		FrameLoop.Run(60);
		NoExceptions();

		// Wrestler Order: the first wrestler is picked up and put down one row lower.
		Keys(KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Assert.NotNull(GameObject.Find("Dialog_WrestlerOrder(Clone)"));
		Keys(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z, KeyCode.X);
		FrameLoop.Run(60);
		Assert.Equal(new List<WrestlerID> { second, first }, save.wrestlerDispOrder.GetRange(0, 2));

		// Cancel goes to Return, a second Cancel leaves; the screen saves and loads the main menu.
		Keys(KeyCode.X, KeyCode.X);
		CompetitionScreens.RunTo("Scene_MainMenu");
		NoExceptions();

		Boot(m_Dir);
		save = SaveData.inst;
		Assert.Equal("Stable00", save.groupList[stable].longName);
		Assert.Equal(new List<int> { 0, 1, stable, 2 }, save.dispOrder_Group);
		Assert.Equal(stable, save.GetWrestlerGroupID(first));
		Assert.Equal(stable, save.GetWrestlerGroupID(second));
		Assert.Equal(new List<WrestlerID> { second, first }, save.wrestlerDispOrder.GetRange(0, 2));
		FromMainMenu();
		Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(new List<string> { "NJPW", "Main Squad", "Stable00", "Free", "Tohoku Local", "Retire" }, Rows("Dialog_TeamSetting(Clone)"));
		NoExceptions();
	}

	// Wrestler Order shows the first wrestler's details: his birthplace and birthday each in
	// their own label.
	[Fact]
	public void WrestlerOrderShowsBirthplaceAndBirthdayInTheirLabels()
	{
		Boot(m_Dir);
		WRS_PROF prof = DataBase.GetWrestlerProfile(SaveData.inst.wrestlerDispOrder[0]);
		FromMainMenu();
		Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		string info = "Dialog_WrestlerOrder(Clone)/BasePlane/Plane_CharacterInfo/";
		Assert.Equal(prof.country, GameObject.Find(info + "Label_BirthPlace").GetComponent<UILabel>().text);
		Assert.Equal(DataBase.GetBirthDayString(prof.year, prof.month, prof.day), GameObject.Find(info + "Label_BirthDay").GetComponent<UILabel>().text);
	}

	// Team Settings > a stable > Delete Team, answered Yes (the dialog opens on No) to each
	// question. A stable with no members goes at once: the save's groups after it move down one
	// index, their wrestlers with them. A stable whose members would leave no junior and heavy
	// wrestler outside it and the retired slot is refused, and keeps its members.
	[Fact]
	public void DeletedStableShiftsTheTeamsAfterItAndOneThatWouldEmptyAClassIsRefused()
	{
		Boot(m_Dir);
		SaveData save = SaveData.inst;
		WrestlerID first = save.wrestlerDispOrder[0];
		FromMainMenu();
		CreateStable();
		Keys(KeyCode.Z);
		FrameLoop.Run(60);
		CreateStable();
		Keys(KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Equal(new List<int> { 0, 4, 3, 1, 2 }, save.dispOrder_Group);
		// The first wrestler of Main Squad (the fourth row) to the second stable (the first group row).
		Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.Z, KeyCode.Z, KeyCode.X);
		FrameLoop.Run(60);
		Assert.Equal(4, save.GetWrestlerGroupID(first));
		NoExceptions();

		// Team Settings: the first stable (third row) is deleted.
		Keys(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);
		Assert.Equal(new List<string> { "NJPW", "Stable01", "Stable00", "Main Squad", "Free", "Tohoku Local" }, Rows("Dialog_TeamSetting(Clone)"));
		Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		Assert.NotNull(GameObject.Find("Dialog_TeamInformation(Clone)"));
		Keys(KeyCode.UpArrow, KeyCode.Z);
		Yes();
		NoExceptions();
		Assert.Equal(new List<string> { "Retire", "Main Squad", "Tohoku Local", "Stable01" }, save.groupList.ConvertAll(g => g.longName));
		Assert.Equal(new List<int> { 0, 3, 1, 2 }, save.dispOrder_Group);
		Assert.Equal(3, save.GetWrestlerGroupID(first));

		// The second stable (second row) holds the first wrestler; the other is Main Squad's only one.
		Keys(KeyCode.UpArrow, KeyCode.Z);
		Keys(KeyCode.UpArrow, KeyCode.Z);
		Yes();
		Yes();
		NoExceptions();
		Assert.Equal("Cannot delete current team.\nEach class must have at least 1 wrestler.", GameObject.Find("Dialog_Ok(Clone)/BasePlane/Label").GetComponent<UILabel>().text);
		Keys(KeyCode.Z);
		Assert.Equal(4, save.groupList.Count);
		Assert.Equal(3, save.GetWrestlerGroupID(first));
		NoExceptions();
	}
}
