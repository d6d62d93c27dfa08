using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs around a match on the booted game (GameStart.Boot): the title hands on to the main menu,
// the battle setting picks an exhibition's wrestlers and starts it, a cage match goes from the battle
// setting through the match and its result back, a CPU-only match and a battle royal reach a result.
// Engine scenes are not in the tree: a test builds the objects its scene's driver looks up by name.
[Collection("SaveData")]
public class MatchJobsTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "MatchJobsTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public MatchJobsTests()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + stackTrace);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	void Boot()
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);
		// As in a new process: out of the promotion mode and no match sounds loaded (a test left in
		// mid-match keeps them).
		Org_GlobalParam.isPlayOrg = false;
		Menu_SoundManager.Destroy_Match_SeData(false);
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	// The title scene's objects (Scene_Title: the start button, the version label and OK dialog, the
	// logo movie, the cache message) and its driver Menu_Title, woken.
	internal static void PlaceTitleScene()
	{
		Place("Obj_StartButton", ": UISprite");
		Place("MainCamera", ": Camera");
		GameObject ui = Place("UI_Camera", ": Camera", "Obj_Version: UILabel", "Dialog_Ok: StaticDialog_OK",
			"Dialog_Ok/BasePlane: UISprite", "Dialog_Ok/BasePlane/Button_OK: UISprite", "Dialog_Ok/BasePlane/Label: UILabel");
		GameObject movie = new GameObject("MovieTexture");
		movie.SetActive(false);
		Material mat = new Material((Shader)null);
		mat.mainTexture = new MovieTexture();
		movie.AddComponent<MeshRenderer>().materials = new[] { mat };
		movie.AddComponent<Movie_Texture>();
		movie.transform.SetParent(ui.transform);
		movie.SetActive(true);
		Place("Canvas", "CacheAbortMessage/Text: Text");
		GameObject scene = new GameObject("Scene_Manager");
		scene.SetActive(false);
		scene.AddComponent<Menu_ResourceManager>();
		scene.AddComponent<Menu_Title>();
		scene.SetActive(true);
	}

	// The title's first visit (save checks, the maker's logo movie, the title screen); any key then
	// loads the main menu.
	[Fact]
	public void TitleHandsOnToTheMainMenuOnAnyKey()
	{
		Boot();
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);
		GlobalParam.flg_Disp_MakerLogo = false;

		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		PlaceTitleScene();

		FrameLoop.Run(900);
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);
		Input.SetKey(KeyCode.Space, true);
		FrameLoop.Step();
		Input.SetKey(KeyCode.Space, false);
		FrameLoop.Run(120);

		Assert.Equal("Scene_MainMenu", SceneManager.GetActiveScene().name);
		Assert.True(GlobalParam.flg_Disp_MakerLogo);
	}

	static void Key(KeyCode key, int frames = 30)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(frames);
	}

	// Scene_BattleSetting's objects that Menu_BattleSetting, its guide and portraits find by name;
	// the screen then wakes and starts.
	static Menu_BattleSetting BattleSetting()
	{
		SceneManager.LoadScene("Scene_BattleSetting");
		FrameLoop.Step();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject root = Place("UI_Root", "UI_Camera: Camera");
		Place("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText").transform.SetParent(root.transform);
		Place("Label_SubTitle", ": UILabel");
		foreach (string corner in new[] { "Corner_Left_Base", "Corner_Right_Base" })
			Place(corner, new[] { ": UISprite" }.Concat(Enumerable.Range(1, 4).SelectMany(k => new[] { "Plate" + k + ": UISprite", "Plate" + k + "/Mark: UISprite", "Plate" + k + "/Name: UILabel", "Plate" + k + "/Mark_Second: UISprite" })).ToArray());
		new GameObject("Dialog_BattleLocation").AddComponent<Dialog_BattleLocation>();
		Add<PriorityManager>("PriorityManager");
		Add<Ring>("Ring");
		PlayerMan pm = Add<PlayerMan>("PlayerMan");
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		pm.prefab_Weapon = PrefabPlaceholder.Create("Weapon", ": Weapon, SpriteRenderer", ": Weapon.sprRen = ");
		GameObject scene = new GameObject("Scene_Manager");
		scene.SetActive(false);
		scene.AddComponent<Menu_ResourceManager>();
		scene.AddComponent<WrestlerDraw>();
		Menu_BattleSetting screen = scene.AddComponent<Menu_BattleSetting>();
		scene.SetActive(true);
		FrameLoop.Run(120);
		return screen;
	}

	// Exhibition: on the battle setting screen a wrestler is picked for each corner through the
	// wrestler select dialog, and the start key hands them to the match (Dialog_BattleLocation):
	// the "Match" scene gets those wrestlers, their pads and the rule's settings.
	[Fact]
	public void ExhibitionSetupHandsItsWrestlersAndRuleToTheMatch()
	{
		Boot();
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.m_BattleRule = MatchType.Normal;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TIME, 2);
		GlobalParam.Init_WrestlerData();
		Menu_BattleSetting screen = BattleSetting();
		Assert.True(screen.enabled);

		Key(KeyCode.LeftArrow);		// the blue corner's first slot
		Key(KeyCode.Z);				// the wrestler select dialog
		Assert.NotNull(Dialog_WrestlerSelect.inst);
		Key(KeyCode.Z);
		FrameLoop.Run(60);
		Key(KeyCode.LeftArrow);		// its pad: the list's second row, 1P
		Key(KeyCode.Z);
		Key(KeyCode.DownArrow);
		Key(KeyCode.Z, 60);
		Key(KeyCode.RightArrow);
		Key(KeyCode.RightArrow);
		Key(KeyCode.RightArrow);	// the red corner's first slot
		Key(KeyCode.Z);
		Key(KeyCode.RightArrow);	// the next wrestler
		Key(KeyCode.Z);
		FrameLoop.Run(60);
		Key(KeyCode.Escape);

		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.Equal("Scene_BattleSetting", GlobalParam.keep_scene);
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.True(ms.matchWrestlerInfo[0].entry);
		Assert.Equal((WrestlerID)0, ms.matchWrestlerInfo[0].wrestlerID);
		Assert.Equal(PadPort.Pad1, ms.matchWrestlerInfo[0].assignedPad);
		Assert.Equal((WrestlerID)1, ms.matchWrestlerInfo[4].wrestlerID);
		Assert.Equal(PadPort.AI, ms.matchWrestlerInfo[4].assignedPad);
		Assert.False(ms.matchWrestlerInfo[1].entry);
		Assert.Equal(VenueEnum.BigGardenArena, ms.arena);
		Assert.Equal(10, ms.MatchTime);
		Assert.Equal(BattleRoyalKindEnum.Off, ms.BattleRoyalKind);
	}

	// A cage match from the battle setting (settled by a 3 count): the start key starts it,
	// MatchMain sets up the cage venue (the cage model on the ring) and plays it to the referee's
	// decision; the result screen then takes it back to the battle setting, which shows its wrestlers again.
	[Fact]
	public void CageMatchGoesFromTheBattleSettingToTheRefereesDecision()
	{
		Boot();
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.m_BattleRule = MatchType.Cage;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.SETTLE2, 1);	// the cage's settle row 3 count (row 0 is escape)
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.COM, (WrestlerID)0, false);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false);
		BattleSetting();
		Key(KeyCode.Escape, 1);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(VenueEnum.Cage, ms.arena);
		Assert.Equal(VictoryConditionEnum.Count3, ms.VictoryCondition);

		MatchMain mm = MatchScene<MatchMain>();
		for (int f = 0; f < 30000 && !mm.isMatchEnd; f++) FrameLoop.Step();

		Assert.NotNull(GameObject.Find("Stage/Cage(Clone)"));
		Assert.True(mm.isMatchEnd);
		Assert.NotEqual(MatchResultEnum.None, RefereeMan.inst.GetRefereeObj().matchResult);
		bool blueWon = PlayerMan.inst.GetPlObj(4).isLose;
		Assert.True(PlayerMan.inst.GetPlObj(0).isLose != blueWon);

		// The match hands on to the result screen, which marks the blue corner (1 won, 2 lost) and goes
		// back on a key.
		for (int f = 0; f < 3000 && SceneManager.GetActiveScene().name == "Match"; f++) FrameLoop.Step();
		Assert.Equal("Scene_Result", SceneManager.GetActiveScene().name);
		Menu_Result result = ResultScreen();
		FrameLoop.Run(150);
		Assert.Equal(blueWon ? 1 : 2, ((int[])typeof(Menu_Result).GetField("MatchResult_Wrestler", Any).GetValue(result))[0]);
		Key(KeyCode.Z, 600);
		Assert.Equal("Scene_BattleSetting", SceneManager.GetActiveScene().name);
		BattleSetting();
		Assert.Equal(GlobalParam.CheckFullName_Newline((WrestlerID)1), GameObject.Find("Corner_Right_Base/Plate1/Name").GetComponent<UILabel>().text);
	}

	// Scene_Result's objects that Menu_Result, its effects and portraits find by name; the screen
	// then wakes and starts.
	static Menu_Result ResultScreen()
	{
		List<string> ui = new List<string> { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
			"Guide/TextObj/ScrollView/Label: UILabel, ScrollText", "UI_Camera/Telop_Issue_Left: UISprite", "UI_Camera/Telop_Issue_Right: UISprite", "UI_Camera/Plate_Victory",
			"UI_Camera/Finish_SkillName/Label: UILabel", "UI_Camera/Evaluate/Evaluate_Plate: UISprite", "UI_Camera/Label_SubTitle: UILabel" };
		for (int i = 0; i < 3; i++)
			ui.AddRange(new[] { "UI_Camera/MatchMark_L" + i + ": UISprite", "UI_Camera/MatchMark_R" + i + ": UISprite", "UI_Camera/Evaluate/Evaluate_Num" + i + ": UISprite" });
		foreach (string side in new[] { "Left", "Right" })
			for (int i = 1; i <= 4; i++)
				ui.AddRange(new[] { "UI_Camera/Player_" + side + i + "/Label: UILabel", "UI_Camera/Player_" + side + i + "/Mark_Issue: UISprite", "UI_Camera/Player_" + side + i + "/Mark_Ctrl: UISprite" });
		foreach (string p in new[] { "Effect_Plane1", "Effect_Plane2: MeshRenderer", "Effect_Plane3", "Effect_Plane4", "Telop_Label: UISprite", "Telop_Flash", "FlashBg: MeshRenderer" })
			ui.Add("UI_Camera/ResultProduct/" + p);
		foreach (MeshRenderer r in Place("UI_Root", ui.ToArray()).GetComponentsInChildren<MeshRenderer>(true))
			r.material = new Material((Shader)null);
		Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject scene = new GameObject("Scene_Manager");
		scene.SetActive(false);
		scene.AddComponent<Menu_ResourceManager>();
		scene.AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		scene.AddComponent<WrestlerDraw>();
		Menu_Result result = scene.AddComponent<Menu_Result>();
		scene.SetActive(true);
		return result;
	}

	//---- The Match scene's objects (the scene itself is not in the tree), on the booted game ----

	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	static T Held<T>(string name) where T : Component
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		T c = g.AddComponent<T>();
		FieldInfo f = typeof(T).GetField("inst", Any);
		if (f != null) f.SetValue(null, c);
		return c;
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	// The Match scene's objects that MatchMain (or MatchMainCp) and its Start find by name, as the
	// singles match test builds them; the driver then wakes and starts in it.
	internal static T MatchScene<T>() where T : MatchMain
	{
		foreach (Type t in new[] { typeof(Audience), typeof(Announcer), typeof(MatchSEPlayer), typeof(FallCount), typeof(GenericCount), typeof(RefereeMan), typeof(GrappleHost), typeof(PlayerMan) })
			t.GetField("inst", Any).SetValue(null, null);
		PlayerMan pm = Add<PlayerMan>("PlayerMan");
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		pm.prefab_Weapon = PrefabPlaceholder.Create("Weapon", ": Weapon, SpriteRenderer", ": Weapon.sprRen = ");
		Add<RefereeMan>("RefereeMan").Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
		GameObject rope = PrefabPlaceholder.Create("RopeBundle", ": RopeBundle");
		foreach (string r in new[] { "Rope_Top", "Rope_Middle", "Rope_Bottom", "Shadow_Top", "Shadow_Middle", "Shadow_Bottom" })
		{
			RopeMesh m = PrefabPlaceholder.Create(r, ": RopeMesh, MeshFilter, MeshRenderer").GetComponent<RopeMesh>();
			m.ropeTex = new Texture[4];
			m.GetComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
			m.transform.SetParent(rope.transform);
		}
		Place("Stage");
		Place("Ring", ": Ring").GetComponent<Ring>().prefab_RopeBundle = rope;
		Place("Canvas", "Fight/Image_Fight: Animator", "Fight/Thunder_Test: Animator", "Image_Critical: Animator");
		Place("MatchUI", ": MatchUI").GetComponent<MatchUI>().Prefab_Gauge = PrefabPlaceholder.Create("Gauge", "Base/Text_PlayerIdx: Text", "Base/Text_DownTime: Text", "Gauge_HP: LifeGauge", "Gauge_SP: LifeGauge", "Gauge_BP: LifeGauge",
			"Gauge_HP/LifeBar_Yellow", "Gauge_HP/LifeBar_Red", "Gauge_SP/LifeBar_Yellow", "Gauge_SP/LifeBar_Red", "Gauge_BP/LifeBar_Yellow", "Gauge_BP/LifeBar_Red");
		Place("FallCount", ": FallCount", "Image_FallCount_1: Animator", "Image_FallCount_2: Animator", "Image_FallCount_3: Animator", "Image_FallCount_29: Animator");
		Place("DispMatchTime", ": DispMatchTime", "Min_0: Image", "Min_1: Image", "Sec_0: Image", "Sec_1: Image");
		Place("MatchCameraImage_0", ": RawImage");
		Place("MatchCameraImage_1", ": RawImage");
		Place("Main Camera", ": Camera").tag = "MainCamera";
		Place("Image_TitleLogo");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		foreach (Type t in new[] { typeof(Audience), typeof(Announcer), typeof(MatchSEPlayer), typeof(RingMat), typeof(GrappleHost), typeof(CutSceneController), typeof(IntrusionManager),
			typeof(PriorityManager), typeof(WeaponMan), typeof(BloodstainManager), typeof(MatchCamera), typeof(MatchCameraManager), typeof(MatchEvaluation) })
			Place(t.Name, ": " + t.Name);
		Held<GenericCount>("GenericCount");
		Held<EntranceScene>("EntranceScene");
		Held<DispContentAuthor>("DispContentAuthor");
		Held<DispRoundNum>("DispRoundNum");
		Held<DispMatchCount>("DispMatchCount");
		Vector3[] grid = new Vector3[81];
		for (int v = 0; v < 81; v++) grid[v] = new Vector3(v % 9 * 6.6428f / 8f - 3.3214f, v / 9 * 6.6428f / 8f - 3.3214f, 0f);
		((GameObject)Resources.Load("Stage/Ring/ring_000")).transform.Find("Mat").GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = grid };
		return new GameObject("MatchMain").AddComponent<T>();
	}

	// A CPU-only match (the promotion's skipped match, Scene_FP_MatchCP): MatchMainCp makes every
	// wrestler the computer's, even one a pad was picked for, and plays the match fast-forwarded
	// to the referee's decision.
	[Fact]
	public void CpuOnlyMatchPlaysToTheRefereesDecision()
	{
		Boot();
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.m_BattleRule = MatchType.Normal;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_MatchSetting_Rule();
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.Pad1, (WrestlerID)0, false);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false);
		GlobalParam.Set_MatchSetting_Wrestler(false);
		GlobalParam.Call_BattleScene("Scene_FP_MatchCP");
		FrameLoop.Step();

		Add<Menu_CtrlBG>("Menu_CtrlBG");
		Held<DispOkiteYaburi>("DispOkiteYaburi");
		MatchMainCp mm = MatchScene<MatchMainCp>();
		FrameLoop.Step();
		Assert.True(mm.isFastForwardMatch);
		for (int f = 0; f < 30000 && !mm.isMatchEnd; f++) FrameLoop.Step();

		Player[] pl = { PlayerMan.inst.GetPlObj(0), PlayerMan.inst.GetPlObj(4) };
		Assert.All(pl, p => Assert.Equal(PlayerControllerKind.AI, p.plController.kind));
		Assert.True(mm.isMatchEnd);
		Assert.NotEqual(MatchResultEnum.None, RefereeMan.inst.GetRefereeObj().matchResult);
		Assert.True(pl[0].isLose != pl[1].isLose);
	}

	// Battle royal: the rule the main menu picks for the battle royal screen becomes the match's
	// kind (a Normal rule is the plain battle royal, each wrestler on his own); MatchMain plays it
	// to one winner and goes on to the battle royal's result screen.
	[Fact]
	public void BattleRoyalIsDecidedWithOneWinnerAndGoesToItsResult()
	{
		Boot();
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
		GlobalParam.m_BattleRule = (MatchType)GlobalParam.BattleRule_BR.Normal;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TIME, 8);	// no time limit
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.COM, (WrestlerID)0, false);
		GlobalParam.Set_WrestlerData(1, MenuPadKind.COM, (WrestlerID)1, false);
		GlobalParam.Set_WrestlerData(2, MenuPadKind.COM, (WrestlerID)0, false);
		// As the battle royal setting starts the match (Dialog_BattleRoyalSettnig).
		GlobalParam.Set_MatchSetting_Rule();
		GlobalParam.Set_MatchSetting_Wrestler(false);
		GlobalParam.Call_BattleScene();
		FrameLoop.Step();
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(BattleRoyalKindEnum.BattleRoyal, ms.BattleRoyalKind);

		MatchMain mm = MatchScene<MatchMain>();
		for (int f = 0; f < 60000 && !mm.isMatchEnd; f++) FrameLoop.Step();
		Assert.Equal(new[] { 0, 1, 2 }, new[] { ms.matchWrestlerInfo[0].group, ms.matchWrestlerInfo[1].group, ms.matchWrestlerInfo[2].group });
		Assert.True(mm.isMatchEnd);
		PlayerMatchResult[] pr = MatchEvaluation.inst.PlResult;
		int winner = Array.FindIndex(pr, r => r.resultPosition == ResultPosition.Winner);
		Assert.Equal(new[] { winner }, new[] { 0, 1, 2 }.Where(i => !PlayerMan.inst.GetPlObj(i).isLose));
		// The match's end goes on to the battle royal's result screen (JobsTests ranks it there).
		for (int f = 0; f < 3000 && SceneManager.GetActiveScene().name == "Match"; f++) FrameLoop.Step();
		Assert.Equal("Scene_Result_BattleRoyal", SceneManager.GetActiveScene().name);
	}
}
