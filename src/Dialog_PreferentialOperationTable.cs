/*
 * Lets the player edit a CPU wrestler's priority actions in Dialog_Create.wparam.aiParam through a
 * grid of 48 buttons. Indices 0-11 and 12-23 are probability cells for small and large opponent
 * damage, 24-35 pick a trigger skill slot, and 36-47 pick a follow-up move. Awake fills every
 * label from wparam, and Update runs only while flg_Active is set: a short delay, an input phase,
 * a 0.25 s wait, then ResultData. Confirm or a click opens a child editor (Dialog_Num,
 * Dialog_CpuArtsSetting or Dialog_Scroll), and Update polls it until it closes. Trigger and move
 * choices are written to wparam at once, but percentages are copied back only by ResultData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_PreferentialOperationTable : MonoBehaviour
{
	/// <summary>
	/// Total number of buttons. Each index falls in one of three ranges, and the input code picks
	/// the child editor by comparing the cursor with the two limits below.
	/// </summary>
	private const int BUTTON_MAX = 48;

	/// <summary>
	/// Indices below this are percentage cells. The first 12 map to priorityAct_LDmg and the next
	/// 12 map to priorityAct_HDmg.
	/// </summary>
	private const int PERCENT_BUTTON_MAX = 24;

	/// <summary>
	/// Indices 24-35 edit priorityAct[i - 24].triggerAct, and indices 36-47 edit priorityAct[i -
	/// 36].moveAct.
	/// </summary>
	private const int MOVE_BUTTON_MAX = 36;

	/// <summary>
	/// Number of table rows, which is also the width of one column. Left and right cursor moves
	/// jump by this amount.
	/// </summary>
	private const int ITEM_MAX = 12;

	private const int PERCENT_MAX = 100;

	/// <summary>
	/// Update returns immediately while this is false. Case 3 clears it after writing results.
	/// </summary>
	public bool flg_Active;

	public bool flg_Return;

	private Ngui_Lib ngui;

	private GameObject Obj_Base_Plane;

	private GameObject Obj_Scroll;

	private GameObject Obj_ElementLabel;

	private GameObject[] Obj_Button;

	private GameObject[] Obj_ButtonPosition;

	private GameObject[] Obj_ButtonLabel;

	private GameObject[] Obj_TableColumn;

	private GameObject[] Obj_TableRow;

	private GameObject prefab_Dialog_CpuArtsSetting;

	private GameObject prefab_DialogNum;

	private GameObject prefab_Dialog_Scroll;

	/// <summary>
	/// Index of the highlighted button in 0-47. Awake sets it to -1 so ChangeState lights nothing,
	/// and Start then sets it to 0.
	/// </summary>
	private int Active_Cursor;

	/// <summary>
	/// Button under the mouse on the last check, or -1 when the pointer hits nothing. It keeps the
	/// cursor sound from repeating every frame while hovering.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Working copy of the 24 percentages, laid out like the buttons. Check_Dialog_Num updates it,
	/// and only ResultData writes it to wparam.
	/// </summary>
	private int[] percent_num;

	private float Plane_alpha;

	private bool flg_dialog;

	private bool flg_scrolldialog;

	private List<string> button_list_name;

	/// <summary>
	/// Guide ID saved when a child editor opens and restored when it closes.
	/// </summary>
	private int return_guide;

	private Guide GuideScript;

	private string infoh_tmp;

	/// <summary>
	/// Phase of Update, from 0 to 3. After case 3 it becomes 4, which no case handles.
	/// </summary>
	private int Seq;

	private float delay;

	private GameObject Obj_Dialog_Num;

	private Dialog_Num edit_Dialog_Num;

	private Dialog_Scroll edit_Dialog_Scroll;

	private Dialog_CpuArtsSetting edit_dialog_CpuArtsSetting;

	private void Awake()
	{
		this.ngui = Menu_ResourceManager.Get_Ngui();
		this.Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		this.Obj_Button = new GameObject[BUTTON_MAX];
		this.Obj_ButtonPosition = new GameObject[BUTTON_MAX];
		this.Obj_ButtonLabel = new GameObject[BUTTON_MAX];
		this.Obj_TableColumn = new GameObject[4];
		this.Obj_TableRow = new GameObject[ITEM_MAX];
		this.percent_num = new int[PERCENT_BUTTON_MAX];
		string[,] moveActNames = new string[,]
		{
			{
				"起こす",
				"転がす",
				"頭側で(中技)",
				"足側で(中技)",
				"頭側で(大技)",
				"足側で(大技)",
				"頭側で(押込)",
				"足側で(押込)",
				"駆登り飛び（立）\n(小技)",
				"駆登り飛び（寝）\n(中技)",
				"ポスト飛び(小技)",
				"ポスト飛び(中技)",
				"ポスト飛び(大技)",
				"ポスト飛び\n(小技)+(中技)",
				"パフォーマンス １",
				"パフォーマンス ２",
				"パフォーマンス ３",
				"パフォーマンス ４",
				"走り(小技)",
				"走り(中技)",
				"走り(大技)",
				"走りダウン(大技)"
			},
			{
				"Pick\nOpponent Up",
				"Roll\nOpponent Over",
				"Standing at Head\n(MED)",
				"Standing at Feet\n(MED)",
				"Standing at Head\n(BIG)",
				"Standing at Feet\n(BIG)",
				"Standing at Head\n(PIN)",
				"Standing at Feet\n(PIN)",
				"Run Up Turnbuckle\n(Standing) (SML)",
				"Run Up Turnbuckle\n(Down) (MED)",
				"Jump onto Post\n(SML)",
				"Jump onto Post\n(MED)",
				"Jump onto Post\n(BIG)",
				"Jump onto Post\n(SML)+(MED)",
				"Taunt/\nPerformance 1",
				"Taunt/\nPerformance 2",
				"Taunt/\nPerformance 3",
				"Taunt/\nPerformance 4",
				"Running (SML)",
				"Running (MED)",
				"Running (BIG)",
				"Running at Downed\nOpponent (BIG)"
			}
		};
		this.button_list_name = new List<string>();
		// moveActNames.Length counts both language rows, so half of it is the 22 entries per language.
		// A list index equals the AIPriorityActEnum value, which ResultScroll and the label lookup
		// below rely on.
		for (int i = 0; i < moveActNames.Length / 2; i++)
		{
			// The language setting is used directly as the row index of the two-row name table.
			string item = ChangeCommand.ChangeCommandName(moveActNames[(int)SaveData.inst.optionSettings.language, i]);
			this.button_list_name.Add(item);
		}
		for (int j = 0; j < BUTTON_MAX; j++)
		{
			if (j < PERCENT_BUTTON_MAX)
			{
				// Percentage labels start at 0%. The loop further down overwrites them with the
				// stored values.
				this.Obj_Button[j] = base.transform.Find("BasePlane/ButtonPercent/List" + j + "/BasePlane").gameObject;
				this.Obj_ButtonPosition[j] = base.transform.Find("BasePlane/ButtonPercent/List" + j).gameObject;
				this.Obj_ButtonLabel[j] = base.transform.Find("BasePlane/ButtonPercent/List" + j + "/BasePlane/Label").gameObject;
				this.percent_num[j] = 0;
				Ngui_Lib.setText(this.Obj_ButtonLabel[j], this.percent_num[j] + "%");
			}
			else if (j < MOVE_BUTTON_MAX)
			{
				SkillID triggerSkill = SkillID.Empty;
				int triggerSlot = 0;
				this.Obj_Button[j] = base.transform.Find("BasePlane/StartingArtsList/List" + (j - 24) + "/BasePlane").gameObject;
				this.Obj_ButtonPosition[j] = base.transform.Find("BasePlane/ButtonPercent/List" + (j - 24)).gameObject;
				this.Obj_ButtonLabel[j] = base.transform.Find("BasePlane/StartingArtsList/List" + (j - 24) + "/BasePlane/Label").gameObject;
				// A triggerAct of -1 means no skill and shows "-". Any other value indexes
				// wparam.skillSlot to find the skill whose name is shown.
				triggerSlot = (int)Dialog_Create.wparam.aiParam.priorityAct[j - 24].triggerAct;
				if (triggerSlot == -1)
				{
					Ngui_Lib.setText(this.Obj_ButtonLabel[j], "-");
				}
				else
				{
					triggerSkill = Dialog_Create.wparam.skillSlot[triggerSlot];
					string skillName = DataBase.GetSkillName(triggerSkill);
					Ngui_Lib.setText(this.Obj_ButtonLabel[j], skillName);
				}
			}
			else
			{
				this.Obj_Button[j] = base.transform.Find("BasePlane/PreferentialOperationList/List" + (j - 36) + "/BasePlane").gameObject;
				this.Obj_ButtonPosition[j] = base.transform.Find("BasePlane/PreferentialOperationList/List" + (j - 36)).gameObject;
				this.Obj_ButtonLabel[j] = base.transform.Find("BasePlane/PreferentialOperationList/List" + (j - 36) + "/BasePlane/Label").gameObject;
				// The stored moveAct enum value is used directly as an index into
				// button_list_name.
				Ngui_Lib.setText(this.Obj_ButtonLabel[j], this.button_list_name[(int)Dialog_Create.wparam.aiParam.priorityAct[j - 36].moveAct]);
			}
		}
		for (int k = 0; k < BUTTON_MAX; k++)
		{
			// Colliders let Menu_MouseInput report these buttons as hit objects in Mouse_Input.
			Ngui_Lib.AddBoxCollider(this.Obj_Button[k], 0f);
		}
		int row = 0;
		// Slot l and l + 12 both come from the same row. For example, row 3 fills slot 3 from LDmg and
		// slot 15 from HDmg. The second half of the loop only refreshes labels for 12-23.
		for (int l = 0; l < PERCENT_BUTTON_MAX; l++)
		{
			if (l < ITEM_MAX)
			{
				this.percent_num[l] = (int)Dialog_Create.wparam.aiParam.priorityAct_LDmg[row];
				this.percent_num[l + 12] = (int)Dialog_Create.wparam.aiParam.priorityAct_HDmg[row];
				row++;
			}
			Ngui_Lib.setText(this.Obj_ButtonLabel[l], this.percent_num[l] + "%");
		}
		this.Obj_ElementLabel = base.transform.Find("BasePlane/TableElement/Table_Mark/BasePlane/Label").gameObject;
		string[] elementLabel = new string[]
		{
			"操作",
			"Controls"
		};
		Ngui_Lib.setText(this.Obj_ElementLabel, elementLabel[(int)SaveData.inst.optionSettings.language]);
		string[,] columnLabels = new string[,]
		{
			{
				"相手の\nダメージ小",
				"相手の\nダメージ大",
				"起動技",
				"優先される\n相手への行動"
			},
			{
				"Sml Dmg",
				"Lrg Dmg",
				"Priority Attack",
				"Follow-Up Attack"
			}
		};
		for (int m = 0; m < this.Obj_TableColumn.Length; m++)
		{
			this.Obj_TableColumn[m] = base.transform.Find("BasePlane/TableElement/OpponentDamege" + m + "/BasePlane/Label").gameObject;
			Ngui_Lib.setText(this.Obj_TableColumn[m], columnLabels[(int)SaveData.inst.optionSettings.language, m]);
		}
		for (int n = 0; n < this.Obj_TableRow.Length; n++)
		{
			this.Obj_TableRow[n] = base.transform.Find("BasePlane/TableElement/CpuActionList" + n + "/BasePlane/Label").gameObject;
			string[] rowLabel = new string[]
			{
				"行う確率",
				"Probability"
			};
			Ngui_Lib.setText(this.Obj_TableRow[n], rowLabel[(int)SaveData.inst.optionSettings.language]);
		}
		this.prefab_Dialog_CpuArtsSetting = (Resources.Load("Interface/Prefab/Dialog_CpuArtsSetting", typeof(GameObject)) as GameObject);
		this.prefab_DialogNum = (Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject)) as GameObject);
		this.prefab_Dialog_Scroll = (Resources.Load("Interface/Prefab/Dialog_Scroll", typeof(GameObject)) as GameObject);
		this.flg_Active = false;
		this.Active_Cursor = -1;
		// The cursor is still -1 here, so every button gets the unselected texture.
		this.ChangeState();
		// The Guide object is optional. Every guide call below is skipped when it is absent.
		GameObject guide = GameObject.Find("Guide");
		if (guide != null)
		{
			this.GuideScript = guide.GetComponent<Guide>();
			this.return_guide = this.GuideScript.m_ID;
		}
	}

	/// <summary>
	/// Repaints all 48 buttons so that only Active_Cursor shows the "on" texture. A cursor of -1
	/// leaves all of them off.
	/// </summary>
	private void ChangeState()
	{
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			if (i == this.Active_Cursor)
			{
				this.ngui.changeTexture(this.Obj_Button[i], "None_button_on");
			}
			else
			{
				this.ngui.changeTexture(this.Obj_Button[i], "tournament_Nameplate");
			}
		}
	}

	/// <summary>
	/// Fades the base plane. With flg false, alpha rises by deltaTime*10, so it reaches 1 in about
	/// 0.1 s. With flg true, alpha is multiplied by 0.8 per call until it drops below 0.02 and
	/// snaps to 0. Returns true on the call that finishes the fade.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool result = false;
		if (!flg)
		{
			this.Plane_alpha += Time.deltaTime * 10f;
			if (this.Plane_alpha > 1f)
			{
				result = true;
				this.Plane_alpha = 1f;
			}
		}
		else
		{
			this.Plane_alpha *= 0.8f;
			if (this.Plane_alpha < 0.02f)
			{
				result = true;
				this.Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, this.Plane_alpha);
		return result;
	}

	/// <summary>
	/// Handles one pad action per frame in priority order and returns true only when Cancel is
	/// pressed. Left and right move a whole column of 12 with wraparound, so cursor 5 moving left
	/// gives -7 + 48 = 41. Up and down step by one through all 48 buttons, so they wrap across
	/// column boundaries.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor -= 12;
			if (this.Active_Cursor < 0)
			{
				this.Active_Cursor += BUTTON_MAX;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor += 12;
			if (this.Active_Cursor >= BUTTON_MAX)
			{
				this.Active_Cursor -= BUTTON_MAX;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor--;
			if (this.Active_Cursor < 0)
			{
				this.Active_Cursor += BUTTON_MAX;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor++;
			if (this.Active_Cursor >= BUTTON_MAX)
			{
				this.Active_Cursor = 0;
			}
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
		{
			if (this.Active_Cursor >= PERCENT_BUTTON_MAX)
			{
				// Y, the quick-entry number pad, applies only to percentage cells. On other
				// buttons it does nothing and returns false.
				return result;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Any earlier number dialog is destroyed before a new child is created.
			UnityEngine.Object.Destroy(this.Obj_Dialog_Num);
			this.Wakeup_Dialog_Num(true);
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			UnityEngine.Object.Destroy(this.Obj_Dialog_Num);
			if (this.Active_Cursor < PERCENT_BUTTON_MAX)
			{
				this.Wakeup_Dialog_Num(false);
			}
			else if (this.Active_Cursor < MOVE_BUTTON_MAX)
			{
				this.Set_Dialog_CpuArtsSetting();
			}
			else
			{
				this.Set_DialogScroll();
			}
		}
		else
		{
			// Mouse handling runs only on frames with no cursor, Y or Confirm input. It also runs
			// on the frame Cancel is pressed.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				result = true;
			}
			this.Mouse_Input();
		}
		return result;
	}

	/// <summary>
	/// Returns false while no scroll editor exists or it is still open. Returns true once it has
	/// closed, whether it was cancelled or its result was applied. The result cursor is the list
	/// index, which equals the AIPriorityActEnum value.
	/// </summary>
	private bool ResultScroll()
	{
		if (this.edit_Dialog_Scroll == null)
		{
			return false;
		}
		if (!this.edit_Dialog_Scroll.flg_Active)
		{
			string moveActName = this.edit_Dialog_Scroll.Get_Result();
			int resultCursor = this.edit_Dialog_Scroll.Get_ResultCurosrNum();
			if (this.edit_Dialog_Scroll.flg_Cancel)
			{
				return true;
			}
			Dialog_Create.wparam.aiParam.priorityAct[this.Active_Cursor - 36].moveAct = (AIPriorityActEnum)Enum.ToObject(typeof(AIPriorityActEnum), resultCursor);
			Ngui_Lib.setText(this.Obj_ButtonLabel[this.Active_Cursor], moveActName);
			return true;
		}
		return false;
	}

	/// <summary>
	/// After the skill editor closes, a result below -1 means cancel, -1 clears the trigger, and
	/// any other value is a skillSlot index. All three cases return true so Update destroys the
	/// editor.
	/// </summary>
	private bool ResultCpuArtsScroll()
	{
		if (this.edit_dialog_CpuArtsSetting == null)
		{
			return false;
		}
		if (!this.edit_dialog_CpuArtsSetting.flg_Active)
		{
			int result = this.edit_dialog_CpuArtsSetting.result;
			if (result < -1)
			{
				return true;
			}
			Dialog_Create.wparam.aiParam.priorityAct[this.Active_Cursor - 24].triggerAct = (SkillSlotEnum)Enum.ToObject(typeof(SkillSlotEnum), result);
			if (result == -1)
			{
				Ngui_Lib.setText(this.Obj_ButtonLabel[this.Active_Cursor], "-");
				return true;
			}
			SkillInfo skillInfo = default(SkillInfo);
			SkillID skillID = Dialog_Create.wparam.skillSlot[result];
			skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
			// The name comes from SkillInfoManager here, whereas Awake uses DataBase.GetSkillName.
			Ngui_Lib.setText(this.Obj_ButtonLabel[this.Active_Cursor], skillInfo.skillName[(int)SaveData.inst.optionSettings.language]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// A right click commits the percentages and ends the input phase, which advances Seq as Cancel
	/// does. A left click on a button selects it and opens the matching editor. Hovering a new
	/// button moves the cursor there and plays the cursor sound once.
	/// </summary>
	private void Mouse_Input()
	{
		if (Input.GetMouseButtonDown(1))
		{
			this.ResultData();
			this.delay = 0f;
			// Case 3 calls ResultData again, so the write happens twice with the same values.
			this.Seq++;
		}
		else
		{
			if (!Menu_MouseInput.Check_HitObject())
			{
				this.mouse_pos = -1;
				return;
			}
			for (int i = 0; i < BUTTON_MAX; i++)
			{
				if (this.Obj_Button[i] == Menu_MouseInput.GetHiTObject())
				{
					if (Input.GetMouseButtonDown(0))
					{
						if (i != this.Active_Cursor)
						{
							this.mouse_pos = i;
							this.Active_Cursor = this.mouse_pos;
							this.ChangeState();
						}
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						UnityEngine.Object.Destroy(this.Obj_Dialog_Num);
						if (this.Active_Cursor < PERCENT_BUTTON_MAX)
						{
							this.Wakeup_Dialog_Num(false);
						}
						else if (this.Active_Cursor < MOVE_BUTTON_MAX)
						{
							this.Set_Dialog_CpuArtsSetting();
						}
						else
						{
							this.Set_DialogScroll();
						}
						break;
					}
					// When the pointer reaches a button that is already the cursor, it is only
					// recorded, so no sound plays.
					if (this.mouse_pos != i)
					{
						if (this.Active_Cursor == i)
						{
							this.mouse_pos = this.Active_Cursor;
						}
						else
						{
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
							this.mouse_pos = i;
							this.Active_Cursor = this.mouse_pos;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns the widget colliders of all 48 buttons on or off together.
	/// </summary>
	private void Change_Collider(bool flg)
	{
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			Ngui_Lib.ChangeWidgetCollider(this.Obj_Button[i], flg);
		}
	}

	private void Start()
	{
		this.Active_Cursor = 0;
	}

	/// <summary>
	/// Seq goes from 0 (a delay of about 0.1 s) to 1 (input, or polling an open child) to 2 (a 0.25
	/// s wait) to 3 (commit and deactivate).
	/// </summary>
	private void Update()
	{
		if (!this.flg_Active)
		{
			return;
		}
		switch (this.Seq)
		{
		case 0:
			this.delay += Time.deltaTime * 10f;
			if (this.delay > 1f)
			{
				this.delay = 0f;
				this.Seq++;
			}
			break;
		case 1:
		{
			if (this.flg_scrolldialog)
			{
				// Both editors are polled. A destroyed child compares equal to null under Unity's
				// overloaded ==, so only the editor currently open can return true.
				if (this.ResultScroll() || this.ResultCpuArtsScroll())
				{
					UnityEngine.Object.Destroy(this.Obj_Scroll);
					this.flg_scrolldialog = false;
					foreach (GameObject obj_Button in this.Obj_Button)
					{
						Menu_MouseInput.RemoveReturnButton(obj_Button, false);
					}
					if (this.GuideScript != null)
					{
						this.GuideScript.ChangeID(this.return_guide);
					}
				}
				break;
			}
			// While the number dialog is open, it consumes the whole frame, so the grid takes no
			// input.
			if (this.Check_Dialog_Num())
			{
				break;
			}
			this.ChangeState();
			if (this.UserInput())
			{
				this.delay = 0f;
				this.Seq++;
			}
			break;
		}
		case 2:
			this.delay += Time.deltaTime;
			if (this.delay > 0.25f)
			{
				this.Seq++;
			}
			break;
		case 3:
			this.ResultData();
			this.flg_Active = false;
			this.Seq++;
			break;
		}
	}

	/// <summary>
	/// Reverses Awake's mapping: row r gets cell r for small damage and cell r + 12 for large
	/// damage.
	/// </summary>
	private void ResultData()
	{
		int row = 0;
		for (int i = 0; i < ITEM_MAX; i++)
		{
			Dialog_Create.wparam.aiParam.priorityAct_LDmg[row] = this.percent_num[i];
			Dialog_Create.wparam.aiParam.priorityAct_HDmg[row] = this.percent_num[i + 12];
			row++;
		}
	}

	/// <summary>
	/// Adds the base plane, list item and button local positions to get a position for placing a
	/// child dialog next to the button.
	/// </summary>
	private Vector3 Get_ButtonPosition(int slot)
	{
		Vector3 localPosition = this.Obj_Base_Plane.transform.localPosition;
		localPosition += this.Obj_ButtonPosition[slot].transform.localPosition;
		return localPosition + this.Obj_Button[slot].transform.localPosition;
	}

	private void Wakeup_Dialog_Num(bool flg = false)
	{
		if (this.GuideScript != null)
		{
			this.return_guide = this.GuideScript.m_ID;
			// Y opens the number dialog in quick mode, and Confirm opens it normally. Each mode
			// uses its own guide ID.
			this.GuideScript.ChangeID((!flg) ? this.GuideScript.m_cpulogic_Confirm : this.GuideScript.m_cpulogic_YButton);
			if (this.GuideScript.m_cpulogic)
			{
				// The current guide text is saved so Check_Dialog_Num can restore it when the
				// dialog closes.
				this.infoh_tmp = this.GuideScript.GetText();
				this.GuideScript.SetInfoh((GlobalParam.IFH_VAL)((!flg) ? 30015 : 30014));
			}
		}
		this.Obj_Dialog_Num = UnityEngine.Object.Instantiate(this.prefab_DialogNum);
		this.edit_Dialog_Num = this.Obj_Dialog_Num.GetComponent<Dialog_Num>();
		int max_num = PERCENT_MAX;
		this.edit_Dialog_Num.Set_Init(0, max_num, 1);
		// The start value is read back from the label. For example, "35%" becomes 35, so the label
		// must always hold digits followed by "%".
		UILabel label = this.Obj_ButtonLabel[this.Active_Cursor].GetComponent<UILabel>();
		string digits = label.text.Replace("%", string.Empty);
		int currentPercent = int.Parse(digits);
		this.edit_Dialog_Num.Set_Label(currentPercent);
		this.edit_Dialog_Num.Set_Position(this.Get_ButtonPosition(this.Active_Cursor));
		this.edit_Dialog_Num.Set_TextureScaling(90, 45, false);
		if (flg)
		{
			// Quick mode opens the number entry right away instead of waiting for further
			// confirmation.
			this.edit_Dialog_Num.flg_quick = true;
			this.edit_Dialog_Num.SetInputNumber();
		}
		this.flg_dialog = true;
		// Every grid button is registered as a return button while the child is open. The close
		// paths remove them again.
		foreach (GameObject obj_Button in this.Obj_Button)
		{
			Menu_MouseInput.AddReturnButton(obj_Button, false);
		}
	}

	private void Set_DialogScroll()
	{
		if (this.GuideScript != null)
		{
			this.return_guide = this.GuideScript.m_ID;
			this.GuideScript.ChangeID(this.GuideScript.m_cpulogic_koudou);
		}
		this.flg_scrolldialog = true;
		this.Obj_Scroll = UnityEngine.Object.Instantiate(this.prefab_Dialog_Scroll);
		this.edit_Dialog_Scroll = this.Obj_Scroll.GetComponent<Dialog_Scroll>();
		UILabel label = this.Obj_ButtonLabel[this.Active_Cursor].GetComponent<UILabel>();
		// Preselects the list entry whose text matches the current label. If none matches,
		// Get_Cursor is not called.
		for (int i = 0; i < this.button_list_name.Count; i++)
		{
			if (label.text == this.button_list_name[i])
			{
				this.edit_Dialog_Scroll.Get_Cursor(i);
				break;
			}
		}
		this.edit_Dialog_Scroll.Set_Former(label.text);
		this.edit_Dialog_Scroll.SetLabel(this.button_list_name);
		Vector3 position = this.Get_ButtonPosition(this.Active_Cursor);
		position.x += 13f;
		// The last three move rows (45-47) get an extra 278.5 on y.
		if (this.Active_Cursor > 44)
		{
			position.y += 278.5f;
		}
		this.edit_Dialog_Scroll.Set_Position(position, true);
		foreach (GameObject obj_Button in this.Obj_Button)
		{
			Menu_MouseInput.AddReturnButton(obj_Button, false);
		}
	}

	private void Set_Dialog_CpuArtsSetting()
	{
		if (this.GuideScript != null)
		{
			this.return_guide = this.GuideScript.m_ID;
			this.GuideScript.ChangeID(this.GuideScript.m_cpulogic_kidou);
		}
		this.flg_scrolldialog = true;
		this.Obj_Scroll = UnityEngine.Object.Instantiate(this.prefab_Dialog_CpuArtsSetting);
		this.edit_dialog_CpuArtsSetting = this.Obj_Scroll.GetComponent<Dialog_CpuArtsSetting>();
		// The stored slot, or -1 for none, is passed as the editor's starting cursor.
		int cursor = (int)Dialog_Create.wparam.aiParam.priorityAct[this.Active_Cursor - 24].triggerAct;
		this.edit_dialog_CpuArtsSetting.Get_Cursor(cursor);
		foreach (GameObject obj_Button in this.Obj_Button)
		{
			Menu_MouseInput.AddReturnButton(obj_Button, false);
		}
	}

	/// <summary>
	/// While the number dialog is open, its value is copied into the label and percent_num every
	/// frame, so the cell updates live. When the dialog reports inactive, it is destroyed and the
	/// guide is restored. Returns true for every frame the dialog was open, including the closing
	/// one, so input resumes on the next frame.
	/// </summary>
	private bool Check_Dialog_Num()
	{
		if (!this.flg_dialog)
		{
			return false;
		}
		Ngui_Lib.setText(this.Obj_ButtonLabel[this.Active_Cursor], this.edit_Dialog_Num.result_num + "%");
		this.percent_num[this.Active_Cursor] = this.edit_Dialog_Num.result_num;
		if (!this.edit_Dialog_Num.flg_Active)
		{
			this.flg_dialog = false;
			foreach (GameObject obj_Button in this.Obj_Button)
			{
				Menu_MouseInput.RemoveReturnButton(obj_Button, false);
			}
			UnityEngine.Object.Destroy(this.Obj_Dialog_Num);
			if (this.GuideScript != null)
			{
				this.GuideScript.ChangeID(this.return_guide);
				this.GuideScript.SetText(this.infoh_tmp);
			}
		}
		return true;
	}
}
