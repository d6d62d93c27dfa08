using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs around a match on the booted game (GameStart.Boot): the title hands on to the main menu,
// an exhibition match's setup reaches the match, a CPU-only match and a battle royal reach a result.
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
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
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

	//---- The Match scene's objects (the scene itself is not in the tree), on the booted game ----

	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	static object Call(object target, Type type, string method, params object[] args)
	{
		return type.GetMethod(method, Any).Invoke(target, args);
	}

	// Runs a coroutine of the scene's start to its end, the nested ones with it.
	static void Run(IEnumerator e)
	{
		while (e.MoveNext())
			if (e.Current is IEnumerator) Run((IEnumerator)e.Current);
	}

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

	// MatchMain's scene: the managers and displays its frame calls on, the player, weapon and
	// referee prefabs, and the driver itself (not woken: its Start loads the arena's art).
	static T MatchScene<T>() where T : MatchMain
	{
		foreach (Type t in new[] { typeof(Audience), typeof(Announcer), typeof(MatchSEPlayer), typeof(FallCount), typeof(GenericCount), typeof(RefereeMan), typeof(GrappleHost), typeof(PlayerMan) })
			t.GetField("inst", Any).SetValue(null, null);
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		T mm = Held<T>("MatchMain");
		MatchMain.inst = mm;
		PlayerMan pm = Add<PlayerMan>("PlayerMan");
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		pm.prefab_Weapon = PrefabPlaceholder.Create("Weapon", ": Weapon, SpriteRenderer", ": Weapon.sprRen = ");
		Add<RefereeMan>("RefereeMan").Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
		Add<Audience>("Audience");
		Held<Announcer>("Announcer");
		Held<MatchSEPlayer>("MatchSEPlayer");
		Held<GenericCount>("GenericCount");
		Held<FallCount>("FallCount").gameObj_FallCount = new GameObject[] { new GameObject("F1"), new GameObject("F2"), new GameObject("F3"), new GameObject("F4") };
		Held<Ring>("Ring");
		Add<GrappleHost>("GrappleHost");
		Held<CutSceneController>("CutSceneController");
		Held<IntrusionManager>("IntrusionManager");
		Add<PriorityManager>("PriorityManager");
		Held<WeaponMan>("WeaponMan");
		Held<BloodstainManager>("BloodstainManager");
		Held<RingMat>("RingMat");
		Held<MatchCamera>("MatchCamera");
		Held<DispRoundNum>("DispRoundNum");
		Held<DispMatchCount>("DispMatchCount");
		GameObject time = new GameObject("DispMatchTime");
		time.SetActive(false);
		foreach (string n in new[] { "Min_0", "Min_1", "Sec_0", "Sec_1" })
		{
			GameObject c = new GameObject(n);
			c.AddComponent<UnityEngine.UI.Image>();
			c.transform.SetParent(time.transform);
		}
		time.AddComponent<DispMatchTime>();
		time.SetActive(true);
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Menu_SoundManager.Sound_ClipMatchSE_List_Load_End = true;
		LayerMan.Init();
		return mm;
	}

	// What MatchMain.Start does before the match, less the arena's art: the wrestlers of the match
	// setting, the referee, the ring, the rules and the evaluation. The wrestlers are the ones a
	// last match kept in the player cache (their art is not in the tree, so no new one is drawn).
	static void StartMatch(MatchMain mm)
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		for (int i = 0; i < GlobalDefine.PLAYER_NUM_MAX; i++)
		{
			MatchWrestlerInfo mi = ms.matchWrestlerInfo[i];
			if (!mi.entry) continue;
			WrestlerAppearanceData ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(mi.wrestlerID);
			Player kept = PlayerMan.inst.CreatePlayer(i);
			kept.Init(DataBase.GetWrestlerParam(mi.wrestlerID), ad.costumeData[mi.costume_no], PadPort.Num, 0, ad.formSize, ad.stance, false);
			PlayerCache.RegistCache(kept, false);
			PlayerMan.inst.SetPlayer(i, null);
		}
		Ring.inst.InitArena(ms.arena, ms.ringID);	// as Ring's Awake and the arena's set-up do
		Run((IEnumerator)Call(mm, mm.GetType(), "CreatePlayers"));
		Run((IEnumerator)Call(mm, mm.GetType(), "InitReferee"));
		Call(mm, typeof(MatchMain), "InitMatch");
		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		// The match's preparation step, less its displays (life gauges): the wrestlers wake and the
		// first round is set up; the referee then calls the match.
		for (int i = 0; i < GlobalDefine.PLAYER_NUM_MAX; i++)
			if (PlayerMan.inst.GetPlObj(i) != null) PlayerMan.inst.GetPlObj(i).SetSleep(false);
		Call(mm, typeof(MatchMain), "ProceedNextRound");
		mm.State = MatchMain.StateEnum.WaitNetworkMatchPreparation;
	}

	// The Match scene's objects that MatchMain (or MatchMainCp) and its Start find by name, as the
	// singles match test builds them; the driver then wakes and starts in it.
	static T MatchSceneWith<T>() where T : MatchMain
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
		MatchMainCp mm = MatchSceneWith<MatchMainCp>();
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
	// kind (a Normal rule is the plain battle royal, each wrestler on his own), the match is
	// decided with one winner and goes on to the battle royal's result screen.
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
		StartMatch(mm);
		Assert.Equal(new[] { 0, 1, 2 }, new[] { ms.matchWrestlerInfo[0].group, ms.matchWrestlerInfo[1].group, ms.matchWrestlerInfo[2].group });
		for (int f = 0; f < 60000 && !mm.isMatchEnd; f++) Call(mm, typeof(MatchMain), "Update");

		Assert.True(mm.isMatchEnd);
		PlayerMatchResult[] pr = MatchEvaluation.inst.PlResult;
		int winner = Array.FindIndex(pr, r => r.resultPosition == ResultPosition.Winner);
		Assert.Equal(new[] { winner }, new[] { 0, 1, 2 }.Where(i => !PlayerMan.inst.GetPlObj(i).isLose));
		int[] losers = new[] { 0, 1, 2 }.Where(i => i != winner).OrderBy(i => pr[i].finishTime.min * 100 + pr[i].finishTime.sec).ToArray();
		// The match's end goes on to the battle royal's result (asked here first: the asking ends
		// the match for GlobalParam) and keeps its wrestlers for the result screen.
		Assert.Equal("Scene_Result_BattleRoyal", GlobalParam.LoadSceneAsync("DebugMenu"));
		typeof(GlobalParam).GetField("flg_InMatch", Any).SetValue(null, true);
		for (int f = 0; f < 6000 && mm.State != MatchMain.StateEnum.Finished; f++)
		{
			Call(mm, typeof(MatchMain), "Update");
			Call(Fade.inst, typeof(Fade), "Update");
		}
		Assert.Equal(MatchMain.StateEnum.Finished, mm.State);

		// Menu_Result_BattleRoyal's ranking: the winner on the first plate, then the others by the
		// time they went out; the plates past the entrants are hidden.
		new GameObject("UI_Camera").transform.SetParent(new GameObject("UI_Root").transform);
		WrestlerDraw draw = Add<WrestlerDraw>("Scene_Manager");
		GameObject screen = new GameObject("Result");
		screen.SetActive(false);
		Menu_Result_BattleRoyal result = screen.AddComponent<Menu_Result_BattleRoyal>();
		string[] parts = { "Obj_Plane", "Obj_WrestlerName", "Obj_Time", "Obj_SkillName" };
		GameObject[][] plates = parts.Select(n => new GameObject[8]).ToArray();
		for (int k = 0; k < 8; k++)
		{
			GameObject plate = Place("Plate" + k, "Name/Label: UILabel", "Time/Label: UILabel", "SkillName/Label: UILabel");
			plates[0][k] = plate;
			plates[1][k] = plate.transform.Find("Name").gameObject;
			plates[2][k] = plate.transform.Find("Time").gameObject;
			plates[3][k] = plate.transform.Find("SkillName").gameObject;
		}
		for (int n = 0; n < parts.Length; n++) typeof(Menu_Result_BattleRoyal).GetField(parts[n], Any).SetValue(result, plates[n]);
		typeof(Menu_Result_BattleRoyal).GetField("script_WrestlerDraw", Any).SetValue(result, draw);
		Call(result, typeof(Menu_Result_BattleRoyal), "Update_WrestlerModel");

		Func<int, int, string> label = (part, k) => plates[part][k].transform.Find("Label").GetComponent<UILabel>().text;
		string[,] unit = (string[,])typeof(Menu_Result_BattleRoyal).GetField("time_label", Any).GetValue(null);
		Func<int, string> timeOf = i => pr[i].finishTime.min + unit[(int)SaveData.GetLanguage(), 0] + pr[i].finishTime.sec + unit[(int)SaveData.GetLanguage(), 1];
		Assert.Equal(GlobalParam.Get_WrestlerName(ms.matchWrestlerInfo[winner].wrestlerID), label(1, 0));
		Assert.Equal(new[] { timeOf(losers[0]), timeOf(losers[1]) }, new[] { label(2, 1), label(2, 2) });
		Assert.True(plates[0][2].activeSelf);
		Assert.False(plates[0][3].activeSelf);
	}
}
