/*
 * Shows a pad-assignment plate whose cursor steps through the nine controller values 0 to 8, and
 * reports the chosen one to the scene's settings menu. After Awake, a caller can call the Check_
 * methods to fill selected_ctrl with values that are already taken. Start then draws the plate,
 * greying taken values and values beyond the connected pad count. Update then runs a fixed
 * sequence: fade in, read input, pause a quarter second, fade out, destroy the widgets and clear
 * flg_Active. Callers poll flg_Active, flg_Cancel and result_num, and after the Mine checks also
 * flg_Reset and particular_num.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Dialog_SelectControl : MonoBehaviour {
	public bool flg_Active = false;			// アクティブフラグ
	public bool flg_Cancel = false;			// Cancelフラグ
	/// <summary>
	/// Set by the Mine checks when the corner's assignments force a particular value; nothing in
	/// this class clears it.
	/// </summary>
	public bool flg_Reset = false;
	/// <summary>
	/// Cancel copies this back into result_num, so after a cancel the reported value equals what
	/// was registered.
	/// </summary>
	public MenuPadKind regist_num = 0;
	/// <summary>
	/// The cursor value: whatever the caller sets before Start is drawn first, and on exit it holds
	/// the confirmed value, or regist_num after a cancel.
	/// </summary>
	public MenuPadKind result_num = 0;
	/// <summary>
	/// Stays Invalid unless a Mine check sets it to the one pad a corner must use, or to COM.
	/// </summary>
	public MenuPadKind particular_num = MenuPadKind.Invalid;
	/// <summary>
	/// 0 selects the L_ textures and the first slot range in Check_Selected and Check_SelectedMine;
	/// any other value selects R_ textures and the shifted range.
	/// </summary>
	public int corner_side = 0;				// 選択しているコーナ
	private Ngui_Lib ngui;					// [NGUI用カーソルプロパティ]
	/// <summary>
	/// Ngui_Lib added to Scene_Manager in Start for the Vsmenu atlas; DeleteElement frees its atlas
	/// and removes the component.
	/// </summary>
	private Ngui_Lib ngui_vs;
	private GameObject Obj_Base_Plane;		// [Pad選択ボタンオブジェクト]
	private GameObject Obj_Label;			// [Pad選択ラベルオブジェクト]
	private GameObject Obj_Button_CursorUp;	// [選択ボタン用アップオブジェクト]
	private GameObject Obj_Button_CursorDown;// [選択ボタン用ダウンオブジェクト]
	/// <summary>
	/// Resting positions of the arrows: each frame's bounce offset is added to these, and
	/// SetCursorPos may move them.
	/// </summary>
	private Vector3 Pos_CursorUp;	// [PasdCase用座標]
	private Vector3 Pos_CursorDown;	// [PasdCase用座標]
	/// <summary>
	/// Bounce offset set to 5 on each cursor press and halved every frame.
	/// </summary>
	private float  CursorUp_height = 0.0f;	// [選択ボタン用アップ]
	private float  CursorDown_height = 0.0f;// [選択ボタン用ダウン]
	private float Plane_alpha = 0.0f;		// [フェード用アルファ値]
	// ========================================
	private int max_num;					// ボタンの総数
	/// <summary>
	/// The cursor ranges from min_num to max_num-1, that is 0 to 8, and wraps at both ends.
	/// </summary>
	private int min_num;
	/// <summary>
	/// Values at or above this are greyed and can't be confirmed; Awake derives it from the
	/// connected pad count.
	/// </summary>
	private int joining_max;
	/// <summary>
	/// Set in Awake: 1 on Scene_BattleSetting, 2 on Scene_BattleRoyalEntry, 0 elsewhere. It picks
	/// which menu receives the result and how Check_Selected scans.
	/// </summary>
	private int select_mode	= 0;
	/// <summary>
	/// Values already taken; the Check_ methods only append to it, and both Update_Plate and the
	/// Confirm test read it.
	/// </summary>
	private List<MenuPadKind> selected_ctrl;
	// [スクリプト]
	private Menu_BattleSetting script_Menu_BattleSetting;
	private Menu_BattleRoyalSetting script_Menu_BattleRoyalSetting;
	/// <summary>
	/// Read only once, in Start.
	/// </summary>
	private bool		flg_ChangeDepth = false;
	// ========================================
	// [管理関数（メイン）]
	// ========================================
	private int Seq = 0;
	/// <summary>
	/// Timer for the pause in step 2 of Update; Seq holds the step, 0 to 5.
	/// </summary>
	private float delay = 0.0f;
	/// <summary>
	/// Moves only the base plane; the arrows are found under BasePlane, so they follow it as
	/// children.
	/// </summary>
	public void Set_Position( Vector3 pos ) {
		Obj_Base_Plane.transform.localPosition = pos;
	}
	/// <summary>
	/// In battle-royal mode this blocks the pads of all eight wrestler slots except select_num.
	/// Otherwise it ignores select_num and scans four slots chosen by corner_side. Only values
	/// above 0 are added, so a slot holding 0 never blocks anything.
	/// </summary>
	public void Check_Selected( int select_num = 0 ) {
		if ( select_mode == 2 ) {
			for ( int k=0; k<8; ++k ) {
				if ( select_num == k ) continue;
				if ( (int)GlobalParam.Select_WrestlerData[k].ctrl_no <= 0 ) continue;
				selected_ctrl.Add( GlobalParam.Select_WrestlerData[k].ctrl_no );
			}
		} else {
			// With corner_side 0 it scans slots 4 to 7; with corner_side 1, start is 2 and the end
			// is 6, so it scans slots 2 to 5.
			int start = 4 - corner_side * 2;
			for ( int k=start; k<(8-corner_side*2); ++k ) {
				if ( (int)GlobalParam.Select_WrestlerData[k].ctrl_no <= 0 ) continue;
				selected_ctrl.Add( GlobalParam.Select_WrestlerData[k].ctrl_no );
			}
		}
	}
	/// <summary>
	/// Scans the four slots of the dialog's own corner: 0 to 3 for corner_side 0, and 2 to 5 for
	/// corner_side 1. Unless the CHK_TORNADO config is 1, it applies the sharing rules below, and
	/// results go to selected_ctrl or to particular_num with flg_Reset.
	/// </summary>
	public void Check_SelectedMine( int select_num ) {
		int start = corner_side * 2;
		int end = 4 + corner_side * 2;
		// Pads held by the corner's other slots; negative values are skipped and 0 is kept.
		List<MenuPadKind> tmp_Ctrl = new List<MenuPadKind>();
		int mode = GlobalParam.Get_BattleConfig_Value( GlobalParam.CFG_VAL.CHK_TORNADO );
		for ( int k=start; k<end; ++k ) {
			if ( select_num == k ) continue;
			if ( (int)GlobalParam.Select_WrestlerData[k].ctrl_no < 0 ) continue;
			tmp_Ctrl.Add( GlobalParam.Select_WrestlerData[k].ctrl_no );
		}
		// タッグ　ハンデなし
		if ( mode == 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
			return ;
		}
		// タッグ　ハンデあり
		MenuPadKind over_kind = MenuPadKind.Invalid;
		// One counter per value 0 to 8, indexed directly by the pad value. The first non-zero
		// value counted twice becomes over_kind; repeated zeros are passed over and the scan
		// continues.
		int[] check_pad = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0  };
		for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
			++check_pad[(int)tmp_Ctrl[k]];
			if ( check_pad[(int)tmp_Ctrl[k]] > 1 ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				over_kind = tmp_Ctrl[k];
				break;
			}
		}
		// Unlike tmp_Ctrl, CheckList also includes select_num's own slot.
		List<MenuPadKind> CheckList = new List<MenuPadKind>();
		for ( int k=start; k<end; ++k ) {
			if ( (int)GlobalParam.Select_WrestlerData[k].ctrl_no < 0 ) continue;
			CheckList.Add( GlobalParam.Select_WrestlerData[k].ctrl_no );
		}
		int free_Count = 0;
		int other_Count = 0;
		for ( int k=0; k<CheckList.Count; ++k ) {
			if ( (int)CheckList[k] == 0 ) ++free_Count;
			if ( (int)CheckList[k] != 0 ) ++other_Count;
		}
		// 一人COM
		if ( free_Count >= 2 && other_Count == 1 ) {
			for ( int k=0; k<CheckList.Count; ++k ) {
				if ( (int)CheckList[k] == 0 ) continue;
				this.particular_num = CheckList[k];
				this.flg_Reset = true;
				break;
			}
			return ;
		}
		// 同じコーナーに二人同じパッドを使っている場合
		if ( (int)over_kind >= 0 ) {
			for ( MenuPadKind k=0; k<(MenuPadKind)check_pad.Length; ++k ) {
				if ( k == over_kind ) continue;
				selected_ctrl.Add( k );
			}
			this.particular_num = MenuPadKind.COM;
			this.flg_Reset = true;
			return ;
		}
		// おｋはパッドNoを設定してあげる
		if ( tmp_Ctrl.Count > 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;// フリーは共用OK
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
		}
	}
	/// <summary>
	/// Blocks every non-zero pad used by any of the 32 tournament registrations other than
	/// select_num, adding each value only once. If RegistData is null, every iteration is skipped
	/// and nothing is added.
	/// </summary>
	public void Check_SelectedTournament( int select_num ) {
		bool flg_overlap = false;
		for ( int k=0; k<32; ++k ) {
			// 自分は除外
			if ( select_num == k ) continue;
			// The overlap flag is reset for each of the four pad fields, so each field's duplicate
			// test stands on its own.
			flg_overlap = false;
			if ( GlobalParam.TournamentData.RegistData == null ) continue;
			// 0
			if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx0 > 0  ) {
				foreach ( MenuPadKind item in selected_ctrl ) {
					if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx0 == 0 ) continue;
					if ( GlobalParam.TournamentData.RegistData[k].ctrl_idx0 == item ) {
						flg_overlap = true;
						break;
					}
				}
				if ( ! flg_overlap ) selected_ctrl.Add( GlobalParam.TournamentData.RegistData[k].ctrl_idx0 );
			}
			//1
			if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx1 > 0  ) {
				flg_overlap = false;
				foreach ( MenuPadKind item in selected_ctrl ) {
					if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx1 == 0 ) continue;
					if ( GlobalParam.TournamentData.RegistData[k].ctrl_idx1 == item ) {
						flg_overlap = true;
						break;
					}
				}
				if ( ! flg_overlap ) selected_ctrl.Add( GlobalParam.TournamentData.RegistData[k].ctrl_idx1 );
			}
			// 2
			if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx2 > 0 ) {
				flg_overlap = false;
				foreach ( MenuPadKind item in selected_ctrl ) {
					if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx2 == 0 ) continue;
					if ( GlobalParam.TournamentData.RegistData[k].ctrl_idx2 == item ) {
						flg_overlap = true;
						break;
					}
				}
				if ( ! flg_overlap ) selected_ctrl.Add( GlobalParam.TournamentData.RegistData[k].ctrl_idx2 );
			}
			// 3
			if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx3 > 0 ) {
				flg_overlap = false;
				foreach ( MenuPadKind item in selected_ctrl )
				{
					if ( (int)GlobalParam.TournamentData.RegistData[k].ctrl_idx3 == 0 ) continue;
					if ( GlobalParam.TournamentData.RegistData[k].ctrl_idx3 == item ) {
						flg_overlap = true;
						break;
					}
					
				}
				if ( ! flg_overlap ) selected_ctrl.Add( GlobalParam.TournamentData.RegistData[k].ctrl_idx3 );
			}
		}
	}
	/// <summary>
	/// Applies the same corner rules as Check_SelectedMine to the four pad fields of registration
	/// select_num. Field select_no is left out of the other-slots list but counted in CheckList.
	/// </summary>
	public void Check_SelectedTournament_Mine( int select_num, int select_no ) {
		List<MenuPadKind> tmp_Ctrl = new List<MenuPadKind>();
		int mode = GlobalParam.Get_BattleConfig_Value( GlobalParam.CFG_VAL.CHK_TORNADO );
		
		// 自分のだけチェックする
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx0 > -1 && select_no != 0 ) tmp_Ctrl.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx0 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx1 > -1 && select_no != 1 ) tmp_Ctrl.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx1 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx2 > -1 && select_no != 2 ) tmp_Ctrl.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx2 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx3 > -1 && select_no != 3 ) tmp_Ctrl.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx3 );
		
		// タッグ　ハンデなし
		if ( mode == 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
			return ;
		}
		
		// タッグ　ハンデあり
		MenuPadKind over_kind = MenuPadKind.Invalid;
		int[] check_pad = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0  };
		for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
			++check_pad[(int)tmp_Ctrl[k]];
			if ( check_pad[(int)tmp_Ctrl[k]] > 1 ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				over_kind = tmp_Ctrl[k];
				break;
			}
		}
		List<MenuPadKind> CheckList = new List<MenuPadKind>();
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx0 > -1 ) CheckList.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx0 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx1 > -1 ) CheckList.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx1 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx2 > -1 ) CheckList.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx2 );
		if ( (int)GlobalParam.TournamentData.RegistData[select_num].ctrl_idx3 > -1 ) CheckList.Add( GlobalParam.TournamentData.RegistData[select_num].ctrl_idx3 );
		
		int free_Count = 0;
		int other_Count = 0;
		for ( int k=0; k<CheckList.Count; ++k ) {
			if ( (int)CheckList[k] == 0 ) ++free_Count;
			if ( (int)CheckList[k] != 0 ) ++other_Count;
		}
		// 一人COM
		if ( free_Count >= 2 && other_Count == 1 ) {
			for ( int k=0; k<CheckList.Count; ++k ) {
				if ( (int)CheckList[k] == 0 ) continue;
				this.particular_num = CheckList[k];
				this.flg_Reset = true;
				break;
			}
			return ;
		}
		
		
		// 同じコーナーに二人同じパッドを使っている場合
		if ( (int)over_kind > -1 ) {
			for ( MenuPadKind k=0; k<(MenuPadKind)check_pad.Length; ++k ) {
				if ( k == over_kind ) continue;
				selected_ctrl.Add( k );
			}
			this.particular_num = MenuPadKind.COM;
			this.flg_Reset = true;
			return ;
		}
		// おｋはパッドNoを設定してあげる
		if ( tmp_Ctrl.Count > 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;// フリーは共用OK
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
		}
		
	}
	/// <summary>
	/// League form of the tournament scan: it walks every entry of every block in league type 0,
	/// except entry select_num of select_block, and adds each non-zero pad once.
	/// </summary>
	public void Check_SelectedLeague( int select_block, int select_num ) {
		bool flg_overlap = false;
		int max_block = LeagueController.OpenLeague_Data.Block_Num;
		int max_entry = LeagueController.GetMaxEntryPerBlock();
		for ( int nblock=0; nblock<max_block; ++nblock ) {
			GlobalParam.TOURNAMENT_REGIST_DATA[] DataList = LeagueController.OpenLeague_Data.entryData[0][nblock];	// リーグタイプ（今のところ０しか使わない） ブロック ※リーグ入場前に入力
			for ( int k=0; k<max_entry; ++k ) {
				// 自分は除外
				if ( select_block == nblock && select_num == k ) continue;
				flg_overlap = false;
				if ( LeagueController.OpenLeague_Data.entryData == null ) continue;
				// 0
				if ( (int)DataList[k].ctrl_idx0 > 0  ) {
					foreach ( MenuPadKind item in selected_ctrl ) {
						if ( (int)DataList[k].ctrl_idx0 == 0 ) continue;
						if ( DataList[k].ctrl_idx0 == item ) {
							flg_overlap = true;
							break;
						}
					}
					if ( ! flg_overlap ) selected_ctrl.Add( DataList[k].ctrl_idx0 );
				}
				//1
				if ( (int)DataList[k].ctrl_idx1 > 0  ) {
					flg_overlap = false;
					foreach ( MenuPadKind item in selected_ctrl ) {
						if ( (int)DataList[k].ctrl_idx1 == 0 ) continue;
						if ( DataList[k].ctrl_idx1 == item ) {
							flg_overlap = true;
							break;
						}
					}
					if ( ! flg_overlap ) selected_ctrl.Add( DataList[k].ctrl_idx1 );
				}
				// 2
				if ( (int)DataList[k].ctrl_idx2 > 0 ) {
					flg_overlap = false;
					foreach ( MenuPadKind item in selected_ctrl ) {
						if ( (int)DataList[k].ctrl_idx2 == 0 ) continue;
						if ( DataList[k].ctrl_idx2 == item ) {
							flg_overlap = true;
							break;
						}
					}
					if ( ! flg_overlap ) selected_ctrl.Add( DataList[k].ctrl_idx2 );
				}
				// 3
				if ( (int)DataList[k].ctrl_idx3 > 0 ) {
					flg_overlap = false;
					foreach ( MenuPadKind item in selected_ctrl ) {
						if ( (int)DataList[k].ctrl_idx3 == 0 ) continue;
						if ( DataList[k].ctrl_idx3 == item ) {
							flg_overlap = true;
							break;
						}
						
					}
					if ( ! flg_overlap ) selected_ctrl.Add( DataList[k].ctrl_idx3 );
				}
			}
		}
	}
	/// <summary>
	/// Applies the corner rules of Check_SelectedMine to entry select_num of select_block in league
	/// type 0, leaving field select_no out of the other-slots list.
	/// </summary>
	public void Check_SelectedLeague_Mine( LeagueBlock select_block, int select_num, int select_no ) {
		List<MenuPadKind> tmp_Ctrl = new List<MenuPadKind>();
		int mode = GlobalParam.Get_BattleConfig_Value( GlobalParam.CFG_VAL.CHK_TORNADO );
		
		GlobalParam.TOURNAMENT_REGIST_DATA[] DataList = LeagueController.OpenLeague_Data.entryData[0][(int)select_block];
		
		// 自分のだけチェックする
		if ( (int)DataList[select_num].ctrl_idx0 > -1 && select_no != 0 ) tmp_Ctrl.Add( DataList[select_num].ctrl_idx0 );
		if ( (int)DataList[select_num].ctrl_idx1 > -1 && select_no != 1 ) tmp_Ctrl.Add( DataList[select_num].ctrl_idx1 );
		if ( (int)DataList[select_num].ctrl_idx2 > -1 && select_no != 2 ) tmp_Ctrl.Add( DataList[select_num].ctrl_idx2 );
		if ( (int)DataList[select_num].ctrl_idx3 > -1 && select_no != 3 ) tmp_Ctrl.Add( DataList[select_num].ctrl_idx3 );
		
		// タッグ　ハンデなし
		if ( mode == 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
			return ;
		}
		
		// タッグ　ハンデあり
		MenuPadKind over_kind = MenuPadKind.Invalid;
		int[] check_pad = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0  };
		for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
			++check_pad[(int)tmp_Ctrl[k]];
			if ( check_pad[(int)tmp_Ctrl[k]] > 1 ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;
				over_kind = tmp_Ctrl[k];
				break;
			}
		}
		List<MenuPadKind> CheckList = new List<MenuPadKind>();
		if ( (int)DataList[select_num].ctrl_idx0 > -1 ) CheckList.Add( DataList[select_num].ctrl_idx0 );
		if ( (int)DataList[select_num].ctrl_idx1 > -1 ) CheckList.Add( DataList[select_num].ctrl_idx1 );
		if ( (int)DataList[select_num].ctrl_idx2 > -1 ) CheckList.Add( DataList[select_num].ctrl_idx2 );
		if ( (int)DataList[select_num].ctrl_idx3 > -1 ) CheckList.Add( DataList[select_num].ctrl_idx3 );
		
		int free_Count = 0;
		int other_Count = 0;
		for ( int k=0; k<CheckList.Count; ++k ) {
			if ( (int)CheckList[k] == 0 ) ++free_Count;
			if ( (int)CheckList[k] != 0 ) ++other_Count;
		}
		// 一人COM
		if ( free_Count >= 2 && other_Count == 1 ) {
			for ( int k=0; k<CheckList.Count; ++k ) {
				if ( (int)CheckList[k] == 0 ) continue;
				this.particular_num = CheckList[k];
				this.flg_Reset = true;
				break;
			}
			return ;
		}
		
		
		// 同じコーナーに二人同じパッドを使っている場合
		if ( (int)over_kind > -1 ) {
			for ( MenuPadKind k=0; k<(MenuPadKind)check_pad.Length; ++k ) {
				if ( k == over_kind ) continue;
				selected_ctrl.Add( k );
			}
			this.particular_num = MenuPadKind.COM;
			this.flg_Reset = true;
			return ;
		}
		// おｋはパッドNoを設定してあげる
		if ( tmp_Ctrl.Count > 1 ) {
			for ( int k=0; k<tmp_Ctrl.Count; ++k ) {
				if ( (int)tmp_Ctrl[k] == 0 ) continue;// フリーは共用OK
				selected_ctrl.Add( tmp_Ctrl[k] );
			}
		}
		
	}
	/// <summary>
	/// Takes the arrows' current positions as their resting points; for slot 4 or above it then
	/// moves both 18 units right. Each such call starts from the current position, so repeated
	/// calls keep adding 18.
	/// </summary>
	public void SetCursorPos( int slot ) {
		Pos_CursorUp = Obj_Button_CursorUp.transform.localPosition;
		Pos_CursorDown = Obj_Button_CursorDown.transform.localPosition;
		if ( slot < 4 ) return ;
		Pos_CursorUp.x += 18;
		Obj_Button_CursorUp.transform.localPosition = Pos_CursorUp;
		Pos_CursorDown.x += 18;
		Obj_Button_CursorDown.transform.localPosition = Pos_CursorDown;
	}
	// ========================================
	// [管理関数（初期化）]
	// ========================================
	private void Awake() {
		// [タッチオブジェクトの読み込み]
		Obj_Base_Plane		= transform.Find("BasePlane").gameObject;
		Obj_Button_CursorUp		= transform.Find("BasePlane/Obj_ArrowUp").gameObject;
		Obj_Button_CursorDown	= transform.Find("BasePlane/Obj_ArrowDown").gameObject;
		Pos_CursorUp	= Obj_Button_CursorUp.transform.localPosition;
		Pos_CursorDown	= Obj_Button_CursorDown.transform.localPosition;
		// [変数の初期化]
		min_num =	0;
		max_num =	9;
		joining_max = 1;
		// joining_max counts one plus each of the eight ports with a pad connected. For example,
		// two connected pads give 3, so values 0 to 2 are usable and 3 to 8 are greyed.
		for ( int k=0; k<8; ++k ) {
			bool padChk = GamePadMan.IsPadConnected( (PadPort)k);
			if ( padChk ) ++joining_max;
		}
		// With no pad connected it is raised to 2, so value 1 stays usable along with 0.
		if ( joining_max == 1 ) joining_max = 2;
		
		// [管理フラグの初期化]
		flg_Active = true;
		
		selected_ctrl = new List<MenuPadKind>();
		string scene_path = SceneManager.GetActiveScene().name;
		if ( scene_path == "Scene_BattleSetting" ) select_mode = 1;
		if ( scene_path == "Scene_BattleRoyalEntry" ) select_mode = 2;
	}
	/// <summary>
	/// Called once, from step 4 of Update; ngui_vs frees its atlas before the component itself is
	/// destroyed.
	/// </summary>
	private void DeleteElement() {
		Destroy( Obj_Base_Plane );
		Destroy( Obj_Button_CursorUp );
		Destroy( Obj_Button_CursorDown );
		
		ngui_vs.delete_AtlasObj();
		Destroy( ngui_vs );
	}
	// ========================================
	// [Public関数]
	// ========================================
	public void ChangeDepth() {
		// Takes effect only if called before Start, which reads the flag once and sets the plane
		// and both arrows to depth 15.
		flg_ChangeDepth = true;
	}
	// ========================================
	// [スタート関数]
	// ========================================
	private void Start() {
		// [NGUIタッチコンポーネント読込]
		ngui = Menu_ResourceManager.Get_Ngui();
		// ngui_vs must be initialised before Update_Plate, which loads its texture through it.
		GameObject Manager = GameObject.Find( "Scene_Manager" );
		ngui_vs = Manager.AddComponent<Ngui_Lib>();
		ngui_vs.init( "Interface/Vsmenu/Menu_VsMenu" );
		// Sets the plate's alpha at once, so it doesn't show at its initial alpha before the first
		// Update.
		Update_AlphaAnim(false);
		// [スプライト表示]
		Update_Plate();
		// Mode 0 fetches no menu script, and Update then hands the result to nobody.
		switch ( select_mode ) {
		case 1:
			script_Menu_BattleSetting = Manager.GetComponent<Menu_BattleSetting>();
			break;
		case 2:
			script_Menu_BattleRoyalSetting = Manager.GetComponent<Menu_BattleRoyalSetting>();
			break;
		}
		if ( flg_ChangeDepth ) {
			ngui.Change_Depth( Obj_Base_Plane, 15 );
			ngui.Change_Depth( Obj_Button_CursorUp, 15 );
			ngui.Change_Depth( Obj_Button_CursorDown, 15 );
		}
	}
	/// <summary>
	/// [更新関数] プレートの更新処理
	/// </summary>
	private void Update_Plate() {
		// [テクスチャの書き換え]
		// Left
		string texture_name = string.Empty;
		// The texture follows the corner side and the value. The colour is grey 0.4 when the value
		// is at or above joining_max or is in selected_ctrl, matching the rule Confirm uses to
		// refuse.
		if ( corner_side==0 ) {
			switch ( result_num ) {
			case MenuPadKind.COM:
				texture_name = "L_cp";
				break;
			case MenuPadKind.Pad1:
				texture_name = "L_01";
				break;
			case MenuPadKind.Pad2:
				texture_name = "L_02";
				break;
			case MenuPadKind.Pad3:
				texture_name = "L_03";
				break;
			case MenuPadKind.Pad4:
				texture_name = "L_04";
				break;
			case MenuPadKind.Pad5:
				texture_name = "L_05";
				break;
			case MenuPadKind.Pad6:
				texture_name = "L_06";
				break;
			case MenuPadKind.Pad7:
				texture_name = "L_07";
				break;
			case MenuPadKind.Pad8:
				texture_name = "L_08";
				break;
			}
		}
		// RIght
		else {
			switch ( result_num ) {
			case MenuPadKind.COM:
				texture_name = "R_cp";
				break;
			case MenuPadKind.Pad1:
				texture_name = "R_01";
				break;
			case MenuPadKind.Pad2:
				texture_name = "R_02";
				break;
			case MenuPadKind.Pad3:
				texture_name = "R_03";
				break;
			case MenuPadKind.Pad4:
				texture_name = "R_04";
				break;
			case MenuPadKind.Pad5:
				texture_name = "R_05";
				break;
			case MenuPadKind.Pad6:
				texture_name = "R_06";
				break;
			case MenuPadKind.Pad7:
				texture_name = "R_07";
				break;
			case MenuPadKind.Pad8:
				texture_name = "R_08";
				break;
			}
		}
		Color plane_col = new Color();
		plane_col = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		if ( (int)result_num >= joining_max ) {
			plane_col = new Color( 0.4f, 0.4f, 0.4f, 1.0f );
		} else {
			plane_col = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		}
		foreach ( MenuPadKind item in selected_ctrl ) {
			if ( result_num == item ) {
				plane_col = new Color( 0.4f, 0.4f, 0.4f, 1.0f );
			}
		}
		Ngui_Lib.change_color( Obj_Base_Plane, plane_col );
		ngui_vs.changeTexture( Obj_Base_Plane, texture_name );
	}
	
	/// <summary>
	/// [更新関数] Alpha値の更新処理
	/// </summary>
	private bool Update_AlphaAnim( bool flg ) {
		bool is_end = false;
		// With flg false it fades in linearly at 10 per second, taking about a tenth of a second.
		// With flg true it multiplies alpha by 0.8 each frame, so from 1.0 it needs 18 frames to
		// fall under 0.02 (0.8^17 is about 0.0225, 0.8^18 about 0.018). Returns true once the end
		// value is reached.
		if ( ! flg ) {	//出現時
			Plane_alpha += Time.deltaTime * 10.0f;
			if ( Plane_alpha > 1.0f ){
				is_end = true;
				Plane_alpha = 1.0f;
			}
		} else {	//消去時
			Plane_alpha *= 0.8f;
			if ( Plane_alpha < 0.02f ){
				is_end = true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );
		return is_end;
	}
	
	/// <summary>
	/// [更新関数] ユーザー更新処理
	/// </summary>
	private bool UserInput() {
		// Reads any pad; returns true only when the dialog should close.
		bool is_sel = false;
		if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Example: 8 plus 1 reaches max_num 9 and wraps to 0; going Up, 0 minus 1 wraps to 8.
			result_num = (MenuPadKind)result_num+1;
			if ( (int)result_num >= max_num ) result_num = (MenuPadKind)min_num;
			Update_Plate();
			CursorDown_height = 5.0f;
			return is_sel;
		} else if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			result_num = (MenuPadKind)result_num-1;
			if ( (int)result_num < min_num ) result_num = (MenuPadKind)(max_num-1);
			Update_Plate();
			CursorUp_height = 5.0f;
			return is_sel;
		} else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ){
			// The select sound plays even when the value is then refused.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Greyed values are refused and the dialog stays open.
			if ( (int)result_num >= joining_max ) return is_sel;
			foreach ( MenuPadKind item in selected_ctrl ) {
				if ( result_num == item ) return is_sel;
			}
			is_sel = true;
		} else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Cancel also returns true, but Update skips reporting because flg_Cancel is set.
			result_num = regist_num;
			flg_Cancel = true;
			is_sel = true;
		}
		return is_sel;
	}
	
	/// <summary>
	/// [更新関数] カーソルアニメーション更新
	/// </summary>
	private void Update_CursorAnimation() {
		// An offset of 5 halves each frame (5, 2.5, 1.25...), so the pressed arrow springs back
		// within a few frames.
		Vector3 up_pos = Pos_CursorUp;
		up_pos.y += CursorUp_height;
		Obj_Button_CursorUp.transform.localPosition = up_pos;
		
		Vector3 down_pos = Pos_CursorDown;
		down_pos.y -= CursorDown_height;
		Obj_Button_CursorDown.transform.localPosition = down_pos;
		
		CursorUp_height	*=	0.5f;
		CursorDown_height	*=	0.5f;
	}
	// ========================================
	// [更新関数]
	// ========================================
	private void Update(){
		switch ( Seq ) {
		case 0:
			if ( Update_AlphaAnim(false) ) ++Seq;
			break;
		case 1:
			Update_CursorAnimation();
			// A confirm hands result_num to the scene's menu script and a cancel skips it; both go
			// on to the quarter-second pause.
			if ( UserInput() ) {
				if ( ! flg_Cancel ) {
					switch ( select_mode ) {
					case 1:
						script_Menu_BattleSetting.ApplySelectedPad( result_num );
						break;
					case 2:
						script_Menu_BattleRoyalSetting.ApplySelectedPad( result_num );
						break;
					}
				}
				delay = 0.0f;
				++Seq;
			}
			break;
		case 2:
			delay += Time.deltaTime;
			if ( delay > 0.25f ) ++Seq;
			break;
		case 3:
			// Redraws the plate on each fade-out frame, so after a cancel it shows regist_num.
			Update_Plate();
			if ( Update_AlphaAnim(true) ) ++Seq;
			break;
		case 4:
			// Step 5 idles with the widgets gone; flg_Active false tells the caller the dialog has
			// finished.
			DeleteElement();
			flg_Active = false;
			++Seq;
			break;
		case 5:
			break;
		}
	}
}
