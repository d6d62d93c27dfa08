/*
 * Runs a scrolling list dialog for choosing a title-match belt. Init builds one row per entry in a
 * belt index list, optionally placing a fixed no-title-match row first, and fills the rows from
 * save data or from the current FP progress data. Each frame, Update reads pad input first and
 * mouse input only if the pad consumed nothing, then redraws highlights and moves the scroll
 * position. Choosing a row or cancelling moves seq to End, and GetResult then returns the row
 * index or Cancelled. Awake must run before Init, because Init uses the objects that Awake looks
 * up.
 */
using UnityEngine;

using System.Collections.Generic;

public class Dialog_Select_TitleMatch : MonoBehaviour {

	/// <summary>
	/// Number of rows shown at once; rows scrollTop through scrollTop+7 are visible and receive
	/// colliders.
	/// </summary>
	private const int VisibleButtonNum = 8;
    /// <summary>
    /// Vertical spacing between rows and one scroll step; the button root's y is scrollTop*60 once
    /// the scroll has settled.
    /// </summary>
    private const int ButtonHeight = 60;

    public enum MenuType {
        Normal,
        FirePromoter,
    }

    /// <summary>
    /// Both values are negative, so they cannot collide with the row indices (0 and up) that
    /// GetResult returns on a selection.
    /// </summary>
    public enum Result {
		Cancelled = -1,
		Selecting = -2,
	}

	/// <summary>
	/// BeltSelecting keeps focus on the list, Exit moves focus to the return button, and End stops
	/// all per-frame handling.
	/// </summary>
	private enum Seq {
		BeltSelecting,
		Exit,
		End,
	}

    public static Dialog_Select_TitleMatch inst;


	private PadPort padPort						=  PadPort.Any;

	private Seq seq;
	
	private int           language;
    private MenuType      menuType;

    /// <summary>
    /// Indices into SaveData titleMatch_Data, or into the FP org_belt array when menuType is
    /// FirePromoter.
    /// </summary>
    private List<int>     beltList;
    /// <summary>
    /// Runs parallel to beltList and may be null; a true entry greys the row and blocks its
    /// selection.
    /// </summary>
    private List<bool>    toneDownList;

	private bool          flg_Cancel;
    private bool          hasNonTitleMatch;
    private bool          hasReturnButton;
    /// <summary>
    /// Set by Resume so that the press which reopened the dialog is ignored on the next frame.
    /// </summary>
    private bool          skilpInput;

	/// <summary>
	/// Row index of the chosen button, counted with the no-title-match row included.
	/// </summary>
	private int           selectedBelt;


	private GameObject    prefab_Button;
	private Guide         GuideScript;
	/// <summary>
	/// Remaining distance between the drawn root position and Scroll_Target; Update_Scroll shrinks
	/// it each frame to animate one row step.
	/// </summary>
	private float         Scroll_Offset;
	private float         Scroll_Target;
	private int           scrollTop;
	private int           buttonNum;
	/// <summary>
	/// Indexed by row position; when hasNonTitleMatch is set, slot 0 holds the scene's
	/// no-title-match button and belts start at slot 1.
	/// </summary>
	private BeltListItem[] obj_Button;

	private GameObject    obj_ButtonRoot;
	private GameObject    obj_ItemNameRoot;
    private GameObject    obj_NonTitleMatchButton;
    private GameObject    obj_BG;
	private GameObject    Obj_Return;

	/// <summary>
	/// Row index in obj_Button, not a belt index.
	/// </summary>
	private int           Cursor;

	private ScrollBarController Obj_ScrollBar;
	

	// Use this for initialization
	void Awake () {
		inst = this;

		language = (int)SaveData.GetLanguage();

		// Template that InitButtons clones once per belt.
		prefab_Button = (GameObject)Resources.Load( "Interface/Prefab/Prefab_BeltListItem", typeof(GameObject) );

		obj_ItemNameRoot = transform.Find("Plate_MatchTitle_Title").gameObject;
		obj_ButtonRoot = transform.Find( "BeltList/BeltRoot" ).gameObject;

        obj_NonTitleMatchButton = obj_ButtonRoot.transform.Find("Obj_NoTitleMatch").gameObject;

		obj_BG = transform.Find( "Obj_BackGround" ).gameObject;

		Obj_Return = transform.Find( "Obj_Return" ).gameObject;
        GameObject label = Obj_Return.transform.Find("Label").gameObject;
        Ngui_Lib.setText(label, StringData.ReturnButton[language]);
	}


    /// <summary>
    /// Call order matters: InitButtons needs beltList, and the UpdateButtons variants need the
    /// obj_Button array it builds. The scroll bar and Update_Plane need buttonNum and scrollTop to
    /// be set first.
    /// </summary>
    public void Init(MenuType menu_type, List<int> belt_list, List<bool> tone_down, int init_cur_pos, bool has_non_title, bool has_return_button, bool show_bg) {
		menuType      = menu_type;
        hasNonTitleMatch  = has_non_title;
        hasReturnButton   = has_return_button;
        obj_BG.SetActive(show_bg);

        InitItemName();

		Cursor = init_cur_pos;

		beltList = belt_list;
        toneDownList = tone_down;

        // With a return button and no belts, the dialog opens with focus on the return button,
        // because no belt row exists to focus.
        if(hasReturnButton) {
            if(beltList.Count == 0) {
                seq = Seq.Exit;
            }
        }

        InitButtons();

        if(menuType == MenuType.Normal) {
            UpdateButtons();
        }
        else {
            UpdateButtons_FP();
        }
		scrollTop = 0;
		// Places the initial cursor on the bottom visible row. For example, Cursor 10 gives
		// scrollTop 3, showing rows 3 to 10.
		if ( Cursor >= VisibleButtonNum ) {
			scrollTop = Cursor-VisibleButtonNum+1;
		}

		SetScrollPos( scrollTop );

		Obj_ScrollBar = transform.Find( "ScrollBar_Base" ).gameObject.GetComponent<ScrollBarController>();
		Obj_ScrollBar.Init( null, buttonNum, VisibleButtonNum, 0f );

        if(hasReturnButton == false) {
            Obj_Return.SetActive(false);
        }

		// Applies the first highlight, scroll position and row colliders before the first Update.
		Update_Plane();

        if(hasNonTitleMatch) {
            GameObject objGuide = GameObject.Find("Guide");
            if(objGuide != null) {
                GuideScript = objGuide.GetComponent<Guide>();
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_003_01);
            }
        }
	}

    /// <summary>
    /// Sets the no-title-match row label and the five column headings from the language-indexed
    /// StringData table, using columns 0 to 5.
    /// </summary>
    public void InitItemName() {
        GameObject label = obj_NonTitleMatchButton.transform.Find("Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 0]);

        label = obj_ItemNameRoot.transform.Find("Obj_TitleName/Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 1]);

        label = obj_ItemNameRoot.transform.Find("Obj_BeltData/Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 2]);
        
        label = obj_ItemNameRoot.transform.Find("Obj_Style/Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 3]);

        label = obj_ItemNameRoot.transform.Find("Obj_MatchFormat/Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 4]);

        label = obj_ItemNameRoot.transform.Find("Obj_WrestlerName/Label").gameObject;
        Ngui_Lib.setText(label, StringData.BeltSelect_ItemName[language, 5]);
    }

    /// <summary>
    /// Rows are stacked downward from y 191 in steps of ButtonHeight. The no-title-match row reuses
    /// an existing scene object, which is widened and given a collider, and it takes the top
    /// position. For example, hasNonTitleMatch with 2 belts gives buttonNum 3, with belts at y 131
    /// and 71.
    /// </summary>
    public void InitButtons() {
		buttonNum = beltList.Count;
        if(hasNonTitleMatch) {
            buttonNum++;   //タイトル統一戦の場合は、メニューにノーコンテストを入れる必要があるので。
        }

		obj_Button = new BeltListItem[buttonNum];

		Vector3 pos = new Vector3( 0, 191, 0 );
		int j = 0;

        if(hasNonTitleMatch) {
            obj_NonTitleMatchButton.SetActive(true);
            obj_Button[j] = obj_NonTitleMatchButton.GetComponent<BeltListItem>();
            UIWidget widget = obj_Button[j].gameObject.GetComponent<UIWidget>();
            widget.width = 1058;
            Ngui_Lib.AddBoxCollider(obj_Button[j].gameObject, -30);
            pos.y -= ButtonHeight;
            j++;
        }
        else {
            obj_NonTitleMatchButton.SetActive(false);
        }

		for ( int i = 0;  i < beltList.Count;  i++,j++ ) {
			GameObject tmpObj = (GameObject)Instantiate( prefab_Button, obj_ButtonRoot.transform );
			obj_Button[j] = tmpObj.GetComponent<BeltListItem>();
			tmpObj.SetActive( true );
			tmpObj.transform.localPosition = pos;
			tmpObj.transform.localScale = Vector3.one;
			pos.y -= ButtonHeight;

            // toneDownList is indexed by belt position i, not by row position j.
            if(toneDownList != null) {
                if(toneDownList[i] == true) {
                    obj_Button[j].SetBeltButtonColor(Color.grey);
                }
            }
		}
	}

	public void SetPadPort(PadPort pad) {
		padPort = pad;
	}
	
	public void SetCursorPos( int pos ) {
		Cursor = pos;
	}

	
	/// <summary>
	/// Callers poll this method; it returns Selecting until seq reaches End. After that,
	/// selectedBelt is a row index, so with a no-title-match row, 0 means no title and belt i is at
	/// i+1.
	/// </summary>
	public int GetResult() {
		switch ( seq ) {
		case Seq.BeltSelecting:
		case Seq.Exit:
			return (int)Result.Selecting;
		case Seq.End:
		default:
			if ( flg_Cancel ) {
				return (int)Result.Cancelled;
			}
			return selectedBelt;
		}
	}

	/// <summary>
	/// Reopens the list without touching Cursor, so the previous row stays highlighted.
	/// </summary>
	public void Resume() {
        skilpInput = true;
        seq = Seq.BeltSelecting;
		flg_Cancel = false;
		selectedBelt = -1;
	}
	


	public void SetCancel() {
		flg_Cancel = true;
		End();
	}
	
	void End() {
		seq = Seq.End;
	}


	
	//************************************************
	//	Normal
	//************************************************

	private void UpdateReturnButton( bool sw ) {
		if (sw) {
			Ngui_Lib.ChangeTexture(Obj_Return, "button_012_rect_active");
		} else {
			Ngui_Lib.ChangeTexture(Obj_Return, "button_012_rect_off");
		}
	}
	
	/// <summary>
	/// Jumps the root straight to the row position with no animation, because Scroll_Offset is
	/// zeroed.
	/// </summary>
	private void SetScrollPos( int top ) {
		scrollTop = top;
		Scroll_Target = top * ButtonHeight;
		Vector3 pos = obj_ButtonRoot.transform.localPosition;
		pos.y = Scroll_Target;
		obj_ButtonRoot.transform.localPosition = pos;
		Scroll_Offset = 0;		
	}
	
	/// <summary>
	/// Draws the root at Target minus Offset, then scales Offset by 0.6. A 60-unit step shrinks to
	/// 36, 21.6 and so on, and drops below 0.1 after about 13 frames, at which point it is zeroed.
	/// </summary>
	private void Update_Scroll() {
		if( Mathf.Abs(Scroll_Offset) < 0.1f ) {
			Scroll_Offset = 0;
			return;
		}
		float y = Scroll_Target - Scroll_Offset;
		Vector3 pos = obj_ButtonRoot.transform.localPosition;
		pos.y = y;
		obj_ButtonRoot.transform.localPosition = pos;
		Scroll_Offset *= 0.6f;
	}
	
	/// <summary>
	/// Only visible rows keep colliders, so mouse hits cannot land on rows that are scrolled out of
	/// view.
	/// </summary>
	private void Update_ScrollBar() {
		for ( int i = 0; i < buttonNum; i++ ) {
			if ( i >=  scrollTop  &&  i < (scrollTop+VisibleButtonNum) ) {
				Ngui_Lib.ChangeWidgetCollider( obj_Button[i].gameObject,  true );
			} else {
				Ngui_Lib.ChangeWidgetCollider( obj_Button[i].gameObject,  false );
			}
		}

		Obj_ScrollBar.UpdateKnobPos( scrollTop );
	}

	/// <summary>
	/// A row is highlighted only in BeltSelecting, so nothing is lit while the return button has
	/// focus. The method then scrolls by at most one row per call to bring Cursor into view, except
	/// that jumping to the first or last row snaps scrollTop there directly.
	/// </summary>
	private void Update_Plane() {
		for ( int i = 0; i < buttonNum; i++ ) {
			bool select = false;
			if ( i == Cursor ) {
				if ( seq == Seq.BeltSelecting ) {
					select = true;
				}
			}
			obj_Button[i].UpdateButtonImage(select);
		}
		
		if ( Cursor < scrollTop ) {
			if ( Cursor == 0 ) {
				scrollTop = 0;
				Scroll_Target = scrollTop*ButtonHeight;
				Scroll_Offset = -ButtonHeight;
			} else {
				scrollTop--;
				if ( scrollTop < 0 ) {
					scrollTop = 0;
				} else {
					Scroll_Target = scrollTop*ButtonHeight;
					Scroll_Offset = -ButtonHeight;
				}
			}
		} else if ( Cursor >= scrollTop+VisibleButtonNum ) {
			// Wrapping to the last row sets scrollTop to buttonNum-8. For example, 20 rows gives
			// 12, and the animation still starts one row away.
			if ( Cursor == buttonNum-1 ) {
				scrollTop = buttonNum-VisibleButtonNum;
				Scroll_Target = scrollTop*ButtonHeight;
				Scroll_Offset = ButtonHeight;
			} else {
				scrollTop++;
				if ( scrollTop+VisibleButtonNum >= buttonNum ) {
					scrollTop = buttonNum-VisibleButtonNum;
				} else {
					Scroll_Target = scrollTop*ButtonHeight;
					Scroll_Offset = ButtonHeight;
				}
			}
		}
		
		Update_ScrollBar();
	}
    
    /// <summary>
    /// Row i+start_idx shows belt beltList[i] from the save data: its image, title, weight class,
    /// tag type and current holder.
    /// </summary>
    private void UpdateButtons() {
        int start_idx = 0;
        if(hasNonTitleMatch) { start_idx = 1; }

        for(int i = 0; i < (beltList.Count); i++) {
            TitleMatch_Data data = SaveData.inst.titleMatch_Data[beltList[i]];

            BeltListItem item = obj_Button[i + start_idx];
            item.UpdateBeltImage(data);
            item.SetText(data.titleName, StringData.WeightClass[language, (int)data.weightClass], StringData.TagType[language, (int)data.playerNum], data.GetCurrentTitleHolderName_WithOrdinalNumber());
        }
    }

    /// <summary>
    /// Same row filling as UpdateButtons, but the belt data comes from the current FP progress
    /// data.
    /// </summary>
    private void UpdateButtons_FP() {
        int start_idx = 0;
        if(hasNonTitleMatch) { start_idx = 1; }

        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();

        for(int i = 0; i < (beltList.Count); i++) {
            int beltIdx = beltList[i];
            TitleMatch_Data titleData = fp_data.org_belt[beltIdx].data;

            BeltListItem item = obj_Button[i + start_idx];
            item.UpdateBeltImage(titleData);

            string curHolder = titleData.GetCurrentTitleHolderName_WithOrdinalNumber();
            item.SetText(titleData.titleName, StringData.WeightClass[language, (int)titleData.weightClass], StringData.TagType[language, (int)titleData.playerNum], curHolder);
        }
    }

	void Set_Label( GameObject obj, string text ) {
		UILabel label = obj.GetComponent<UILabel>();
		label.text = text;
	}

	void BeltSelected( int idx ) {
		selectedBelt = idx;
		End();
	}



    /// <summary>
    /// Converts the row index to a belt index by removing the no-title-match offset. The
    /// no-title-match row maps to -1 and is always selectable. For example, with that row present,
    /// row 3 checks toneDownList[2].
    /// </summary>
    private bool IsSelectable(int cur_pos) {
        int pos;
        if(hasNonTitleMatch) {
            pos = cur_pos - 1;
        }
        else {
            pos = cur_pos;
        }

        if(pos >= 0) {
            if(toneDownList != null) {
                if(toneDownList[pos] == true) {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true when a key was consumed, so Update skips mouse input for that frame. Only the
    /// first matching action in the order cancel, up, down, confirm is handled.
    /// </summary>
    private bool Update_UserInput() {
        if (skilpInput) {
            skilpInput = false;
            return false;
        }

        if ( GamePadMan.GetButtonDown( padPort, ButtonAct.Cancel ) ) {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
            // With a return button, cancel only moves focus there; without one, it ends the dialog
            // as cancelled.
            if(hasReturnButton) {
                seq = Seq.Exit;
            }
            else {
                flg_Cancel = true;
                End();
            }
            return true;
        }

        // Moving up past row 0 wraps to the last row, or moves focus to the return button with
        // Cursor held at 0.
        if ( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorUp ) ) {		        // Up
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Cursor--;
			if ( Cursor < 0 ) {
                if(hasReturnButton) {
                    Cursor = 0;
                    seq = Seq.Exit;
                }
                else {
                    Cursor = buttonNum -1;
                }
			}
            return true;
		}
		
		// Moving down past the last row wraps to row 0, or moves focus to the return button with
		// Cursor held on the last row.
		if ( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorDown ) ) {		// Down
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Cursor++;
			if ( Cursor >= buttonNum ) {
                if(hasReturnButton) {
                    Cursor = buttonNum-1;
                    seq = Seq.Exit;
                }
                else {
                    Cursor = 0;
                }
			}
            return true;
		}
		
		// Confirming on a greyed row consumes nothing and returns false, so mouse handling still
		// runs this frame.
		if ( GamePadMan.GetButtonDown( padPort, ButtonAct.Confirm ) ) {				// Enter
           if(IsSelectable(Cursor)) { 
              Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
                BeltSelected( Cursor );
                return true;
			}
		}

        return false;
	}
	
	/// <summary>
	/// Handles pad input while the return button has focus, reading PadPort.Any rather than
	/// padPort. Up sets Cursor to beltList.Count-1 and Down sets it to 0; both go through Resume,
	/// so the next frame's input is skipped. With an empty list, both directions are consumed
	/// without any change.
	/// </summary>
	private bool PadControl_Exit() {
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {			// Up
			if ( beltList.Count <= 0 ) {
				return true;
			}
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Resume();
			SetCursorPos( beltList.Count-1 );
			seq = Seq.BeltSelecting;
			return true;
		}

		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {		// Down
			if ( beltList.Count <= 0 ) {
				return true;
			}
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Resume();
			SetCursorPos( 0 );
			seq = Seq.BeltSelecting;
			return true;
		}

		// Confirm and cancel both end the dialog as cancelled while the return button has focus.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm )  ||  GamePadMan.IsCancelButtonPushed( PadPort.Any ) ) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			flg_Cancel = true;
			End();
            return true;
		}

        return false;
	}

	/// <summary>
	/// Acts only when the list is longer than the visible area; scrolling up lowers scrollTop. At
	/// either limit, scrollTop is clamped and the method returns with no sound or animation. For
	/// example, with 12 rows and scrollTop 4, scrolling down gives 5, which is clamped back to 4.
	/// </summary>
	private void ScrollWheel() {
		if ( buttonNum <= VisibleButtonNum ) {
			return;
		}

		float scroll = Input.GetAxis("Mouse ScrollWheel");
		if ( scroll == 0 ) {
			return;
		}

		seq = Seq.BeltSelecting;

		if ( scroll > 0 ) {
			scrollTop--;
		} else {
			scrollTop++;
		}

		if ( scrollTop < 0 ) {
			scrollTop = 0;
			return;
		}

		if ( scrollTop+VisibleButtonNum > buttonNum ) {
			scrollTop = buttonNum-VisibleButtonNum;
			return;
		}

		// Keeps the cursor inside the new visible window before the scroll animation starts.
		ModCursorPos_OutOfScrollRange();

    	Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

		Scroll_Target = ButtonHeight*scrollTop;
		if ( scroll > 0 ) {
			Scroll_Offset = -ButtonHeight;
		} else {
			Scroll_Offset = ButtonHeight;
		}
	}

	/// <summary>
	/// Linear search of the rows for the object under the mouse; returns -1 when nothing, or
	/// something other than a row, is hit.
	/// </summary>
	public int GetMouseHitItem() {
		if ( !Menu_MouseInput.Check_HitObject() ) {
			return -1;
		}
		for ( int i = 0; i < buttonNum; i++ ) {
			if ( obj_Button[i].gameObject == Menu_MouseInput.GetHiTObject() ) {
				return i;
			} 
		}
		return -1;
	}

	private void Mouse_Input() {
		// Right click with a return button first moves focus to the return button and cancels on
		// the second click; without a return button, it cancels at once.
		if ( Input.GetMouseButtonDown(1) ) {
            if (hasReturnButton) {
                if (seq == Seq.BeltSelecting) {
                    seq = Seq.Exit;
                }
                else if (seq == Seq.Exit) {
                    flg_Cancel = true;
                    End();
                }
            }
            else {
                flg_Cancel = true;
                End();
            }
            return;
		}

		// While the scroll bar is being dragged, the drag takes all mouse handling for the frame.
		if ( Mouse_Drag_Input() ) {
			return;
		}

		if ( !Menu_MouseInput.Check_HitObject() ) {
			return;
		}
		
		var tmpObj =  Menu_MouseInput.GetHiTObject();
		
		// Pressing on the scroll bar starts a drag and returns focus to the list.
		if ( Obj_ScrollBar.IsHit( tmpObj ) ) {
			if ( Input.GetMouseButton(0) ) {
                
				Obj_ScrollBar.StartDrag();
			}
			seq = Seq.BeltSelecting;
			return;
		}
		
		int hitButton = GetMouseHitItem();
		if ( hitButton >= 0 ) {
			// Confirms the current Cursor rather than hitButton; Cursor follows the hovered row
			// only after the mouse has moved.
			if ( Input.GetMouseButtonDown(0) ) {	// 選択確定（マウス：左ボタン）
                if (IsSelectable(Cursor)) {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    seq = Seq.BeltSelecting;
                    BeltSelected(Cursor);
                }
                return;
			} else {
				// The wheel is read only while the pointer is over a row.
				ScrollWheel();
				if ( MouseMoveChecker.IsMoved() ) {
					seq = Seq.BeltSelecting;
					if ( Cursor != hitButton ) {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
						Cursor = hitButton;
					}
				}
			}
		}

		// Clicking the return button cancels; hovering over it after mouse movement moves focus to
		// it.
		if ( tmpObj == Obj_Return ) {
			if ( Input.GetMouseButtonDown(0) ) {	// 選択確定（マウス：左ボタン）
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				SetCancel();
				return;
			} else {
				if (MouseMoveChecker.IsMoved() && seq != Seq.Exit) {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					seq = Seq.Exit;
				}
			}
		}
	}
	
	/// <summary>
	/// Clamps Cursor into the visible window. For example, with scrollTop 5, Cursor 3 becomes 5 and
	/// Cursor 14 becomes 12.
	/// </summary>
	private void ModCursorPos_OutOfScrollRange() {
		if ( Cursor < scrollTop ) {
			Cursor = scrollTop;
		}
		if ( Cursor >= scrollTop+VisibleButtonNum ) {
			Cursor = scrollTop+VisibleButtonNum-1;
		}
	}

	/// <summary>
	/// While the button is held, scrollTop comes from the bar's drag position, and a change
	/// animates one row toward the new position. Returns true to consume the frame. On release, it
	/// ends the drag and returns false so the rest of mouse handling runs in the same frame.
	/// </summary>
	private bool Mouse_Drag_Input() {
		if ( !Obj_ScrollBar.IsDragging() ) {
			return false;
		}

		if ( Input.GetMouseButton(0) ) {
			int oldTop = scrollTop;
			scrollTop = Obj_ScrollBar.Drag();
			if ( oldTop != scrollTop ) {
				ModCursorPos_OutOfScrollRange();

				Scroll_Target = scrollTop*ButtonHeight;
				if ( oldTop > scrollTop ) {
					Scroll_Offset = -ButtonHeight;
				} else {
					Scroll_Offset = ButtonHeight;
				}
			}
			Obj_ScrollBar.UpdateKnobPos( scrollTop );
			return true;
		}

		Obj_ScrollBar.EndDrag();	
		return false;
	}




    // Update is called once per frame
    void Update () {
		// Update_Plane and Update_Scroll run after input in both active states, so highlights and
		// scrolling follow any change to Cursor or focus made this frame.
		switch ( seq ) {
		case Seq.BeltSelecting:
            UpdateReturnButton(false);
            if (Update_UserInput() == false) {
                Mouse_Input();
            }
			Update_Plane();
			Update_Scroll();
			break;
		case Seq.Exit:
            UpdateReturnButton(true);
			if ( PadControl_Exit() == false) {
                Mouse_Input();
            }
			Update_Plane();
			Update_Scroll();
			break;
		case Seq.End:
		default:
			break;
		}
	}
}
