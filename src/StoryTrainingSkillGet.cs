/*
 * Shows a notice for a critical or special skill as a title image and a skill image, and closes on
 * the first Confirm press or left click. The caller sets the images with SetSkill and polls
 * IsActive, which turns false on closing.
 */
using System;
using UnityEngine;

public class StoryTrainingSkillGet : MonoBehaviour
{
	private void Awake()
	{
		this.Ngui = Menu_ResourceManager.Get_Ngui();
		this.m_ObjectType = base.transform.Find("Title").gameObject;
		this.m_ObjectSkill = base.transform.Find("Skill").gameObject;
		this.m_IsActive = true;
	}

	private void Start()
	{
	}

	/// <summary>
	/// The else-if keeps a press and a click in the same frame from playing the sound twice.
	/// </summary>
	private void Update()
	{
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_IsActive = false;
		}
		else if (Input.GetMouseButtonDown(0))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_IsActive = false;
		}
	}

	/// <summary>
	/// The image name is the per-type file name plus a state suffix and a language suffix: base
	/// name X in state GET with English becomes X_01_EN. Other states add no state suffix, and a
	/// type other than 0 or 1 changes nothing.
	/// </summary>
	public void SetSkill(int Type, int Skill, StoryWork.SKILL_STATE State)
	{
		if (Type == 0)
		{
			string text = StoryTrainingData.m_CriticalFileName[Skill];
			if (State == StoryWork.SKILL_STATE.STANDBY)
			{
				text += "_00";
			}
			if (State == StoryWork.SKILL_STATE.GET)
			{
				text += "_01";
			}
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				text += "_EN";
			}
			this.Ngui.changeTexture(this.m_ObjectType, StoryTextResource.GetFileName("critical_moji"));
			this.Ngui.changeTexture(this.m_ObjectSkill, text);
		}
		if (Type == 1)
		{
			string text = StoryTrainingData.m_SpecialSkillFileName[Skill];
			if (State == StoryWork.SKILL_STATE.STANDBY)
			{
				text += "_00";
			}
			if (State == StoryWork.SKILL_STATE.GET)
			{
				text += "_01";
			}
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				text += "_EN";
			}
			this.Ngui.changeTexture(this.m_ObjectType, StoryTextResource.GetFileName("skill_moji"));
			this.Ngui.changeTexture(this.m_ObjectSkill, text);
		}
	}

	public bool IsActive()
	{
		return this.m_IsActive;
	}

	private Ngui_Lib Ngui;

	private GameObject m_ObjectType;

	private GameObject m_ObjectSkill;

	private bool m_IsActive;
}
