using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The wrestler edit's sub-dialogs (profile, parameter, skill, moves, CPU logic) and the Change
// Move Name screen, reached from the main menu by keys.
[Collection("SaveData")]
public class WrestlerEditTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "WrestlerEditTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public WrestlerEditTests()
	{
		Directory.CreateDirectory(m_Dir);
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
		if (type == LogType.Exception || type == LogType.Error) m_Exceptions.Add(condition + "\n" + stackTrace);
	}

	void NoExceptions()
	{
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	// Each key pressed on one frame and let go on the next, then the screen runs (a dialog's
	// close takes about 40 frames).
	static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Input.SetKey(key, true);
			FrameLoop.Step();
			Input.SetKey(key, false);
			FrameLoop.Run(60);
		}
	}

	// Text typed into the selected input field on one frame.
	static void Type(string text)
	{
		Input.inputString = text;
		FrameLoop.Step();
		Input.inputString = "";
		FrameLoop.Run(10);
	}

	void Boot()
	{
		CompetitionScreens.Boot(m_Dir);
		SaveData.inst.SetLanguage(Language.EN);
		// A new start opens the main menu at its top, not where the last test left it.
		GlobalParam.flg_ReturnMainMenu = false;
	}

	// A menu scene's named objects and its driver on Scene_Manager beside the resource manager and
	// the mouse input.
	static T Scene<T>(params string[] ui) where T : MonoBehaviour
	{
		return Scene<T>(null, ui);
	}

	// The same, with the scene's own components (parts) added under UI_Root before it wakes.
	static T Scene<T>(Action<Transform> parts, params string[] ui) where T : MonoBehaviour
	{
		CompetitionScreens.Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		CompetitionScreens.Place("UI_Root_Peculiar", "UI_PeculiarCamera: Camera");
		GameObject root = CompetitionScreens.Place("UI_Root", new[] { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
				"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText" }.Concat(ui).ToArray());
		if (parts != null)
		{
			root.SetActive(false);
			parts(root.transform);
			root.SetActive(true);
		}
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		go.AddComponent<Menu_MouseInput>();
		T driver = go.AddComponent<T>();
		go.SetActive(true);
		FrameLoop.Run(60);
		return driver;
	}

	// Main menu > Edit Mode > the edit menu's item row keys down (offline, the cursor passes over
	// Online Play and Workshop).
	static void EditMode(int row)
	{
		SceneManager.LoadScene("Scene_MainMenu");
		FrameLoop.Step();
		Scene<Menu_SceneManager>("UI_Camera/Panel_Parent/Obj_AchievementLabel");
		Press(KeyCode.DownArrow, KeyCode.Z);
		for (int i = 0; i < row; i++) Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
	}

	// Main menu > Edit Mode > Wrestler Edit > Create Wrestler: Scene_WrestlerEditMenu (the
	// wrestler display the dialogs draw through, then Dialog_Create) on a new wrestler.
	void NewWrestler()
	{
		Boot();
		EditMode(0);
		CompetitionScreens.RunTo("Scene_CreateMenu");
		FrameLoop.Step();
		Scene<CreateMenu_SceneManager>();
		Press(KeyCode.Z);
		CompetitionScreens.RunTo("Scene_WrestlerEditMenu");
		FrameLoop.Step();
		EditorTests.BuildWrestlerDisplay();
		Scene<EditMenu_SceneManager>();
	}

	// The input dialog's cursor: 0 the field, 1 Cancel, 2 OK.
	static int InputCursor()
	{
		return (int)typeof(Dialog_InputText).GetField("Active_Cursor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<Dialog_InputText>());
	}

	static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	// A new wrestler, from the main menu: named in the profile dialog (an emptied name is refused
	// by the input dialog), given an ability, a skill, a move and a CPU logic value through their
	// dialogs, saved, and read back after a new boot.
	[Fact]
	public void NewWrestlerIsEditedThroughEachDialogAndReadBack()
	{
		NewWrestler();
		NoExceptions();

		// Wrestler Name and Profile.
		Press(KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		// First Name: emptied and submitted, the input dialog moves to Cancel, OK is out of reach
		// and the name stays; typed and submitted, OK writes it.
		string first = Dialog_Create.wparam.name1;
		Press(KeyCode.DownArrow, KeyCode.Z);
		Type(new string('\b', 20));
		Type("\n");
		Assert.Equal(1, InputCursor());
		Press(KeyCode.RightArrow);
		Assert.Equal(1, InputCursor());
		Press(KeyCode.Z);
		NoExceptions();
		Assert.Equal(first, Dialog_Create.wparam.name1);
		Press(KeyCode.Z);
		Type(new string('\b', 20) + "Marisol\n");
		Assert.Equal(2, InputCursor());
		Press(KeyCode.Z);
		Assert.Equal("Marisol", Dialog_Create.wparam.name1);
		Press(KeyCode.X, KeyCode.X);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_WrestlerProfile(Clone)"));
		Assert.StartsWith("Marisol", Label("Dialog_Create(Clone)/BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/Wrestler_Name"));

		// Parameter: the first rating set to its least in the number dialog (left, confirm), then
		// the dialog is left by cancel twice.
		Assert.NotEqual(0, Dialog_Create.wparam.atkParam[0]);
		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Press(KeyCode.Z, KeyCode.LeftArrow, KeyCode.Z);
		Assert.Equal("1", Label("Dialog_Parameter(Clone)/BasePlane/Button_Parameter0/ButtonNum/Label"));
		Press(KeyCode.X, KeyCode.X);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_Parameter(Clone)"));
		Assert.Equal(0, Dialog_Create.wparam.atkParam[0]);

		// Skill: the wrestler rank's list opened, the next rank picked, and the dialog left (it
		// waits a second for the theme music before it closes).
		RankEnum rank = Dialog_Create.wparam.wrestlerRank;
		Press(KeyCode.UpArrow, KeyCode.Z);
		NoExceptions();
		Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Press(KeyCode.X, KeyCode.X);
		FrameLoop.Run(120);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_Skill(Clone)"));
		Assert.Equal(rank + 1, Dialog_Create.wparam.wrestlerRank);

		// Moves: the first slot's move picked from the picker's list of all moves (Not Used, listed
		// twice, Chop, Knuckle Punch).
		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Z);
		NoExceptions();
		Assert.NotNull(GameObject.Find("Dialog_ArtsSet(Clone)"));
		Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_ArtsSet(Clone)"));
		Assert.Equal((SkillID)2097, Dialog_Create.wparam.skillSlot[0]);
		Press(KeyCode.X, KeyCode.X);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_ArtsSetting(Clone)"));
		Assert.Equal((SkillID)2097, Dialog_Create.wparam.skillSlot[0]);

		// CPU logic: John Smith's tables are all 0%, so the first situation's table gives its first
		// action 100% in both damage columns (right sets the most), and then closes on cancel
		// with both totals at 100.
		Assert.Equal(0, Dialog_Create.wparam.aiParam.far_LDmg[0]);
		Press(KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Assert.NotNull(GameObject.Find("Dialog_TableType2(Clone)"));
		Press(KeyCode.Z);
		Press(KeyCode.Z, KeyCode.RightArrow, KeyCode.Z);
		Press(KeyCode.RightArrow, KeyCode.Z, KeyCode.RightArrow, KeyCode.Z);
		NoExceptions();
		Press(KeyCode.X);
		NoExceptions();
		Assert.Equal(100, Dialog_Create.wparam.aiParam.far_LDmg[0]);
		Assert.Equal(100, Dialog_Create.wparam.aiParam.far_HDmg[0]);
		Press(KeyCode.X, KeyCode.X);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_CpuLogic(Clone)"));

		// Saved through "Save" (a new save; the transfer list after it is cancelled), then read
		// back after a new boot.
		for (int i = 0; i < 6; i++) Press(KeyCode.UpArrow);
		Press(KeyCode.Z, KeyCode.Z, KeyCode.X);
		CompetitionScreens.RunTo("Scene_CreateMenu");
		NoExceptions();
		WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;
		Boot();
		WrestlerParam saved = SaveData.inst.GetEditWrestlerData(wid).wrestlerParam;
		Assert.Equal("Marisol", saved.name1);
		Assert.Equal(0, saved.atkParam[0]);
		Assert.Equal(rank + 1, saved.wrestlerRank);
		Assert.Equal((SkillID)2097, saved.skillSlot[0]);
		Assert.Equal(100, saved.aiParam.far_LDmg[0]);
		Assert.Equal(100, saved.aiParam.far_HDmg[0]);
	}

	// The CPU logic list loads each situation's table as the cursor reaches it (the three table
	// layouts, the performance and the priority table); in the priority table a trigger move is
	// picked from the wrestler's move slots.
	[Fact]
	public void CpuLogicTablesOpenAndAPriorityMoveIsPicked()
	{
		NewWrestler();
		for (int i = 0; i < 6; i++) Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		NoExceptions();
		Assert.NotNull(GameObject.Find("Dialog_TableType2(Clone)"));
		Press(KeyCode.DownArrow);
		Assert.NotNull(GameObject.Find("Dialog_TableType3(Clone)"));
		for (int i = 1; i < 16; i++) Press(KeyCode.DownArrow);
		Assert.NotNull(GameObject.Find("Dialog_TableType1(Clone)"));
		Press(KeyCode.DownArrow, KeyCode.DownArrow);
		Assert.NotNull(GameObject.Find("Dialog_PerformanceTable(Clone)"));
		Press(KeyCode.DownArrow);
		Assert.NotNull(GameObject.Find("Dialog_PreferentialOperationTable(Clone)"));
		NoExceptions();

		// The first trigger move (two columns right of the first percentage) is John Smith's first
		// slot; the list opens on it, and one down is the next slot.
		Assert.Equal(0, (int)Dialog_Create.wparam.aiParam.priorityAct[0].triggerAct);
		Press(KeyCode.Z, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Z);
		NoExceptions();
		Assert.NotNull(GameObject.Find("Dialog_CpuArtsSetting(Clone)"));
		Press(KeyCode.DownArrow, KeyCode.Z);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_CpuArtsSetting(Clone)"));
		Assert.Equal(1, (int)Dialog_Create.wparam.aiParam.priorityAct[0].triggerAct);
		Assert.Equal(DataBase.GetSkillName(Dialog_Create.wparam.skillSlot[1]), Label("Dialog_PreferentialOperationTable(Clone)/BasePlane/StartingArtsList/List0/BasePlane/Label"));
		Press(KeyCode.X, KeyCode.X, KeyCode.X);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_CpuLogic(Clone)"));
	}

	// On the CPU logic list's return button (the first cancel's jump), a held right key opens no
	// table: the table went with the move to the button, and confirm still leaves the list.
	[Fact]
	public void CpuLogicReturnButtonIgnoresAHeldRightKey()
	{
		NewWrestler();
		for (int i = 0; i < 6; i++) Press(KeyCode.DownArrow);
		Press(KeyCode.Z, KeyCode.X);
		NoExceptions();
		Input.SetKey(KeyCode.RightArrow, true);
		FrameLoop.Run(60);
		Input.SetKey(KeyCode.RightArrow, false);
		FrameLoop.Run(10);
		NoExceptions();
		Press(KeyCode.Z);
		NoExceptions();
		Assert.Null(GameObject.Find("Dialog_CpuLogic(Clone)"));
	}

	// Scene_ChangeMoveName: its three lists (equipment slot, category filter, moves), each with
	// its "All" row, scrolled rows and bar, the reset and return buttons, and the move preview.
	static void MoveNameScene()
	{
		List<string> ui = new List<string> { "MoveChangeName: UISprite", "MoveChangeName/Reset: UISprite", "MoveChangeName/Reset/Label: UILabel",
			"MoveChangeName/Return: UISprite", "MoveChangeName/Return/Label: UILabel" };
		foreach (string list in new[] { "Equipment", "FIlterList", "MoveList" })
			ui.AddRange(new[] { "MoveChangeName/" + list + "/ScrollView/BasePlane", "MoveChangeName/" + list + "/ScrollBar/ScrollBarNob: UISprite",
				"MoveChangeName/" + list + "/All: UISprite", "MoveChangeName/" + list + "/All/Label: UILabel" });
		EditorTests.BuildWrestlerDisplay();
		Scene<Menu_ChangeMoveName>(root =>
		{
			root.Find("MoveChangeName/Equipment").gameObject.AddComponent<Dialog_EquipmentList>();
			root.Find("MoveChangeName/FIlterList").gameObject.AddComponent<Dialog_FilterList>();
			root.Find("MoveChangeName/MoveList").gameObject.AddComponent<Dialog_MoveList>();
		}, ui.ToArray());
	}

	static List<SkillID> MoveList()
	{
		return (List<SkillID>)typeof(Dialog_MoveList).GetField("move_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<Dialog_MoveList>());
	}

	// Change Move Name, from the main menu: the move list shows every shipped move; two moves
	// are renamed in the input dialog, the screen goes back to the main menu (which saves), and
	// the names are read back after a new boot.
	[Fact]
	public void TwoMovesAreRenamedAndReadBack()
	{
		Boot();
		EditMode(5);
		CompetitionScreens.RunTo("Scene_ChangeMoveName");
		FrameLoop.Step();
		MoveNameScene();
		NoExceptions();
		Assert.Empty(MoveList());
		// "All" on the slot list, over to the category list and "All" there: every shipped move
		// but Not Used is listed.
		Press(KeyCode.Z, KeyCode.RightArrow, KeyCode.Z);
		NoExceptions();
		Assert.Equal(10, MoveList().Count);
		// Back on the slot list, left from its first row goes to the move list; the first two
		// moves (Chop, Knuckle Punch) are renamed.
		Press(KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.LeftArrow);
		Assert.Equal(Menu_ChangeMoveName.MenuItem.MoveList, Menu_ChangeMoveName.select_mode);
		Press(KeyCode.Z);
		Type(new string('\b', 30));
		Type("Iron Chop\n");
		Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		Type(new string('\b', 30));
		Type("Brass Fist\n");
		Press(KeyCode.Z);
		NoExceptions();
		Assert.Equal("Iron Chop", DataBase.GetSkillName((SkillID)10));
		Assert.Equal("Brass Fist", DataBase.GetSkillName((SkillID)2097));

		// Cancel moves to Return, which goes back to the main menu and saves.
		Press(KeyCode.X, KeyCode.Z);
		CompetitionScreens.RunTo("Scene_MainMenu");
		NoExceptions();
		Boot();
		Assert.Equal("Iron Chop", DataBase.GetSkillName((SkillID)10));
		Assert.Equal("Brass Fist", DataBase.GetSkillName((SkillID)2097));
		Assert.Equal("Elbow", DataBase.GetSkillName((SkillID)20));
	}
}
