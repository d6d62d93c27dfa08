/*
 * Fills an NGUI wrestler-profile panel and drives the 3D wrestler drawing shown beside it, using
 * the current progress data. Awake finds every child widget by path, Start writes the localized
 * item titles, and Update_WrestlerInfo clears the panel and then fills in belts, profile, skills,
 * ranks, state badges, body-part colours and costume count for one wrestler. Redrawing the model
 * is deferred: InitView and Update_WrestlerInfo store a timer, wrestler and costume, and
 * UpdateWrestlerView, called by the owner each frame, applies them once the timer expires. Update
 * handles dismissal: after input is enabled, a key press starts a half-second countdown that
 * erases the drawing and then fades the panel out.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Dialog_OrgWrestlerInfo : MonoBehaviour
{
	private const int BELT_MAX = 4;
	/// <summary>
	/// Points at whichever instance ran Awake last.
	/// </summary>
	public static Dialog_OrgWrestlerInfo inst;
	[SerializeField] private GameObject Obj_WrestlerInfo_Control = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_ShortName = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Name = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_SpSkill = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Skill1 = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Skill2 = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Skill3 = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Skill4 = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_BirthDay = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_BirthPlace = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_WeightHeight = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_OrgName = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_GroupName = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Attack = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Defense = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Condition = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Mp = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Style = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Popularity = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_State = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Trust = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_ShortName_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_BirthPlace_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_BirthDay_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_WeightHeight_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_SpSkill_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Skill_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_OrgName_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_GroupName_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Attack_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Defense_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Condition_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Mp_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Style_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Popularity_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_State_Title = null;
	[SerializeField] private GameObject Obj_WrestlerInfo_Trust_Title = null;
	[SerializeField] private GameObject Obj_PerformanceState = null;
	[SerializeField] private GameObject Obj_ParticipationState = null;
	[SerializeField] private GameObject Obj_HospitalState = null;
	[SerializeField] private GameObject Obj_TraningState = null;
	[SerializeField] private GameObject Obj_State = null;
	[SerializeField] private GameObject Obj_Neck = null;
	[SerializeField] private GameObject Obj_Arm = null;
	[SerializeField] private GameObject Obj_Chest = null;
	[SerializeField] private GameObject Obj_Leg = null;
	/// <summary>
	/// These four arrays are replaced in Awake by six-slot arrays, one entry per "Belt/beltN"
	/// child; only the first BELT_MAX slots are ever shown.
	/// </summary>
	[SerializeField] private GameObject[] Obj_BeltBase = null;
	[SerializeField] private GameObject[] Obj_BeltBaseHilight = null;
	[SerializeField] private GameObject[] Obj_BeltPlate = null;
	[SerializeField] private GameObject[] Obj_BeltPlateHilight = null;
	[SerializeField] private GameObject Obj_CostumeInfoBase = null;
	[SerializeField] private GameObject Obj_CostumeInfoPlate = null;
	[SerializeField] private GameObject Obj_CostumeInfoLabel = null;
	private GameObject Obj_Base_Plane;
	/// <summary>
	/// Pending model redraw: while the timer is positive, UpdateWrestlerView counts it down and
	/// then draws the stored wrestler and costume, or hides the drawing when the stored ID is
	/// negative.
	/// </summary>
	public float WrestlerDraw_SelectDelay = 0;
	public WrestlerID WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
	public int WrestlerDraw_SelectDelay_Costume = 0;
	/// <summary>
	/// Enables the dismiss handling in Update; Update_AlphaAnim clears it once the fade-out ends.
	/// </summary>
	public bool flg_Input = false;
	private bool flg_alpha = false;
	private float Plane_alpha = 0;
	/// <summary>
	/// Shared by Update and DeleteCount: it first measures time since input was enabled, which
	/// blocks key presses for 0.1 s, then is reset to time the half-second erase countdown.
	/// </summary>
	private float delay = 0;
	private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;
	private WrestlerDraw_Dialog.POS_TYPE pos_type;
	private Ngui_Lib ngui;

	void Awake()
	{
		inst = this;
		// Every lookup below dereferences Find's result, so a renamed or missing child stops Awake
		// with a NullReferenceException.
		Obj_Base_Plane = this.transform.Find("Plane_CharacterInfo").gameObject;
		// label
		Obj_WrestlerInfo_ShortName_Title = Obj_Base_Plane.transform.Find("Wrestler_ShortName_Title").gameObject;
		Obj_WrestlerInfo_BirthPlace_Title = Obj_Base_Plane.transform.Find("Label_BirthPlace_Title").gameObject;
		Obj_WrestlerInfo_BirthDay_Title = Obj_Base_Plane.transform.Find("Label_BirthDay_Title").gameObject;
		Obj_WrestlerInfo_WeightHeight_Title = Obj_Base_Plane.transform.Find("Label_HeightWeight_Title").gameObject;
		Obj_WrestlerInfo_SpSkill_Title = Obj_Base_Plane.transform.Find("SkillSp_Label_Title").gameObject;
		Obj_WrestlerInfo_Skill_Title = Obj_Base_Plane.transform.Find("Skill_Label_Title").gameObject;
		Obj_WrestlerInfo_OrgName_Title = Obj_Base_Plane.transform.Find("Org_Name_Title").gameObject;
		Obj_WrestlerInfo_GroupName_Title = Obj_Base_Plane.transform.Find("Group_Name_Title").gameObject;
		Obj_WrestlerInfo_Attack_Title = Obj_Base_Plane.transform.Find("Attack_Title").gameObject;
		Obj_WrestlerInfo_Defense_Title = Obj_Base_Plane.transform.Find("Defense_Title").gameObject;
		Obj_WrestlerInfo_Condition_Title = Obj_Base_Plane.transform.Find("Condition_Title").gameObject;
		Obj_WrestlerInfo_Mp_Title = Obj_Base_Plane.transform.Find("Mp_Title").gameObject;
		Obj_WrestlerInfo_Style_Title = Obj_Base_Plane.transform.Find("Style_Title").gameObject;
		Obj_WrestlerInfo_Popularity_Title = Obj_Base_Plane.transform.Find("Popularity_Title").gameObject;
		Obj_WrestlerInfo_State_Title = Obj_Base_Plane.transform.Find("State_Title").gameObject;
		Obj_WrestlerInfo_Trust_Title = Obj_Base_Plane.transform.Find("Trust_Title").gameObject;
		// 選手情報
		Obj_WrestlerInfo_Control = Obj_Base_Plane.transform.Find("ControlType").gameObject;
		Obj_WrestlerInfo_Name = Obj_Base_Plane.transform.Find("Wrestler_Name").gameObject;
		Obj_WrestlerInfo_ShortName = Obj_Base_Plane.transform.Find("Wrestler_ShortName").gameObject;
		Obj_WrestlerInfo_BirthPlace = Obj_Base_Plane.transform.Find("Label_BirthPlace").gameObject;
		Obj_WrestlerInfo_BirthDay = Obj_Base_Plane.transform.Find("Label_BirthDay").gameObject;
		Obj_WrestlerInfo_WeightHeight = Obj_Base_Plane.transform.Find("Label_HeightWeight").gameObject;
		Obj_WrestlerInfo_SpSkill = Obj_Base_Plane.transform.Find("SkillSp_Label").gameObject;
		Obj_WrestlerInfo_Skill1 = Obj_Base_Plane.transform.Find("Skill1_Label").gameObject;
		Obj_WrestlerInfo_Skill2 = Obj_Base_Plane.transform.Find("Skill2_Label").gameObject;
		Obj_WrestlerInfo_Skill3 = Obj_Base_Plane.transform.Find("Skill3_Label").gameObject;
		Obj_WrestlerInfo_Skill4 = Obj_Base_Plane.transform.Find("Skill4_Label").gameObject;
		Obj_WrestlerInfo_OrgName = Obj_Base_Plane.transform.Find("Org_Name").gameObject;
		Obj_WrestlerInfo_GroupName = Obj_Base_Plane.transform.Find("Group_Name").gameObject;
		// ステータス
		Obj_WrestlerInfo_Attack = Obj_Base_Plane.transform.Find("Attack").gameObject;
		Obj_WrestlerInfo_Defense = Obj_Base_Plane.transform.Find("Defense").gameObject;
		Obj_WrestlerInfo_Condition = Obj_Base_Plane.transform.Find("Condition").gameObject;
		Obj_WrestlerInfo_Mp = Obj_Base_Plane.transform.Find("Mp").gameObject;
		Obj_WrestlerInfo_Style = Obj_Base_Plane.transform.Find("Style").gameObject;
		Obj_WrestlerInfo_Popularity = Obj_Base_Plane.transform.Find("Popularity").gameObject;
		Obj_WrestlerInfo_State = Obj_Base_Plane.transform.Find("State").gameObject;
		Obj_WrestlerInfo_Trust = Obj_Base_Plane.transform.Find("Trust").gameObject;
		// 状態
		Obj_PerformanceState = Obj_Base_Plane.transform.Find("Performance").gameObject;
		Ngui_Lib.setText(Obj_PerformanceState.transform.Find("label").gameObject, FP_ProgressData.Get_EntryLabel());
		Obj_ParticipationState = Obj_Base_Plane.transform.Find("Participation").gameObject;
		Obj_HospitalState = Obj_Base_Plane.transform.Find("Hospital").gameObject;
		Obj_TraningState = Obj_Base_Plane.transform.Find("Traning").gameObject;
		// 画像
		Obj_State = Obj_Base_Plane.transform.Find("State/condition").gameObject;
		Obj_Neck = Obj_Base_Plane.transform.Find("State/neck").gameObject;
		Obj_Arm = Obj_Base_Plane.transform.Find("State/arm").gameObject;
		Obj_Chest = Obj_Base_Plane.transform.Find("State/chest").gameObject;
		Obj_Leg = Obj_Base_Plane.transform.Find("State/leg").gameObject;
		// ベルト情報
		Obj_BeltBase = new GameObject[6];
		Obj_BeltBaseHilight = new GameObject[6];
		Obj_BeltPlate = new GameObject[6];
		Obj_BeltPlateHilight = new GameObject[6];
		for (int i = 0; i < Obj_BeltBase.Length; i++)
		{
			Obj_BeltBase[i] = Obj_Base_Plane.transform.Find("Belt/belt" + (i + 1)).gameObject;
			Obj_BeltBaseHilight[i] = Obj_Base_Plane.transform.Find("Belt/belt" + (i + 1) + "/belt_Hilight").gameObject;
			Obj_BeltPlate[i] = Obj_Base_Plane.transform.Find("Belt/belt" + (i + 1) + "/plate").gameObject;
			Obj_BeltPlateHilight[i] = Obj_Base_Plane.transform.Find("Belt/belt" + (i + 1) + "/plate_Hilight").gameObject;
			Obj_BeltBase[i].SetActive(false);
		}
		Obj_CostumeInfoBase = Obj_Base_Plane.transform.Find("CostumeInfo").gameObject;
		Obj_CostumeInfoLabel = Obj_Base_Plane.transform.Find("CostumeInfo/Label").gameObject;
		Obj_CostumeInfoPlate = Obj_Base_Plane.transform.Find("CostumeInfo/BasePlane").gameObject;
		Obj_CostumeInfoBase.SetActive(false);
		// The drawing component must sit on the same GameObject as this script.
		script_WrestlerDraw_Dialog = this.gameObject.GetComponent<WrestlerDraw_Dialog>();
		ngui = Menu_ResourceManager.Get_Ngui();

	}

	void Start()
	{
		delay = 0;
		
		// Positions in these arrays are the column indices into the string tables; the null at
		// index 1 leaves that table entry unused while keeping the later titles aligned with their
		// columns.
		GameObject[] itemsAreMax3 = new[] { Obj_WrestlerInfo_ShortName_Title, null, Obj_WrestlerInfo_BirthPlace_Title, Obj_WrestlerInfo_BirthDay_Title, Obj_WrestlerInfo_WeightHeight_Title, Obj_WrestlerInfo_SpSkill_Title, Obj_WrestlerInfo_Skill_Title };
		GameObject[] itemsAreMax3to5 = new[] { Obj_WrestlerInfo_OrgName_Title, Obj_WrestlerInfo_GroupName_Title, Obj_WrestlerInfo_Attack_Title, Obj_WrestlerInfo_Defense_Title, Obj_WrestlerInfo_Condition_Title, Obj_WrestlerInfo_Mp_Title, Obj_WrestlerInfo_Style_Title, Obj_WrestlerInfo_Popularity_Title, Obj_WrestlerInfo_State_Title, Obj_WrestlerInfo_Trust_Title };


		// The language enum value is used directly as the first index into both tables.
		int lang = (int)SaveData.inst.optionSettings.language;
		for (int i = 0; i < itemsAreMax3.Length; i++) {
			if (itemsAreMax3[i] != null) {
				Ngui_Lib.setText(itemsAreMax3[i], StringData.WrestlerEdit_InfoItems[lang, i]);
			}
		}
		for (int i = 0; i < itemsAreMax3to5.Length; i++) { 
			if (itemsAreMax3to5[i] != null) {
				Ngui_Lib.setText(itemsAreMax3to5[i], FP_StringData.BookMatch_WrestlerInfoItems[lang, i]);
			}
		}
	}

	public void InitView(WrestlerID wrestler_no, WrestlerDraw_Dialog.POS_TYPE pos, int cos_no = 0)
	{
		this.pos_type = pos;
		// The model is drawn at once with costume 0, and after 0.1 s UpdateWrestlerView redraws it
		// with cos_no.
		WrestlerDraw_SelectDelay = 0.1f;
		WrestlerDraw_SelectDelay_WresetlerId = wrestler_no;
		WrestlerDraw_SelectDelay_Costume = cos_no;
		script_WrestlerDraw_Dialog.Draw(true);
		script_WrestlerDraw_Dialog.Set(0, wrestler_no, pos_type, 0, PlDirEnum.Right);
	}

	/// <summary>
	/// Every call first blanks all labels and hides all badges, belts and body parts, so fields a
	/// wrestler lacks stay empty rather than showing the previous wrestler's values.
	/// </summary>
	public void Update_WrestlerInfo(WrestlerID wid, bool flg_view = false, int cos_no = 0, bool entried = false)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		// ラベル初期化
		Ngui_Lib.setText(Obj_WrestlerInfo_Name, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_ShortName, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_BirthDay, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_BirthPlace, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_WeightHeight, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_SpSkill, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Skill1, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Skill2, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Skill3, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Skill4, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_OrgName, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_GroupName, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Attack, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Defense, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Condition, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Mp, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Style, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Popularity, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_State, string.Empty);
		Ngui_Lib.setText(Obj_WrestlerInfo_Trust, string.Empty);
		// 非表示
		Obj_PerformanceState.SetActive(false);
		Obj_ParticipationState.SetActive(false);
		Obj_HospitalState.SetActive(false);
		Obj_TraningState.SetActive(false);
		Obj_State.SetActive(false);
		Obj_Neck.SetActive(false);
		Obj_Arm.SetActive(false);
		Obj_Chest.SetActive(false);
		Obj_Leg.SetActive(false);
		for (int i = 0; i < Obj_BeltBase.Length; i++)
		{
			Obj_BeltBase[i].SetActive(false);
		}
		// 選手がいない
		if (wid == WrestlerID.Invalid)
		{
			// With no wrestler, a short timer is scheduled with the invalid ID so the next
			// UpdateWrestlerView after it expires hides the drawing.
			WrestlerDraw_SelectDelay = 0.01f;
			WrestlerDraw_SelectDelay_WresetlerId = wid;
			WrestlerDraw_SelectDelay_Costume = 0;
			return;
		}
		// ベルト情報
		List<TitleMatch_Record_Data> rec_list = new List<TitleMatch_Record_Data>();
		// Collects the latest match record of every belt this wrestler is listed on; the inner
		// loop covers holder slots 0 through playerNum inclusive, and belts without any record are
		// skipped.
		for (int i = 0; i < pd.org_belt.Count; i++)
		{
			TitleMatch_Data data = pd.org_belt[i].data;
			for (int ii = 0; ii < (int)data.playerNum + 1; ii++)
			{
				// 同じ選手
				if (wid != data.wrestlerID[ii])
				{
					continue;
				}
				// 最終防衛データを取得
				TitleMatch_Record_Data rec = data.GetLatestMatchRecord();
				if (rec == null)
				{
					break;
				}
				rec_list.Add(rec);
				break;
			}
		}
		// Sorts by defense count, highest first: counts 5, 2 and 7 give the order 7, 5, 2.
		rec_list.Sort((x, y) => y.DefenseCount - x.DefenseCount);
		List<TitleMatch_Data> sort_data_list = new List<TitleMatch_Data>();
		// Maps each sorted record back to its belt by comparing it with the last entry of every
		// belt's record list, so belt data ends up in the same defense order.
		for (int i = 0; i < rec_list.Count; i++)
		{
			foreach (var belt in pd.org_belt)
			{
				if (belt.data.titleMatch_Record_Data.Count == 0)
				{
					continue;
				}
				TitleMatch_Record_Data latest = belt.data.titleMatch_Record_Data[belt.data.titleMatch_Record_Data.Count - 1];
				// ソート後と比較
				if (rec_list[i] != latest)
				{
					continue;
				}
				sort_data_list.Add(belt.data);
			}
		}
		int sort_cnt = 0;
		// Shows at most BELT_MAX belts; sort_cnt always equals i here, so the belt at sorted
		// position i goes into slot i.
		for (int i = 0; i < BELT_MAX; i++)
		{
			// もうないからここで抜ける
			if (sort_data_list.Count == i)
			{
				break;
			}
			Obj_BeltBase[sort_cnt].SetActive(true);
			TitleMatch_Data data = sort_data_list[i];
			// 台座
			string base_name = "Belt_0" + data.baseType;
			ngui.changeTexture(Obj_BeltBase[sort_cnt], base_name);
			Ngui_Lib.change_color(Obj_BeltBase[sort_cnt], data.baseColor);
			// ハイライト 仮
			ngui.changeTexture(Obj_BeltBaseHilight[sort_cnt], "Hi_" + base_name);

			// プレート
			string plate_name = "BeltPlate_0" + data.plateType;
			ngui.changeTexture(Obj_BeltPlate[sort_cnt], plate_name);
			Ngui_Lib.change_color(Obj_BeltPlate[sort_cnt], data.plateColor);
			// ハイライト 仮
			ngui.changeTexture(Obj_BeltPlateHilight[sort_cnt], "Hi_" + plate_name);

			sort_cnt++;
		}

		// パラメータデータ
		WrestlerParam param = FacilityData.GetWrestlerParam_AppliedFacilityEffects(wid);
		FP_WrestlerData wrestler = pd.GetFPWrestlerData(wid);

		// プロフィールパラメータ
		WRS_PROF prof = pd.OrgWrsGetProfile(param, wrestler);
		// With no parameters the panel keeps its blank labels and no model redraw is scheduled,
		// although the belts above stay visible.
		if (param == null)
		{ 
		   return;
		}
		string nickname = param.nickName;
		string fullname = pd.GetWrestlerName(wid);
		Ngui_Lib.setText(Obj_WrestlerInfo_Name, fullname);
		Ngui_Lib.setText(Obj_WrestlerInfo_ShortName, nickname);
		string birth_day = prof.month + "/" + prof.day + "/" + prof.year;
		// Language 0 shows year/month/day; any other language shows month/day/year.
		if ((int)SaveData.inst.optionSettings.language == 0)
		{
			birth_day = prof.year + "/" + prof.month + "/" + prof.day;
		}
		// 生年月日不明？
		if (prof.year == 1899)
		{
			string[] unknown = new[] { "不明", "Unknown" };
			birth_day = unknown[(int)SaveData.inst.optionSettings.language];
		}
		else
		{
			// The in-game year is offset from a fixed base year: game year 1 gives 2019, game year
			// 3 gives 2021.
			int geo = 2019 + pd.date.year - 1;
			int age = geo - prof.year;
			// Only the month is compared, so in the birth month the birthday already counts as
			// passed: born in month 6 of 1990, viewed in game year 3 month 5, gives 2021 − 1990 −
			// 1 = 30.
			if (pd.date.month < prof.month)
			{
				age--;
			}
			birth_day += String.Format(" ({0})", age);
		}
		Ngui_Lib.setText(Obj_WrestlerInfo_BirthDay, birth_day);
		Ngui_Lib.setText(Obj_WrestlerInfo_BirthPlace, prof.country);
		string body_size = GlobalParam.BodySize(prof.height, prof.weight);
		if (param.weightClass == WeightClassEnum.Heavy)
		{
			body_size += " (H)";
		}
		if (param.weightClass == WeightClassEnum.Junior)
		{
			body_size += " (J)";
		}
		Ngui_Lib.setText(Obj_WrestlerInfo_WeightHeight, body_size);
		int index = 0;
		// Scans 91 skill slots and skips empty ones. SpecialMove slots fill the four Skill labels
		// in order, and any fifth one or later is counted but not shown. Every other occupied slot
		// writes the critical-move name to the SpSkill label, so the same text is set once per
		// such slot.
		for (int i = 0; i < 91; i++)
		{
			SkillID skill_id = SkillID.Empty;
			skill_id = param.skillSlot[i];
			if (param.skillAttr[i] == SkillSlotAttr.None)
			{
				continue;
			}
			string name = DataBase.GetSkillName(skill_id);
			if (param.skillAttr[i] == SkillSlotAttr.SpecialMove)
			{
				switch (index)
				{
					case 0:
						Ngui_Lib.setText(Obj_WrestlerInfo_Skill1, name);
						break;
					case 1:
						Ngui_Lib.setText(Obj_WrestlerInfo_Skill2, name);
						break;
					case 2:
						Ngui_Lib.setText(Obj_WrestlerInfo_Skill3, name);
						break;
					case 3:
						Ngui_Lib.setText(Obj_WrestlerInfo_Skill4, name);
						break;
				}
				index++;
			}
			else
			{
				Ngui_Lib.setText(Obj_WrestlerInfo_SpSkill, DataBase.GetCriticalMoveName(wid));
			}
		}

		int org_id = pd.GetWrestlerOrgID(wid);
		Ngui_Lib.setText(Obj_WrestlerInfo_OrgName, pd.Get_OrgName(org_id, 0, true));
		Ngui_Lib.setText(Obj_WrestlerInfo_GroupName, Get_GroupName(org_id, wid));
		Ngui_Lib.setText(Obj_WrestlerInfo_Attack, Get_ParamRank(param, false));
		Ngui_Lib.setText(Obj_WrestlerInfo_Defense, Get_ParamRank(param, true));
		Ngui_Lib.setText(Obj_WrestlerInfo_Condition, Get_ConditionName(wrestler));
		int mp = wrestler.Get_Saraly();
		string mp_str = FP_StringData.GetMoneyString(mp, true);
		Ngui_Lib.setText(Obj_WrestlerInfo_Mp, mp_str);
		Ngui_Lib.setText(Obj_WrestlerInfo_Style, Get_StyleName(wrestler));
		Ngui_Lib.setText(Obj_WrestlerInfo_Popularity, Get_Popularity(wrestler));
		Ngui_Lib.setText(Obj_WrestlerInfo_State, Get_StateName(wrestler.state));
		// A negative org ID means the wrestler belongs to no organization, so trust shows "---";
		// the group name is empty in that case too.
		if (org_id < 0)
		{
			Ngui_Lib.setText(Obj_WrestlerInfo_Trust, "---");
		}
		else
		{
			Ngui_Lib.setText(Obj_WrestlerInfo_Trust, FP_ProgressData.Get_Rank(wrestler.trust) + "");
		}
		// 状態
		Set_StateLabel_Object(wrestler, entried);
		// 肉体情報
		Obj_State.SetActive(true);
		Obj_Neck.SetActive(true);
		Obj_Arm.SetActive(true);
		Obj_Chest.SetActive(true);
		Obj_Leg.SetActive(true);
		Set_PartsSprite(wrestler);
		// コスチューム情報
		Update_CostumeInfo(wid, cos_no);

		// Pass flg_view true to refresh the labels without scheduling a model redraw, which leaves
		// any pending one untouched.
		if (!flg_view)
		{
			WrestlerDraw_SelectDelay = GlobalParam.WRESTLER_DRAW_WAIT;
			WrestlerDraw_SelectDelay_WresetlerId = wid;
			WrestlerDraw_SelectDelay_Costume = cos_no;
		}
	}

	/// <summary>
	/// Returns the name of the first group in the wrestler's organization whose member list
	/// contains the wrestler, or an empty string when the wrestler has no organization or no group.
	/// </summary>
	private string Get_GroupName(int org_id, WrestlerID wrestler_id)
	{
		if (org_id < 0)
		{
			return string.Empty;
		}
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		FP_OrgData cur_org = pd.orgList[org_id];
		for (int i = 0; i < cur_org.group.Count; i++)
		{
			FP_GroupData group = cur_org.group[i];
			foreach (WrestlerID player in group.wrestler)
			{
				if (player != wrestler_id)
				{
					continue;
				}
				return cur_org.Get_GroupName(i, 0);
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Sums ten attack values, or ten defense values when flg_select is true, each plus one, so the
	/// total is at least 10 for non-negative values. Each band is ten wide except D: all values 3
	/// give 40, which is "C", and all values 8 give 90, which is "A+".
	/// </summary>
	private string Get_ParamRank(WrestlerParam param, bool flg_select)
	{
		int param_total = 0;
		for (int i = 0; i < 10; i++)
		{
			if (flg_select)
			{
				param_total += param.defParam[i] + 1;
			}
			else
			{
				param_total += param.atkParam[i] + 1;
			}
		}
		if (param_total < 20) return "D";
		if (param_total < 31) return "D+";
		if (param_total < 41) return "C";
		if (param_total < 51) return "C+";
		if (param_total < 61) return "B";
		if (param_total < 71) return "B+";
		if (param_total < 81) return "A";
		if (param_total < 91) return "A+";
		return "S";
	}

	/// <summary>
	/// Names only the hospital and training states, in English or Japanese; every other state shows
	/// "---".
	/// </summary>
	private string Get_StateName(FP_WrestlerState state)
	{
		string ret = "---";
		switch (state)
		{
			// 入院中
			case FP_WrestlerState.InHospital:
				ret = SaveData.inst.optionSettings.language == Language.EN ? "Hospitalized" : "入院中";
				break;
			// 武者修行中
			case FP_WrestlerState.Training:
				ret = SaveData.inst.optionSettings.language == Language.EN ? "Training Expedition" : "武者修行中";
				break;
		}
		return ret;
	}

	/// <summary>
	/// Only turns badges on; it relies on Update_WrestlerInfo having hidden all four first. The
	/// match-entry badge shows when the wrestler is entered or when the caller passes entried, and
	/// at most one of the rental, hospital or training badges is added, with its text from
	/// FP_ProgressData.Get_StateName.
	/// </summary>
	private void Set_StateLabel_Object(FP_WrestlerData wd, bool entried)
	{
		// 陣中
		if (wd.isMatchEntry || entried)
		{
			Obj_PerformanceState.SetActive(true);
		}
		string state_name = FP_ProgressData.Get_StateName(wd);
		switch (wd.state)
		{
			// 貸し出し
			case FP_WrestlerState.Renting:
				Obj_ParticipationState.SetActive(true);
				Ngui_Lib.setText(Obj_ParticipationState.transform.Find("label").gameObject, state_name);
				break;
			// 入院中
			case FP_WrestlerState.InHospital:
				Obj_HospitalState.SetActive(true);
				Ngui_Lib.setText(Obj_HospitalState.transform.Find("label").gameObject, state_name);
				break;
			// トレーニング中
			case FP_WrestlerState.Training:
				Obj_TraningState.SetActive(true);
				Ngui_Lib.setText(Obj_TraningState.transform.Find("label").gameObject, state_name);
				break;
		}
	}

	/// <summary>
	/// Uses the style at rank 0, indexed together with the language into the style name table.
	/// </summary>
	private string Get_StyleName(FP_WrestlerData wrestler)
	{
		Language lang = SaveData.inst.optionSettings.language;
		FP_MatchStyle style = wrestler.GetStyleByRank(0);
		return FP_StringData.FP_Style[(int)lang, (int)style];
	}

	/// <summary>
	/// Joins each popularity rank with "/" and drops the trailing separator, for example "A/B/C";
	/// at least one popularity value is needed for that removal.
	/// </summary>
	private string Get_Popularity(FP_WrestlerData wrestler)
	{
		string ret = string.Empty;
		foreach (var pop in wrestler.popularity)
		{
			ret += FP_ProgressData.Get_Rank(pop) + "/";
		}
		ret = ret.Remove(ret.Length - 1, 1);
		return ret;
	}

	/// <summary>
	/// A hospitalized wrestler shows the months left before returning; any other state shows the
	/// condition name from the string table.
	/// </summary>
	private static string Get_ConditionName(FP_WrestlerData wd)
	{
		int lang = (int)SaveData.GetLanguage();
		if (wd.state == FP_WrestlerState.InHospital)
		{
			var format = new[] { "あと{0}ヶ月", "Out on doctor's orders for {0} month." };
			return string.Format(format[lang], wd.comebackCnt_Month);
		}
		
		FP_WrestlerData.Condition condition = wd.GetCondition();
		return FP_StringData.FP_WrestlerCondition[lang, (int)condition];
	}

	/// <summary>
	/// Part indices are fixed: 0 neck, 1 arm, 2 chest, 3 leg, matching both parts_hp and
	/// flg_parts_bom.
	/// </summary>
	private void Set_PartsSprite(FP_WrestlerData wd)
	{
		int pi = 0;
		Color color = Get_PartsColor(wd.parts_hp[pi], wd.flg_parts_bom[pi]);
		Ngui_Lib.change_color(Obj_Neck, color);

		pi = 1;
		color = Get_PartsColor(wd.parts_hp[pi], wd.flg_parts_bom[pi]);
		Ngui_Lib.change_color(Obj_Arm, color);

		pi = 2;
		color = Get_PartsColor(wd.parts_hp[pi], wd.flg_parts_bom[pi]);
		Ngui_Lib.change_color(Obj_Chest, color);

		pi = 3;
		color = Get_PartsColor(wd.parts_hp[pi], wd.flg_parts_bom[pi]);
		Ngui_Lib.change_color(Obj_Leg, color);
	}

	/// <summary>
	/// Red when the bomb flag is set or HP is 40 or less, pure green at exactly 100. Between those,
	/// red rises by 0.05 per missing point (HP 90 gives r 0.5, HP 80 gives r 1.0), and below 80
	/// green also falls by 0.025 per point (HP 60 gives r 2.0, g 0.5).
	/// </summary>
	private Color Get_PartsColor(int parts_hp,bool flg_bom)
	{
		Color ret = Color.green;
		float c = 0;
		// ボム適用
		if (flg_bom || parts_hp <= 40)
		{
			return Color.red;
		}
		
		if (parts_hp == 100)
		{
			return ret;
		}
		c = (100 - parts_hp) * 0.05f;
		ret.r = c;
		// 青は80まで
		if (parts_hp >= 80)
		{
			return ret;
		}
		c = (80 - parts_hp) * 0.025f;
		ret.g -= c;

		return ret;
	}

	public void Show_ControlPad(bool sw)
	{
		Obj_WrestlerInfo_Control.SetActive(sw);
	}

	/// <summary>
	/// An invalid ID counts as zero costumes, which hides the costume plate.
	/// </summary>
	private int GetCostumeNum(WrestlerID wrestler_id)
	{
		if (wrestler_id == WrestlerID.Invalid)
		{
			return 0;
		}
		WrestlerAppearanceData wad = DataBase.GetAppearanceData(wrestler_id);
		return wad.GetCostumeNum();
	}

	/// <summary>
	/// The plate appears only when there are at least two costumes. select_no is zero-based, so
	/// select_no 1 of 3 shows "COSTUME 2 / 3", and flg_active switches to the "on" plate texture.
	/// </summary>
	public void Update_CostumeInfo(WrestlerID wid, int select_no, bool flg_active = false)
	{
		int costume_num = GetCostumeNum(wid);
		if (costume_num < 2)
		{
			Obj_CostumeInfoBase.SetActive(false);
			return;
		}
		Obj_CostumeInfoBase.SetActive(true);
		if (flg_active)
		{
			ngui.changeTexture(Obj_CostumeInfoPlate, "plate_costume_on");
		}
		else
		{
			ngui.changeTexture(Obj_CostumeInfoPlate, "plate_costume");
		}
		Ngui_Lib.setText(Obj_CostumeInfoLabel, "COSTUME " + (select_no + 1) + " / " + costume_num);
	}

	/// <summary>
	/// Full opacity when flg is true, otherwise dimmed to 0.3.
	/// </summary>
	public void Info_Alpha(bool flg = false)
	{
		if (flg)
		{
			Ngui_Lib.change_color_alpha(Obj_Base_Plane, 1.0f);
		}
		else
		{
			Ngui_Lib.change_color_alpha(Obj_Base_Plane, 0.3f);
		}
	}

	/// <summary>
	/// Must be called each frame by the owner, because this script's own Update does not call it.
	/// It consumes the pending redraw set by InitView or Update_WrestlerInfo and then resets the
	/// timer, ID and costume so the redraw happens only once.
	/// </summary>
	public void UpdateWrestlerView()
	{
		if (WrestlerDraw_SelectDelay <= 0)
		{
			return;
		}
		WrestlerDraw_SelectDelay -= Time.deltaTime;
		if (WrestlerDraw_SelectDelay <= 0)
		{
			if (WrestlerDraw_SelectDelay_WresetlerId < 0)
			{
				script_WrestlerDraw_Dialog.Draw(false);
			}
			else
			{
				script_WrestlerDraw_Dialog.Draw(true);
				script_WrestlerDraw_Dialog.Set(0, WrestlerDraw_SelectDelay_WresetlerId, pos_type, WrestlerDraw_SelectDelay_Costume, PlDirEnum.Right);
			}
			WrestlerDraw_SelectDelay = 0;
			WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
			WrestlerDraw_SelectDelay_Costume = 0;
		}
	}

	/// <summary>
	/// Returns true once the fade finishes. Fading in adds ten times the frame time, so it takes
	/// about 0.1 s to reach 1. Fading out multiplies by 0.8 each frame, so from 1 it drops below
	/// 0.02 after 18 frames, then snaps to 0 and disables input handling.
	/// </summary>
	public bool Update_AlphaAnim(bool flg)
	{
		bool ret = false;
		if (!flg)
		{
			Plane_alpha += Time.deltaTime * 10;
			if (Plane_alpha > 1)
			{
				Plane_alpha = 1;
				ret = true;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f)
			{
				flg_Input = false;
				Plane_alpha = 0;
				ret = true;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return ret;
	}

	public void DeleteElement()
	{
		script_WrestlerDraw_Dialog.Erase(0);
		script_WrestlerDraw_Dialog.Close_ParentWindow();
	}

	/**
	 * 名称 : DeleteCount
	 * 機能 : 黒画面の時間カウント
	 * @return bool 処理の終了フラグ
	 */
	private bool DeleteCount()
	{
		if (delay > 0.5f)
		{
			return false;
		}
		delay += Time.deltaTime;
		if (delay < 0.5f)
		{
			return true;
		}
		DeleteElement();
		return true;
	}

	/// <summary>
	/// While input is enabled, delay first accumulates and any key press within its first 0.1 s is
	/// ignored. The first accepted key sets flg_alpha and resets delay for DeleteCount, and later
	/// key presses are ignored. When the countdown ends, the panel fades out frame by frame through
	/// Update_AlphaAnim.
	/// </summary>
	void Update()
	{
		if (flg_Input)
		{
			if (Input.anyKeyDown)
			{
				if (delay < 0.1f)				
				{
					return;
				}
				if (flg_alpha)
				{
					return;
				}
				flg_alpha = true;
				delay = 0;
			}
			if (!flg_alpha)
			{
				delay += Time.deltaTime;
				return;
			}
			if (DeleteCount())
			{
				return;
			}
			// 画像の処理
			Update_AlphaAnim(flg_alpha);
		}
	}
}
