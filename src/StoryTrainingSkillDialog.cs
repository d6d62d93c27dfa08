/*
 * Shows a two-button confirmation for one training skill: its name, the experience pooled for its
 * category, and a status message. The player picks Cancel or OK with the pad or the mouse. A
 * caller fills the dialog with SetSkill and then SetState, because SetState reads the type and
 * skill index that SetSkill stores. Each frame, input either moves m_Cursor (0 for Cancel, 1 for
 * OK) or closes the dialog, and then both buttons are repainted from it. Closing only clears
 * m_IsActive, and on a cancel also sets m_IsCancel; the caller polls IsActive and IsCancel for the
 * outcome.
 */
using System;
using UnityEngine;

public class StoryTrainingSkillDialog : MonoBehaviour
{
	private void Awake()
	{
		this.Ngui = Menu_ResourceManager.Get_Ngui();
		this.m_ObjectMessage = base.transform.Find("Message").gameObject;
		this.m_ObjectCancel = base.transform.Find("Cancel").gameObject;
		this.m_ObjectCancelButton = base.transform.Find("Cancel/Button").gameObject;
		this.m_ObjectOK = base.transform.Find("OK").gameObject;
		this.m_ObjectOKButton = base.transform.Find("OK/Button").gameObject;
		this.m_ObjectSkillName = base.transform.Find("Skill/Param/NameBase/Name").gameObject;
		this.m_ObjectSkillExpName = base.transform.Find("Skill/Exp/ExpBase/Name").gameObject;
		this.m_ObjectSkillExpGauge = base.transform.Find("Skill/Exp/ExpBase/Gauge").gameObject;
		this.m_ObjectBaseName = base.transform.Find("ExpBase/Title").gameObject;
		this.m_ObjectBaseExpName = base.transform.Find("ExpBase/Exp/ExpBase/Name").gameObject;
		this.m_ObjectBaseExpGauge = base.transform.Find("ExpBase/Exp/ExpBase/Gauge").gameObject;
		this.m_Type = 0;
		this.m_Skill = 0;
		this.m_State = StoryWork.SKILL_STATE.NORMAL;
		// The cursor starts on Cancel. m_CursorMouse starts at -1, which matches neither button,
		// so the first hover over either one plays the cursor sound and takes the cursor.
		this.m_Cursor = 0;
		this.m_CursorMouse = -1;
		this.m_IsCancel = false;
		this.m_IsActive = true;
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.InputMain();
		this.UpdateButton();
	}

	/// <summary>
	/// Keys take priority. When InputKey handles anything, the mouse is not read that frame, so a
	/// key and a hover never both move the cursor in one frame.
	/// </summary>
	private void InputMain()
	{
		if (this.InputKey())
		{
			return;
		}
		if (this.InputMouse())
		{
			return;
		}
	}

	/// <summary>
	/// Returns true when a pad action was handled. Left and right repeat while held and wrap over
	/// the two slots: left from 0 gives 1, and right from 1 gives 0. Cancel closes as a cancel from
	/// either slot, and Confirm on slot 0 counts as a cancel too.
	/// </summary>
	private bool InputKey()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_Cursor--;
			if (this.m_Cursor < 0)
			{
				this.m_Cursor = 1;
			}
			return true;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_Cursor++;
			if (1 < this.m_Cursor)
			{
				this.m_Cursor = 0;
			}
			return true;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_IsCancel = true;
			this.m_IsActive = false;
			return true;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			if (this.m_Cursor == 0)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.m_IsCancel = true;
				this.m_IsActive = false;
			}
			if (this.m_Cursor == 1)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				// Accepting leaves m_IsCancel false, which is how the caller tells OK from a
				// cancel.
				this.Confirm();
				this.m_IsActive = false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Right click cancels anywhere. Otherwise only the Cancel and OK widgets count: hovering one
	/// moves the cursor there, and a left click acts like Confirm on that slot. Returns false when
	/// the pointer is over nothing of this dialog's.
	/// </summary>
	private bool InputMouse()
	{
		if (Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.m_IsCancel = true;
			this.m_IsActive = false;
			return true;
		}
		if (!Menu_MouseInput.Check_HitObject())
		{
			return false;
		}
		if (Menu_MouseInput.GetHiTObject() == this.m_ObjectCancel)
		{
			if (this.m_CursorMouse != 0)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.m_Cursor = 0;
				this.m_CursorMouse = 0;
			}
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.m_IsCancel = true;
				this.m_IsActive = false;
			}
			return true;
		}
		if (Menu_MouseInput.GetHiTObject() == this.m_ObjectOK)
		{
			if (this.m_CursorMouse != 1)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.m_Cursor = 1;
				this.m_CursorMouse = 1;
			}
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.Confirm();
				this.m_IsActive = false;
			}
			return true;
		}
		return false;
	}

	private void Confirm()
	{
	}

	/// <summary>
	/// Runs every frame; the selected button gets the active base and the on image, and the other
	/// gets the off pair.
	/// </summary>
	private void UpdateButton()
	{
		if (this.m_Cursor == 0)
		{
			Ngui.changeTexture(this.m_ObjectCancel, "None_button_active");
			Ngui.changeTexture(this.m_ObjectCancelButton, "button_032_on");
			Ngui.changeTexture(this.m_ObjectOK, "None_button_off");
			Ngui.changeTexture(this.m_ObjectOKButton, "button_032_off");
		}
		if (this.m_Cursor == 1)
		{
			Ngui.changeTexture(this.m_ObjectCancel, "None_button_off");
			Ngui.changeTexture(this.m_ObjectCancelButton, "button_032_off");
			Ngui.changeTexture(this.m_ObjectOK, "None_button_active");
			Ngui.changeTexture(this.m_ObjectOKButton, "button_032_on");
		}
	}

	/// <summary>
	/// Type 0 and type 1 each read their own slot of m_exp and their own range of StoryText names;
	/// any other type only stores the values. The gauge is exp over a fixed per-type total, capped
	/// at 1: type 0 with 825 exp gives 825 / 1650 = 0.5, and 2000 exp gives 1.21, clamped to 1.
	/// </summary>
	public void SetSkill(int Type, int Skill)
	{
		this.m_Type = Type;
		this.m_Skill = Skill;
		if (Type == 0)
		{
			Ngui_Lib.setText(this.m_ObjectBaseName, StoryTextResource.GetText(StoryText.SkillMenuCritical));
			Ngui_Lib.setText(this.m_ObjectSkillName, StoryTextResource.GetText((StoryText)(152 + Skill)));
			int exp = SaveData.story_work.m_data.m_exp[0];
			string expText = string.Format("Exp {0}", exp);
			Ngui_Lib.setText(this.m_ObjectBaseExpName, expText);
			float rate = (float)exp / 1650f;
			if (1f < rate)
			{
				rate = 1f;
			}
			this.m_ObjectBaseExpGauge.transform.localScale = new Vector3(rate, 1f, 1f);
		}
		if (Type == 1)
		{
			Ngui_Lib.setText(this.m_ObjectBaseName, StoryTextResource.GetText(StoryText.SkillMenuSpecialSkill));
			Ngui_Lib.setText(this.m_ObjectSkillName, StoryTextResource.GetText((StoryText)(158 + Skill)));
			int exp = SaveData.story_work.m_data.m_exp[1];
			string expText = string.Format("Exp {0}", exp);
			Ngui_Lib.setText(this.m_ObjectBaseExpName, expText);
			float rate = (float)exp / 850f;
			if (1f < rate)
			{
				rate = 1f;
			}
			this.m_ObjectBaseExpGauge.transform.localScale = new Vector3(rate, 1f, 1f);
		}
	}

	/// <summary>
	/// Only STANDBY and GET change the visuals, each with a full gauge. Any other state just
	/// records m_State and keeps the previous display. The message depends on m_Type and m_Skill,
	/// so SetSkill must come first.
	/// </summary>
	public void SetState(StoryWork.SKILL_STATE State)
	{
		this.m_State = State;
		if (this.m_State == StoryWork.SKILL_STATE.STANDBY)
		{
			Ngui_Lib.setText(this.m_ObjectSkillExpName, StoryTextResource.GetText(StoryText.SkillStateAvailable));
			Ngui.changeTexture(this.m_ObjectSkillExpGauge, "indicator_02");
			this.m_ObjectSkillExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			if (this.m_Type == 0)
			{
				int needExp = StoryTrainingData.m_CriticalExp[this.m_Skill];
				string format = StoryTextResource.GetText(StoryText.SkillDialogMessage00);
				string message = string.Format(format, needExp);
				Ngui_Lib.setText(this.m_ObjectMessage, message);
			}
			if (this.m_Type == 1)
			{
				// Skills that IsNeedSkill marks get a fixed message; the rest show their required
				// experience.
				if (!StoryTrainingData.IsNeedSkill(this.m_Skill))
				{
					int needExp = StoryTrainingData.m_SpecialSkillExp[this.m_Skill];
					string format = StoryTextResource.GetText(StoryText.SkillDialogMessage01);
					string message = string.Format(format, needExp);
					Ngui_Lib.setText(this.m_ObjectMessage, message);
				}
				else
				{
					string message = StoryTextResource.GetText(StoryText.SkillDialogMessage02);
					Ngui_Lib.setText(this.m_ObjectMessage, message);
				}
			}
		}
		if (this.m_State == StoryWork.SKILL_STATE.GET)
		{
			Ngui_Lib.setText(this.m_ObjectSkillExpName, StoryTextResource.GetText(StoryText.SkillStateLearned));
			Ngui.changeTexture(this.m_ObjectSkillExpGauge, "indicator_03");
			this.m_ObjectSkillExpGauge.transform.localScale = new Vector3(1f, 1f, 1f);
			Ngui_Lib.setText(this.m_ObjectMessage, StoryTextResource.GetText(StoryText.SkillDialogMessage03));
		}
	}

	public bool IsCancel()
	{
		return this.m_IsCancel;
	}

	public bool IsActive()
	{
		return this.m_IsActive;
	}

	private Ngui_Lib Ngui;

	private GameObject m_ObjectMessage;

	private GameObject m_ObjectCancel;

	private GameObject m_ObjectCancelButton;

	private GameObject m_ObjectOK;

	private GameObject m_ObjectOKButton;

	private GameObject m_ObjectSkillName;

	private GameObject m_ObjectSkillExpName;

	private GameObject m_ObjectSkillExpGauge;

	private GameObject m_ObjectBaseName;

	private GameObject m_ObjectBaseExpName;

	private GameObject m_ObjectBaseExpGauge;

	private int m_Type;

	private int m_Skill;

	private StoryWork.SKILL_STATE m_State;

	private int m_Cursor;

	/// <summary>
	/// Last button hovered, kept apart from m_Cursor so that resting on one button does not replay
	/// the sound every frame.
	/// </summary>
	private int m_CursorMouse;

	private bool m_IsCancel;

	private bool m_IsActive;
}
