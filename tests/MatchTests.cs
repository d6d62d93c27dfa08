using System;
using System.IO;
using UnityEngine;
using Xunit;

// The match: player states, the AI's level tables, the player cache and the wrestler's AI settings.
public class MatchTests
{
	public MatchTests()
	{
		Application.dataPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data"));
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
}
