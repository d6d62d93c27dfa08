using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Promotion mode (DLC). The DLC gate (SaveData.IsDLCInstalled on the main menu) stays in force;
// these tests start behind it, at the mode's own new-game set-up.
[Collection("SaveData")]
public class PromotionTests : IDisposable
{
	const int WrestlersPerOrg = 8;
	static readonly string[] OrgNames = { "Alpha", "Bravo", "Charlie" };

	readonly SaveData previousSave = SaveData.inst;
	readonly SaveData save;
	readonly string bootDir = Path.Combine(Path.GetTempPath(), "PromotionTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> exceptions = new List<string>();

	public PromotionTests()
	{
		FrameLoop.Reset();
		Application.logMessageReceived += OnLog;
		Application.dataPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data"));
		save = NewSave(OrgNames);
	}

	// The save the tests start from: a promotion for each name, each with a full group of edit
	// wrestlers; the first is the player's own.
	internal static SaveData NewSave(string[] orgNames)
	{
		// Components are added to inactive objects, so their scene-bound Awake does not run.
		SaveData save = Inactive<SaveData>();
		UnityEngine.Object.DontDestroyOnLoad(save.gameObject);
		SaveData.inst = save;
		save.saveDataID = 1234;

		int wid = (int)WrestlerID.EditWrestlerIDTop;
		for (int org = 0; org < orgNames.Length; org++)
		{
			OrganizationInfo oi = new OrganizationInfo();
			oi.longName = orgNames[org] + " Pro Wrestling";
			oi.shortName = orgNames[org];
			save.organizationList.Add(oi);
			save.dispOrder_Organization.Add(org);

			GroupInfo gi = new GroupInfo();
			gi.organizationID = org;
			gi.longName = orgNames[org] + " Army";
			gi.shortName = orgNames[org] + "A";
			save.groupList.Add(gi);
			save.dispOrder_Group.Add(save.groupList.Count - 1);

			for (int i = 0; i < WrestlersPerOrg; i++, wid++)
			{
				EditWrestlerData ewd = new EditWrestlerData();
				ewd.editWrestlerID = (WrestlerID)wid;
				WrestlerParam wp = ewd.wrestlerParam;
				wp.name1 = orgNames[org] + i;
				wp.name2 = "Test";
				wp.groupID = save.groupList.Count - 1;
				wp.birthYear = 1990 + i;
				wp.wrestlerRank = (RankEnum)(i % 5);
				wp.charismaRank = (RankEnum)((i + org) % 5);
				save.editWrestlerData.Add(ewd);
				save.wrestlerDispOrder.Add((WrestlerID)wid);
			}
		}
		return save;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		SaveData.inst = previousSave;
		FP_ProgressData.current = null;
		Org_GlobalParam.isPlayOrg = false;	// as FP_TopMenu.Awake left it
		Org_GlobalParam.crossPromotionOpponent = -1;	// as FP_ParamUtil.Init_BeginningOfMonth leaves it
		FPM_Menu_BeginningMonth._startGame = false;
		GlobalParam.keep_scene = string.Empty;	// a promotion match leaves it set (its result screen hands on by itself)
		FrameLoop.Reset();
		// The boot marks the pad manager as made for the whole process; a later boot starts as a new process does.
		GamePadMan.initialized = false;
		try { Directory.Delete(bootDir, true); } catch (IOException) { }
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) exceptions.Add(condition + "\n" + stackTrace);
	}

	// The month-end scene (Scene_OrganizationManagement_CpuLogic) as FP_MainMenu loads it: engine
	// scenes are not shipped, so its objects hold just what the scene's code looks up.
	internal static void LoadCpuLogicScene()
	{
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera: Camera", "UI_Camera/UI/Title: UISprite", "UI_Camera/UI/Organization", "UI_Camera/UI/Data")).name = "UI_Root";
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root_Dialog", "UI_DialogCamera: Camera")).name = "UI_Root_Dialog";
		Guide guide = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer",
			"TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText")).GetComponent<Guide>();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("Skill_List").AddComponent<Skill_List>();
		GameObject manager = new GameObject("Scene_Manager");
		typeof(OrganizationManagement_CpuLogicMain).GetField("_guide", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(manager.AddComponent<OrganizationManagement_CpuLogicMain>(), guide);
	}

	// Runs frames, clicking through the scene's windows, until it hands on to the next scene.
	void RunScene(string next)
	{
		for (int frame = 0; frame < 3000 && SceneManager.GetActiveScene().name != next && exceptions.Count == 0; frame++)
		{
			Input.SetMouseButton(0, frame % 2 == 1);
			FrameLoop.Step();
		}
		Input.SetMouseButton(0, false);
		Assert.True(next == SceneManager.GetActiveScene().name, string.Join("\n", exceptions));
	}

	static T Inactive<T>() where T : Component
	{
		GameObject holder = new GameObject(typeof(T).Name);
		holder.SetActive(false);
		return holder.AddComponent<T>();
	}

	internal static GameObject Spawn(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	// The promotion top menu's scene (Scene_OrganizationManagement_TopMenu) as far as its code looks
	// it up: the roots, the new-game set-up and wrestler list it drives, and the menu itself with its
	// new-game condition window.
	internal static FP_TopMenu OpenTopMenu()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("Scene_Manager").AddComponent<Menu_ResourceManager>();
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		Spawn("RefereeMan", ": RefereeMan").GetComponent<RefereeMan>().Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
		Spawn("UI_Root", "UI_Camera: Camera");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Spawn("UI_Root_Peculiar", "UI_PeculiarCamera: Camera");
		Spawn("UI_Root2", "UI_Camera: Camera");
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		Spawn("FP_NewGameSetting", ": FP_NewGameSetting");
		Spawn("Dialog_FPM_WrestlerList", ": Dialog_FPM_WrestlerList, WrestlerDraw_Dialog", "BasePlane/ScrollView/BasePlane", "BasePlane/Title/Label: UILabel",
			"BasePlane/Plane_CharacterInfo: UISprite", "BasePlane/Plane_CharacterInfo/Wrestler_Name: UILabel", "BasePlane/Plane_CharacterInfo/Wrestler_ShortName: UILabel",
			"BasePlane/Plane_CharacterInfo/Label_BirthPlace: UILabel", "BasePlane/Plane_CharacterInfo/Label_BirthDay: UILabel", "BasePlane/Plane_CharacterInfo/Label_HeightWeight: UILabel",
			"BasePlane/Plane_CharacterInfo/SkillSp_Label: UILabel", "BasePlane/Plane_CharacterInfo/Skill1_Label: UILabel", "BasePlane/Plane_CharacterInfo/Skill2_Label: UILabel",
			"BasePlane/Plane_CharacterInfo/Skill3_Label: UILabel", "BasePlane/Plane_CharacterInfo/Skill4_Label: UILabel");
		List<string> menu = new List<string> { ": FP_TopMenu", "window/window_top/label: UILabel" };
		for (int i = 1; i <= 3; i++)
		{
			menu.Add("window/window" + i + ": UISprite");
			menu.Add("window/window" + i + "/label: UILabel");
			menu.Add("window/window" + i + "/select: UISprite");
			menu.Add("window/window" + i + "/select/check: UISprite");
		}
		return Spawn("FP_TopMenu", menu.ToArray()).GetComponent<FP_TopMenu>();
	}

	// The top menu opens on the save's promotions and checks the new-game conditions as it opens:
	// three promotions are fewer than the four a new game needs, so New Game is shown disabled.
	[Fact]
	public void TopMenuOpensAndDisablesNewGameWithTooFewPromotions()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_TopMenu top = OpenTopMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(top.enabled && FP_OrgSelectInfo.inst != null && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.True(top.enabled);

		// The cursor leaves New Game (which starts on it, with no saves yet): the button is drawn
		// disabled.
		Input.SetKey(KeyCode.DownArrow, true);
		FrameLoop.Step();
		Input.SetKey(KeyCode.DownArrow, false);
		FrameLoop.Run(5);
		GameObject newGame = top.GetComponentsInChildren<ButtonSelect>()[(int)FP_TopMenu.MenuItem.NewGame].transform.Find("BasePlane").gameObject;
		Assert.Equal("button_01_none_lightoff", newGame.GetComponent<UISprite>().spriteName);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// The promotion main menu's scene (Scene_OrganizationManagement_MainMenu) as far as its code
	// looks it up: the roots, the month's data labels and the five sub-menus the hub drives.
	static FP_MainMenu OpenMainMenu()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("Scene_Manager").AddComponent<Menu_ResourceManager>();
		Spawn("UI_Root", "UI_Camera: Camera", "UI_Camera/Title: UISprite", "UI_Camera/Bg: UITexture", "UI_Camera/Information_Menu");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera", "UI_DialogCamera/Obj_BackGround");
		Spawn("UI", "Data: UIWidget", "Data/Year: UILabel", "Data/Month: UILabel", "Data/Label: UILabel", "Data/Expenses_MP: UILabel", "Data/MP: UILabel", "Data/Expenses: UILabel");
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("Canvas").AddComponent<Canvas>();
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		Spawn("Menu_Event", ": FP_MainMenu_Event");
		Spawn("Menu_Manage", ": FP_MainMenu_Manage");
		// The stable menu, which the talent menu opens, updates before it (as the main menu after
		// the menus it opens), so the press that opens it is not read by it again.
		Spawn("Menu_Stable", ": FP_MainMenu_Stable");
		Spawn("Menu_Talent", ": FP_MainMenu_Talent");
		Spawn("Menu_Records", ": FP_MainMenu_Records");
		return Spawn("FP_MainMenu", ": FP_MainMenu").GetComponent<FP_MainMenu>();
	}

	// The new-game set-up's last step: the play-period dialog (Dialog_OrgSetYear, which the set-up
	// opens once the player's promotion has its members) starts the new game for the chosen term,
	// and the top menu hands on to the year-end scene that opens the first year.
	[Fact]
	public void PlayPeriodDialogStartsTheNewGame()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_TopMenu top = OpenTopMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(top.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		// What the top menu's new-game dialogs chose.
		top.isNewOrgCreated = false;
		top.SelectOrganizationID = 0;
		top.SelectDifficulty = (int)FP_Difficulty.Normal;
		top.SelectOrgCount = 8;
		// As New Game opens the set-up, which opens the dialog at its end.
		FP_NewGameSetting.inst.gameObject.SetActive(true);
		FP_NewGameSetting.inst.InitForOrgSelect();
		top.Show(false);
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Interface/OrganizationManagement/prefab/Dialog_OrgSetYear"), GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform, false);

		// The second term (5 years).
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunScene("Scene_FP_YearEnd");
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		Assert.Equal(5, pd.yearTerm);
		Assert.Equal(OrgNames.Length, pd.orgList.Count);
		Assert.True(FPM_Menu_BeginningMonth._startGame);
	}

	void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(20);
	}

	// The main menu opens on a new promotion with its opening message; past it, Save writes the
	// promotion to a new slot, and a new boot lists that save and loads it back.
	[Fact]
	public void MainMenuSavesThePromotionAndANewBootLoadsIt()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_ProgressData pd = StartNewPromotion();
		FP_MainMenu menu = OpenMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.True(menu.GetComponentsInChildren<ButtonSelect>().Length > 0);
		FP_ProgressData loaded = SaveAndLoadInANewBoot();
		Assert.NotSame(pd, loaded);
		Assert.Equal(pd.date.year, loaded.date.year);
		Assert.Equal(pd.date.month, loaded.date.month);
		Assert.Equal(pd.Get_playerOrganization().name, loaded.Get_playerOrganization().name);
		Assert.Equal(pd.wrestlerList.Count, loaded.wrestlerList.Count);
	}

	// On the opened main menu: Save writes the promotion to a new slot; a new boot on the same
	// folder lists it on the top menu, which starts on Load, and loads it.
	FP_ProgressData SaveAndLoadInANewBoot()
	{
		// From Next Month down to Save, then the window's new-save row.
		for (int i = 0; i < 5; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.Single(FP_SaveFileListManager.inst.saveDataList);

		// A new boot on the same folder: the top menu lists the save, starts on Load, and loads it.
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		FP_ProgressData.current = null;
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_TopMenu top = OpenTopMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(top.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return FP_ProgressData.GetCurrent();
	}

	// The booking screen's scene (FP_MatchMenuScene_Normal in its Booking set-up) as far as its code
	// looks it up: the roots, the card list, the menu beside it and the attendance panel.
	static FP_MatchMenuScene_Normal OpenBooking(FP_MatchMenuType menuType = FP_MatchMenuType.Booking)
	{
		// The screen's mode is a scene-serialized field of its driver, card list and menu.
		Func<string, string[], GameObject> spawn = (name, lines) =>
		{
			GameObject prefab = PrefabPlaceholder.Create(name, lines);
			foreach (MonoBehaviour c in prefab.GetComponents<MonoBehaviour>())
			{
				c.GetType().GetField("menuType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(c, menuType);
			}
			GameObject go = UnityEngine.Object.Instantiate(prefab);
			go.name = name;
			return go;
		};
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Spawn("UI_Root", "UI_Camera: Camera", "UI_Camera/Cursor/Up: UISprite", "UI_Camera/Cursor/Down: UISprite", "UI_Camera/Card_Scroll/Base_Scroll");
		Spawn("AutoMatchCancelIcon", ": AutoMatchCancelIcon", "Label: UILabel", "Button: UISprite");
		GameObject manager = new GameObject("Scene_Manager");
		manager.AddComponent<Menu_ResourceManager>();
		manager.AddComponent<WrestlerDraw>();
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		List<string> arrow = new List<string> { ": Cursor_Arrow" };
		foreach (string part in new[] { "0", "1", "2", "10", "11", "12", "13", "14" })
		{
			arrow.Add("Obj_Arrow" + part + ": UISprite");
		}
		Spawn("Cursor_Arrow", arrow.ToArray());
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Spawn("Label_SubTitle", ": UILabel");
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("Canvas").AddComponent<Canvas>();
		spawn("EntryList", new[] { ": FP_MatchBookEntryList_Normal", "Obj_Cursor: UISprite", "Obj_Cursor2: UISprite", "Obj_Cursor3: UISprite", "Obj_Cursor4: UISprite" });
		spawn("MatchMenu", new[] { ": FP_MatchMenu", "BasePlane: UISprite", "BasePlane/BG_Plane: UISprite" });
		Spawn("AttendanceInfo", ": FP_AttendanceInfo", "Attendance: UILabel", "AvEvaluation: UILabel", "AttEffect: UILabel", "AvEffect: UILabel");
		return spawn("FP_MatchMenuScene", new[] { ": FP_MatchMenuScene_Normal" }).GetComponent<FP_MatchMenuScene_Normal>();
	}

	// A month as the player runs it: the main menu opens the booking screen, where two cards are
	// booked by hand, Next Month starts the show, each card is played through the match screen,
	// the show's result hands on to the month-end CPU logic, the next month's Records show the two
	// cards with their results, and the next month's save loads back in a new boot.
	[Fact]
	public void BookedShowIsPlayedTheMonthClosesAndItsSaveLoadsBack()
	{
		SaveData.inst = null;	// the boot makes its save, whose pad settings a match applies
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		save.remapData_GamePad = SaveData.inst.remapData_GamePad;
		save.remapData_Keyboard = SaveData.inst.remapData_Keyboard;
		SaveData.inst = save;
		DressWrestlers();
		StartNewPromotion();
		IEnumerator<object> load = Enumerate(FP_MatchCardMaker.LoadProbabilityData());	// as the top menu loads it
		while (load.MoveNext()) { }
		FP_MatchMenuScene_Normal booking = BookFromMainMenu();
		Assert.True(booking.enabled);
		Assert.Equal(10, FP_MatchBookEntryList_Normal.inst.obj_Card.Length);
		Assert.NotNull(FP_MatchBookEntryList_Normal.inst.obj_Card[9]);

		// Past the first month's message.
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		// Into the card list: a blank card opens the tag-type dialog, whose cancel leaves the card
		// blank. Two cards are filled by hand: one on one, then each corner's wrestler from the
		// entry dialog's list (the red corner's opens at once, the card's tag type set; a wrestler
		// entered cannot be entered again, so each takes the next row).
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_TagTypeSelect>());
		Press(KeyCode.X);
		FrameLoop.Run(30);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Dialog_TagTypeSelect>());
		for (int card = 0; card < 2; card++)
		{
			Press(KeyCode.Return);
			Press(KeyCode.Return);	// one on one
			FrameLoop.Run(40);
			EnterByHand(2 * card);
			Press(KeyCode.RightArrow);
			Press(KeyCode.Return);
			EnterByHand(2 * card + 1);
			Assert.Equal(TagType.Single, FP_MatchBookEntryList_Normal.inst.obj_Card[card]._tagType);
			Press(KeyCode.LeftArrow);
			Press(KeyCode.DownArrow);
		}
		// Finish books the show and hands back to the main menu.
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		RunScene("Scene_FP_MainMenu");
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		Assert.Equal(FP_MatchKind.Normal, pd.myMatchBookingData.matchKind);
		Assert.Equal(4, new HashSet<WrestlerID>(pd.myMatchBookingData.GetEntriedWrestlerList()).Count);

		// The main menu, past its first-month message: Next Month, confirmed, closes the month and,
		// with the show booked, hands on to the show's title scene.
		FP_MainMenu menu = OpenMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		Press(KeyCode.Return);
		Press(KeyCode.LeftArrow);	// Yes
		Press(KeyCode.Return);
		RunScene("Scene_OM_Match_Title");
		// The show's title scene (its parts are scene objects) hands on to the show's matches.
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		foreach (string part in new[] { "Obj_Title", "Obj_Event_Month", "Obj_Event_Open", "Obj_MatchMode" })
		{
			Spawn(part, ": UISprite");
		}
		new GameObject("Scene_Manager").AddComponent<OM_Match_Title>();
		RunScene("Scene_FP_Match_Normal");

		// The show's match screen (the booking screen in its Match mode): Skip Match plays the
		// current card as a CPU-only match, whose result screen records it; once every card is
		// played, the screen's one button hands on to the show's result.
		Org_GlobalParam.isPlayOrg = true;	// as FP_TopMenu.Awake set it
		MatchBookingData show = pd.myMatchBookingData;
		for (int card = 0; card <= show.matchList.Count; card++)
		{
			booking = OpenBooking(FP_MatchMenuType.Match);
			FrameLoop.Step();
			for (int frame = 0; frame < 300 && !(booking.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
			{
				FrameLoop.Step();
			}
			if (show.IsAllMatchesFinished())
			{
				break;
			}
			Press(KeyCode.DownArrow);
			Press(KeyCode.Return);
			RunScene("Scene_FP_MatchCP");
			new GameObject("Menu_CtrlBG").AddComponent<Menu_CtrlBG>();
			DispOkiteYaburi.inst = Inactive<DispOkiteYaburi>();
			MatchJobsTests.MatchScene<MatchMainCp>();
			RunScene("Scene_Result");
			JobsTests.ResultScreen("Scene_FP_Match_Normal");
			Assert.NotEqual(FP_MatchResult.Unknown, show.matchList[show.currentMatchCardIdx].matchResult);
		}
		Assert.True(show.IsAllMatchesFinished());
		Press(KeyCode.Return);
		RunScene("Scene_FP_Match_Result");
		// The show's result scene (its panels are scene objects): past the month's events it
		// counts up the show's figures and hands on to the month-end CPU logic.
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("Menu_CtrlBG").AddComponent<Menu_CtrlBG>();
		List<string> result = new List<string> { ": FPM_Menu_MatchResult, Organization_PlayerEvent", "DialogBack", "Title: FPM_matchResult_title, UISprite", "Window: FPM_matchResult_window",
			"Window/Comment: UILabel, TypewriterEffect", "Contents: FPM_matchResult_contents", ": FPM_Menu_MatchResult._contents = Contents", ": FPM_Menu_MatchResult._successTitle = Title",
			": FPM_Menu_MatchResult._window = Window", ": FPM_Menu_MatchResult._dialogBack = DialogBack", "Title: FPM_matchResult_title._titleSpr = Title",
			"Window: FPM_matchResult_window._comment = Window/Comment", "Window: FPM_matchResult_window._typewriter = Window/Comment" };
		foreach (string part in new[] { "nowAudience", "maxAudience", "satisfaction", "matchForm", "venue", "month", "rightUpperLabel" })
		{
			result.Add("Contents/" + part + ": UILabel, UISprite");
			result.Add("Contents: FPM_matchResult_contents._" + part + " = Contents/" + part);
		}
		foreach (string part in new[] { "audienceSpr", "satisfactionSpr", "formSpr", "venueSpr" })
		{
			result.Add("Contents/" + part + ": UISprite");
			result.Add("Contents: FPM_matchResult_contents._" + part + " = Contents/" + part);
		}
		Spawn("Scene_Manager", result.ToArray());
		RunScene("Scene_OrganizationManagement_CpuLogic");
		LoadCpuLogicScene();
		RunScene("Scene_FP_BeginningMonth");
		FP_ParamUtil.Init_BeginningOfMonth();	// the first step of the next scene (FPM_Menu_BeginningMonth)
		Assert.Equal(2, pd.date.month);
		MatchBookingData played = pd.matchBookingData_LastMonth.Find(b => b.orgID == 0);
		Assert.True(played.IsAllMatchesFinished());
		Assert.Contains(played.matchList, md => md.matchResult <= FP_MatchResult.Draw);

		// The next month's main menu saves it, and a new boot loads it back.
		SceneManager.LoadScene("Scene_FP_MainMenu");
		FrameLoop.Step();
		menu = OpenMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		// Records > Promotion, the player's own last month's show: its two cards, each with its
		// wrestlers and the loser's (or a draw's) result. Cancel closes it, then (on to its Return)
		// the Records menu, a press the main menu reads too (on to Exit); Down wraps to Next Month.
		for (int i = 0; i < 4; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Records
		Press(KeyCode.Return);	// Promotion
		Press(KeyCode.E);
		Match_Card[] cards = UnityEngine.Object.FindObjectOfType<Dialog_PerformanceDataView>().GetComponentsInChildren<Match_Card>();
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.Equal(2, cards.Length);
		for (int card = 0; card < 2; card++)
		{
			FP_MatchData md = played.matchList[card];
			Assert.Equal(pd.GetWrestlerName(md.corner[1, 0].wrestlerID), cards[card].transform.Find("Right/Name").GetComponent<UILabel>().text);
			string loser = md.matchResult == FP_MatchResult.BlueWin ? "Right/Result" : "Left/Result";
			Assert.Equal(md.matchResult == FP_MatchResult.Draw ? "telop_draw" : "telop_lose", cards[card].transform.Find(loser).GetComponent<UISprite>().spriteName);
		}
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.X);
		}
		Press(KeyCode.DownArrow);
		FP_ProgressData loaded = SaveAndLoadInANewBoot();
		Assert.Equal(2, loaded.date.month);
		Assert.Equal(pd.matchBookingData_LastMonth.Count, loaded.matchBookingData_LastMonth.Count);
		Assert.Equal(played.matchList.ConvertAll(md => md.matchResult), loaded.matchBookingData_LastMonth.Find(b => b.orgID == 0).matchList.ConvertAll(md => md.matchResult));
	}

	// Random Entry on the booking screen fills the blank cards, each card taking the tag type of
	// its fuller corner: one wrestler a corner is a single, two a tag match, three a six-man tag
	// (the seed makes the draw give one card more than a wrestler a corner).
	[Fact]
	public void RandomEntrySetsEachCardsTagTypeByItsCorners()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		DressWrestlers();
		StartNewPromotion();
		IEnumerator<object> load = Enumerate(FP_MatchCardMaker.LoadProbabilityData());
		while (load.MoveNext()) { }
		BookFromMainMenu();
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		UnityEngine.Random.InitState(1);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Random Entry
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		MatchBookingData booking = FP_MatchMenuScene_Normal.inst.matchBookingData;
		int tagCards = 0;
		for (int card = 0; card < booking.matchList.Count; card++)
		{
			int most = Math.Max(booking.matchList[card].GetWrestlerNum(CornerSide.Blue), booking.matchList[card].GetWrestlerNum(CornerSide.Red));
			TagType expected = most == 0 ? TagType.Unknown : most == 1 ? TagType.Single : most == 2 ? TagType.Tag : TagType.SixManTag;
			Assert.Equal(expected, FP_MatchBookEntryList_Normal.inst.obj_Card[card]._tagType);
			tagCards += most >= 2 ? 1 : 0;
		}
		Assert.True(tagCards > 0);
	}

	// Match > Cross-Promotion on the main menu: the rival list (the player's promotion left out)
	// picks the first rival, whose joint show, confirmed, is arranged (a partner under a broker
	// contract, as popular and of the same styles as the player, cannot refuse).
	[Fact]
	public void CrossPromotionIsArrangedFromTheMainMenu()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_ProgressData pd = StartNewPromotion();
		FP_OrgData player = pd.Get_playerOrganization();
		FP_OrgData rival = pd.orgList[1];
		rival.brokerContractTerm = 3;
		player.popularity.CopyTo(rival.popularity, 0);
		player.styleRatio.CopyTo(rival.styleRatio, 0);
		OpenMainMenuForInput();
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Match
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Cross-Promotion
		Assert.NotNull(Dialog_OrgCooperation.inst);
		Assert.StartsWith(rival.name[1], Dialog_OrgCooperation.inst.transform.Find("BasePlane/button/OrgList_button(Clone)/label").GetComponent<UILabel>().text);
		Press(KeyCode.Return);
		Assert.True(Dialog_OrgCooperation.inst == null);
		Press(KeyCode.LeftArrow);	// Yes
		Press(KeyCode.Return);
		FrameLoop.Run(60);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.True(pd.CheckFlag(FP_ProgressFlag.OrgCompetitionSelected));
		Assert.Equal(1, pd.crossPromotionOpponentOrg);
		Assert.True(pd.IsCrossPromotion());
		Assert.NotNull(Dialog_Event.inst);
	}

	// Talent > Stable > Create New Stable on the main menu opens the team information
	// (Dialog_TeamInformation, its own dialog swapped for the stable's creation); Cancel closes it
	// and hands back to the stable menu. Opened again, its members are picked from the
	// unaffiliated wrestlers (several may be), and OK forms the new stable under a numbered name.
	[Fact]
	public void AStableIsCreatedFromTheMainMenusTeamInformation()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		DressWrestlers();
		FP_ProgressData pd = StartNewPromotion();
		FP_OrgData player = pd.Get_playerOrganization();
		OpenTalentStable();
		Press(KeyCode.Return);	// Create New Stable
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Dialog_OrgCreateTeam create = UnityEngine.Object.FindObjectOfType<Dialog_OrgCreateTeam>();
		Assert.NotNull(create);
		Assert.Null(create.GetComponent<Dialog_TeamInformation>());
		Assert.False(FP_MainMenu_Stable.inst.enabled);
		Press(KeyCode.X);
		Assert.True(create == null);
		Assert.True(FP_MainMenu_Stable.inst.enabled);

		Press(KeyCode.Return);	// Create New Stable
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Members
		Assert.NotNull(Dialog_WrestlerSelect.inst);
		FrameLoop.Run(30);
		WrestlerID first = player.group[0].wrestler[0];
		Press(KeyCode.Return);	// the first unaffiliated wrestler
		Assert.Equal(new List<WrestlerID> { first }, Dialog_WrestlerSelect.inst.selectedWrestlers);
		Press(KeyCode.LeftArrow);	// OK
		Press(KeyCode.Return);
		FrameLoop.Run(30);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.Equal(2, player.group.Count);
		Assert.Equal(new List<WrestlerID> { first }, player.group[1].wrestler);
		Assert.DoesNotContain(first, player.group[0].wrestler);
		Assert.NotNull(Dialog_Event.inst);
	}

	// The main menu's Talent > Stable, by keys.
	void OpenTalentStable()
	{
		OpenMainMenuForInput();
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Talent
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Stable
	}

	// Opens the main menu (past its month's messages) and waits until it takes input.
	FP_MainMenu OpenMainMenuForInput()
	{
		FP_MainMenu menu = OpenMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return menu;
	}

	// A new promotion at its first month end, its last month's shows cleared as FP_MainMenu clears
	// them before the CPU scene.
	FP_ProgressData StartAtFirstMonthEnd()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		DressWrestlers();
		FP_ProgressData pd = StartNewPromotion();
		IEnumerator<object> load = Enumerate(FP_MatchCardMaker.LoadProbabilityData());
		while (load.MoveNext()) { }
		FP_MainMenu.inst = Inactive<FP_MainMenu>();
		FP_Event_EndOfMonth.Set_Event();
		pd.matchBookingData_LastMonth.Clear();
		return pd;
	}

	// A new promotion's first month closes with the rivals' shows (the month-end CPU logic, as
	// with no show of the player's own).
	FP_ProgressData StartAndCloseFirstMonth()
	{
		FP_ProgressData pd = StartAtFirstMonthEnd();
		LoadCpuLogicScene();
		RunScene("Scene_FP_BeginningMonth");
		FP_ParamUtil.Init_BeginningOfMonth();
		SceneManager.LoadScene("Scene_FP_MainMenu");
		FrameLoop.Step();
		return pd;
	}

	// Records > Promotion on the main menu opens the organization data: the promotions' list (the
	// player's first), last month's show of a rival with its cards, its stables, and Cancel
	// closes all three and hands back to the menu, where the advice opens.
	[Fact]
	public void RecordsShowThePromotionsDataLastMonthsShowsStablesAndAdvice()
	{
		FP_ProgressData pd = StartAndCloseFirstMonth();
		OpenMainMenuForInput();
		for (int i = 0; i < 4; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Records
		Press(KeyCode.Return);	// Promotion
		Assert.NotNull(Organization_DataView.inst);
		FPM_OrgInfoWindow window = Dialog_OrgCooperation.inst.GetComponentInChildren<FPM_OrgInfoWindow>();
		Assert.Equal(pd.orgList[0].name[1], window.transform.Find("OrgName").GetComponent<UILabel>().text);

		// The first rival's show of last month, card by card.
		Press(KeyCode.DownArrow);
		Press(KeyCode.E);
		Assert.Equal(2, Organization_DataView.select_mode);
		Dialog_PerformanceDataView shows = UnityEngine.Object.FindObjectOfType<Dialog_PerformanceDataView>();
		Assert.Equal(pd.orgList[1].name[1], shows.transform.Find("BasePlane/Org_Name").GetComponent<UILabel>().text);
		MatchBookingData rival = pd.matchBookingData_LastMonth.Find(b => b.orgID == 1);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		if (rival.matchKind == FP_MatchKind.Normal)
		{
			Assert.Equal(rival.matchList.Count, shows.GetComponentsInChildren<Match_Card>().Length);
		}
		else
		{
			// A tournament's bracket, under the rival's name, with its entrants.
			Dialog_Tornament bracket = shows.GetComponentInChildren<Dialog_Tornament>();
			Assert.StartsWith(pd.orgList[1].name[0], bracket.obj_Name.GetComponent<UILabel>().text);
			Assert.NotEqual("No Entry", bracket.obj_Card[0].transform.Find("Name").GetComponent<UILabel>().text);
		}

		// Its stables.
		Press(KeyCode.E);
		Assert.Equal(1, Organization_DataView.select_mode);
		Dialog_OrgGroupData stables = UnityEngine.Object.FindObjectOfType<Dialog_OrgGroupData>();
		Assert.Equal(pd.orgList[1].group.Count, stables.transform.Find("BasePlane/button").childCount);
		// Confirm enters the stables' list (the view holds its Cancel); Cancel leaves it, then closes the view.
		Press(KeyCode.Return);
		Press(KeyCode.X);
		Assert.NotNull(Organization_DataView.inst);
		Press(KeyCode.X);
		Assert.True(Organization_DataView.inst == null);
		Assert.True(Dialog_OrgCooperation.inst == null);
		Assert.True(UnityEngine.Object.FindObjectOfType<Dialog_OrgGroupDataView>() == null);

		// Situation advice (the ranking, locked in the first year, is passed over), then the
		// general advice; Confirm closes it.
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);
		Dialog_OrgAdvice advice = Dialog_OrgAdvice.inst;
		Assert.NotNull(advice);
		UILabel item = advice.transform.Find("Item0/Title").GetComponent<UILabel>();
		Assert.Equal(FP_StringData.Advice_Items_Situation[(int)SaveData.GetLanguage(), 0], item.text);
		Assert.NotEmpty(advice.transform.Find("Item0/Text").GetComponent<UILabel>().text);
		Press(KeyCode.RightArrow);
		Assert.Equal(FP_StringData.Advice_Items_Generic[(int)SaveData.GetLanguage(), 0], item.text);
		Press(KeyCode.Return);
		Assert.True(Dialog_OrgAdvice.inst == null);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Records > Promotion after a rival whose show came first last month went bankrupt: the other
	// rival's show of last month gives its own attendance and cards, not the bankrupt one's.
	[Fact]
	public void LastMonthsShowOfARivalAfterABankruptOneIsItsOwn()
	{
		FP_ProgressData pd = StartAndCloseFirstMonth();
		int gone = pd.matchBookingData_LastMonth[0].orgID;
		MatchBookingData show = pd.matchBookingData_LastMonth.Find(b => b.orgID != gone && b.orgID != 0);
		Assert.NotEqual(0, gone);
		Assert.NotNull(show);
		pd.orgList[gone].flg_bankruptcy = true;
		OpenMainMenuForInput();
		for (int i = 0; i < 4; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Records
		Press(KeyCode.Return);	// Promotion
		for (int i = 0; i < pd.GetActiveOrgList(false).IndexOf(show.orgID); i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.E);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Dialog_PerformanceDataView shows = UnityEngine.Object.FindObjectOfType<Dialog_PerformanceDataView>();
		Assert.Equal(pd.orgList[show.orgID].name[1], shows.transform.Find("BasePlane/Org_Name").GetComponent<UILabel>().text);
		FP_VenueParam venue = FP_VenueDataMan.GetVenueParam(show.venue, show.venueScale);
		string attendance = show.attendance > venue.capacity ? FP_StringData.AttendanceFull[(int)SaveData.GetLanguage()] : show.attendance.ToString();
		Assert.EndsWith(attendance + "/" + venue.capacity, shows.transform.Find("BasePlane/Audience").GetComponent<UILabel>().text);
		if (show.matchKind == FP_MatchKind.Normal)
		{
			Assert.Equal(show.matchList.Count, shows.GetComponentsInChildren<Match_Card>().Length);
		}
	}

	// Talent > Stable > Transfer Stable on the main menu, with two stables beside the main one: the
	// last one, picked and moved down, wraps round to the top, ahead of the other.
	[Fact]
	public void AStableMovedDownFromTheLastRowGoesToTheTop()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		foreach (string name in new[] { "AlphaB", "AlphaC" })
		{
			GroupInfo gi = new GroupInfo();
			gi.organizationID = 0;
			gi.longName = name + " Army";
			gi.shortName = name;
			save.groupList.Add(gi);
			save.dispOrder_Group.Add(save.groupList.Count - 1);
		}
		SaveData.inst = save;
		DressWrestlers();
		FP_OrgData player = StartNewPromotion().Get_playerOrganization();
		Assert.Equal(3, player.group.Count);
		OpenTalentStable();
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Transfer Stable
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_OrgTeamMove>());
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// the last stable
		Press(KeyCode.DownArrow);	// moved down, round to the top
		Press(KeyCode.Return);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.Equal(new[] { "AlphaA", "AlphaC", "AlphaB" }, player.group.ConvertAll(g => g.name[1]).ToArray());
	}

	// As the editor dresses the test's wrestlers and gives them moves.
	void DressWrestlers()
	{
		foreach (EditWrestlerData ewd in save.editWrestlerData)
		{
			ewd.appearanceData.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData((WrestlerID)0));
			PresetWrestlerDataMan.inst.GetPresetWrestlerParam((WrestlerID)0).skillSlot.CopyTo(ewd.wrestlerParam.skillSlot, 0);
			PresetWrestlerDataMan.inst.GetPresetWrestlerParam((WrestlerID)0).skillAttr.CopyTo(ewd.wrestlerParam.skillAttr, 0);
		}
	}

	// A year as the rivals run it: each month closes through the month-end CPU logic; December's
	// close hands on to the year end, which counts up the year (its detail opened and closed),
	// announces the rankings (their detail opened and closed), shows the rank graph and,
	// confirmed, opens the next year. The main menu's Records then opens the ranking, unlocked
	// from the second year.
	[Fact]
	public void YearEndPassesAndTheRankingOpensFromTheMainMenu()
	{
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		DressWrestlers();
		FP_ProgressData pd = StartNewPromotion();
		IEnumerator<object> load = Enumerate(FP_MatchCardMaker.LoadProbabilityData());
		while (load.MoveNext()) { }
		for (int month = 1; month <= 12; month++)
		{
			FP_MainMenu.inst = Inactive<FP_MainMenu>();
			FP_Event_EndOfMonth.Set_Event();
			pd.matchBookingData_LastMonth.Clear();
			LoadCpuLogicScene();
			RunScene(month < 12 ? "Scene_FP_BeginningMonth" : "Scene_FP_YearEnd");
			if (month < 12)
			{
				FP_ParamUtil.Init_BeginningOfMonth();
			}
		}
		Assert.Equal(2, pd.date.year);

		FPM_Menu_YearEnd yearEnd = OpenYearEnd();
		// Past the title, the year's figures and into the rankings' announcement.
		System.Reflection.FieldInfo state = typeof(FPM_Menu_YearEnd).GetField("_state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		System.Reflection.FieldInfo counted = typeof(Dialog_FPM_Result).GetField("_state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Func<Dialog_FPM_Result> figures = () => UnityEngine.Object.FindObjectOfType<Dialog_FPM_Result>();
		for (int frame = 0; frame < 2000 && !(figures() != null && counted.GetValue(figures()).ToString() == "wait") && exceptions.Count == 0; frame++)
		{
			Input.SetKey(KeyCode.Return, frame % 2 == 1);
			FrameLoop.Step();
			EndOpenAnimations();
		}
		Input.SetKey(KeyCode.Return, false);
		FrameLoop.Step();
		// The year's figures counted up: the detail (X) lists the year's income and spending;
		// Confirm closes it, then the figures.
		Press(KeyCode.C);
		OrganizationManagement_IncExp detail = UnityEngine.Object.FindObjectOfType<OrganizationManagement_IncExp>();
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.NotNull(detail);
		Assert.False(detail.IsEnd());
		Press(KeyCode.Return);
		Assert.True(detail.IsEnd());
		for (int frame = 0; frame < 2000 && state.GetValue(yearEnd).ToString() != "resultAnnounce" && exceptions.Count == 0; frame++)
		{
			Input.SetKey(KeyCode.Return, frame % 2 == 1);
			FrameLoop.Step();
			EndOpenAnimations();
		}
		Input.SetKey(KeyCode.Return, false);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		FrameLoop.Run(60);
		Assert.Equal("resultAnnounce", state.GetValue(yearEnd).ToString());
		Assert.Equal(0, pd.orgList[0].lastRanking[0] / 1000);	// its first ranking
		Assert.InRange(pd.orgList[0].lastRanking[0] % 1000, 1, pd.orgList.Count);
		// Details (Right, then Confirm), closed by Cancel.
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FPM_yearEnd_detailAll>());
		Press(KeyCode.X);
		FrameLoop.Run(10);
		Assert.Null(UnityEngine.Object.FindObjectOfType<FPM_yearEnd_detailAll>());
		// Confirm: on to the rank graph, whose confirm button (above its list) asks, Yes.
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		FrameLoop.Run(60);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FPM_RankGraph>());
		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		RunScene("Scene_FP_BeginningMonth");
		FP_ParamUtil.Init_BeginningOfMonth();

		// The next year's main menu: Records > Ranking opens the six rankings; one's table opens
		// and closes, and Cancel twice closes them.
		SceneManager.LoadScene("Scene_FP_MainMenu");
		FrameLoop.Step();
		OpenMainMenuForInput();
		for (int i = 0; i < 4; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Records
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Ranking
		FPM_yearEnd_detailAll ranking = UnityEngine.Object.FindObjectOfType<FPM_yearEnd_detailAll>();
		Assert.NotNull(ranking);
		Press(KeyCode.Return);
		Assert.NotNull(Dialog_OrgRankingList.inst);
		// A row a ranked promotion (a bankrupt one is left out).
		Assert.Equal(pd.orgList.FindAll(o => o.lastRanking[0] != -1).Count, Dialog_OrgRankingList.inst.GetComponentsInChildren<FPM_yearEnd_frameOrg>().Length);
		Press(KeyCode.X);
		Assert.True(Dialog_OrgRankingList.inst == null);
		Press(KeyCode.X);
		Assert.True(ranking == null);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// No animator controller ships: an open animation's state would last for ever. Its exit
	// transition to the idle state is played here once a second of it has run.
	internal static void EndOpenAnimations()
	{
		foreach (Animator animator in UnityEngine.Object.FindObjectsOfType<Animator>())
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				animator.Play("Idle");
			}
		}
	}

	static void SetField(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			System.Reflection.FieldInfo f = t.GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
		throw new ArgumentException(field);
	}

	// The year end's scene (Scene_FP_YearEnd) as far as its code looks it up: the roots, the title
	// logo, the year and its caption, and the driver with the scene's prefabs: the rankings'
	// frame, their detail (FPM_RANK_detailAll), the rank graph (its promotion list and graph) and
	// the confirm dialog.
	static FPM_Menu_YearEnd OpenYearEnd()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("Scene_Manager").AddComponent<Menu_ResourceManager>();
		Spawn("UI_Root", "UI_Camera: Camera", "UI_Camera/Obj_Title: UISprite");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Guide guide = Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText").GetComponent<Guide>();
		GameObject frame = PrefabPlaceholder.Create("RankFrame", ": FPM_yearEnd_frameSum, UISprite", "SumTitle: UISprite", "SubTitle: UISprite", "DetailNull", "ConfirmNull",
			"OrgNull: UIPanel", "ScrollBG: UISprite, ScrollBarController", "ScrollBG/Knob: UISprite", "Button: UISprite", "Button/Label: UILabel",
			": FPM_yearEnd_frameSum._sumTitle = SumTitle", ": FPM_yearEnd_frameSum._subTitle = SubTitle", ": FPM_yearEnd_frameSum._detailTitle = []",
			": FPM_yearEnd_frameSum._detailNull = DetailNull", ": FPM_yearEnd_frameSum._confirmNull = ConfirmNull", ": FPM_yearEnd_frameSum._orgNull = OrgNull",
			": FPM_yearEnd_frameSum._buttonPrefab = Button", ": FPM_yearEnd_frameSum._scrollBG = ScrollBG", ": FPM_yearEnd_frameSum._scroll = ScrollBG/Knob",
			": FPM_yearEnd_frameSum._scrBar = ScrollBG");
		SetField(frame.GetComponent<FPM_yearEnd_frameSum>(), "_orgPrefab", Resources.Load<GameObject>("Interface/FPM_RANK/prefab/FPM_RANK_frameOrg").GetComponent<FPM_yearEnd_frameOrg>());
		List<string> graph = new List<string> { ": FPM_RankGraph", "Matome: FPM_rankGraph_matome", "Matome/Title: UISprite", "Matome/Lines", "Matome/Point: UISprite", "Matome/Line: UISprite",
			"Matome/Left", "Matome/Left/Arrow: UISprite", "Matome/Right", "Matome/Right/Arrow: UISprite", "Matome: FPM_rankGraph_matome._titleSpr = Matome/Title",
			"Matome: FPM_rankGraph_matome._lineParent = Matome/Lines", "Matome: FPM_rankGraph_matome._pointPrefab = Matome/Point", "Matome: FPM_rankGraph_matome._linePrefab = Matome/Line",
			"Matome: FPM_rankGraph_matome._arrowLeftPrefab = Matome/Left", "Matome: FPM_rankGraph_matome._arrowRightPrefab = Matome/Right", ": FPM_RankGraph._matomePrefab = Matome" };
		List<string> labels = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			graph.Add("Matome/Label" + i + ": UILabel");
			labels.Add("Matome/Label" + i);
		}
		graph.Add("Matome: FPM_rankGraph_matome._labelArray = " + string.Join(", ", labels));
		GameObject graphPrefab = PrefabPlaceholder.Create("RankGraph", graph.ToArray());
		SetField(graphPrefab.GetComponent<FPM_RankGraph>(), "_orgListPrefab", Resources.Load<GameObject>("Interface/OrganizationManagement/prefab/Dialog_OrgCooperation").GetComponent<Dialog_OrgCooperation>());
		SetField(graphPrefab.GetComponent<FPM_RankGraph>(), "_dialogBackPrefab", Resources.Load<GameObject>("Interface/OrganizationManagement/prefab/Dialog_Back"));

		List<string> year = new List<string> { ": FPM_Menu_YearEnd", "Root", "Str/Text: Animator, AnimatorController, UITexture", "Year/Text: Animator, FPM_beginningMonth_year",
			": FPM_Menu_YearEnd._rootTrs = Root", ": FPM_Menu_YearEnd._strTexObj = Str", ": FPM_Menu_YearEnd._yearObj = Year" };
		foreach (string digits in new[] { "_year01", "_year10", "_year11", "_year01_e", "_year10_e", "_year11_e" })
		{
			year.Add("Year/Text/" + digits + "/Digit: UISprite");
			year.Add("Year/Text: FPM_beginningMonth_year." + digits + " = Year/Text/" + digits + "/Digit");
		}
		foreach (string digits in new[] { "_year_3", "_year_3_e" })
		{
			year.Add("Year/Text/" + digits + "/Digit: UISprite");
			year.Add("Year/Text: FPM_beginningMonth_year." + digits + " = Year/Text/" + digits + "/Digit");
		}
		year.Add("Year/Text: FPM_beginningMonth_year._yearStr = []");
		year.Add("Year/Text: FPM_beginningMonth_year._yearStr_e = []");
		FPM_Menu_YearEnd yearEnd = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("Scene_YearEnd", year.ToArray()).GetComponent<FPM_Menu_YearEnd>());
		SetField(yearEnd, "_guide", guide);
		SetField(yearEnd, "_confirmPrefab", Resources.Load<GameObject>("Interface/Prefab/Dialog_Select").GetComponent<Dialog_Select>());
		SetField(yearEnd, "_rankFramePrefab", frame.GetComponent<FPM_yearEnd_frameSum>());
		SetField(yearEnd, "_detailAllPrefab", Resources.Load<GameObject>("Interface/FPM_RANK/prefab/FPM_RANK_detailAll").GetComponent<FPM_yearEnd_detailAll>());
		SetField(yearEnd, "_graphPrefab", graphPrefab.GetComponent<FPM_RankGraph>());
		return yearEnd;
	}

	// From the main menu's Match > Book Event (a normal show of normal matches) to the booking
	// screen's scene, built as the scene holds it (with the roots, players and ring the entry
	// dialog draws with), once it takes input.
	FP_MatchMenuScene_Normal BookFromMainMenu()
	{
		OpenMainMenuForInput();
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Match
		Press(KeyCode.Return);	// Book Event
		Press(KeyCode.Return);	// Normal show
		Press(KeyCode.Return);	// Normal matches
		RunScene("Scene_FP_BookMatch_Normal");
		Dialog_WrestlerSelect_Multi.DiscardPreviousPageInfo();
		Spawn("UI_Root_OverDialog", ": Camera");
		new GameObject("Ring").AddComponent<Ring>();
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		FP_MatchMenuScene_Normal booking = OpenBooking();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(booking.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return booking;
	}

	// The entry dialog (Dialog_WrestlerSelect_Multi) for one corner: its slot opens the pad list,
	// whose first row (COM) opens the wrestler list; the given row is entered and the entry
	// confirmed.
	void EnterByHand(int row)
	{
		Assert.True(Dialog_WrestlerSelect_Multi.inst != null);
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		for (int i = 0; i < row; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		FrameLoop.Run(60);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		Assert.True(Dialog_WrestlerSelect_Multi.inst == null);
	}

	// A new game of the first promotion, as the top menu's dialogs and the set-up leave it.
	internal static FP_ProgressData StartNewPromotion()
	{
		FP_TopMenu top = Inactive<FP_TopMenu>();
		FP_TopMenu.inst = top;
		top.isNewOrgCreated = false;
		top.SelectOrganizationID = 0;
		top.SelectDifficulty = (int)FP_Difficulty.Normal;
		top.SelectOrgCount = 8;

		FP_NewGameSetting setting = Inactive<FP_NewGameSetting>();
		FP_NewGameSetting.inst = setting;
		setting.InitForOrgSelect();
		setting.PrepareForStartNewGame();
		return FP_ProgressData.GetCurrent();
	}

	[Fact]
	public void NewPromotionRunsAMonthAndSurvivesSaveAndLoad()
	{
		// The resident managers wake on the shipped data as the start boots them.
		GameStart.Boot(bootDir);
		RunScene("Scene_Title");
		SaveData.inst = save;
		FP_ProgressData pd = StartNewPromotion();

		Assert.Equal(OrgNames.Length, pd.orgList.Count);
		Assert.Equal("Alpha", pd.Get_playerOrganization().name[1]);
		Assert.Equal(WrestlersPerOrg * OrgNames.Length, pd.wrestlerList.Count);
		for (int i = 0; i < pd.orgList.Count; i++)
		{
			Assert.Equal(WrestlersPerOrg, pd.orgList[i].GetWrestlerNum());
			Assert.True(pd.orgList[i].mp > 0);
		}
		Assert.NotEmpty(pd.org_belt);
		Assert.Equal(FP_Difficulty.Normal, pd.difficulty);

		// Month end: the player's events; with no show of its own this month, the main menu hands on
		// to the month-end scene, whose CPU logic books the rivals' shows and fights them (Cpu_Fight).
		IEnumerator<object> load = Enumerate(FP_MatchCardMaker.LoadProbabilityData());
		while (load.MoveNext()) { }
		FP_MainMenu.inst = Inactive<FP_MainMenu>();
		FP_Event_EndOfMonth.Set_Event();
		Assert.True(FP_MainMenu.inst.flg_next);
		pd.matchBookingData_LastMonth.Clear();	// as FP_MainMenu clears it before the CPU scene
		long[] mp = new long[pd.orgList.Count];
		for (int i = 0; i < mp.Length; i++)
		{
			mp[i] = pd.orgList[i].mp;
		}
		LoadCpuLogicScene();
		RunScene("Scene_FP_BeginningMonth");
		FP_ParamUtil.Init_BeginningOfMonth();	// the first step of the next scene (FPM_Menu_BeginningMonth)

		Assert.Empty(exceptions);
		Assert.Equal(2, pd.date.month);
		for (int org_id = 1; org_id < pd.orgList.Count; org_id++)
		{
			MatchBookingData booking = pd.matchBookingData_LastMonth.Find(b => b.orgID == org_id);
			Assert.NotEmpty(booking.matchList);
			foreach (FP_MatchData md in booking.matchList)
			{
				Assert.True(md.matchResult <= FP_MatchResult.Draw);
			}
			Assert.NotEqual(mp[org_id], pd.orgList[org_id].mp);
		}

		// Save and load.
		MemoryStream stream = new MemoryStream();
		FP_ProgressData_Save.Wrire_ProgressData(new BinaryWriter(stream), pd);
		stream.Position = 0;
		FP_ProgressData_Load.InitLoadFuncTbl();
		FP_ProgressData loaded = FP_ProgressData_Load.Read_ProgressData(new BinaryReader(stream));

		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal(pd.date.year, loaded.date.year);
		Assert.Equal(pd.date.month, loaded.date.month);
		Assert.Equal(pd.difficulty, loaded.difficulty);
		Assert.Equal(pd.orgList.Count, loaded.orgList.Count);
		for (int i = 0; i < pd.orgList.Count; i++)
		{
			FP_OrgData a = pd.orgList[i];
			FP_OrgData b = loaded.orgList[i];
			Assert.Equal(a.name, b.name);
			Assert.Equal(a.mp, b.mp);
			Assert.Equal(a.country, b.country);
			Assert.Equal(a.style, b.style);
			Assert.Equal(a.popularity, b.popularity);
			Assert.Equal(a.styleRatio, b.styleRatio);
			Assert.Equal(a.group.Count, b.group.Count);
			for (int g = 0; g < a.group.Count; g++)
			{
				Assert.Equal(a.group[g].wrestler, b.group[g].wrestler);
			}
		}
		Assert.Equal(pd.wrestlerList.Count, loaded.wrestlerList.Count);
		for (int i = 0; i < pd.wrestlerList.Count; i++)
		{
			FP_WrestlerData a = pd.wrestlerList[i];
			FP_WrestlerData b = loaded.wrestlerList[i];
			Assert.Equal(a.wrestlerID, b.wrestlerID);
			Assert.Equal(a.trust, b.trust);
			Assert.Equal(a.hp, b.hp);
			Assert.Equal(a.popularity, b.popularity);
			Assert.Equal(a.stylePoint, b.stylePoint);
			Assert.Equal(a.salary, b.salary);
			Assert.Equal(a.state, b.state);
		}
		Assert.Equal(pd.org_belt.Count, loaded.org_belt.Count);
		Assert.Equal(pd.matchBookingData_LastMonth.Count, loaded.matchBookingData_LastMonth.Count);
	}

	// The month closes on a cross-promotion show that the player won: the rival, settling the
	// shared show at the month end, books the loser's 30% of its ticket sales (the player books
	// the winner's 70%). A high ticket makes the sales outweigh the rest of the rival's month.
	[Fact]
	public void TheRivalOfACrossPromotionThePlayerWonBooksTheLosersShare()
	{
		FP_ProgressData pd = StartAtFirstMonthEnd();
		// The player's show as its match screen and result leave it: the player's wrestler (blue)
		// beat the first rival's.
		MatchBookingData show = new MatchBookingData();
		show.SetDefault(FP_MatchKind.Normal, MatchType.Normal);
		show.matchList[0].corner[0, 0].wrestlerID = pd.orgList[0].group[0].wrestler[0];
		show.matchList[0].corner[1, 0].wrestlerID = pd.orgList[1].group[0].wrestler[0];
		show.matchList[0].matchResult = FP_MatchResult.BlueWin;
		show.attendance = 10000;
		show.ticket = 100000;
		pd.matchBookingData_LastMonth.Add(show);
		Org_GlobalParam.crossPromotionOpponent = 1;
		long mp = pd.orgList[1].mp;
		LoadCpuLogicScene();
		RunScene("Scene_FP_BeginningMonth");
		FP_ParamUtil.Init_BeginningOfMonth();
		Assert.Equal(FP_CrossPromotionResult.PlayerWin, show.GetCrossPromotionResult());
		long sales = show.GetMatchSales();
		Assert.InRange(pd.orgList[1].mp - mp, sales * 2 / 10, sales * 4 / 10);
	}

	[Fact]
	public void AStyleAllTheWrestlersFavourLeadsWithAtMostSeventyPercent()
	{
		// A lead style that 80% or more of the wrestlers favour gets 25 to 35 of the 50 points.
		FP_ProgressData pd = StartNewPromotion();
		foreach (FP_OrgData org in pd.orgList)
		{
			Assert.Equal(100, org.GetWrestlerStyleRatio()[(int)org.style]);
			Assert.InRange(org.styleRatio[(int)org.style], 50, 70);
		}
	}

	[Fact]
	public void NewPromotionNeedsSixUsableWrestlersPerRival()
	{
		// The third promotion keeps only five usable wrestlers and is left out of the new game.
		save.editWrestlerData.RemoveRange(save.editWrestlerData.Count - 3, 3);
		save.wrestlerDispOrder.RemoveRange(save.wrestlerDispOrder.Count - 3, 3);

		FP_ProgressData pd = StartNewPromotion();

		Assert.Equal(2, pd.orgList.Count);
		Assert.Equal(WrestlersPerOrg * 2 + 5, pd.wrestlerList.Count);
		int free = 0;
		foreach (List<WrestlerID> list in pd.freeWrestlerList)
		{
			free += list.Count;
		}
		Assert.Equal(5, free);
	}

	[Fact]
	public void FacilitiesNeedTheGymAndLoseTheirEffectWhenBroken()
	{
		FP_ProgressData pd = StartNewPromotion();
		FP_FacilityData.FP_Facility lounge = FP_FacilityData.FP_Facility.RefreshRoom;

		// Without a gym nothing else can be raised, and the roster is capped at the base size.
		Assert.False(FP_FacilityData.IsEnableLvUp(0, lounge, 1));
		Assert.Equal(FP_FacilityData.cBaseWrestlerNum, FP_FacilityData.GetEnableOrgWrestlerNum(0));
		FP_FacilityData.SetFacility(0, FP_FacilityData.FP_Facility.dojo, 1);
		Assert.True(FP_FacilityData.IsEnableLvUp(0, lounge, 1));
		Assert.False(FP_FacilityData.IsEnableLvUp(0, lounge, 2));
		Assert.True(FP_FacilityData.GetEnableOrgWrestlerNum(0) > FP_FacilityData.cBaseWrestlerNum);

		// The lounge softens trust losses until it wears down to broken; a repair brings it back.
		FP_FacilityData.SetFacility(0, lounge, 1);
		Assert.True(FacilityData.RefreshRoom_Effect(0, 10f) < 10);
		FP_FacilityData fd = FP_FacilityData.GetFacilityData(0, lounge);
		while (FP_FacilityData.GetFacilityState(fd) != FP_FacilityData.FP_Facility_State.breaking)
		{
			fd.durableVal += FP_FacilityData.GetAgingValue(pd.Get_playerOrganization().GetWrestlerNum());
		}
		Assert.Equal(10, FacilityData.RefreshRoom_Effect(0, 10f));
		FP_FacilityData.RepairFacility(0, lounge, FP_FacilityData.cDurableMax);
		Assert.Equal(FP_FacilityData.cDurableMax, fd.durableVal);
		Assert.True(FacilityData.RefreshRoom_Effect(0, 10f) < 10);
	}

	static IEnumerator<object> Enumerate(System.Collections.IEnumerator e)
	{
		while (e.MoveNext())
		{
			yield return e.Current;
		}
	}
}
