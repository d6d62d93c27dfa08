/*
 * Manages up to CHARA_MAX character portrait slots on the story screen. Each slot has one NGUI
 * object loaded from an asset bundle and placed at one of nine fixed horizontal positions. A slot
 * can fade in or out, shake, and be raised in draw depth. SetMsg compares the current speaker name
 * with a table of names and picture-id ranges, then lights the matching slots and greys the
 * others. Update must be called every frame to advance shakes and fades, and a finished fade-out
 * destroys its slot.
 */
using System;
using UnityEngine;

public class ScpChara
{
	public const int CHARA_MAX = 4;

	/// <summary>
	/// Links a speaker name to an inclusive range of picture ids; a slot counts as that speaker
	/// when its picture id falls inside the range.
	/// </summary>
	private struct CharaNameTbl
	{
		public string m_name;
		public ushort m_start;
		public ushort m_end;

		public CharaNameTbl(string name, ushort start, ushort end)
		{
			m_name = name;
			m_start = start;
			m_end = end;
		}
	}

	/// <summary>
	/// State of one occupied slot: its object, picture id, an optional shake, and a fade from
	/// m_alpha_start to m_alpha_end over m_frame_end seconds.
	/// </summary>
	private class Chara
	{
		public GameObject m_obj;
		public int m_id;
		public ScpShake m_shake;

		public float m_alpha_start;
		public float m_alpha_end;
		public float m_frame;
		public float m_frame_end;

		/// <summary>
		/// Extra depth from 0 to 3, added to the base depth that SetMsg applies.
		/// </summary>
		public int m_add_z;

		public Chara(GameObject obj, int id)
		{
			m_obj = obj;
			Init(id);
		}

		public void Init(int id)
		{
			m_id = id;
			m_shake = null;

			m_alpha_start = 0.0f;
			m_alpha_end = 0.0f;
			m_frame = 0.0f;
			m_frame_end = 0.0f;

			m_add_z = 0;
		}
	}

	private readonly Vector3 CHARA_POS_LEFT4_2;
	private readonly Vector3 CHARA_POS_LEFT4_1;
	private readonly Vector3 CHARA_POS_LEFT3;
	private readonly Vector3 CHARA_POS_LEFT2;
	private readonly Vector3 CHARA_POS_CENTER;
	private readonly Vector3 CHARA_POS_RIGHT2;
	private readonly Vector3 CHARA_POS_RIGHT3;
	private readonly Vector3 CHARA_POS_RIGHT4_1;
	private readonly Vector3 CHARA_POS_RIGHT4_2;

	private Chara[] m_chara;

	/// <summary>
	/// Several names may repeat with different ranges, so one combined name can light more than one
	/// slot.
	/// </summary>
	private CharaNameTbl[] m_chara_name_tbl = new CharaNameTbl[]{
		new CharaNameTbl("永田", 0, 39),
		new CharaNameTbl("SSマシン", 40, 99),
		new CharaNameTbl("棚橋", 100, 159),
		new CharaNameTbl("真壁", 160, 219),
		new CharaNameTbl("本間", 220, 279),
		new CharaNameTbl("中西", 280, 319),
		new CharaNameTbl("柴田", 320, 359),
		new CharaNameTbl("天山", 360, 419),
		new CharaNameTbl("小島", 420, 479),
		new CharaNameTbl("田口", 480, 539),
		new CharaNameTbl("川人", 540, 579),
		new CharaNameTbl("岡", 580, 619),
		new CharaNameTbl("北村", 620, 659),
		new CharaNameTbl("飯伏", 660, 699),
		new CharaNameTbl("オカダ", 700, 769),
		new CharaNameTbl("外道", 770, 819),
		new CharaNameTbl("後藤", 820, 879),
		new CharaNameTbl("矢野", 880, 939),
		new CharaNameTbl("内藤", 940, 1029),
		new CharaNameTbl("EVIL", 1030, 1079),
		new CharaNameTbl("SANADA", 1080, 1149),
		new CharaNameTbl("みのる", 1150, 1209),
		new CharaNameTbl("TAKA", 1210, 1249),
		new CharaNameTbl("タイチ", 1250, 1309),
		new CharaNameTbl("金丸", 1310, 1369),
		new CharaNameTbl("デスペ", 1370, 1409),
		new CharaNameTbl("スティール", 1410, 1449),
		new CharaNameTbl("カーツ", 1450, 1489),
		new CharaNameTbl("フレミング", 1490, 1529),
		new CharaNameTbl("KUSHIDA", 1690, 1749),
		new CharaNameTbl("石井", 1810, 1839),
		new CharaNameTbl("YOSHI", 1850, 1909),
		new CharaNameTbl("BUSHI", 2250, 2309),
		new CharaNameTbl("ヒロム", 2310, 2369),
		new CharaNameTbl("飯塚", 2430, 2489),

		// マルチ用
		new CharaNameTbl("永田・SSマシン", 0, 39),
		new CharaNameTbl("永田・SSマシン", 40, 99),
		new CharaNameTbl("P・棚橋", 100, 159),
		new CharaNameTbl("棚橋・P", 100, 159),
		new CharaNameTbl("中西・棚橋", 100, 159),
		new CharaNameTbl("中西・棚橋", 280, 319),
		new CharaNameTbl("北村・岡", 580, 619),
		new CharaNameTbl("北村・岡", 620, 659),
		new CharaNameTbl("外道・矢野", 770, 819),
		new CharaNameTbl("外道・矢野", 880, 939),
		new CharaNameTbl("矢野・P", 880, 939),
		new CharaNameTbl("TAKA・タイチ", 1210, 1249),
		new CharaNameTbl("TAKA・タイチ", 1250, 1309),
	};

	public ScpChara()
	{
		Vector2 ss = new Vector2(1024.0f, 1024.0f);

		float fy = StoryScp.GetScrPosD(ss.y)+700.0f;
		float fd = 0.125f;
		float fx = 0.0f;
		float fh = 1280.0f;

		// fh*fd is 160, so the x offsets are ±440, ±160, ±400 and ±280, with every position
		// sharing the same y.
		CHARA_POS_LEFT4_2 = new Vector3(-fh *(fd*2.75f), fy, fx);
		CHARA_POS_LEFT4_1 = new Vector3(-fh *(fd*1.00f), fy, fx);
		CHARA_POS_LEFT3 = new Vector3(-fh * (fd * 2.5f), fy, fx);
		CHARA_POS_LEFT2 = new Vector3(-fh * (fd * 1.75f), fy, fx);
		CHARA_POS_CENTER = new Vector3(0, fy, fx);
		CHARA_POS_RIGHT2 = new Vector3(fh * (fd * 1.75f), fy, fx);
		CHARA_POS_RIGHT3 = new Vector3(fh * (fd * 2.5f), fy, fx);
		CHARA_POS_RIGHT4_1 = new Vector3(fh *(fd*1.00f), fy, fx);
		CHARA_POS_RIGHT4_2 = new Vector3(fh *(fd*2.75f), fy, fx);

		m_chara = new Chara[CHARA_MAX];
	}

	public void Delete()
	{
		for(int i = 0;i < CHARA_MAX;i++){
			DeleteChara(i);
		}
	}

	public GameObject CreateChara(Transform parent, int idx, int pic_id, int pos_id, float frame = 0.0f)
	{
		GameObject obj = null;
		// The picture id is zero-padded to four digits; for example, 42 becomes "scp_chara0042".
		string path = "dlc_assets/drariren_story1/images/scp_chara" + string.Format("{0:D4}", pic_id);
		// An empty slot builds a new object from its per-slot prefab. An occupied slot is reset
		// and only its texture is swapped.
		if(m_chara[idx] == null){
			obj = SUT.CreateObj_FromAssetBundle("Interface/Story/image/p_scp_chara_ngui"+idx, path);
			m_chara[idx] = new Chara(obj, pic_id);
		}
		else{
			m_chara[idx].Init(pic_id);
			obj = m_chara[idx].m_obj;
			SUT.SetTexture_FromAssetBundle(obj, path, false);
		}
		obj.transform.parent = parent;
		Vector3 pos = CHARA_POS_CENTER;
		// Any pos_id outside 0 to 8 leaves the character at the centre.
		switch(pos_id){
		case 0:
			pos = CHARA_POS_LEFT4_2;
			break;
		case 1:
			pos = CHARA_POS_LEFT4_1;
			break;
		case 2:
			pos = CHARA_POS_LEFT3;
			break;
		case 3:
			pos = CHARA_POS_LEFT2;
			break;
		case 4:
			pos = CHARA_POS_CENTER;
			break;
		case 5:
			pos = CHARA_POS_RIGHT2;
			break;
		case 6:
			pos = CHARA_POS_RIGHT3;
			break;
		case 7:
			pos = CHARA_POS_RIGHT4_1;
			break;
		case 8:
			pos = CHARA_POS_RIGHT4_2;
			break;
		}
		obj.transform.localPosition = pos;
		obj.transform.localScale = Vector3.one;

		SUT.SetDepthNgui(obj, 4, false);
		// A non-zero frame starts the object transparent, and Update then fades it from 0 to 1
		// over that many seconds.
		if(frame != 0){
			m_chara[idx].m_alpha_end = 1;
			m_chara[idx].m_frame_end = frame;
			SUT.SetAlpha(obj, 0);
		}
		else{
			SUT.SetAlpha(obj, 1);
		}

		return obj;
	}

	/// <summary>
	/// With frame 0 the object is destroyed and the slot cleared at once. Otherwise a fade from 1
	/// to 0 is started, and Update deletes the slot when the fade ends. Empty slots are ignored.
	/// </summary>
	public void DeleteChara(int idx, float frame = 0.0f)
	{
		var rara = m_chara[idx];
		if(rara != null){
			if(frame == 0){
				if(rara.m_obj != null){
					UnityEngine.Object.Destroy(rara.m_obj);
					rara.m_obj = null;
				}
				m_chara[idx] = null;
			}
			else{
				rara.m_alpha_start = 1;
				rara.m_alpha_end = 0;
				rara.m_frame = 0;
				rara.m_frame_end = frame;
			}
		}
	}

	public void SetShake(int idx, float frame, int power)
	{
		var rara = m_chara[idx];
		if(rara != null){
			if(rara.m_obj != null){
				rara.m_shake = new ScpShake(frame, power, rara.m_obj);
			}
		}
	}

	/// <summary>
	/// Returns true while the slot's shake is running, and false for an empty slot or one with no
	/// shake.
	/// </summary>
	public bool WaitShake(int idx)
	{
		var rara = m_chara[idx];
		if(rara != null){
			var shake = rara.m_shake;
			if(shake != null){
				return shake.IsShake();
			}
		}
		return false;
	}

	public void StopShake(int idx)
	{
		var rara = m_chara[idx];
		if(rara != null){
			rara.m_shake.Stop();
			rara.m_shake = null;
		}
	}

	public void SetAddZ(int idx, int add)
	{
		var rara = m_chara[idx];
		if(rara != null){
			// Values outside 0 to 3 are ignored, so the previous offset stays.
			if(add >= 0 && add <= 3){
				rara.m_add_z = add;
			}
		}
	}

	/// <summary>
	/// A slot is flagged when its picture id lies in the range of any table entry with exactly this
	/// name. For example, a slot showing picture 120 matches an entry with the range 100 to 159.
	/// </summary>
	public void SetMsg(string name)
	{
		int max = m_chara_name_tbl.Length;
		bool[] flg = new bool[CHARA_MAX];
		bool oka = false;

		for(int i = 0;i < CHARA_MAX;i++){
			flg[i] = false;
		}

		for(int i2 = 0;i2 < CHARA_MAX;i2++){
			var rara = m_chara[i2];
			if(rara == null){
				continue;;
			}
			int id = rara.m_id;
			for(int i = 0;i < max;i++){
				CharaNameTbl tbl = m_chara_name_tbl[i];
				if(id >= tbl.m_start && id <= tbl.m_end && name == tbl.m_name){
					flg[i2] = true;
					oka = true;
					break;
				}
			}
		}

		// どのキャラの名前でもなかった
		if(!oka){
			for(int i2 = 0;i2 < CHARA_MAX;i2++){
				var rara = m_chara[i2];
				if(rara == null){
					continue;
				}

				GameObject obj = rara.m_obj;
				SUT.SetColor(obj, Color.white);
				SUT.SetDepthNgui(obj, 5 + rara.m_add_z, false);
			}
			return;
		}

		for(int i2 = 0;i2 < CHARA_MAX;i2++){
			var rara = m_chara[i2];
			if(rara == null){
				continue;;
			}

			GameObject obj = rara.m_obj;

			// Speakers are drawn white one depth step above the others, which are drawn at half
			// brightness.
			if(flg[i2]){
				SUT.SetColor(obj, Color.white);
				SUT.SetDepthNgui(obj, 5 + rara.m_add_z, false);
			}
			else{
				SUT.SetColor(obj, new Color(0.5f, 0.5f, 0.5f, 1.0f));
				SUT.SetDepthNgui(obj, 4 + rara.m_add_z, false);
			}
		}
	}

	/// <summary>
	/// Pass skip as true to finish every running fade at once.
	/// </summary>
	public void Update(bool skip)
	{
		for(int i = 0;i < CHARA_MAX;i++){
			var rara = m_chara[i];
			if(rara == null){
				continue;;
			}

			if(rara.m_shake != null){
				if(!rara.m_shake.Update(skip)){
					StopShake(i);
				}
			}

			if(rara.m_frame_end > 0){
				// The fade clock adds Time.deltaTime, so the fade length given to CreateChara and
				// DeleteChara is measured in seconds.
				rara.m_frame += Time.deltaTime;
				if(skip || rara.m_frame >= rara.m_frame_end){
					rara.m_frame_end = 0;
					SUT.SetAlpha(rara.m_obj, rara.m_alpha_end);
					// Only a fade that ends fully transparent removes the slot.
					if(rara.m_alpha_end <= 0){
						DeleteChara(i, 0);
					}
				}
				else{
					float per = rara.m_frame/rara.m_frame_end;
					SUT.SetAlpha(rara.m_obj, (rara.m_alpha_end-rara.m_alpha_start)*per+rara.m_alpha_start);
				}
			}
		}
	}
}
