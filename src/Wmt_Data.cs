/*
 * Holds the editor's in-memory form and skill data and drives the scene's fade-in and exit. Start
 * sets the screen size, preallocates form areas 0 to 2 and ten skill banks, and InitializeWorkArea
 * adds further areas later. Form indices are global: area i owns indices i*100000 through
 * i*100000+39999, and the int overloads of GetFormData, SetFormData and AddFormNum use that rule
 * to find an index's area. SetWazaData copies a skill into a bank but fills each frame's parts
 * from the form data held at that moment. SetFadeState begins the exit, and Update completes it by
 * loading the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Wmt_DataDefine
{
	public static readonly int WorkAreaMax = 10;		// ワークエリア数

	/// <summary>
	/// The per-area form range checks use 39999, which is this value minus one.
	/// </summary>
	public static readonly int FormNumMax = 40000;		// 形状数の最大

	public static readonly int ScreenWidth = 1920;
	public static readonly int ScreenHeight = 1080;
};

public class Wmt_Data : MonoBehaviour
{
	/// <summary>
	/// Update only acts in FadeOut, and Finished keeps the scene load from starting twice.
	/// </summary>
	public enum StateEnum
	{
		FadeIn,
		Exec,
		FadeOut,
		Finished,
	};

	/// <summary>
	/// RETURNS is index 0, so Num is 11, and that count sizes the form area array.
	/// </summary>
	public enum WORKAREA
	{
		RETURNS,	// ﾘﾀｰﾝｽ
		WORKA,		// ﾜｰｸｴﾘｱA
		WORKB,		// ﾜｰｸｴﾘｱB
		WORKC,		// ﾜｰｸｴﾘｱC
		WORKD,		// ﾜｰｸｴﾘｱD
		WORKE,		// ﾜｰｸｴﾘｱE
		WORKF,		// ﾜｰｸｴﾘｱF
		WORKG,		// ﾜｰｸｴﾘｱG
		WORKH,		// ﾜｰｸｴﾘｱH
		WORKI,		// ﾜｰｸｴﾘｱI
		WORKJ,		// ﾜｰｸｴﾘｱJ

		Num,
	}

	/// <summary>
	/// Indexed by WORKAREA. Entries above WORKB stay null until InitializeWorkArea creates them.
	/// </summary>
	Wmt_ToolFormFileHeader[] FormData;	// 形状編集データ

	/// <summary>
	/// Ten skill banks, selected by number 0 to 9.
	/// </summary>
	SkillData[] WazaData;				// 技編集データ

	[SerializeField]
	Wmt_FileBankList mFileBanklist;


	/// <summary>
	/// prevWidth and prevHeight hold the screen size from before Start changed it, and Update
	/// restores that size on exit.
	/// </summary>
	int		prevWidth;
	int		prevHeight;
	StateEnum State;

	// Use this for initialization
	void Start()
	{
		Cursor.visible = true;
		prevWidth = Screen.width;
		prevHeight = Screen.height;

		// Switches to 1920x1080 and keeps the current fullscreen mode.
		Screen.SetResolution(Wmt_DataDefine.ScreenWidth, Wmt_DataDefine.ScreenHeight, Screen.fullScreen);

		FormData = new Wmt_ToolFormFileHeader[(int)WORKAREA.Num];
		// Only RETURNS, WORKA and WORKB (indices 0 to 2) are built here. Each gets 40000 empty
		// forms of 20 parts, and each part has a 5-point pos array.
		for (int i = 0; i < ((int)WORKAREA.WORKB) + 1; i++)
		{
			FormData[i] = new Wmt_ToolFormFileHeader();
			// Area i starts at global index i*100000. For example, WORKA (1) covers 100000 to
			// 139999.
			FormData[i].startFormIdx = (100000 * i);
			FormData[i].formNum = 0;
			FormData[i].formList = new FormData[Wmt_DataDefine.FormNumMax];
			for (int idx = 0; idx < Wmt_DataDefine.FormNumMax; idx++)
			{
				FormData[i].formList[idx] = new FormData();
				FormData[i].formList[idx].formPartsList = new FormPartsData[20];
				for (int j = 0; j < 20; j++)
				{
					FormData[i].formList[idx].formPartsList[j] = new FormPartsData();
					FormData[i].formList[idx].formPartsList[j].pos = new Vector2[5];
					FormData[i].formList[idx].formPartsList[j].texKind = PartsTexEnum.Unknown;
				}
			}
		}

		// Every bank gets all 16 animation slots, each with ListDataMax+1 frames of 20 parts, so
		// later copies only overwrite existing objects.
		WazaData = new SkillData[10];
		for (int i = 0; i < 10; i++)
		{
			WazaData[i] = new SkillData();
			WazaData[i].anmData = new WrestlerAnmData[16];
			for (int j = 0; j < 16; j++)
			{
				WazaData[i].anmData[j] = new WrestlerAnmData();
				WazaData[i].anmData[j].formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
				for (int k = 0; k < Wmt_AnimListConst.ListDataMax + 1; k++)
				{
					WazaData[i].anmData[j].formDispList[k] = new FormDispInfo();
					WazaData[i].anmData[j].formDispList[k].formPartsList = new FormPartsData[20];
					for (int l = 0; l < 20; l++)
					{
						WazaData[i].anmData[j].formDispList[k].formPartsList[l] = new FormPartsData();
						WazaData[i].anmData[j].formDispList[k].formPartsList[l].texKind = PartsTexEnum.Unknown;
					}
				}
			}

		}

		// If no Fade instance exists, the state stays FadeIn, and Update does nothing in that
		// state.
		State = StateEnum.FadeIn;
		Fade fade = Fade.GetInst();
		if (fade)
		{
			fade.FadeIn(30);
			State = StateEnum.Exec;
		}

	}

	// Update is called once per frame
	void Update()
	{
		switch (State)
		{
		case StateEnum.FadeIn:
			break;

		case StateEnum.Exec:
			break;

		case StateEnum.FadeOut:
			// The exit runs only after the fade-out ends. Moving to Finished keeps the load and
			// the resolution restore from repeating on later frames.
			if (Fade.GetInst() && Fade.GetInst().IsFadeFinish())
			{
				StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMenu"));
				Screen.SetResolution(prevWidth, prevHeight, Screen.fullScreen);
				State = StateEnum.Finished;
			}
			break;

		case StateEnum.Finished:
			break;
		}

        // Pad input is polled every frame, whatever the state.
        Wmt_PadInputHandle.PadInputUpdate();
    }


	/// <summary>
	/// @brief	形状編集ﾃﾞｰﾀ取得
	/// </summary>
    public Wmt_ToolFormFileHeader GetFormData(WORKAREA area)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		// Areas above the menu's workareanum count as not present and return null.
		if((int)area > _menu.menu.workareanum) {
			return null;
		}
		return FormData[(int)area];
	}

	public FormData GetFormData(int form_idx)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		// Scans areas 0 through workareanum and checks whether the index falls in each area's
		// 40000-wide window. For example, 100250 resolves to area 1, slot 250. No match returns
		// null.
		for(int workarea_idx = 0; workarea_idx <= _menu.menu.workareanum; workarea_idx++) {
			Wmt_ToolFormFileHeader workarea = FormData[workarea_idx];
			if(form_idx >= workarea.startFormIdx && form_idx <= workarea.startFormIdx + 39999) {
				return workarea.formList[form_idx - workarea.startFormIdx];
			}
		}
		return null;
	}
		
	/// <summary>
	/// @brief	技編集ﾃﾞｰﾀ取得
	/// </summary>
	public SkillData GetWazaData(int num)
	{
		// The valid range 0 to 9 matches the ten banks allocated in Start.
		if(num > 9 || num < 0) { return null; }

		return WazaData[num];
	}

    public SkillData GetWazaData()
    {
		// Reads the bank currently selected in the file bank list.
		int wazaBankNum = mFileBanklist.GetSelecting();
		return GetWazaData(wazaBankNum);
    }

	/// <summary>
	/// @brief	形状編集ﾃﾞｰﾀ 設定
	/// </summary>
	public void SetFormData(Wmt_ToolFormFileHeader data, WORKAREA area)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		if((int)area > _menu.menu.workareanum) {
			return;
		}

		Wmt_ToolFormFileHeader formData = FormData[(int)area];
		// Copies into the existing header object instead of replacing it. Only the first formNum
		// forms are updated, and later slots keep their old contents.
		formData.ver         = data.ver;
		formData.formNum     = data.formNum;

		for (var j = 0; j < formData.formNum; j++)
		{
			FormData dstFormData = formData.formList[j];
			FormData srcFormData = data.formList[j];

			// A null source form is skipped, so the destination slot keeps its previous parts.
			if (srcFormData == null) {
				continue;
			}
			dstFormData.partsNum  = srcFormData.partsNum;
			// Copies only the first partsNum part entries. Entries past that keep their old
			// values.
			for (var i = 0; i < dstFormData.partsNum; i++)
			{
				dstFormData.formPartsList[i] = srcFormData.formPartsList[i];
			}
		}
	}

	/// <summary>
	/// @brief	直前の形状編集ﾃﾞｰﾀ 設定
	/// </summary>
	public void RestoreFormData(Wmt_ToolFormFileHeader data, WORKAREA area)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		if((int)area > _menu.menu.workareanum) {
			return;
		}

		Wmt_ToolFormFileHeader formData = FormData[(int)area];
		formData.ver         = data.ver;
		formData.formNum     = data.formNum;

		for (var j = 0; j < formData.formNum; j++)
		{
			FormData dstFormData = formData.formList[j];
			FormData srcFormData = data.formList[j];

			if (srcFormData == null) {
				continue;
			}
			dstFormData.partsNum  = srcFormData.partsNum;
			for (var i = 0; i < dstFormData.partsNum; i++)
			{
				dstFormData.formPartsList[i] = srcFormData.formPartsList[i];
			}
		}
	}

	public void SetFormData(int form_idx, FormData data)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		// Replaces the slot object itself, not its fields. formNum does not change, so use
		// AddFormNum when the form is new.
		for(int workarea_idx = 0; workarea_idx <= _menu.menu.workareanum; workarea_idx++) {
			Wmt_ToolFormFileHeader workarea = FormData[workarea_idx];
			if(form_idx >= workarea.startFormIdx && form_idx <= workarea.startFormIdx + 39999) {
				workarea.formList[form_idx - workarea.startFormIdx] = data;
			}
		}
	}
		
	/// <summary>
	/// @brief	技編集ﾃﾞｰﾀ 設定
	/// </summary>
    public void SetWazaData(SkillData data)
    {
		int wazaBankNum = mFileBanklist.GetSelecting();
        SetWazaData(data, wazaBankNum);
    }

	/// <summary>
	/// Copies every skill-level field into the bank's existing SkillData. Only the first anmNum
	/// animations are copied from data, and the remaining slots up to 16 are rebuilt empty.
	/// </summary>
	public void SetWazaData(SkillData data, int num)
	{
		if (num > 9 || num < 0) { return; }

		SkillData waza = WazaData[num];
		waza.ver              = data.ver;
		waza.skillType        = data.skillType;
		waza.anmType          = data.anmType;
		waza.anmNum           = data.anmNum;
		waza.flags            = data.flags;            /* ﾌﾗｸﾞ情報 */
		waza.comboAnmPosMdf   = data.comboAnmPosMdf;
		waza.atkStartDist     = data.atkStartDist;     /* 攻撃側開始距離 */
		waza.hitDmgType_Single = data.hitDmgType_Single; 	/* 被ﾀﾞﾒｰｼﾞﾓｰｼｮﾝﾀｲﾌﾟ(ｼﾝｸﾞﾙ判定技用) */
		waza.hitDmgType_Combo = data.hitDmgType_Combo;		/* 被ﾀﾞﾒｰｼﾞﾓｰｼｮﾝﾀｲﾌﾟ(ｺﾝﾎﾞ技用) */
		waza.atkPow_HP        = data.atkPow_HP;     	/* ﾀﾞﾒｰｼﾞ (HP) */
		waza.atkPow_SP        = data.atkPow_SP; 	    /* ﾀﾞﾒｰｼﾞ (SP) */
		waza.atkPow_Neck      = data.atkPow_Neck;     /* ﾀﾞﾒｰｼﾞ (ｽﾀﾐﾅ-首) */
		waza.atkPow_Arm       = data.atkPow_Arm;     /* ダメージ (ｽﾀﾐﾅ-腕) */
		waza.atkPow_Waist     = data.atkPow_Waist;     /* ﾀﾞﾒｰｼﾞ (ｽﾀﾐﾅ-腰) */
		waza.atkPow_Leg       = data.atkPow_Leg;     /* ダメージ (ｽﾀﾐﾅ-足) */
		waza.atkPow_BP        = data.atkPow_BP;     /* ﾀﾞﾒｰｼﾞ (BP) */
		waza.atkPrmType_Main  = data.atkPrmType_Main;    /* 攻撃側判定ﾊﾟﾗﾒｰﾀ 主成分 */
		waza.atkPrmType_Sub   = data.atkPrmType_Sub;     /* 攻撃側判定ﾊﾟﾗﾒｰﾀ 従成分 */
		waza.defPrmType_Main  = data.defPrmType_Main;    /* 受け側判定ﾊﾟﾗﾒｰﾀ 主成分 */
		waza.defPrmType_Sub   = data.defPrmType_Sub;     /* 受け側判定ﾊﾟﾗﾒｰﾀ 従成分 */
		waza.suicideDamage_HP   = data.suicideDamage_HP;   /* 自滅時ﾀﾞﾒｰｼﾞ値 HP */
		waza.suicideDamage_SP   = data.suicideDamage_SP;   /* 自滅時ﾀﾞﾒｰｼﾞ値 SP */
		waza.suicideDamage_Neck = data.suicideDamage_Neck; /* 自滅時ﾀﾞﾒｰｼﾞ値 (ｽﾀﾐﾅ-首) */
		waza.suicideDamage_Arm  = data.suicideDamage_Arm; /* 自滅時ﾀﾞﾒｰｼﾞ値 (ｽﾀﾐﾅ-腕) */
		waza.suicideDamage_Waist= data.suicideDamage_Waist;/* 自滅時ﾀﾞﾒｰｼﾞ値 (ｽﾀﾐﾅ-腰) */
		waza.suicideDamage_Leg  = data.suicideDamage_Leg; /* 自滅時ﾀﾞﾒｰｼﾞ値 (ｽﾀﾐﾅ-足) */
		waza.bleedingRate     = data.bleedingRate;     /* 流血率 */
		waza.anmLoopTimes     = data.anmLoopTimes;                     /* アニメーションループ回数 */
		waza.flyRangeDist     = data.flyRangeDist;     /* 飛距離 */
		waza.flyFrm			  = data.flyFrm;              /* 飛行時間 */
		waza.flyV0			  = data.flyV0;               /* 初期速度 */
		waza.flyStartY		  = data.flyStartY;           /* 開始の高度 */
		waza.flyEndY			  = data.flyEndY;             /* 終了の高度 */
		waza.winningTechDispType   = data.winningTechDispType;   /* 得意技表示判別ﾌﾗｸﾞ */
		waza.artPoint   = data.artPoint;   /* 芸術点 */
		waza.cheerLevel   = data.cheerLevel;   /* 声援レベル(0-200) */
		waza.cheerType   = data.cheerType;   /* 声援種類 */
		waza.ropeEscapeDir     = data.ropeEscapeDir;     /* ロープ逃げ時、場外の向き 1:右 -1:左 */
		waza.reversalSkillType = data.reversalSkillType; /* 必殺逆転技種別 */
		waza.reversalRateType  = data.reversalRateType;  /* 必殺逆転成功率 */

		// i is declared outside the loops so the reset loop continues from anmNum. For example,
		// with anmNum 3, slots 0 to 2 are copied and 3 to 15 are reset.
		int i = 0;

		// 設定されているアニメ情報は、「直値」で設定
		// 注）近い未来、アニメ情報毎にﾃﾞｰﾀ管理されるとき、
		// 変更必要が必要。
		for(i = 0; i < waza.anmNum; i++) {
			WrestlerAnmData anim = waza.anmData[i];
			WrestlerAnmData wanim = data.anmData[i];
			SetToolWrestlerData(anim, wanim);
		}

		// 残りはNULL
		for(;i < 16; i++) {
			waza.anmData[i] = new WrestlerAnmData();
			waza.anmData[i].formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
			for (int k = 0; k < Wmt_AnimListConst.ListDataMax + 1; k++)
			{
				waza.anmData[i].formDispList[k] = new FormDispInfo();
				waza.anmData[i].formDispList[k].formPartsList = new FormPartsData[20];
				for (int j = 0; j < 20; j++)
				{
					waza.anmData[i].formDispList[k].formPartsList[j] = new FormPartsData();
					waza.anmData[i].formDispList[k].formPartsList[j].texKind = PartsTexEnum.Unknown;
				}
			}
		}
	}

	/// <summary>
	/// Copies an animation's fields into the existing object. Its first formNum frames are filled
	/// by SetToolFormDispInfo, and the rest, up to ListDataMax inclusive, become fresh empty
	/// frames.
	/// </summary>
	void SetToolWrestlerData(WrestlerAnmData anim, WrestlerAnmData data)
	{
		anim.formNum               = data.formNum;
		anim.loopReturnPoint       = data.loopReturnPoint;
		anim.loopReturnTo          = data.loopReturnTo;
		anim.fallTiming            = data.fallTiming;         /* ﾀﾞｳﾝ猶予ﾌﾚｰﾑ */
		anim.terrainColType        = data.terrainColType;     /* 地形当たりﾀｲﾌﾟ */
		anim.atkColPos             = data.atkColPos;          /* 攻撃判定位置(3D) */
		anim.atkColSize            = data.atkColSize;         /* 攻撃判定サイズ */
		anim.atkColAng             = data.atkColAng;          /* 攻撃判定向き角 */

		anim.hitSE					= data.hitSE;
		anim.cheerLevel				= data.cheerLevel;   /* 声援レベル(0-200) */
		anim.anmStartState			= data.anmStartState;	// アニメーションスタート時の状態
		anim.anmEndState			= data.anmEndState;	// アニメーションエンド時の状態

		int j = 0;
		for (j = 0; j < anim.formNum; j++)
		{
			FormDispInfo disp = anim.formDispList[j];
			FormDispInfo disp_data = data.formDispList[j];
			SetToolFormDispInfo(disp, disp_data);
		}
		for (; j < Wmt_AnimListConst.ListDataMax + 1; j++)
		{
			anim.formDispList[j] = new FormDispInfo();
			anim.formDispList[j].formPartsList = new FormPartsData[20];
			for (int k = 0; k < 20; k++)
			{
				anim.formDispList[j].formPartsList[k] = new FormPartsData();
				anim.formDispList[j].formPartsList[k].texKind = PartsTexEnum.Unknown;
			}
		}
	}

	/// <summary>
	/// Copies a frame's display fields. The parts come from the form that formIdx points to, not
	/// from data's own parts list.
	/// </summary>
	void SetToolFormDispInfo(FormDispInfo disp, FormDispInfo data)
	{
		disp.centerPos   = data.centerPos;
		disp.formIdx     = data.formIdx;     /* 形状ｲﾝﾃﾞｯｸｽ   -1:NULL */
		disp.formOfsPos  = data.formOfsPos;  /* 形状位置補正値 */
		disp.dispFrm     = data.dispFrm;     /* 表示ﾌﾚｰﾑ数:0で表示終了 */
		disp.formPri     = data.formPri;     /* 形状の優先ﾚｲﾔｰ(aﾚｲﾔｰで処理(0:優先度低l32:優先度高)) */
		disp.ringPri     = data.ringPri;
		disp.dir_LR      = data.dir_LR;      /* 左右(右基準 1:左右反転する -1:=左右反転しない) */
		disp.dir_UD      = data.dir_UD;      /* 上下(右基準 1:左右反転する -1:=左右反転しない) */
		disp.altitude    = data.altitude;    /* 投影対象の高さ（0が地表） */
		disp.seID        = data.seID;        /* SE番号 */
		disp.effectID    = data.effectID;    /* ｴﾌｪｸﾄ番号 */
		disp.ringVibration = data.ringVibration; /* ﾘﾝｸﾞ振動強弱 */
		disp.flags       = data.flags;       /* ﾌﾗｸﾞ */
		disp.seLevel     = data.seLevel;     /* ボリューム */

		// 設定されているフレーム情報は、「形状シートNo」「位置補正値」のみ
		// 注）近い未来、フレーム毎にﾃﾞｰﾀ管理されるとき、
		// 変更必要が必要。
		FormData frm = GetFormData(disp.formIdx);
		int num = (frm != null) ? frm.partsNum : 0;
		int j = 0;
		for (j = 0; j < num; j++)
			SetFormPartsData(disp.formPartsList[j], frm.formPartsList[j]);
		for (; j < 20; j++)
		{
			disp.formPartsList[j] = new FormPartsData();
			disp.formPartsList[j].texKind = PartsTexEnum.Unknown;
		}
	}

	/// <summary>
	/// Overwrites the fields of the existing parts object field by field.
	/// </summary>
	void SetFormPartsData(FormPartsData parts, FormPartsData data)
	{
		parts.texKind    = data.texKind;
		parts.cellIdx    = data.cellIdx;
		parts.flags      = data.flags;
		parts.pri        = data.pri;
		parts.ang 		 = data.ang;
		parts.pos        = data.pos;
		parts.scale      = data.scale;
	}

	public void AddFormNum(int form_idx)
	{
		// Area number is the global index divided by 100000. For example, 250017 increases
		// FormData[2].formNum.
		switch(form_idx / 100000) {
		case 0: AddFormNum(FormData[0]); break;
		case 1: AddFormNum(FormData[1]); break;
		case 2: AddFormNum(FormData[2]); break;
		case 3: AddFormNum(FormData[3]); break;
		case 4: AddFormNum(FormData[4]); break;
		case 5: AddFormNum(FormData[5]); break;
		case 6: AddFormNum(FormData[6]); break;
		case 7: AddFormNum(FormData[7]); break;
		case 8: AddFormNum(FormData[8]); break;
		case 9: AddFormNum(FormData[9]); break;
		case 10: AddFormNum(FormData[10]); break;
		default:
			break;
		}
	}

	/// <summary>
	/// Increases the area's form count by one.
	/// </summary>
	void AddFormNum(Wmt_ToolFormFileHeader header)
	{
		header.formNum++;
	}

	/// <summary>
	/// Creates every missing area from 1 through area, using the same layout and start index as
	/// Start. Areas that already exist are left untouched.
	/// </summary>
	public void InitializeWorkArea(int area)
	{
		Wmt_WindowsMenuContext _menu = Wmt_WindouwsMenuSetting.Context;
		if(area > _menu.menu.workareanum) {
			return;
		}

		for(int i = 1; i <= area; i++) {
			Wmt_ToolFormFileHeader data = FormData[i];
			if(data != null) {
				continue;
			}

			data = new Wmt_ToolFormFileHeader();
			data.startFormIdx = i * 100000;
			data.formNum = 0;
			data.formList = new FormData[Wmt_DataDefine.FormNumMax];
			for (int idx = 0; idx < Wmt_DataDefine.FormNumMax; idx++)
			{
				data.formList[idx] = new FormData();
				data.formList[idx].formPartsList = new FormPartsData[20];
				for (int j = 0; j < 20; j++)
				{
					data.formList[idx].formPartsList[j] = new FormPartsData();
					data.formList[idx].formPartsList[j].pos = new Vector2[5];
					data.formList[idx].formPartsList[j].texKind = PartsTexEnum.Unknown;
				}
			}
			FormData[i] = data;
		}
	}

    
	/// <summary>
	/// Puts the scene into FadeOut, which Update polls each frame to start the exit.
	/// </summary>
	public void SetFadeState(StateEnum fade)
	{
		State = StateEnum.FadeOut;
	}

	/// <summary>
	/// Loads the scene in the background but holds activation until loading is done, then allows
	/// the switch.
	/// </summary>
	IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		
		// この時点では、シーンは100%ロードされない
		async.allowSceneActivation = false;

		// 100%ロードされるまでアクティベーションはしない
		while (async.progress < 0.9f)
		{
			// A zero-second wait yields until a later frame, so the check runs about once per
			// frame.
			yield return new WaitForSeconds(0.0f);
		}
		
		// シーンのロードが100%ロードされたので、切り替える許可をする
		async.allowSceneActivation = true;
		yield return async;
	}
};
