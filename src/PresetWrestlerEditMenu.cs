/*
 * A debug menu scene for picking a wrestler and opening the wrestler edit scene in preset-edit
 * mode. Its single row holds an index into a combined list where presets come first and edit
 * wrestlers follow; max_val limits left/right stepping to the presets. Start restores the last
 * selection from the static wrestlerID, builds the row, sets the range and sets dlcNum to Invalid
 * on each listed skill. Confirm starts a fade-out, and when it finishes Update resolves the ID,
 * stores it, ensures the preset file exists, fills CreateMenu_SceneManager's static fields and
 * loads Scene_WrestlerEditMenu asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PresetWrestlerEditMenu : MonoBehaviour
{
	private enum MenuItemEnum
	{
		WrestlerID = 0,
		Num,
	}

	private enum StateEnum
	{
		FadeIn = 0,
		Exec,
		FadeOut,
		Finished,
	}

	private const int EntryMax = 4;	// 表示項目数.
	private const int ValPosX = 26;		// 値の表示開始位置.
	private const float CharW = 16;
	private const float CharH = 16;
	private const PadBtnEnum DecideKey = PadBtnEnum.Atk_M;	// 決定キー.

	private StateEnum state;

	private Text text_Cursor;
	private int curPos = 0;

	public GameObject Prefab_DebugMenuItemText;

	/// <summary>
	/// Static, so it keeps its value when the scene is loaded again, and the menu reopens on the
	/// wrestler that was last opened.
	/// </summary>
	static private WrestlerID wrestlerID;

	DebugMenuItem[] DebugMenuItemList = new DebugMenuItem[]
	{
		new DebugMenuItem("プリセットレスラー",	6,4, true, 0, 0),
	};

	private Text[] text_MenuItem = new Text[(int)MenuItemEnum.Num];
	private Text[] text_MenuValue = new Text[(int)MenuItemEnum.Num];
	private int[] menuValue = new int[(int)MenuItemEnum.Num];

	static public PresetWrestlerEditMenu inst = null;
	
	void Start ()
	{
		inst = this;
		// Must come before UpdateText, which reads menuValue[0].
		menuValue[0] = WrestlerIDToMenuWrestlerIdx(wrestlerID);
		state = StateEnum.FadeIn;
		Fade.inst.FadeIn(30, 0);
		
		text_Cursor = GameObject.Find("Text_Cursor").GetComponent<Text>();
		GameObject root_canvas = GameObject.Find("Canvas");
		for (int i = 0; i < (int)MenuItemEnum.Num; i++)
		{
			DebugMenuItem item = DebugMenuItemList[i];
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
				// The value column is placed at 42 times x, so for x = 6 the value starts at 252
				// px.
				rt.anchoredPosition = new Vector2(42.0f*item.x, -CharH*item.y);
			}
		}

		// A restored edit wrestler index lies above this max, and either arrow resets it to 0:
		// with max 49, 52 + 1 and 52 - 1 both exceed 49 and wrap to the minimum.
		DebugMenuItemList[0].max_val = PresetWrestlerDataMan.inst.GetPresetWrestlerNum()-1;
		UpdateText();

		// Sets dlcNum to DLCEnum.Invalid on every skill in SkillInfoManager's skillIDList.
		foreach (SkillID skill_id in SkillInfoManager.inst.skillIDList)
		{
			SkillInfo cSkillInfo = SkillInfoManager.inst.GetSkillInfo(skill_id);
			cSkillInfo.dlcNum = DLCEnum.Invalid;
		}
	}

	int WrestlerIDToMenuWrestlerIdx(WrestlerID wid)
	{
		int menu_idx;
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
	/// Inverse of WrestlerIDToMenuWrestlerIdx; with 50 presets, index 52 becomes save index 2, and
	/// its editWrestlerID is returned.
	/// </summary>
	WrestlerID MenuWrestlerIdxToWrestlerID(int menu_idx)
	{
		WrestlerID wid;
		if (menu_idx >= PresetWrestlerDataMan.inst.GetPresetWrestlerNum())
		{
			int edit_idx = menu_idx - PresetWrestlerDataMan.inst.GetPresetWrestlerNum();
			wid = SaveData.inst.editWrestlerData[edit_idx].editWrestlerID;
		}
		else
		{
			PresetWrestlerData data = PresetWrestlerDataMan.inst.GetPresetWrestlerData_FromIdx(menu_idx);
			wid = data.id;
		}
		return wid;
	}

	void UpdateText()
	{
		int idx = 0;
		WrestlerID cur_wid = MenuWrestlerIdxToWrestlerID(menuValue[idx]);
		string full_name = DataBase.GetWrestlerFullName(cur_wid);
		text_MenuValue[idx].text = (int)cur_wid + " : " + full_name;
	}
	

	/// <summary>
	/// Works on the row at curPos; the cur argument receives that same value from Update_Exec. The
	/// wraparound is the same as min/max stepping.
	/// </summary>
	void ChangeValue(int cur, int val)
	{
		DebugMenuItem item = DebugMenuItemList[curPos];
		if(item.hasValue == false)
		{
			return;
		}

		menuValue[curPos] += val;
		if(menuValue[curPos] > item.max_val)
		{
			menuValue[curPos] = item.min_val;
		}
	
		if(menuValue[curPos] < item.min_val)
		{
			menuValue[curPos] = item.max_val;
		}
	}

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

	/// <summary>
	/// Hands the chosen wrestler to the edit scene through CreateMenu_SceneManager's static fields,
	/// then builds a fresh EditWrestlerData from the database parameters and the preset's
	/// appearance. criticalMoveName ends up as the preset's entry for the current language index.
	/// </summary>
	void PrepareWrestlerEdit(WrestlerID wid)
	{
		PresetWrestlerData preset_wrestler_data = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wid);
		
		CreateMenu_SceneManager.presetEditMode = true;
		CreateMenu_SceneManager.presetWrestlerID = wid;
		CreateMenu_SceneManager.user_edit_point = 9999;
		
		WrestlerParam param = DataBase.GetWrestlerParam(wid);
		EditWrestlerData data = new EditWrestlerData();
		CreateMenu_SceneManager.edit_data = data;
		
		data.ver = 0;
		data.wrestlerParam.Set(param);
		
		data.editPoint = 0;
		data.criticalMoveName = string.Empty;
		data.ThemeMusic_Filename = string.Empty;
		data.appearanceData.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData(wid));
		data.criticalMoveName = preset_wrestler_data.criticalMoveName[(int)SaveData.inst.optionSettings.language];
	}
	
	void Update_Exec()
	{
		
		// With one row, moving down always returns to 0 and moving up stays at 0.
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			curPos++;
			if (curPos >= 1)
			{
				curPos = 0;
			}
		}
		
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			curPos--;
			if(curPos < 0)
			{
				curPos = 0;
			}

		}
		// エディット開始.
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Start) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// Only the fade starts here; resolving the wrestler and loading the scene wait in
			// Update until the fade has finished.
			Fade.inst.FadeOut(30, -1);
			state = StateEnum.FadeOut;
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
		
		UpdateText();
	}

	void Update()
	{
		DebugMenuItem item = DebugMenuItemList[curPos];
		RectTransform rt = text_Cursor.GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(16.0f*(item.x-2), -16.0f*item.y);

		switch (state)
		{
			case StateEnum.FadeIn:
			if(Fade.inst.IsFadeFinish())
			{
				state = StateEnum.Exec;
			}
			break;

			case StateEnum.Exec:
			Update_Exec();
			break;

			// The steps run in order: resolve the ID, remember it, ensure the preset file exists
			// before PrepareWrestlerEdit reads the preset data, then load. Switching to Finished
			// makes this happen only once.
			case StateEnum.FadeOut:
			if(Fade.inst.IsFadeFinish())
			{
				WrestlerID wid = MenuWrestlerIdxToWrestlerID(menuValue[0]);
				wrestlerID = wid;
				PreparePresetWrestlerFile(wid);
				PrepareWrestlerEdit(wid);
				StartCoroutine("LoadNext", "Scene_WrestlerEditMenu");
				state = StateEnum.Finished;
			}
			break;

			case StateEnum.Finished:
			break;
			
		}
	}
	
	/// <summary>
	/// Started by name through StartCoroutine. The load is held back from activating until its
	/// progress reaches 0.9, which is where Unity pauses while allowSceneActivation is false; then
	/// activation is allowed and the coroutine waits for the operation to complete.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async_op = SceneManager.LoadSceneAsync(_scene_name);
		async_op.allowSceneActivation = false;
		
		while(async_op.progress < 0.9f)
		{
			// Yields for roughly one frame per check.
			yield return new WaitForSeconds(0);
		}
		async_op.allowSceneActivation = true;
		
		yield return async_op;
	}
}
