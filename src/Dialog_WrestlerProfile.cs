/*
 * Edits a wrestler's profile on a modal screen of fourteen buttons, each indexed by a MenuItem
 * value. The target is a WrestlerParam: the story-mode player's when GlobalParam.IsStoryMode() is
 * true, otherwise Dialog_Create.wparam. Start finds the buttons, loads the dialog prefabs, fills
 * the labels from the parameters and begins a fade-in; Update then steps through fade-in, input, a
 * short delay and fade-out, and finally clears flg_Active. Confirming an item opens a child dialog
 * and sets flg_dialog, so each later frame polls the Result_* methods, which write the chosen
 * value back and destroy the dialog when it closes. Active_Cursor ties together navigation, help
 * text, dialog placement and the field that gets written.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Dialog_WrestlerProfile : MonoBehaviour
{
	/// <summary>
	/// Values 0 to 13 double as indexes into button_name, Obj_Button and Obj_Label, so the member
	/// order must match button_name; Num is the loop bound and Invalid marks that the mouse is over
	/// no button.
	/// </summary>
	private enum MenuItem
	{
		Nickname,
		ReverseName,
		LongName,
		Delimiter,
		ShortName,
		WeightClass,
		Gender,
		Country,
		BirthYear,
		BirthMonth,
		BirthDay,
		Height,
		Weight,
		Exit,
		Num,
		Invalid = -1
	}

	private const int TITLE_LABEL_MAX = 12;

	/// <summary>
	/// Scene object names under BasePlane in MenuItem order, e.g. LongName (2) is "Name2" and
	/// ShortName (4) is "Name3"; Obj_Button slots 2 and 4 are re-pointed between these two objects
	/// when the name order is swapped.
	/// </summary>
	private static string[] button_name = new string[14]
	{
		"Name1",
		"Button0_1",
		"Name2",
		"Button0_2",
		"Name3",
		"Button1_1",
		"Button2_1",
		"Button3_1",
		"Button4_1",
		"Button4_2",
		"Button4_3",
		"Button5_1",
		"Button6_1",
		"Button7"
	};

	/// <summary>
	/// First index is the language setting cast to int, second the SexEnum value; Result_ListDialog
	/// casts the picked row straight back to SexEnum, so the columns must stay in enum order.
	/// </summary>
	private static string[,] sex = new string[2, 4]
	{
		{
			"男",
			"女",
			"男？",
			"女？"
		},
		{
			"Male",
			"Female",
			"Male(?)",
			"Female(?)"
		}
	};

	/// <summary>
	/// Text shown for an empty nameDelimiter; GetNameSpace turns it back into string.Empty when it
	/// is picked.
	/// </summary>
	private static string[] nothig = new string[2] { "なし", "None" };

	/// <summary>
	/// Text shown instead of a birth year of 1899, a height of 241 or a weight of 251; Set_Year
	/// compares against it to detect that the year is unknown.
	/// </summary>
	private static string[] unknown = new string[2] { "不明", "Unknown" };

	/// <summary>
	/// Set true in Awake and cleared only by Update step 4 after the fade-out ends.
	/// </summary>
	public bool flg_Active = false;

	public bool flg_Return = false;

	private Ngui_Lib ngui;

	private GameObject Obj_Base_Plane;

	private GameObject Obj_Profile;

	/// <summary>
	/// Alpha of the base plane, raised by 0.1 per call on fade-in and multiplied by 0.8 per call on
	/// fade-out.
	/// </summary>
	private float Plane_alpha;

	private GameObject[] Obj_Button;

	private GameObject[] Obj_Label;

	private GameObject[] Obj_ButtonTitle_Label;

	/// <summary>
	/// Highlighted item; it picks the texture in ChangeState, the help in SetText, the dialog
	/// Input_Confirm opens, where that dialog is placed, and which label and field each Result_*
	/// method writes.
	/// </summary>
	private MenuItem Active_Cursor;

	/// <summary>
	/// Year last seen by Set_Year; picking a different year resets the birth day to 1.
	/// </summary>
	private int before_year;

	/// <summary>
	/// Month last seen by Set_Day; a month dialog that closes on a different month resets the birth
	/// day to 1.
	/// </summary>
	private int before_month;

	/// <summary>
	/// Item the mouse last hovered, so the hover sound and cursor move fire once per item rather
	/// than every frame.
	/// </summary>
	private MenuItem mouse_pos = MenuItem.Invalid;

	/// <summary>
	/// Month and day saved by Set_Year when the year becomes unknown, and restored when a real year
	/// is chosen again.
	/// </summary>
	private int[] birth_num = new int[2] { 1, 1 };

	/// <summary>
	/// True while a child dialog is open; Update then polls the Result_* methods before any cursor
	/// input.
	/// </summary>
	private bool flg_dialog = false;

	/// <summary>
	/// True when the two name buttons are swapped on screen; kept equal to
	/// wparam.isReverseNameDispOrder by ChangeNamePos.
	/// </summary>
	private bool flg_change_name = false;

	/// <summary>
	/// True while the year is unknown and month and day show "-"; Wakeup_Dialog_Num will not open a
	/// month or day dialog in that state.
	/// </summary>
	private bool flg_input_unknown = false;

	/// <summary>
	/// Countries in display order; a scroll result index is mapped back to a CountryEnum through
	/// this array, so it must line up with country_name_list.
	/// </summary>
	private CountryEnum[] countryList;

	private List<string> country_name_list;

	private Dialog_InputText edit_dialog_inputText;

	private CreateWrestlerDisp script_CreateWrestlerDisp;

	private Guide m_Guide;

	private GameObject prefab_DialogNum;

	private GameObject prefab_DialogList;

	private GameObject prefab_DialogInput;

	private GameObject prefab_DialogScroll;

	private GameObject prefab_Dialog_OK;

	private Dialog_Scroll edit_Dialog_Scroll;

	/// <summary>
	/// Index 0 is the nickname, 1 is name1 and 2 is name2; all three are copied back into the
	/// parameters each time a text dialog closes.
	/// </summary>
	private string[] WrestlerName;

	/// <summary>
	/// Step of the Update state machine: 0 fade-in, 1 input, 2 delay, 3 fade-out, 4 clear
	/// flg_Active, 5 idle.
	/// </summary>
	private int Seq = 0;

	private float delay;

	private GameObject Obj_Dialog_Num;

	private Dialog_Num edit_Dialog_Num;

	private GameObject Obj_Dialog_List;

	private Dialog_List edit_Dialog_List;

	private string[] buttonList;

	private GameObject Obj_Dialog;

	private Dialog_OK edit_Dialog_OK;

	/// <summary>
	/// Runs before the Start coroutine, so flg_Active is already true while Start is still loading
	/// assets.
	/// </summary>
	private void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		flg_Active = true;
	}

	/// <summary>
	/// Copies every field of wparam into the button labels; it needs Obj_Label and Obj_Button
	/// filled by Start first. The names go to labels 0, 2 and 4 through i * 2, so in the default
	/// order name1 lands on the LongName slot (object Name2) and name2 on the ShortName slot
	/// (object Name3).
	/// </summary>
	private void WParamInitialize(WrestlerParam wparam)
	{
		int language = (int)SaveData.inst.optionSettings.language;
		WrestlerName = new string[3] { "ニックネーム", "ショートネーム", "ロングネーム" };
		WrestlerName[0] = wparam.nickName;
		WrestlerName[1] = wparam.name1;
		WrestlerName[2] = wparam.name2;
		for (int i = 0; i < WrestlerName.Length; i++)
		{
			Ngui_Lib.setText(Obj_Label[i * 2], WrestlerName[i]);
		}
		flg_change_name = wparam.isReverseNameDispOrder;
		Ngui_Lib.setText(Obj_Label[1], "OFF");
		// With a reversed order, slots 2 and 4 are pointed at each other's scene objects and
		// moved, and the delimiter button sits between them. The labels were filled before the
		// swap, so each name text travels with its object: slot 2 now shows name2, which is the
		// index Result_InputTextDialog edits for LongName when swapped.
		if (flg_change_name)
		{
			Ngui_Lib.setText(Obj_Label[1], "ON");
			Obj_Button[2] = base.transform.Find("BasePlane/" + button_name[4]).gameObject;
			Obj_Label[2] = base.transform.Find("BasePlane/" + button_name[4] + "/Label").gameObject;
			Obj_Button[2].transform.localPosition = new Vector3(19f, 100f, 0f);
			Obj_Button[3].transform.localPosition = new Vector3(180f, 100f, 0f);
			Obj_Button[4] = base.transform.Find("BasePlane/" + button_name[2]).gameObject;
			Obj_Label[4] = base.transform.Find("BasePlane/" + button_name[2] + "/Label").gameObject;
			Obj_Button[4].transform.localPosition = new Vector3(305f, 100f, 0f);
		}
		string delimiter = wparam.nameDelimiter;
		// An empty delimiter is shown as the nothig text, the same string Set_PullDown uses for
		// the last list entry.
		if (delimiter == string.Empty)
		{
			delimiter = nothig[language];
		}
		Ngui_Lib.setText(Obj_Label[3], delimiter);
		// The WeightClassEnum value selects the column of StringData.WeightClass; the row is the
		// language.
		int num2 = (int)wparam.weightClass;
		Ngui_Lib.setText(Obj_Label[5], StringData.WeightClass[language, num2]);
		num2 = (int)wparam.sex;
		Ngui_Lib.setText(Obj_Label[6], sex[language, num2]);
		// Builds the country names once, in the same order as countryList, for the scroll dialog.
		countryList = CountryDataManager.inst.GetCountryList_AccordingToDispOrder();
		country_name_list = new List<string>();
		for (int j = 0; j < countryList.Length; j++)
		{
			country_name_list.Add(CountryDataManager.inst.GetCountryName(countryList[j]));
		}
		Ngui_Lib.setText(Obj_Label[7], CountryDataManager.inst.GetCountryName(wparam.country));
		Ngui_Lib.setText(Obj_Label[8], wparam.birthYear.ToString());
		// Sets the baseline that Set_Year compares with, so the initial year does not count as a
		// change.
		before_year = wparam.birthYear;
		Ngui_Lib.setText(Obj_Label[9], wparam.birthMonth.ToString());
		before_month = wparam.birthMonth;
		Ngui_Lib.setText(Obj_Label[10], wparam.birthDay.ToString());
		// Month and day labels were already filled just above, so Set_Year can save them into
		// birth_num before it replaces both with "-".
		if (wparam.birthYear == 1899)
		{
			Ngui_Lib.setText(Obj_Label[8], unknown[language]);
			Set_Year(unknown[language]);
		}
		// Height 241 and weight 251 are shown as unknown; any other value goes through GetFeet or
		// GetPond so the units follow the language.
		if (wparam.height != 241)
		{
			Ngui_Lib.setText(Obj_Label[11], GetFeet(wparam.height));
		}
		else
		{
			Ngui_Lib.setText(Obj_Label[11], unknown[language]);
		}
		if (wparam.weight != 251)
		{
			Ngui_Lib.setText(Obj_Label[12], GetPond(wparam.weight));
		}
		else
		{
			Ngui_Lib.setText(Obj_Label[12], unknown[language]);
		}
		// Needs a scene object named Guide; SetText writes to it, so this lookup must come before
		// the first SetText call.
		m_Guide = GameObject.Find("Guide").GetComponent<Guide>();
		SetText();
	}

	/// <summary>
	/// Repaints all fourteen buttons, giving Active_Cursor the highlighted texture and every other
	/// button the plain one; it is called after every cursor change.
	/// </summary>
	private void ChangeState()
	{
		for (MenuItem menuItem = MenuItem.Nickname; menuItem < MenuItem.Num; menuItem++)
		{
			if (menuItem == Active_Cursor)
			{
				ngui.changeTexture(Obj_Button[(int)menuItem], "None_button_on");
			}
			else
			{
				ngui.changeTexture(Obj_Button[(int)menuItem], "tournament_Nameplate");
			}
		}
	}

	/// <summary>
	/// Shows or hides the wrestler model through CreateWrestlerDisp.Draw, and in both cases resets
	/// it with Set(0, false) and places player 0 at a fixed position.
	/// </summary>
	private void WretelerActive(bool flg)
	{
		script_CreateWrestlerDisp.Draw(flg);
		script_CreateWrestlerDisp.Set(0, false);
		Player player = PlayerMan.inst.GetPlObj(0);
		player.PlPos = new Vector3(-0.5f, 0f, -0.9f);
	}

	/// <summary>
	/// With flg false it fades in linearly by 0.1 per call and clamps to 1; with flg true it fades
	/// out by 0.8 per call and snaps to 0 below 0.02. From 1 that takes 18 calls, since 0.8^17 ≈
	/// 0.0225 and 0.8^18 ≈ 0.018. Returns true only on the call that finishes.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool result = false;
		if (!flg)
		{
			Plane_alpha += 0.1f;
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
	/// Handles at most one action per frame, in the order up, down, Y, confirm, cancel, left,
	/// right, then mouse; the first match returns. Returns true only when the editor is left:
	/// Confirm on Exit, Cancel while on Exit, or a mouse click that confirms Exit.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// The buttons form a grid: the names and swap share the top rows and the three birth
			// fields share one row. Height and WeightClass step back by 3 to reach the item above,
			// e.g. Height (11) goes to BirthYear (8) and WeightClass (5) to LongName (2); Exit
			// (13) steps to Weight.
			switch (Active_Cursor)
			{
			case MenuItem.Nickname:
			case MenuItem.ReverseName:
				Active_Cursor = MenuItem.Exit;
				break;
			case MenuItem.ShortName:
			case MenuItem.Delimiter:
			case MenuItem.LongName:
				Active_Cursor = MenuItem.Nickname;
				break;
			case MenuItem.BirthYear:
			case MenuItem.BirthMonth:
			case MenuItem.BirthDay:
				Active_Cursor = MenuItem.Country;
				break;
			case MenuItem.Height:
			case MenuItem.WeightClass:
				Active_Cursor -= 3;
				break;
			default:
				Active_Cursor--;
				break;
			}
			if (Active_Cursor < MenuItem.Nickname)
			{
				Active_Cursor = MenuItem.Exit;
			}
			ChangeState();
			SetText();
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// The top row goes to LongName, the name row to WeightClass and the birth row to
			// Height; other items step forward by one, and Exit (13) becomes Num and wraps to
			// Nickname below.
			switch (Active_Cursor)
			{
			case MenuItem.Nickname:
			case MenuItem.ReverseName:
				Active_Cursor = MenuItem.LongName;
				break;
			case MenuItem.ShortName:
			case MenuItem.Delimiter:
			case MenuItem.LongName:
				Active_Cursor = MenuItem.WeightClass;
				break;
			case MenuItem.BirthYear:
			case MenuItem.BirthMonth:
			case MenuItem.BirthDay:
				Active_Cursor = MenuItem.Height;
				break;
			default:
				Active_Cursor++;
				break;
			}
			if (Active_Cursor >= MenuItem.Num)
			{
				Active_Cursor = MenuItem.Nickname;
			}
			ChangeState();
			SetText();
			return result;
		}
		// Y on a birth field reopens the number dialog with flg true, which calls SetInputNumber;
		// any earlier number dialog object is destroyed first. Y on other items does nothing.
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
		{
			switch (Active_Cursor)
			{
			case MenuItem.BirthYear:
			case MenuItem.BirthMonth:
			case MenuItem.BirthDay:
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				Object.Destroy(Obj_Dialog_Num);
				if (GlobalParam.IsStoryMode())
				{
					Wakeup_Dialog_Num(Active_Cursor, true, SaveData.story_data.m_pc.wrestlerParam);
				}
				else
				{
					Wakeup_Dialog_Num(Active_Cursor, true, Dialog_Create.wparam);
				}
				return result;
			}
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			if (Input_Confirm())
			{
				return true;
			}
			return result;
		}
		// The first Cancel only moves the cursor to Exit; a second Cancel while on Exit leaves the
		// editor.
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			if (Active_Cursor != MenuItem.Exit)
			{
				Active_Cursor = MenuItem.Exit;
				ChangeState();
				SetText();
				return result;
			}
			return true;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// Left wraps within three rows (Nickname to ReverseName, LongName to ShortName,
			// BirthYear to BirthDay); elsewhere it steps back one in enum order, e.g. Height (11)
			// to BirthDay (10).
			switch (Active_Cursor)
			{
			case MenuItem.Nickname:
				Active_Cursor = MenuItem.ReverseName;
				break;
			case MenuItem.LongName:
				Active_Cursor = MenuItem.ShortName;
				break;
			case MenuItem.BirthYear:
				Active_Cursor = MenuItem.BirthDay;
				break;
			default:
				Active_Cursor--;
				break;
			}
			ChangeState();
			SetText();
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// Mirrors the left wraps. Exit stays where it is and the rest step forward, e.g.
			// Weight (12) to Exit, so the cursor never reaches Num here.
			switch (Active_Cursor)
			{
			case MenuItem.ReverseName:
				Active_Cursor = MenuItem.Nickname;
				break;
			case MenuItem.ShortName:
				Active_Cursor = MenuItem.LongName;
				break;
			case MenuItem.BirthDay:
				Active_Cursor = MenuItem.BirthYear;
				break;
			case MenuItem.Exit:
				break;
			default:
				Active_Cursor++;
				break;
			}
			ChangeState();
			SetText();
			return result;
		}
		if (Mouse_Input())
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Toggles the swap. It writes ON or OFF to the active label, which is the swap button when
	/// Input_Confirm calls it, re-points slots 2 and 4, moves them and the delimiter button, and
	/// stores the new state in wparam. The OFF branch restores Name2 in slot 2 at x -17 and Name3
	/// in slot 4 at x 269; the ON branch uses the same positions as WParamInitialize.
	/// </summary>
	private void ChangeNamePos(WrestlerParam wparam)
	{
		if (flg_change_name)
		{
			Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], "OFF");
			Obj_Button[2] = base.transform.Find("BasePlane/" + button_name[2]).gameObject;
			Obj_Label[2] = base.transform.Find("BasePlane/" + button_name[2] + "/Label").gameObject;
			Obj_Button[2].transform.localPosition = new Vector3(-17f, 100f, 0f);
			Obj_Button[3].transform.localPosition = new Vector3(108f, 100f, 0f);
			Obj_Button[4] = base.transform.Find("BasePlane/" + button_name[4]).gameObject;
			Obj_Label[4] = base.transform.Find("BasePlane/" + button_name[4] + "/Label").gameObject;
			Obj_Button[4].transform.localPosition = new Vector3(269f, 100f, 0f);
			flg_change_name = false;
			wparam.isReverseNameDispOrder = flg_change_name;
		}
		else
		{
			Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], "ON");
			Obj_Button[2] = base.transform.Find("BasePlane/" + button_name[4]).gameObject;
			Obj_Label[2] = base.transform.Find("BasePlane/" + button_name[4] + "/Label").gameObject;
			Obj_Button[2].transform.localPosition = new Vector3(19f, 100f, 0f);
			Obj_Button[3].transform.localPosition = new Vector3(180f, 100f, 0f);
			Obj_Button[4] = base.transform.Find("BasePlane/" + button_name[2]).gameObject;
			Obj_Label[4] = base.transform.Find("BasePlane/" + button_name[2] + "/Label").gameObject;
			Obj_Button[4].transform.localPosition = new Vector3(305f, 100f, 0f);
			flg_change_name = true;
			wparam.isReverseNameDispOrder = flg_change_name;
		}
	}

	/// <summary>
	/// Returns false when no text dialog exists, and true while one is open and on the frame it
	/// closes, so Update skips input that frame. After Destroy, Unity's overloaded == makes the
	/// reference compare equal to null, so later frames fall through the first check.
	/// </summary>
	private bool Result_InputTextDialog(WrestlerParam wparam)
	{
		if (edit_dialog_inputText == null)
		{
			return false;
		}
		if (edit_dialog_inputText.flg_Active)
		{
			return true;
		}
		if (edit_dialog_inputText.flg_InputText)
		{
			string newName = edit_dialog_inputText.Get_Text();
			int nameIndex = 0;
			// When the order is reversed (flg_change_name), the LongName row edits name2 and the
			// ShortName row edits name1. Otherwise it is the other way round. The Nickname cursor
			// keeps nameIndex at 0.
			switch (Active_Cursor)
			{
			case MenuItem.LongName:
				nameIndex = ((!flg_change_name) ? 1 : 2);
				break;
			case MenuItem.ShortName:
				nameIndex = ((!flg_change_name) ? 2 : 1);
				break;
			}
			WrestlerName[nameIndex] = newName;
			Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], WrestlerName[nameIndex]);
		}
		// Cancelled or not, all three names are written back and the dialog is destroyed; a cancel
		// simply writes the unchanged names.
		flg_dialog = false;
		Object.Destroy(Obj_Profile);
		wparam.nickName = WrestlerName[0];
		wparam.name1 = WrestlerName[1];
		wparam.name2 = WrestlerName[2];
		return true;
	}

	/// <summary>
	/// Returns true while the list is open. On close it shows buttonList[result_num] on the active
	/// label, destroys the list and stores the choice, then returns false so UserInput still runs
	/// in the same frame.
	/// </summary>
	private bool Result_ListDialog(WrestlerParam wparam)
	{
		if (edit_Dialog_List == null)
		{
			return false;
		}
		if (!edit_Dialog_List.flg_Active)
		{
			Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], buttonList[edit_Dialog_List.result_num]);
			flg_dialog = false;
			Object.Destroy(Obj_Dialog_List);
			switch (Active_Cursor)
			{
			case MenuItem.Delimiter:
				if (GlobalParam.IsStoryMode())
				{
					GetNameSpace(edit_Dialog_List.result_num, SaveData.story_data.m_pc.wrestlerParam);
				}
				else
				{
					GetNameSpace(edit_Dialog_List.result_num, Dialog_Create.wparam);
				}
				break;
			case MenuItem.WeightClass:
				// Row 0 becomes Heavy and any other row Junior, matching the two-entry list built
				// in Set_PullDown.
				if (edit_Dialog_List.result_num == 0)
				{
					wparam.weightClass = WeightClassEnum.Heavy;
					break;
				}
				wparam.weightClass = WeightClassEnum.Junior;
				break;
			case MenuItem.Gender:
				// The row index is cast straight to SexEnum, so the list must keep the enum order,
				// as the sex table does.
				wparam.sex = (SexEnum)edit_Dialog_List.result_num;
				break;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Japanese shows centimetres; other languages convert with Misc.CMtoFeetAndInch and format the
	/// result as feet, an apostrophe, inches and a double quote.
	/// </summary>
	private string GetFeet(int height)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return height + "cm";
		}
		int feet;
		int inch;
		Misc.CMtoFeetAndInch(out feet, out inch, height);
		return feet + "\'" + inch + "\"";
	}

	/// <summary>
	/// Shows kilograms in Japanese; otherwise shows Misc.KGtoPound of the value followed by " lb".
	/// </summary>
	private string GetPond(int weight)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return weight + "kg";
		}
		return Misc.KGtoPound(weight) + " lb";
	}

	/// <summary>
	/// Runs every frame while a number dialog exists and rewrites the active label from result_num,
	/// so the label follows the value live. The values 241, 251 and 1899 become the unknown text
	/// for any field, then Height and Weight convert other values to display units. For BirthYear,
	/// Set_Year runs every frame, blanking or restoring month and day and resetting the day
	/// whenever the value leaves before_year.
	/// </summary>
	private bool Result_Dialog_Num(WrestlerParam wparam)
	{
		if (edit_Dialog_Num == null)
		{
			return false;
		}
		int result_num = edit_Dialog_Num.result_num;
		string text = result_num.ToString();
		if (text == "241" || text == "251" || text == "1899")
		{
			text = unknown[(int)SaveData.inst.optionSettings.language];
		}
		switch (Active_Cursor)
		{
		case MenuItem.BirthYear:
			Set_Year(text);
			break;
		case MenuItem.Height:
			if (result_num != 241)
			{
				text = GetFeet(result_num);
			}
			break;
		case MenuItem.Weight:
			if (result_num != 251)
			{
				text = GetPond(result_num);
			}
			break;
		}
		Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], text);
		// On close, a month that differs from before_month resets the day through Set_Day(true).
		// The value is stored in the matching field, and the button gets the highlight back in
		// place of the button_032_off texture set when the dialog opened. Returns false on close
		// and true while open.
		if (!edit_Dialog_Num.flg_Active)
		{
			if (Active_Cursor == MenuItem.BirthMonth)
			{
				if (GlobalParam.IsStoryMode())
				{
					Set_Day(true, SaveData.story_data.m_pc.wrestlerParam);
				}
				else
				{
					Set_Day(true, Dialog_Create.wparam);
				}
			}
			flg_dialog = false;
			Object.Destroy(Obj_Dialog_Num);
			switch (Active_Cursor)
			{
			case MenuItem.BirthYear:
				wparam.birthYear = result_num;
				break;
			case MenuItem.BirthMonth:
				wparam.birthMonth = result_num;
				break;
			case MenuItem.BirthDay:
				wparam.birthDay = result_num;
				break;
			case MenuItem.Height:
				wparam.height = result_num;
				break;
			case MenuItem.Weight:
				wparam.weight = result_num;
				break;
			}
			ngui.changeTexture(Obj_Button[(int)Active_Cursor], "None_button_on");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Polled last in Update. On a normal pick it maps the scroll index through countryList and
	/// shows that country's name, then returns false so UserInput runs in the same frame; a
	/// cancelled close returns true and skips input for that frame.
	/// </summary>
	private bool SetSelectedCountry(WrestlerParam wparam)
	{
		if (edit_Dialog_Scroll == null)
		{
			return false;
		}
		if (!edit_Dialog_Scroll.flg_Active)
		{
			if (!edit_Dialog_Scroll.flg_Cancel)
			{
				int resultCursosrNum = edit_Dialog_Scroll.Get_ResultCurosrNum();
				wparam.country = countryList[resultCursosrNum];
				Ngui_Lib.setText(Obj_Label[(int)Active_Cursor], CountryDataManager.inst.GetCountryName(wparam.country));
			}
			flg_dialog = false;
			Object.Destroy(edit_Dialog_Scroll.gameObject);
			// Object.Destroy takes effect at the end of the frame, so flg_Cancel can still be read
			// after the call above.
			if (edit_Dialog_Scroll.flg_Cancel)
			{
				return true;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts other wrestlers in a group (group ID above 0) that share this weight class. The
	/// wrestler being edited is excluded, and preset wrestlers below EditWrestlerIDTop are
	/// counted only when selectable.
	/// </summary>
	private int GetWrestlerNumSpecifiedWeightClass(WeightClassEnum wclass)
	{
		SaveData inst = SaveData.inst;
		int count = 0;
		foreach (WrestlerID item in inst.wrestlerDispOrder)
		{
			WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(item);
			if (item < WrestlerID.EditWrestlerIDTop && !PresetWrestlerDataMan.inst.isSelectableWrestler(item))
			{
				continue;
			}
			int wrestlerGroupID = inst.GetWrestlerGroupID(item);
			// The two group tests together mean a group ID above 0; for example an ID of 0 or -1
			// is skipped.
			if (wrestlerGroupID >= 0 && wrestlerGroupID != 0 && CreateMenu_SceneManager.editWrestlerID != item && wrestlerParam.weightClass == wclass)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Works on the button under the pointer, if any. A left click moves the cursor there, silently
	/// if it is already there, and confirms it, returning true only when that confirm leaves the
	/// editor. Hovering a new item moves the cursor with a cursor sound and updates the help text.
	/// </summary>
	private bool Mouse_Input()
	{
		if (!Menu_MouseInput.Check_HitObject())
		{
			// Clearing mouse_pos when nothing is hit makes re-entering the same button count as a
			// new hover.
			mouse_pos = MenuItem.Invalid;
			return false;
		}
		for (MenuItem menuItem = MenuItem.Nickname; menuItem < MenuItem.Num; menuItem++)
		{
			if (!(Obj_Button[(int)menuItem] == Menu_MouseInput.GetHiTObject()))
			{
				continue;
			}
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				if (menuItem != Active_Cursor)
				{
					mouse_pos = menuItem;
					Active_Cursor = mouse_pos;
					ChangeState();
				}
				if (Input_Confirm())
				{
					return true;
				}
			}
			// Hovering the item that is already active only records it, so moving onto the
			// keyboard-selected button plays no sound.
			if (mouse_pos != menuItem)
			{
				if (Active_Cursor == menuItem)
				{
					mouse_pos = Active_Cursor;
					continue;
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				mouse_pos = menuItem;
				Active_Cursor = mouse_pos;
				ChangeState();
				SetText();
			}
		}
		return false;
	}

	/// <summary>
	/// Shows the help text for Active_Cursor in the Guide object, with the row chosen by language
	/// and the column by cursor index. Columns 2 (8-character name) and 4 (12-character name)
	/// follow the name currently in each slot, so a swap makes LongName (2) use column 4 and
	/// ShortName (4) use column 2.
	/// </summary>
	private void SetText()
	{
		string[,] helpTexts = new string[2, 14]
		{
			{
				"レスラーのニックネームを入力します。",
				"ショートネームとロングネームの表示順を入れ替えます。決定ボタンを押すたびにＯＮとＯＦＦが切り替わります。",
				"レスラーのショートネームを入力します。最大８文字まで入力できます。",
				"ショートネームとロングネームの間の中間表示をいくつかの種類の中から選べます。",
				"レスラーのロングネームを入力します。最大１２文字まで入力できます。",
				"レスラーの体重別階級です。ヘビー級／ジュニアヘビー級の２種類あります。",
				"レスラーの性別です。男／女／男（？）／女（？）、の４種類から選べます。",
				"レスラーの出身地です。６６種類から選べます。",
				"レスラーの生まれ年です。西暦１９００～２１００年の範囲、もしくは不明の中から選べます。",
				"レスラーの生まれ月です。",
				"レスラーの生まれ日です。生月を変更すると、入力がリセットされます。",
				"レスラーの身長です。１００～２４０ｃｍの範囲、もしくは不明の中から選べます。",
				"レスラーの体重です。４０～２５０ｋｇの範囲、もしくは不明の中から選べます。",
				"入力した各項目を変更して、一つ前の画面に戻ります。データはセーブされません。セーブするには前の画面のコマンド「セーブ」もしくは「上書きセーブ」を選んでください。"
			},
			{
				"Input nickname of wrestler.",
				"Toggle between short/long name display order.",
				"Input short name of wrestler. 8 character maximum.",
				"Symbols can be used between the short and long name.",
				"Input long name of wrestler. 12 character maximum.",
				"Wrestler's weight class. (Heavyweight/Junior Heavyweight)",
				"Wrestler's gender. Choose from: Male, Female, Male (?), or Female (?)",
				"Wrestler's birthplace. Choose from 66 different options.",
				"Year wrestler was born. Choose between 1900 to 2100 or 'Unknown.'",
				"Month wrestler was born.",
				"Calendar day wrestler was born. This will be reset if you change the month.",
				"Wrestler's height. Select between 100-240cm, or 'Unknown.'",
				"Wrestler's weight. Select between 40-225kg, or 'Unknown.'",
				"Finalize changes and return to previous menu. NOTE: You still need to save the data! To save, select 'Save'  or 'Overwrite' in the previous menu."
			}
		};
		int helpIndex = (int)Active_Cursor;
		if (flg_change_name)
		{
			if (Active_Cursor == MenuItem.LongName)
			{
				helpIndex = 4;
			}
			if (Active_Cursor == MenuItem.ShortName)
			{
				helpIndex = 2;
			}
		}
		m_Guide.SetText(helpTexts[(int)SaveData.inst.optionSettings.language, helpIndex]);
	}

	/// <summary>
	/// Opens the editor for Active_Cursor against the current mode's WrestlerParam and returns true
	/// only for Exit; BirthYear through Weight fall to the default branch and open the number
	/// dialog.
	/// </summary>
	private bool Input_Confirm()
	{
		bool result = false;
		switch (Active_Cursor)
		{
		case MenuItem.Nickname:
		case MenuItem.LongName:
		case MenuItem.ShortName:
			Set_Profile(Active_Cursor);
			break;
		case MenuItem.ReverseName:
			if (GlobalParam.IsStoryMode())
			{
				ChangeNamePos(SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				ChangeNamePos(Dialog_Create.wparam);
			}
			break;
		case MenuItem.Delimiter:
		case MenuItem.Gender:
			if (GlobalParam.IsStoryMode())
			{
				Set_PullDown(Active_Cursor, SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				Set_PullDown(Active_Cursor, Dialog_Create.wparam);
			}
			break;
		case MenuItem.WeightClass:
			if (GlobalParam.IsStoryMode())
			{
				Set_PullDown(Active_Cursor, SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				// Outside story mode, a wrestler being edited whose group ID is above 0 may change
				// class only if some other grouped wrestler has its current class. With a count of
				// 0 an OK message is shown instead of the list; a new wrestler (editWrestlerID
				// Invalid) is never blocked.
				bool cannotChangeClass = false;
				if (CreateMenu_SceneManager.editWrestlerID != WrestlerID.Invalid)
				{
					int wrestlerGroupID = SaveData.inst.GetWrestlerGroupID(CreateMenu_SceneManager.editWrestlerID);
					if (wrestlerGroupID > 0)
					{
						int wrestlerNumSpecifiedWeightClass = GetWrestlerNumSpecifiedWeightClass(Dialog_Create.wparam.weightClass);
						if (wrestlerNumSpecifiedWeightClass <= 0)
						{
							cannotChangeClass = true;
						}
					}
				}
				if (cannotChangeClass)
				{
					WakeUp_Dialog_OK(StringData.EditProfile_CannotChangeWetghtClass[(int)SaveData.inst.optionSettings.language]);
				}
				else
				{
					Set_PullDown(Active_Cursor, Dialog_Create.wparam);
				}
			}
			break;
		case MenuItem.Country:
			if (GlobalParam.IsStoryMode())
			{
				Set_DialogScroll(SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				Set_DialogScroll(Dialog_Create.wparam);
			}
			break;
		case MenuItem.Exit:
			result = true;
			break;
		default:
			if (GlobalParam.IsStoryMode())
			{
				Wakeup_Dialog_Num(Active_Cursor, false, SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				Wakeup_Dialog_Num(Active_Cursor, false, Dialog_Create.wparam);
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Sets flg_dialog and turns every button's widget collider off while flg is true and back on
	/// when it is false.
	/// </summary>
	private void Change_Collider(bool flg)
	{
		flg_dialog = flg;
		for (MenuItem menuItem = MenuItem.Nickname; menuItem < MenuItem.Num; menuItem++)
		{
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[(int)menuItem], !flg);
		}
	}

	/// <summary>
	/// Start runs as a coroutine and keeps the component disabled, so Update does not run until the
	/// buttons are found, the prefabs loaded and the labels filled; only then is the plane shown
	/// and the component enabled.
	/// </summary>
	private IEnumerator Start()
	{
		base.enabled = false;
		Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive(false);
		Obj_Button = new GameObject[14];
		Obj_Label = new GameObject[14];
		Obj_ButtonTitle_Label = new GameObject[2];
		// Each button gets a box collider for mouse picking and a base texture that ChangeState
		// later replaces; only the Exit label is relabelled for non-Japanese languages.
		for (MenuItem i = MenuItem.Nickname; i < MenuItem.Num; i++)
		{
			Obj_Button[(int)i] = base.transform.Find("BasePlane/" + button_name[(int)i]).gameObject;
			Ngui_Lib.AddBoxCollider(Obj_Button[(int)i]);
			ngui.changeTexture(Obj_Button[(int)i], "button_012_rect_fixed");
			Obj_Label[(int)i] = base.transform.Find("BasePlane/" + button_name[(int)i] + "/Label").gameObject;
			if (SaveData.inst.optionSettings.language == Language.JP)
			{
				continue;
			}
			if (i == MenuItem.Exit)
			{
				Ngui_Lib.setText(Obj_Label[(int)i], "Return to Menu");
			}
		}
		// Looks up the Title_Label children of the two name buttons, Name2 and Name3 (button_name
		// 2 and 4).
		for (int j = 0; j < 2; j++)
		{
			Obj_ButtonTitle_Label[j] = base.transform.Find("BasePlane/" + button_name[2 + 2 * j] + "/Title_Label").gameObject;
		}
		if (!GlobalParam.IsStoryMode())
		{
			script_CreateWrestlerDisp = Dialog_Create.Get_Disp();
		}
		else
		{
			script_CreateWrestlerDisp = StoryOption.Get_Disp();
		}
		// Each asynchronous load finishes before the next one starts, because Start yields on each
		// LoadAsyncAsset coroutine in turn.
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Num", delegate(object asset)
		{
			prefab_DialogNum = asset as GameObject;
		}));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList", delegate(object asset)
		{
			prefab_DialogList = asset as GameObject;
		}));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_InputText", delegate(object asset)
		{
			prefab_DialogInput = asset as GameObject;
		}));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Scroll", delegate(object asset)
		{
			prefab_DialogScroll = asset as GameObject;
		}));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_OK", delegate(object asset)
		{
			prefab_Dialog_OK = asset as GameObject;
		}));
		prefab_DialogNum = (GameObject)Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject));
		prefab_DialogList = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject));
		prefab_DialogInput = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText", typeof(GameObject));
		prefab_DialogScroll = (GameObject)Resources.Load("Interface/Prefab/Dialog_Scroll", typeof(GameObject));
		// Reset before WParamInitialize, because an unknown year makes Set_Year overwrite
		// birth_num with the label values.
		birth_num = new int[2] { 1, 1 };
		if (!GlobalParam.IsStoryMode())
		{
			WParamInitialize(Dialog_Create.wparam);
		}
		else
		{
			WParamInitialize(SaveData.story_data.m_pc.wrestlerParam);
		}
		string[,] title_name = new string[2, 12]
		{
			{
				"ニックネーム",
				"ショートネーム",
				"ロングネーム",
				"入れ替え",
				"階級",
				"性別",
				"出身地",
				"生年",
				"生月",
				"生日",
				"身長",
				"体重"
			},
			{
				"Nickname",
				"First Name",
				"Last Name",
				"Swap",
				"Weight Class",
				"Sex",
				"Country/Region",
				"Birth Year",
				"Birth Month",
				"Birth Day",
				"Height",
				"Weight"
			}
		};
		// Title labels are found by scene object name, not by MenuItem slot. They are children of
		// their buttons, so after a swap each title stays with its object and matches the name it
		// shows.
		string[] title = new string[12]
		{
			"Name1",
			"Name2",
			"Name3",
			"Button0_1",
			"Button1_1",
			"Button2_1",
			"Button3_1",
			"Button4_1",
			"Button4_2",
			"Button4_3",
			"Button5_1",
			"Button6_1"
		};
		GameObject[] titleLabels = new GameObject[title_name.Length];
		for (int k = 0; k < TITLE_LABEL_MAX; k++)
		{
			titleLabels[k] = base.transform.Find("BasePlane/" + title[k] + "/Title_Label").gameObject;
			Ngui_Lib.setText(titleLabels[k], title_name[(int)SaveData.inst.optionSettings.language, k]);
		}
		// The cursor and textures are set before the plane becomes visible. Enabling the component
		// lets Update start at Seq 0, which continues the fade that the final call here begins.
		Active_Cursor = MenuItem.Nickname;
		ChangeState();
		WretelerActive(true);
		Obj_Base_Plane.SetActive(true);
		base.enabled = true;
		Update_AlphaAnim(false);
	}

	/// <summary>
	/// Waits one frame at a time until the request is done, then passes request.asset to callback
	/// if one was given.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		ResourceRequest request = Resources.LoadAsync(path);
		while (!request.isDone)
		{
			yield return 0;
		}
		if (callback != null)
		{
			callback(request.asset);
		}
	}

	private void Update()
	{
		switch (Seq)
		{
		case 0:
			if (Update_AlphaAnim(false))
			{
				Seq++;
			}
			break;
		case 1:
			if (UpdateOkDialog())
			{
				break;
			}
			if (flg_dialog)
			{
				if (GlobalParam.IsStoryMode())
				{
					// The || chain stops at the first poll that returns true, which means a dialog
					// is still open or a text or cancelled country dialog just closed. In that
					// case input is skipped for the frame; otherwise control falls through to
					// UserInput.
					if (Result_InputTextDialog(SaveData.story_data.m_pc.wrestlerParam) || Result_ListDialog(SaveData.story_data.m_pc.wrestlerParam) || Result_Dialog_Num(SaveData.story_data.m_pc.wrestlerParam) || SetSelectedCountry(SaveData.story_data.m_pc.wrestlerParam))
					{
						break;
					}
				}
				else if (Result_InputTextDialog(Dialog_Create.wparam) || Result_ListDialog(Dialog_Create.wparam) || Result_Dialog_Num(Dialog_Create.wparam) || SetSelectedCountry(Dialog_Create.wparam))
				{
					break;
				}
			}
			if (UserInput())
			{
				// Hides the model before the 0.25 second delay and the fade-out that follow.
				WretelerActive(false);
				delay = 0f;
				Seq++;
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
			if (Update_AlphaAnim(true))
			{
				Seq++;
			}
			break;
		case 4:
			flg_Active = false;
			Seq++;
			break;
		case 5:
			break;
		}
	}

	/// <summary>
	/// Sets up the text dialog. The nickname gets its own title, a 20-character limit and the
	/// stored nickname. A name slot gets row 0 (8 characters) or row 1 (12) depending on which name
	/// it currently holds: unswapped LongName gets row 0, swapped it gets row 1. Only row 1 sets
	/// flg_NoText.
	/// </summary>
	private void Set_InputDialogTittle(MenuItem item, WrestlerParam wparam)
	{
		int language = (int)SaveData.inst.optionSettings.language;
		if (item == MenuItem.Nickname)
		{
			string[] title = new string[2] { "ニックネーム入力", "Enter Nickname" };
			edit_dialog_inputText.Set_Label(title[language]);
			edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
			edit_dialog_inputText.Set_TextLimit(20);
			edit_dialog_inputText.SetInputText(wparam.nickName);
			return;
		}
		int nameRow = 0;
		string[,] nameTitles = new string[2, 2]
		{
			{ "ショートネーム入力", "Enter First Name" },
			{ "ロングネーム入力", "Enter Last Name" }
		};
		int[] textLimits = new int[2] { 8, 12 };
		if (flg_change_name)
		{
			if (item == MenuItem.LongName)
			{
				nameRow = 1;
			}
			else
			{
				nameRow = 0;
			}
		}
		else if (item == MenuItem.LongName)
		{
			nameRow = 0;
		}
		else
		{
			nameRow = 1;
		}
		edit_dialog_inputText.Set_Label(nameTitles[nameRow, language]);
		edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		edit_dialog_inputText.Set_TextLimit(textLimits[nameRow]);
		if (nameRow != 0)
		{
			edit_dialog_inputText.flg_NoText = true;
		}
	}

	/// <summary>
	/// The unknown text saves the month and day labels into birth_num, unless they already show
	/// "-", and shows "-" in both. A number restores any blanked month and day, and resets the day
	/// to 1 in both label and field when it differs from before_year; e.g. changing 1980 to 1981
	/// resets the day, while 1980 again leaves it.
	/// </summary>
	private void Set_Year(string str)
	{
		if (str == unknown[(int)SaveData.inst.optionSettings.language])
		{
			for (int i = 0; i < 2; i++)
			{
				UILabel label = Obj_Label[9 + i].GetComponent<UILabel>();
				if (label.text != "-")
				{
					birth_num[i] = int.Parse(label.text);
				}
				Ngui_Lib.setText(Obj_Label[9 + i], "-");
				flg_input_unknown = true;
			}
			return;
		}
		if (flg_input_unknown)
		{
			string[] birthTexts = birth_num.Select((int x) => x.ToString()).ToArray();
			for (int j = 0; j < 2; j++)
			{
				Ngui_Lib.setText(Obj_Label[9 + j], birthTexts[j]);
				flg_input_unknown = false;
			}
		}
		int year = int.Parse(str);
		if (year != before_year)
		{
			Ngui_Lib.setText(Obj_Label[10], "1");
			if (!GlobalParam.IsStoryMode())
			{
				Dialog_Create.wparam.birthDay = 1;
			}
			else
			{
				SaveData.story_data.m_pc.wrestlerParam.birthDay = 1;
			}
		}
		before_year = year;
	}

	/// <summary>
	/// Reads the month from its label and sets February to 29 days, or 28 when birthYear is not a
	/// leap year. With flg true the day is reset to 1 if the month changed. With flg false the day
	/// dialog is limited to that month's length, e.g. month 2 gives 1 to 28 for 1900 and 1 to 29
	/// for 2000.
	/// </summary>
	private void Set_Day(bool flg, WrestlerParam wparam)
	{
		UILabel monthLabel = Obj_Label[9].GetComponent<UILabel>();
		int month = int.Parse(monthLabel.text);
		int[] daysInMonth = new int[12] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
		if (!IsLeapYear(wparam.birthYear))
		{
			daysInMonth[1] = 28;
		}
		if (flg)
		{
			if (month != before_month)
			{
				Ngui_Lib.setText(Obj_Label[10], "1");
				wparam.birthDay = 1;
			}
			before_month = month;
			return;
		}
		before_month = month;
		edit_Dialog_Num.Set_Init(1, daysInMonth[month - 1]);
	}

	/// <summary>
	/// Gregorian rule: divisible by 4, except century years unless divisible by 400; e.g. 2024 and
	/// 2000 are leap years, 1900 is not.
	/// </summary>
	private bool IsLeapYear(int Year)
	{
		if (Year % 4 == 0)
		{
			if (Year % 100 == 0)
			{
				if (Year % 400 == 0)
				{
					return true;
				}
				return false;
			}
			return true;
		}
		return false;
	}

	private void Set_Profile(MenuItem Cursor)
	{
		flg_dialog = true;
		// The text dialog is parented under UI_Root_Peculiar/UI_PeculiarCamera, while the other
		// dialogs use the CC transform from ngui.
		Obj_Profile = Object.Instantiate(prefab_DialogInput);
		Obj_Profile.transform.parent = GameObject.Find("UI_Root_Peculiar/UI_PeculiarCamera").transform;
		Obj_Profile.transform.localScale = Vector3.one;
		edit_dialog_inputText = Obj_Profile.GetComponent<Dialog_InputText>();
		if (GlobalParam.IsStoryMode())
		{
			Set_InputDialogTittle(Cursor, SaveData.story_data.m_pc.wrestlerParam);
		}
		else
		{
			Set_InputDialogTittle(Cursor, Dialog_Create.wparam);
		}
		// The initial text always comes from the active label, replacing the nickname that
		// Set_InputDialogTittle set.
		UILabel label = Obj_Label[(int)Active_Cursor].GetComponent<UILabel>();
		edit_dialog_inputText.SetInputText(label.text);
		UIWidget(Obj_Profile);
	}

	/// <summary>
	/// Creates a number dialog over the active button. The ranges are year 1899 to 2100, month 1 to
	/// 12, day 1 to the month's length, height 100 to 241 and weight 40 to 251; month and day set
	/// isValueLoops. With an unknown year, month and day dialogs are destroyed at once and
	/// flg_dialog is left unchanged.
	/// </summary>
	private void Wakeup_Dialog_Num(MenuItem item, bool flg, WrestlerParam wparam)
	{
		Obj_Dialog_Num = Object.Instantiate(prefab_DialogNum);
		Transform transform_CC = ngui.GetTransform_CC();
		Obj_Dialog_Num.transform.parent = transform_CC;
		Obj_Dialog_Num.transform.localScale = Vector3.one;
		Obj_Dialog_Num.transform.localPosition = Vector3.zero;
		edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();
		switch (item)
		{
		case MenuItem.BirthYear:
			edit_Dialog_Num.Set_Init(1899, 2100);
			edit_Dialog_Num.Set_Label(wparam.birthYear);
			break;
		case MenuItem.BirthMonth:
			if (flg_input_unknown)
			{
				Object.Destroy(Obj_Dialog_Num);
				return;
			}
			edit_Dialog_Num.isValueLoops = true;
			edit_Dialog_Num.Set_Init(1, 12);
			edit_Dialog_Num.Set_Label(wparam.birthMonth);
			break;
		case MenuItem.BirthDay:
			if (flg_input_unknown)
			{
				Object.Destroy(Obj_Dialog_Num);
				return;
			}
			edit_Dialog_Num.isValueLoops = true;
			if (GlobalParam.IsStoryMode())
			{
				Set_Day(false, SaveData.story_data.m_pc.wrestlerParam);
			}
			else
			{
				Set_Day(false, Dialog_Create.wparam);
			}
			edit_Dialog_Num.Set_Label(wparam.birthDay);
			break;
		case MenuItem.Height:
			edit_Dialog_Num.flg_Not_Input = true;
			if (SaveData.inst.optionSettings.language == Language.EN)
			{
				// English passes an extra third argument of 2 to Set_Init; Japanese uses the
				// two-argument form.
				edit_Dialog_Num.Set_Init(100, 241, 2);
			}
			else
			{
				edit_Dialog_Num.Set_Init(100, 241);
			}
			edit_Dialog_Num.Set_Label(wparam.height);
			break;
		case MenuItem.Weight:
			edit_Dialog_Num.flg_Not_Input = true;
			edit_Dialog_Num.Set_Init(40, 251);
			edit_Dialog_Num.Set_Label(wparam.weight);
			break;
		}
		flg_dialog = true;
		ngui.changeTexture(Obj_Button[(int)item], "button_032_off");
		edit_Dialog_Num.Set_TextureScaling(100, 20, true);
		// Passing true returns the button's position with no sideways offset, so the number dialog
		// sits over the button itself.
		edit_Dialog_Num.Set_Position(Get_ButtonPosition(true));
		if (flg)
		{
			edit_Dialog_Num.SetInputNumber();
		}
		Menu_MouseInput.RegistCancelButton(Obj_Button);
		UIWidget(Obj_Dialog_Num);
	}

	/// <summary>
	/// Builds the list for Delimiter, WeightClass or Gender and preselects the stored value, whose
	/// index is also stored in regist_num. The list sits to the right of the active button and its
	/// widgets are lifted above the screen.
	/// </summary>
	private void Set_PullDown(MenuItem item, WrestlerParam wparam)
	{
		int language = (int)SaveData.inst.optionSettings.language;
		flg_dialog = true;
		Obj_Dialog_List = Object.Instantiate(prefab_DialogList);
		Transform transform_CC = ngui.GetTransform_CC();
		Obj_Dialog_List.transform.parent = transform_CC;
		Obj_Dialog_List.transform.localScale = Vector3.one;
		Obj_Dialog_List.transform.localPosition = Vector3.zero;
		edit_Dialog_List = Obj_Dialog_List.GetComponent<Dialog_List>();
		switch (item)
		{
		case MenuItem.Delimiter:
		{
			buttonList = new string[4] { " ", "・", "＝", nothig[language] };
			string delimiter = wparam.nameDelimiter;
			if (delimiter == string.Empty)
			{
				delimiter = nothig[language];
			}
			// Set_List and regist_num are set only when the stored delimiter equals one of the
			// four entries.
			for (int j = 0; j < buttonList.Length; j++)
			{
				if (delimiter == buttonList[j])
				{
					edit_Dialog_List.Set_List(buttonList, j);
					edit_Dialog_List.regist_num = j;
					break;
				}
			}
			edit_Dialog_List.Change_Size(100);
			break;
		}
		case MenuItem.WeightClass:
			buttonList = new string[2]
			{
				StringData.WeightClass[language, 0],
				StringData.WeightClass[language, 1]
			};
			edit_Dialog_List.Set_List(buttonList, (int)wparam.weightClass);
			edit_Dialog_List.regist_num = (int)wparam.weightClass;
			break;
		case MenuItem.Gender:
			buttonList = new string[4]
			{
				sex[language, 0],
				sex[language, 1],
				sex[language, 2],
				sex[language, 3]
			};
			edit_Dialog_List.Set_List(buttonList, (int)wparam.sex);
			edit_Dialog_List.regist_num = (int)wparam.sex;
			break;
		}
		edit_Dialog_List.Set_Position(Get_ButtonPosition());
		Menu_MouseInput.RegistCancelButton(Obj_Button);
		UIWidget(Obj_Dialog_List);
	}

	/// <summary>
	/// Opens the country scroll with the stored country's index passed to Get_Cursor, the current
	/// label text passed to Set_Former, and the names from country_name_list.
	/// </summary>
	private void Set_DialogScroll(WrestlerParam wparam)
	{
		flg_dialog = true;
		GameObject scrollObject = Object.Instantiate(prefab_DialogScroll);
		Transform transform_CC = ngui.GetTransform_CC();
		scrollObject.transform.parent = transform_CC;
		scrollObject.transform.localScale = Vector3.one;
		scrollObject.transform.localPosition = Vector3.zero;
		edit_Dialog_Scroll = scrollObject.GetComponent<Dialog_Scroll>();
		UILabel label = Obj_Label[(int)Active_Cursor].GetComponent<UILabel>();
		for (int i = 0; i < countryList.Length; i++)
		{
			if (wparam.country == countryList[i])
			{
				edit_Dialog_Scroll.Get_Cursor(i);
				break;
			}
		}
		edit_Dialog_Scroll.Set_Former(label.text);
		edit_Dialog_Scroll.SetLabel(country_name_list);
		edit_Dialog_Scroll.Set_Position(Get_ButtonPosition(), false);
		UIWidget(scrollObject);
	}

	/// <summary>
	/// Adds the base plane's local position to the button's. With flg true that sum is returned;
	/// otherwise x moves right by 102 plus half the widget width, then 50 left for Delimiter or 33
	/// right for Country. E.g. a 200-wide button at x 19 on a plane at 0 gives 19 + 102 + 100 =
	/// 221.
	/// </summary>
	private Vector3 Get_ButtonPosition(bool flg = false)
	{
		int offset = 102;
		UISprite sprite = Obj_Button[(int)Active_Cursor].GetComponent<UISprite>();
		UIWidget widget = sprite.GetComponent<UIWidget>();
		Vector3 localPosition = Obj_Base_Plane.transform.localPosition;
		localPosition += Obj_Button[(int)Active_Cursor].transform.localPosition;
		if (flg)
		{
			return localPosition;
		}
		localPosition.x += offset + widget.width / 2f;
		if (Active_Cursor == MenuItem.Delimiter)
		{
			localPosition.x -= 50f;
		}
		if (Active_Cursor == MenuItem.Country)
		{
			localPosition.x += 33f;
		}
		return localPosition;
	}

	/// <summary>
	/// Stores the delimiter at selectedIndex; the nothig entry is saved as an empty string, and
	/// that entry of buttonList is also changed in place.
	/// </summary>
	private void GetNameSpace(int selectedIndex, WrestlerParam wparam)
	{
		for (int i = 0; i < buttonList.Length; i++)
		{
			if (i == selectedIndex)
			{
				if (buttonList[i] == nothig[(int)SaveData.inst.optionSettings.language])
				{
					buttonList[i] = string.Empty;
				}
				wparam.nameDelimiter = buttonList[i];
			}
		}
	}

	/// <summary>
	/// Adds 21 to the depth of every widget under obj so the new dialog draws above the profile
	/// widgets.
	/// </summary>
	private void UIWidget(GameObject obj)
	{
		UIWidget[] componentsInChildren = obj.GetComponentsInChildren<UIWidget>();
		if (componentsInChildren != null)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].depth += 21;
			}
		}
	}

	/// <summary>
	/// Hides the model, then shows the message in a Dialog_OK parented under
	/// UI_Root_Dialog/UI_DialogCamera; UpdateOkDialog shows the model again when it closes.
	/// </summary>
	private void WakeUp_Dialog_OK(string msg)
	{
		WretelerActive(false);
		GameObject dialog = (Obj_Dialog = Object.Instantiate(prefab_Dialog_OK));
		dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		dialog.transform.localScale = Vector3.one;
		edit_Dialog_OK = dialog.GetComponent<Dialog_OK>();
		edit_Dialog_OK.Set_Label(msg);
	}

	/// <summary>
	/// Returns true while the OK dialog is open, which blocks all other handling in Update. On the
	/// closing frame it destroys the dialog, shows the model again and returns false; later frames
	/// see the destroyed reference compare equal to null.
	/// </summary>
	private bool UpdateOkDialog()
	{
		if (edit_Dialog_OK == null)
		{
			return false;
		}
		if (edit_Dialog_OK.flg_Active)
		{
			return true;
		}
		Object.Destroy(Obj_Dialog);
		WretelerActive(true);
		return false;
	}
}
