using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps built players (their textures and sprites made) across scenes, so that a wrestler who
/// appears again with the same costume and stance is reused instead of built anew. A player taken
/// out of the cache is initialised again by the caller (Player.Init with init_for_cache).
/// </summary>
public static class PlayerCache
{
	static List<Player> cache = new List<Player>();

	/// <summary>
	/// Keeps pl for reuse: it is hidden and survives the next scene load. With needReset its works
	/// are cleared too.
	/// </summary>
	public static void RegistCache(Player pl, bool needReset = true)
	{
		if (pl == null)
			return;

		if (needReset)
			pl.InitAllWorks();

		pl.SetSleep(true);
		Object.DontDestroyOnLoad(pl.gameObject);
		if (pl.Shadow != null)
			Object.DontDestroyOnLoad(pl.Shadow);

		if (!cache.Contains(pl))
			cache.Add(pl);
	}

	/// <summary>
	/// Takes out a kept player that wears costume costume_no of wid, or null.
	/// </summary>
	public static Player GetCache(WrestlerID wid, int costume_no)
	{
		WrestlerAppearanceData ad = DataBase.GetAppearanceData(wid);
		if (ad == null || costume_no < 0 || costume_no >= ad.costumeData.Length)
			return null;

		return GetCache(wid, ad.costumeData[costume_no], ad.stance);
	}

	/// <summary>
	/// Takes out a kept player that wears costume and stands in stance, or null. With wakeUp it is
	/// shown again.
	/// </summary>
	public static Player GetCache(WrestlerID wid, CostumeData costume, StanceEnum stance, bool wakeUp = true)
	{
		cache.RemoveAll(c => c == null);

		Player pl = cache.Find(c => IsSameLook(c, costume, stance));
		if (pl == null)
			return null;

		cache.Remove(pl);
		if (wakeUp)
			pl.SetSleep(false);

		return pl;
	}

	/// <summary>
	/// True when the cache holds a player that looks as pl does, so pl can be set up from it.
	/// </summary>
	public static bool CheckCache(Player pl)
	{
		if (pl == null)
			return false;

		return cache.Exists(c => c != null && (c == pl || IsSameLook(c, pl.costumeData, pl.Stance)));
	}

	static bool IsSameLook(Player pl, CostumeData costume, StanceEnum stance)
	{
		if (pl == null || pl.costumeData == null || costume == null)
			return false;

		return pl.Stance == stance && pl.costumeData.Equals(costume);
	}
}
