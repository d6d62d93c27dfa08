/*
 * Loads the blood and poison overlay textures from Resources once in Awake and hands them out
 * through a static instance. Each set has a seven-entry chest array, indexed by the integer value
 * of a PartsBaseTexEnum, and a single face texture. Callers must wait until Awake has run, because
 * inst and every array are filled there.
 */
using UnityEngine;

public class BloodTexMan : MonoBehaviour
{
	//血テクスチャフォルダ
	const string BloodTexDir = "PartsTex/BloodParts/";
	/// <summary>
	/// There is one name per chest slot. Entries 5 and 6 hold the same path, so both slots load the
	/// same asset.
	/// </summary>
	static string[] BloodTexName_Chest = new string[]
	{
		"s_ch_0000_s_1",
		"s_ch_0000_m_1",
		"s_ch_0000_l_1",
		"s_ch_0000_d_1",
		"s_ch_0000_f_1",
		"s_ch_0000_b_1",
		"s_ch_0000_b_1",//土日祝はbと同じ
	};
	static string[] BloodTexName_Face = new string[]
	{
		"s_fc_0000_x_1"
	};
	
	//毒テクスチャフォルダ
	const string PoisonedTexDir = "PartsTex/PoisonedParts/";
	static string[] PoisonedTexName_Chest = new string[]
	{
		"s_ch_0001_s_1",
		"s_ch_0001_m_1",
		"s_ch_0001_l_1",
		"s_ch_0001_d_1",
		"s_ch_0001_f_1",
		"s_ch_0001_b_1",
		"s_ch_0001_b_1",//土日祝はbと同じ
	};
	static string[] PoisonedTexName_Face = new string[]
	{
		"s_fc_0001_x_1"
	};
	
	/// <summary>
	/// The size 7 matches the name arrays and the loop bounds in Awake.
	/// </summary>
	Texture2D[] BloodTex_Chest = new Texture2D[7];
	Texture2D BloodTex_Face;
	Texture2D[] PoisonedTex_Chest = new Texture2D[7];
	Texture2D PoisonedTex_Face;
	public static BloodTexMan inst;
	
	public static BloodTexMan GetInst()
	{
		return inst;
	}
	
	void Awake ()
	{
		// Each new instance overwrites inst, so GetInst returns the most recently woken one.
		// Before any Awake has run, it returns null.
		inst = this;
		
		//血部位ごとに読み込む
		for (int i = 0; i < 7; ++i)
		{
			// Resources.Load returns null for a missing asset, and the as cast gives null for a
			// non-texture. A bad name therefore leaves a null slot instead of throwing.
			BloodTex_Chest[i] = Resources.Load(BloodTexDir + BloodTexName_Chest[i]) as Texture2D;
		}
		//鼻口周りの読み込み
		BloodTex_Face = Resources.Load(BloodTexDir + BloodTexName_Face[0]) as Texture2D;
		
		//毒部位ごとに読み込む
		for (int i = 0; i < 7; ++i)
		{
			PoisonedTex_Chest[i] = Resources.Load(PoisonedTexDir + PoisonedTexName_Chest[i]) as Texture2D;
		}
		
		//鼻口周りの読み込み
		PoisonedTex_Face = Resources.Load(PoisonedTexDir + PoisonedTexName_Face[0]) as Texture2D;
	}
	
	
	/// <summary>
	/// 血テクスチャを取得
	/// </summary>
	public Texture2D GetBloodTex_Chest(PartsBaseTexEnum kind)
	{
		// The enum value is used directly as the index, so any value outside 0 to 6 throws
		// IndexOutOfRangeException.
		return BloodTex_Chest[(int)kind];
	}
	
	/// <summary>
	/// 血テクスチャを返す
	/// </summary>
	public Texture2D GetBloodTex_Face()
	{
		return BloodTex_Face;
	}
	
	/// <summary>
	/// 毒テクスチャを取得
	/// </summary>
	public Texture2D GetPoisonedTex_Chest(PartsBaseTexEnum kind)
	{
		return PoisonedTex_Chest[(int)kind];
	}
	
	/// <summary>
	/// 毒テクスチャを返す
	/// </summary>
	public Texture2D GetPoisonedTex_Face()
	{
		return PoisonedTex_Face;
	}
}
