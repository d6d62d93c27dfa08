/// <summary>
/// Slots of the ring's material table (Rng_Ring, Ring.ringMaterials).
/// </summary>
public enum MatIndex
{
	West_In = 0,	// マット(左)
	East_In,		// マット(右)
	West_Down,		// 垂れ幕(西)
	East_Down,		// 垂れ幕(東)
	PostWest,		// ポスト(西)
	PostNorth,		// ポスト(北)
	PostEast,		// ポスト(東)
	PostSouth,		// ポスト(南)
	West_Out,		// マット(左外)
	East_Out,		// マット(右外)
}
