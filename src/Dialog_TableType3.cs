/*
 * A percentage table editor in which each of up to 15 rows has three cells, and the columns are
 * summed into a total row. Set_Label copies one group of AI probability arrays from
 * Dialog_Create.wparam.aiParam into percent_num and fills in the row, column and skill captions.
 * Set_Init then hides the unused rows. While flg_Active is set, Update waits briefly and then
 * handles pad and mouse input, opening a number pop-up to edit the selected cell and writing each
 * edit back into percent_num. Leaving the table writes the values back through ResultData only if
 * every column totals 100; otherwise a warning dialog can discard the edits.
 */
using System;
using UnityEngine;

public class Dialog_TableType3 : MonoBehaviour
{
	/// <summary>
	/// 16 rows of 3 cells: rows 0–14 are editable, and row 15 (cells 45–47) holds the column
	/// totals.
	/// </summary>
	private const int BUTTON_MAX = 48;

	private const int PERCENT_MAX = 100;

	/// <summary>
	/// Update does nothing unless this is true; sequence step 3 clears it.
	/// </summary>
	public bool flg_Active;

	public bool flg_Return;

	private Ngui_Lib ngui;

	private GameObject Obj_Base_Plane;

	private GameObject[] Obj_BaseButton;

	private GameObject[] Obj_Button;

	private GameObject[] Obj_ButtonPosition;

	private GameObject[] Obj_ButtonLabel;

	private GameObject[] Obj_ArtsLabel;

	private GameObject Obj_Warning;

	private GameObject Obj_ElementLabel;

	private GameObject Obj_TotalLabel;

	private GameObject[] Obj_ActionLabel;

	private GameObject[] Obj_OpponentActionListLabel;

	private GameObject prefab_DialogNum;

	private GameObject prefab_Dialog_Select;

	/// <summary>
	/// Index of the highlighted cell: -1 after Awake (none highlighted), 0 once Start runs.
	/// </summary>
	private int Active_Cursor;

	private int Before_Cursor;

	/// <summary>
	/// Cell under the mouse, or -1, so hovering the same cell doesn't replay the cursor sound each
	/// frame.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Table group most recently loaded by Set_Label; ResultData and CheckTotal use it to pick the
	/// arrays and the rules.
	/// </summary>
	private int state_num;

	/// <summary>
	/// Row counter used only while Awake walks all 48 cells.
	/// </summary>
	private int row_num;

	/// <summary>
	/// Number of visible rows, set by Set_Init.
	/// </summary>
	private int data_max;

	/// <summary>
	/// Cell values indexed column + 3 * row; cells 45–47 hold the sums computed by ResultTotal.
	/// </summary>
	private int[] percent_num;

	private float Plane_alpha;

	/// <summary>
	/// True while a number pop-up is open, so Check_Dialog_Num mirrors its value every frame.
	/// </summary>
	private bool flg_dialog;

	/// <summary>
	/// Set by Set_Init; it makes cursor wrapping stop at the last visible row instead of row 14.
	/// </summary>
	private bool flg_changeTable;

	/// <summary>
	/// Guide ID and text saved before the pop-up changes them, and restored when it closes.
	/// </summary>
	private int return_guide;

	private Guide GuideScript;

	private string infoh_tmp;

	/// <summary>
	/// Update step: 0 delay, 1 input, 2 delay, 3 finish.
	/// </summary>
	private int Seq;

	private float delay;

	private GameObject Obj_Dialog_Num;

	private Dialog_Num edit_Dialog_Num;

	private Dialog_Select edit_Dialog_Select;

	/// <summary>
	/// Loads one table group into percent_num. cursor 1, 7, 8, 11 or 15 picks the aiParam arrays.
	/// Any other value leaves labels empty, so no captions change, though state_num is still set.
	/// Only case 1 writes the cell text here; the other cases rely on a later Set_Init call, which
	/// rewrites every cell label.
	/// </summary>
	public void Set_Label(int cursor)
	{
		ChangeCommand.InitPad(PadPort.Pad1);
		string[] labels = new string[0];
		string[] emptyArtsLabel = new string[2]
		{
			"-",
			"-"
		};
		// Every skill label starts as a dash, so rows that the case below doesn't name keep the
		// dash.
		for (int i = 0; i < Obj_ArtsLabel.Length; i++)
		{
			Ngui_Lib.setText(Obj_ArtsLabel[i], emptyArtsLabel[(int)SaveData.inst.optionSettings.language]);
		}
		switch (cursor)
		{
		case 1:
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				// The first labels.Length - 4 entries are row captions; the last four are column
				// headers (three damage columns plus the skill header).
				labels = new string[19]
				{
					"Grapple (SML)",
					"Grapple (SML)+↑",
					"Grapple (SML)+←→",
					"Grapple (SML)+↓",
					"Grapple (MED)",
					"Grapple (MED)+↑",
					"Grapple (MED)+←→",
					"Grapple (MED)+↓",
					"Grapple (BIG)",
					"Grapple (BIG)+↑",
					"Grapple (BIG)+←→",
					"Grapple (BIG)+↓",
					"Grapple (SML)+(MED)",
					"Grapple (RUN)",
					"Grapple (3D)",
					"Sml Dmg",
					"Med Dmg",
					"Lrg Dmg",
					"Moveset"
				};
			}
			else
			{
				labels = new string[19]
				{
					"組み(小技)",
					"組み(小技)↑",
					"組み(小技)←→",
					"組み(小技)↓",
					"組み(中技)",
					"組み(中技)↑",
					"組み(中技)←→",
					"組み(中技)↓",
					"組み(大技)",
					"組み(大技)↑",
					"組み(大技)←→",
					"組み(大技)↓",
					"組み(小技)+(中技)",
					"組み(走り)",
					"組み(特移)",
					"相手の\nダメージ小",
					"相手の\nダメージ中",
					"相手の\nダメージ大",
					"技"
				};
			}
			// Column k comes from the light, medium or heavy array and row l from the array index,
			// so grapple_MDmg[4] lands in cell 1 + 3 * 4 = 13.
			for (int k = 0; k < 3; k++)
			{
				for (int l = 0; l < 15; l++)
				{
					switch (k)
					{
					case 0:
						percent_num[k + 3 * l] = Dialog_Create.wparam.aiParam.grapple_LDmg[l];
						break;
					case 1:
						percent_num[k + 3 * l] = Dialog_Create.wparam.aiParam.grapple_MDmg[l];
						break;
					case 2:
						percent_num[k + 3 * l] = Dialog_Create.wparam.aiParam.grapple_HDmg[l];
						break;
					}
					Ngui_Lib.setText(Obj_ButtonLabel[k + 3 * l], percent_num[k + 3 * l] + "%");
				}
			}
			// Skill slots 26–40 fill rows 0–14; rows 13 and 14 are then overwritten with fixed
			// move names.
			SetArtsLabel(26);
			string[,] fixedArtsLabels = new string[2, 2]
			{
				{
					"ハンマースルー",
					"Hammer Throw"
				},
				{
					"フロントヘッドロック",
					"Front Headlock"
				}
			};
			// Text arrays in this class list Japanese first and English second, indexed by the
			// language value.
			Ngui_Lib.setText(Obj_ArtsLabel[13], fixedArtsLabels[0, (int)SaveData.inst.optionSettings.language]);
			Ngui_Lib.setText(Obj_ArtsLabel[14], fixedArtsLabels[1, (int)SaveData.inst.optionSettings.language]);
			break;
		case 7:
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				labels = new string[12]
				{
					"Pick Opponent Up",
					"Roll Opp.Face Up",
					"Head (MED)",
					"Legs (MED)",
					"Head (BIG)",
					"Legs (BIG)",
					"Head (PIN)",
					"Legs (PIN)",
					"Sml Dmg",
					"Lrg Dmg",
					"Opp.\nCondition\nCritical",
					"Moveset"
				};
			}
			else
			{
				labels = new string[12]
				{
					"起こす",
					"うつ伏せに",
					"頭(中技)",
					"足(中技)",
					"頭(大技)",
					"足(大技)",
					"頭(押込)",
					"足(押込)",
					"相手の\nダメージ小",
					"相手の\nダメージ大",
					"相手が\n瀕死の時",
					"技"
				};
			}
			for (int m = 0; m < 3; m++)
			{
				for (int n = 0; n < 8; n++)
				{
					switch (m)
					{
					case 0:
						percent_num[m + 3 * n] = Dialog_Create.wparam.aiParam.downOnBack_LDmg[n];
						break;
					case 1:
						percent_num[m + 3 * n] = Dialog_Create.wparam.aiParam.downOnBack_HDmg[n];
						break;
					case 2:
						percent_num[m + 3 * n] = Dialog_Create.wparam.aiParam.downOnBack_FDmg[n];
						break;
					}
				}
			}
			// Rows 2–5 show slots 48–51, and rows 6–14 skip four slots (row 6 shows slot 56). Rows
			// 3 and 4 are then replaced by slots 50 and 49.
			SetArtsLabel(46, 2, 4);
			Set_OnceArtsLabel(3, 50);
			Set_OnceArtsLabel(4, 49);
			break;
		case 8:
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				labels = new string[12]
				{
					"Pick Opponent Up",
					"Roll Opp.Face Down",
					"Head (MED)",
					"Legs (MED)",
					"Head (BIG)",
					"Legs (BIG)",
					"Head (PIN)",
					"Legs (PIN)",
					"Sml Dmg",
					"Lrg Dmg",
					"Opp.\nCondition\nCritical",
					"Moveset"
				};
			}
			else
			{
				labels = new string[12]
				{
					"起こす",
					"仰向けに",
					"頭(中技)",
					"足(中技)",
					"頭(大技)",
					"足(大技)",
					"頭(押込)",
					"足(押込)",
					"相手の\nダメージ小",
					"相手の\nダメージ大",
					"相手が\n瀕死の時",
					"技"
				};
			}
			for (int column = 0; column < 3; column++)
			{
				for (int row = 0; row < 8; row++)
				{
					switch (column)
					{
					case 0:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.downOnFace_LDmg[row];
						break;
					case 1:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.downOnFace_HDmg[row];
						break;
					case 2:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.downOnFace_FDmg[row];
						break;
					}
				}
			}
			// Rows 2–5 show slots 52–55, and rows 6–14 skip two slots (row 6 shows slot 58). Rows
			// 3 and 4 are then replaced by slots 54 and 53.
			SetArtsLabel(50, 2, 2);
			Set_OnceArtsLabel(3, 54);
			Set_OnceArtsLabel(4, 53);
			break;
		case 11:
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				labels = new string[9]
				{
					"Front Grapple",
					"Back Grapple",
					"Stand (BIG)+↑↓←→",
					"Stand (BIG)",
					"Stand (SML)+(MED)",
					"Sml Dmg",
					"Lrg Dmg",
					"Opp.\nCondition\nCritical",
					"Moveset"
				};
			}
			else
			{
				labels = new string[9]
				{
					"正面から組む",
					"バックを取る",
					"立ち(大技)+方向",
					"立ち(大技)",
					"立ち(小技)+(中技)",
					"相手の\nダメージ小",
					"相手の\nダメージ大",
					"相手が\n瀕死の時",
					"技"
				};
			}
			for (int column = 0; column < 4; column++)
			{
				for (int row = 0; row < 5; row++)
				{
					switch (column)
					{
					case 0:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.stun_LDmg[row];
						break;
					case 1:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.stun_HDmg[row];
						break;
					case 2:
						percent_num[column + 3 * row] = Dialog_Create.wparam.aiParam.stun_FDmg[row];
						break;
					}
				}
			}
			// Rows 0 and 1 keep their dash; rows 2–14 show slots 2–14 in order.
			SetArtsLabel(0, 2);
			break;
		case 15:
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				labels = new string[5]
				{
					"Probability",
					"Sml Dmg",
					"Med Dmg",
					"Lrg Dmg",
					"Moveset"
				};
			}
			else
			{
				labels = new string[5]
				{
					"行う確率",
					"相手の\nダメージ小",
					"相手の\nダメージ中",
					"相手の\nダメージ大",
					"技"
				};
			}
			// This group is a single row: row 0 holds the stored values, and row 1 shows their
			// complement.
			for (int column = 0; column < 3; column++)
			{
				switch (column)
				{
				case 0:
					percent_num[column] = Dialog_Create.wparam.aiParam.breakFall_LDmg;
					break;
				case 1:
					percent_num[column] = Dialog_Create.wparam.aiParam.breakFall_MDmg;
					break;
				case 2:
					percent_num[column] = Dialog_Create.wparam.aiParam.breakFall_HDmg;
					break;
				}
				// For example, a stored breakFall_LDmg of 70 puts 30 in cell 3. ResultData stores
				// only row 0, so row 1 is never written back.
				percent_num[column + 3] = PERCENT_MAX - percent_num[column];
			}
			break;
		}
		state_num = cursor;
		for (int i = 0; i < labels.Length; i++)
		{
			// Example: case 7 has 12 labels, so indices 0–7 go to the row captions and 8–11 go to
			// the four column headers.
			if (i < labels.Length - 4)
			{
				Ngui_Lib.setText(Obj_ActionLabel[i], ChangeCommand.ChangeCommandName(labels[i]));
			}
			else
			{
				Ngui_Lib.setText(Obj_OpponentActionListLabel[i - (labels.Length - 4)], labels[i]);
			}
		}
	}

	/// <summary>
	/// Shows skill names for rows loop_start–14 from skillSlot[start_num + row]. When select is
	/// non-zero, rows above 5 read select slots further on.
	/// </summary>
	private void SetArtsLabel(int start_num, int loop_start = 0, int select = 0)
	{
		SkillID skillID = SkillID.Empty;
		string text = string.Empty;
		for (int i = loop_start; i < Obj_ArtsLabel.Length; i++)
		{
			skillID = Dialog_Create.wparam.skillSlot[start_num + i];
			if (i > 5 && select != 0)
			{
				skillID = Dialog_Create.wparam.skillSlot[start_num + i + select];
			}
			text = DataBase.GetSkillName(skillID);
			Ngui_Lib.setText(Obj_ArtsLabel[i], text);
		}
	}

	private void Set_OnceArtsLabel(int obj_num, int slot)
	{
		SkillID skillID = SkillID.Empty;
		skillID = Dialog_Create.wparam.skillSlot[slot];
		string skillName = DataBase.GetSkillName(skillID);
		// An empty slot (ID 0) reads "Not Used" in English only; in Japanese the name from
		// DataBase is shown as is.
		if ((int)skillID == 0 && SaveData.inst.optionSettings.language == Language.EN)
		{
			Ngui_Lib.setText(Obj_ArtsLabel[obj_num], "Not Used");
		}
		else
		{
			Ngui_Lib.setText(Obj_ArtsLabel[obj_num], skillName);
		}
	}

	/// <summary>
	/// Call after Set_Label: it zeroes every cell past the first max rows, including the totals
	/// before ResultTotal refills them, and rewrites all 48 labels. It also hides rows max–14. With
	/// max 8, cells 24–47 are cleared, rows 8–14 hide, and the total row moves to row 9's position.
	/// </summary>
	public void Set_Init(int max)
	{
		flg_changeTable = true;
		data_max = max;
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			if (i >= data_max * 3)
			{
				percent_num[i] = 0;
			}
			Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");
			if (i >= data_max && i < 15)
			{
				Obj_BaseButton[i].SetActive(false);
			}
		}
		ResultTotal();
		if (state_num == 15)
		{
			// The single-row group has no totals row to show.
			Obj_BaseButton[15].SetActive(false);
		}
		Obj_BaseButton[15].transform.localPosition = Obj_BaseButton[data_max + 1].transform.localPosition;
	}

	/// <summary>
	/// Resolves the UI hierarchy by path, starts on group 1, and loads the pop-up prefabs. The
	/// cursor is left at -1, so the first ChangeState highlights nothing.
	/// </summary>
	private void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Obj_BaseButton = new GameObject[16];
		Obj_Button = new GameObject[BUTTON_MAX];
		Obj_ButtonPosition = new GameObject[BUTTON_MAX];
		Obj_ButtonLabel = new GameObject[BUTTON_MAX];
		percent_num = new int[BUTTON_MAX];
		Obj_ActionLabel = new GameObject[15];
		Obj_ArtsLabel = new GameObject[15];
		Obj_OpponentActionListLabel = new GameObject[4];
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			if (i < 16)
			{
				Obj_BaseButton[i] = base.transform.Find("BasePlane/LogicList" + i).gameObject;
			}
			// Fills cells row by row: i = 0, 1, 2 become row 0, columns 0–2. When i reaches 2 + 3
			// * row_num, the row advances, so i = 3 is row 1, column 0.
			int column = i - 3 * row_num;
			Obj_Button[i] = base.transform.Find("BasePlane/LogicList" + row_num + "/Percent" + column + "/BasePlane").gameObject;
			// Only editable rows get colliders; the total row stays unclickable.
			if (row_num < 15)
			{
				Ngui_Lib.AddBoxCollider(Obj_Button[i]);
			}
			Obj_ButtonPosition[i] = base.transform.Find("BasePlane/LogicList" + row_num + "/Percent" + column).gameObject;
			Obj_ButtonLabel[i] = base.transform.Find("BasePlane/LogicList" + row_num + "/Percent" + column + "/BasePlane/Label").gameObject;
			percent_num[i] = 0;
			Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");
			if (i == 2 + 3 * row_num)
			{
				row_num++;
			}
		}
		string[,] captions = new string[2, 2]
		{
			{
				"操作",
				"Controls"
			},
			{
				"合計",
				"Total"
			}
		};
		Obj_ElementLabel = base.transform.Find("BasePlane/TableElement/Table_Mark/BasePlane/Label").gameObject;
		Ngui_Lib.setText(Obj_ElementLabel, captions[0, (int)SaveData.inst.optionSettings.language]);
		Obj_TotalLabel = base.transform.Find("BasePlane/LogicList15/Action/BasePlane/Label").gameObject;
		Ngui_Lib.setText(Obj_TotalLabel, captions[1, (int)SaveData.inst.optionSettings.language]);
		for (int j = 0; j < Obj_ActionLabel.Length; j++)
		{
			if (j < Obj_OpponentActionListLabel.Length)
			{
				Obj_OpponentActionListLabel[j] = base.transform.Find("BasePlane/TableElement/OpponentActionList" + j + "/BasePlane/Label").gameObject;
			}
			Obj_ArtsLabel[j] = base.transform.Find("BasePlane/LogicList" + j + "/Arts/BasePlane/Label").gameObject;
			Obj_ActionLabel[j] = base.transform.Find("BasePlane/LogicList" + j + "/Action/BasePlane/Label").gameObject;
		}
		Set_Label(1);
		ResultTotal();
		prefab_DialogNum = (GameObject)Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject));
		prefab_Dialog_Select = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
		flg_Active = false;
		flg_changeTable = false;
		Active_Cursor = -1;
		ChangeState();
		GameObject guide = GameObject.Find("Guide");
		if (guide != null)
		{
			GuideScript = guide.GetComponent<Guide>();
			return_guide = GuideScript.m_ID;
		}
	}

	/// <summary>
	/// Repaints every cell: the active one is highlighted, the rest are plain. Cells 45–47 always
	/// end with the total texture, even when the cursor is on them.
	/// </summary>
	private void ChangeState()
	{
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			if (i == Active_Cursor)
			{
				ngui.changeTexture(Obj_Button[i], "None_button_on");
			}
			else
			{
				ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
			}
			if (i >= 45)
			{
				ngui.changeTexture(Obj_Button[i], "button_012_rect_active");
			}
		}
	}

	/// <summary>
	/// Sums all 15 rows of each column into cells 45–47. Hidden rows count too, which is why
	/// Set_Init zeroes them.
	/// </summary>
	private void ResultTotal()
	{
		for (int i = 0; i < 3; i++)
		{
			percent_num[45 + i] = 0;
			for (int j = 0; j < 15; j++)
			{
				percent_num[45 + i] += percent_num[i + 3 * j];
			}
			Ngui_Lib.setText(Obj_ButtonLabel[45 + i], percent_num[45 + i] + "%");
		}
	}

	/// <summary>
	/// flg false fades in at 10 per second, finishing after about 0.1 s. flg true multiplies by 0.8
	/// per call, so starting from 1 it takes 18 calls to fall below 0.02. Returns true once the
	/// fade completes.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool result = false;
		if (!flg)
		{
			Plane_alpha += Time.deltaTime * 10f;
			if (Plane_alpha > 1f)
			{
				result = true;
				Plane_alpha = 1f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f)
			{
				result = true;
				Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		return result;
	}

	/// <summary>
	/// Handles at most one pad action per frame. It returns true only when Cancel is accepted with
	/// valid totals, which advances Update past the input step.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor--;
			// With data_max 8, moving left from cell 0 wraps to cell 23, the last visible cell.
			if (flg_changeTable && Active_Cursor < 0)
			{
				Active_Cursor = data_max * 3 - 1;
			}
			// Without a row limit, -1 becomes 44, the last editable cell.
			if (Active_Cursor < 0)
			{
				Active_Cursor = Active_Cursor + BUTTON_MAX - 3;
			}
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor++;
			// Passing the last visible cell jumps to 45, which the next check turns into 0, so the
			// cursor wraps to the start.
			if (flg_changeTable && Active_Cursor == data_max * 3)
			{
				Active_Cursor = 45;
			}
			if (Active_Cursor >= 45)
			{
				Active_Cursor = 0;
			}
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			// The single-row group has no other row to move to.
			if (state_num == 15)
			{
				return result;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor -= 3;
			if (flg_changeTable)
			{
				// Landing on -3, -2 or -1 maps to the same column in the last visible row; with
				// data_max 8, cell 1 goes to cell 22.
				for (int i = 0; i < 3; i++)
				{
					if (Active_Cursor == -(3 - i))
					{
						Active_Cursor = data_max * 3 - (3 - i);
					}
				}
			}
			if (Active_Cursor < 0)
			{
				Active_Cursor = Active_Cursor + 45;
			}
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			if (state_num == 15)
			{
				return result;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor += 3;
			if (flg_changeTable)
			{
				// Passing the last visible row goes to 45 + column, which the next check reduces
				// to the same column in row 0.
				for (int j = 0; j < 3; j++)
				{
					if (Active_Cursor == data_max * 3 + j)
					{
						Active_Cursor = 45 + j;
					}
				}
			}
			if (Active_Cursor >= 45)
			{
				Active_Cursor = Active_Cursor - 45;
			}
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			// The Y button opens the pop-up in quick-entry mode; Confirm opens it normally. Any
			// existing pop-up is destroyed first.
			UnityEngine.Object.Destroy(Obj_Dialog_Num);
			Wakeup_Dialog_Num(flg: true);
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			UnityEngine.Object.Destroy(Obj_Dialog_Num);
			Wakeup_Dialog_Num();
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Invalid totals open the warning dialog instead. Execution then falls through to
			// mouse handling in the same frame.
			if (CheckTotal())
			{
				ResultData();
				result = true;
			}
		}
		Mouse_Input();
		return result;
	}

	/// <summary>
	/// A right click leaves the table like Cancel but advances Seq directly. Hovering a cell moves
	/// the cursor there, and a left click also opens the pop-up on that cell.
	/// </summary>
	private void Mouse_Input()
	{
		if (Input.GetMouseButtonDown(1) && CheckTotal())
		{
			ResultData();
			delay = 0f;
			Seq++;
			return;
		}
		if (!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
			return;
		}
		for (int i = 0; i < 45; i++)
		{
			if (!(Obj_Button[i] != Menu_MouseInput.GetHiTObject()))
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (i != Active_Cursor)
					{
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					UnityEngine.Object.Destroy(Obj_Dialog_Num);
					Wakeup_Dialog_Num();
					break;
				}
				// When the cursor already sits on the hovered cell, mouse_pos is only recorded, so
				// no sound plays.
				if (mouse_pos != i)
				{
					if (Active_Cursor == i)
					{
						mouse_pos = Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
					}
				}
			}
		}
	}

	/// <summary>
	/// Records whether a pop-up is open and turns the colliders of cells 0–45 off while one is.
	/// </summary>
	private void Change_Collider(bool flg)
	{
		flg_dialog = flg;
		for (int i = 0; i < 46; i++)
		{
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
		}
	}

	private void Start()
	{
		Active_Cursor = 0;
	}

	private void Update()
	{
		if (!flg_Active)
		{
			return;
		}
		// Seq 4 matches no case, so once step 3 has run, later frames do nothing here.
		switch (Seq)
		{
		case 0:
			// A wait of about 0.1 s before input is accepted.
			delay += Time.deltaTime * 10f;
			if (delay > 1f)
			{
				delay = 0f;
				Seq++;
			}
			break;
		case 1:
			// The warning dialog is checked first. While it is open, the number pop-up isn't
			// polled and input is skipped.
			if (!Cheak_Dialog_Select() && !Check_Dialog_Num())
			{
				ChangeState();
				if (UserInput())
				{
					delay = 0f;
					Seq++;
				}
			}
			break;
		case 2:
			delay += Time.deltaTime;
			if (delay > 0.25f)
			{
				Seq++;
			}
			break;
		case 3:
			flg_Active = false;
			Seq++;
			break;
		}
	}

	/// <summary>
	/// Inverse of Set_Label: copies cell column + 3 * row back into the matching aiParam array for
	/// the current group.
	/// </summary>
	private void ResultData()
	{
		switch (state_num)
		{
		case 1:
			for (int l = 0; l < 3; l++)
			{
				for (int m = 0; m < 15; m++)
				{
					switch (l)
					{
					case 0:
						Dialog_Create.wparam.aiParam.grapple_LDmg[m] = percent_num[l + 3 * m];
						break;
					case 1:
						Dialog_Create.wparam.aiParam.grapple_MDmg[m] = percent_num[l + 3 * m];
						break;
					case 2:
						Dialog_Create.wparam.aiParam.grapple_HDmg[m] = percent_num[l + 3 * m];
						break;
					}
				}
			}
			break;
		case 7:
			for (int j = 0; j < 3; j++)
			{
				for (int k = 0; k < 8; k++)
				{
					switch (j)
					{
					case 0:
						Dialog_Create.wparam.aiParam.downOnBack_LDmg[k] = percent_num[j + 3 * k];
						break;
					case 1:
						Dialog_Create.wparam.aiParam.downOnBack_HDmg[k] = percent_num[j + 3 * k];
						break;
					case 2:
						Dialog_Create.wparam.aiParam.downOnBack_FDmg[k] = percent_num[j + 3 * k];
						break;
					}
				}
			}
			break;
		case 8:
			for (int n = 0; n < 3; n++)
			{
				for (int row = 0; row < 8; row++)
				{
					switch (n)
					{
					case 0:
						Dialog_Create.wparam.aiParam.downOnFace_LDmg[row] = percent_num[n + 3 * row];
						break;
					case 1:
						Dialog_Create.wparam.aiParam.downOnFace_HDmg[row] = percent_num[n + 3 * row];
						break;
					case 2:
						Dialog_Create.wparam.aiParam.downOnFace_FDmg[row] = percent_num[n + 3 * row];
						break;
					}
				}
			}
			break;
		case 11:
			for (int i = 0; i < 4; i++)
			{
				for (int row = 0; row < 5; row++)
				{
					switch (i)
					{
					case 0:
						Dialog_Create.wparam.aiParam.stun_LDmg[row] = percent_num[i + 3 * row];
						break;
					case 1:
						Dialog_Create.wparam.aiParam.stun_HDmg[row] = percent_num[i + 3 * row];
						break;
					case 2:
						Dialog_Create.wparam.aiParam.stun_FDmg[row] = percent_num[i + 3 * row];
						break;
					}
				}
			}
			break;
		case 15:
			for (int column = 0; column < 3; column++)
			{
				switch (column)
				{
				case 0:
					Dialog_Create.wparam.aiParam.breakFall_LDmg = percent_num[column];
					break;
				case 1:
					Dialog_Create.wparam.aiParam.breakFall_MDmg = percent_num[column];
					break;
				case 2:
					Dialog_Create.wparam.aiParam.breakFall_HDmg = percent_num[column];
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Requires each of the three column totals to be exactly 100, opening the warning dialog on
	/// the first that isn't. The single-row group is always accepted.
	/// </summary>
	private bool CheckTotal()
	{
		if (state_num == 15)
		{
			return true;
		}
		for (int i = 0; i < 3; i++)
		{
			if (percent_num[45 + i] != PERCENT_MAX)
			{
				WakeUp_Dialog_Select();
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Converts a cell index to its row (cell / 3) and sums the local offsets of plane, row, cell
	/// and button to place the pop-up over the cell.
	/// </summary>
	private Vector3 Get_ButtonPosition(int cell)
	{
		Vector3 position = default(Vector3);
		int row = cell;
		for (int i = 0; i < 15; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (row == 3 * i + j)
				{
					row = i;
					break;
				}
			}
		}
		// These objects nest as BasePlane/LogicList{row}/Percent{column}/BasePlane, so adding
		// their local offsets gives the cell's position relative to this object.
		position = Obj_Base_Plane.transform.localPosition;
		position += Obj_BaseButton[row].transform.localPosition;
		position += Obj_ButtonPosition[cell].transform.localPosition;
		return position + Obj_Button[cell].transform.localPosition;
	}

	/// <summary>
	/// Opens the number pop-up on the active cell. It first saves the guide ID and text and
	/// switches the guide to the Y or Confirm variant.
	/// </summary>
	private void Wakeup_Dialog_Num(bool flg = false)
	{
		if (GuideScript != null)
		{
			return_guide = GuideScript.m_ID;
			GuideScript.ChangeID((!flg) ? GuideScript.m_cpulogic_Confirm : GuideScript.m_cpulogic_YButton);
			if (GuideScript.m_cpulogic)
			{
				infoh_tmp = GuideScript.GetText();
				GuideScript.SetInfoh((!flg) ? (GlobalParam.IFH_VAL)30015 : (GlobalParam.IFH_VAL)30014);
			}
		}
		Obj_Dialog_Num = UnityEngine.Object.Instantiate(prefab_DialogNum);
		edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();
		int limit = PERCENT_MAX;
		int column = Active_Cursor;
		// Reduces the cursor to its column by repeated subtraction; cell 22 gives column 1.
		while (true)
		{
			if (column < 3)
			{
				break;
			}
			column -= 3;
		}
		// limit is 100 minus the other cells of the column. With 30 and 20 elsewhere, the active
		// cell may take up to 50.
		for (int i = 0; i < 15; i++)
		{
			int cell = column + 3 * i;
			if (cell != Active_Cursor)
			{
				limit -= percent_num[cell];
			}
		}
		// When the other cells already sum to 100, the cell's current value is used as the limit
		// instead.
		if (limit == 0)
		{
			limit = percent_num[Active_Cursor];
		}
		edit_Dialog_Num.Set_Init(0, limit);
		edit_Dialog_Num.Set_TextureScaling(90, 40, false);
		UILabel label = Obj_ButtonLabel[Active_Cursor].GetComponent<UILabel>();
		// Starts the pop-up from the displayed value; labels always carry a trailing "%".
		string digits = label.text.Replace("%", string.Empty);
		int label_num = int.Parse(digits);
		edit_Dialog_Num.Set_Label(label_num);
		edit_Dialog_Num.Set_Position(Get_ButtonPosition(Active_Cursor));
		if (flg)
		{
			edit_Dialog_Num.flg_quick = true;
			edit_Dialog_Num.SetInputNumber();
		}
		flg_dialog = true;
		// These registrations are removed in Check_Dialog_Num when the pop-up closes.
		foreach (GameObject button in Obj_Button)
		{
			Menu_MouseInput.AddReturnButton(button, false);
		}
	}

	/// <summary>
	/// While the pop-up is open, copies its current result into the active cell and the totals
	/// every frame. On the frame it closes, it unregisters the buttons, destroys the pop-up and
	/// restores the guide. It returns true on every open frame, including that closing frame, so
	/// input is skipped.
	/// </summary>
	private bool Check_Dialog_Num()
	{
		if (!flg_dialog)
		{
			return false;
		}
		Ngui_Lib.setText(Obj_ButtonLabel[Active_Cursor], edit_Dialog_Num.result_num + "%");
		percent_num[Active_Cursor] = edit_Dialog_Num.result_num;
		if (!edit_Dialog_Num.flg_Active)
		{
			flg_dialog = false;
			foreach (GameObject button in Obj_Button)
			{
				Menu_MouseInput.RemoveReturnButton(button, false);
			}
			UnityEngine.Object.Destroy(Obj_Dialog_Num);
			if (GuideScript != null)
			{
				GuideScript.ChangeID(return_guide);
				GuideScript.SetText(infoh_tmp);
			}
		}
		ResultTotal();
		return true;
	}

	/// <summary>
	/// Builds the warning shown when totals aren't all 100. It asks whether to go back and drop the
	/// edits.
	/// </summary>
	private void WakeUp_Dialog_Select()
	{
		int language = (int)SaveData.GetLanguage();
		Obj_Warning = UnityEngine.Object.Instantiate(prefab_Dialog_Select);
		Obj_Warning.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		Obj_Warning.transform.localScale = Vector3.one;
		edit_Dialog_Select = Obj_Warning.GetComponent<Dialog_Select>();
		edit_Dialog_Select.Set_SpriteScale(483);
		edit_Dialog_Select.Set_LabelScale(440);
		edit_Dialog_Select.Set_FontSize(20);
		string[] message = new string[2]
		{
			"編集中のロジック合計値が全て100%に\nなっていません。\n入力したものを元に戻して別項目に\n移動しますか。",
			"Total logic values do not equal 100%.\nAre you sure you want to return to the\nprevious category?\nThis will reset logic values."
		};
		edit_Dialog_Select.Set_Label(message[language]);
		edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
	}

	/// <summary>
	/// Returns true only while the warning is open. Choosing Cancel closes it and keeps editing.
	/// Choosing Decide advances Seq without calling ResultData, so the aiParam arrays keep their
	/// earlier values.
	/// </summary>
	private bool Cheak_Dialog_Select()
	{
		if (edit_Dialog_Select == null)
		{
			return false;
		}
		if (edit_Dialog_Select.flg_Active)
		{
			return true;
		}
		if (!edit_Dialog_Select.GetResult())
		{
			UnityEngine.Object.Destroy(Obj_Warning);
			edit_Dialog_Select = null;
			return false;
		}
		delay = 0f;
		Seq++;
		UnityEngine.Object.Destroy(Obj_Warning);
		edit_Dialog_Select = null;
		return false;
	}
}
