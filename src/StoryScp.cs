/*
 * Plays story scripts. Start loads a script text asset chosen by StoryScpWork.m_scp_name, passes
 * its bytes to an ScpCall, and runs that ScpCall's Update coroutine with this instance. SetCmd
 * applies one parsed command to the character, message, select, fade, sound, shake and zoom
 * helpers, and uses its ref arguments to report a command that must be waited on. UpdateCmd ticks
 * those helpers once per call, decides whether the waited command has finished, and hands the
 * resulting command pair to a callback. Skip, jump and restart flags change how commands are
 * applied, and paired Start/End methods open and close the option, backlog and scenario jump
 * screens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;

public class StoryScp : MonoBehaviour
{
	//--------------------
	// Script Data
	//--------------------
	public enum SCP_CMD
	{
		/// <summary>
		/// END and NEXT are negative so they cannot clash with table commands, which count up from
		/// MSG = 0; NEXT is used throughout as "nothing pending".
		/// </summary>
		END = -2,
		NEXT = -1,
		MSG = 0,
		CHARA,
		CHARA_DEL,
		CHARA_SHAKE,
		CHARA_SHAKE_WAIT,
		CHARA_SHAKE_STOP,
		CAM_SHAKE,
		CAM_SHAKE_WAIT,
		CAM_SHAKE_STOP,
		FADE_OUT,
		FADE_IN,
		WHITE_OUT,
		WHITE_IN,
		WAIT,
		BG,
		BG_DEL,
		BGM,
		SE,
		VOICE,
		FADE_WAIT,
		CAPTURE,
		CAPTURE_OUT,
		CG,
		CG_DEL,
		WINDOW_OFF,
		WINDOW_SHAKE,
		WINDOW_SHAKE_WAIT,
		WINDOW_SHAKE_STOP,
		BGM_STOP,
		SE_STOP,
		MSG_CENTER,
		MSG_CENTER_END,
		FADE_Z_CHANGE,
		FADE_Z_CHANGE_END,
		SPD,
		CALL,
		ZOOM,
		ZOOM_WAIT,
		ZOOM_END,
		SELECT,
		GO,
		TO,
		CHARA2,
		CHARA_DEL2,
		BGM_PC,
		CHARA_Z_ADD,
		VOICE_STOP,
		MSG_SE_OFF,
		MSG_SE_ON,
		MSG_NAME_ON_EN,
		MSG_NAME_OFF_EN,
	}
	
	/// <summary>
	/// One row of the command table: the keyword a script uses, the command it maps to, and one
	/// type letter per parameter.
	/// </summary>
	public struct ScpCmdData
	{
		public string				m_name;
		public SCP_CMD				m_cmd;
		public List<string>			m_param;
		
		public ScpCmdData(string name, SCP_CMD cmd, List<string> param)
		{
			m_name = name;
			m_cmd = cmd;
			m_param = param;
		}
	}
	
	/// <summary>
	/// Rows appear in the same order as the SCP_CMD values from MSG onward, so row n holds the
	/// command whose value is n. The letters match the field SetCmd reads for that slot: "s" slots
	/// are read as m_s, "i" as m_i and "f" as m_f (for example, chara reads m_i, m_i and m_s). The
	/// table is shared through the static scp_data property.
	/// </summary>
	ScpCmdData[]					m_scp_data = {
		new ScpCmdData("msg"				, SCP_CMD.MSG				, new List<string>{ "s", "s", "s" }),
		new ScpCmdData("chara"				, SCP_CMD.CHARA				, new List<string>{ "i", "i", "s" }),
		new ScpCmdData("chara_del"			, SCP_CMD.CHARA_DEL			, new List<string>{ "i" }),
		new ScpCmdData("chara_shake"		, SCP_CMD.CHARA_SHAKE		, new List<string>{ "i", "f", "i" }),
		new ScpCmdData("chara_shake_wait"	, SCP_CMD.CHARA_SHAKE_WAIT	, new List<string>{ "i" }),
		new ScpCmdData("chara_shake_stop"	, SCP_CMD.CHARA_SHAKE_STOP	, new List<string>{ "i" }),
		new ScpCmdData("cam_shake"			, SCP_CMD.CAM_SHAKE			, new List<string>{ "f", "i" }),
		new ScpCmdData("cam_shake_wait"		, SCP_CMD.CAM_SHAKE_WAIT	, new List<string>{}),
		new ScpCmdData("cam_shake_stop"		, SCP_CMD.CAM_SHAKE_STOP	, new List<string>{}),
		new ScpCmdData("fade_out"			, SCP_CMD.FADE_OUT			, new List<string>{ "f" }),
		new ScpCmdData("fade_in"			, SCP_CMD.FADE_IN			, new List<string>{ "f" }),
		new ScpCmdData("white_out"			, SCP_CMD.WHITE_OUT			, new List<string>{ "f" }),
		new ScpCmdData("white_in"			, SCP_CMD.WHITE_IN			, new List<string>{ "f" }),
		new ScpCmdData("wait"				, SCP_CMD.WAIT				, new List<string>{ "f" }),
		new ScpCmdData("bg"					, SCP_CMD.BG				, new List<string>{ "i" }),
		new ScpCmdData("bg_del"				, SCP_CMD.BG_DEL			, new List<string>{}),
		new ScpCmdData("bgm"				, SCP_CMD.BGM				, new List<string>{ "i" }),
		new ScpCmdData("se"					, SCP_CMD.SE				, new List<string>{ "i", "i" }),
		new ScpCmdData("voice"				, SCP_CMD.VOICE				, new List<string>{ "i" }),
		new ScpCmdData("fade_wait"			, SCP_CMD.FADE_WAIT			, new List<string>{}),
		new ScpCmdData("capture"			, SCP_CMD.CAPTURE			, new List<string>{}),
		new ScpCmdData("capture_out"		, SCP_CMD.CAPTURE_OUT		, new List<string>{ "f" }),
		new ScpCmdData("cg"					, SCP_CMD.CG				, new List<string>{ "i", "i" }),
		new ScpCmdData("cg_del"				, SCP_CMD.CG_DEL			, new List<string>{}),
		new ScpCmdData("window_off"			, SCP_CMD.WINDOW_OFF		, new List<string>{}),
		new ScpCmdData("window_shake"		, SCP_CMD.WINDOW_SHAKE		, new List<string>{ "f", "i" }),
		new ScpCmdData("window_shake_wait"	, SCP_CMD.WINDOW_SHAKE_WAIT	, new List<string>{}),
		new ScpCmdData("window_shake_stop"	, SCP_CMD.WINDOW_SHAKE_STOP	, new List<string>{}),
		new ScpCmdData("bgm_stop"			, SCP_CMD.BGM_STOP			, new List<string>{ "f" }),
		new ScpCmdData("se_stop"			, SCP_CMD.SE_STOP			, new List<string>{ "f" }),
		new ScpCmdData("msg_center"			, SCP_CMD.MSG_CENTER		, new List<string>{}),
		new ScpCmdData("msg_center_end"		, SCP_CMD.MSG_CENTER_END	, new List<string>{}),
		new ScpCmdData("fade_z_change"		, SCP_CMD.FADE_Z_CHANGE		, new List<string>{ "i" }),
		new ScpCmdData("fade_z_change_end"	, SCP_CMD.FADE_Z_CHANGE_END	, new List<string>{}),
		new ScpCmdData("spd"				, SCP_CMD.SPD				, new List<string>{ "f" }),
		new ScpCmdData("call"				, SCP_CMD.CALL				, new List<string>{ "s" }),
		new ScpCmdData("zoom"				, SCP_CMD.ZOOM				, new List<string>{ "f", "f", "f", "f" }),
		new ScpCmdData("zoom_wait"			, SCP_CMD.ZOOM_WAIT			, new List<string>{}),
		new ScpCmdData("zoom_end"			, SCP_CMD.ZOOM_END			, new List<string>{ "f" }),
		new ScpCmdData("select"				, SCP_CMD.SELECT			, new List<string>{ "s", "s", "s", "s", "i", "s", "s", "i", "s", "s", "i" }),
		new ScpCmdData("go"					, SCP_CMD.GO				, new List<string>{ "i" }),
		new ScpCmdData("to"					, SCP_CMD.TO				, new List<string>{ "i" }),
		new ScpCmdData("chara2"				, SCP_CMD.CHARA2			, new List<string>{ "i", "i", "s", "f" }),
		new ScpCmdData("chara_del2"			, SCP_CMD.CHARA_DEL2		, new List<string>{ "i", "f" }),
		new ScpCmdData("bgm_pc"				, SCP_CMD.BGM_PC			, new List<string>{}),
		new ScpCmdData("chara_z_add"		, SCP_CMD.CHARA_Z_ADD		, new List<string>{"i", "i"}),
		new ScpCmdData("voice_stop"			, SCP_CMD.VOICE_STOP		, new List<string>{ "f" }),
		new ScpCmdData("msg_se_off"			, SCP_CMD.MSG_SE_OFF		, new List<string>{}),
		new ScpCmdData("msg_se_on"			, SCP_CMD.MSG_SE_ON			, new List<string>{}),
		new ScpCmdData("msg_name_on_en"		, SCP_CMD.MSG_NAME_ON_EN	, new List<string>{ "s" }),
		new ScpCmdData("msg_name_off_en"	, SCP_CMD.MSG_NAME_OFF_EN	, new List<string>{}),
	};
	
	/// <summary>
	/// Carries the state of a waiting command between UpdateCmd calls: m_cmd is the command still
	/// being waited on, m_next is a command to resume once m_cmd reaches NEXT, and m_param holds
	/// the single value that command needs, such as a wait time.
	/// </summary>
	public class ScpCmdUpdate
	{
		public SCP_CMD			m_cmd;
		public SCP_CMD			m_next;
		public ScpCmdParam		m_param;
		
		/// <summary>
		/// Both fields start at NEXT, so a fresh update carries no pending work.
		/// </summary>
		public ScpCmdUpdate()
		{
			m_cmd = SCP_CMD.NEXT;
			m_next = SCP_CMD.NEXT;
			m_param = new ScpCmdParam();
		}
		
		public ScpCmdUpdate(SCP_CMD cmd, SCP_CMD next, ScpCmdParam param)
		{
			m_cmd = cmd;
			m_next = next;
			m_param = param;
		}
	}
	
	//--------------------
	// Message Data
	//--------------------
	public const int				MSG_SIZE = 30;
	public const float				MSG_LINE_SPACE = 16.0f;
	public const int				MSG_LINE_CNT = 3;
	
	//--------------------
	// Sound Data
	//--------------------
	const int						BGM_MAX = 2;
	/// <summary>
	/// These sound channel counts are only used when Init constructs ScpSound.
	/// </summary>
	const int						SE_MAX = 2;
	const int						VOICE_MAX = 2;
	
	//--------------------
	// Singleton
	//--------------------
	static StoryScp					m_ins = null;
	
	//--------------------
	// Inspector Item
	//--------------------
	public Font						m_font = null;
	
	//--------------------
	// UI Camera
	//--------------------
	Camera							m_camera;
	Transform						m_cam_tra;
	/// <summary>
	/// Message, select, the title image and the second background mask are parented here instead of
	/// under m_cam_tra. The option, backlog and scenario jump screens hide this whole branch by
	/// deactivating its GameObject.
	/// </summary>
	Transform						m_cam_tra_nocap;
	
	//--------------------
	// UI Object
	//--------------------
	GameObject						m_scp_obj = null;
	
	//--------------------
	// Guide
	//--------------------
	Guide							m_guide = null;
	/// <summary>
	/// Holds the guide's layer from before the backlog opened, so EndBackLog can put it back.
	/// </summary>
	int								m_old_guide_layer = 0;
	
	//--------------------
	// Background
	//--------------------
	GameObject						m_main_bg = null;
	GameObject						m_main_bg2 = null;
	GameObject						m_main_bg3 = null;
	
	//--------------------
	// Character
	//--------------------
	ScpChara						m_chara = null;
	
	//--------------------
	// Message
	//--------------------
	ScpMsg							m_msg = null;
	/// <summary>
	/// Voice id from the command applied just before the current one, or -1. SetCmd resets it after
	/// every command that is not VOICE, so a voice is only logged with a MSG that directly follows
	/// it.
	/// </summary>
	int								m_msg_voice;
	
	//--------------------
	// Select
	//--------------------
	ScpSelect						m_select = null;
	
	//--------------------
	// Fade
	//--------------------
	ScpFade							m_fade = null;
	
	//--------------------
	// Bg
	//--------------------
	GameObject						m_bg = null;
	
	//--------------------
	// Cg
	//--------------------
	GameObject						m_cg = null;
	
	//--------------------
	// Camera Shake
	//--------------------
	ScpShake						m_shake = null;
	
	//--------------------
	// Zoom
	//--------------------
	ScpZoom							m_zoom = null;
	
	//--------------------
	// Wait
	//--------------------
	float							m_wait;
	
	//--------------------
	// Skip
	//--------------------
	public bool						m_skip;
	/// <summary>
	/// Set from outside; after a script run ends, Start checks it to decide whether to reload the
	/// same script instead of finishing the scene.
	/// </summary>
	public bool						m_restart;
	/// <summary>
	/// Set by Start when a run ends without a restart; outside story mode, Start waits for it to
	/// become false again before initialising a new run.
	/// </summary>
	public bool						m_end;
	
	//--------------------
	// Sound
	//--------------------
	public ScpSound					m_sound = null;
	
	//--------------------
	// Capture
	//--------------------
	ScpCapture						m_capture;
	
	//--------------------
	// Jump
	//--------------------
	public int						m_jump;
	public bool						m_jump_reset;
	
	//--------------------
	// Camera Capture
	//--------------------
	CameraClearFlags				m_cam_cflag;
	
	//--------------------
	// Backlog
	//--------------------
	AsyncOperation					m_backlog_unload = null;
	
	// レンダーテクスチャ.
	public RenderTexture			m_render_tex;
	
	//--------------------
	// Skip Backup
	//--------------------
	SkipChara[]						m_skip_chara = new SkipChara[4];
	/// <summary>
	/// Saved arguments of a CHARA command that was skipped, so SELECT can create the character
	/// later; m_idx of -1 marks an empty slot.
	/// </summary>
	class SkipChara
	{
		public int					m_idx;
		public int					m_pic_id;
		public int					m_pos_id;
		public float				m_frame;
		
		public SkipChara()
		{
			Clear();
		}
		
		public void Set(int idx, int pic_id, int pos_id, float frame)
		{
			m_idx = idx;
			m_pic_id = pic_id;
			m_pos_id = pos_id;
			m_frame = frame;
		}
		
		public void Clear()
		{
			m_idx = -1;
			m_pic_id = 0;
			m_pos_id = 0;
			m_frame = 0.0f;
		}
	}
	
	/// <summary>
	/// Name from the last skipped MSG; SELECT passes it to m_chara.SetMsg when leaving skip.
	/// </summary>
	string							m_skip_msg_name;
	/// <summary>
	/// These four hold the last skipped id for the background, CG, BGM and SE, or -1 when there is
	/// nothing to restore.
	/// </summary>
	int								m_skip_bg;
	int								m_skip_cg;
	int								m_skip_bgm;
	int								m_skip_se;
	/// <summary>
	/// Only a skipped SE with this flag set is replayed at SELECT; one-shot effects are dropped.
	/// </summary>
	bool							m_skip_se_loop;
	
	// Storyオプション
	public StoryOption              m_StoryOption         = null;

	public ScenarioJump	m_ScenarioJump		= null;

	//--------------------
	// External
	//--------------------
	public static Font font
	{
		get { return(m_ins.m_font); }
	}
	
	public static ScpCmdData[] scp_data
	{
		get { return(m_ins.m_scp_data); }
	}
	
	public static Camera main_camera
	{
		get { return(m_ins.m_camera); }
	}

	public static ScpMsg msg
	{
		get { return(m_ins.m_msg); }
	}
	
	public static ScpSound sound
	{
		get { return(m_ins.m_sound); }
	}
	
	public static bool skip
	{
		get { return(m_ins.m_skip); }
	}
	
	/// <summary>
	/// Registers the singleton before Start runs, so the static accessors work from the first
	/// frame.
	/// </summary>
	void Awake()
	{
		m_ins = this;
	}
	
	/// <summary>
	/// Clears the singleton before Delete, so static properties used after this point fail instead
	/// of reaching a destroyed instance.
	/// </summary>
	void OnDestroy()
	{
		m_ins = null;
		
		// 全データ削除
		Delete();
	}
	
	/// <summary>
	/// Reads the part of the current screen that matches a 1280x720 (16:9) frame into a texture,
	/// trimming the bars on the longer axis. For example, at 1920x1200 the screen ratio 0.625 is
	/// above 0.5625, so mag_verti = 0.9 and size_verti = 1. That gives a 1920x1081 texture, and the
	/// read rectangle starts 60 pixels up with a height of 1080. If tex_w and tex_h are given, the
	/// result is resampled to that size.
	/// </summary>
	public static Texture2D Capture(int tex_w = 0, int tex_h = 0)
	{
		float screen_hori = Screen.width;
		float screen_verti = Screen.height;
		
		float mag_hori = 1.0f;
		float mag_verti = 1.0f;
		
		int size_hori = 0;
		int size_verti = 0;
		
		float base_size_hori = 1280;
		float base_size_verti = 720;
		
		float virtual_size_rate = base_size_verti / base_size_hori;
		float screen_size_rate = screen_verti / screen_hori;
		
		// When the screen is wider than 16:9 only the width shrinks, otherwise only the height. At
		// 2560x1080 mag_hori = 0.421875 / 0.5625 = 0.75, so 1920 pixels are read starting 320
		// pixels in from the left.
		if(virtual_size_rate > screen_size_rate)
		{
			mag_hori = screen_size_rate / virtual_size_rate;
			
			if(screen_hori > base_size_hori)
			{
				// Adds one extra texel for each whole multiple of the base size that the screen
				// exceeds it by, for example 2 at a width of 2560.
				size_hori = (int)(screen_hori / base_size_hori);
			}
		}
		else
		{
			mag_verti = virtual_size_rate / screen_size_rate;
			
			if(screen_verti > base_size_verti)
			{
				size_verti = (int)(screen_verti / base_size_verti);
			}
		}
		
		int tex_size_hori = (int)(screen_hori * mag_hori) + size_hori;
		int tex_size_verti = (int)(screen_verti * mag_verti) + size_verti;
		
		// 最小値は 1
		if(tex_size_hori < 1)
		{
			tex_size_hori = 1;
		}
		
		if(tex_size_verti < 1)
		{
			tex_size_verti = 1;
		}
		
		Texture2D tex = new Texture2D(tex_size_hori, tex_size_verti, TextureFormat.RGB24, false);

		float pos_hori = (screen_hori - screen_hori * mag_hori) * 0.5f;
		float pos_verti = (screen_verti - screen_verti * mag_verti) * 0.5f;
		
		float width = screen_hori * mag_hori;
		float height = screen_verti * mag_verti;
		
		// 最小値は 1
		if(width < 1.0f)
		{
			width = 1.0f;
		}
		
		if(height < 1.0f)
		{
			height = 1.0f;
		}
		
		// ReadPixels copies from the render target that is active when this is called, so the
		// caller decides which frame is captured.
		tex.ReadPixels(new Rect(pos_hori, pos_verti, width, height), 0, 0, false);
		
		// The resize only happens when both sizes are given as non-zero; if just one is zero, the
		// else branch still runs and builds a texture with that zero size.
		if(tex_w == 0 && tex_h == 0)
		{
			tex.filterMode = FilterMode.Point;
			tex.Apply();
		}
		else
		{
			// キャプチャを縮小
			float s_w = tex_w;
			float s_h = tex_h;
			Texture2D new_tex = new Texture2D((int)s_w, (int)s_h, TextureFormat.RGB24, false);
			
			// These simplify to 1/s_w and 1/s_h, so each target pixel maps to a normalised UV.
			// With s_w = 320, idx 645 becomes x = 5 and y = 2, sampled at u = 5/320 and v = 2/s_h.
			float size_w = (1.0f / tex.width) * ((float)tex.width / s_w);
			float size_h = (1.0f / tex.height) * ((float)tex.height / s_h);

			Color[] colors = new_tex.GetPixels(0);

			for(int idx = 0; idx < colors.Length; idx++)
			{
				float i = idx;
				
				colors[idx] = tex.GetPixelBilinear(
					size_w * (i % s_w),
					size_h * Mathf.Floor(i / s_w)
				);
			}

			new_tex.SetPixels(colors, 0);
			new_tex.filterMode = FilterMode.Point;
			new_tex.Apply();
			
			tex = new_tex;
		}
		
		return tex;
	}
	
	/// <summary>
	/// Builds every per-run object and resets all state. Start calls it at the top of each loop, so
	/// a restart begins from a fresh set of helpers that the previous Delete has already torn down.
	/// </summary>
	void Init()
	{
		// カメラ検索
		m_cam_tra = null;
		GameObject cam = GameObject.Find("Main Camera");
		
		if(cam != null)
		{
			// Deactivates the scene's main camera, so only the UI cameras render the story.
			cam.SetActive(false);
		}
		
		cam = GameObject.Find("UI_Camera");
		
		if(cam != null)
		{
			m_camera = cam.GetComponent<Camera>();
			m_cam_tra = m_camera.transform;
		}
		
		m_cam_tra_nocap = null;
		GameObject cam_nocap = GameObject.Find("UI_NocapCamera");
		
		if(cam_nocap != null)
		{
			m_cam_tra_nocap = cam_nocap.transform;
		}
		
		// scp オブジェクト準備
		m_scp_obj = new GameObject("scp_obj");
		// m_scp_obj is the root that backgrounds, characters, shake and zoom move or fade, and it
		// sits under the captured camera.
		SetChild(m_cam_tra, m_scp_obj);
		
		// Guide
		m_guide = null;
		m_old_guide_layer = 0;
		GameObject guide = GameObject.Find("Guide");
		if(guide != null)
		{
			m_guide = guide.GetComponent<Guide>();
		}
		
		// BGマスク
		GameObject main_bg = SUT.CreateObj(
			"Interface/Story/image/p_scp_main_bg_ngui",
			"Interface/Story/image/scp_main_bg99"
		);
		SetChild(m_cam_tra, main_bg);
		// The mask sits at depth 0 under the main UI camera, behind the background at 2 and the CG
		// at 9. The second mask and the title use depths 11 and 12 under the no-capture camera.
		SUT.SetDepthNgui(main_bg, 0, false);
		m_main_bg = main_bg;
		
		// BGマスク2
		GameObject main_bg2 = SUT.CreateObj(
			"Interface/Story/image/p_scp_main_bg_ngui2",
			"Interface/Story/image/scp_main_bg98"
		);
		SetChild(m_cam_tra_nocap, main_bg2);
		SUT.SetDepthNgui(main_bg2, 11, false);
		m_main_bg2 = main_bg2;
		
		// InterfaceTitle
		GameObject main_bg3 = SUT.CreateObj(
			"Interface/Story/image/p_scp_main_bg_ngui3",
			"Interface/Common/title_18"
		);
		SetChild(m_cam_tra_nocap, main_bg3);
		main_bg3.transform.localPosition = StoryScpWork.TITLE_POS;
		SUT.SetDepthNgui(main_bg3, 12, false);
		m_main_bg3 = main_bg3;
		
		// Character
		m_chara = new ScpChara();
		
		// Message
		m_msg = new ScpMsg(m_cam_tra_nocap, m_font);
		m_msg_voice = -1;
		
		// Select
		m_select = new ScpSelect(m_cam_tra_nocap);
		
		// Fade
		m_fade = new ScpFade(m_cam_tra);
		
		// Bg
		m_bg = null;

		// Cg
		m_cg = null;

		// Camera Shake
		m_shake = null;

		// Zoom
		m_zoom = null;

		// Wait
		m_wait = 0.0f;

		// Skip
		m_skip = false;
		
		// Restart
		m_restart = false;
		
		// End
		m_end = false;

		// Sound
		m_sound = new ScpSound(gameObject, BGM_MAX, SE_MAX, VOICE_MAX);
		
		// Capture
		m_capture = null;

		// Jump
		m_jump = 0;
		m_jump_reset = false;

		// Camera Capture
		m_cam_cflag = m_camera.clearFlags;
		
		// Backlog
		m_backlog_unload = null;
		
		// Cap Render Texture
		m_render_tex = null;
		
		// Skip Backup
		m_skip_chara = new SkipChara[4];
		for(int n = 0;n < m_skip_chara.Length;n++)
		{
			m_skip_chara[n] = new SkipChara();
		}
		
		m_skip_msg_name = null;
		
		m_skip_bg = -1;
		m_skip_cg = -1;
		m_skip_bgm = -1;
		m_skip_se = -1;
		
		m_skip_se_loop = false;

		m_StoryOption       = null;
		
		m_ScenarioJump = null;
		
	}
		
	/// <summary>
	/// Sets the world position, not the local one, to zero, so the child lands on the parent's
	/// origin only when the parent itself is at the world origin.
	/// </summary>
	public void SetChild(Transform trans, GameObject child)
	{
		child.transform.parent = trans;
		child.transform.position = Vector3.zero;
		child.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Tears down everything Init and the commands created, and may run more than once because each
	/// member is nulled after release. Start calls it after every run and OnDestroy calls it again.
	/// </summary>
	void Delete()
	{
		// シーンごと消える
		if(m_scp_obj != null)
		{
			Destroy(m_scp_obj);
			m_scp_obj = null;
		}
		
		// BGマスクを削除
		if(m_main_bg != null)
		{
			Destroy(m_main_bg);
			m_main_bg = null;
		}
		
		// BGマスク2を削除
		if(m_main_bg2 != null)
		{
			Destroy(m_main_bg2);
			m_main_bg2 = null;
		}
		
		// InterfaceTitleを削除
		if(m_main_bg3 != null)
		{
			Destroy(m_main_bg3);
			m_main_bg3 = null;
		}
		
		// Character
		if(m_chara != null)
		{
			m_chara.Delete();
			m_chara = null;
		}
		
		// Message
		if(m_msg != null)
		{
			m_msg.Delete();
			m_msg = null;
		}
		
		// Select
		if(m_select != null)
		{
			m_select.Delete();
			m_select = null;
		}

		// Fade
		if(m_fade != null)
		{
			m_fade.Delete();
			m_fade = null;
		}
		
		// Bg
		DeleteBg();

		// Cg
		DeleteCg();

		// Sound
		if(m_sound != null)
		{
			m_sound.Delete();
			m_sound = null;
		}
		
		// Capture
		if(m_capture != null)
		{
			m_capture.Delete();
			m_capture = null;
		}
		
		// Cap Render Texture
		if(m_render_tex != null)
		{
			m_render_tex.Release();
			m_render_tex = null;
		}
		
		StoryScpWork.m_is_option = false;
		
		// Frees textures and prefabs that the destroyed objects were holding.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Runs the script in an endless loop: initialise, load the text asset, run ScpCall to
	/// completion, unload, then clean up. After a restart it waits one frame and starts over. After
	/// a normal end, story mode moves to the next scene and never resumes, and other modes wait
	/// until m_end is cleared.
	/// </summary>
	IEnumerator Start()
	{
		for(;;)
		{
			Init();
			
			// スクリプトコールを取得
			TextAsset text_asset = null;
			byte[] data = null;

			// If the asset is missing, data stays null and is still passed to ScpCall.
			text_asset = Resources.Load("Interface/Story/scp_" + StoryScpWork.m_scp_name) as TextAsset;
			if(text_asset != null)
			{
				// アセットを格納
				data = text_asset.bytes;
			}

			// 終了
			m_restart = false;
			
			ScpCall call = new ScpCall(data);
			// Yielding the nested enumerator makes this coroutine wait until the whole script has
			// run.
			yield return(call.Update(this));

			if(text_asset != null)
			{
				// アセットを削除
				Resources.UnloadAsset(text_asset);
				text_asset = null;
			}
			data = null;
			
			// 全データ削除
			Delete();

			if(m_restart == false)
			{
				m_end = true;
				
				if(GlobalParam.IsStoryMode() == true)
				{
					StoryWork swork = SaveData.story_work;

					// Keeps only the previous and the current run's messages in the log. For
					// example, with before = 10 and 25 entries, the first 10 are removed, 15
					// remain, and before becomes 15.
					if(swork.m_msg_log_before > 0)
					{
						swork.m_msg_log.RemoveRange(0, swork.m_msg_log_before);
					}

					swork.m_msg_log_before = swork.m_msg_log.Count;

					StartCoroutine("LoadNext", Scene_StoryMain.GetNext());
					// Blocks this coroutine forever, so it cannot loop back into Init while
					// LoadNext changes the scene.
					while(true)
					{
						yield return(null);
					}
				}
				else
				{
					while(m_end == true)
					{
						yield return(null);
					}
				}
			}
			else
			{
				yield return(null);
			}
		}
	}

	/// <summary>
	/// Applies one command right away. Commands that need waiting write themselves into dcmd, and
	/// their single parameter into dsc_param; a dcmd left untouched means the command is already
	/// finished. Most of them also honour m_skip, either by recording state or by finishing
	/// instantly.
	/// </summary>
	public void SetCmd(SCP_CMD cmd, List<ScpCmdParam> sc_param, ref SCP_CMD dcmd, ref ScpCmdParam dsc_param)
	{
		// ジャンプ中は TO まで特別な処理
		if(m_jump != 0 && cmd != SCP_CMD.TO)
		{
			return;
		}

		List<ScpCmdParam> param = sc_param;
		
		switch(cmd)
		{
		case SCP_CMD.MSG:
		{
			// param[0] is the speaker name. The Japanese text is param[1] and the English text is
			// param[2].
			string msg_name = param[0].m_s;
			string msg_str;

			// 英語版の場合は最大行数を超えた時は次のメッセージ用に残しておく
			if(SaveData.inst != null && SaveData.GetLanguage() == Language.EN)
			{
				// 改行数でデータを格納する
				int idx = 0;
				int cnt = 0;
				List<string> breaks_txt = new List<string>();

				msg_str = param[2].m_s;
				while(true)
				{
					// 改行カウント
					idx = msg_str.IndexOf("\n", idx + 1);
					if(idx <= 0)
					{
						// 最後の行
						if(breaks_txt.Count > 0)
						{
							// The start of the remaining text is the total length of the stored
							// pages plus one newline each.
							int end = 0;
							for(int i = 0; i < breaks_txt.Count; i++)
							{
								end += breaks_txt[i].Length;
								end += 1;	// 改行分
							}

							breaks_txt.Add(msg_str.Substring(end));
						}

						break;
					}
					
					cnt++;
					if(cnt >= 3)
					{
						cnt = 0;
						
						if(breaks_txt.Count > 0)
						{
							int start = 0;
							for(int i = 0; i < breaks_txt.Count; i++)
							{
								start += breaks_txt[i].Length;
								start += 1;	// 改行分
							}
							
							breaks_txt.Add(msg_str.Substring(start, idx - start));
						}
						else
						{
							breaks_txt.Add(msg_str.Substring(0, idx));
						}
					}
				}

				// 次のメッセージが存在したら待機に入れる
				if(breaks_txt.Count > 0)
				{
					// The page list is queued in m_msg and the first page is shown now;
					// UpdateCmd's MSG case shows the later pages.
					m_msg.SetNextEn(msg_name, breaks_txt);

					m_msg.SetMsg(msg_name, m_msg.GetNextEnStr());
				}
				else
				{
					m_msg.SetMsg(msg_name, msg_str);
				}
			}
			else
			{
				msg_str = param[1].m_s;
				
				m_msg.SetMsg(msg_name, msg_str);
			}

			// メッセージのログを取る
			List<int> voices = new List<int>();
			if(m_msg_voice != -1)
			{
				voices.Add(m_msg_voice);
			}
			
			// The log gets the full text, not the current page, along with any voice from the
			// directly preceding VOICE command.
			string msg_log = m_msg.GetCmdExcept(msg_str, ref voices);
			SaveData.story_work.m_msg_log.Add(new StoryWork.ScpMsgLog(msg_name, msg_log, voices));

			if(m_skip == false)
			{
				// スキップ時は自動的に表示
				m_chara.SetMsg(msg_name);
				
				// Returning MSG makes UpdateCmd keep the text running until m_msg reports it has
				// finished.
				dcmd = cmd;
			}
			else
			{
				m_skip_msg_name = msg_name;
			}
			break;
		}

		case SCP_CMD.CHARA:
		case SCP_CMD.CHARA2:
			
			// A script position name is turned into its index in this table. For example, "C"
			// gives 4, and an unknown name falls back to 0.
			string[] pos_table = {
				"L4_2",
				"L4_1",
				"L3",
				"L2",
				"C",
				"R2",
				"R3",
				"R4_1",
				"R4_2"
			};
			
			int pos_id = 0;
			for(int i = 0, cnt = pos_table.Length; i < cnt; i++)
			{
				if(pos_table[i] == param[2].m_s)
				{
					pos_id = i;
					break;
				}
			}
			
			int index = param[0].m_i;
			int pic_id = param[1].m_i;
			// Only CHARA2 has a fourth parameter; CHARA uses an extra Z of 0.
			float add_z = cmd == SCP_CMD.CHARA2 ? param[3].m_f : 0.0f;
			
			if(m_skip == false)
			{
				// スキップ時は自動的に表示
				m_chara.CreateChara(m_scp_obj.transform, index, pic_id, pos_id, add_z);
			}
			else
			{
				// 次の select のタイミングで再度表示する為に保存しておく
				m_skip_chara[index].Set(index, pic_id, pos_id, add_z);
			}
			break;

		case SCP_CMD.CHARA_DEL:
		case SCP_CMD.CHARA_DEL2:

			int chara_index = param[0].m_i;
			// The skip slot is cleared even when not skipping, so a character deleted during skip
			// is not restored at SELECT.
			m_skip_chara[chara_index].Clear();

			if(m_skip == false)
			{
				// スキップ時は自動的に削除
				m_chara.DeleteChara(chara_index, cmd == SCP_CMD.CHARA_DEL2 ? param[1].m_f : 0.0f);
			}
			else
			{
				m_chara.DeleteChara(chara_index, 0.0f);
			}
			break;

		case SCP_CMD.CHARA_SHAKE:
			
			index = param[0].m_i;
			float mag = param[1].m_f;
			int sh_time = param[2].m_i;
			
			m_chara.SetShake(index, mag, sh_time);
			break;
			
		case SCP_CMD.CHARA_SHAKE_WAIT:

			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
				
				// dsc_param.m_i carries the character index that UpdateCmd waits on.
				dsc_param.m_i = param[0].m_i;
			}
			break;
			
		case SCP_CMD.CHARA_SHAKE_STOP:

			index = param[0].m_i;
			
			m_chara.StopShake(index);
			break;
			
		case SCP_CMD.CAM_SHAKE:
			
			// カメラシェイク
			mag = param[0].m_f;
			sh_time = param[1].m_i;
			
			// A new shake replaces any earlier one without calling Stop on it.
			m_shake = new ScpShake(mag, sh_time, m_scp_obj);
			break;
		
		case SCP_CMD.CAM_SHAKE_WAIT:
			
			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
			}
			break;
			
		case SCP_CMD.CAM_SHAKE_STOP:

			if(m_shake != null)
			{
				StopCameraShake();
			}
			break;
			
		case SCP_CMD.FADE_OUT:

			// While skipping, each fade uses a time of zero, so the colour change still happens
			// and later state stays the same.
			if(m_skip == false)
			{
				m_fade.SetFadeOut(param[0].m_f, Color.black);
			}
			else
			{
				// スキップ時は自動的に消える
				m_fade.SetFadeOut(0.0f, Color.black);
			}
			break;
			
		case SCP_CMD.FADE_IN:

			if(m_skip == false)
			{
				m_fade.SetFadeIn(param[0].m_f, Color.black);
			}
			else
			{
				// スキップ時は自動的に消える
				m_fade.SetFadeIn(0.0f, Color.black);
			}
			break;

		case SCP_CMD.WHITE_OUT:
			
			// ホワイトアウト
			if(m_skip == false)
			{
				m_fade.SetFadeOut(param[0].m_f, Color.white);
			}
			else
			{
				// スキップ時は自動的に消える
				m_fade.SetFadeOut(0.0f, Color.white);
			}
			break;
			
		case SCP_CMD.WHITE_IN:
			
			// ホワイトイン
			if(m_skip == false)
			{
				m_fade.SetFadeIn(param[0].m_f, Color.white);
			}
			else
			{
				// スキップ時は自動的に消える
				m_fade.SetFadeIn(0.0f, Color.white);
			}
			break;

		case SCP_CMD.WAIT:
			
			if(m_skip == false)
			{
				// ウェイト開始
				m_wait = 0;
				dcmd = SCP_CMD.WAIT;
				
				// dsc_param.m_f is the number of seconds that UpdateCmd counts m_wait up to.
				dsc_param.m_f = param[0].m_f;
			}
			break;
			
		case SCP_CMD.BG:
			
			int bg_id = param[0].m_i;
			
			if(m_skip == false)
			{
				// Backgrounds are loaded through the asset bundle path, and the same object is
				// reused when one already exists.
				SetChild(m_scp_obj.transform, CreateBg_FromAssetBundle(bg_id));
			}
			else
			{
				// 次の select のタイミングで再度表示する為に保存しておく
				m_skip_bg = bg_id;
			}
			break;
			
		case SCP_CMD.BG_DEL:
			// The skip record is cleared along with the background, so SELECT does not bring back
			// a deleted one.
			m_skip_bg = -1;
			DeleteBg();
			break;

		case SCP_CMD.BGM:
			
			int bgm = param[0].m_i;
			
			if(m_skip == false)
			{
				// スキップ時は自動的に鳴る
				m_sound.PlayBgm(bgm);
			}
			else
			{
				// 次の select のタイミングで再度鳴らす為に保存しておく
				m_skip_bgm = bgm;
			}
			break;
			
		case SCP_CMD.SE:
			
			int se = param[0].m_i;
			// Any non-zero second parameter makes the effect loop.
			bool loop = param[1].m_i == 0 ? false : true;
			
			if(m_skip == false)
			{
				// スキップ時は自動的に鳴る
				m_sound.PlaySe(se, loop);
			}
			else
			{
				// 次の select のタイミングで再度鳴らす為に保存しておく
				m_skip_se = se;
				m_skip_se_loop = loop;
			}
			break;
			
		case SCP_CMD.VOICE:

			int voice = param[0].m_i;
			
			if(m_skip == false)
			{
				// スキップ時は自動的に鳴る
				m_sound.PlayVoice(voice);
			}
			break;
			
		case SCP_CMD.FADE_WAIT:
			
			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
			}
			break;
			
		case SCP_CMD.CAPTURE:
			
			// キャプチャ
			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
			}
			break;
			
		case SCP_CMD.CAPTURE_OUT:
			
			if(m_skip == false)
			{
				// キャプチャアウト
				m_wait = 0;
				// The capture fades out over param seconds while the script root fades in.
				// Clearing the camera by depth only lets the captured image show behind the
				// transparent root.
				dcmd = SCP_CMD.CAPTURE_OUT;
				
				dsc_param.m_f = param[0].m_f;
				
				// スクリプトを透明にする
				SUT.SetAlpha(m_scp_obj, 0.0f);
				
				// カメラのクリアを Depth に
				m_camera.clearFlags = CameraClearFlags.Depth;
			}
			else
			{
				// 自動的に消える
				CaptureOutEnd();
			}
			break;
			
		case SCP_CMD.CG:
			
			int cg_id = 0;

			// 英語版の場合は第二引数を適応
			if(SaveData.inst != null && SaveData.GetLanguage() == Language.EN)
			{
				// Each CG command carries a Japanese id and an English id, and the second one is
				// used for English.
				cg_id = param[1].m_i;
			}
			else
			{
				// 日本語もしくは判別出来ない場合は第一引数を適応
				cg_id = param[0].m_i;
			}

			if(m_skip == false)
			{
				// Unlike backgrounds, the CG is placed straight under the camera instead of under
				// m_scp_obj, so root fades and zooms do not move it.
				SetChild(m_cam_tra, CreateCg_FromAssetBundle(cg_id));
			}
			else
			{
				// 次の select のタイミングで再度表示する為に保存しておく
				m_skip_cg = cg_id;
			}
			break;
			
		case SCP_CMD.CG_DEL:
			
			m_skip_cg = -1;
			DeleteCg();
			break;
			
		case SCP_CMD.WINDOW_OFF:
			
			m_msg.Clear();
			break;
			
		case SCP_CMD.WINDOW_SHAKE:
			
			// ウインドウを震えさせる
			mag = param[0].m_f;
			sh_time = param[1].m_i;
			
			m_msg.SetWindowShake(mag, sh_time);
			break;
			
		case SCP_CMD.WINDOW_SHAKE_WAIT:

			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
			}
			break;
			
		case SCP_CMD.WINDOW_SHAKE_STOP:
			
			m_msg.StopWindowShake();
			break;
			
		case SCP_CMD.BGM_STOP:

			m_skip_bgm = -1;
			m_sound.StopBgm(param[0].m_f);
			break;

		case SCP_CMD.SE_STOP:

			m_skip_se = -1;
			m_skip_se_loop = false;
			m_sound.StopSe(param[0].m_f);
			break;

		case SCP_CMD.MSG_CENTER:
			
			// 中央メッセージ開始
			m_msg.SetCenter(true);
			break;
			
		case SCP_CMD.MSG_CENTER_END:
			
			// 中央メッセージ終了
			m_msg.SetCenter(false);
			break;

		case SCP_CMD.FADE_Z_CHANGE:
			
			// フェード描画位置を変更
			m_fade.SetZ((ScpFade.POS_Z)param[0].m_i);
			break;

		case SCP_CMD.FADE_Z_CHANGE_END:
			
			// フェード描画位置を初期化
			m_fade.SetZ(ScpFade.POS_Z.DEFAULT);
			break;

		case SCP_CMD.SPD:
			
			// メッセージ表示速度を変える
			m_msg.SetMsgSpeed(param[0].m_f);
			break;

		case SCP_CMD.CALL:
			
			dcmd = cmd;
			dsc_param.m_s = param[0].m_s;
			break;

		case SCP_CMD.ZOOM:

			// 拡大
			float zoom = param[2].m_f;
			
			// 拡大率は中心座標を基点とする
			float to_x = 640.0f;
			float to_y = -360.0f;
			
			to_x -= 1280.0f * param[0].m_f;
			to_y += 720.0f * param[1].m_f;
			
			if(m_skip == false)
			{
				m_zoom = new ScpZoom(to_x, to_y, zoom, param[3].m_f, m_scp_obj);
			}
			else
			{
				// スキップ時はワープ
				m_zoom = new ScpZoom(to_x, to_y, zoom, 0.0f, m_scp_obj);
			}
			break;
			
		case SCP_CMD.ZOOM_WAIT:
			
			if(m_skip == false)
			{
				// スキップ時は自動的に消える
				dcmd = cmd;
			}
			break;
			
		case SCP_CMD.ZOOM_END:
			
			// 拡大
			zoom = 1.0f;
			
			if(m_skip == false)
			{
				// Zoom end returns to scale 1 at the origin, over param seconds or instantly when
				// skipping.
				m_zoom = new ScpZoom(0.0f, 0.0f, zoom, param[0].m_f, m_scp_obj);
			}
			else
			{
				// スキップ時はワープ
				m_zoom = new ScpZoom(0.0f, 0.0f, zoom, 0.0f, m_scp_obj);
			}
			break;
			
		case SCP_CMD.SELECT:
			
			// スキップ状態から復帰時
			if(m_skip == true)
			{
				// State表示
				for(int i = 0, cnt = m_skip_chara.Length; i < cnt; i++)
				{
					SkipChara ch = m_skip_chara[i];

					if(ch.m_idx != -1)
					{
						m_chara.CreateChara(m_scp_obj.transform, ch.m_idx, ch.m_pic_id, ch.m_pos_id, ch.m_frame);
					}

					// クリア
					ch.Clear();
				}
				
				// 直前に鳴らしたキャラの名前はここで鳴らす
				if(m_skip_msg_name != null)
				{
					m_chara.SetMsg(m_skip_msg_name);
					m_skip_msg_name = null;
				}
				
				// 背景再表示
				if(m_skip_bg != -1)
				{
					SetChild(m_scp_obj.transform, CreateBg_FromAssetBundle(m_skip_bg));
					m_skip_bg = -1;
				}
				
				// CG再表示
				if(m_skip_cg != -1)
				{
					SetChild(m_cam_tra, CreateCg_FromAssetBundle(m_skip_cg));
					m_skip_cg = -1;
				}
				
				// BGM停止解除
				if(m_skip_bgm != -1)
				{
					m_sound.PlayBgm(m_skip_bgm);
					m_skip_bgm = -1;
				}
				
				// SE停止解除
				if(m_skip_se != -1)
				{
					if(m_skip_se_loop == true)
					{
						m_sound.PlaySe(m_skip_se, m_skip_se_loop);
						m_skip_se_loop = false;
					}

					m_skip_se = -1;
				}
				
				m_skip = false;
			}
			
			// メッセージをクリアしないと select も見えてしまう
			m_msg.Clear();
			
			m_select.SetSelect(param);
			
			// SELECT always waits in UpdateCmd until an option is chosen, even after leaving skip.
			dcmd = cmd;
			break;

		case SCP_CMD.GO:
			
			// From now on SetCmd ignores every command until it reaches a TO with this value.
			m_jump = param[0].m_i;
			m_jump_reset = true;
			break;

		case SCP_CMD.TO:
			
			// すでに実行した when は空振りに
			if(m_jump == param[0].m_i)
			{
				m_jump = 0;
			}
			break;
			
		case SCP_CMD.BGM_PC:

			EditWrestlerData data = SaveData.story_data.m_pc;
			
			//シナリオ中はBGMはカスタムを優先して使用する
			ThemeMusicID music_id = data.wrestlerParam.themeMusic;
			ThemeMusicInfo theme_music_info = ThemeMusicInfoManager.inst.GetThemeMusicInfo(music_id);
			// A theme id inside the list range uses the listed track, from the asset bundle when
			// its dlc field is not Invalid and from Resources otherwise. An out-of-range id uses
			// the custom file name, or falls back to the MaximumCrisis track when that file fails
			// MyMusic.Check_File.
			if (0 <= ((int)music_id) && ((int)music_id) < ThemeMusicInfoManager.inst.themeMusicList.Count)
			{	
				if(theme_music_info.dlc != DLCEnum.Invalid)
				{
					string file_name = @"dlc_assets/theme_music/" + theme_music_info.fileName;
					m_sound.PlayBgm_FromAssetBundle(file_name);
				}
				else
				{
					string file_name = ThemeMusicInfoManager.inst.GetThemeMusicInfo(music_id).fileName;
					m_sound.PlayBgm("Sound/BGM/" + file_name);
				}
			}
			else if(!MyMusic.Check_File(data.ThemeMusic_Filename)) 
			{
				string file_name = ThemeMusicInfoManager.inst.GetThemeMusicInfo(ThemeMusicID.MaximumCrisis).fileName;
				m_sound.PlayBgm("Sound/BGM/" + file_name);
			}
			else
			{
				m_sound.PlayBgm_CustomSound(data.ThemeMusic_Filename);
			}
			break;

		case SCP_CMD.CHARA_Z_ADD:

			m_chara.SetAddZ(param[0].m_i, param[1].m_i);
			break;

		case SCP_CMD.VOICE_STOP:

			m_sound.StopVoice(param[0].m_f);
			break;

		case SCP_CMD.MSG_SE_OFF:

			m_msg.SetMsgSe(false);
			break;

		case SCP_CMD.MSG_SE_ON:

			m_msg.SetMsgSe(true);
			break;

		case SCP_CMD.MSG_NAME_ON_EN:

			if(SaveData.GetLanguage() == Language.EN)
			{
				m_msg.SetMsgName(param[0].m_s);
			}
			break;

		case SCP_CMD.MSG_NAME_OFF_EN:
			
			if(SaveData.GetLanguage() == Language.EN)
			{
				m_msg.SetMsgName(null);
			}
			break;
		}

		// 音声の場合は現在再生中の音声情報を保持する
		if(cmd == SCP_CMD.VOICE)
		{
			m_msg_voice = param[0].m_i;
		}
		else
		{
			m_msg_voice = -1;
		}
	}

	/// <summary>
	/// Called once per update step. It ticks fade, sound, characters, window shake, camera shake
	/// and zoom, then decides whether the waited command is finished. A finished command becomes
	/// NEXT, and any saved next command then takes its place. The result always goes back through
	/// callback instead of a return value.
	/// </summary>
	public void UpdateCmd(Action<ScpCmdUpdate> callback, ScpCmdUpdate sc_update)
	{
		SCP_CMD cmd = sc_update.m_cmd;
		SCP_CMD next = sc_update.m_next;
		ScpCmdParam param = sc_update.m_param;

		m_fade.Update(m_skip);
		m_sound.Update();
		m_chara.Update(m_skip);
		m_msg.UpdateShake(m_skip);
		
		if(m_shake != null && m_shake.Update(m_skip) == false)
		{
			StopCameraShake();
		}

		if(m_zoom != null && m_zoom.Update(m_skip) == false)
		{
			m_zoom = null;
		}
		
		if(Input.GetMouseButton(0))
		{
			// Counts the frames the left mouse button has been held, and resets to zero on the
			// first frame it is released.
			StoryScpWork.m_skip_wait++;
		}
		else
		{
			StoryScpWork.m_skip_wait = 0.0f;
		}
		
		// 全てのイベントは遡ってMSGを最後まで表示させてから実行する
		
		switch(cmd)
		{
		case SCP_CMD.MSG:
			if(m_skip == true)
			{
				// スキップ中は表示しない
				cmd = SCP_CMD.NEXT;
			}
			else
			{
				SCP_CMD ins_cmd = SCP_CMD.NEXT;
				List<ScpCmdParam> ins_param = new List<ScpCmdParam>();
				
				// A false return means the text has finished. A true return means the message hit
				// an inline command, which is applied through SetCmd; if that command needs
				// waiting, next is set to MSG so the text resumes after it.
				if(m_msg.Update(ref ins_cmd, ref ins_param) == false)
				{
					// 英語版かつ次のメッセージが存在したら待機
					string next_en_str = m_msg.GetNextEnStr();

					if(next_en_str != null)
					{
						string next_en_name = m_msg.GetNextEnName();
						m_msg.SetMsg(next_en_name, next_en_str);
						m_chara.SetMsg(next_en_name);

						cmd = SCP_CMD.MSG;
					}
					else
					{
						cmd = SCP_CMD.NEXT;
					}
				}
				else
				{
					SetCmd(ins_cmd, ins_param, ref cmd, ref param);
					
					if(cmd != SCP_CMD.MSG)
					{
						next = SCP_CMD.MSG;
					}
				}
			}
			break;
			
		case SCP_CMD.CHARA_SHAKE_WAIT:
			if(m_skip == true || m_chara.WaitShake(param.m_i) == false)
			{
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.CAM_SHAKE_WAIT:
			if(m_skip == true || m_shake == null || m_shake.IsShake() == false)
			{
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.WAIT:
			m_wait += Time.deltaTime;
			
			// A wait can also end early when the next command is a message and the fast message
			// input is active. Clamping m_wait to the target leaves it at its final value.
			if(m_skip == true || m_wait >= param.m_f || (next == SCP_CMD.MSG && StoryScpWork.IsPadMsgFast() == true))
			{
				// スキップは一応最高にしておく
				m_wait = param.m_f;
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.FADE_WAIT:
			if(m_skip == true || m_fade.IsFade() == false)
			{
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.CAPTURE:
			
			if(m_skip == true)
			{
				cmd = SCP_CMD.NEXT;
			}
			else
			{
				// The capture is made this frame, and clearing targetTexture keeps the camera
				// rendering to the screen from the next frame on.
				m_capture = new ScpCapture(m_cam_tra, m_render_tex);
				// このフレームでは前のフレームがキャプチャされてしまうので次のフレームで真っ黒にしてしまう
				m_camera.targetTexture = null;
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.CAPTURE_OUT:
			m_wait += Time.deltaTime;
			
			if(m_skip == true || m_wait >= param.m_f)
			{
				// スキップは一応最高にしておく
				m_wait = param.m_f;
				CaptureOutEnd();
				
				cmd = SCP_CMD.NEXT;
			}
			else
			{
				// With a 0.5 second fade and 0.25 seconds passed, alpha is 0.5: the capture is
				// drawn at 0.5 and the script root at 0.5. A duration of zero ends on the first
				// frame, before this division is reached.
				float alpha = m_wait / param.m_f;
				
				if(m_capture != null)
				{
					m_capture.SetAlpha(1.0f - alpha);
				}
				
				SUT.SetAlpha(m_scp_obj, alpha);
			}
			break;
			
		case SCP_CMD.WINDOW_SHAKE_WAIT:
			if(m_skip == true || m_msg.WaitWindowShake() == false)
			{
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.CALL:
			cmd = SCP_CMD.NEXT;
			break;

		case SCP_CMD.ZOOM_WAIT:
			if(m_skip == true || m_zoom == null || m_zoom.IsZoom() == false)
			{
				cmd = SCP_CMD.NEXT;
			}
			break;
			
		case SCP_CMD.SELECT:
			{
				int sel_idx;
				string sel_msg;
				// Returns 0 until the player chooses. The non-zero value becomes the jump id that
				// the matching TO will clear.
				int jmp = m_select.Update(out sel_idx, out sel_msg);
				
				if(jmp != 0)
				{
					// 分岐ポイントにポイントを加算する
					int[] bp = StoryBranchPtsDataManager.inst.GetBranchPts_Choice(StoryScpWork.m_scp_name, sel_idx);

					if(bp != null)
					{
						// データはパブリックな為 SaveData の全ストーリーで共通で使用(「一旦保存」を除く)
						ushort[] gp = SaveData.story_data.m_group_point;
						// Branch points for the chosen option are added to the first four group
						// points, each capped at 9999 to fit the ushort. For example, 9990 + 20
						// gives 9999.
						for(int i = 0, cnt = 4; i < cnt; i++)
						{
							int val = gp[i] + bp[i];
							if(val > 9999)
							{
								val = 9999;
							}
							
							gp[i] = (ushort)val;
						}
					}


					// バックログ用選択肢の文章を保持
					if(sel_msg != null)
					{
						List<int> voices = new List<int>();
						// The chosen option's text goes into the backlog under the speaker name
						// "P", with no voices.
						SaveData.story_work.m_msg_log.Add(new StoryWork.ScpMsgLog("P", sel_msg, voices));
					}
					
					m_jump = jmp;
					m_jump_reset = true;
					cmd = SCP_CMD.NEXT;
				}
			}
			break;

		default:
			
			cmd = SCP_CMD.NEXT;
			break;
		}
		
		// When the current command finishes and a saved command exists, the saved command becomes
		// current. This is how an inline wait returns to its message.
		if(cmd == SCP_CMD.NEXT && next != SCP_CMD.NEXT)
		{
			cmd = next;
			next = SCP_CMD.NEXT;
		}
		
		callback(new ScpCmdUpdate(cmd, next, param));
	}

	void StopCameraShake()
	{
		m_shake.Stop();
		m_shake = null;
	}

	/// <summary>
	/// 画像サイズから左上座標を算出
	/// </summary>
	/// <returns>
	/// 左上座標.
	/// </returns>
	/// <param name='size'>
	/// Size.
	/// </param>
	static public Vector2 GetScrPosLU(Vector2 size)
	{
		// Gives the top-left position for an image of the given size, centred on a 1280x720
		// screen. For example, 640x360 gives (-320, 180).
		float x = -(1280.0f - size.x) * 0.5f;
		float y = (720.0f - size.y) * 0.5f;
		
		return (Vector2)new Vector3(x, y);
	}
	
	static public float GetScrPosD(float size_y)
	{
		// 画面上方向基準で画像下を表示させる為に
		// カメラ内では画面上を Y 軸 0 座標(センター)として扱う.
		// Y 軸 0 座標 + (現在の画像の Y サイズ / 2) + (画面低解像度時のマイナス値 360 (720/2)
		
		float y_d;
		
		// For size_y = 200 this gives -(100 + 360) = -460.
		y_d = size_y * 0.5f + 360.0f;
		y_d = -y_d;
		
		return(y_d);
	}
	
	/// <summary>
	/// Loads the background from Resources by its three-digit id, for example 7 → scp_bg007. It
	/// reuses m_bg by swapping the texture, so only one background object ever exists.
	/// </summary>
	GameObject CreateBg(int pic_id)
	{
		GameObject obj = m_bg;
		string texAssetName = "Interface/Story/image/scp_bg" + String.Format("{0:D3}", pic_id);
		
		if(obj == null)
		{
			obj = SUT.CreateObj("Interface/Story/image/p_scp_bg_ngui", texAssetName);
			m_bg = obj;
		}
		else
		{
			SUT.SetTexture(obj, texAssetName, false);
		}

		SUT.SetDepthNgui(obj, 2, false);
		
		return(obj);
	}

	/// <summary>
	/// Works like CreateBg but reads the texture through the asset bundle loaders; SetCmd uses this
	/// one for BG and for the restore at SELECT.
	/// </summary>
	GameObject CreateBg_FromAssetBundle(int pic_id)
	{
		GameObject obj = m_bg;
		string texAssetName = @"dlc_assets/njpw_story1/images/scp_bg" + String.Format("{0:D3}", pic_id);
		
		if(obj == null)
		{
			obj = SUT.CreateObj_FromAssetBundle("Interface/Story/image/p_scp_bg_ngui", texAssetName);
			m_bg = obj;
		}
		else
		{
			SUT.SetTexture_FromAssetBundle(obj, texAssetName, false);
		}

		SUT.SetDepthNgui(obj, 2, false);
		
		return(obj);
	}

	void DeleteBg()
	{
		if(m_bg != null)
		{
			Destroy(m_bg);
			m_bg = null;
		}
	}

	/// <summary>
	/// Works like CreateBg for the single CG object, drawn at depth 9 above the background.
	/// </summary>
	GameObject CreateCg(int pic_id)
	{
		GameObject obj = m_cg;
		string texAssetName = "Interface/Story/image/scp_cg" + String.Format("{0:D3}", pic_id);
		
		if(obj == null)
		{
			obj = SUT.CreateObj("Interface/Story/image/p_scp_cg_ngui", texAssetName);
			m_cg = obj;
		}
		else
		{
			SUT.SetTexture(obj, texAssetName, false);
		}

		SUT.SetDepthNgui(obj, 9, false);
		
		return(obj);
	}
	
	
	GameObject CreateCg_FromAssetBundle(int pic_id)
	{
		GameObject obj = m_cg;
		string texAssetName = @"dlc_assets/njpw_story1/images/scp_cg" + String.Format("{0:D3}", pic_id);
		
		if(obj == null)
		{
			obj = SUT.CreateObj_FromAssetBundle("Interface/Story/image/p_scp_cg_ngui", texAssetName);
			m_cg = obj;
		}
		else
		{
			SUT.SetTexture_FromAssetBundle(obj, texAssetName, false);
		}
		
		SUT.SetDepthNgui(obj, 9, false);
		
		return(obj);
	}
	
	void DeleteCg()
	{
		if(m_cg != null)
		{
			Destroy(m_cg);
			m_cg = null;
		}
	}
	
	/// <summary>
	/// Ends a capture fade. It drops the captured image and its render texture, makes the script
	/// root fully opaque again and restores the saved clear flags. It is also called directly when
	/// CAPTURE_OUT arrives during skip.
	/// </summary>
	void CaptureOutEnd()
	{
		if(m_capture != null)
		{
			m_capture.Delete();
			m_capture = null;
		}
		
		if(m_render_tex != null)
		{
			m_render_tex.Release();
			m_render_tex = null;
		}
		
		// キャプチャ復活
		SUT.SetAlpha(m_scp_obj, 1.0f);
		m_camera.clearFlags = m_cam_cflag;
	}

	/// <summary>
	/// オプションの開始
	/// </summary>
	public void StartOption()
	{
		GameObject obj = SUT.CreateObj("Interface/Story/Prefabs/Option", (string)null);
		m_StoryOption = obj.GetComponent<StoryOption>();
		SetChild(m_cam_tra, obj);
		obj.AddComponent<TextureSynthesizer>();
		obj.AddComponent<BloodTexMan>();
		obj.AddComponent<Ring>();
		obj.AddComponent<PriorityManager>();

		StoryScpWork.m_is_option=true;
		m_sound.Pause(true, 1.0f);
	}

	public void StartOptionDelay()
	{
		if (m_guide != null)
		{
			//ガイドスタート
			m_guide.ChangeID((int)GuideMode.STORY_OPTION);
		}
		m_cam_tra_nocap.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing when no option screen exists, so calling it twice is harmless.
	/// </summary>
	public void EndOption()
	{
		if(m_StoryOption!=null){
			//オプション削除
			Destroy(m_StoryOption.gameObject);
			m_StoryOption = null;
			if (m_guide != null)
			{
				m_guide.ChangeID((int)GuideMode.STORY);
				m_guide.SetText(null);
				m_guide.SetProcBtn();
			}
			m_cam_tra_nocap.gameObject.SetActive(true);

			StoryScpWork.m_is_option=false;
			m_sound.Pause(false, 1.0f);
		}
	}

	/// <summary>
	/// バックログシーンを開始する
	/// </summary>
	/// <returns>バックログシーンの開始に成功したら true</returns>
	public bool StartBackLog()
	{
		// A backlog that is still unloading blocks reopening until the unload finishes, so two
		// backlog scenes are never loaded together.
		if(m_backlog_unload != null)
		{
			// アンロードに失敗していたら次のアンロード成功時に遷移
			if(m_backlog_unload.isDone == false)
			{
				return(false);
			}

			m_backlog_unload = null;
		}

		// The backlog gets the live message log, which Start trims to the previous and current
		// runs.
		StoryBackLog.SetBackLogText(SaveData.story_work.m_msg_log);

		SceneManager.LoadScene("Scene_BackLog", LoadSceneMode.Additive);

		m_sound.Pause(true, 1.0f);

		return(true);
	}

	/// <summary>
	/// バックログシーンの開始を遅延実行
	/// </summary>
	public void StartBackLogDelay()
	{
		m_cam_tra_nocap.gameObject.SetActive(false);
		
		if (m_guide != null)
		{
			m_old_guide_layer = m_guide.gameObject.layer;		// バックログシーン遷移前のレイヤーを保持
			m_guide.SetLayer(LayerMask.NameToLayer("UI_Scroll"));
			//ガイドスタート
			m_guide.ChangeID((int)GuideMode.STORY_BACKLOG);
			string[] guide_text = {
				"1つ前までのイベントテキストを遡って閲覧できます。また各メッセージで使用したボイスの再生が可能です。",
				"Re-read text from the current or previous events."
			};
			// The text is chosen by the language value used as an index, so the array order must
			// follow the Language enum.
			m_guide.SetText(guide_text[(int)SaveData.GetLanguage()]);
		}
	}

	/// <summary>
	/// バックログシーンを終了する
	/// </summary>
	public void EndBackLog()
	{
		// Unloading is asynchronous, and StartBackLog checks this handle before allowing the
		// backlog to open again.
		m_backlog_unload = SceneManager.UnloadSceneAsync("Scene_BackLog");

		m_cam_tra_nocap.gameObject.SetActive(true);
		
		if (m_guide != null)
		{
			m_guide.SetLayer(m_old_guide_layer);
			//ガイドスタート
			m_guide.ChangeID((int)GuideMode.STORY);
			m_guide.SetText(null);
			m_guide.SetProcBtn();
		}

		m_sound.Pause(false, 1.0f);
	}
	
	/// <summary>
	/// Opens the scenario jump screen under the UI camera and hides the message layer;
	/// EndScenarioJump reverses both steps.
	/// </summary>
	public void StartScenarioJump()
	{
		GameObject obj = SUT.CreateObj("Interface/Story/Prefabs/ScenarioJump", (string)null);
		m_ScenarioJump = obj.GetComponent<ScenarioJump>();
		SetChild(m_cam_tra, obj);
		
		//ウィンドウを出さない為、ギャラリー非表示
		m_cam_tra_nocap.gameObject.SetActive(false);
	}
	
	public void EndScenarioJump()
	{
		if(m_ScenarioJump==null){//キャンセルした時とか
			return;
		}
		Destroy(m_ScenarioJump.gameObject);
		m_ScenarioJump = null;
		//ギャラリー表示
		m_cam_tra_nocap.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Moves to the next scene, with a fade-out unless the target is Scene_StoryMain. Activation is
	/// held while loading, and progress stops at 0.9 until allowSceneActivation is set back to
	/// true. Only scenes outside the listed set get a fade-in from here.
	/// </summary>
	IEnumerator LoadNext(string _scene_name)
	{
		// メインの場合は即時で遷移して良い
		if(_scene_name != "Scene_StoryMain")
		{
			Fade.GetInst().FadeOut(10, -1);
			while(Fade.GetInst().IsFadeFinish() == false)
			{	
				yield return(new WaitForSeconds(0));
			}
		}
		
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while(async.progress < 0.9f)
		{
			yield return(new WaitForSeconds(0));
		}
		async.allowSceneActivation = true;
		
		if(_scene_name != "Scene_StoryMain" &&
		   _scene_name != "Scene_BattleSetting" &&
		   _scene_name != "Scene_StoryTraining" &&
		   _scene_name != "Scene_StoryScp" &&
		   _scene_name != "Scene_WrestlerEditMenu" &&
		   _scene_name != "Scene_OpenLeaguePlay" &&
		   _scene_name != "Scene_TournamentEntry"
		)
		{
			Fade.GetInst().FadeIn(10, 0);
		}
		
		yield return(async);
	}
}
