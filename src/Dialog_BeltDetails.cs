/*
 * Shows a title belt's details in a dialog: its name, belt image, class, participant and
 * match-type text, and a scrollable list of past champions with one instantiated row per record.
 * Wakeup_Dialog fills and opens the dialog by building rows under the scroll root, and
 * Close_Dialog destroys those rows and hides it. Each frame, Update passes mouse input (scroll-bar
 * drag, wheel, hover, right-click) and then pad input into the shared Cursor and scrollTop fields.
 * Update_Dialog redraws the highlight and shifts scrollTop so the cursor row stays visible.
 * Dlg_Update_Scroll eases the scroll root toward Scroll_Target and enables colliders only on
 * visible rows.
 */
using UnityEngine;
using System;

public class Dialog_BeltDetails : MonoBehaviour
{
	public enum MenuType
	{
		Normal,
		FirePromoter,
	}

	/// <summary>
	/// Six rows fit in the visible window. Each row is 80 units tall, which is the same step used
	/// to space the rows and to turn scrollTop into a scroll-root position (scrollTop 3 gives 240).
	/// </summary>
	const int VisibleButtonNum = 6;
	const float ButtonHeight = 80f;

	/// <summary>
	/// Set in Awake to the most recently awoken instance.
	/// </summary>
	public static Dialog_BeltDetails inst;

	/// <summary>
	/// Column index into the two-column text tables below; 0 selects the first column and also the
	/// branch UpdateHistoryItem takes for the defence count without English plurals.
	/// </summary>
	int language;
    MenuType menuType;

    /// <summary>
    /// Captions for class, participants and match type, indexed [row, language];
    /// Update_Dialog_Element appends the value text from StringData after each one.
    /// </summary>
    readonly static string[,] belt_Contents = new string[3, 2]{
        {"階級　　 : ","CLASS\t\t: ",},
        {"人数　　 : ","Participants : ",},
        {"試合形式 : ","MatchType\t: ",},
    };
    readonly static string[] text_UserName    = new string[2] { "ユーザー名", "Player" };
    readonly static string[] text_DefenceTimes = new string[2] { "防衛回数", "Record" };
	GameObject prefab_TitleData;

	/// <summary>
	/// One instantiated row per champion record, in record order; null while the dialog is closed.
	/// </summary>
	GameObject[] Obj_TitleData	=null;
	GameObject obj_ChampionHistoryRoot;
    
	/// <summary>
	/// Index of the highlighted row, from 0 to historyNum - 1.
	/// </summary>
	int     Cursor;
	int     historyNum;
    /// <summary>
    /// Index of the first visible row. Scrolling code keeps it between 0 and historyNum - 6 when
    /// the list is longer than the window.
    /// </summary>
    int     scrollTop;
    /// <summary>
    /// Remaining distance still to ease out, subtracted from Scroll_Target to place the root; its
    /// sign gives the direction the content slides in from.
    /// </summary>
    float   Scroll_Offset;
    float   Scroll_Target;
    /// <summary>
    /// Reset to zero in Wakeup_Dialog and added to every scroll-root position in Dlg_Update_Scroll.
    /// </summary>
    float   Scroll_Limit_Top;
	
	public bool isActive;

    ScrollBarController Obj_ScrollBar;

	/// <summary>
	/// Caches the language, row prefab and scroll root once, then closes the dialog so it starts
	/// hidden with no rows until Wakeup_Dialog runs.
	/// </summary>
	void Awake()
	{
		inst = this;
		language = (int)SaveData.GetLanguage();
		prefab_TitleData      = (GameObject)Resources.Load("Interface/Prefab/prefab_TitleData",typeof(GameObject));
		obj_ChampionHistoryRoot = transform.Find("Obj_DialogScroll").gameObject;
		Close_Dialog();
	}
	void Start()
	{
	}

	/// <summary>
	/// Order matters here. The scroll state is zeroed before rows are built, and menuType is set
	/// before Update_Dialog_Element because it decides which labels are filled. Obj_ScrollBar must
	/// also be fetched and initialised with the row count before Update_Dialog, which moves its
	/// knob.
	/// </summary>
	public void Wakeup_Dialog(MenuType menu_type, TitleMatch_Data tmd)
	{
		menuType = menu_type;
		Cursor                =0;
        Scroll_Offset         =0;
        scrollTop             =0;
        Scroll_Target         =0;
        Scroll_Limit_Top      =0;
		base.gameObject.SetActive(true);
		Update_Dialog_Element(tmd);
        Dlg_Update_Scroll_init();
		
		Obj_ScrollBar = transform.Find("ScrollBar_Base").gameObject.GetComponent<ScrollBarController>();
		Obj_ScrollBar.Init(null, historyNum, VisibleButtonNum, 0);

		Update_Dialog();

		isActive = true;
	}
	/// <summary>
	/// Destroys every row built by Update_Dialog_Element and nulls the array, so the next
	/// Wakeup_Dialog starts from an empty list. Awake also calls this while the array is still
	/// null.
	/// </summary>
	void Close_Dialog()
    {
		if(Obj_TitleData!=null)
        {
			for(int i=0;i<Obj_TitleData.Length;i++)
            {
				GameObject.Destroy(Obj_TitleData[i]);
			}
			Obj_TitleData=null;
		}
		base.gameObject.SetActive(false);
		isActive = false;
	}
	
	/// <summary>
	/// Moves the window one row per wheel notch when there are more than six rows. A step that
	/// would leave the range is clamped and ends the call with no sound and no scroll. Otherwise
	/// the cursor is pulled into view and easing starts one row back: scrolling down from scrollTop
	/// 2 to 3 sets target 240 and offset 80, so the root starts at 160 and eases to 240.
	/// </summary>
	void Dialog_ScrollWheel()
    {
		if(historyNum <= VisibleButtonNum)
        {
			return;
		}
		float  _mouseScroll = Input.GetAxis("Mouse ScrollWheel");
		if(_mouseScroll==0)
        {
			return;
		}
		if(_mouseScroll>0)
        {
			scrollTop--;
		}else{
			scrollTop++;
		}
        if (scrollTop < 0)
        {
            scrollTop = 0;
            return;
        }
        else if (scrollTop + VisibleButtonNum > historyNum)
        {
            scrollTop = historyNum - VisibleButtonNum;
            return;
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        ModCursorPos_OutOfScrollRange();
		Scroll_Target = (float)scrollTop * ButtonHeight;
		if(_mouseScroll>0)
        {
			Scroll_Offset = -ButtonHeight;
		}else{
			Scroll_Offset = ButtonHeight;
		}
        Dlg_Update_Scroll();
		Update_Dialog();
	}
    /// <summary>
    /// Pulls the cursor onto the nearest visible row after a scroll, so Update_Dialog does not
    /// scroll back to it. For example, with scrollTop 4 a cursor at 2 becomes 4 and one at 12
    /// becomes 9.
    /// </summary>
    void ModCursorPos_OutOfScrollRange()
    {
        if (Cursor < scrollTop)
        {
            Cursor = scrollTop;
        }
        else if (Cursor >= (scrollTop + VisibleButtonNum))
        {
            Cursor = (scrollTop + VisibleButtonNum) - 1;
        }
    }

	/// <summary>
	/// Continues a knob drag. While the left button is held it takes scrollTop from the bar and
	/// returns true; on release it ends the drag and returns false.
	/// </summary>
	bool Dialog_Mouse_Drag_Input()
	{
		if(!Obj_ScrollBar.IsDragging())
        {
			return false;
		}
		
		if(Input.GetMouseButton(0))
        {
			int preScrollTop = scrollTop;
			scrollTop = Obj_ScrollBar.Drag(true);
			
            // Only a change of row restarts easing. The offset set after Update_Dialog replaces
            // any offset it chose, so the content always eases one row in the drag direction.
            if(preScrollTop != scrollTop)
            {
            	ModCursorPos_OutOfScrollRange();
                Scroll_Target = (float)scrollTop * ButtonHeight;
				Update_Dialog();
				if(preScrollTop > scrollTop)
                {
					Scroll_Offset = -ButtonHeight;
				}else{
					Scroll_Offset = ButtonHeight;
				}
            }
			Obj_ScrollBar.UpdateKnobPos(scrollTop);
			
			return true;
		}else{
			Obj_ScrollBar.EndDrag();
		}
		
		return false;
	}
	
	/// <summary>
	/// Maps the object under the mouse to its row index by reference, or returns -1 when nothing or
	/// a non-row object is hit.
	/// </summary>
	int GetMouseHitItem()
    {
        // マウス判定
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            return -1;
        }
        GameObject hit_object = Menu_MouseInput.GetHiTObject();

        for (int i = 0; i < historyNum; i++)
        {
            if (Obj_TitleData[i] == hit_object)
            {
                return i;
            }
        }
        return -1;
    }
	
	/// <summary>
	/// Returns true only when a right-click has closed the dialog, which tells the caller to skip
	/// pad input. Drags, scroll-bar clicks and hovering all return false, so pad input is still
	/// read in the same frame.
	/// </summary>
	bool Dialog_Mouse_Input()
    {
        if (Dialog_Mouse_Drag_Input())
        {
            return (false);
        }

        // マウスでの右クリックの入力があればブレイク
        if (Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			Close_Dialog();
            return (true);
        }

        // マウス判定
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            return (false);
        }
        GameObject hit_object = Menu_MouseInput.GetHiTObject();
		// A left press on the scroll bar starts a drag that Dialog_Mouse_Drag_Input continues in
		// later frames.
		if(Obj_ScrollBar.IsHit(hit_object))
        {
            if (Input.GetMouseButton(0))
            {
				Obj_ScrollBar.StartDrag();
            }
			return (false);
        }
		int clickItem = GetMouseHitItem();
		if(clickItem<0)
        {
			return (false);
		}
		// The wheel is read only while the mouse is over a row.
		Dialog_ScrollWheel();
        // マウスが動いて別の項目に乗ったら
        if (MouseMoveChecker.IsMoved() && this.Cursor != clickItem )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.Cursor = clickItem;
            Update_Dialog();
        }
		return false;
	}

	/// <summary>
	/// Pad input moves the cursor with wraparound, or cancels. In frames with no pad cursor or
	/// cancel input, the last branch advances the scroll easing by one step instead.
	/// </summary>
	void Update_Dialog_UserInput()
    {
        // マウスの入力があればそちらに対応
        if (Dialog_Mouse_Input())
        {
            return;
        }

        // パッドでの入力があれば
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
			// The cursor wraps from one end to the other. With one entry (or none, where no row is
			// left to wrap to) it never moves and no sound plays.
			if(historyNum<=1){
				return;
			}
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.Cursor--;
            if (this.Cursor < 0)
            {
                this.Cursor = historyNum - 1;
            }
            Update_Dialog();
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
			if(historyNum==1){
				return;
			}
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.Cursor++;
            if (this.Cursor >= historyNum)
            {
                this.Cursor = 0;
            }
            Update_Dialog();
        }
        else if (GamePadMan.IsCancelButtonPushed(PadPort.Any))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			Close_Dialog();
        }else{
	    	Dlg_Update_Scroll();
		}
    }

	void Update()
	{
        Update_Dialog_UserInput();
    }
 	
 	/// <summary>
 	/// Shows either a composed edit belt (base and plate textures with their highlight overlays,
 	/// chosen by number and tinted) or a single preset belt image. It hides the other one and
 	/// scales the shown image to two-thirds.
 	/// </summary>
 	void UpdateBeltImage_Detail(TitleMatch_Data bd)
    {
        GameObject objBelt      = transform.Find("Obj_Belt_Base"  ).gameObject;
        GameObject objPlate     = transform.Find("Obj_Belt_Plate" ).gameObject;
		GameObject objPresetBelt= transform.Find("Obj_PresetBelt" ).gameObject;
		
		const float ImageScale = 0.6666f;

		if(bd.presetBeltID == PresetBeltID.Edit)
        {
			objBelt.SetActive(true);
			objPlate.SetActive(true);
			objPresetBelt.SetActive(false);
			
			// ベースは「もじBASE」
			string strMo = String.Format("{0:D2}", bd.baseType );
			string strMP = String.Format("{0:D2}", bd.plateType);
			Ngui_Lib.ChangeTexture_SizeAdjust(objBelt, "Belt_"+strMo);
			objBelt.GetComponent<UIWidget>().color = bd.baseColor;
			
			// プレートの名前、色設定
			Ngui_Lib.ChangeTexture_SizeAdjust(objPlate, "BeltPlate_"+strMP);
			objPlate.GetComponent<UIWidget>().color  = bd.plateColor;

			// ハイライト用テクスチャ
			GameObject objBeltHilightBase = transform.Find("Obj_Belt_Base" ).Find("Obj_Belt_HilightBase" ).gameObject;
            Ngui_Lib.ChangeTexture_SizeAdjust(objBeltHilightBase, "Hi_Belt_" + strMo);
			
			GameObject objBeltHilightPlate= transform.Find("Obj_Belt_Plate").Find("Obj_Belt_HilightPlate").gameObject;
            Ngui_Lib.ChangeTexture_SizeAdjust(objBeltHilightPlate, "Hi_BeltPlate_" + strMP);

			objBelt .transform.localScale = new Vector3(ImageScale, ImageScale, 1f);
			objPlate.transform.localScale = new Vector3(ImageScale, ImageScale, 1f);
		}else{
			objBelt      .SetActive(false);
			objPlate     .SetActive(false);
			objPresetBelt.SetActive(true );
			
			//選ばれたプリセットベルトのセットベルトID番号ゲット(D3は桁数)
            string strNumber = "PresetBelt_" + String.Format("{0:D3}", (int)(bd.presetBeltID));
			//UIオブジェクトのuiTexture（アトラスじゃない場合）
			Ngui_Lib.ChangeTexture_SizeAdjust(objPresetBelt, strNumber);
			
			objPresetBelt.transform.localScale = new Vector3(ImageScale, ImageScale, 1f);
		}
    }
    public void Set_Label(GameObject o, string text)
    {
        var uilabel = o.GetComponent<UILabel>();
        uilabel.text = text;
    }

	const float TitleBar_Interval = ButtonHeight;
	/// <summary>
	/// Fills the header labels and belt image, then instantiates one row per record under the
	/// scroll root. Rows start at (-240, 200) and each is placed 80 lower, so the third row sits at
	/// y 40. Rows are not destroyed here; Close_Dialog does that.
	/// </summary>
	public void Update_Dialog_Element( TitleMatch_Data Tmd)
    {
        Vector3 position = Vector3.zero;
        position.x = -240f;
		position.y = 200f;

        GameObject Obj_Work;
		Obj_Work = transform.Find("Obj_TitleName/Label").gameObject;
		Set_Label(Obj_Work, Tmd.titleName);
		
		UpdateBeltImage_Detail(Tmd);

		// Each value string comes from a StringData table indexed by language and the title's enum
		// value. The match-type line appears only in the Normal menu.
		string titleInfo = belt_Contents[0, language] + StringData.WeightClass[language, (int)Tmd.weightClass];
        titleInfo += ("\n" + belt_Contents[1, language] + StringData.TagType[language, (int)Tmd.playerNum]);
		if(menuType==MenuType.Normal){
			titleInfo += "\n"+belt_Contents[2, language]+ StringData.MatchType[language, (int)Tmd.matchType];
		}
		Obj_Work = transform.Find("Obj_Data/Label").gameObject;
		Set_Label( Obj_Work, titleInfo);
		
		// This count bounds every row loop, the scroll bar and the scroll clamps.
		historyNum = Tmd.titleMatch_Record_Data.Count;
		Obj_TitleData = new GameObject[historyNum];

		for (int index = 0; index < historyNum; index++)
        {
            TitleMatch_Record_Data rd = Tmd.titleMatch_Record_Data[index];
            GameObject champzone = GameObject.Instantiate<GameObject>(prefab_TitleData, obj_ChampionHistoryRoot.transform);
            Obj_TitleData[index]=champzone;
            champzone.transform.localPosition = position;
            champzone.transform.localScale = Vector3.one;
			UpdateHistoryItem(index, rd );
			position.y -= TitleBar_Interval;
		}
		
		Cursor = 0;
	}
	
	/// <summary>
	/// Fills one row with its 1-based position as an ordinal and the champion. In the Normal menu
	/// it also fills the user name and its caption; otherwise both show a dash.
	/// </summary>
	void UpdateHistoryItem(int idx, TitleMatch_Record_Data rd)
    {
        GameObject obj_champ = Obj_TitleData[idx];
        GameObject obj_work = obj_champ.transform.Find("Obj_LabelChampion/Label").gameObject;
        string str = TitleMatch_Data.GetOrdinalNumberString(idx + 1);
        Set_Label(obj_work, str);
        obj_work = obj_champ.transform.Find("Obj_Champion/Label").gameObject;
        Set_Label(obj_work, rd.Champion);
        obj_work = obj_champ.transform.Find("Obj_UserName/Label").gameObject;
        if(menuType==MenuType.Normal)
        {
            Set_Label(obj_work, rd.Username);
        }else{
            Set_Label(obj_work, "-");
		}
        obj_work = obj_champ.transform.Find("Obj_LabelUserName/Label").gameObject;
        if(menuType==MenuType.Normal)
        {
            Set_Label(obj_work, text_UserName[language]);
        }else{
            Set_Label(obj_work, "-");
		}
        obj_work = obj_champ.transform.Find("Obj_LabeDefence/Label").gameObject;
        Set_Label(obj_work, text_DefenceTimes[language]);
        obj_work = obj_champ.transform.Find("Obj_Defence/Label").gameObject;
		// One is subtracted from DefenseCount before it is shown. In English, 1 gives Win, 2 gives
		// 1Win and 3 gives 2Wins; the first-column language always appends its counter to the
		// reduced number.
		if(language == 0){
            str = (rd.DefenseCount - 1).ToString() + "回";
		} else			
        if(rd.DefenseCount<=2){
            if(rd.DefenseCount == 1)
            {
                str = "Win";
			}else{
                str = (rd.DefenseCount - 1).ToString() + "Win";
			}
		}else{
            str = (rd.DefenseCount - 1).ToString() + "Wins";
		}
        Set_Label(obj_work, str);
	}
	
 	/// <summary>
 	/// Resets every row to the plain plate texture and then highlights the cursor row. It then
 	/// scrolls by at most one row to keep the cursor inside the six-row window and moves the knob
 	/// to scrollTop.
 	/// </summary>
 	void Update_Dialog()
	{
		GameObject o;
		
		string bgTex         = "tournament_Nameplate";
		string bgTexHighlight= "tournament_Nameplate_on";
		
		for (int i = 0; i < historyNum; i++)
        {
		    Transform tr = Obj_TitleData[i].transform ;
		    o =  tr.Find("Obj_LabelChampion"   ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
		    o =  tr.Find("Obj_Champion"        ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
		    o =  tr.Find("Obj_LabelUserName"   ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
		    o =  tr.Find("Obj_UserName"        ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
		    o =  tr.Find("Obj_Defence"         ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
		    o =  tr.Find("Obj_LabeDefence"     ) .gameObject;				Ngui_Lib.ChangeTexture(o, bgTex);
        }
		if(Cursor < Obj_TitleData.Length)
        {
            GameObject cursorTitleRow = Obj_TitleData[Cursor];
			o =  cursorTitleRow.transform.Find("Obj_LabelChampion"   ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
			o =  cursorTitleRow.transform.Find("Obj_Champion"        ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
			o =  cursorTitleRow.transform.Find("Obj_LabelUserName"   ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
			o =  cursorTitleRow.transform.Find("Obj_UserName"        ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
			o =  cursorTitleRow.transform.Find("Obj_Defence"         ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
			o =  cursorTitleRow.transform.Find("Obj_LabeDefence"     ) .gameObject;		Ngui_Lib.ChangeTexture(o, bgTexHighlight);
		}
		
		// A cursor above the window scrolls up one row, except a wrap to row 0, which jumps
		// straight to the top.
		if(Cursor < scrollTop)
        {
			if(Cursor==0)
            {
				scrollTop = 0;
                Scroll_Target = (float)scrollTop * TitleBar_Interval;
                Scroll_Offset = -TitleBar_Interval;
			}else{
				scrollTop--;
				if(scrollTop<0){
					scrollTop=0;
				}else{
                    Scroll_Target = (float)scrollTop * TitleBar_Interval;
                    Scroll_Offset = -TitleBar_Interval;
				}
			}
		}
		// A cursor below the window scrolls down one row, or jumps to the end on a wrap to the
		// last row. For example, with 10 rows, cursor 9 gives scrollTop 4, target 320 and offset
		// 80.
		if( Cursor >= scrollTop+VisibleButtonNum ){
			if(Cursor==(historyNum-1))
            {
				scrollTop=historyNum-VisibleButtonNum;
                Scroll_Target = (float)scrollTop * TitleBar_Interval;
                Scroll_Offset = TitleBar_Interval;
			}else{
				scrollTop++;
				if( scrollTop+VisibleButtonNum > historyNum)
                {
					scrollTop=historyNum-VisibleButtonNum;
				}else{
                    Scroll_Target = (float)scrollTop * TitleBar_Interval;
                    Scroll_Offset = TitleBar_Interval;
				}
			}
		}
		Dlg_Update_ScrollCursor();
	}

	void Dlg_Update_ScrollCursor()
	{
		Obj_ScrollBar.UpdateKnobPos(scrollTop);
	}

    //　演出初期化
    void Dlg_Update_Scroll_init()
    {
        Update_Collider();
        float scroll_Now = 0f;
        Vector3 scrollPos = obj_ChampionHistoryRoot.transform.localPosition;
        scrollPos.y = scroll_Now;
        obj_ChampionHistoryRoot.transform.localPosition = scrollPos;

        Scroll_Offset *= 0.75f;
        float scrollClp =   (scrollPos.y * -1f) + (TitleBar_Interval * 0.175f);
		UIPanel uepanel = obj_ChampionHistoryRoot.GetComponent<UIPanel>();
        uepanel.clipOffset = new Vector2( 284.44f, scrollClp);
    }

    /// <summary>
    /// Performs one easing step. It places the root at Scroll_Target minus the remaining offset,
    /// shrinks the offset by a quarter, and stops once the offset is under 0.01. The panel's clip
    /// offset moves by the opposite amount plus a fixed 14, so the visible window stays put while
    /// the content slides.
    /// </summary>
    void Dlg_Update_Scroll()
    {
        Update_Collider();
        if (Mathf.Abs(Scroll_Offset) < 0.01f)
        {
            Scroll_Offset = 0f;
            return;
        }
        float scroll_Now = Scroll_Target - Scroll_Offset + Scroll_Limit_Top;
        Vector3 scrollPos = obj_ChampionHistoryRoot.transform.localPosition;
        scrollPos.y = scroll_Now;
        obj_ChampionHistoryRoot.transform.localPosition = scrollPos;
        // With target 80 and offset 80, successive frames place the root at 0, 20, 35 and so on
        // toward 80.
        Scroll_Offset *= 0.75f;
        float scrollClp = (scrollPos.y * -1f) + (TitleBar_Interval * 0.175f);
        UIPanel uepanel = obj_ChampionHistoryRoot.GetComponent<UIPanel>();
        uepanel.clipOffset = new Vector2( 284.44f, scrollClp);
    }

    /// <summary>
    /// Enables colliders only on rows inside the window, so hidden rows cannot be hovered or hit.
    /// </summary>
    void Update_Collider()
    {
        for (int i = 0; i < historyNum; i++)
        {
            if (i >= scrollTop && i < scrollTop + VisibleButtonNum)
            {
                Ngui_Lib.ChangeWidgetCollider(Obj_TitleData[i], true);
            }else{
                Ngui_Lib.ChangeWidgetCollider(Obj_TitleData[i], false);
            }
        }
    }
}
