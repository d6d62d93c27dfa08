/*
 * A debug menu scene that copies a saved edit wrestler's data into a chosen preset wrestler slot
 * and saves that preset. Start builds the menu texts from DebugMenuItemList, sets the value ranges
 * from the edit wrestler count and the preset count, and starts a fade-in. Update places the
 * cursor every frame and, once the fade has finished, passes input to Update_Exec. There, up and
 * down select a row, left and right step that row's index with wraparound, and confirm on the
 * Convert row converts, deletes the preset's texture cache file and shows the result panel.
 * menuValue holds the two selected list indices, which GetEditWrestlerID and GetPresetWrestlerID
 * turn into wrestler IDs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EditWrestlerToPreset : MonoBehaviour
{
	private enum MenuItemEnum
	{
		EditWrestlerID = 0,
		PresetWrestlerID,
		Convert,
		Num,
	}

	private enum StateEnum
	{
		FadeIn = 0,
		Exec,
		Completed,
	}

	private const int EntryMax = 4;	// 表示項目数.
	private const int ValPosX = 32;		// 値の表示開始位置.
	/// <summary>
	/// Grid cell size in pixels that turns an item's x/y into an anchored position; for example, an
	/// item at (6,4) gets its label at (96,-64).
	/// </summary>
	private const float CharW = 16;
	private const float CharH = 16;
	private const PadBtnEnum DecideKey = PadBtnEnum.Atk_M;	// 決定キー.

	private StateEnum state;

	private Text text_Cursor;
	private MenuItemEnum curPos;

	public GameObject Prefab_DebugMenuItemText;

	private WrestlerID editWrestlerID;
	private WrestlerID presetWrestlerID;

	private GameObject messageRoot;
	private Text text_EditName;
	private Text text_PresetName;
	

	/// <summary>
	/// One entry per MenuItemEnum value, in the same order, because Start, ChangeValue and Update
	/// index this array with that enum; Start overwrites max_val of the first two entries with the
	/// data counts.
	/// </summary>
	DebugMenuItem[] DebugMenuItemList = new DebugMenuItem[]
	{
		new DebugMenuItem("変換元エディットレスラー",	6,4, true, 0, 0),
		new DebugMenuItem("変換先プリセットレスラー", 	6,5, true, 0, 0),
		new DebugMenuItem("変換する", 6,6, true, 0, 0),
	};

	/// <summary>
	/// Label and value texts per row, created in Start; the value text exists only for rows whose
	/// item has hasValue set.
	/// </summary>
	private Text[] text_MenuItem = new Text[(int)MenuItemEnum.Num];
	private Text[] text_MenuValue = new Text[(int)MenuItemEnum.Num];
	/// <summary>
	/// Current index per row: row 0 indexes SaveData.inst.editWrestlerData and row 1 is a preset
	/// list index, not a wrestler ID.
	/// </summary>
	private int[] menuValue = new int[(int)MenuItemEnum.Num];

	static public EditWrestlerToPreset inst = null;
	
	void Start ()
	{
		// Static reference to the most recently started instance of this menu.
		inst = this;
		state = StateEnum.FadeIn;
		Fade.inst.FadeIn(30, 0);

		text_Cursor = GameObject.Find("Text_Cursor").GetComponent<Text>();
		GameObject root_canvas = GameObject.Find("Canvas");
		for (int i = 0; i < (int)MenuItemEnum.Num; i++)
		{
			DebugMenuItem item = DebugMenuItemList[i];
			// Each row gets a label instance of the prefab parented to the canvas, and rows with a
			// value get a second instance for the value text.
			GameObject obj = GameObject.Instantiate(Prefab_DebugMenuItemText);
			obj.transform.SetParent(root_canvas.transform);
			text_MenuItem[i] = obj.GetComponent<Text>();
			text_MenuItem[i].text = item.name;
			RectTransform rt = obj.GetComponent<RectTransform>();
			rt.anchoredPosition = new Vector2(item.x*CharW, -item.y*CharH);

			if (item.hasValue)
			{
				obj = GameObject.Instantiate(Prefab_DebugMenuItemText);
				obj.transform.SetParent(root_canvas.transform);
				text_MenuValue[i] = obj.GetComponent<Text>();
				rt = obj.GetComponent<RectTransform>();
				// The value column is placed at 48 times the item's x, so for x = 6 the value
				// starts at 288 px, while the label starts at 96 px.
				rt.anchoredPosition = new Vector2(48.0f*item.x, -CharH*item.y);
			}
		}

		messageRoot = root_canvas.transform.Find("Message").gameObject;
		text_EditName = messageRoot.transform.Find("Text_Edit").gameObject.GetComponent<Text>();
		text_PresetName = messageRoot.transform.Find("Text_Preset").gameObject.GetComponent<Text>();
		// The result panel stays cleared and hidden until a conversion has been made.
		HideMessage();
		
		// Valid indices run from 0 to Count-1; with no edit wrestlers this max is -1, and
		// UpdateText and the convert step check the count so the empty list is never indexed.
		DebugMenuItemList[0].max_val = SaveData.inst.editWrestlerData.Count-1;
		DebugMenuItemList[1].max_val = PresetWrestlerDataMan.inst.GetPresetWrestlerNum()-1;
		UpdateText();
	}

	/// <summary>
	/// Fills the result panel with each wrestler's numeric ID and full name, then makes it visible.
	/// </summary>
	void ShowMessage(WrestlerID edit_wid, WrestlerID preset_wid)
	{
		messageRoot.SetActive(true);
		string full_name = DataBase.GetWrestlerFullName(edit_wid);
		text_EditName.text = "エディットレスラー : " + (int)edit_wid + " : " + full_name;

		full_name = DataBase.GetWrestlerFullName(preset_wid);
		text_PresetName.text = "プリセットレスラー : " + (int)preset_wid + " : " + full_name;
	}

	void HideMessage()
	{
		text_EditName.text = string.Empty;
		text_PresetName.text = string.Empty;
		messageRoot.SetActive(false);
	}

	/// <summary>
	/// Maps an ID onto a combined list in which all presets come first and edit wrestlers follow;
	/// with 50 presets, the edit wrestler at save index 2 maps to 52.
	/// </summary>
	int WrestlerIDToMenuWrestlerIdx(WrestlerID wid)
	{
		int menu_idx;
		
		// IDs at or above EditWrestlerIDTop count as edit wrestlers and are offset past the preset
		// block.
		if ((int)wid >= (int)WrestlerID.EditWrestlerIDTop)
		{
			int edit_wrestler_idx = SaveData.inst.GetEditWrestlerIdx(wid);
			menu_idx = PresetWrestlerDataMan.inst.GetPresetWrestlerNum() + edit_wrestler_idx;
		}
		else
		{
			menu_idx = PresetWrestlerDataMan.inst.GetPresetWrestlerIdxFromID(wid);
		}
		return menu_idx;
	}

	/// <summary>
	/// Indexes the save list directly with menuValue[0], so the caller must first make sure the
	/// list is non-empty.
	/// </summary>
	WrestlerID GetEditWrestlerID()
	{
		EditWrestlerData edit_data =  SaveData.inst.editWrestlerData[menuValue[0]];
		return edit_data.editWrestlerID;
	}

	WrestlerID GetPresetWrestlerID()
	{
		int menu_idx = menuValue[1];
		PresetWrestlerData data = PresetWrestlerDataMan.inst.GetPresetWrestlerData_FromIdx(menu_idx);
		return data.id;
	}

	/// <summary>
	/// Runs every Exec frame and redraws both value texts from the current indices.
	/// </summary>
	void UpdateText()
	{
		// With no edit wrestlers, a notice replaces the name so that GetEditWrestlerID is not
		// called on an empty list.
		if (SaveData.inst.editWrestlerData.Count <= 0)
		{
			text_MenuValue[0].text = "エディットレスラーがいません";
		}
		else
		{
			WrestlerID cur_edit_wrestler_id = GetEditWrestlerID();
			string full_name = DataBase.GetWrestlerFullName(cur_edit_wrestler_id);
			text_MenuValue[0].text = (int)cur_edit_wrestler_id + " : " + full_name;
		}

		WrestlerID cur_preset_wid = GetPresetWrestlerID();
		string preset_full_name = DataBase.GetWrestlerFullName(cur_preset_wid);
		text_MenuValue[1].text = (int)cur_preset_wid + " : " + preset_full_name;
		// The Convert row shows no value.
		text_MenuValue[2].text = string.Empty;
	}
	

	/// <summary>
	/// Steps a row's index with wraparound: with min 0 and max 3, 3 + 1 = 4 wraps to 0, and 0 - 1 =
	/// -1 wraps to 3. Rows without a value are left unchanged.
	/// </summary>
	void ChangeValue(MenuItemEnum cur, int val)
	{
		DebugMenuItem item = DebugMenuItemList[(int)cur];
		if(item.hasValue == false)
		{
			return;
		}

		menuValue[(int)cur] += val;
		if(menuValue[(int)cur] > item.max_val)
		{
			menuValue[(int)cur] = item.min_val;
		}

		if(menuValue[(int)cur] < item.min_val)
		{
			menuValue[(int)cur] = item.max_val;
		}
	}


	/// <summary>
	/// If the preset has no host file yet, fills its data with the JohnSmith parameters and
	/// appearance, applies the current language and saves, so the file exists afterwards.
	/// </summary>
	void PreparePresetWrestlerFile(WrestlerID wid)
	{
		string filename = PresetWrestlerDataMan.inst.GetPresetWrestlerFileName_Host(wid);
		if (System.IO.File.Exists(filename))
		{
			return;
		}

		PresetWrestlerData data = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wid);
		data.param.Set(PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith));
		data.appearance.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith));
		PresetWrestlerDataMan.inst.ApplyLanguageSetting(SaveData.inst.optionSettings.language);
		PresetWrestlerDataMan.inst.SavePresetWrestlerData(wid);
	}
	
	void Convert(WrestlerID edit_wid, WrestlerID preset_wid)
	{
		// 指定のプリセット配列位置にエディットレスラーの中身を入れてセーブ.
		PresetWrestlerDataMan.inst.ConvertEditWrestlerToPreset(edit_wid, preset_wid);
		// The save follows the conversion directly, so the preset file on disk holds the converted
		// data.
		PresetWrestlerDataMan.inst.SavePresetWrestlerData(preset_wid);
	}

	/// <summary>
	/// The else-if chain handles only one action per frame: cursor up/down first, then confirm,
	/// then right, then left. Moving the cursor hides the last result.
	/// </summary>
	void Update_Exec()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			HideMessage();
			// Moving down from Convert reaches Num and wraps back to the first row; moving up from
			// the first row wraps to Convert.
			curPos++;
			if (curPos >= MenuItemEnum.Num)
			{
				curPos = MenuItemEnum.EditWrestlerID;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			HideMessage();
			curPos--;
			if (curPos < MenuItemEnum.EditWrestlerID)
			{
				curPos = MenuItemEnum.Convert;
			}
		}
		// 変換する.
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Start) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// Conversion needs the cursor on the Convert row and at least one edit wrestler,
			// because GetEditWrestlerID indexes the save list.
			if (curPos == MenuItemEnum.Convert && SaveData.inst.editWrestlerData.Count > 0)
			{
				editWrestlerID = GetEditWrestlerID();
				presetWrestlerID = GetPresetWrestlerID();

				Convert(editWrestlerID, presetWrestlerID);
				// The preset's texture cache file is deleted after the converted data has been
				// saved.
				WrestlerTexCache.DeleteCahceFile(presetWrestlerID);
				ShowMessage(editWrestlerID, presetWrestlerID);
			}
		}
		// 値の変更.
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			// 下か上が押されていたならダメ.
			if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp))
			{
				if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown))
				{
					ChangeValue(curPos, 1);
				}
			}
		}
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
			// 下か上が押されていたならダメ.
			if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp))
			{
				if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown))
				{
					ChangeValue(curPos, -1);
				}
			}
		}
		
		// Called every Exec frame whether or not a key was pressed.
		UpdateText();
	}

	/// <summary>
	/// Runs in every state, so the cursor follows curPos even during the fade-in.
	/// </summary>
	void Update()
	{
		DebugMenuItem item = DebugMenuItemList[(int)curPos];
		RectTransform rt = text_Cursor.GetComponent<RectTransform>();
		// The cursor sits two cells left of the current row's label; for an item at (6,4) it goes
		// to (64,-64).
		rt.anchoredPosition = new Vector2(16.0f*(item.x-2), -16.0f*item.y);

		switch (state)
		{
			// Input is ignored until Fade reports that the fade-in is finished.
			case StateEnum.FadeIn:
			if(Fade.inst.IsFadeFinish())
			{
				state = StateEnum.Exec;
			}
			break;

			case StateEnum.Exec:
			Update_Exec();
			break;

			case StateEnum.Completed:
			break;
			
		}
	}
}
