/*
 * Builds and drives an eight-plate tournament list for a match menu. Start loads three prefabs one
 * after another, lays out the plates and hands booking or saved progress data to the
 * Generate_Tournament component added in Awake, which draws the names and handles scrolling. The
 * owner picks a mode with SetMode and then calls UpdateMenu to poll mouse and pad input. Input
 * handlers store a pending Result that GetResult or GetResult_Swap hands out once before resetting
 * it to Selecting. A plate index maps to match card index / 2 and corner index % 2, which is how
 * selectedEntry and swap picks are decoded.
 */
using UnityEngine;
using System.Collections;

public class FP_TournamentTable : MonoBehaviour {

	/// <summary>
	/// Eight plates, four cards with two corners each; the i*2 + j plate numbering used throughout
	/// depends on this.
	/// </summary>
	const int	MaxEntries	= 8;

	public static FP_TournamentTable inst		= null;

	/// <summary>
	/// Set in the Inspector. Booking reads data from the booking scene and enables entry removal
	/// with X; any other value reads results from saved progress.
	/// </summary>
	[SerializeField] FP_MatchMenuType	menuType	;
    /// <summary>
    /// Index into the localized guide-text arrays, read once in Awake.
    /// </summary>
    int     		language                    ;

	// 対戦表の要素一枠ずつのプレハブ
	GameObject					preafab_EntryPlate		= null;
	GameObject					prefab_Title_Name		= null;
	GameObject					prefab_SwapArrow		= null;

	// 全プレート用のアドレス保管配列
	public GameObject[]			Obj_EntryPlate			;

	/// <summary>
	/// Kept so the swap arrow can later be created under the same parent as the plates.
	/// </summary>
	GameObject					Obj_ParentPlate			;
	GameObject					Obj_MarkTop				;
	UILabel						text_TournamentTitle	;

	public enum Mode {
		Idle,
		CardSelect,
		DeleteEntry,
		SwapEntry,
	}

	public enum Result {
		Selecting,
		DeleteEntry,
		ChangeFocus,
		Cancelled,
		Decided,
	}

	public struct SwapEntry {
		public int			cardIdx;
		public CornerSide	corner;

		public void Set(SwapEntry src)
		{
			cardIdx = src.cardIdx;
			corner  = src.corner;
		}
	}

	/// <summary>
	/// Each mode selects which input handler UpdateMenu runs.
	/// </summary>
	Mode						mode						= Mode.CardSelect;
	Result						result;

	/// <summary>
	/// Plate under the mouse this frame, or -1 when none.
	/// </summary>
	int							mouse_pos					;
	/// <summary>
	/// Plate under the mouse on the previous check; a difference from mouse_pos is what moves the
	/// cursor on hover.
	/// </summary>
	int							preMouse_pos				= -1;	

	/// <summary>
	/// Highlighted plate, 0 to 7, wrapping at both ends when moved by the pad.
	/// </summary>
	public int					curPos						;
	public	bool				isInitialized				;

	/// <summary>
	/// Plate index in card*2 + corner form; GetResult splits it back apart.
	/// </summary>
	int							selectedEntry				;

	// 選手全員のアドレス保管用
	GameObject					Obj_TitleMatch_Name 		;
	Dialog_Title_Name			script_title_name			;

	/// <summary>
	/// Holds -1 while nothing has been picked or after a cancel.
	/// </summary>
	public int					Check_SelectCursor_Pos		= -1;			// カーソル選択画面へ移動した場所を保存

	/// <summary>
	/// The two picks from a swap; cardIdx -1 with corner Unknown means nothing was chosen.
	/// </summary>
	SwapEntry[]					swapEntry					= new SwapEntry[2];

	bool						flg_SelectCursor			;				// 部分的なカーソル移動
	SwapArrow					script_SwapArrow			;				// Swap時のプレート移動カーソル参照
	/// <summary>
	/// When true, X in booking mode sets no result, and CardSelect shows the confirmation guide
	/// text.
	/// </summary>
	bool						_alreadyEnd					;

	// ----------------------------

	void Awake ()
	{
		inst				= this;
        language            = (int)SaveData.GetLanguage();

		// Attached before Start runs, because Set_TournamentList reaches the layout helper through
		// Generate_Tournament.inst.
		gameObject.AddComponent<Generate_Tournament>();
		Obj_EntryPlate		= new GameObject[ MaxEntries ];
		Obj_MarkTop			= GameObject.Find ("UI_Root/UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top");
		// Stays hidden until Set_TournamentList has placed it.
		Obj_MarkTop.SetActive	( false );

		// Cleared here and set only at the end of Start, so callers can wait for the asynchronous
		// loading to finish.
		isInitialized		= false;
	}

	IEnumerator Start ()
	{
		// The component stays disabled until the prefabs are loaded and the plates exist.
		enabled		= false;

		ResourceRequest	req;
		// プレハブの読み込み
		req 			= Resources.LoadAsync ("Interface/Prefab/prefab_EntryPlate",typeof(GameObject));
		// Polls one frame at a time; each of the three loads waits for the previous one to finish.
		while( req.isDone == false )
        {
			yield return 0 ;
		}
		preafab_EntryPlate	= req.asset as GameObject ;

		req				= Resources.LoadAsync( "Interface/Prefab/prefab_Title_Name", typeof(GameObject) );
		while( req.isDone == false )
		{
			yield return 0;
		}
		prefab_Title_Name		= req.asset as GameObject;

		req				= Resources.LoadAsync( "Interface/Prefab/prefab_SwapArrow", typeof(GameObject) );
		while( req.isDone == false )
		{
			yield return 0;
		}
		prefab_SwapArrow		= req.asset as GameObject;

		curPos				= 0;

		// Plates are instantiated from the entry-plate prefab, so the list can only be built after
		// all loads are done.
		Set_TournamentList();

		// The title label is optional; if this path is missing the title text is left unset.
		GameObject obj		= GameObject.Find("UI_Root/UI_Camera/prefab_Title_Name/BasePlane/Label");
		if( obj != null )
		{
			text_TournamentTitle		= obj.GetComponent<UILabel>();
			text_TournamentTitle.text	= GetTournamentName();
		}

		isInitialized		= true;

		enabled				= true;
	}

	public void SetAlreadyEnd( bool already )
	{
		_alreadyEnd	= already;
	}

	/// <summary>
	/// Destroys every plate and the layout component; the plate slots are nulled so later loops
	/// over them hit nothing.
	/// </summary>
	void Delete_Element ()
	{
		for( int i=0; i < MaxEntries; i++ )
		{
			Destroy( Obj_EntryPlate [i] );
			Obj_EntryPlate [i] = null;
		}
		Destroy( Generate_Tournament.inst );
	}

	/// <summary>
	/// Redraws the bracket for 8 entries and 4 first-round cards, passing null instead of a
	/// win-count table.
	/// </summary>
	void Set_Wrestler()
	{
		Generate_Tournament.inst.Delete_Object();
		int list_max		= MaxEntries;
		int pull_max		= 4;
		Generate_Tournament.inst.Create_FinalTournament( list_max, pull_max, null );
	}

	// マッチ勝者から 32 人表に出力された entry 番を返す
	int GetWinnerEntryIdx( int card_idx )
	{
		// Finds which first-round plate the winner of a later card came from. Example: if card 4
		// was won by the red corner and those members match corner 0 of card 1, the result is 1*2
		// + 0 = 2. Returns -1 when no first-round side matches.
		FP_ProgressData				data	= FP_ProgressData.GetCurrent();
		FP_MatchData				mData	= data.myMatchBookingData.matchList[ card_idx ];
		CornerSide					winSide	= CornerSide.Unknown;

		switch( mData.matchResult )
		{
		case FP_MatchResult.BlueWin: winSide = CornerSide.Blue; break;
		case FP_MatchResult.RedWin:  winSide = CornerSide.Red;  break;
		}
		// Draws and undecided results have no winner to trace back.
		if( winSide == CornerSide.Unknown )		return -1;

		// 前試合で対象になるカードを検索する
		for( int i=0; i < 4; i++ )
		{
			FP_MatchData			bfData	= data.myMatchBookingData.matchList[ i ];

			for( int j=0; j < 2; j++ )
			{
				if( (data.myMatchBookingData.IsSameMembers( card_idx, winSide, i, (CornerSide)j ) ) )
				{
					return ( i*2 + j );
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts wins per plate: one for winning a first-round card 0 to 3, and one more for each card
	/// 4 to 6 whose winner traces back to that plate. Example: a plate that won card 0 and then
	/// card 4 ends with 2. Only slots 0 to 7 of the 32 can be filled.
	/// </summary>
	void MakeMatchResultTbl()
	{
		int[]					tbl = new int[32];
		FP_ProgressData			data = FP_ProgressData.GetCurrent();

		for( int i=0; i < 4; i++ )
		{
			FP_MatchData			mData	= data.myMatchBookingData.matchList[i];

			switch( mData.matchResult )
			{
			case FP_MatchResult.BlueWin: tbl[ i*2 ]++;		break;
			case FP_MatchResult.RedWin:  tbl[ i*2 + 1 ]++;	break;
			case FP_MatchResult.Unknown:
			case FP_MatchResult.Draw:
				break;
			}
		}

		// Cards 4 through 6 inclusive; a card whose winner cannot be traced adds nothing.
		for( int i=4; i <= 6; i++ )
		{
			int entry = GetWinnerEntryIdx( i );
			if( entry < 0 ) continue;

			tbl[ entry ]++;
		}

		Generate_Tournament.inst.Delete_Object();
		Generate_Tournament.inst.Create_FinalTournament( MaxEntries, 4, tbl );
	}

	void Set_TournamentList()
	{
		// Plates are stacked downward 60 units apart starting at y = -120, so plate 7 sits at y =
		// -540.
		GameObject parent			= GameObject.Find("UI_Camera/Scroll_List/Corner_Left_Base" );
		Vector3 pos					= new Vector3 ( 0f, -120f, 0f );
		Vector3 set_elem_width		= new Vector3 ( 0f, 60f, 0f );
		for( int i=0; i < MaxEntries ; i ++ )
		{
			GameObject go	= Obj_EntryPlate [i] = Instantiate ( preafab_EntryPlate, parent.transform );
			go.name					= "Plate" + (i + 1);
			go.transform.localPosition = pos;
			go.transform.localScale	= Vector3.one;
			// The collider lets a mouse hit be matched against the references in Obj_EntryPlate.
			Ngui_Lib.AddBoxCollider( go , 0f );
			pos						-= set_elem_width;
		}

		if( menuType == FP_MatchMenuType.Booking )
		{
			Generate_Tournament.inst.Init_Tournament_FP( FP_MatchMenuScene_Tournament.inst.matchBookingData );
			Set_Wrestler();
		}
		else
		{
			FP_ProgressData		progress		= FP_ProgressData.GetCurrent();
			Generate_Tournament.inst.Init_Tournament_FP( progress.myMatchBookingData );
			MakeMatchResultTbl();

			// While matches remain, the cursor starts on the index the scene reports for the next
			// match; otherwise it stays at 0.
			if( progress.myMatchBookingData.IsAllMatchesFinished() == false )
			{
				curPos	= FP_MatchMenuScene_Tournament.inst.GetNextMatchCardIdx();
			}
		}

		// Must run after curPos is final so the highlight and scroll position match it.
		Generate_Tournament.inst.UpdateEntryPlate( curPos );

		Obj_ParentPlate				= parent;

		Obj_MarkTop.SetActive ( true );
		Obj_MarkTop.transform.localPosition = Generate_Tournament.inst.Get_TopPosition();

	}

	public void Set_Active( bool flg )
	{
		Generate_Tournament.inst.SetActiveEntryPlates( flg, curPos );
	}

	// パッド操作
	void PadControl()
	{
		if (menuType == FP_MatchMenuType.Booking) {
			// X ボタンでエントリを外す
			if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.XButton)) {
				// In booking mode X and Y are checked before anything else and return either way,
				// so that frame ignores cursor and confirm input even when _alreadyEnd blocks the
				// removal.
				if (_alreadyEnd == false) {
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					selectedEntry = curPos;
					SetResult (Result.DeleteEntry);
				}
				return;
			} else if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.YButton)) {
				return;
			}
		}

		// The remaining inputs form one else-if chain, so at most one takes effect per frame:
		// left/right, confirm, cancel, up, then down. Left or right only reports ChangeFocus and
		// does not move the plate cursor.
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) || GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			result	= Result.ChangeFocus;
		}

		else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			selectedEntry	= curPos;
			SetResult( Result.Decided );
		}
		else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// When auto-progress is on, the first cancel only turns it off; a second cancel ends
			// the selection.
			if( Org_GlobalParam.flg_OM_AutoProgress )
			{
				Org_GlobalParam.flg_OM_AutoProgress	= false;
				FP_MatchMenu.inst.UpdateByeButton();
			}
			else
			{
				End_EntrySelect();
				SetResult( Result.Cancelled );
			}
		}
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			curPos	--;
			if( curPos < 0 ) curPos = MaxEntries - 1;
						
			// Scroll_Rect_Top is sampled before the update so a scroll can be detected and the
			// hover index shifted by the same amount. Example: hovering plate 3 while the top
			// moves from 0 to 2 gives mouse_pos 5.
			int old					= Generate_Tournament.inst.Scroll_Rect_Top;
			
			Generate_Tournament.inst.UpdateEntryPlate( curPos );
			
			if( old != Generate_Tournament.inst.Scroll_Rect_Top )
			{
				// With the mouse cursor held in place, the hover index and scroll flag are left
				// unchanged.
				if( Menu_MouseInput.flg_keep_cursor == true )	return;
				
				// While this flag is set, MouseControl returns false at once, so hover cannot
				// fight the scroll.
				Generate_Tournament.inst.flg_change_mouse_pos = true;
				if( mouse_pos != -1 )
					mouse_pos	= mouse_pos - old + Generate_Tournament.inst.Scroll_Rect_Top;
			}
		}
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			curPos	++;
			if( curPos >= MaxEntries ) curPos = 0;

			int old					= Generate_Tournament.inst.Scroll_Rect_Top;

			Generate_Tournament.inst.UpdateEntryPlate( curPos );

			if( old != Generate_Tournament.inst.Scroll_Rect_Top )
			{
				if( Menu_MouseInput.flg_keep_cursor == true )	return;
				
				Generate_Tournament.inst.flg_change_mouse_pos = true;
				if( mouse_pos != -1 )
					mouse_pos	= mouse_pos -  old + Generate_Tournament.inst.Scroll_Rect_Top;
			}
		}
	}

	void PadControl_DeleteEntry()
	{
		// ○ボタンで決定
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
		{
			// Cursor handling matches PadControl, but there are no booking X/Y keys and no
			// left/right; a mouse click is the last fallback.
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			selectedEntry	= curPos;
			SetResult( Result.Decided );
		}
		// ×ボタンでキャンセル
		else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			End_EntrySelect();
			SetResult( Result.Cancelled );
		}
		// ↑ボタンを押すとプレートはデクリメントされる
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			curPos	--;
			if( curPos < 0 ) curPos = MaxEntries - 1;
			
			int old					= Generate_Tournament.inst.Scroll_Rect_Top;
			
			Generate_Tournament.inst.UpdateEntryPlate( curPos );

			if( old != Generate_Tournament.inst.Scroll_Rect_Top )
			{
				if( Menu_MouseInput.flg_keep_cursor == true )	return;
				
				Generate_Tournament.inst.flg_change_mouse_pos = true;
				if( mouse_pos != -1 )
					mouse_pos	= mouse_pos - old + Generate_Tournament.inst.Scroll_Rect_Top;
			}
		}
		// ↓ボタンを押すとプレートはインクリメントされる
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			curPos++;
			if( curPos >= MaxEntries ) curPos = 0;
			
			int old					= Generate_Tournament.inst.Scroll_Rect_Top;
			
			Generate_Tournament.inst.UpdateEntryPlate( curPos );
			
			if( old != Generate_Tournament.inst.Scroll_Rect_Top )
			{
				if( Menu_MouseInput.flg_keep_cursor == true )	return;
				
				Generate_Tournament.inst.flg_change_mouse_pos = true;
				if( mouse_pos != -1 )
					mouse_pos	= mouse_pos -  old + Generate_Tournament.inst.Scroll_Rect_Top;
			}
		}
		else if( MouseControl() )
		{
			// カードを選択した場合の処理
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// MouseControl returns true only for a left click on a plate, and by then it has
			// already stored selectedEntry.
			SetResult( Result.Decided );
		}
	}

	public bool IsHitMouse()
	{
	    // True when the mouse is over a plate other than the one recorded last; calling it resets
	    // both mouse indices to -1 when nothing is hit.
	    int idx = GetCard_MouseHits();
		return ( idx != preMouse_pos && idx >= 0 );
	}

	// マウスカーソルが当たっている entry 番号を返す
	int GetCard_MouseHits()
	{
		// Returns -1 both for no hit and for a hit on something that is not a plate, but only the
		// no-hit case clears mouse_pos and preMouse_pos.
		if( Menu_MouseInput.Check_HitObject() == false )
		{
			mouse_pos = -1 ;
			preMouse_pos = -1;
		    return -1;
		}

		GameObject obj				= Menu_MouseInput.GetHiTObject();
		for( int i=0; i < MaxEntries; i++ ) {
			if( Obj_EntryPlate[ i ] == obj ) return i;
		}

		return -1;
	}

	/// <summary>
	/// Returns true only for a left click on a plate. In that case UpdateMenu skips pad input for
	/// the frame.
	/// </summary>
	public bool MouseControl()
	{
		// スクロール中は何もしない
		if( Generate_Tournament.inst.flg_change_mouse_pos )
			return false;	

		preMouse_pos				= mouse_pos;
		mouse_pos					= GetCard_MouseHits();

		if ( mouse_pos < 0 )	return false;
		
		// A click decides immediately, first moving the cursor to the clicked plate if needed.
		if( Input.GetMouseButtonDown( 0 ) ) /// 左クリックを押したら
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			if( curPos != mouse_pos )
			{
				curPos				= mouse_pos;
				Generate_Tournament.inst.UpdateEntryPlate( curPos );
			}
			selectedEntry			= curPos;
			SetResult( Result.Decided );			
			return true;
		}
		else
		{
			// Without a click the wheel input is forwarded to the layout helper, and the code goes
			// on to the hover check below.
			Generate_Tournament.inst.ScrollWheel();
		}

		// Hover moves the cursor only when the hovered plate changes, so a cursor moved by the pad
		// is not pulled back while the mouse rests.
		if( mouse_pos != preMouse_pos )
		{
			if( curPos != mouse_pos )
			{
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				curPos				= mouse_pos;
				Generate_Tournament.inst.UpdateEntryPlate( curPos );
			}
		}
		return false;
	}

	public bool IsPushMouseAtCard()
	{
		bool					push	= false;
		if( Input.GetMouseButtonDown( 0 ) )
		{
			// Checks the click without touching the cursor, the result or the stored hover index.
			if( GetCard_MouseHits() >= 0 ) push = true;
		}
		return push;
	}

	// カードスワップの初期化
	void InitMode_SwapEntry()
	{
		// 交換選手の初期化
		swapEntry [0].cardIdx = -1;
		swapEntry [0].corner  = CornerSide.Unknown;
		swapEntry [1].cardIdx = -1;
		swapEntry [1].corner  = CornerSide.Unknown;

		// Both picks are reset above; here a SwapArrow is spawned under the plate parent, given
		// every plate position and started at the current cursor. SetMode has already set the
		// mode, and Selecting clears any stale result.
		GameObject go			= Instantiate( prefab_SwapArrow, Obj_ParentPlate.transform );
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale	= Vector3.one;
		script_SwapArrow		= go.GetComponent<SwapArrow>();
		script_SwapArrow.SetPlatePosition( MaxEntries, Obj_EntryPlate );
		script_SwapArrow.SelectCursor	= curPos;	

		mode					= Mode.SwapEntry;
		SetResult( Result.Selecting );
	}
	/// <summary>
	/// Waits while the arrow is active. When it finishes, its two plate picks are turned into card
	/// and corner pairs, or cleared on cancel; the arrow is then removed and the table drops to
	/// Idle. Example: plate 5 becomes card 2, corner 1.
	/// </summary>
	void UpdateSwapCursor()
	{
		if( script_SwapArrow.flg_Active == true )	return;

		if( script_SwapArrow.flg_Cancel == false )
		{
			swapEntry [0].cardIdx	= script_SwapArrow.SelectPlate1 / 2 ;
			swapEntry [0].corner	= (CornerSide)( script_SwapArrow.SelectPlate1 % 2 );
			swapEntry [1].cardIdx	= script_SwapArrow.SelectPlate2 / 2 ;
			swapEntry [1].corner	= (CornerSide)( script_SwapArrow.SelectPlate2 % 2 );
			SetResult( Result.Decided );
		}
		else {
			// 交換選手の初期化
			swapEntry [0].cardIdx = -1;
			swapEntry [0].corner  = CornerSide.Unknown;
			swapEntry [1].cardIdx = -1;
			swapEntry [1].corner  = CornerSide.Unknown;

			SetResult( Result.Cancelled );
		}

		// The cursor and both hover indices are synced to where the arrow stopped, so the next
		// MouseControl sees no false hover change.
		curPos						= script_SwapArrow.SelectCursor;
		mouse_pos					= GetCard_MouseHits();
		preMouse_pos				= mouse_pos;

		Generate_Tournament.inst.Update_EntryName(TagType.Unknown);
		Generate_Tournament.inst.UpdateEntryPlate( curPos );
		Destroy( script_SwapArrow.gameObject );
		script_SwapArrow			= null;
		// In Idle, each UpdateMenu call hides the plates through Set_Active(false).
		SetMode( Mode.Idle );
	}

	// ★マークをプロデュースモードで使用するために作りました
	public void Wakeup_SelectCursor()
	{
		// Uses the same arrow as swapping but in single-select mode. Check_SelectCursor must then
		// be polled until it returns false, and that is when it cleans up.
		GameObject go				= Instantiate( prefab_SwapArrow, Obj_ParentPlate.transform );
		go.transform.localPosition	= Vector3.zero;
		go.transform.localScale		= Vector3.one;
		script_SwapArrow			= go.GetComponent<SwapArrow>();
		flg_SelectCursor			= true;

		script_SwapArrow.SetPlatePosition( MaxEntries, Obj_EntryPlate );
		script_SwapArrow.Set_SelectRectMode( true );

		Check_SelectCursor_Pos		= -1;
	}

	public bool Check_SelectCursor()
	{
		// Returns true while the arrow is still in use. Once it is done, the chosen plate is
		// stored in Check_SelectCursor_Pos, or -1 on cancel; the cursor moves there, the arrow is
		// destroyed and false is returned. It is also false when no select cursor was started.
		if( flg_SelectCursor == false )	return false;
	
		if( script_SwapArrow.flg_Active == true )	return true;
	
		if( script_SwapArrow.flg_Cancel == false )
		{
			Check_SelectCursor_Pos	= script_SwapArrow.SelectCursor;
		}
		else
		{
			Check_SelectCursor_Pos	= -1;
		}

		curPos						= script_SwapArrow.SelectCursor;
		Generate_Tournament.inst.Update_EntryName( TagType.Unknown );
		Generate_Tournament.inst.UpdateEntryPlate( curPos );
		Destroy( script_SwapArrow.gameObject );
		script_SwapArrow			= null;
		flg_SelectCursor			= false;
		return false;
	}

	// UIの生成
	public void Set_TitleMatch_Name( int title_no )
	{
		// Any existing title dialog is destroyed first, so a negative title_no only removes it.
		// Otherwise the name from org_belt[title_no] is shown at y = 286 under the UI camera.
		FP_ProgressData		data		= FP_ProgressData.GetCurrent();
		if( Obj_TitleMatch_Name != null )
		{
			Destroy( Obj_TitleMatch_Name );
			script_title_name		= null;
		}
		if( title_no < 0 )
		{
		  return;
		}

		Obj_TitleMatch_Name				= Instantiate( prefab_Title_Name );
		Obj_TitleMatch_Name.transform.parent			= GameObject.Find( "UI_Root/UI_Camera" ).transform;
		Obj_TitleMatch_Name.transform.localPosition	 	= new Vector3( 0.0f, 286.0f, 0.0f );
		Obj_TitleMatch_Name.transform.localScale	  	= Vector3.one;

		TitleMatch_Data			titleData				= data.org_belt[ title_no ].data;
		string					title_name				= titleData.titleName;
		script_title_name		= Obj_TitleMatch_Name.GetComponent< Dialog_Title_Name >();		
		script_title_name.Set_TitleMatch_Name( title_name );

		Vector3					new_pos					= new Vector3( 55.0f,  -80.0f, 0f );
		script_title_name.Set_TitleMatch_NamePosition( new_pos );
		script_title_name.Set_TitleMatch_FrameSize( 310, 65 );
	}

	// トーナメント名を生成
	string GetTournamentName()
	{
		FP_ProgressData		data		= FP_ProgressData.GetCurrent();
		string				str = "";
        // With no org list the name starts at the month; otherwise the first org's first name
        // comes first.
        if( data.orgList != null ) str = data.orgList[ 0 ].name[ 0 ] + " ";                                                          
		str					+= FP_StringData.GetString_Month( data.date.month )+" ";

        // English gets a plain suffix, and every other language gets the Japanese one.
        if( SaveData.inst.optionSettings.language == Language.EN ) str += "Tournament"; 
		else														str += "興行トーナメント";
		return str;
	}

	// カードエントリーの初期化
	void InitMode_EntrySelect()
	{
		// selectedEntry -1 marks that nothing is chosen yet. If GetResult runs first, it decodes
		// as card 0 and side value -1, because C# integer division and remainder truncate toward
		// zero.
		result					= Result.Selecting;
		selectedEntry			= -1;
		mode					= Mode.DeleteEntry;
	}

	public void End_EntrySelect()
	{
	}

	/// <summary>
	/// The mode is set before the switch so the InitMode helpers run with it in place. CardSelect
	/// also picks the guide text from the booking state or from whether all matches are finished.
	/// </summary>
	public void SetMode( Mode md )
	{
		mode = md;

		switch( mode )
		{
		case Mode.CardSelect:
			Set_Active( true );
			if( menuType == FP_MatchMenuType.Booking ) {
				if( _alreadyEnd == true ) {
					ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText_EntrySelect_BookConfirm[language] );
				} else {
					ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText_EntrySelect_Booking[language] );
				}
			} else {
				FP_ProgressData			progress		= FP_ProgressData.GetCurrent();
				if( progress.myMatchBookingData.IsAllMatchesFinished() ) {
					ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText_EntrySelect_AllMatchFinished[language] );
				} else {
					ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText_EntrySelect_TournamentMatch[language] );
				}
			}
			break;
		case Mode.DeleteEntry:
			Set_Active( true );
			InitMode_EntrySelect();
			break;
		case Mode.SwapEntry:
			Set_Active( true );
			InitMode_SwapEntry();
			break;
		case Mode.Idle:
			break;
		}
	}

	public void SetResult( Result res )
	{
		result					= res;
	}

	// カードエントリーの結果を返す
	public Result GetResult( out int entry, out CornerSide side )
	{
		// Read-and-clear: the pending result is returned once and then reset to Selecting, so each
		// decision is reported a single time. Example: selectedEntry 6 gives card 3, corner 0.
		Result				res = result;

		entry				= selectedEntry / 2;
		side				= (CornerSide)( selectedEntry % 2 );

		result				= Result.Selecting;
		return res;
	}

	// プレート交換用の情報を取得
	public Result GetResult_Swap( SwapEntry[] swap_info )
	{
		// Copies into the caller's array, which needs at least two elements; the pending result is
		// cleared the same way as in GetResult.
		swap_info [0].Set( swapEntry [0] );
		swap_info [1].Set( swapEntry [1] );

		Result				res = result;
		result				= Result.Selecting;
		return res;
	}

	/// <summary>
	/// Dispatches on mode. In CardSelect the pad is read only when the mouse did not click a plate.
	/// </summary>
	public void UpdateMenu()
	{
		switch( mode )
		{
		case Mode.CardSelect:
			if( MouseControl() == false )
			{
				PadControl();
			}
			break;
		case Mode.DeleteEntry:
			PadControl_DeleteEntry();
			break;
		case Mode.SwapEntry:
			UpdateSwapCursor();
			break;
		case Mode.Idle:
			Set_Active( false );
			break;
		}
	}
}
