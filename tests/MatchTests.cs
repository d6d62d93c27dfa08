using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The match: player states, the AI's level tables, the player cache, the wrestler's AI settings, and
// two players in the ring with the shipped move data (strikes, grapples, the pin and its kick-out).
[Collection("SaveData")]
public class MatchTests : IDisposable
{
	readonly SaveData previousSave = SaveData.inst;

	public MatchTests()
	{
		Application.dataPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data"));
	}

	public void Dispose()
	{
		SaveData.inst = previousSave;
	}

	static T Inactive<T>() where T : Component
	{
		GameObject holder = new GameObject(typeof(T).Name);
		holder.SetActive(false);
		return holder.AddComponent<T>();
	}

	[Fact]
	public void StatusTableHasARowForEachPlayerState()
	{
		Assert.Equal((int)PlStateEnum.End, PlayerStatusDataMan.PlayerStatusDataTbl.Length);

		// The states a controller drives can be controlled; a downed player's animation does not loop.
		foreach (PlStateEnum st in new[] { PlStateEnum.Free, PlStateEnum.Walk, PlStateEnum.Run, PlStateEnum.Stand })
			Assert.True(PlayerStatusDataMan.GetPlayerStatusData(st).controllable, st.ToString());
		foreach (PlStateEnum st in new[] { PlStateEnum.Grapple, PlStateEnum.NormalAnm, PlStateEnum.AttackDamage, PlStateEnum.Down_FaceUp })
			Assert.False(PlayerStatusDataMan.GetPlayerStatusData(st).controllable, st.ToString());
		Assert.False(PlayerStatusDataMan.GetPlayerStatusData(PlStateEnum.Down_FaceUp).anmLoop);
		Assert.False(PlayerStatusDataMan.GetPlayerStatusData(PlStateEnum.Down_FaceDown).anmLoop);
		Assert.True(PlayerStatusDataMan.GetPlayerStatusData(PlStateEnum.NormalAnm).anmLoop);
		Assert.Null(PlayerStatusDataMan.GetPlayerStatusData(PlStateEnum.End));
	}

	[Fact]
	public void ComputerLevelsComeFromTheShippedTables()
	{
		GameObject go = new GameObject("COMLevelDataManager");
		COMLevelDataManager man = go.AddComponent<COMLevelDataManager>();

		COMLevelData weakest = man.GetCOMLevelData(0);
		COMLevelData strongest = man.GetCOMLevelData(SaveData.COM_LVMAX - 1);
		Assert.True(strongest.grappleAttackWait_Max < weakest.grappleAttackWait_Max);
		Assert.True(strongest.pushButtonNumPerSecond_Max > weakest.pushButtonNumPerSecond_Max);
		Assert.True(weakest.grappleAttackWait_Min <= weakest.grappleAttackWait_Max);
		Assert.True(man.damageLevelThreshold_LMH[0] > man.damageLevelThreshold_LMH[1]);
		Assert.True(man.damageLevelThreshold_LHF[0] > man.damageLevelThreshold_LHF[1]);
		UnityEngine.Object.DestroyImmediate(go);
	}

	static Player CachedLook(StanceEnum stance, string face)
	{
		Player pl = Inactive<Player>();
		pl.Shadow = new GameObject("Shadow");
		pl.Stance = stance;
		pl.costumeData = new CostumeData();
		pl.costumeData.layerTex[(int)PartsTexEnum.Face, 0] = face;
		return pl;
	}

	[Fact]
	public void PlayerCacheHandsBackOnlyTheSameLook()
	{
		Player pl = CachedLook(StanceEnum.Power, "face_a");
		PlayerCache.RegistCache(pl, false);
		Assert.True(PlayerCache.CheckCache(pl));

		CostumeData same = new CostumeData();
		same.layerTex[(int)PartsTexEnum.Face, 0] = "face_a";
		CostumeData other = new CostumeData();
		other.layerTex[(int)PartsTexEnum.Face, 0] = "face_b";

		Assert.Null(PlayerCache.GetCache(WrestlerID.EditWrestlerIDTop, other, StanceEnum.Power));
		Assert.Null(PlayerCache.GetCache(WrestlerID.EditWrestlerIDTop, same, StanceEnum.Strong));
		Assert.Same(pl, PlayerCache.GetCache(WrestlerID.EditWrestlerIDTop, same, StanceEnum.Power, false));
		// Taken out once, it is no longer kept.
		Assert.Null(PlayerCache.GetCache(WrestlerID.EditWrestlerIDTop, same, StanceEnum.Power, false));
	}

	[Fact]
	public void CopiedWrestlerKeepsItsOwnAISettings()
	{
		WrestlerParam src = new WrestlerParam();
		src.aiParam.grapple_HDmg[3] = 40;
		src.aiParam.priorityAct[2] = new AIPriorityAct(SkillSlotEnum.Grapple_B, AIPriorityActEnum.Raise);
		src.aiParam.cooperation = 70;

		WrestlerParam copy = new WrestlerParam();
		copy.Set(src);
		src.aiParam.grapple_HDmg[3] = 0;

		Assert.Equal(40, copy.aiParam.grapple_HDmg[3]);
		Assert.Equal(SkillSlotEnum.Grapple_B, copy.aiParam.priorityAct[2].triggerAct);
		Assert.Equal(70, copy.aiParam.cooperation);
	}

	[Fact]
	public void HarderHitsAndLessHPKeepAPlayerDownLonger()
	{
		Player fresh = Inactive<Player>();
		fresh.HP = 0xFFFF;
		fresh.SetLastDamage(1024f);
		fresh.CalcDownTime();

		Player hurt = Inactive<Player>();
		hurt.HP = 0x4000;
		hurt.SetLastDamage(1024f);
		hurt.CalcDownTime();

		Player hit_hard = Inactive<Player>();
		hit_hard.HP = 0xFFFF;
		hit_hard.SetLastDamage(8192f);
		hit_hard.CalcDownTime();

		Assert.True(hurt.DownTime > fresh.DownTime);
		Assert.True(hit_hard.DownTime > fresh.DownTime);

		// A lighter hit later does not shorten the down time.
		int before = hit_hard.DownTime;
		hit_hard.SetLastDamage(64f);
		hit_hard.CalcDownTime();
		Assert.Equal(before, hit_hard.DownTime);
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
	static T Inactive<T>(string name) where T : Component { GameObject g = new GameObject(name); g.SetActive(false); return g.AddComponent<T>(); }
	static T Held<T>(string name) where T : Component
	{
		T c = Inactive<T>(name);
		var f = typeof(T).GetField("inst", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
		if (f != null) f.SetValue(null, c);
		return c;
	}
	static void ClearInst(params Type[] types)
	{
		foreach (Type t in types)
		{
			var f = t.GetField("inst", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (f != null) f.SetValue(null, null);
		}
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	static void SetField(object o, string name, object v)
	{
		var f = o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
		f.SetValue(o, v);
	}

	static WrestlerParam Param(string name)
	{
		WrestlerParam wp = new WrestlerParam();
		wp.name1 = name;
		// Every slot holds a move (the AI may pick any): the shipped data has strikes (10, 20, 30),
		// grapples (40, 50, 60), down attacks (70, 80) and a pin (90).
		for (int i = 0; i < wp.skillSlot.Length; i++) wp.skillSlot[i] = (SkillID)20;
		wp.skillSlot[(int)SkillSlotEnum.Stand_X] = (SkillID)10;
		wp.skillSlot[(int)SkillSlotEnum.Stand_B] = (SkillID)30;
		for (SkillSlotEnum sl = SkillSlotEnum.Grapple_X; sl <= SkillSlotEnum.Back_XA; sl++) wp.skillSlot[(int)sl] = (SkillID)50;
		wp.skillSlot[(int)SkillSlotEnum.Grapple_X] = (SkillID)40;
		for (SkillSlotEnum sl = SkillSlotEnum.UDownAtkHead_A; sl <= SkillSlotEnum.DDownAtkFoot_B; sl++) wp.skillSlot[(int)sl] = (SkillID)70;
		for (SkillSlotEnum sl = SkillSlotEnum.UFallHead; sl <= SkillSlotEnum.DFallFoot; sl++) wp.skillSlot[(int)sl] = (SkillID)90;
		return wp;
	}

	// Two wrestlers in the ring at BigGardenArena, no referee and no crowd.
	Player[] Ring2(WrestlerParam[] prm = null)
	{
		ClearInst(typeof(Audience), typeof(Announcer), typeof(MatchSEPlayer), typeof(FallCount), typeof(GenericCount), typeof(RefereeMan), typeof(GrappleHost));
		Add<GlobalWork>("GlobalWork");
		SaveData.inst = Inactive<SaveData>("SaveData");
		Add<SkillInfoManager>("SkillInfoManager");
		Add<FormDataMan>("FormDataMan");
		Add<SkillDataMan>("SkillDataMan");
		Add<COMLevelDataManager>("COMLevelDataManager");
		SetField(Held<MatchMain>("MatchMain"), "TagDamageRate", 1f);
		Held<Ring>("Ring").InitArena(VenueEnum.BigGardenArena, RingID.SWA);
		Held<MatchEvaluation>("MatchEvaluation").Init(MatchEvaluationType.Showman_Main);

		GameObject weapon = new GameObject("Weapon");
		weapon.SetActive(false);
		weapon.AddComponent<Weapon>().sprRen = weapon.AddComponent<SpriteRenderer>();
		GameObject player = new GameObject("Player");
		player.SetActive(false);
		Player tmpl = player.AddComponent<Player>();
		new GameObject("UserName").transform.SetParent(player.transform);
		tmpl.Prefab_Shadow = new GameObject("Shadow");
		PlayerMan pm = Add<PlayerMan>("PlayerMan");
		pm.Prefab_Player = player;
		SetField(pm, "prefab_Weapon", weapon);

		Player[] pl = new Player[2];
		int[] idx = { 0, 4 };
		for (int k = 0; k < 2; k++)
		{
			player.SetActive(true);
			pl[k] = pm.CreatePlayer(idx[k]);
			player.SetActive(false);
			pl[k].Init(prm != null ? prm[k] : Param("P" + k), new CostumeData(), PadPort.Num, k, FormSizeEnum.M, StanceEnum.Strong, false);
			pl[k].InitAllWorks();
			pl[k].SetPlayerController(PlayerControllerKind.NoControl);
			pl[k].Zone = ZoneEnum.InRing;
			pl[k].hasRight = true;
		}
		pl[0].PlPos = new Vector3(0f, 0f, 1f);
		pl[1].PlPos = new Vector3(0.3f, 0f, 1f);
		// Facing each other: the one on the left looks right (+x).
		pl[0].PlDir = PlDirEnum.Right;
		pl[1].PlDir = PlDirEnum.Left;
		pl[0].TargetPlIdx = 4;
		pl[1].TargetPlIdx = 0;

		return pl;
	}

	[Fact]
	public void StrikeHitsAnOpponentInReach()
	{
		Player[] pl = Ring2();
		pl[0].animator.ReqSlotAnm(SkillSlotEnum.Stand_B);
		for (int f = 0; f < 40; f++)
		{
			pl[0].AttackHitCheck();
			pl[0].UpdatePlayer();
			pl[1].UpdatePlayer();
		}
		Assert.True(pl[1].HP < 0xFFFF);
	}

	[Fact]
	public void GrappleFloorsTheOpponentAndThePinHoldsUntilKickedOut()
	{
		Player[] pl = Ring2();
		for (int k = 0; k < 2; k++) pl[k].SetPlayerController(PlayerControllerKind.External);
		PlayerController a = pl[0].plController, d = pl[1].plController;
		pl[1].PlPos = new Vector3(0.25f, 0f, 1f);

		a.padPush = PadBtnEnum.Atk_L;
		Step(pl);
		a.padPush = PadBtnEnum.None;
		Assert.Equal(PlStateEnum.Grapple, pl[0].State);
		Assert.Equal(PlStateEnum.Grapple, pl[1].State);
		for (int f = 0; f < 10; f++) Step(pl);
		a.padPush = PadBtnEnum.Atk_L;
		Step(pl);
		a.padPush = PadBtnEnum.None;
		for (int f = 0; f < 60 && pl[1].State != PlStateEnum.Down_FaceUp; f++) Step(pl);
		Assert.Equal(PlStateEnum.Down_FaceUp, pl[1].State);
		Assert.True(pl[1].HP < 0xFFFF);
		Assert.True(pl[1].DownTime > 0);

		a.padPush = PadBtnEnum.Fall;
		Step(pl);
		a.padPush = PadBtnEnum.None;
		for (int f = 0; f < 90 && !pl[1].isPinfallDef; f++) Step(pl);
		Assert.True(pl[0].isPinfallAtk);
		Assert.True(pl[1].isPinfallDef);
		for (int f = 0; f < 30; f++) Step(pl);
		Assert.True(pl[1].isPinfallDef);		// held while the defender does nothing

		for (int f = 0; f < 60 && pl[1].isPinfallDef; f++)
		{
			d.padPush = (f % 4 == 0) ? PadBtnEnum.Atk_M : PadBtnEnum.None;
			Step(pl);
		}
		d.padPush = PadBtnEnum.None;
		Assert.False(pl[1].isPinfallDef);
		Assert.False(pl[0].isPinfallAtk);
	}

	// The grapple judge as the pad and AI controllers use it: a press answered in time is a clash
	// won by who pressed first; a press left unanswered wins at the time-out, and a press after a
	// clash gets the whole time-out too.
	[Fact]
	public void UnansweredGrappleAfterAClashWinsOnlyAtTheFullTimeOut()
	{
		ClearInst(typeof(GrappleHost));
		Add<GlobalWork>("GlobalWork");
		GlobalParam.flg_IsOnline = false;
		int timeOut = GlobalWork.inst.MatchSetting.comDelayModeTimeOut;
		GrappleHost gh = Add<GrappleHost>("GrappleHost");
		GrappleResultWork r0 = gh.GetGrappleResult_ForOfflineTest(0), r4 = gh.GetGrappleResult_ForOfflineTest(4);

		gh.SendGrappleInputInfo_ForOfflineTest(0, new GrappleInput { opponentPlIdx = 4, time = 1, padPush = PadBtnEnum.Atk_L });
		for (int f = 1; f < timeOut; f++) gh.Update();
		Assert.Equal(GrappleResultEnum.NoResult, r0.result);
		gh.SendGrappleInputInfo_ForOfflineTest(4, new GrappleInput { opponentPlIdx = 0, time = 2, padPush = PadBtnEnum.Atk_M });
		gh.Update();
		Assert.Equal(GrappleResultEnum.Win, r0.result);
		Assert.Equal(GrappleResultEnum.Lose, r4.result);

		gh.SendGrappleInputInfo_ForOfflineTest(0, new GrappleInput { opponentPlIdx = 4, time = 1, padPush = PadBtnEnum.Atk_L });
		for (int f = 1; f < timeOut; f++)
		{
			gh.Update();
			Assert.Equal(GrappleResultEnum.NoResult, r0.result);
		}
		gh.Update();
		Assert.Equal(GrappleResultEnum.Win, r0.result);
		Assert.Equal(GrappleResultEnum.Lose, r4.result);
	}

	static void Step(Player[] pl)
	{
		// As MatchMain.Update_Match runs a frame: hit checks, players, then the terrain.
		foreach (Player p in pl) p.AttackHitCheck();
		foreach (Player p in pl) p.UpdatePlayer();
		foreach (Player p in pl) p.ResolveTerrainCollision();
	}

	// A computer wrestler outside the ring, under no forced control and holding no one, walks back
	// to the ring and climbs in while his opponent waits inside.
	[Fact]
	public void ComputerWrestlerOutsideTheRingClimbsBackIn()
	{
		Player[] pl = Ring2();
		Add<RefereeMan>("RefereeMan");
		Add<GrappleHost>("GrappleHost");
		Add<WeaponMan>("WeaponMan");
		pl[0].SetPlayerController(PlayerControllerKind.AI);
		pl[0].Zone = ZoneEnum.OutOfRing;
		pl[0].PlPos = new Vector3(1f, -7f, Ring.Height_OutOfRingFloor);
		for (int f = 0; f < 300 && pl[0].Zone != ZoneEnum.InRing; f++)
		{
			pl[0].plController.Update();
			Step(pl);
		}
		Assert.Equal(ZoneEnum.InRing, pl[0].Zone);
	}

	// The referee of the match, with the crowd, the announcer and the count display he calls on.
	static Referee StartReferee()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Add<Audience>("Audience");
		Held<Announcer>("Announcer");
		Held<MatchSEPlayer>("MatchSEPlayer");
		Held<GenericCount>("GenericCount");
		FallCount fc = Held<FallCount>("FallCount");
		fc.gameObj_FallCount = new GameObject[] { new GameObject("F1"), new GameObject("F2"), new GameObject("F3"), new GameObject("F4") };
		GameObject referee = new GameObject("Referee");
		referee.SetActive(false);
		referee.AddComponent<Referee>().Prefab_Shadow = new GameObject("RefereeShadow");
		RefereeMan rm = Add<RefereeMan>("RefereeMan");
		rm.Prefab_Referee = referee;
		referee.SetActive(true);
		Referee refe = rm.CreateReferee();
		referee.SetActive(false);
		// As MatchMain.InitReferee and the start of the match set him up.
		refe.Init(new CostumeData(), FormSizeEnum.M);
		refe.RefePrm = new RefereeParam();
		refe.TargetPlIdx = -1;
		refe.PlDir = PlDirEnum.Left;
		refe.hasRight = true;
		refe.InitRound(0);
		refe.State = RefeStateEnum.CallBeforeMatch_1;
		refe.ReqRefereeAnm(BasicSkillEnum.ROUNDF);
		return refe;
	}

	[Fact]
	public void RefereeCountsThreeOnAPinThatIsNotKickedOut()
	{
		Player[] pl = Ring2();
		Referee refe = StartReferee();
		for (int k = 0; k < 2; k++) pl[k].SetPlayerController(PlayerControllerKind.External);
		PlayerController a = pl[0].plController;
		pl[1].PlPos = new Vector3(0.25f, 0f, 1f);
		a.padPush = PadBtnEnum.Atk_L; Step(pl); a.padPush = PadBtnEnum.None;
		for (int f = 0; f < 10; f++) Step(pl);
		a.padPush = PadBtnEnum.Atk_L; Step(pl); a.padPush = PadBtnEnum.None;
		for (int f = 0; f < 60 && pl[1].State != PlStateEnum.Down_FaceUp; f++) Step(pl);
		a.padPush = PadBtnEnum.Fall; Step(pl); a.padPush = PadBtnEnum.None;

		for (int f = 0; f < 600 && refe.matchResult == MatchResultEnum.None; f++)
		{
			Step(pl);
			refe.UpdateReferee();
		}
		Assert.Equal(MatchResultEnum.Fall, refe.matchResult);
		Assert.Equal(3, refe.RefeCount);
		Assert.True(pl[1].isLose);
		Assert.False(pl[0].isLose);
	}

	// An exhibition match of computer wrestlers (blue corner first, then red; four make a tag match)
	// set up by the booted game as its menus do, with the player's entrance option, then MatchMain
	// woken with the Match scene's objects and its frames run to the referee's decision.
	static MatchMain PlayMatch(bool skip_entrance, params WrestlerID[] wid)
	{
		var errors = new System.Collections.Generic.List<string>();
		Application.LogCallback log = (c, st, ty) => { if (ty == LogType.Exception || ty == LogType.Error) errors.Add(c + "\n" + st); };
		Application.logMessageReceived += log;
		Boot(Path.Combine(Path.GetTempPath(), "MatchTests_" + Guid.NewGuid().ToString("N")));
		Menu_SoundManager.Destroy_Match_SeData(false);	// as a last match's exit does
		SaveData.inst.optionSettings.isSkipEntranceScene = skip_entrance;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.m_BattleRule = MatchType.Normal;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_MatchSetting_Rule();
		GlobalParam.Init_WrestlerData();
		int[] slot = wid.Length == 2 ? new[] { 0, 4 } : new[] { 0, 1, 4, 5 };
		for (int k = 0; k < wid.Length; k++) GlobalParam.Set_WrestlerData(slot[k], MenuPadKind.COM, wid[k], false);
		GlobalParam.Set_MatchSetting_Wrestler(false);
		GlobalParam.Call_BattleScene();
		FrameLoop.Step();

		// The Match scene's objects that MatchMain and its Start find (engine scenes are not in the tree).
		PlayerMan pm = Place("PlayerMan", ": PlayerMan").GetComponent<PlayerMan>();
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		pm.prefab_Weapon = PrefabPlaceholder.Create("Weapon", ": Weapon, SpriteRenderer", ": Weapon.sprRen = ");
		Place("RefereeMan", ": RefereeMan").GetComponent<RefereeMan>().Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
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
		Place("Canvas");
		Held<MatchUI>("MatchUI").Prefab_Gauge = PrefabPlaceholder.Create("Gauge", "Base/Text_PlayerIdx: Text", "Base/Text_DownTime: Text", "Gauge_HP: LifeGauge", "Gauge_SP: LifeGauge", "Gauge_BP: LifeGauge",
			"Gauge_HP/LifeBar_Yellow", "Gauge_HP/LifeBar_Red", "Gauge_SP/LifeBar_Yellow", "Gauge_SP/LifeBar_Red", "Gauge_BP/LifeBar_Yellow", "Gauge_BP/LifeBar_Red");
		Place("FallCount", ": FallCount", "Image_FallCount_1: Animator", "Image_FallCount_2: Animator", "Image_FallCount_3: Animator", "Image_FallCount_29: Animator");
		Place("DispMatchTime", ": DispMatchTime", "Min_0: Image", "Min_1: Image", "Sec_0: Image", "Sec_1: Image");
		Place("MatchCameraImage_0", ": RawImage");
		Place("MatchCameraImage_1", ": RawImage");
		Place("Main Camera", ": Camera").tag = "MainCamera";
		Place("Image_TitleLogo");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		foreach (Type t in new[] { typeof(Audience), typeof(Announcer), typeof(MatchSEPlayer), typeof(RingMat), typeof(GrappleHost), typeof(CutSceneController), typeof(IntrusionManager),
			typeof(PriorityManager), typeof(WeaponMan), typeof(BloodstainManager), typeof(MatchCamera), typeof(MatchCameraManager), typeof(MatchEvaluation), typeof(EntranceSceneCamera) })
			Place(t.Name, ": " + t.Name);
		// The entrance's name plates.
		foreach (string n in new[] { "NamePlate_Blue", "NamePlate_Red" }) Place(n, "Text_Name: Text", "Text_Title: Text", "TeamLogo: Image");
		Place("EntranceScene", ": EntranceScene");
		// Those whose Awake takes the scene's art (sprites): present, not woken.
		Held<GenericCount>("GenericCount");
		Held<DispContentAuthor>("DispContentAuthor");
		Held<DispRoundNum>("DispRoundNum");
		Held<DispMatchCount>("DispMatchCount");
		// The ring model's mat is the 9x9 vertex grid that RingMat bends (its mesh is art, not in the tree).
		Vector3[] grid = new Vector3[81];
		for (int v = 0; v < 81; v++) grid[v] = new Vector3(v % 9 * 6.6428f / 8f - 3.3214f, v / 9 * 6.6428f / 8f - 3.3214f, 0f);
		((GameObject)Resources.Load("Stage/Ring/ring_000")).transform.Find("Mat").GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = grid };

		// MatchMain wakes and starts (wrestlers, referee, arena, rules); its frames then run the match.
		MatchMain mm = new GameObject("MatchMain").AddComponent<MatchMain>();
		bool entrance = false;
		for (int f = 0; f < 30000 && !mm.isMatchEnd; f++)
		{
			FrameLoop.Step();
			entrance |= mm.State == MatchMain.StateEnum.EntranceScene;
		}
		Application.logMessageReceived -= log;

		Assert.True(errors.Count == 0, string.Join("\n", errors));
		Assert.True(mm.isMatchEnd);
		Assert.Equal(!skip_entrance, entrance);
		Assert.NotEqual(MatchResultEnum.None, RefereeMan.inst.GetRefereeObj().matchResult);
		return mm;
	}

	[Fact]
	public void SinglesMatchWithEntrancesSkippedEndsWithTheRefereesDecision()
	{
		// The player's "Ring Entrance Skip" option reaches the match: it starts without entrances.
		PlayMatch(true, (WrestlerID)0, (WrestlerID)1);
		Player[] pl = { PlayerMan.inst.GetPlObj(0), PlayerMan.inst.GetPlObj(4) };
		Assert.True(pl[0].isLose != pl[1].isLose);
	}

	[Fact]
	public void SinglesAndTagMatchesPlayFromTheirEntrancesToTheDecision()
	{
		// Each entrant walks from the stage down the runway to the floor, climbs onto the apron and
		// into the ring; a tag partner then steps out onto the apron.
		PlayMatch(false, (WrestlerID)0, (WrestlerID)1);
		PlayMatch(false, (WrestlerID)0, (WrestlerID)1, (WrestlerID)1, (WrestlerID)0);
		Assert.Equal(ZoneEnum.Apron, PlayerMan.inst.GetPlObj(5).Zone);
	}

	[Fact]
	public void MatchWithJohnSmithEnds()
	{
		// The shipped John Smith, whom a new edit wrestler copies, has moves to fight with.
		PlayMatch(true, WrestlerID.JohnSmith, (WrestlerID)1);
	}

	// The game booted as a new process has it: the modes other tests leave set are put back.
	static void Boot(string dir)
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(dir);
		FrameLoop.Run(300);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.flg_IsOnline = false;
		Org_GlobalParam.isPlayOrg = false;
	}

	[Fact]
	public void FirstWinBattleRoyalIsFoughtAtTheChosenVenue()
	{
		Boot(Path.Combine(Path.GetTempPath(), "MatchTests_" + Guid.NewGuid().ToString("N")));
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
		GlobalParam.m_BattleRule = (MatchType)GlobalParam.BattleRule_BR.ReadyToWin;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_MatchSetting_Rule();
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(BattleRoyalKindEnum.WinFirst, ms.BattleRoyalKind);
		Assert.Equal((VenueEnum)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE), ms.arena);
	}

	[Fact]
	public void FinishedMatchesAreCountedInTheSaveAfterANewBoot()
	{
		string dir = Path.Combine(Path.GetTempPath(), "MatchTests_" + Guid.NewGuid().ToString("N"));
		Boot(dir);
		SaveData.inst.statistics.matchNum = 4;
		// The result screen counts the finished match (the battle royal's does the same in its Start).
		GameObject screen = new GameObject("Scene_Manager");
		screen.SetActive(false);
		typeof(Menu_Result).GetMethod("CheckAchevement", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen.AddComponent<Menu_Result>(), null);
		Boot(dir);
		Assert.Equal(5, SaveData.inst.statistics.matchNum);
	}

	[Fact]
	public void EditWrestlerOfTheShippedPartsPassesTheDLCCheck()
	{
		// A new edit wrestler copies John Smith, whose costume is made of the shipped parts.
		Boot(Path.Combine(Path.GetTempPath(), "MatchTests_" + Guid.NewGuid().ToString("N")));
		WrestlerID wid = SaveData.inst.AddEditWrestlerData(SaveData.inst.CreateEditWrestler_Preset(WrestlerID.JohnSmith), true);
		Assert.True(DataBase.IsAvailableWrestler_RegardingDLC(wid));
	}
}
