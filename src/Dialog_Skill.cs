/*
 * Runs a wrestler skill-edit panel. Start finds the pre-placed rows and buttons, reads each
 * current setting from the wrestler parameters into selectedValue, and loads three prefabs before
 * it enables Update. Update steps through Seq: fade in, take input, check the spent edit points
 * against the user limit, write the selections back with Set_ResultData, fade out, then restore
 * the background music. Input has three modes that share Active_Cursor, selectedValue, listBoxCur
 * and label_num: the main grid (UserInput, Mouse_Input), a scrolling pop-up option list
 * (UserDialogInput, Dialog_Mouse_Input), and a number dialog for voice IDs
 * (Update_SelectingNumber). ResultEditPoint recomputes edit_point every frame, and story mode
 * locks some items and hides point costs.
 */
#define UNITY
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start is a coroutine that disables the component until its prefabs are loaded, so Update cannot
/// run against half-initialised fields.
/// </summary>
public class Dialog_Skill : MonoBehaviour {

	/// <summary>
	/// Set in Start to the instance that most recently started.
	/// </summary>
	public static Dialog_Skill inst;

	/// <summary>
	/// Number of visible rows in the pop-up list; longer lists scroll by moving label_num.
	/// </summary>
	const int MAX_LIST_BUTTON = 4;
    /// <summary>
    /// Character limit passed to MyMusic.TrimFileName for custom music file names shown on labels.
    /// </summary>
    const int MAX_FILE_NAME = 26;

	/// <summary>
	/// Set true near the end of Start's setup and false in Seq case 6 when the panel has finished;
	/// it also gates the guide text at the end of Update.
	/// </summary>
	public bool flg_Active = false;
	public bool flg_Return = false;

	/// <summary>
	/// Fetched late in Start, just before the first ChangeState call, which needs it for texture
	/// swaps.
	/// </summary>
	Ngui_Lib ngui;

	GameObject Obj_Base_Plane;
	/// <summary>
	/// Indexed by SkillMenuItem. Each voice row holds two entries here, a type button and an ID
	/// button, so this array is longer than the per-row arrays below.
	/// </summary>
	GameObject[] Obj_Button;
	GameObject[] Obj_Button_Label;
	/// <summary>
	/// This array and the two below are indexed by SkillMenuRaw, with one entry per visible row.
	/// </summary>
	GameObject[] Obj_ListLabel;
	GameObject[] Obj_PointLabel;
	GameObject[] Obj_Point;
	/// <summary>
	/// Start fills indices 1 and 2 only; in story mode both are hidden.
	/// </summary>
	GameObject[] Obj_SkillPoint;
	GameObject prefab_button;
	GameObject prefab_DialogNum;
	GameObject prefab_Dialog;
	GameObject Obj_EditPoint_Label;
	GameObject Obj_Bgm_Dialog;

	/// <summary>
	/// Highlighted menu item. It also decides which option list a pop-up shows and which item a
	/// confirmed choice is written to.
	/// </summary>
	SkillMenuItem Active_Cursor = SkillMenuItem.WrestlerRank;
	/// <summary>
	/// Last main-menu item under the mouse, so the cursor sound plays once per hover change; set to
	/// Invalid when the mouse hits nothing.
	/// </summary>
	SkillMenuItem mouse_pos = SkillMenuItem.WrestlerRank;
	/// <summary>
	/// Same role for the pop-up rows; set to -1 when the mouse is over none of them.
	/// </summary>
	int mouse_list_pos = 0;
	/// <summary>
	/// Scroll offset: the option index shown in the first visible pop-up row. The absolute option
	/// index is listBoxCur + label_num.
	/// </summary>
	int label_num = 0;
	/// <summary>
	/// Chosen index into each item's option list; for VoiceID items it is the voice number. It
	/// stops at VoiceID_4, so Exit has no slot, which is why Set_ResultData skips reading it for
	/// Exit.
	/// </summary>
	int[] selectedValue;

	/// <summary>
	/// Panel alpha in the range 0..1, driven by UpdateAlphaAnim.
	/// </summary>
	float Plane_alpha = 0.0f;

	/// <summary>
	/// True while a pop-up list or number dialog is open. ResultEditPoint then counts the active
	/// item at option 0, so edit_point excludes the item being edited.
	/// </summary>
	bool flg_dialog = false;
	/// <summary>
	/// Set while a pop-up for one of the three bleeding-recovery items is open; their point costs
	/// are halved.
	/// </summary>
	bool flg_divided = false;

	/// <summary>
	/// Options of the item whose pop-up is open. SetInitialSelection_ListBox and ResultEditPoint
	/// also reassign it, and ResultEditPoint restores it afterwards.
	/// </summary>
	SkillEditOption[] listBoxOptions;
	/// <summary>
	/// Instantiated pop-up rows, min(list_max, MAX_LIST_BUTTON) of them; they are destroyed on
	/// confirm, cancel or click-away.
	/// </summary>
	GameObject[] listBoxOptionButton;
	/// <summary>
	/// Highlighted visible row of the pop-up, from 0 to MAX_LIST_BUTTON-1.
	/// </summary>
	int listBoxCur = 0;
	/// <summary>
	/// Total points spent. Start seeds it, and ResultEditPoint overwrites it every frame.
	/// </summary>
	public int edit_point = 0;
	/// <summary>
	/// Descriptions for the voice type last passed to VoiceListChanges; the list index is the voice
	/// ID.
	/// </summary>
	List<string> voice_name_list = new List<string>();
	/// <summary>
	/// Total option count of the open pop-up, which can exceed the number of visible rows.
	/// </summary>
	int list_max = 0;

	/// <summary>
	/// Number of built-in themes at the front of themeMusicList; custom file i sits at index
	/// presetThemeMusicNum + i.
	/// </summary>
	int presetThemeMusicNum;
	/// <summary>
	/// Pairs a theme ID with the name shown in the list.
	/// </summary>
	class ThemeMusicItem
	{
		public ThemeMusicID id;
		public string name;
		public ThemeMusicItem(ThemeMusicID i, string nm)
		{
			id = i;
			name = nm;
		}
	}
	/// <summary>
	/// Built-in themes whose DLC is installed come first, then custom music files. List index and
	/// ID can differ, so GetListItemIdx_ThemeMusic maps between them.
	/// </summary>
	List<ThemeMusicItem> themeMusicList = new List<ThemeMusicItem>();
	/// <summary>
	/// Set when a theme preview is played; Seq cases 4 and 6 then stop it and restore the menu
	/// music.
	/// </summary>
	bool flg_Change_Music = false;
    /// <summary>
    /// True when the saved custom theme file is not among the current files. The saved name is then
    /// kept and written back instead of being replaced.
    /// </summary>
    bool flg_Delete_Music = false;
    /// <summary>
    /// File name of the selected custom theme, stored into edit_data by Set_ResultData.
    /// </summary>
    string select_thememusic_filename = string.Empty;
    /// <summary>
    /// Saved custom file name that could not be matched, written back unchanged while
    /// flg_Delete_Music is set.
    /// </summary>
    string DeleteMusicFileName = string.Empty;

	/// <summary>
	/// Optional guide panel; its text is saved in Start and put back in Seq case 6.
	/// </summary>
	Guide GuideScript;
	string m_guide_tmp;
	
	/// <summary>
	/// Update state: 0 fade in, 1 input, 2 point check and write-back, 3 fade out, 4 to 6 music
	/// restore, 7 idle.
	/// </summary>
	int Seq = 0;
	/// <summary>
	/// Seconds counter reused by Seq cases 2 and 5.
	/// </summary>
	float delay = 0.0f;
	GameObject Obj_Dialog_Num;
	Dialog_Num edit_Dialog_Num;
	/// <summary>
	/// True while CornerPostActType is at option 0. UpDownSpeed is then shown as "-", forced to 0,
	/// and cannot be opened.
	/// </summary>
	bool flg_not_corner_up = false;
	/// <summary>
	/// UpDownSpeed selection saved when it gets blanked, so Check_CornerUp can restore it.
	/// </summary>
	int memory_num = 0;

	GameObject Obj_Dialog;
	Dialog_Select edit_Dialog_Select;

	void Awake()
	{}

	/// <summary>
	/// Setup order matters: the theme list must exist before the initial selections are read, the
	/// initial selections run before the edit-point label is set, and ngui must be assigned before
	/// ChangeState.
	/// </summary>
	IEnumerator Start()
	{
		inst = this;
		// Keeps Update from running while the coroutine waits on the prefab loads; re-enabled at
		// the end.
		enabled = false;
		// Language index used to pick from two-entry label arrays: 0 shows Japanese text, 1
		// English.
		int lang = (int)SaveData.inst.optionSettings.language;
		GameObject GuideObj = GameObject.Find("Guide");
		if (GuideObj != null)
		{
			GuideScript = GuideObj.GetComponent<Guide>();
			m_guide_tmp = GuideScript.GetText();
		}
		
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive(false);

		// Button arrays reach up to Exit; the row arrays reach up to the last voice row.
		Obj_Button       = new GameObject[(int)SkillMenuItem.Exit + 1];
		Obj_Button_Label = new GameObject[(int)SkillMenuItem.Exit + 1];
		Obj_PointLabel   = new GameObject[(int)SkillMenuRaw.Voice_4 + 1];
		Obj_Point        = new GameObject[(int)SkillMenuRaw.Voice_4 + 1];
		Obj_ListLabel    = new GameObject[(int)SkillMenuRaw.Voice_4 + 1];
		Obj_SkillPoint   = new GameObject[3];

		// No slot for Exit; see the field comment.
		selectedValue = new int[(int)SkillMenuItem.VoiceID_4 + 1];
		voice_name_list = new List<string>();

		// Must come before the selection loop below, because the ThemeMusic case searches
		// themeMusicList.
		MakeThemeMusicList();

		// Every row named "Button_List{i}" gets its name label set from the localized table, plus
		// its point box and point label.
		for(int i = 0; i < (int)SkillMenuRaw.Voice_4 + 1; i++)
		{
			Transform Tr = transform.Find("BasePlane/Button_List" + i);
			Obj_ListLabel[i] = Tr.Find("ButtonListName/Label").gameObject;
			Ngui_Lib.setText(Obj_ListLabel[i], StringData.WrestlerEdit_SkillMenuItems[lang, i]);
			UILabel ListLabel = Obj_ListLabel[i].GetComponent<UILabel>();
			ListLabel.fontSize = 14;
			Obj_Point[i] = Tr.Find("ButtonPoint").gameObject;
			Obj_PointLabel[i] = Tr.Find("ButtonPoint/Label").gameObject;
		}
		// Rows up to ThemeMusic hold a single button, and i is used as both row and item index;
		// SkillMenuRawTbl maps these items to rows one-to-one in the same order.
		for(int i = 0; i <= (int)SkillMenuRaw.ThemeMusic; i++)
		{
			Transform Tr = transform.Find("BasePlane/Button_List" + i);
			Obj_Button[i] = Tr.Find("ButtonName").gameObject;
			Obj_Button_Label[i] = Tr.Find("ButtonName/Label").gameObject;
		}

		// The five voice rows, 22 to 26, each hold two buttons. Row idx maps to items addidx and
		// addidx+1; for example i = 1 gives row 23 with items 24 and 25, its VoiceType and
		// VoiceID.
		for(int i = 0; i < 5; i++)
		{
			int addidx = 22 + (i * 2);
			int idx = 22 + i;
			
			Transform Tr = transform.Find("BasePlane/Button_List" + idx);
			Obj_Button[addidx  ] = Tr.Find("ButtonName1").gameObject;
			Obj_Button_Label[addidx  ] = Tr.Find("ButtonName1/Label").gameObject;
			Obj_Button[addidx+1] = Tr.Find("ButtonName2").gameObject;
			Obj_Button_Label[addidx+1] = Tr.Find("ButtonName2/Label").gameObject;
		}
		Obj_Button[(int)SkillMenuItem.Exit] = transform.Find("BasePlane/Button0").gameObject;
		Obj_Button_Label[(int)SkillMenuItem.Exit] = transform.Find("BasePlane/Button0/Label").gameObject;
		string[] Return_label = {"戻る",	"Return to Menu"};
		Ngui_Lib.setText(Obj_Button_Label[(int)SkillMenuItem.Exit], Return_label[lang]);

		// Button1 is the edit-point caption and Button2 shows the "spent / limit" value.
		for(int i = 1; i <= 2; i++)
		{
			Obj_SkillPoint[i] = transform.Find("BasePlane/Button" + i).gameObject;
		}

		// In story mode each row's point box shows whether the item may be changed, instead of a
		// point cost.
		var is_story = GlobalParam.IsStoryMode();
		if (is_story == true)
		{
			var is_jap = ((int)SaveData.GetLanguage() == (int)Language.JP) ? true : false;
			for (int i = 0, i_max = Obj_PointLabel.Length; i < i_max; ++i)
			{
				var obj = Obj_PointLabel[i];
				var lab = obj.GetComponent<UILabel>();
				if (IsStoryNotChange((SkillMenuRaw)i) == true)
				{
					//ストーリーモードでは変更できない
					Ngui_Lib.setText(obj, is_jap ? "変更不可" : "Permanent");
					lab.color = GlobalParam.System_NotSelectable;
				}
				else
				{
					//個別に変更できる
					Ngui_Lib.setText(obj, is_jap ? "変更可" : "Changeable");
				}

				if (is_jap == false)
				{
					lab.fontSize = 16;
				}
			}

			//ストーリーモードでは使用しない物とEditPoint表示を非アクティブにする
			Obj_SkillPoint[1].SetActive(false);
			Obj_SkillPoint[2].SetActive(false);
		}

		// Adds a box collider to the first 33 buttons so the mouse hit checks can find them.
		for(int i = 0; i < 33;i++)
		{
			Ngui_Lib.AddBoxCollider(Obj_Button[i], 0.0f);
		}

		Menu_MouseInput.RegistCancelButton(Obj_Button);

		// The cast to SkillMenuRaw treats the item index as a row index. IsStoryNotChange returns
		// false above ThemeMusic, so the voice buttons are not greyed out.
		for(int i = 0;i < Obj_Button_Label.Length; i++)
		{
			UILabel label = Obj_Button_Label[i].GetComponent<UILabel>();
			label.fontSize = 18;
			if (i == (int)SkillMenuItem.ThemeMusic) label.fontSize = 17;
			if (is_story == true)
			{
				if(IsStoryNotChange((SkillMenuRaw)i) == true)
					label.color = GlobalParam.System_NotSelectable;
			}
		}

		flg_Active = true;

		// Starts at the limit. SetInitialSelection_ListBox subtracts the cost of each selected
		// option, and the label below shows the result until Update recomputes it with
		// ResultEditPoint.
		edit_point = CreateMenu_SceneManager.user_edit_point;

		// Order matters: each VoiceType_n is read before its VoiceID_n, because the ID case reads
		// the type selection at menu_item-1. CornerPostActType comes before UpDownSpeed for the
		// same reason.
		for(var i = SkillMenuItem.WrestlerRank; i <= SkillMenuItem.VoiceID_4; i++)
		{
			SetInitialSelection_ListBox(i);
		}

		Obj_EditPoint_Label = transform.Find("BasePlane/Button2/Label").gameObject;
		Ngui_Lib.setText(Obj_EditPoint_Label, edit_point.ToString() + " / " + CreateMenu_SceneManager.user_edit_point);

		// The three prefabs load one after another; each callback stores its asset in the matching
		// field.
		yield return StartCoroutine(
			LoadAsyncAsset("Interface/Prefab/Button_Skill_List",
				(asset) =>
				{
					prefab_button = asset as GameObject;
				}));
		yield return StartCoroutine(
			LoadAsyncAsset("Interface/Prefab/Dialog_Num",
				(asset) =>
				{
					prefab_DialogNum = asset as GameObject;
				}));
		yield return StartCoroutine(
			LoadAsyncAsset("Interface/Prefab/Dialog_Select",
				(asset) =>
				{
					prefab_Dialog = asset as GameObject;
				}));

		if(lang == 0)
		{
			GameObject Obj = transform.Find("BasePlane/Button1/Label").gameObject;
			Ngui_Lib.setText(Obj, "エディットポイント");
		}

		ngui = Menu_ResourceManager.Get_Ngui();
		Active_Cursor = SkillMenuItem.WrestlerRank;
		label_num = 0;
		// Highlights the first item. It needs ngui, which is assigned on the line above.
		ChangeState();

		Obj_Base_Plane.SetActive(true);
		enabled = true;
		// First fade-in step; Seq case 0 continues the fade.
		UpdateAlphaAnim(false);
	}

	/// <summary>
	/// 試合本編中に変更不可なアイテム
	/// </summary>
	bool IsStoryNotChange(SkillMenuRaw idx)
	{
		// Returns true when the item is locked in story mode. Rows past ThemeMusic (the voice
		// rows) and the seven listed cases are unlocked; every other row up to ThemeMusic, such as
		// CriticalType, is locked.
		if ((int)idx > (int)SkillMenuRaw.ThemeMusic) return false;
		switch (idx)
		{
		case SkillMenuRaw.WrestlerRank:
		case SkillMenuRaw.CharismaRank:
		case SkillMenuRaw.FightStyle:
		case SkillMenuRaw.ReversalType:
		case SkillMenuRaw.WeaponLotTbl:
		case SkillMenuRaw.ThemeMusic:
		case SkillMenuRaw.ExchangeOfStriking:
			return false;
		}

		return true;
	}

	/// <summary>
	/// The theme ID is the position in ThemeMusicInfoManager's list. Themes whose DLC is not
	/// installed are skipped, so later themes move to lower list indices than their IDs.
	/// </summary>
	void MakeThemeMusicList()
	{
		for(int i = 0; i < ThemeMusicInfoManager.inst.themeMusicList.Count; i++)
		{
			var info = ThemeMusicInfoManager.inst.themeMusicList[i];
			if (info.dlc != DLCEnum.Invalid && !SaveData.inst.IsDLCInstalled(info.dlc))
				continue;

			themeMusicList.Add(new ThemeMusicItem((ThemeMusicID)i, info.name[(int)SaveData.inst.optionSettings.language]));
		}

		presetThemeMusicNum = themeMusicList.Count;

		for(int i = 0; i < MyMusic.FileList_Match.Count; i++)
		{
			// Custom files get IDs counting up from CustomThemeMusicIDStart in FileList_Match
			// order; PlayThemeMusic and Dialog_Confirm undo this by subtracting the start value.
			themeMusicList.Add(new ThemeMusicItem(ThemeMusicID.CustomThemeMusicIDStart + i, MyMusic.TrimFileName(MyMusic.FileList_Match[i].name, MAX_FILE_NAME)));
		}
	}

	/// <summary>
	/// Linear search from theme ID to list index; returns -1 when the ID is absent, for example a
	/// theme whose DLC was skipped.
	/// </summary>
	int GetListItemIdx_ThemeMusic(ThemeMusicID id)
	{
		for(int i = 0; i < themeMusicList.Count; i++)
		{
			if (themeMusicList[i].id == id)
				return i;
		}
		return -1;
	}

    /// <summary>
    /// Turns the stored themeMusic ID into a list index and a label name, handling built-in themes
    /// and custom files separately.
    /// </summary>
    void SetInitialSelection_ListBox_ThemeMusic()
    {
        ThemeMusicID id;
        WrestlerParam wparam;
        var is_story = GlobalParam.IsStoryMode();
        if (is_story == false)
        {
            wparam = Dialog_Create.wparam;
        }
        else
        {
            wparam = SaveData.story_data.m_pc.wrestlerParam;
        }
        id = wparam.themeMusic;

        // Built-in theme: the index comes from the ID search, and an ID not in the list falls back
        // to index 0.
        if (id < ThemeMusicID.CustomThemeMusicIDStart)
        {

            selectedValue[(int)SkillMenuItem.ThemeMusic] = GetListItemIdx_ThemeMusic(id);

            if (selectedValue[(int)SkillMenuItem.ThemeMusic] < 0)
            {
				//存在しないIDが設定されていた（あり得ない）ので、リング入場にしておく
                id = ThemeMusicID.MaximumCrisis;
                selectedValue[(int)SkillMenuItem.ThemeMusic] = 0;
            }
            select_thememusic_filename = themeMusicList[selectedValue[(int)SkillMenuItem.ThemeMusic]].name;
            flg_Delete_Music = false;
            DeleteMusicFileName = string.Empty;
        }
        else
        {
            // Custom theme: the ID cannot be used, so the saved file name is matched against the
            // current file list; a match at i gives index presetThemeMusicNum + i.
            bool flg_Mp3Flg = true;
            string user_filename;
            user_filename = CreateMenu_SceneManager.edit_data.ThemeMusic_Filename;

            for (int i = 0; i < MyMusic.FileList_Match.Count; i++)
            {
                if (user_filename == MyMusic.FileList_Match[i].name)
                {
                    flg_Mp3Flg = false;
                    selectedValue[(int)SkillMenuItem.ThemeMusic] = i + presetThemeMusicNum;
                    select_thememusic_filename = MyMusic.FileList_Match[i].name;
                    break;
                }
            }
            // No file matched, so the selection points at index 0 while the unmatched name is kept
            // in DeleteMusicFileName for Set_ResultData to write back.
            if (flg_Mp3Flg == true)
            {
                selectedValue[(int)SkillMenuItem.ThemeMusic] = 0;
                DeleteMusicFileName = user_filename;
                select_thememusic_filename = user_filename;
                flg_Delete_Music = true;
            }
        }

		Ngui_Lib.setText(Obj_Button_Label[(int)SkillMenuItem.ThemeMusic], MyMusic.TrimFileName(select_thememusic_filename, MAX_FILE_NAME));
	}

	/// <summary>
	/// Reads one item's current value into selectedValue, sets its button and point labels, and
	/// subtracts its cost from edit_point. It leaves listBoxOptions set to this item's options.
	/// </summary>
	void SetInitialSelection_ListBox(SkillMenuItem menu_item)
	{
		int lang = (int)SaveData.GetLanguage();

		listBoxOptions = Skill_List.GetInst().GetSkillEditOptions(menu_item);

		WrestlerParam wparam;
		var is_story = GlobalParam.IsStoryMode();
		if (is_story == false)
		{
			wparam = Dialog_Create.wparam;
		}
		else
		{
			wparam = SaveData.story_data.m_pc.wrestlerParam;
		}

		// Get_DataListNum gives the option index matching the wrestler's value; a negative result
		// is handled in the voice-type case.
		selectedValue[(int)menu_item] = Skill_List.GetInst().Get_DataListNum(menu_item, wparam);

		switch(menu_item)
		{
		case SkillMenuItem.ThemeMusic:
			SetInitialSelection_ListBox_ThemeMusic();
			break;

		case SkillMenuItem.VoiceType_0:
		case SkillMenuItem.VoiceType_1:
		case SkillMenuItem.VoiceType_2:
		case SkillMenuItem.VoiceType_3:
		case SkillMenuItem.VoiceType_4:
			// A negative index means the stored voice type is not in the option list. The
			// selection falls back to option 0, and voiceID at (menu_item - VoiceType_0)/2 is
			// zeroed; for VoiceType_2, which is 4 past VoiceType_0, that is slot 2.
			if(selectedValue[(int)menu_item] < 0)
			{
				selectedValue[(int)menu_item] = 0;
				int idx = (int)(menu_item - SkillMenuItem.VoiceType_0)/2;
				wparam.voiceID[idx] = 0;
			}
			Ngui_Lib.setText(Obj_Button_Label[(int)menu_item], listBoxOptions[selectedValue[(int)menu_item]].label[lang]);
			break;

		case SkillMenuItem.VoiceID_0:
		case SkillMenuItem.VoiceID_1:
		case SkillMenuItem.VoiceID_2:
		case SkillMenuItem.VoiceID_3:
		case SkillMenuItem.VoiceID_4:
			// A voice ID's name list depends on the voice type chosen one item earlier. An ID
			// beyond that list resets to 0; for example saved ID 9 with 7 voices gives 0.
			var v_list = Skill_List.GetInst().GetSkillEditOptions(menu_item-1);
			WrestlerVoiceTypeEnum voice_type = (WrestlerVoiceTypeEnum)v_list[selectedValue[(int)menu_item-1]].val;
			VoiceListChanges(voice_type);
			if(selectedValue[(int)menu_item] >= voice_name_list.Count) selectedValue[(int)menu_item] = 0;
			// On voice rows, the point box shows the voice description and the ID button shows the
			// number.
			Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)menu_item]], voice_name_list[selectedValue[(int)menu_item]]);
			Ngui_Lib.setText(Obj_Button_Label[(int)menu_item], selectedValue[(int)menu_item].ToString());
			break;

		default:
			Ngui_Lib.setText(Obj_Button_Label[(int)menu_item], listBoxOptions[selectedValue[(int)menu_item]].label[lang]);
			// If CornerPostActType is at option 0, UpDownSpeed is shown as "-" and reset to 0.
			// This works because CornerPostActType was read earlier in Start's loop.
			if(menu_item == SkillMenuItem.UpDownSpeed && selectedValue[(int)SkillMenuItem.CornerPostActType] == 0)
			{
				Ngui_Lib.setText(Obj_Button_Label[(int)menu_item], "-");
				selectedValue[(int)menu_item] = 0;
				flg_not_corner_up = true;
			}
			// Options with a negative cost neither change edit_point nor get a points label.
			if(listBoxOptions[selectedValue[(int)menu_item]].point >= 0)
			{
				if(menu_item == SkillMenuItem.HPRecovery_Bleeding ||
				   menu_item == SkillMenuItem.BPRecovery_Bleeding ||
				   menu_item == SkillMenuItem.SPRecovery_Bleeding)
				{
					// Bleeding-recovery costs are halved with integer division, so 5 becomes 2.
					int point = listBoxOptions[selectedValue[(int)menu_item]].point;
					point /= 2;
					if (!is_story)
					{
						Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)menu_item]], point.ToString() + "pts");
					}
					edit_point -= point;
				}else{
					edit_point -= listBoxOptions[selectedValue[(int)menu_item]].point;
					if (!is_story)
					{
						Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)menu_item]], listBoxOptions[selectedValue[(int)menu_item]].point.ToString() + "pts");
					}
				}
			}
			break;
		}

	}

	/// <summary>
	/// Maps a SkillMenuItem index to its visible row. Each voice type and ID pair shares a row, and
	/// Exit maps to Invalid; the order must follow SkillMenuItem.
	/// </summary>
	static SkillMenuRaw[] SkillMenuRawTbl = {
		SkillMenuRaw.WrestlerRank,
		SkillMenuRaw.CharismaRank,
		SkillMenuRaw.FightStyle,
		SkillMenuRaw.ReversalType,
		SkillMenuRaw.CriticalType,
		SkillMenuRaw.SpecialSkill,
		SkillMenuRaw.HPRecovery,
		SkillMenuRaw.HPpRecovery_Bleeding,
		SkillMenuRaw.BPRecovery,
		SkillMenuRaw.BPRecovery_Bleeding,
		SkillMenuRaw.SPRecovery,
		SkillMenuRaw.SPRecovery_Bleeding,
		SkillMenuRaw.ExchangeOfStriking,
		SkillMenuRaw.DefNeck,
		SkillMenuRaw.DefArm,
		SkillMenuRaw.DefWaist,
		SkillMenuRaw.DefLeg,
		SkillMenuRaw.WalkSpeed,
		SkillMenuRaw.CornerPostActType,
		SkillMenuRaw.UpDownSpeed,
		SkillMenuRaw.WeaponLotTbl,
		SkillMenuRaw.ThemeMusic,
		SkillMenuRaw.Voice_0,
		SkillMenuRaw.Voice_0,
		SkillMenuRaw.Voice_1,
		SkillMenuRaw.Voice_1,
		SkillMenuRaw.Voice_2,
		SkillMenuRaw.Voice_2,
		SkillMenuRaw.Voice_3,
		SkillMenuRaw.Voice_3,
		SkillMenuRaw.Voice_4,
		SkillMenuRaw.Voice_4,
		SkillMenuRaw.Invalid,
	};
	/// <summary>
	/// Maps a row back to its first item; on voice rows that is the VoiceType item, so adding 1
	/// gives the matching VoiceID item.
	/// </summary>
	static SkillMenuItem[] SkillMenuItemTbl = {
		SkillMenuItem.WrestlerRank,
		SkillMenuItem.CharismaRank,
		SkillMenuItem.FightStyle,
		SkillMenuItem.ReversalType,
		SkillMenuItem.CriticalType,
		SkillMenuItem.SpecialSkill,
		SkillMenuItem.HPRecovery,
		SkillMenuItem.HPRecovery_Bleeding,
		SkillMenuItem.BPRecovery,
		SkillMenuItem.BPRecovery_Bleeding,
		SkillMenuItem.SPRecovery,
		SkillMenuItem.SPRecovery_Bleeding,
		SkillMenuItem.ExchangeOfStriking,
		SkillMenuItem.DefNeck,
		SkillMenuItem.DefArm,
		SkillMenuItem.DefWaist,
		SkillMenuItem.DefLeg,
		SkillMenuItem.WalkSpeed,
		SkillMenuItem.CornerPostActType,
		SkillMenuItem.UpDownSpeed,
		SkillMenuItem.WeaponLotTbl,
		SkillMenuItem.ThemeMusic,
		SkillMenuItem.VoiceType_0,
		SkillMenuItem.VoiceType_1,
		SkillMenuItem.VoiceType_2,
		SkillMenuItem.VoiceType_3,
		SkillMenuItem.VoiceType_4,
	};

	/// <summary>
	/// Redraws every button from WrestlerRank to Exit, giving the highlight texture to
	/// Active_Cursor and the plain texture to the rest.
	/// </summary>
	void ChangeState()
	{
		for(var i = SkillMenuItem.WrestlerRank; i <= SkillMenuItem.Exit; i++)
		{
			if(i == Active_Cursor)
				ngui.changeTexture(Obj_Button[(int)i], "None_button_on");
			else
				ngui.changeTexture(Obj_Button[(int)i], "tournament_Nameplate");
		}
	}

	/// <summary>
	/// Guide text entry for each SkillMenuItem index, used while no pop-up is open. The five voice
	/// type and ID pairs reuse two entries between them.
	/// </summary>
	static GlobalParam.IFH_VAL[] MenuDescIDTbl = {
		GlobalParam.IFH_VAL.infoh_047_01,
		GlobalParam.IFH_VAL.infoh_047_02,
		GlobalParam.IFH_VAL.infoh_047_03,
		GlobalParam.IFH_VAL.infoh_047_04,
		GlobalParam.IFH_VAL.infoh_047_05,
		GlobalParam.IFH_VAL.infoh_047_06,
		GlobalParam.IFH_VAL.infoh_047_07,
		GlobalParam.IFH_VAL.infoh_047_08,
		GlobalParam.IFH_VAL.infoh_047_09,
		GlobalParam.IFH_VAL.infoh_047_10,
		GlobalParam.IFH_VAL.infoh_047_11,
		GlobalParam.IFH_VAL.infoh_047_12,
		GlobalParam.IFH_VAL.infoh_047_20,
		GlobalParam.IFH_VAL.infoh_047_13,
		GlobalParam.IFH_VAL.infoh_047_14,
		GlobalParam.IFH_VAL.infoh_047_15,
		GlobalParam.IFH_VAL.infoh_047_16,
		GlobalParam.IFH_VAL.infoh_047_17,
		GlobalParam.IFH_VAL.infoh_047_18,
		GlobalParam.IFH_VAL.infoh_047_19,
		GlobalParam.IFH_VAL.infoh_047_21,
		GlobalParam.IFH_VAL.infoh_047_22,
		GlobalParam.IFH_VAL.infoh_047_23,
		GlobalParam.IFH_VAL.infoh_047_24,
		GlobalParam.IFH_VAL.infoh_047_25,
		GlobalParam.IFH_VAL.infoh_047_26,
		GlobalParam.IFH_VAL.infoh_047_23,
		GlobalParam.IFH_VAL.infoh_047_24,
		GlobalParam.IFH_VAL.infoh_047_23,
		GlobalParam.IFH_VAL.infoh_047_24,
		GlobalParam.IFH_VAL.infoh_047_23,
		GlobalParam.IFH_VAL.infoh_047_24,
		GlobalParam.IFH_VAL.infoh_047_27,
	};
		
	/// <summary>
	/// Highlights visible row cur_pos among the first max pop-up rows and clears the others.
	/// </summary>
	void ChangeDialogState(int max, int cur_pos)
	{
		for(int i = 0; i < max; i++)
		{
			Button_Skill button = listBoxOptionButton[i].GetComponent<Button_Skill>();
			if(i == cur_pos)
				button.Set_Active(true);
			else
				button.Set_Active(false);
		}
	}

	/// <summary>
	/// With flg false, fades in by 0.1 per call and returns true once alpha passes 1. With flg
	/// true, it multiplies by 0.8 per call and returns true below 0.02; from 1.0 that takes 18
	/// calls, since 0.8^17 ≈ 0.0225 and 0.8^18 ≈ 0.018.
	/// </summary>
	bool UpdateAlphaAnim(bool flg)
	{
		bool result = false;

		if(flg == false)
		{
			Plane_alpha += 0.1f;

			if(Plane_alpha > 1.0f)
			{
				result = true;
				Plane_alpha = 1.0f;
			}

		}else{
			Plane_alpha *= 0.8f;

			if(Plane_alpha < 0.02f)
			{
				result = true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane,Plane_alpha);
		return result;
	}

	/// <summary>
	/// Rebuilds the spent total from scratch: 12 attack and 12 defence parameter values, plus the
	/// cost of each selected option from WrestlerRank to WeaponLotTbl. Non-negative costs count,
	/// halved for the bleeding items. Voice items are beyond the loop and cost nothing.
	/// </summary>
	void ResultEditPoint(WrestlerParam wparam)
	{
		int temp = 0;
		// listBoxOptions is borrowed for each item and restored at the end, because the open
		// pop-up still indexes into it.
		var listBoxOptions_org = listBoxOptions;

		edit_point = 0;
		for(int i = 0; i < 24; i++)
		{
			if(i < 12)
			{
				edit_point += wparam.atkParam[i];
			}else{
				edit_point += wparam.defParam[i-12];
			}
		}

		for(var menu_item = SkillMenuItem.WrestlerRank; menu_item <= SkillMenuItem.ThemeMusic; menu_item++)
		{
			bool divFlg = false;
			listBoxOptions = Skill_List.GetInst().GetSkillEditOptions(menu_item);

			temp = selectedValue[(int)menu_item];
			// While a pop-up is open, the item being edited counts as option 0. UserDialogInput
			// can then test edit_point + candidate cost against the limit.
			if(flg_dialog == true && menu_item == Active_Cursor) temp = 0;

			if(menu_item == SkillMenuItem.HPRecovery_Bleeding ||
				menu_item == SkillMenuItem.BPRecovery_Bleeding ||
				menu_item == SkillMenuItem.SPRecovery_Bleeding)
			{
				divFlg = true;
			}


			// ThemeMusic is skipped here, after divFlg, because its list index does not address
			// listBoxOptions.
			if(menu_item == SkillMenuItem.ThemeMusic) continue;

			if(listBoxOptions[temp].point >= 0)
			{
				if(divFlg == true)
				{
					int point = listBoxOptions[temp].point;
					point /= 2;
					edit_point += point;

				}else{
					edit_point += listBoxOptions[temp].point;
				}
			}
		}
		listBoxOptions = listBoxOptions_org;
	}

	/// <summary>
	/// Runs from Dialog_Confirm before selectedValue is updated, and uses listBoxCur + label_num as
	/// the new CornerPostActType index. Moving onto 0 saves and blanks UpDownSpeed; moving off 0
	/// while blanked restores the saved value. The option list fetched for the next item is used
	/// only when the cursor is CornerPostActType.
	/// </summary>
	void Check_CornerUp()
	{
		var listBoxOptions_temp = Skill_List.GetInst().GetSkillEditOptions(Active_Cursor+1);

		if(flg_not_corner_up == true)
		{
			if(Active_Cursor == SkillMenuItem.CornerPostActType)
			{
				if((listBoxCur + label_num) != 0)
				{
					Ngui_Lib.setText(Obj_Button_Label[(int)(Active_Cursor+1)],              listBoxOptions_temp[memory_num].label[(int)SaveData.inst.optionSettings.language]);
					if (!GlobalParam.IsStoryMode())
					{
						Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)(Active_Cursor + 1)]], listBoxOptions_temp[memory_num].point + "pts");
					}
					selectedValue[(int)(Active_Cursor+1)] = memory_num;
					flg_not_corner_up = false;
				}
			}
		} else {
			if(Active_Cursor == SkillMenuItem.CornerPostActType)
			{
				if(listBoxCur + label_num == 0)
				{
					memory_num = selectedValue[(int)(Active_Cursor+1)];
					Ngui_Lib.setText(Obj_Button_Label[(int)(Active_Cursor+1)], "-");
					if (!GlobalParam.IsStoryMode())
					{
						Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)(Active_Cursor + 1)]], listBoxOptions_temp[0].point + "pts");
					}
					selectedValue[(int)(Active_Cursor+1)] = 0;
					flg_not_corner_up = true;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing unless the list scrolls. It turns on the scroll marks on the first and last
	/// rows, drops the top one at offset 0 and the bottom one at the last offset, then relabels the
	/// four rows from the window. For example, with list_max 10 and label_num 6 the rows show
	/// options 6 to 9.
	/// </summary>
	void Update_Label()
	{
		Button_Skill button;
		if(list_max <= MAX_LIST_BUTTON)return;

		button = listBoxOptionButton[0].GetComponent<Button_Skill>();
		button.CurosrActive(0);
		if(label_num == 0)
		{
			button.CurosrDelete(0);
		}

		button = listBoxOptionButton[MAX_LIST_BUTTON-1].GetComponent<Button_Skill>();
		button.CurosrActive(MAX_LIST_BUTTON-1);
		if(label_num == list_max - MAX_LIST_BUTTON)
		{
			button.CurosrDelete(1);
		}
		var is_BGM = Active_Cursor == SkillMenuItem.ThemeMusic;
		for(int i = 0; i < MAX_LIST_BUTTON; ++i)
		{
			int listsel = i + label_num;
			button = listBoxOptionButton[i].GetComponent<Button_Skill>();
			if (is_BGM)
			{
				int point = -1;
				// Theme rows carry no cost, so -1 is passed as their point text.
				button.Set_Label(themeMusicList[listsel].name, point.ToString());
			}
			else
			{
				button.Set_Label(listBoxOptions[listsel].label[(int)SaveData.inst.optionSettings.language], listBoxOptions[listsel].point.ToString());
			}
		}
	}

	/*
	LISTBOX入力時間のAPI
	Call　：　ユーザー入力
	Return：　切り替え入力が起こった場合 True
	*/
	bool UserDialogInput()
	{
		// Each frame, marks the visible rows whose cost would push the total over the limit, then
		// handles keys and finally the mouse. Returns true when the pop-up should close.
		int button_max = MAX_LIST_BUTTON;

		Button_Skill button;

		if(button_max > list_max) button_max = list_max;

		for(int i = 0; i < button_max; i++)
		{
			button = listBoxOptionButton[i].GetComponent<Button_Skill>();
			int point = 0;
			if(Active_Cursor == SkillMenuItem.ThemeMusic)
			{
				point = -1;
			}else{
				point = listBoxOptions[i + label_num].point;
			}

			// For example, with a limit of 100, edit_point 95 (excluding the edited item) and a
			// bleeding option of cost 16, 95 + 8 = 103 exceeds 100 and the row is marked.
			if(flg_divided == true) point /= 2;

			if(point <= 0)
			{
				button.Change_LabelColor(false);
			}else{
				if(edit_point + point > CreateMenu_SceneManager.user_edit_point)
				{
					button.Change_LabelColor(true);
				}else{
					button.Change_LabelColor(false);
				}
			}
			
		}

		Update_Label();
		// Scrolling list: at the top row the window moves up, and moving above option 0 wraps to
		// the end. With 6 options, offset 0 and row 0, pressing up gives offset 2 and row 3, which
		// is option 5.
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			if(list_max > MAX_LIST_BUTTON)
			{
				if(listBoxCur == 0)
					label_num--;
				if(listBoxCur != 0)
					listBoxCur--;
				if((listBoxCur == 0) && (label_num < 0))
				{
					listBoxCur = button_max-1;
					label_num = list_max - MAX_LIST_BUTTON;
				}
				ChangeDialogState(button_max, listBoxCur);
			}else{
				listBoxCur--;
				if(listBoxCur < 0)
				{
					listBoxCur = button_max-1;
				}
				ChangeDialogState(button_max, listBoxCur);
			}
			return false;
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			// Scrolling down from the last row moves the window; passing the final option wraps to
			// row 0 at offset 0. With 6 options, row 3 and offset 2, pressing down resets both to
			// 0.
			if(list_max > MAX_LIST_BUTTON)
			{
				if(listBoxCur == MAX_LIST_BUTTON-1)
					label_num++;
				if(listBoxCur != MAX_LIST_BUTTON-1)
					listBoxCur++;
				if((listBoxCur == MAX_LIST_BUTTON-1) && (label_num > list_max - MAX_LIST_BUTTON))
				{
					listBoxCur = 0;
					label_num = 0;
				}
				ChangeDialogState(button_max, listBoxCur);
			}else{
				listBoxCur++;
				if(listBoxCur >= button_max)
				{
					listBoxCur = 0;
				}
				ChangeDialogState(button_max, listBoxCur);
			}
			return false;
		}else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// Applies the highlighted option and closes the pop-up.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
			Dialog_Confirm(button_max);
			flg_dialog = false;
			return true;
		}else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			// Cancel destroys the rows without changing selectedValue.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE);
			for(int i = 0; i < button_max; i++)
			{
				Destroy(listBoxOptionButton[i]);
			}
			flg_dialog = false;
			flg_divided = false;
			return true;
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton))
		{
			if (Active_Cursor == SkillMenuItem.ThemeMusic)
			{
				int idx = listBoxCur + label_num;
				var id = themeMusicList[idx].id;
				
				PlayThemeMusic(id);
			}
		}

		if(Dialog_Mouse_Input() == true) return true;
		return false;
	}

	bool IsStoryCheck()
	{
		// Items that may be opened in story mode: the unlocked rows from IsStoryNotChange, all
		// voice items, and Exit.
		switch (Active_Cursor)
		{
		case SkillMenuItem.WeaponLotTbl:
		case SkillMenuItem.ThemeMusic:
		case SkillMenuItem.VoiceType_0:
		case SkillMenuItem.VoiceID_0:
		case SkillMenuItem.VoiceType_1:
		case SkillMenuItem.VoiceID_1:
		case SkillMenuItem.VoiceType_2:
		case SkillMenuItem.VoiceID_2:
		case SkillMenuItem.VoiceType_3:
		case SkillMenuItem.VoiceID_3:
		case SkillMenuItem.VoiceType_4:
		case SkillMenuItem.VoiceID_4:
		case SkillMenuItem.Exit:
		case SkillMenuItem.WrestlerRank:
		case SkillMenuItem.CharismaRank:
		case SkillMenuItem.FightStyle:
		case SkillMenuItem.ReversalType:
		case SkillMenuItem.ExchangeOfStriking:
			return true;

		}

		return false;
	}

	/// <summary>
	/// Grid navigation over two columns. The left column runs WrestlerRank to ExchangeOfStriking
	/// and then Exit; the right column runs DefNeck to ThemeMusic and then the voice rows. Returns
	/// true when the panel should close, which happens on Confirm at Exit or a second Cancel.
	/// </summary>
	bool UserInput()
	{
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);

			switch(Active_Cursor)
			{
			case SkillMenuItem.VoiceID_0:
			case SkillMenuItem.VoiceType_1:
			case SkillMenuItem.VoiceID_1:
			case SkillMenuItem.VoiceType_2:
			case SkillMenuItem.VoiceID_2:
			case SkillMenuItem.VoiceType_3:
			case SkillMenuItem.VoiceID_3:
			case SkillMenuItem.VoiceType_4:
			case SkillMenuItem.VoiceID_4:
				// Voice items sit in type/ID pairs, so stepping by 2 keeps the cursor in the same
				// sub-column.
				Active_Cursor -= 2;
				break;

			case SkillMenuItem.Exit:
				Active_Cursor = SkillMenuItem.ExchangeOfStriking;
				break;


			case SkillMenuItem.DefNeck:
				Active_Cursor = SkillMenuItem.VoiceType_4;
				break;

			case SkillMenuItem.WrestlerRank:
				Active_Cursor = SkillMenuItem.Exit;
				break;

			default:
				Active_Cursor--;
				if(Active_Cursor < 0)
				{
					Active_Cursor = SkillMenuItem.Exit;
				}
				break;
			}
			ChangeState();
			return false;
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);

			switch(Active_Cursor)
			{
			case SkillMenuItem.VoiceType_0:
			case SkillMenuItem.VoiceID_0:
			case SkillMenuItem.VoiceType_1:
			case SkillMenuItem.VoiceID_1:
			case SkillMenuItem.VoiceType_2:
			case SkillMenuItem.VoiceID_2:
			case SkillMenuItem.VoiceType_3:
			case SkillMenuItem.VoiceID_3:
				Active_Cursor += 2;
				break;

			case SkillMenuItem.VoiceType_4:
			case SkillMenuItem.VoiceID_4:
				Active_Cursor = SkillMenuItem.DefNeck;
				break;

			case SkillMenuItem.ExchangeOfStriking:
				Active_Cursor = SkillMenuItem.Exit;
				break;

			default:
				Active_Cursor++;
				if(Active_Cursor > SkillMenuItem.Exit)
				{
					Active_Cursor = SkillMenuItem.WrestlerRank;
				}
				break;
			}
			ChangeState();
			return false;
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);

			switch(Active_Cursor)
			{
			// Left column items 0 to 8 pair with right column items 13 to 21; for example
			// FightStyle (2) goes to DefWaist (15). The next four left items pair with the voice
			// rows.
			case SkillMenuItem.WrestlerRank:
			case SkillMenuItem.CharismaRank:
			case SkillMenuItem.FightStyle:
			case SkillMenuItem.ReversalType:
			case SkillMenuItem.CriticalType:
			case SkillMenuItem.SpecialSkill:
			case SkillMenuItem.HPRecovery:
			case SkillMenuItem.HPRecovery_Bleeding:
			case SkillMenuItem.BPRecovery:
				Active_Cursor += 13;
				break;
			case SkillMenuItem.BPRecovery_Bleeding:
				Active_Cursor = SkillMenuItem.VoiceID_0;
				break;
			case SkillMenuItem.SPRecovery:
				Active_Cursor = SkillMenuItem.VoiceID_1;
				break;
			case SkillMenuItem.SPRecovery_Bleeding:
				Active_Cursor = SkillMenuItem.VoiceID_2;
				break;
			case SkillMenuItem.ExchangeOfStriking:
				Active_Cursor = SkillMenuItem.VoiceID_3;
				break;

			case SkillMenuItem.DefNeck:
			case SkillMenuItem.DefArm:
			case SkillMenuItem.DefWaist:
			case SkillMenuItem.DefLeg:
			case SkillMenuItem.WalkSpeed:
			case SkillMenuItem.CornerPostActType:
			case SkillMenuItem.UpDownSpeed:
			case SkillMenuItem.WeaponLotTbl:
			case SkillMenuItem.ThemeMusic:
				Active_Cursor -= 13;
				break;

			case SkillMenuItem.VoiceType_0:
				Active_Cursor = SkillMenuItem.BPRecovery_Bleeding;
				break;
			case SkillMenuItem.VoiceType_1:
				Active_Cursor = SkillMenuItem.SPRecovery;
				break;
			case SkillMenuItem.VoiceType_2:
				Active_Cursor = SkillMenuItem.SPRecovery_Bleeding;
				break;
			case SkillMenuItem.VoiceType_3:
				Active_Cursor = SkillMenuItem.ExchangeOfStriking;
				break;
			case SkillMenuItem.VoiceType_4:
				Active_Cursor = SkillMenuItem.Exit;
				break;

			case SkillMenuItem.VoiceID_0:
			case SkillMenuItem.VoiceID_1:
			case SkillMenuItem.VoiceID_2:
			case SkillMenuItem.VoiceID_3:
			case SkillMenuItem.VoiceID_4:
				Active_Cursor--;
				break;

			case SkillMenuItem.Exit:
				Active_Cursor = SkillMenuItem.VoiceID_4;
				break;
			}
			ChangeState();
			return false;
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);

			switch(Active_Cursor)
			{
			case SkillMenuItem.WrestlerRank:
			case SkillMenuItem.CharismaRank:
			case SkillMenuItem.FightStyle:
			case SkillMenuItem.ReversalType:
			case SkillMenuItem.CriticalType:
			case SkillMenuItem.SpecialSkill:
			case SkillMenuItem.HPRecovery:
			case SkillMenuItem.HPRecovery_Bleeding:
			case SkillMenuItem.BPRecovery:
				Active_Cursor += 13;
				break;
			case SkillMenuItem.BPRecovery_Bleeding:
				Active_Cursor = SkillMenuItem.VoiceType_0;
				break;
			case SkillMenuItem.SPRecovery:
				Active_Cursor = SkillMenuItem.VoiceType_1;
				break;
			case SkillMenuItem.SPRecovery_Bleeding:
				Active_Cursor = SkillMenuItem.VoiceType_2;
				break;
			case SkillMenuItem.ExchangeOfStriking:
				Active_Cursor = SkillMenuItem.VoiceType_3;
				break;

			case SkillMenuItem.DefNeck:
			case SkillMenuItem.DefArm:
			case SkillMenuItem.DefWaist:
			case SkillMenuItem.DefLeg:
			case SkillMenuItem.WalkSpeed:
			case SkillMenuItem.CornerPostActType:
			case SkillMenuItem.UpDownSpeed:
			case SkillMenuItem.WeaponLotTbl:
			case SkillMenuItem.ThemeMusic:
				Active_Cursor -= 13;
				break;

			case SkillMenuItem.VoiceType_0:
			case SkillMenuItem.VoiceType_1:
			case SkillMenuItem.VoiceType_2:
			case SkillMenuItem.VoiceType_3:
			case SkillMenuItem.VoiceType_4:
				Active_Cursor++;
				break;

			case SkillMenuItem.VoiceID_0:
				Active_Cursor = SkillMenuItem.BPRecovery_Bleeding;
				break;
			case SkillMenuItem.VoiceID_1:
				Active_Cursor = SkillMenuItem.SPRecovery;
				break;
			case SkillMenuItem.VoiceID_2:
				Active_Cursor = SkillMenuItem.SPRecovery_Bleeding;
				break;
			case SkillMenuItem.VoiceID_3:
				Active_Cursor = SkillMenuItem.ExchangeOfStriking;
				break;
			case SkillMenuItem.VoiceID_4:
				Active_Cursor = SkillMenuItem.Exit;
				break;

			case SkillMenuItem.Exit:
				Active_Cursor = SkillMenuItem.VoiceType_4;
				break;
			}

			ChangeState();
			return false;
		}else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
		{
			// Y on a voice ID opens the number dialog with direct number input turned on.
			if(Active_Cursor == SkillMenuItem.VoiceID_0 ||
			   Active_Cursor == SkillMenuItem.VoiceID_1 ||
			   Active_Cursor == SkillMenuItem.VoiceID_2 ||
			   Active_Cursor == SkillMenuItem.VoiceID_3 ||
			   Active_Cursor == SkillMenuItem.VoiceID_4)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
				flg_dialog = true;
				Vector3 pos = Obj_Base_Plane.transform.localPosition;
				var mrie = SkillMenuRawTbl[(int)Active_Cursor];
				GameObject g_list = transform.Find("BasePlane/Button_List" + (int)mrie).gameObject;
				pos += g_list.transform.localPosition;
				pos += Obj_Button[(int)Active_Cursor].transform.localPosition;
				Wakeup_Dialog_Num(pos, true);
				return false;
			}
		}

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// In story mode, Confirm acts only on items that IsStoryCheck allows.
			var is_story = GlobalParam.IsStoryMode();
			if (is_story == false)
			{
				return Input_Confirm();		//完了フラグを返す
			}
			else
			{
				if (IsStoryCheck() == true)
				{
					return Input_Confirm();
				}
			}
		}
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE);
			// The first Cancel moves the cursor to Exit; Cancel at Exit closes the panel.
			if(Active_Cursor != SkillMenuItem.Exit)
			{
				Active_Cursor = SkillMenuItem.Exit;
				ChangeState();
				return false;
			}else{
				return true;
			}
		}
		PlaySound();
		if(Mouse_Input() == true)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only when the spent total is above the limit; equal to the limit passes.
	/// </summary>
	bool Check_EditPoint()
	{
		if(edit_point > CreateMenu_SceneManager.user_edit_point)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Polls the async request once per frame and hands the asset to the callback when it is done.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		var resReq = Resources.LoadAsync(path);

		while (!resReq.isDone) 
		{
			yield return 0;
		}

		if (callback != null)
		{
			callback(resReq.asset);
		}
	}

	/// <summary>
	/// X previews the current theme or voice. For voice rows, both the type and the ID item map
	/// through the row to the VoiceType item; for example VoiceID_1 gives VoiceType_1, and the
	/// voice number comes from the slot after it.
	/// </summary>
	void PlaySound()
	{
		switch(Active_Cursor)
		{
		case SkillMenuItem.ThemeMusic:
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton))
			{
				var id = themeMusicList[selectedValue[(int)SkillMenuItem.ThemeMusic]].id;
				
				PlayThemeMusic(id);
			}
			break;
		case SkillMenuItem.VoiceType_0:
		case SkillMenuItem.VoiceID_0:
		case SkillMenuItem.VoiceType_1:
		case SkillMenuItem.VoiceID_1:
		case SkillMenuItem.VoiceType_2:
		case SkillMenuItem.VoiceID_2:
		case SkillMenuItem.VoiceType_3:
		case SkillMenuItem.VoiceID_3:
		case SkillMenuItem.VoiceType_4:
		case SkillMenuItem.VoiceID_4:
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton))
			{
				var mrie = SkillMenuRawTbl[(int)Active_Cursor];
				var item_idx  = SkillMenuItemTbl[(int)mrie];
				PlayWrestlerVoice(Active_Cursor, selectedValue[(int)item_idx+1]);
			}
			break;
		}
	}

	/// <summary>
	/// Stops and unloads any playing voice, then loads and plays voice_idx of the type selected on
	/// cur_pos's row.
	/// </summary>
	void PlayWrestlerVoice(SkillMenuItem cur_pos, int voice_idx)
	{
		var mrie = SkillMenuRawTbl[(int)cur_pos];
		var item_idx  = SkillMenuItemTbl[(int)mrie];
		
		//ボイスを消す
		Menu_SoundManager.Stop_WrestlerVoice();
		Menu_SoundManager.Destroy_Match_SeData();

		var list = Skill_List.GetInst().GetSkillEditOptions(item_idx);
		WrestlerVoiceTypeEnum wtype = (WrestlerVoiceTypeEnum)list[selectedValue[(int)item_idx]].val;
		Menu_SoundManager.Load_WrestlerVoice(0, 0, wtype, voice_idx);
		
		//ボイスを鳴らす
		Menu_SoundManager.Play_WrestlerVoice(0, 0, 1.0f);
	}
	
	/// <summary>
	/// Built-in IDs switch the entrance theme directly. Custom IDs play FileList_Match[id -
	/// CustomThemeMusicIDStart], or the fallback theme while the saved file is unmatched. Setting
	/// flg_Change_Music makes Seq restore the menu music on close.
	/// </summary>
	void PlayThemeMusic(ThemeMusicID id)
	{
		if (id < ThemeMusicID.CustomThemeMusicIDStart)
		{
			Menu_SoundManager.StopBGM();
			Menu_SoundManager.g_ProgressBGM_Continue	= false;
			Menu_SoundManager.Change_BGM_Theme(id, false);
			Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, Menu_SoundManager.PLAY_TYPE.LOOP);
			flg_Change_Music = true;
		}
		else
		{
            // BGMを止めてから設定する
            Menu_SoundManager.StopBGM();
            Menu_SoundManager.g_ProgressBGM_Continue = false;
            if (flg_Delete_Music == false)
            {
                string Music_filename = MyMusic.FileList_Match[(int)id - (int)ThemeMusicID.CustomThemeMusicIDStart].name;
                MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, Music_filename);
            }
            else
            {
                Menu_SoundManager.Change_BGM_Theme(ThemeMusicID.MaximumCrisis, false);
            }
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, Menu_SoundManager.PLAY_TYPE.LOOP);
            flg_Change_Music = true;
		}
	}

	/// <summary>
	/// Shows the custom-music info panel beside the theme list, parented by looking up the clone's
	/// object name and raised in depth so it draws above the panel.
	/// </summary>
	void Open_CustomMusicDescription()
	{
		GameObject prefab = (GameObject)Resources.Load("Interface/Prefab/Dialog_BgmSetting", typeof(GameObject));
		Obj_Bgm_Dialog = GameObject.Instantiate(prefab) as GameObject;
		Obj_Bgm_Dialog.transform.parent = GameObject.Find("Dialog_Skill(Clone)").transform;
		Obj_Bgm_Dialog.transform.localScale = Vector3.one;
		Obj_Bgm_Dialog.transform.localPosition = new Vector3(-200.0f, 0.0f, 0.0f);
		Dialog_BGM_SettingInfo dgi = Obj_Bgm_Dialog.GetComponent<Dialog_BGM_SettingInfo>();
		dgi.ChangeText();
		UIWidget( Obj_Bgm_Dialog );
	}

	/// <summary>
	/// Can be called when no panel is open; it then returns at once.
	/// </summary>
	void Close_CustomMusicDescription()
	{
		if( Obj_Bgm_Dialog == null )
		{
			return;
		}
		
		GameObject.Destroy(Obj_Bgm_Dialog);
		Obj_Bgm_Dialog = null;
	}

	/// <summary>
	/// Confirm on the grid. Exit returns true. A blanked UpDownSpeed is ignored, and voice IDs open
	/// the number dialog. Every other item opens a pop-up list anchored at its button and scrolled
	/// so the current selection is visible.
	/// </summary>
	bool Input_Confirm()
	{
		int button_max = 0;
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);

		if(Active_Cursor == SkillMenuItem.UpDownSpeed && flg_not_corner_up == true)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
			return false;
		}

		if(Active_Cursor == SkillMenuItem.Exit)
		{
			return true;
		}else{
			flg_dialog = true;
			label_num = 0;
			listBoxOptions = Skill_List.GetInst().GetSkillEditOptions(Active_Cursor);

			Vector3 pos = Obj_Base_Plane.transform.localPosition;
			var mrie = SkillMenuRawTbl[(int)Active_Cursor];
			Transform tr = transform.Find("BasePlane/Button_List" + (int)mrie);
			pos += tr.localPosition;
			pos += Obj_Button[(int)Active_Cursor].transform.localPosition;

			if(Active_Cursor == SkillMenuItem.VoiceID_0 ||
			   Active_Cursor == SkillMenuItem.VoiceID_1 ||
			   Active_Cursor == SkillMenuItem.VoiceID_2 ||
			   Active_Cursor == SkillMenuItem.VoiceID_3 ||
			   Active_Cursor == SkillMenuItem.VoiceID_4)
			{
				Wakeup_Dialog_Num(pos);
				return false;
			}

			// The list for the last two voice rows starts 40 and 80 units higher.
			if(mrie == SkillMenuRaw.Voice_3) pos.y += 40.0f;
			if(mrie == SkillMenuRaw.Voice_4) pos.y += 80.0f;
							

			if(Active_Cursor == SkillMenuItem.HPRecovery_Bleeding ||
				Active_Cursor == SkillMenuItem.BPRecovery_Bleeding ||
				Active_Cursor == SkillMenuItem.SPRecovery_Bleeding)
			{
				flg_divided = true;
			}

			if(Active_Cursor == SkillMenuItem.ThemeMusic)
			{
				// The theme list length counts the built-in options plus the custom files.
				list_max = listBoxOptions.Length + MyMusic.FileList_Match.Count;
				Open_CustomMusicDescription();
			}else{
				list_max = listBoxOptions.Length;
			}
			button_max = list_max;
			if(button_max > MAX_LIST_BUTTON) button_max = MAX_LIST_BUTTON;

			var is_story = GlobalParam.IsStoryMode();
			listBoxOptionButton = new GameObject[button_max];
			for(int i = 0; i < MAX_LIST_BUTTON; i++)
			{
				if(i == list_max) break;

				listBoxOptionButton[i] = GameObject.Instantiate(prefab_button) as GameObject;
				Button_Skill button = listBoxOptionButton[i].GetComponent<Button_Skill>();
				button.Set_position(pos);
				button.HidePointButton(Active_Cursor);

				if (Active_Cursor >= SkillMenuItem.VoiceType_0)
				{
					button.SetWidth(220);
				}

				// Rows are first labelled from listBoxOptions; Update_Label at the end relabels
				// them from the scroll window when the list scrolls.
				int point = listBoxOptions[i].point;
				if(flg_divided == true) point /= 2;
				button.Set_Label(listBoxOptions[i].label[(int)SaveData.inst.optionSettings.language], point.ToString());
				// Compares the cost against edit_point alone here; UserDialogInput re-marks the
				// rows each frame.
				if(point > edit_point) button.Change_LabelColor(true);
				if(i == 0) button.Set_Active(true);
				else       button.Set_Active(false);
				// Each row sits 36 units below the one above it.
				pos.y -= 36.0f;
				UIWidget( listBoxOptionButton[i] );
				if (is_story == true)
				{
					for (int j = 0; j < 2; ++j)
					{
						var curosr = button.GetCursor(j);
						if (curosr.activeSelf == false)
						{
							// In story mode, inactive scroll marks get the same depth increase of
							// 21 as the rest of the row.
							SUT.AddDepthNgui(curosr, 21, true);	//むりやりデプス変更
						}
					}
				}
			}
			// If the selection lies beyond the first window it is shown in the bottom row; for
			// example, selection 6 gives label_num 3 and listBoxCur 3.
			listBoxCur = selectedValue[(int)Active_Cursor];

			int max_size = list_max;
			if(max_size >= MAX_LIST_BUTTON)
			{
				max_size = MAX_LIST_BUTTON;
				if(listBoxCur >= MAX_LIST_BUTTON)
				{
					label_num = listBoxCur - (MAX_LIST_BUTTON-1);
					listBoxCur = MAX_LIST_BUTTON-1;
				}
			}
			ChangeDialogState(max_size, listBoxCur);
		}
		Update_Label();
		return false;
	}

	/// <summary>
	/// Hovering a button moves the cursor to it and plays the cursor sound once per change; a left
	/// click also confirms, under the same story-mode rule as the keyboard.
	/// </summary>
	bool Mouse_Input()
	{
		bool result = Menu_MouseInput.Check_HitObject();
		if(!result)
		{
			mouse_pos = SkillMenuItem.Invalid;
			return false;
		}

		for(var i = SkillMenuItem.WrestlerRank; i <= SkillMenuItem.Exit; i++)
		{
			if(Obj_Button[(int)i] == Menu_MouseInput.GetHiTObject())
			{
				if(Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
					if(i != Active_Cursor)
					{
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					var is_story = GlobalParam.IsStoryMode();
					if (is_story == false)
					{
						return Input_Confirm();		//完了フラグを返す
					}
					else
					{
						if (IsStoryCheck() == true)
						{
							return Input_Confirm();
						}
					}
				}
				if(mouse_pos != i)
				{
					if(Active_Cursor != i)
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}else{
						mouse_pos = Active_Cursor;
					}
				}
			}
		}

		return false;
	}


	/// <summary>
	/// The wheel moves label_num, wrapping past either end; for example, with 10 options, scrolling
	/// above offset 0 gives offset 6.
	/// </summary>
	void ScrollWheel()
	{
		if(list_max <= MAX_LIST_BUTTON) return;
		label_num = Menu_MouseInput.Input_ScrollWheel(label_num);
		if(label_num < 0)
			label_num = list_max - MAX_LIST_BUTTON;

		if(label_num > list_max - MAX_LIST_BUTTON)
			label_num = 0;
	}

	/// <summary>
	/// Right click cancels, hovering a row highlights it, and a left click on a row confirms it. A
	/// left click that reaches the end without landing on a row closes the pop-up without applying
	/// it.
	/// </summary>
	bool Dialog_Mouse_Input()
	{
		int button_max = MAX_LIST_BUTTON;
		Button_Skill button;
		if(button_max > list_max) button_max = list_max;

		int no_hit = 0;

		if(Input.GetMouseButtonDown(1))
		{
			for(int i = 0; i < button_max; i++)
			{
				Destroy(listBoxOptionButton[i]);
			}
			flg_dialog = false;
			flg_divided = false;
			return true;
		}

		for(int i = 0; i < button_max; i++)
		{
			button = listBoxOptionButton[i].GetComponent<Button_Skill>();
			if(button.InputMouse())
			{
				ScrollWheel();

				if(Input.GetMouseButtonDown(0))
				{
					if(listBoxCur != mouse_list_pos)
					{
						// The clicked row becomes the highlighted row before Dialog_Confirm reads
						// listBoxCur.
						mouse_list_pos = i;
						listBoxCur = mouse_list_pos;
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
					Dialog_Confirm(button_max);
					return true;					
				}else{
					if(mouse_list_pos != i)
					{
						if(listBoxCur != i)
						{
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
							mouse_list_pos = i;
							listBoxCur = mouse_list_pos;
							ChangeDialogState(button_max, listBoxCur);
						}else{
							mouse_list_pos = listBoxCur;
						}
					}
				}
			}else{
				no_hit += 1;

				// Every visible row missed the mouse, so the hover memory is cleared.
				if(no_hit >= button_max)
				{
					mouse_list_pos = -1;
				}
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			for(int i = 0; i < button_max; i++)
			{
				Destroy(listBoxOptionButton[i]);
			}
			flg_dialog = false;
			Close_CustomMusicDescription();
		}
		return false;
	}

	/// <summary>
	/// Applies option listBoxCur + label_num to Active_Cursor, updates its labels, and destroys the
	/// rows. Check_CornerUp must run before label_num is reset and before selectedValue changes,
	/// because it reads both.
	/// </summary>
	void Dialog_Confirm(int button_max)
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		int listpos = (listBoxCur+label_num);

		int point = 0;
		if(Active_Cursor == SkillMenuItem.ThemeMusic)
		{
			point = -1;
		}else{
			point = listBoxOptions[listpos].point;
		}

		// The halving applies only to positive costs; theme rows keep -1.
		if(flg_divided == true && point > 0) point /= 2;
		for(int i = 0; i < button_max; i++)
		{
			Destroy(listBoxOptionButton[i]);
		}

		switch(Active_Cursor)
		{
		case SkillMenuItem.VoiceType_0:
		case SkillMenuItem.VoiceType_1:
		case SkillMenuItem.VoiceType_2:
		case SkillMenuItem.VoiceType_3:
		case SkillMenuItem.VoiceType_4:
			UILabel ui_label = Obj_Button_Label[(int)Active_Cursor].GetComponent<UILabel>();
			string text = ui_label.text;
			// Acts only when the type really changed: it reloads the voice names and clamps the
			// paired ID to the new count. For example, ID 12 with a new type of 8 voices becomes
			// 7.
			if(text != listBoxOptions[listpos].label[lang])
			{
				var tlist = Skill_List.GetInst().GetSkillEditOptions(Active_Cursor);
				WrestlerVoiceTypeEnum voice_type = (WrestlerVoiceTypeEnum)tlist[listpos].val;
				VoiceListChanges(voice_type);

				Ngui_Lib.setText(Obj_Button_Label[(int)Active_Cursor], listBoxOptions[listpos].label[lang]);

				WrestlerVoiceInfo info = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(voice_type);

				int addl = (int)Active_Cursor + 1;//→ﾎﾞｲｽID欄のindex
				
				//セット可能なID数を超えてしまっているとき最後にする
				if(selectedValue[addl] >= info.attr.Count)
					selectedValue[addl] = info.attr.Count-1;
				
				int n = selectedValue[addl];					//ｾｯﾄする値

				//ボタンのラベルを変更
				Ngui_Lib.setText(Obj_Button_Label[addl],			n.ToString());

				//ポイント欄のラベルを変更
				Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)Active_Cursor]], voice_name_list[n]);
			}
			break;

		// Any theme choice clears the unmatched-file state; custom choices record their file name.
		case SkillMenuItem.ThemeMusic:
			{

				Ngui_Lib.setText(Obj_Button_Label[(int)Active_Cursor], themeMusicList[listpos].name);
				ThemeMusicID id = themeMusicList[listpos].id;
				flg_Delete_Music = false;
				if (id >= ThemeMusicID.CustomThemeMusicIDStart)
				{
					select_thememusic_filename = MyMusic.FileList_Match[(int)id - (int)ThemeMusicID.CustomThemeMusicIDStart].name;
				}
			}
			break;

		default:
			Ngui_Lib.setText(Obj_Button_Label[(int)Active_Cursor], listBoxOptions[listpos].label[lang]);
			if(listBoxOptions[listpos].point >= 0)
			{
				if (GlobalParam.IsStoryMode() == false)
				{
					Ngui_Lib.setText(Obj_PointLabel[(int)SkillMenuRawTbl[(int)Active_Cursor]], point.ToString() + "pts");
				}
			}
			break;
		}
		Check_CornerUp();
		selectedValue[(int)Active_Cursor] = listpos;
		label_num = 0;
		flg_divided = false;
	}


	void Change_Collider(bool flg)
	{
		flg_dialog = flg;
		for(int i = 0; i <= (int)SkillMenuItem.Exit; i++)
		{
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
		}
	}



	/// <summary>
	/// Yes/No prompt shown when the spent points exceed the limit; Update reads its result and
	/// moves Seq.
	/// </summary>
	void Wakeup_Dialog_Select()
	{
		int lang = (int)SaveData.GetLanguage();
		Obj_Dialog = Instantiate(prefab_Dialog) as GameObject;
		edit_Dialog_Select = Obj_Dialog.GetComponent<Dialog_Select>();

		//エディットポイントが最大値を\nオーバーしています。\n編集を破棄して戻りますか？
		string[] label = {
			"エディットポイントが最大値を\nオーバーしています。\n編集を破棄して戻りますか？",
			"Edit Points exceed maximum.\nUndo changes?",
		};
		edit_Dialog_Select.Set_Label(label[lang]);
		edit_Dialog_Select.Set_ButtonLabel(StringData.Yes[lang], StringData.No[lang]);
		UIWidget( Obj_Dialog );
	}

	/// <summary>
	/// Must be called with a VoiceID cursor, because it reads the type selection at
	/// Active_Cursor-1. The range is 0 to voice count - 1 and wraps, and the dialog is sized to the
	/// button's widget.
	/// </summary>
	void Wakeup_Dialog_Num(Vector3 pos, bool flg = false)
	{
		Obj_Dialog_Num = Instantiate(prefab_DialogNum) as GameObject;
		edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();
		edit_Dialog_Num.changeValType = Dialog_Num.ChangeValType.UpMinus;
		edit_Dialog_Num.isValueLoops = true;

		var v_list = Skill_List.GetInst().GetSkillEditOptions(Active_Cursor-1);
		WrestlerVoiceTypeEnum voice_type = (WrestlerVoiceTypeEnum)v_list[selectedValue[(int)Active_Cursor-1]].val;
		VoiceListChanges(voice_type);

		edit_Dialog_Num.Set_Init(0, voice_name_list.Count - 1, 1);
		edit_Dialog_Num.Set_Label(selectedValue[(int)Active_Cursor]);
		if (flg == true)
		{
			edit_Dialog_Num.SetInputNumber();
		}

		UISprite sprite = Obj_Button[(int)Active_Cursor].GetComponent<UISprite>();
		UIWidget back = sprite.GetComponent<UIWidget>();
		edit_Dialog_Num.Set_TextureScaling(back.width, back.height, false);
		edit_Dialog_Num.Set_Position(pos);
		UIWidget( Obj_Dialog_Num );
	}

	/// <summary>
	/// Writes one selection into wparam. Most items store the option index directly or cast it to
	/// the field's enum, so option order must match those values. Voice types store the option's
	/// val instead.
	/// </summary>
	void Set_ResultData(SkillMenuItem menu_item, WrestlerParam wparam)
	{
		int rd = 0;
		if(menu_item != SkillMenuItem.Exit)
		{
			rd = selectedValue[(int)menu_item];
		}

		switch(menu_item)
		{
		case SkillMenuItem.WrestlerRank:
			wparam.wrestlerRank = (RankEnum)rd;
			break;

		case SkillMenuItem.CharismaRank:
			wparam.charismaRank = (RankEnum)rd;
			break;
		
		case SkillMenuItem.FightStyle:
			wparam.fightStyle = (FightStyleEnum)rd;
			break;
		
		case SkillMenuItem.ReversalType:
			wparam.reversalType = (ReversalTypeEnum)rd;
			break;
		
		case SkillMenuItem.CriticalType:
			wparam.criticalType = (CriticalTypeEnum)rd;
			break;
		
		case SkillMenuItem.SpecialSkill:
			wparam.specialSkill = (SpecialSkillEnum)rd;
			break;
		
		case SkillMenuItem.HPRecovery:
			wparam.hpRecovery = rd;
			break;
		
		case SkillMenuItem.HPRecovery_Bleeding:
			wparam.hpRecovery_Bleeding = rd;
			break;
		
		case SkillMenuItem.BPRecovery:
			wparam.bpRecovery = rd;
			break;
		
		case SkillMenuItem.BPRecovery_Bleeding:
			wparam.bpRecovery_Bleeding = rd;
			break;
		
		case SkillMenuItem.SPRecovery:
			wparam.spRecovery = rd;
			break;
		
		case SkillMenuItem.SPRecovery_Bleeding:
			wparam.spRecovery_Bleeding = rd;
			break;

		case SkillMenuItem.ExchangeOfStriking:
			// Option index 0 means true; any other index means false.
			if(rd == 0)
				wparam.exchangeOfStriking = true;
			else
				wparam.exchangeOfStriking = false;
			break;

		case SkillMenuItem.DefNeck:
			wparam.defNeck = rd;
			break;
		
		case SkillMenuItem.DefArm:
			wparam.defArm = rd;
			break;
		
		case SkillMenuItem.DefWaist:
			wparam.defWaist = rd;
			break;
		
		case SkillMenuItem.DefLeg:
			wparam.defLeg = rd;
			break;
		
		case SkillMenuItem.WalkSpeed:
			wparam.walkSpeed = rd;
			break;
		
		case SkillMenuItem.CornerPostActType:
			wparam.cornerPostActType = (CornerPostActTypeEnum)rd;
			break;
		
		case SkillMenuItem.UpDownSpeed:
			wparam.upDownSpeed = rd;
			break;
		
		case SkillMenuItem.WeaponLotTbl:
			wparam.weaponLotTbl = (FavoriteWeapon)rd;
			break;
		
		// A custom theme stores its file name. A built-in theme clears the name unless the saved
		// file was unmatched, in which case the saved name and CustomThemeMusicIDStart are written
		// back.
		case SkillMenuItem.ThemeMusic:
			wparam.themeMusic = themeMusicList[rd].id;
			if (wparam.themeMusic >= ThemeMusicID.CustomThemeMusicIDStart)
			{
				CreateMenu_SceneManager.edit_data.ThemeMusic_Filename = select_thememusic_filename;
			}
			else
			{
				CreateMenu_SceneManager.edit_data.ThemeMusic_Filename = string.Empty;
                if (flg_Delete_Music == true)
                {
                    CreateMenu_SceneManager.edit_data.ThemeMusic_Filename = DeleteMusicFileName;
                    wparam.themeMusic = ThemeMusicID.CustomThemeMusicIDStart;
                }
            }
			break;

		case SkillMenuItem.VoiceType_0:
			var type_0 = Skill_List.GetInst().GetSkillEditOptions(menu_item);
			wparam.voiceType[0] = (WrestlerVoiceTypeEnum)type_0[rd].val;
			break;
			
		case SkillMenuItem.VoiceID_0:
			wparam.voiceID[0] = rd;
			break;

		case SkillMenuItem.VoiceType_1:
			var type_1 = Skill_List.GetInst().GetSkillEditOptions(menu_item);
			wparam.voiceType[1] = (WrestlerVoiceTypeEnum)type_1[rd].val;
			break;
			
		case SkillMenuItem.VoiceID_1:
			wparam.voiceID[1] = rd;
			break;

		case SkillMenuItem.VoiceType_2:
			var type_2 = Skill_List.GetInst().GetSkillEditOptions(menu_item);
			wparam.voiceType[2] = (WrestlerVoiceTypeEnum)type_2[rd].val;
			break;
			
		case SkillMenuItem.VoiceID_2:
			wparam.voiceID[2] = rd;
			break;

		case SkillMenuItem.VoiceType_3:
			var type_3 = Skill_List.GetInst().GetSkillEditOptions(menu_item);
			wparam.voiceType[3] = (WrestlerVoiceTypeEnum)type_3[rd].val;
			break;
			
		case SkillMenuItem.VoiceID_3:
			wparam.voiceID[3] = rd;
			break;

		case SkillMenuItem.VoiceType_4:
			var type_4 = Skill_List.GetInst().GetSkillEditOptions(menu_item);
			wparam.voiceType[4] = (WrestlerVoiceTypeEnum)type_4[rd].val;
			break;
			
		case SkillMenuItem.VoiceID_4:
			wparam.voiceID[4] = rd;
			break;

		case SkillMenuItem.Exit:
		default:
			break;
		}
	}

	/// <summary>
	/// Rebuilds the shared voice-name list in the current language for one voice type; each entry's
	/// index is its voice ID.
	/// </summary>
	void VoiceListChanges(WrestlerVoiceTypeEnum voice_type )
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		
		voice_name_list.Clear();
		
		WrestlerVoiceInfo info = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(voice_type);

		foreach(var attr in info.attr)
		{
			voice_name_list.Add(attr.description[lang]);
		}
	}

	/// <summary>
	/// Adds 21 to the depth of every widget under obj, including obj itself, so pop-ups draw above
	/// the panel.
	/// </summary>
	void UIWidget(GameObject obj) //オブジェクトの深度を変更するメソッド
	{
		UIWidget[] allWidget = obj.GetComponentsInChildren<UIWidget>();
		
		if( allWidget != null && allWidget.Length > 0 ){
			
			foreach(UIWidget nWidget in allWidget){
				nWidget.depth += 21;
			}
		}
	}

	/// <summary>
	/// While the number dialog is open, its current number is mirrored to the labels every frame
	/// and X previews that voice. When the dialog deactivates, the number is stored and the dialog
	/// destroyed. Without a number dialog, this drives the pop-up list instead.
	/// </summary>
	void Update_SelectingNumber()
	{
		if(edit_Dialog_Num != null)
		{
			var mrie = SkillMenuRawTbl[(int)Active_Cursor];

			Ngui_Lib.setText(Obj_PointLabel[(int)mrie], voice_name_list[edit_Dialog_Num.result_num]);

			Ngui_Lib.setText(Obj_Button_Label[(int)Active_Cursor],       edit_Dialog_Num.result_num.ToString());

			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton))
			{
				PlayWrestlerVoice(Active_Cursor, edit_Dialog_Num.result_num);
			}

			if(edit_Dialog_Num.flg_Active == false)
			{
				selectedValue[(int)Active_Cursor] = edit_Dialog_Num.result_num;

				Destroy(Obj_Dialog_Num);
				flg_dialog = false;
			}
			
		}else{
			if(UserDialogInput() == true)
			{
				flg_dialog = false;
				Close_CustomMusicDescription();
			}
		}
	}

	/// <summary>
	/// Recomputes and shows the spent total every frame, before anything else, so the pop-up
	/// marking uses fresh values.
	/// </summary>
	void Update()
	{
		if(GlobalParam.IsStoryMode())
		{
			ResultEditPoint(SaveData.story_data.m_pc.wrestlerParam);
		}else{
			ResultEditPoint(Dialog_Create.wparam);
		}
	    Ngui_Lib.setText(Obj_EditPoint_Label, edit_point.ToString() + " / " + CreateMenu_SceneManager.user_edit_point);
		// While the over-limit prompt exists, it blocks the state machine. Yes moves Seq from 2 to
		// 3 and fades out without writing data; No returns to Seq 1 to keep editing.
		if(edit_Dialog_Select != null)
		{
			if(edit_Dialog_Select.flg_Active == false)
			{
				if(edit_Dialog_Select.GetResult())
				{
					++ Seq;
				}else{
					-- Seq;
				}

				Destroy(Obj_Dialog);
			}
			return;
		}

		switch(Seq)
		{
		case 0:
			// Fade in; input starts once fully opaque.
			if(UpdateAlphaAnim(false) == true) 
			{
				++ Seq;
			}
			break;

		// 入力
		case 1:
			//ダイアログ表示中？
			if(flg_dialog == true)
			{
				Update_SelectingNumber();
			}else{
				if(UserInput() == true)
				{
					delay = 0.0f;
					++ Seq;
				}
			}
			break;

		//エディットポイント残量を調べる
		case 2:
			// Outside story mode an over-limit total opens the prompt. Otherwise, after 0.25 s,
			// every item from WrestlerRank to VoiceID_4 is written to the story or edit wrestler's
			// parameters.
			if(GlobalParam.IsStoryMode() == false && Check_EditPoint() == true)
			{
				Wakeup_Dialog_Select();
			}else{
				delay += Time.deltaTime;

				if(delay > 0.25f)
				{
					for(var menu_item = SkillMenuItem.WrestlerRank; menu_item <= SkillMenuItem.VoiceID_4; menu_item++)
					{
						if (GlobalParam.IsStoryMode() == true)
						{
							Set_ResultData(menu_item, SaveData.story_data.m_pc.wrestlerParam);
						}
						else
						{
							Set_ResultData(menu_item, Dialog_Create.wparam);	
						}
					}
                    ++ Seq;
				}
				break;
			}
			break;
			
		//フェードアウト
		case 3:
			if(UpdateAlphaAnim(true) == true) 
			{
                ++ Seq;
            }
			break;

		//現在のBGMを停止
		case 4:
			// Stops the preview only if one was played.
			if(flg_Change_Music == true) 
				Menu_SoundManager.StopBGM();
			++ Seq;
			delay = 0.0f;
			break;

		//BGMが停止するまで待機
		case 5:
			// Advances when the sound manager reports its wait state and more than 1 s has passed.
			if(Menu_SoundManager.IsWaitBGM_MP3() == true && delay > 1.0f)
			{
				++Seq;
			}
			delay += Time.deltaTime;
			break;

		//BGMを戻す
		case 6:
			// Outside story mode, the main menu music returns. In story mode it is stopped when
			// opened from options, and otherwise the story track is played.
			if(flg_Change_Music == true)
			{
				if(!GlobalParam.IsStoryMode()){
					Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU1, false);
					Menu_SoundManager.g_ProgressBGM_Continue	= false;
					Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
				}else{
					if(StoryScpWork.m_is_option){
						Menu_SoundManager.StopBGM();
					}else{
						Menu_SoundManager.Change_BGM_Story("BGIN_005", false);
						Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_STORY, Menu_SoundManager.PLAY_TYPE.LOOP);
					}
				}
			}
			flg_Active = false;

			if(GuideScript!=null)GuideScript.SetText(m_guide_tmp);

			//BGMを削除
			Menu_SoundManager.Destroy_Match_SeData(true);

			// Seq 7 does nothing further; flg_Active is already false.
			++Seq;
			break;

		case 7:
			break;
		}

		//Gudeを配置しているときのみ　ダイアログを開いている時と、閉じている時を感知し、適切なメッセージを表示する
		if(GuideScript!=null && flg_Active)
		{
			// Without a pop-up, the guide shows the item's entry. With one, four items show
			// per-option text at a fixed base plus listpos; other items leave the text unchanged.
			if(!flg_dialog) GuideScript.SetInfoh(MenuDescIDTbl[(int)Active_Cursor]);else{
				var listpos = (listBoxCur+label_num);
				switch(Active_Cursor)
				{
					case SkillMenuItem.FightStyle:       GuideScript.SetInfoh((GlobalParam.IFH_VAL)(327+listpos));break;
					case SkillMenuItem.ReversalType:     GuideScript.SetInfoh((GlobalParam.IFH_VAL)(373+listpos));break;
					case SkillMenuItem.CriticalType:     GuideScript.SetInfoh((GlobalParam.IFH_VAL)(417+listpos));break;
					case SkillMenuItem.SpecialSkill:     GuideScript.SetInfoh((GlobalParam.IFH_VAL)(453+listpos));break;
				}
			}
		}
	}
}
