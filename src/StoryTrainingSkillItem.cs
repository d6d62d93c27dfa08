/*
 * One row of the skill list: a name plate that can be highlighted and a gauge showing either
 * progress toward the skill or its status. The list binds the row with SetItem, derives its status
 * from save data with UpdateInfo, and uses SetSelect and IsHit for the cursor and mouse. SetStatus
 * paints the gauge and records the state for GetState.
 */
using System;
using UnityEngine;

public class StoryTrainingSkillItem : MonoBehaviour
{
	private void Awake()
	{
		this.Ngui = Menu_ResourceManager.Get_Ngui();
		this.m_ObjectParamBase = base.transform.Find("Param/NameBase").gameObject;
		this.m_ObjectParamText = base.transform.Find("Param/NameBase/Name").gameObject;
		this.m_ObjectExpName = base.transform.Find("Exp/ExpBase/Name").gameObject;
		this.m_ObjectExpGauge = base.transform.Find("Exp/ExpBase/Gauge").gameObject;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetItem(int Type, int Skill)
	{
		this.m_Type = Type;
		this.m_Skill = Skill;
		// A negative index hides the row. UpdateInfo indexes tables with m_Skill, so it needs a
		// row bound to a valid index.
		if (Skill < 0)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
			string text = string.Empty;
			if (Type == 0)
			{
				text = StoryTextResource.GetText((StoryText)(152 + Skill));
			}
			if (Type == 1)
			{
				text = StoryTextResource.GetText((StoryText)(158 + Skill));
			}
			Ngui_Lib.setText(this.m_ObjectParamText, text);
		}
	}

	public void SetSelect(bool IsSelect)
	{
		if (IsSelect)
		{
			this.Ngui.changeTexture(this.m_ObjectParamBase, "list_05");
		}
		else
		{
			this.Ngui.changeTexture(this.m_ObjectParamBase, "list_00");
		}
	}

	/// <summary>
	/// Only NORMAL uses Exp and NeedExp. The gauge width is Exp / NeedExp and the label shows the
	/// required amount: Exp 300 and NeedExp 1200 give a quarter gauge labelled "Exp 1200". Every
	/// other state shows its status text, its own indicator and a full gauge, so the default
	/// arguments of 1 serve those calls.
	/// </summary>
	public void SetStatus(StoryWork.SKILL_STATE State, int Exp = 1, int NeedExp = 1)
	{
		this.m_State = State;
		switch (State)
		{
		case StoryWork.SKILL_STATE.NORMAL:
		{
			string text = string.Format("Exp {0}", NeedExp);
			float rate = (float)Exp / (float)NeedExp;
			Ngui_Lib.setText(this.m_ObjectExpName, text);
			this.Ngui.changeTexture(this.m_ObjectExpGauge, "indicator_01");
			this.m_ObjectExpGauge.transform.localScale = new Vector3(rate, 1f, 1f);
			break;
		}
		case StoryWork.SKILL_STATE.NO:
			Ngui_Lib.setText(this.m_ObjectExpName, StoryTextResource.GetText(StoryText.SkillStateUnavailable));
			this.Ngui.changeTexture(this.m_ObjectExpGauge, "indicator_05");
			this.m_ObjectExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		case StoryWork.SKILL_STATE.STANDBY:
			Ngui_Lib.setText(this.m_ObjectExpName, StoryTextResource.GetText(StoryText.SkillStateAvailable));
			this.Ngui.changeTexture(this.m_ObjectExpGauge, "indicator_02");
			this.m_ObjectExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		case StoryWork.SKILL_STATE.GET:
			Ngui_Lib.setText(this.m_ObjectExpName, StoryTextResource.GetText(StoryText.SkillStateLearned));
			this.Ngui.changeTexture(this.m_ObjectExpGauge, "indicator_03");
			this.m_ObjectExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		case StoryWork.SKILL_STATE.SELECT:
			Ngui_Lib.setText(this.m_ObjectExpName, StoryTextResource.GetText(StoryText.SkillStateEquipped));
			this.Ngui.changeTexture(this.m_ObjectExpGauge, "indicator_04");
			this.m_ObjectExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		}
	}

	/// <summary>
	/// Picks the state by priority and returns at the first match. The equipped critical type or
	/// special skill gives SELECT, an owned one gives GET, and only then does experience count.
	/// Reaching the table's required amount gives STANDBY and anything less gives NORMAL, so one
	/// state is always set. Type 1 skills marked by IsNeedSkill skip experience and become STANDBY
	/// or NO by IsEnableGetSkill.
	/// </summary>
	public void UpdateInfo()
	{
		StoryWrestlerGrowthInfo storyWrestlerGrowthInfo = SaveData.story_data.m_pc.storyWrestlerGrowthInfo;
		if (this.m_Type == 0)
		{
			int exp = SaveData.story_work.m_data.m_exp[0];
			int needExp = StoryTrainingData.m_CriticalExp[this.m_Skill];
			if ((int)SaveData.story_data.m_pc.wrestlerParam.criticalType == this.m_Skill)
			{
				this.SetStatus(StoryWork.SKILL_STATE.SELECT, 1, 1);
				return;
			}
			if (storyWrestlerGrowthInfo.criticalType[this.m_Skill])
			{
				this.SetStatus(StoryWork.SKILL_STATE.GET, 1, 1);
				return;
			}
			if (needExp <= exp)
			{
				this.SetStatus(StoryWork.SKILL_STATE.STANDBY, 1, 1);
				return;
			}
			if (exp < needExp)
			{
				this.SetStatus(StoryWork.SKILL_STATE.NORMAL, exp, needExp);
				return;
			}
		}
		if (this.m_Type == 1)
		{
			int exp = SaveData.story_work.m_data.m_exp[1];
			int needExp = StoryTrainingData.m_SpecialSkillExp[this.m_Skill];
			if ((int)SaveData.story_data.m_pc.wrestlerParam.specialSkill == this.m_Skill)
			{
				this.SetStatus(StoryWork.SKILL_STATE.SELECT, 1, 1);
				return;
			}
			if (storyWrestlerGrowthInfo.specialSkill[this.m_Skill])
			{
				this.SetStatus(StoryWork.SKILL_STATE.GET, 1, 1);
				return;
			}
			if (StoryTrainingData.IsNeedSkill(this.m_Skill))
			{
				if (StoryTrainingData.IsEnableGetSkill(this.m_Skill))
				{
					this.SetStatus(StoryWork.SKILL_STATE.STANDBY, 1, 1);
					return;
				}
				this.SetStatus(StoryWork.SKILL_STATE.NO, 1, 1);
				return;
			}
			else
			{
				if (needExp <= exp)
				{
					this.SetStatus(StoryWork.SKILL_STATE.STANDBY, 1, 1);
					return;
				}
				if (exp < needExp)
				{
					this.SetStatus(StoryWork.SKILL_STATE.NORMAL, exp, needExp);
					return;
				}
			}
		}
	}

	/// <summary>
	/// True while the pointer rests on this row's name plate, the same widget SetSelect highlights.
	/// </summary>
	public bool IsHit()
	{
		return Menu_MouseInput.GetHiTObject() == this.m_ObjectParamBase;
	}

	public StoryWork.SKILL_STATE GetState()
	{
		return this.m_State;
	}

	private Ngui_Lib Ngui;

	private GameObject m_ObjectParamBase;

	private GameObject m_ObjectParamText;

	private GameObject m_ObjectExpName;

	private GameObject m_ObjectExpGauge;

	private int m_Type;

	private int m_Skill;

	private StoryWork.SKILL_STATE m_State;
}
