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

	static void Step(Player[] pl)
	{
		// As MatchMain.Update_Match runs a frame: hit checks, players, then the terrain.
		foreach (Player p in pl) p.AttackHitCheck();
		foreach (Player p in pl) p.UpdatePlayer();
		foreach (Player p in pl) p.ResolveTerrainCollision();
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

	[Fact]
	public void SinglesMatchBetweenTwoAIWrestlersEndsWithTheRefereesDecision()
	{
		// Two preset wrestlers (DataBase/PresetWrestlerList, PresetWrestlerData/pwd_0000 and 0001).
		GameObject presets = new GameObject("PresetWrestlerDataMan");
		presets.AddComponent<PresetWrestlerDataMan>();
		WrestlerParam[] prm = { DataBase.GetWrestlerParam((WrestlerID)0), DataBase.GetWrestlerParam((WrestlerID)1) };
		// The Match scene's objects that MatchMain's frame calls on: the ring, two wrestlers, the
		// referee with the crowd, and the scene's managers and displays.
		Player[] pl = Ring2(prm);
		Referee refe = StartReferee();
		Add<GrappleHost>("GrappleHost");
		Add<GamePadMan>("GamePadMan");
		Held<Fade>("Fade");
		Held<CutSceneController>("CutSceneController");
		Held<IntrusionManager>("IntrusionManager");
		Add<PriorityManager>("PriorityManager");
		Held<WeaponMan>("WeaponMan");
		Held<BloodstainManager>("BloodstainManager");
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
		Held<RingMat>("RingMat");
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		int[] slots = { 0, 4 };
		for (int k = 0; k < 2; k++)
		{
			MatchWrestlerInfo mi = ms.matchWrestlerInfo[slots[k]];
			mi.entry = true; mi.wrestlerID = (WrestlerID)k;
			mi.assignedPad = PadPort.Num; mi.group = k; mi.param = pl[k].WresParam;
		}
		pl[1].PlPos = new Vector3(1.0f, 0f, 1f);
		// No pad is assigned, so both wrestlers are the computer's (Player.Init).
		for (int k = 0; k < 2; k++) pl[k].SetPlayerController(PlayerControllerKind.AI);
		// What the Match scene has ready when MatchMain starts the match.
		Menu_SoundManager.Sound_ClipMatchSE_List_Load_End = true;
		LayerMan.Init();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		MatchMain mm = MatchMain.inst;
		BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		typeof(MatchMain).GetMethod("InitMatch", bf).Invoke(mm, null);
		mm.State = MatchMain.StateEnum.Exec;	// the match is on once the referee calls it
		MethodInfo upd = typeof(MatchMain).GetMethod("Update", bf);
		for (int f = 0; f < 30000 && !mm.isMatchEnd; f++) upd.Invoke(mm, null);

		Assert.True(mm.isMatchEnd);
		Assert.NotEqual(MatchResultEnum.None, refe.matchResult);
		Assert.True(pl[0].isLose != pl[1].isLose);
	}
}
