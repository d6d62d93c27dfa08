/*
 * Runs a debug menu that edits the four wrestler slots of one corner in the shared match settings
 * and then moves to the next or previous setup scene. Start copies the slots from GlobalWork's
 * MatchSetting into menuValue, builds one label text per row and a value text for each row that
 * has a value, then sets the wrestler rows' upper bound from the preset and edit wrestler counts.
 * Update moves through fade-in, input handling and fade-out. Leaving by any route first writes
 * menuValue back through ApplySetting. The scene loads only once the fade-out finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//デバッグ用設定メニュー==============
public class DebugWrestlerSelector : MonoBehaviour
{
	/// <summary>
	/// Num counts the life options, so each life row's max of Num - 1 = 2 gives three choices, one
	/// per LifeRateTbl entry.
	/// </summary>
	enum LifeSettingEnum {
		Life_100,
		Life_50,
		Life_10,

		//--
		Num,
	}

	/// <summary>
	/// Each value is a row index shared by DebugMenuItemList, menuValue, text_MenuItem,
	/// text_MenuValue and curPos, so the order here must match the item list. Slot 1 has no Second
	/// row.
	/// </summary>
	enum MenuItemEnum {
		//0-index
		Next = 0,		

		//--
		Entry_1,
		Wrestler_1,
		Life_1,

		//--
		Entry_2,
		Wrestler_2,
		Life_2,
		Second_2,

		//--
		Entry_3,
		Wrestler_3,
		Life_3,
		Second_3,

		//--
		Entry_4,
		Wrestler_4,
		Life_4,
		Second_4,

		//--
		Num,
	}

    /// <summary>
    /// Update advances FadeIn, then Exec, then FadeOut, then Finished. Finished does nothing more
    /// once the next scene load has been requested.
    /// </summary>
    enum StateEnum {
        FadeIn,
        Exec,
        FadeOut,
        Finished
    }

    /// <summary>
    /// Slots per corner; a corner's slots in matchWrestlerInfo start at cornerSide * EntryMax.
    /// </summary>
    private const int EntryMax = 4;
    private const int ValPosX = 26;
    private const float CharW = 16.0f;
    private const float CharH = 16.0f;

    private const PadBtnEnum DecideKey = PadBtnEnum.Atk_M;

    /// <summary>
    /// Set in Start and returned by GetInst.
    /// </summary>
    private static DebugWrestlerSelector Inst = null;

    public GameObject Prefab_DebugMenuItemText;

    public CornerSide cornerSide;

    private StateEnum state = StateEnum.FadeIn;

    private Text text_Cursor;
    private Text text_Title;

    /// <summary>
    /// Selected row, from 0 to MenuItemEnum.Num - 1; it wraps at both ends.
    /// </summary>
    private int curPos = 0;

    /// <summary>
    /// Indexed by an entry row's value + 1, so the row's max of 8 reads index 9, the last name.
    /// </summary>
    private string[] ControlName = { "なし", "Pad 1", "Pad 2", "Pad 3", "Pad 4", "Pad 5", "Pad 6", "Pad 7", "Pad 8", "COM" };
    /// <summary>
    /// Picked by (int)cornerSide in Start.
    /// </summary>
    private string[] Str_Title = { "レスラー選択・青コーナー", "レスラー選択・赤コーナー" };

    /// <summary>
    /// Rows in MenuItemEnum order. Each gives a label, a grid x and y, whether it has a value, and
    /// the value's min and max. The wrestler rows start with max 0 and get their real bound in
    /// Start.
    /// </summary>
    private DebugMenuItem[] DebugMenuItemList = {
		new DebugMenuItem( "OK", 3, 3, false, 0, 0 ),		//0

		//1P
		new DebugMenuItem( "１：Entry", 4, 5, true, (int)PadPort.Invalid, 8 ),
		new DebugMenuItem( "    レスラー", 4, 6, true, 0, 0 ),		
        new DebugMenuItem("    初期体力", 4, 7, true, 0, (int)LifeSettingEnum.Num - 1),

		//2P
		new DebugMenuItem( "２：Entry", 4, 9, true, (int)PadPort.Invalid, 8 ),
        new DebugMenuItem("    レスラー", 4, 10, true, 0, 0),		
        new DebugMenuItem("    初期体力", 4, 11, true, 0, (int)LifeSettingEnum.Num - 1),
        new DebugMenuItem("    セコンド", 4, 12, true, 0, (int)YNEnum.Num - 1 ),

        //3P
        new DebugMenuItem("３：Entry", 4, 14, true, (int)PadPort.Invalid, 8 ),
        new DebugMenuItem("    レスラー", 4, 15, true, 0, 0),		
        new DebugMenuItem("    初期体力", 4, 16, true, 0, (int)LifeSettingEnum.Num - 1),
        new DebugMenuItem("    セコンド", 4, 17, true, 0, (int)YNEnum.Num - 1 ),

        //4P
        new DebugMenuItem("４：Entry", 4, 19, true, (int)PadPort.Invalid, 8 ),
        new DebugMenuItem("    レスラー", 4, 20, true, 0, 0),		
        new DebugMenuItem("    初期体力", 4, 21, true, 0, (int)LifeSettingEnum.Num - 1),
        new DebugMenuItem("    セコンド", 4, 22, true, 0, (int)YNEnum.Num - 1 ),
    };



    private string[] Str_YesNo = { "No", "Yes" };

    /// <summary>
    /// Indexed by a life row's value. ApplySetting stores the rate, and UpdateText shows it as a
    /// percent.
    /// </summary>
    private float[] LifeRateTbl = { 1.0f, 0.5f, 0.02f };

    /// <summary>
    /// Chosen in Update_Exec and loaded by Update when the fade-out ends.
    /// </summary>
    private SceneEnum NextScene = SceneEnum.Match;

    public static DebugWrestlerSelector GetInst()
    {
        return Inst;
    }

    /// <summary>
    /// The else-if chain handles at most one input per frame, in this priority: down, up, Start,
    /// Confirm, right, left, then Cancel or Back. The value texts are redrawn afterwards on every
    /// Exec frame.
    /// </summary>
    private void Update_Exec()
    {
        // Wraps with 16 rows: moving down from row 15 goes to row 0.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            curPos++;
            if (curPos >= (int)MenuItemEnum.Num) {
                curPos = 0;
            }
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            curPos--;
            if (curPos < 0) {
                curPos = (int)MenuItemEnum.Num-1;
            }
        } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Start)) {
            // Start works from any row. The blue corner moves on to the red selector, and the red
            // corner goes to the match.
            ApplySetting();
            if (cornerSide == CornerSide.Blue) {
                NextScene = SceneEnum.DebugWrestlerSelector_Red;
            } else {
                NextScene = SceneEnum.Match;
            }
            Fade.GetInst().FadeOut(30, -1);
            state = StateEnum.FadeOut;
        } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            // Confirm does something only on the OK row; on other rows it is ignored.
            if (curPos == 0) {	//True.Finish
			    ApplySetting();
                if (cornerSide == CornerSide.Blue) {
                    NextScene = SceneEnum.DebugWrestlerSelector_Red;
                } else {
                    NextScene = SceneEnum.Match;
                }
                Fade.GetInst().FadeOut(30, -1);
                state = StateEnum.FadeOut;
            }
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) {
            // Left and right are ignored while up or down is held, so a diagonal press does not
            // change a value.
            if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp) && !GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown)) {
                ChangeValue(curPos, 1);
            }
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
            if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp) && !GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown)) {
                ChangeValue(curPos, -1);
            }
        } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Back)) {
            // Cancel or Back still saves the edits, then goes back one screen: blue returns to the
            // rule selector and red returns to the blue selector.
            ApplySetting();
			Fade.GetInst().FadeOut(30, -1);
            if (cornerSide == CornerSide.Blue) {
                NextScene = SceneEnum.DebugRuleSelector;
            } else {
                NextScene = SceneEnum.DebugWrestlerSelector_Blue;
            }
            state = StateEnum.FadeOut;
        }

        UpdateText();
	}

	/// <summary>
	/// Steps the value of the row under the cursor. Rows without a value are skipped. The value
	/// wraps between the row's min and max.
	/// </summary>
	private void ChangeValue( int cur, int val )
	{
		DebugMenuItem item = DebugMenuItemList[curPos];
		if( item.hasValue == false ){ return; }

		// Example: a life row at 2 (max) plus 1 gives 3, which is above max, so it becomes 0. The
		// same row at 0 minus 1 becomes 2.
		menuValue[curPos] += val;
		if( menuValue[curPos] > item.max_val ){
			menuValue[curPos] = item.min_val;
		}
		if( menuValue[curPos] < item.min_val ){
			menuValue[curPos] = item.max_val;
		}
	}

	/// <summary>
	/// Current value of each row. Row 0 (OK) has no value.
	/// </summary>
	private int[] menuValue = new int[(int)MenuItemEnum.Num];

	/// <summary>
	/// text_MenuValue[0] is never created because row 0 has no value, and UpdateText never touches
	/// it.
	/// </summary>
	private Text[] text_MenuItem = new Text[(int)MenuItemEnum.Num];
	private Text[] text_MenuValue = new Text[(int)MenuItemEnum.Num];

	/// <summary>
	/// A slot whose entry value is negative is drawn with offColor in all of its rows.
	/// </summary>
	private Color offColor = new Color( 0.6f, 0.6f, 0.6f );
	private Color onColor = new Color( 1.0f, 1.0f, 1.0f );
	// Use this for initialization
	void Start () {
        Inst = this;
		state = StateEnum.FadeIn;
		
		// Fade.IsFadeFinish in Update moves the state to Exec after this 30-step fade-in.
		Fade.GetInst().FadeIn(30, 0);

        // These texts are found by object name in the loaded scene.
        text_Cursor = GameObject.Find("Text_Cursor").GetComponent<Text>();
        text_Title = GameObject.Find("Text_Title").GetComponent<Text>();
        text_Title.text = Str_Title[(int)cornerSide];

        // The new texts are parented to the object named "Canvas". GetSetting fills menuValue
        // before any text is built or drawn.
        GameObject parent = GameObject.Find("Canvas");
		//Create Text
        GetSetting();

		for( int i=0; i<(int)MenuItemEnum.Num; i++ ){
			DebugMenuItem item = DebugMenuItemList[i];

			//---Item
			GameObject objD = (GameObject)Instantiate(Prefab_DebugMenuItemText);
			objD.transform.SetParent(parent.transform);

			text_MenuItem[i] = objD.GetComponent<Text>();
			text_MenuItem[i].text = item.name;
			RectTransform rTr = objD.GetComponent<RectTransform>();
            // Labels sit on a 16-unit grid. For example, x = 4 and y = 5 gives (64, -80).
            rTr.anchoredPosition = new Vector2(CharW * item.x, -CharH * item.y);

			if( item.hasValue == true ){

				//---Value
				objD = (GameObject)Instantiate(Prefab_DebugMenuItemText);
				objD.transform.SetParent(parent.transform);

				text_MenuValue[i] = objD.GetComponent<Text>();
				rTr = objD.GetComponent<RectTransform>();
                // Value texts use 42 per x step instead of CharW, so x = 4 places them at 168, to
                // the right of the label.
                rTr.anchoredPosition = new Vector2(42.0f * item.x, -CharH * item.y);
			}
		}

        // Presets come first and edit wrestlers after them. For example, 20 presets and 3 edits
        // give a max of 22, where indices 20 to 22 are edits 0 to 2. This must be set before
        // UpdateText or any ChangeValue uses the bound.
        int numMax = PresetWrestlerDataMan.inst.GetPresetWrestlerNum() + SaveData.inst.editWrestlerData.Count-1;
        DebugMenuItemList[(int)MenuItemEnum.Wrestler_1].max_val = numMax;
        DebugMenuItemList[(int)MenuItemEnum.Wrestler_2].max_val = numMax;
        DebugMenuItemList[(int)MenuItemEnum.Wrestler_3].max_val = numMax;
        DebugMenuItemList[(int)MenuItemEnum.Wrestler_4].max_val = numMax;

        UpdateText();
    }

    /// <summary>
    /// Turns a wrestler row value into a WrestlerID. Values below the preset count pick a preset by
    /// index; higher values pick an entry of SaveData.inst.editWrestlerData.
    /// </summary>
    private WrestlerID MenuWrestlerIdxToWrestlerID(int menu_idx) {
        WrestlerID wid;

        // Example with 20 presets: index 21 reads editWrestlerData[1].
        if (menu_idx >= PresetWrestlerDataMan.inst.GetPresetWrestlerNum()) {
            EditWrestlerData edw = SaveData.inst.editWrestlerData[menu_idx - PresetWrestlerDataMan.inst.GetPresetWrestlerNum()];
            wid = edw.editWrestlerID;
        } else {
            PresetWrestlerData pwd = PresetWrestlerDataMan.inst.GetPresetWrestlerData_FromIdx(menu_idx);
            wid = pwd.id;
        }
        return wid;
    }

    /// <summary>
    /// Inverse of MenuWrestlerIdxToWrestlerID. IDs of 10000 or more are treated as edit wrestlers
    /// and placed after all presets.
    /// </summary>
    private int WrestlerIDToMenuWrestlerIdx(WrestlerID wid) {
        int idx;

        if( (int)wid >= 10000) {
            int wid_int = SaveData.inst.GetEditWrestlerIdx(wid);
            idx = PresetWrestlerDataMan.inst.GetPresetWrestlerNum() + wid_int;
        } else {
            idx = PresetWrestlerDataMan.inst.GetPresetWrestlerIdxFromID(wid);
        }
        return idx;
    }

    /// <summary>
    /// Copies this corner's four slots from the shared MatchSetting into menuValue, slot by slot.
    /// With a cornerSide value of 1, the slots read are 4 to 7.
    /// </summary>
    private void GetSetting() {
        MatchSetting setting = GlobalWork.GetInst().MatchSetting;

        MatchWrestlerInfo obj;

        //--1
        obj = setting.matchWrestlerInfo[(int)cornerSide * EntryMax];

        menuValue[(int)MenuItemEnum.Entry_1] = (int)obj.assignedPad;
        // A slot that is not entered shows PadPort.Invalid, whatever pad is stored.
        if (obj.entry == false) {
            menuValue[(int)MenuItemEnum.Entry_1] = (int)PadPort.Invalid;
        }
        menuValue[(int)MenuItemEnum.Wrestler_1] = WrestlerIDToMenuWrestlerIdx(obj.wrestlerID);
        // The stored life rate goes through GetValTblIdx_Float with LifeRateTbl to become the row
        // value, which later code uses as an index into that same table.
        menuValue[(int)MenuItemEnum.Life_1] = DebugMenuItem.GetValTblIdx_Float(LifeRateTbl, obj.InitialLifeRate);

        //--2
        obj = setting.matchWrestlerInfo[1 + (int)cornerSide * EntryMax];

        menuValue[(int)MenuItemEnum.Entry_2] = (int)obj.assignedPad;
        if (obj.entry == false) {
            menuValue[(int)MenuItemEnum.Entry_2] = (int)PadPort.Invalid;
        }
        menuValue[(int)MenuItemEnum.Wrestler_2] = WrestlerIDToMenuWrestlerIdx(obj.wrestlerID);
        menuValue[(int)MenuItemEnum.Life_2] = DebugMenuItem.GetValTblIdx_Float(LifeRateTbl, obj.InitialLifeRate);
        // The bool becomes a YNEnum index, which matches Str_YesNo's order in UpdateText.
        if (obj.isSecond) {
            menuValue[(int)MenuItemEnum.Second_2] = (int)YNEnum.Yes;
        } else {
            menuValue[(int)MenuItemEnum.Second_2] = (int)YNEnum.No;
        }

        //--3
        obj = setting.matchWrestlerInfo[2 + (int)cornerSide * EntryMax];

        menuValue[(int)MenuItemEnum.Entry_3] = (int)obj.assignedPad;
        if (obj.entry == false) {
            menuValue[(int)MenuItemEnum.Entry_3] = (int)PadPort.Invalid;
        }
        menuValue[(int)MenuItemEnum.Wrestler_3] = WrestlerIDToMenuWrestlerIdx(obj.wrestlerID);
        menuValue[(int)MenuItemEnum.Life_3] = DebugMenuItem.GetValTblIdx_Float(LifeRateTbl, obj.InitialLifeRate);
        if (obj.isSecond) {
            menuValue[(int)MenuItemEnum.Second_3] = (int)YNEnum.Yes;
        } else {
            menuValue[(int)MenuItemEnum.Second_3] = (int)YNEnum.No;
        }

        //--4
        obj = setting.matchWrestlerInfo[3 + (int)cornerSide * EntryMax];

        menuValue[(int)MenuItemEnum.Entry_4] = (int)obj.assignedPad;
        if (obj.entry == false) {
            menuValue[(int)MenuItemEnum.Entry_4] = (int)PadPort.Invalid;
        }
        menuValue[(int)MenuItemEnum.Wrestler_4] = WrestlerIDToMenuWrestlerIdx(obj.wrestlerID);
        menuValue[(int)MenuItemEnum.Life_4] = DebugMenuItem.GetValTblIdx_Float(LifeRateTbl, obj.InitialLifeRate);
        if (obj.isSecond) {
            menuValue[(int)MenuItemEnum.Second_4] = (int)YNEnum.Yes;
        } else {
            menuValue[(int)MenuItemEnum.Second_4] = (int)YNEnum.No;
        }

    }

    /// <summary>
    /// Writes menuValue back into this corner's four MatchWrestlerInfo entries. The tables below
    /// map each slot number 0 to 3 to its row.
    /// </summary>
    private void ApplySetting() {
        MatchSetting setting = GlobalWork.GetInst().MatchSetting;

		MenuItemEnum[] MI_EntryTbl = {
			MenuItemEnum.Entry_1, MenuItemEnum.Entry_2, MenuItemEnum.Entry_3, MenuItemEnum.Entry_4,
		};

		MenuItemEnum[] MI_WrestlerTbl = {
			MenuItemEnum.Wrestler_1, MenuItemEnum.Wrestler_2, MenuItemEnum.Wrestler_3, MenuItemEnum.Wrestler_4,
		};

		MenuItemEnum[] MI_LifeTbl = {
			MenuItemEnum.Life_1, MenuItemEnum.Life_2, MenuItemEnum.Life_3, MenuItemEnum.Life_4,
		};

        // The first element only fills the slot position. The i > 0 test below keeps slot 1 from
        // ever being a second.
        MenuItemEnum[] MI_SecondTbl = {
			MenuItemEnum.Second_2, MenuItemEnum.Second_2, MenuItemEnum.Second_3, MenuItemEnum.Second_4,
		};

		for( int i=0; i<EntryMax; i++ ){
			MatchWrestlerInfo obj = setting.matchWrestlerInfo[i+(int)cornerSide*EntryMax];

			// entry is derived from this pad further down, so a negative pad value marks the slot
			// as not entered.
			obj.assignedPad = (PadPort)menuValue[(int)MI_EntryTbl[i]];
            obj.wrestlerID = MenuWrestlerIdxToWrestlerID(menuValue[(int)MI_WrestlerTbl[i]]);
			// The row value indexes LifeRateTbl directly, so it must stay between 0 and 2.
			obj.InitialLifeRate = LifeRateTbl[menuValue[(int)MI_LifeTbl[i]]];
            obj.isSecond = false;
            if( i > 0 && menuValue[(int)MI_SecondTbl[i]] != (int)YNEnum.No) {
                obj.isSecond = true;
            } else {
                obj.isSecond = false;
            }

            if ((int)obj.assignedPad < 0) {
                obj.entry = false;
            } else {
                obj.entry = true;
            }

			// Every gauge starts at 65535 scaled by the rate. For example, a rate of 0.5 gives
			// 32767.5.
			obj.HP = 65535.0f * obj.InitialLifeRate;
			obj.SP = 65535.0f * obj.InitialLifeRate;
			obj.HP_Neck = 65535.0f * obj.InitialLifeRate;
			obj.HP_Arm = 65535.0f * obj.InitialLifeRate;
			obj.HP_Waist = 65535.0f * obj.InitialLifeRate;
			obj.HP_Leg = 65535.0f * obj.InitialLifeRate;
        }
    }

	/// <summary>
	/// Redraws the value text of every row from menuValue, one slot at a time. col is set from the
	/// slot's entry row and reused for the slot's other rows.
	/// </summary>
	private void UpdateText()
	{
		MenuItemEnum mNo = MenuItemEnum.Entry_1;

		// The entry value is shifted by one into ControlName.
		text_MenuValue[(int)mNo].text = ControlName[menuValue[(int)mNo]+1];
		Color col = onColor;
		if( menuValue[(int)mNo] < 0 ){ col = offColor; }
		text_MenuValue[(int)mNo].color = col;

		mNo = MenuItemEnum.Wrestler_1;
        // Edit wrestlers show "Edit" with their save index, and presets show the menu index, each
        // followed by the full name.
        WrestlerID wid = MenuWrestlerIdxToWrestlerID(menuValue[(int)mNo]);
        string wName = DataBase.GetWrestlerFullName(wid);
        if( (int)wid >= 10000) {
            int wid_int = SaveData.inst.GetEditWrestlerIdx(wid);
            text_MenuValue[(int)mNo].text = "Edit " + wid_int.ToString() + " : " + wName;
        } else {
            text_MenuValue[(int)mNo].text = menuValue[(int)mNo].ToString() + " : " + wName;
        }
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Life_1;
		// Example: a rate of 0.02 gives Mathf.RoundToInt(2.0) = 2, shown as "2%".
		text_MenuValue[(int)mNo].text = Mathf.RoundToInt(LifeRateTbl[menuValue[(int)mNo]]*100.0f).ToString()+"%";
		text_MenuValue[(int)mNo].color = col;

		//--
		mNo = MenuItemEnum.Entry_2;

		text_MenuValue[(int)mNo].text = ControlName[menuValue[(int)mNo]+1];
		col = onColor;
		if( menuValue[(int)mNo] < 0 ){ col = offColor; }
		text_MenuValue[(int)mNo].color = col;

		mNo = MenuItemEnum.Wrestler_2;
        wid = MenuWrestlerIdxToWrestlerID(menuValue[(int)mNo]);
        wName = DataBase.GetWrestlerFullName(wid);
        if ((int)wid >= 10000) {
            int wid_int = SaveData.inst.GetEditWrestlerIdx(wid);
            text_MenuValue[(int)mNo].text = "Edit " + wid_int.ToString() + " : " + wName;
        } else {
            text_MenuValue[(int)mNo].text = menuValue[(int)mNo].ToString() + " : " + wName;
        }
        text_MenuValue[(int)mNo].color = col;

		mNo = MenuItemEnum.Life_2;
		text_MenuValue[(int)mNo].text = Mathf.RoundToInt(LifeRateTbl[menuValue[(int)mNo]]*100.0f).ToString()+"%";
		text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Second_2;
        // The second row's value 0 or 1 picks "No" or "Yes".
        text_MenuValue[(int)mNo].text = Str_YesNo[menuValue[(int)mNo]];
        text_MenuValue[(int)mNo].color = col;

        //--
        mNo = MenuItemEnum.Entry_3;

        text_MenuValue[(int)mNo].text = ControlName[menuValue[(int)mNo] + 1];
        col = onColor;
        if (menuValue[(int)mNo] < 0) { col = offColor; }
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Wrestler_3;
        wid = MenuWrestlerIdxToWrestlerID(menuValue[(int)mNo]);
        wName = DataBase.GetWrestlerFullName(wid);
        if ((int)wid >= 10000) {
            int wid_int = SaveData.inst.GetEditWrestlerIdx(wid);
            text_MenuValue[(int)mNo].text = "Edit " + wid_int.ToString() + " : " + wName;
        } else {
            text_MenuValue[(int)mNo].text = menuValue[(int)mNo].ToString() + " : " + wName;
        }
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Life_3;
        text_MenuValue[(int)mNo].text = Mathf.RoundToInt(LifeRateTbl[menuValue[(int)mNo]] * 100.0f).ToString() + "%";
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Second_3;
        text_MenuValue[(int)mNo].text = Str_YesNo[menuValue[(int)mNo]];
        text_MenuValue[(int)mNo].color = col;

        //--
        mNo = MenuItemEnum.Entry_4;

        text_MenuValue[(int)mNo].text = ControlName[menuValue[(int)mNo] + 1];
        col = onColor;
        if (menuValue[(int)mNo] < 0) { col = offColor; }
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Wrestler_4;
        wid = MenuWrestlerIdxToWrestlerID(menuValue[(int)mNo]);
        wName = DataBase.GetWrestlerFullName(wid);
        if ((int)wid >= 10000) {
            int wid_int = SaveData.inst.GetEditWrestlerIdx(wid);
            text_MenuValue[(int)mNo].text = "Edit " + wid_int.ToString() + " : " + wName;
        } else {
            text_MenuValue[(int)mNo].text = menuValue[(int)mNo].ToString() + " : " + wName;
        }
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Life_4;
        text_MenuValue[(int)mNo].text = Mathf.RoundToInt(LifeRateTbl[menuValue[(int)mNo]] * 100.0f).ToString() + "%";
        text_MenuValue[(int)mNo].color = col;

        mNo = MenuItemEnum.Second_4;
        text_MenuValue[(int)mNo].text = Str_YesNo[menuValue[(int)mNo]];
        text_MenuValue[(int)mNo].color = col;
	}
	
	// Update is called once per frame
	void Update () {
		// The cursor is repositioned on every frame and in every state, two grid columns left of
		// the selected row's label. For example, x = 4 gives 32.
		DebugMenuItem item = DebugMenuItemList[curPos];
		RectTransform rTr = ((Component)text_Cursor).GetComponent<RectTransform>();
		rTr.anchoredPosition = new Vector2( CharW*(item.x-2), -CharH*item.y );

		// Input is read only in Exec, so keys pressed during either fade are ignored.
		switch( state ){
			case StateEnum.FadeIn: {
					if (Fade.GetInst().IsFadeFinish()) {
						state = StateEnum.Exec;
					}
				}
			break;

			case StateEnum.Exec: {
					Update_Exec();
				}
			break;

		    case StateEnum.FadeOut:
		        if (Fade.GetInst().IsFadeFinish())
		        {
		            // NextScene was chosen in Update_Exec. Setting Finished stops a second load on
		            // later frames.
		            SceneManager.LoadScene(SceneData.SceneName[(int)NextScene]);
		            state = StateEnum.Finished;
		        }

		        break;

		    case StateEnum.Finished:
		        break;
		}
	}

    /// <summary>
    /// Coroutine that loads a scene asynchronously and holds activation until loading progress
    /// reaches 0.9. It then allows activation and waits for the operation to finish.
    /// </summary>
    IEnumerator LoadNext(string _scene_name)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);

        // シーン遷移を許可しない
        async.allowSceneActivation = false;

        // シーンの読み込みが終わるまで続ける
        while (async.progress < 0.9f)
        {
            // A zero-second wait resumes on a later frame, so progress is polled once per frame.
            yield return new WaitForSeconds(0.0f);
        }

        // シーン遷移を許可する
        async.allowSceneActivation = true;
        yield return async;
    }
}
