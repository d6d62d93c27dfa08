/*
 * Runs the sponsor screen as a per-frame state machine. After the fade-in it takes one of two
 * paths: in main-menu mode it lists the registered sponsors for review only; otherwise it shows an
 * intro dialog, then main-sponsor selection, sub-sponsor selection and a confirmation check, and
 * writes the chosen sponsors back into the current progress data. The static fields are set
 * through SetMainMenu and SetSponsorList before this scene's Awake runs, and the selection path
 * reads both lists. The check and select components open and poll the OK dialog through callbacks
 * registered in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FPM_Menu_Sponsor : MonoBehaviour {
    /// <summary>
    /// True selects the review-only path. Fade_Out resets it to false, so the next entry defaults
    /// to the selection flow.
    /// </summary>
    static private bool _main_menu;

	/// <summary>
	/// Static, so the lists outlive the scene change that follows SetSponsorList. They are handed
	/// to the select component, and only their counts are read here.
	/// </summary>
	private static List<FP_SponsorData> _mainList, _subList;

	[SerializeField]
	private GameObject _dlg_ok_prefab;

	[SerializeField]
	private GameObject _dlg_select_prefab;

	[SerializeField]
	private Transform _dlg_parent;

	[SerializeField]
	private FPM_Sponsor_Check _check_base;

	[SerializeField]
	private FPM_Sponsor_Select _select_base;

	[SerializeField]
	private Guide _guide;

	private Dialog_OK _dlg_ok;

	private Dialog_Select _dlg_select;

	private eState _state = eState.Fade_In;

	private OkDlgType _ok_dlg_type;

	private int _language;

	/// <summary>
	/// Numbers of main and sub sponsors already registered. Awake computes them only on the
	/// selection path, and they decide which selection steps are offered.
	/// </summary>
	private int _main_select_cnt, _sub_select_cnt;

	public enum OkDlgType
	{
		introduction1,
		introduction2,
		over_select,
		revocation,
		num
	}

	enum eState
	{
		Fade_In,
		Intro,
		Select_main,
		Select_Sub,
		Check,
		Fade_Out,
		End,
	}

	void Awake() {
		FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Main;
		_language = (int)SaveData.inst.optionSettings.language;

        _check_base.SetDlgOpenCall(WakeUp_Dialog_OK);
        _check_base.SetDlgCheckCall(Check_Dialog_OK);

        _select_base.SetDlgOpenCall(WakeUp_Dialog_OK);
        _select_base.SetDlgCheckCall(Check_Dialog_OK);

		_check_base.SetMainMenu (_main_menu);

		if (_main_menu) {
			FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Manage;
		} else {
			
			FP_ProgressData	data = FP_ProgressData.GetCurrent ();

			_main_select_cnt = 0;
			_sub_select_cnt = 0;
			// A SponsorID of 0 marks an empty slot and is skipped. An ID with no table entry
			// counts toward neither total, and any type other than Main counts as sub. For
			// example, slots {Main, 0, Sub, Sub} give main 1 and sub 2.
			for (int i = 0; i < data.regist_sponsor.Length; ++i) {
				if (data.regist_sponsor [i].SponsorID != 0) {
					FP_SponsorData sponsor_data = FP_SponsorDataTable.GetSponsorData (data.regist_sponsor [i].SponsorID);

					if (sponsor_data != null) {
						if (sponsor_data.Type == FP_SponsorData.eType.Main) {
							_main_select_cnt++;
						} else {
							_sub_select_cnt++;
						}
					}


				}
			}


			_select_base.SetMainSponsorList (_mainList);
			_select_base.SetSubSponsorList (_subList);
		}

		// Runs on both paths, after the candidate lists (if any) have been handed over.
		_select_base.Set ();

	}

	void Start()
    {
        // Update's Fade_In case waits for this fade before doing anything.
        Fade.inst.FadeIn(10);
		int num = (int)SaveData.GetLanguage ();
		ScrollText.inst.SetText (FP_StringData.MainMenu_Guide_Manage [num, 2]);
    }

	void Update () {
		switch (_state) {
		case eState.Fade_In:
			if (!Fade.inst.IsFadeIn ()) {
				if (_main_menu) {
					_guide.ChangeID (1);
					_state = eState.Check;
					// Collects every registered sponsor of either type, so the check component
					// shows the full current roster.
					List<FP_SponsorData> main_sponsor_list = new List<FP_SponsorData>();

					FP_RegistSponsor[] tmp_sponsor_list = (FP_ProgressData.GetCurrent ()).regist_sponsor;

					for (int i = 0; i < tmp_sponsor_list.Length; ++i) {

						if (tmp_sponsor_list [i].SponsorID != 0) {
							FP_SponsorData data = FP_SponsorDataTable.GetSponsorData (tmp_sponsor_list [i].SponsorID);
							if (data != null) {
								main_sponsor_list.Add (data);
							} 
						}
					}

					_check_base.SetSelectSponsorList (main_sponsor_list);
					_check_base.Open ();
				} else {
					_state = eState.Intro;

					_guide.ChangeID (215);

					FP_ProgressData progress = FP_ProgressData.GetCurrent ();

					// The progress year field picks the intro text: 2 gives introduction1, any
					// other value gives introduction2.
					if (progress.date.year == 2) {
						WakeUp_Dialog_OK (OkDlgType.introduction1);
					} else {
						WakeUp_Dialog_OK (OkDlgType.introduction2);
					}
				}
			}
			break;
		case eState.Intro:
			// Check_Dialog_OK returns false once the dialog has been dismissed and destroyed,
			// which ends the intro.
			if (!Check_Dialog_OK()) {
				_guide.ChangeID (1);
				// Main selection is offered only when candidates exist and no main sponsor is
				// registered. With one main already registered, the count is 1 and the flow goes
				// straight to sub selection.
				if (_mainList.Count > 0 && _main_select_cnt < 1) {
					SetMainSelect ();
				} else {
					_state = eState.Select_Sub;
					_select_base.Open ();
					_select_base.SetView (FPM_Sponsor_Select.eSponsorType.sub);
				}
			}
			break;

		case eState.Select_main:
			if (_select_base.IsEnd()) {

				// Sub selection follows only when sub candidates exist and fewer than 4 subs are
				// registered; otherwise the flow goes straight to the check.
				if (_subList.Count > 0 && _sub_select_cnt < 4) {
					SetSubSelect ();
				} else {
					SetCheck ();
				}
				
			}
			break;
		case eState.Select_Sub:
			if (_select_base.IsEnd ()) {
				SetCheck ();
			}
			break;
			
		case eState.Check:
			if (_check_base.IsEnd ()) {
				if (_main_menu) {
					_state = eState.Fade_Out;
				} else {
					// Returning from the check goes back to a selection step, chosen by the same
					// main-count test used after the intro.
					if (_check_base.IsReturn ()) {
						if (_mainList.Count > 0 && _main_select_cnt < 1) {
							SetMainSelect ();
						} else {
							SetSubSelect ();
						}
					} else {
						_state = eState.Fade_Out;

						FP_ProgressData progress = FP_ProgressData.GetCurrent ();
						List<FP_SponsorData> list = _select_base.GetSelectSponsorList ();

						// The loop reassigns slot i as it goes, so matching reads from this copy
						// of the slots as they were before.
						FP_RegistSponsor[] old_sponsor = (FP_RegistSponsor[])progress.regist_sponsor.Clone ();
						// Writes slots 0 to 4. Positions past the end of the selection list
						// receive a fresh FP_RegistSponsor with no fields set here.
						for (int i = 0; i < 5; ++i) {
						
							FP_RegistSponsor tmp = new FP_RegistSponsor ();
							int index = -1;
							if (i < list.Count) {
								for (int j = 0; j < old_sponsor.Length; ++j) {

									if (list [i].SponsorID == old_sponsor [j].SponsorID) {
										index = j;
										break;
									}
								}
							}

							// A sponsor that was already registered keeps a clone of its old
							// record. A new one is built from table data, so an AgreementYear of 2
							// gives a Contract_Month of 24.
							if (index != -1) {
								tmp = old_sponsor [index].Clone ();
							} else {
								if (i < list.Count) {
									tmp.SponsorID = list [i].SponsorID;
									tmp.Contract_Month = list [i].AgreementYear * 12;
									tmp.Wrestler = (int)list [i].DiscardWrestlerID;
								}
							}

							progress.regist_sponsor [i] = tmp;

						}
						
					}
				}
			}
			break;
		// Moving to End keeps the fade and the load from starting twice. End has no case, so
		// Update does nothing afterwards.
		case eState.Fade_Out:
			Fade.inst.FadeOut(10);
			StartCoroutine("LoadNextScene", "Scene_FP_MainMenu");
			_state = eState.End;
			_main_menu = false;
			break;
		}

	}

	/// <summary>
	/// Waits for the fade to finish, then loads the scene with activation held back. Unity's
	/// progress stops at 0.9 while activation is disallowed, so the scene is switched only once
	/// loading is complete.
	/// </summary>
	IEnumerator LoadNextScene(string next_scene)
	{
		while (!Fade.GetInst().IsFadeFinish()) {
			yield return new WaitForSeconds (0f);
		}

		var asyncScene = SceneManager.LoadSceneAsync(next_scene);  
		asyncScene.allowSceneActivation = false;
		while (asyncScene.progress < 0.9f)
		{   
			yield return new WaitForSeconds(0);
		}
		asyncScene.allowSceneActivation = true;
		yield return asyncScene;
	}

	/// <summary>
	/// Creates a new dialog under _dlg_parent on the UI2 layer and keeps it in _dlg_ok, replacing
	/// any earlier reference. The num value and any unlisted type leave the label unset.
	/// </summary>
	void WakeUp_Dialog_OK(OkDlgType type ) {
		_ok_dlg_type = type;
		GameObject _dlg_object = Instantiate (_dlg_ok_prefab, _dlg_parent, false);
        _dlg_object.layer = LayerMask.NameToLayer("UI2");
        _dlg_ok = _dlg_object.GetComponent<Dialog_OK>();

		switch (_ok_dlg_type) {
		case OkDlgType.introduction1:
			_dlg_ok.Set_Label(FP_StringData.Sponsor_Introduction [_language]);
			break;
		case OkDlgType.introduction2:
			_dlg_ok.Set_Label(FP_StringData.Sponsor_Introduction2[_language]);
			break;
		case OkDlgType.over_select:
			_dlg_ok.Set_Label(FP_StringData.Sponsor_Orver_Select[_language]);
			break;
		case OkDlgType.revocation:
			_dlg_ok.Set_Label(FP_StringData.Sponsor_Contract_Revocation[_language]);
			break;
		default:
			break;
		}


		_dlg_ok.Set_ButtonLabel (StringData.Decide [_language]);
	}

	/// <summary>
	/// Returns true while the dialog is open. When its flg_Active goes false, it destroys the
	/// dialog and clears the reference, so this call and later ones return false.
	/// </summary>
	bool Check_Dialog_OK() {

		if (_dlg_ok == null) {
			return false;
		}

		if (_dlg_ok.flg_Active != true) {
			// destory
			GameObject.Destroy(_dlg_ok.gameObject);
			_dlg_ok = null;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same label choice as WakeUp_Dialog_OK, but built from the select-dialog prefab.
	/// </summary>
	void WakeUp_Dialog_Select(OkDlgType type ) {
		_ok_dlg_type = type;
		GameObject _dlg_object = Instantiate (_dlg_select_prefab, _dlg_parent, false);
        _dlg_object.layer = LayerMask.NameToLayer("UI2");
        _dlg_select = _dlg_object.GetComponent<Dialog_Select>();

		switch (_ok_dlg_type) {
		case OkDlgType.introduction1:
			_dlg_select.Set_Label(FP_StringData.Sponsor_Introduction [_language]);
			break;
		case OkDlgType.introduction2:
			_dlg_select.Set_Label(FP_StringData.Sponsor_Introduction2[_language]);
			break;
		case OkDlgType.over_select:
			_dlg_select.Set_Label(FP_StringData.Sponsor_Orver_Select[_language]);
			break;
		case OkDlgType.revocation:
			_dlg_select.Set_Label(FP_StringData.Sponsor_Contract_Revocation[_language]);
			break;
		default:
			break;
		}


		_dlg_ok.Set_ButtonLabel (StringData.Decide [_language]);
	}

	bool Check_Dialog_Select() {

		if (_dlg_select == null) {
			return false;
		}

		if (_dlg_select.flg_Active != true) {
			// destory
			GameObject.Destroy(_dlg_ok.gameObject);
			_dlg_ok = null;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Read by the next Awake and Update of this component.
	/// </summary>
	public static void SetMainMenu(bool flg){
		_main_menu = flg;
	}

	/// <summary>
	/// Stores the list references themselves; the lists are not copied.
	/// </summary>
	public static void SetSponsorList(List<FP_SponsorData> main , List<FP_SponsorData> sub ) {
		_mainList = main;
		_subList = sub;
	}

	private void SetMainSelect() {
		_state = eState.Select_main;
		_select_base.Open ();
		_select_base.SetView (FPM_Sponsor_Select.eSponsorType.main);
	}

	private void SetSubSelect() {

		_state = eState.Select_Sub;
		_select_base.Open ();
		_select_base.SetView (FPM_Sponsor_Select.eSponsorType.sub);
	}

	/// <summary>
	/// Hands the select component's current choices to the check component and opens it.
	/// </summary>
	private void SetCheck() {
		_state = eState.Check;

		FP_ProgressData progress = FP_ProgressData.GetCurrent ();
		List<FP_SponsorData> list = _select_base.GetSelectSponsorList ();

		_check_base.SetSelectSponsorList (list);

		_check_base.Open ();
	}

}
