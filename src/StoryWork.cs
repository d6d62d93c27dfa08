using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class StoryWork {
	public const int SAVE_MAX = 256;
	public const int BELT_MAX = 6;

	public const int TRA_POINT_MAX = 999999;
	
	public const int LEAG_POINT_LIE = 255;
	
	public enum ROUTE {
		JOIN,
		TRAINEE,
		YOUNG_LION,
		TRAINING,
		MAIN_FORCE,
		CHAOS,
		LIJ,
		SUZUKI,
		MAX
	}
	
	public class ScpClear {
		public ROUTE m_route;
		public string m_name;
		public bool m_clear;
		public ScpClear(ROUTE route, string name){
			m_route = route;
			m_name = name;
			m_clear = false;
		}
	};
	
	public ScpClear[] m_clear;
	public bool m_root_clear;
	
	public class ScpData {
		public ushort m_year;
		public byte m_month;
		public byte m_day;
		public byte m_hour;
		public byte m_minute;
		public ROUTE m_route;
		public ushort m_prog;
		public byte m_prog_col;
		public byte m_main_bg;
		public ushort m_scp_num;
		public byte m_difficulty;
		public byte m_pop_point;
		public int m_tra_point;
		public byte m_belt;
		public EditWrestlerData m_pc;
		public ushort[] m_exp;
		public ushort[] m_group_point;
		public int[] m_move_cnt;
		public byte[] m_tment_route;
		public byte[] m_leag_route;
		/// <summary>
		/// Ranges 0 to 255 as a byte; LEAG_POINT_LIE uses the value 255.
		/// </summary>
		public byte m_leag_point; // 試合に連勝した時に伸ばした回数
		public MatchBGM m_match_bgm_id;
		public EntranceSceneMode m_entrance_scene_mode;
		
		public ScpData() {
			m_year = 0;
			m_month = 0;
			m_day = 0;
			m_hour = 0;
			m_minute = 0;
			m_route = ROUTE.JOIN;
			m_prog = 0;
			m_prog_col = 0;
			m_main_bg = 0;
			m_scp_num = 0;
			m_difficulty = 0;
			m_pop_point = 0;
			m_tra_point = 0;
			m_belt = 0;
			
			EditWrestlerData new_pc = new EditWrestlerData();
			PresetWrestlerData preset = PresetWrestlerDataMan.inst.GetPresetWrestlerData( WrestlerID.StoryPlayer_NJPW_1 );
			new_pc.editWrestlerID = WrestlerID.StoryPlayer;
			new_pc.wrestlerParam.Set( preset.param );
			new_pc.editPoint = 0;
			new_pc.criticalMoveName = string.Empty;
			new_pc.invalidateTexCache = false;
			new_pc.ThemeMusic_Filename = string.Empty;
			new_pc.appearanceData.Set( preset.appearance );
			m_pc = new_pc;
			
			m_exp = new ushort[39];
			m_group_point = new ushort[(int)GROUP_POINT.MAX];
			m_move_cnt = new int[14];
			InitTmentRoute();
			InitLeagRoute();
			m_match_bgm_id = MatchBGM.FireProWrestling;
			m_entrance_scene_mode = EntranceSceneMode.EachWrestler;
		}
		
		public void InitTmentRoute() {
			m_tment_route = new byte[32];
		}
		
		public void InitLeagRoute() {
			m_leag_route = new byte[16384];
			for(int i = 0, cnt = m_leag_route.Length;i < cnt;i++) {
				m_leag_route[i] = 0;
			}
			m_leag_point = 0;
		}
		
		public void SetTime() {
			DateTime now = DateTime.Now;
			m_year = (ushort)now.Year;
			m_month = (byte)now.Month;
			m_day = (byte)now.Day;
			m_hour = (byte)now.Hour;
			m_minute = (byte)now.Minute;
		}
		
		/// <summary>
		/// A slot with a zero year, month or day is treated as empty and returns the earliest
		/// possible date, so sorting puts it after every real save.
		/// </summary>
		public DateTime GetTime() {
			if(m_year == 0 || m_month == 0 || m_day == 0) {
				return new DateTime(1,1,1);
			}
			return new DateTime((int)m_year,(int)m_month,(int)m_day,(int)m_hour,(int)m_minute,0);
		}
		
		public bool IsEntry() {
			return (m_year == 0) ? false : true;
		}
		
		/// <summary>
		/// Copies element by element into this object's own arrays, so both objects must have the
		/// array sizes the constructor gives them.
		/// </summary>
		public void Copy(ScpData copy) {
			m_year = copy.m_year;
			m_month = copy.m_month;
			m_day = copy.m_day;
			m_hour = copy.m_hour;
			m_minute = copy.m_minute;
			m_route = copy.m_route;
			m_prog = copy.m_prog;
			m_prog_col = copy.m_prog_col;
			m_main_bg = copy.m_main_bg;
			m_scp_num = copy.m_scp_num;
			m_difficulty = copy.m_difficulty;
			m_pop_point = copy.m_pop_point;
			m_tra_point = copy.m_tra_point;
			m_belt = copy.m_belt;
			m_pc.Set(copy.m_pc);
			for(int i = 0, cnt = m_exp.Length;i < cnt;i++) {
				m_exp[i] = copy.m_exp[i];
			}
			for(int i = 0, cnt = m_group_point.Length;i < cnt;i++) {
				m_group_point[i] = copy.m_group_point[i];
			}
			for(int i = 0, cnt = m_move_cnt.Length;i < cnt;i++) {
				m_move_cnt[i] = copy.m_move_cnt[i];
			}
			for(int i = 0, cnt = m_tment_route.Length;i < cnt;i++) {
				m_tment_route[i] = copy.m_tment_route[i];
			}
			Array.Copy(copy.m_leag_route, m_leag_route, m_leag_route.Length);
			m_leag_point = copy.m_leag_point;
			m_match_bgm_id = copy.m_match_bgm_id;
			m_entrance_scene_mode = copy.m_entrance_scene_mode;
		}
		
		/// <summary>
		/// The field order here is the save file layout. Array lengths are not written, so the
		/// reader depends on the fixed sizes set in the constructor (39, GROUP_POINT.MAX, 14, 32,
		/// 16384).
		/// </summary>
		public void Write(BinaryWriter writer) {
			writer.Write(m_year);
			writer.Write(m_month);
			writer.Write(m_day);
			writer.Write(m_hour);
			writer.Write(m_minute);
			writer.Write((byte)m_route);
			writer.Write(m_prog);
			writer.Write(m_prog_col);
			writer.Write(m_main_bg);
			writer.Write(m_scp_num);
			writer.Write(m_difficulty);
			writer.Write(m_pop_point);
			writer.Write(m_tra_point);
			writer.Write(m_belt);
			SaveData_SaveFunc.Write_EditWrestler(writer,m_pc);
			for(int i = 0, cnt = m_exp.Length;i < cnt;i++) {
				writer.Write(m_exp[i]);
			}
			for(int i = 0, cnt = m_group_point.Length;i < cnt;i++) {
				writer.Write(m_group_point[i]);
			}
			for(int i = 0, cnt = m_move_cnt.Length;i < cnt;i++) {
				writer.Write(m_move_cnt[i]);
			}
			for(int i = 0, cnt = m_tment_route.Length;i < cnt;i++) {
				writer.Write(m_tment_route[i]);
			}
			// The league route table is written raw at its full 16384 bytes; the reader must
			// consume exactly this many bytes or every later field shifts.
			writer.Write(m_leag_route,0,m_leag_route.Length);
			writer.Write(m_leag_point);
			writer.Write((int)m_match_bgm_id);
			writer.Write((byte)m_entrance_scene_mode);
		}
		
		/// <summary>
		/// The belt flags fit in one byte, so a PresetBeltID value of 8 or more would shift its bit
		/// out and leave no mark.
		/// </summary>
		public void SetBelt(PresetBeltID type) {
			m_belt |= (byte)(1 << (int)type);
		}
		public void ClearBelt(PresetBeltID type) {
			m_belt &= (byte)~(1 << (int)type);
		}
		public bool IsBelt(PresetBeltID type) {
			return ((m_belt & (1 << (int)type)) != 0) ? true : false;
		}
	};
	
	public class ScpDataList {
		public string m_name;
		public DateTime m_time;
	};
	
	public class ScpMsgLog {
		public string m_msg_name;
		public string m_msg;
		public List<int> m_voice;
		public ScpMsgLog(string msg_name, string msg, List<int> voice) {
			m_msg_name = msg_name;
			m_msg = msg;
			m_voice = voice;
		}
	};
	
	public ScpData[] m_save;
	public ScpData m_data;
	
	public enum FIGHT_RESULT {
		WIN,
		LOSE_OK,
		LOSE_NG,
		DRAW_OK,
		DRAW_NG
	}
	
	public enum SKILL_STATE
	{
		NORMAL = 0,
		STANDBY,
		GET,
		SELECT,
		NO,
	}
	
	public ushort m_prog_goto;
	public ushort[] m_prog_fight;
	public FIGHT_RESULT m_fight_result;
	public short m_fight_no;
	
	public byte m_tment_id;
	public short m_tment_fight_no;
	
	public byte m_leag_id;
	/// <summary>
	/// m_leag_next_fight_no is set alongside this value and gives the post-match value to compare
	/// against it.
	/// </summary>
	public short m_leag_prev_fight_no;  // 試合開始前のm_leag_node[m_leag_id].lastFightNoの値 ここから(lastFightNo - 2)が連勝数
	public short m_leag_next_fight_no;
	public bool m_leag_tie;
	
	public bool m_is_training_before;
	public string m_scene_before;
	public List<ScpMsgLog> m_msg_log;
	public int m_msg_log_before;
	
	public enum GROUP_POINT {
		MAIN_FORCE,
		CHAOS,
		LIJ,
		SUZUKI,
		MAX
	}
	
	public StoryWork() {
		LoadScpMaxData(ref m_clear);
		m_root_clear = false;
		m_save = new ScpData[SAVE_MAX];
		for(int i = 0, cnt = m_save.Length;i < cnt;i++) {
			m_save[i] = new ScpData();
		}
		m_data = new ScpData();
		m_prog_goto = 0;
		m_prog_fight = new ushort[2];
		m_fight_result = FIGHT_RESULT.WIN;
		m_fight_no = 0;
		m_tment_id = 0;
		m_tment_fight_no = 0;
		m_leag_id = 0;
		m_leag_prev_fight_no = 0;
		m_leag_next_fight_no = 0;
		m_leag_tie = false;
		m_is_training_before = false;
		m_scene_before = string.Empty;
		m_msg_log = new List<ScpMsgLog>();
		m_msg_log_before = 0;
	}
	
	public void InitStart() {
		m_prog_goto = 0;
		m_prog_fight = new ushort[2];
		m_fight_result = FIGHT_RESULT.WIN;
		m_fight_no = 0;
		m_tment_id = 0;
		m_tment_fight_no = 0;
		m_leag_id = 0;
		m_leag_prev_fight_no = 0;
		m_leag_next_fight_no = 0;
		m_leag_tie = false;
		m_is_training_before = false;
		m_scene_before = string.Empty;
		m_msg_log = new List<ScpMsgLog>();
		m_msg_log_before = 0;
	}
	
	private void CopyName(EditWrestlerData dst, EditWrestlerData copy) {
		dst.wrestlerParam.nickName = copy.wrestlerParam.nickName;
		dst.wrestlerParam.name1 = copy.wrestlerParam.name1;
		dst.wrestlerParam.name2 = copy.wrestlerParam.name2;
		dst.wrestlerParam.nameDelimiter = copy.wrestlerParam.nameDelimiter;
		dst.wrestlerParam.isReverseNameDispOrder = copy.wrestlerParam.isReverseNameDispOrder;
	}
	
	/// <summary>
	/// Only the wrestler's name fields carry over into a new game; every other part of the data is
	/// reset.
	/// </summary>
	public void NewStart() {
		EditWrestlerData name_keep = new EditWrestlerData();
		CopyName(name_keep, m_data.m_pc);
		m_data = new ScpData();
		m_data.m_route = ROUTE.JOIN;
		InitStart();
		CopyName(m_data.m_pc, name_keep);
	}
	
	public void ChangeRoute(ROUTE route) {
		m_data.m_route = route;
		m_data.m_prog = 0;
		m_data.m_prog_col = 0;
	}
	
	/// <summary>
	/// Starts a new game on the given route with preset experience values. These values fill m_exp
	/// in order, and any extra slots stay at 0.
	/// </summary>
	public void SecondStart(ROUTE route) {
		m_data = new ScpData();
		m_data.m_route = route;
		InitStart();
		ushort[] start_exp = new ushort[] {
			350, 480, 300, 205, 270, 200, 300, 200, 140, 150,
			100, 120, 280, 80, 180, 150, 100, 150, 160, 155,
			160, 160, 155, 140, 110, 150, 120, 155, 150, 155,
			220, 150, 155, 150, 130, 135, 135, 180, 120
		};
		int exp_num = start_exp.Length;
		for(int i = 0, cnt = m_data.m_exp.Length;i < cnt;i++) {
			if(i >= exp_num) {
				break;
			}
			m_data.m_exp[i] = start_exp[i];
		}
		StoryTrainingData.GetTrainingParamExp();
		StoryTraining.UpdateParameter();
	}
	
	/// <summary>
	/// The order is reversed, with later times sorting first. For example, a 10:30 save comes
	/// before a 09:00 save on the same day.
	/// </summary>
	public static int CompareDateTime(ScpData _a, ScpData _b) {
		DateTime time_a = _a.GetTime();
		DateTime time_b = _b.GetTime();
		if(time_a > time_b) {
			return -1;
		}
		if(time_a < time_b) {
			return 1;
		}
		return 0;
	}
	
	/// <summary>
	/// The save goes into slot idx and the array is then re-sorted, so the same save may end up at
	/// a different index.
	/// </summary>
	public static void StorySave(int idx) {
		ScpData save = new ScpData();
		save.Copy(SaveData.story_data);
		save.SetTime();
		SaveData.story_work.m_save[idx] = save;
		// Slots are kept newest first; entries with year 0 map to DateTime(1,1,1) and sink to the
		// end, so filled slots stay contiguous from index 0.
		Array.Sort<ScpData>(SaveData.story_work.m_save, CompareDateTime);
		SaveData.GetInst().Save();
	}
	
	/// <summary>
	/// InitStart clears fight, tournament, league and message-log state, so none of it carries over
	/// from the session running before the load.
	/// </summary>
	public static void StoryLoad(int idx) {
		ScpData load = new ScpData();
		load.Copy(SaveData.story_work.m_save[idx]);
		SaveData.story_work.m_data = load;
		SaveData.story_work.InitStart();
	}
	
	/// <summary>
	/// Emptying a slot and re-sorting moves every newer-than-empty save up by one place.
	/// </summary>
	public static void StoryDelete(int idx) {
		SaveData.story_work.m_save[idx] = new ScpData();
		Array.Sort<ScpData>(SaveData.story_work.m_save, CompareDateTime);
		SaveData.GetInst().Save();
	}
	
	/// <summary>
	/// Clear flags are written one per entry with no count, so the entry count from the flowchart
	/// asset must match when the file is read back.
	/// </summary>
	public static void Save(BinaryWriter writer, StoryWork s) {
		for(int i = 0, cnt = s.m_clear.Length;i < cnt;i++) {
			writer.Write(s.m_clear[i].m_clear);
		}
		writer.Write(s.m_root_clear);
		for(int i = 0, cnt = s.m_save.Length;i < cnt;i++) {
			s.m_save[i].Write(writer);
		}
	}
	
	/// <summary>
	/// Only the first entry whose route and name both match is marked. A name that matches nothing
	/// leaves the flags unchanged.
	/// </summary>
	public void SetScpClear(string name) {
		if(m_clear == null) {
			return;
		}
		ROUTE route = m_data.m_route;
		for(int i = 0, cnt = m_clear.Length;i < cnt;i++) {
			if(m_clear[i].m_route != route) {
				continue;
			}
			if(m_clear[i].m_name == name) {
				m_clear[i].m_clear = true;
				return;
			}
		}
	}
	
	/// <summary>
	/// Returns 1 when the flowchart asset failed to load, so a count divided by this value never
	/// divides by zero.
	/// </summary>
	public int GetScpClearMax() {
		if(m_clear != null) {
			return m_clear.Length;
		}
		return 1;
	}
	
	public int GetScpClearCnt() {
		int clear_cnt = 0;
		if(m_clear != null) {
			for(int i = 0, cnt = m_clear.Length;i < cnt;i++) {
				if(m_clear[i].m_clear) {
					clear_cnt++;
				}
			}
		}
		return clear_cnt;
	}
	
	public bool IsScpRootClear() {
		return m_root_clear;
	}
	
	public void ScpRootClear() {
		m_root_clear = true;
	}
	
	/// <summary>
	/// The loop stops at the first empty slot, which relies on the newest-first sort done after
	/// every save and delete.
	/// </summary>
	public List<ScpDataList> GetScpDataList() {
		List<ScpDataList> list = new List<ScpDataList>();
		bool is_en = SaveData.GetLanguage() == Language.EN;
		for(int i = 0, cnt = m_save.Length;i < cnt;i++) {
			if(!m_save[i].IsEntry()) {
				break;
			}
			ScpDataList item = new ScpDataList();
			string name = string.Empty;
			int route = (int)m_save[i].m_route;
			if(is_en) {
				// These names are indexed by ROUTE, so their order must match the enum order from
				// JOIN to SUZUKI.
				string[] route_names = new string[] { "The Audition", "The Newcomer", "The Young Lion", "The Lone Wolf Training", "Joining the Main Unit", "Joining Chaos", "Joining LIJ", "Joining Suzuki Gun" };
				name += route_names[route];
			} else {
				string[] route_names = new string[] { "入門編", "練習生編", "ヤングライオン編", "武者修行編", "本隊編", "chaos編", "LIJ編", "鈴木軍" };
				name += route_names[route];
			}
			// For example, route TRAINEE with m_scp_num 3 gives "The Newcomer chap.3".
			name = name + " chap." + m_save[i].m_scp_num.ToString();
			item.m_name = name;
			item.m_time = m_save[i].GetTime();
			list.Add(item);
		}
		return list;
	}
	
	/// <summary>
	/// The asset holds an entry count, then for each entry a route byte followed by a name string.
	/// If the asset is missing, dst stays null.
	/// </summary>
	private static void LoadScpMaxData(ref ScpClear[] dst) {
		dst = null;
		TextAsset asset = Resources.Load<TextAsset>("Interface/Story/flowchart_scp_max");
		if(asset == null) {
			return;
		}
		byte[] bytes = asset.bytes;
		int num = 0;
		int pos = 0;
		byte route = 0;
		SUT.GetByteInt(bytes, ref pos, ref num);
		dst = new ScpClear[num];
		for(int i = 0;i < num;i++) {
			string name;
			SUT.GetByte(bytes, ref pos, ref route);
			SUT.GetByteStr(bytes, ref pos, out name);
			dst[i] = new ScpClear((ROUTE)route, name);
		}
		Resources.UnloadAsset(asset);
	}
}
