/*
 * Runs the team-edit menu: a six-button list whose selection, by pad or mouse, opens one of
 * several dialog prefabs under the NGUI camera, and whose Back entry saves and returns to the main
 * menu. Start loads the dialog prefabs asynchronously and keeps the component disabled until they
 * are ready, so Update never runs before them. Update then steps through a sequence: fade the base
 * plane in, read input, wait for the fade-out, compare team names against a snapshot taken at
 * start, save, and load the main menu scene. While a dialog is open, flg_Dialog pauses that
 * sequence and Update instead polls the Result_ methods, which destroy the dialog once its
 * flg_Active clears. Creating a team leads into the team-move dialog, and cancelling that move
 * reopens team creation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class Menu_TeamEdit_Manager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and returned by GetInst; it holds whichever instance awoke last.
	/// </summary>
	public static Menu_TeamEdit_Manager inst;

	private GameObject Obj_Base_Plane;
	/// <summary>
	/// Index matches Active_Cursor and the second index of commentary; mouse hits are matched
	/// against these objects by reference.
	/// </summary>
	private GameObject[] Obj_ListButton;
	private const int BUTTON_MAX = 6;

	//雛形
	private GameObject prefab_Dialog_CreateTeam;
	private GameObject prefab_Dialog_TeamSetting;
	private GameObject prefab_Dialog_WrestlerOrder;

	/// <summary>
	/// Read as [language cast to int, cursor], so each row must keep six entries in the same order
	/// as the buttons.
	/// </summary>
	string[,] commentary = new string[2, 6] {
		{"新しい団体や軍団を作ります。作ったばかりの団体や軍団は所属レスラーが０名なので、レスラー移籍を行いましょう。"
			,"すでに存在しているチームの名前や属性（ベビーフェイス／ニュートラル／ヒール）を編集します。チームの削除もこちらで行えます。"
			,"団体や軍団の並び順を変えられます。"
			,"レスラーを他の団体／軍団に移籍させたり、引退枠に移動できます。引退枠にいるレスラーは試合のエントリー時に非表示になります。"
			,"レスラーセレクト画面の「全レスラー」表示時の並び順を設定します。"
			,"メインメニュー画面に戻ります。"},
		{"Create new Promotion or Stable. Transfer wrestlers to have them join."
			,"Edit team's name and alignment (Baby Face/Neutral/Heel) or delete team."
			,"Change the order of Promotions and Stables."
			,"Transfer wrestlers to other promotions/stables or place them in \'Retired.\' Retired wrestlers will not be available from the Wrestler Select screen when setting up a match."
			,"Set wrestler display order in the Wrestler Select screen."
			,"Return to Main Menu"}
	};

	private ScrollText script_ScrollText;

	private Ngui_Lib ngui;

	//カーソル位置
	private int Active_Cursor;

	//Planeのアルファ
	private float Plane_alpha;

	//休止状態
	private bool flg_Dialog;

	/// <summary>
	/// Snapshot of team names (and group alignment) taken by Init_CheckData at start and compared
	/// by index in Check_TeamData before saving.
	/// </summary>
	List<OrganizationInfo> check_org;
	List<GroupInfo> check_group;

	Guide GuideScript;
	/// <summary>
	/// Guide text stored before a dialog replaces it; Result_TeamMove and Result_TransferWrestler
	/// put it back when it is non-null.
	/// </summary>
	string infoh_tmp;

	/// <summary>
	/// プログレスデータが削除されているかどうか
	/// </summary>
	public bool isProgressDataDeleted;

	/// <summary>
	/// Update step: 0 fades in, 1 reads input, 2 waits for the fade and saves, 3 starts the scene
	/// load, and higher values do nothing.
	/// </summary>
	private int Seq;

	void Awake()
	{
		inst = this;
		isProgressDataDeleted = false;

		// The plane stays hidden until Start has loaded the prefabs.
		Obj_Base_Plane = GameObject.Find("BasePlane");
		Obj_Base_Plane.SetActive(false);

		check_org = new List<OrganizationInfo>();
		check_group = new List<GroupInfo>();

		//ボタン取得
		Obj_ListButton = new GameObject[BUTTON_MAX];
		GameObject[] Obj_ListLabel = new GameObject[BUTTON_MAX];

		GameObject obj_base = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText = obj_base.GetComponent<ScrollText>();

		string[] Obj_ButtonName = new string[BUTTON_MAX]{
			"新チーム作成",
			"チーム設定",
			"チーム移動",
			"レスラー移籍",
			"レスラー並び順",
			"戻る"
		};

		for (int num = 0; num < BUTTON_MAX; num++)
		{
			// Each button is looked up by its index in the hierarchy path, so the scene objects
			// must follow that naming.
			Obj_ListButton[num] = GameObject.Find("UI_Root/UI_Camera/BasePlane/Curosr" + num.ToString() + "/BasePlane");
			Ngui_Lib.AddBoxCollider(Obj_ListButton[num], 0f);

			// For any language other than EN the labels are overwritten with Obj_ButtonName; with
			// EN the scene's own label text is kept.
			if (SaveData.inst.optionSettings.language == Language.EN) continue;
			Obj_ListLabel[num] = GameObject.Find("UI_Root/UI_Camera/BasePlane/Curosr" + num.ToString() + "/BasePlane/Label");
			Ngui_Lib.setText(Obj_ListLabel[num], Obj_ButtonName[num]);
		}

		flg_Dialog = false;

		// The guide may be absent, so every later guide call checks GuideScript for null.
		GameObject objGuide = GameObject.Find("Guide");
		if (objGuide != null)
		{
			GuideScript = objGuide.GetComponent<Guide>();
		}

	}

	public static Menu_TeamEdit_Manager GetInst()
	{
		return inst;
	}

	//アニメーション開始
	private bool Update_AlphaAnim(bool flg)
	{
		// With flg false the alpha rises by 0.1 per call, passing 1 after about ten calls from 0,
		// then is clamped to 1 and true is returned; with flg true it shrinks by 0.8 per call, so
		// from 1 it falls below 0.02 on the 18th call and snaps to 0.
		bool ret_flg = false;

		if (false == flg)
		{
			Plane_alpha += 0.1f;
			if (Plane_alpha > 1f)
			{
				ret_flg = true;
				Plane_alpha = 1f;
			}

		}
		else
		{
			Plane_alpha *= .8f;
			if (Plane_alpha < 0.02f)
			{
				ret_flg = true;
				Plane_alpha = 0f;
			}

		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return ret_flg;
	}

	/// <summary>
	/// ステート切替
	/// </summary>
	private void ChangeState()
	{
		// Repaints every button each call, giving only Active_Cursor the active texture, so cursor
		// changes from pad, cancel or mouse show at once.
		for (int num = 0; num < BUTTON_MAX; num++)
		{
			if (num == Active_Cursor)
			{
				ngui.changeTexture(Obj_ListButton[num], "button_012_active");
			}
			else
			{
				ngui.changeTexture(Obj_ListButton[num], "button_012_off");
			}
		}
	}

	/// <summary>
	/// カーソル上下
	/// </summary>
	private bool UserInput()
	{
		// Returns true only when the menu should be left: Confirm on Back (index 5), Cancel while
		// already on Back, or a click on Back.
		bool ret_flg = false;

		ChangeState();

		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Moving up from 0 wraps to 5; each move returns at once, so a move and a confirm are
			// not handled in the same frame.
			Active_Cursor--;
			if (Active_Cursor < 0)
			{
				Active_Cursor = BUTTON_MAX - 1;
			}
			script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);
			return ret_flg;
		}

		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor++;
			if (Active_Cursor >= BUTTON_MAX)
			{
				Active_Cursor = 0;
			}
			script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);
			return ret_flg;
		}

		//決定
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			//Dialog
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Cases 0 to 4 open a dialog and set flg_Dialog, which pauses this input in Update;
			// Back (5) falls to default.
			switch (Active_Cursor)
			{
			case 0:
				Set_CreateTeam();
				break;
			case 1:
				Set_TeamSetting();
				break;
			case 2:
				Set_TeamMove();
				break;
			case 3:
				Set_TransferWrestler();
				break;
			case 4:
				Set_DialogWrestlerOrder();
				break;
			default:
				ret_flg = true;
				break;
			}
		}

		//キャンセル
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

			// The first Cancel only moves the cursor to Back; a second Cancel while on Back leaves
			// the menu.
			if (Active_Cursor != 5)
			{
				Active_Cursor = 5;
				ChangeState();
				script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);
				return ret_flg;
			}
			else
			{
				return true;
			}
		}

		if (Mouse_Input())
		{
			ret_flg = true;
		}
		return ret_flg;
	}

	/// <summary>
	/// Last hovered button, or -1 when the pointer is over no hit object, so hovering the same
	/// button does not replay the cursor sound every frame.
	/// </summary>
	private int mouse_pos = -1;
	//直接選択入力
	private bool Mouse_Input()
	{
		// A click on a button acts like Confirm and returns true only for Back; hovering moves the
		// cursor with a sound once per new button.
		if (!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
			return false;
		}
		for (int num = 0; num < 6; num++)
		{
			if (Obj_ListButton[num] == Menu_MouseInput.GetHiTObject())
			{

				//クリック(決定と同じ)
				if (Input.GetMouseButtonDown(0))
				{
					bool ret_flg = false;
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					mouse_pos = num;
					Active_Cursor = mouse_pos;
					script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, mouse_pos]);

					ChangeState();

					switch (mouse_pos)
					{
					case 0:
						Set_CreateTeam();
						break;
					case 1:
						Set_TeamSetting();
						break;
					case 2:
						Set_TeamMove();
						break;
					case 3:
						Set_TransferWrestler();
						break;
					case 4:
						Set_DialogWrestlerOrder();
						break;
					default:
						ret_flg = true;
						break;
					}
					return ret_flg;

				}
				// Already recorded as hovered, so nothing happens; if the pad cursor is already on
				// this button it is recorded without a sound.
				if (mouse_pos == num) continue;

				//カーソル重ね
				if (Active_Cursor == num)
				{
					mouse_pos = Active_Cursor;
					continue;
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				mouse_pos = num;
				Active_Cursor = mouse_pos;
				script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, mouse_pos]);
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// 開始
	/// </summary>
	IEnumerator Start()
	{
		// Disabling stops Update, and with it all input, until the prefabs and ngui are ready.
		this.enabled = false;

		//雛形
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_CreateTeam", (asset) => prefab_Dialog_CreateTeam = asset as GameObject));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_TeamSetting", (asset) => prefab_Dialog_TeamSetting = asset as GameObject));//ダイアログ(チーム設定)
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_WrestlerOrder", (asset) => prefab_Dialog_WrestlerOrder = asset as GameObject));//順番設定

		// ngui must be set before ChangeState, which uses it for textures.
		ngui = Menu_ResourceManager.Get_Ngui();

		Active_Cursor = 0;

		// The snapshot is taken before any dialog can edit SaveData, so Check_TeamData compares
		// against the state on entering this menu.
		Init_CheckData();

		script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);

		ChangeState();

		// Shown now; Seq 0 then raises its alpha from Plane_alpha's starting value of 0.
		Obj_Base_Plane.SetActive(true);

		this.enabled = true;

		Fade.GetInst().FadeIn(10);

		yield break;
	}

	/// <summary>
	/// ロードとコールバック
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		// Polls once per frame until loading finishes, then hands the asset to the callback; the
		// callers' as-casts yield null if it is not a GameObject.
		ResourceRequest resReq = Resources.LoadAsync(path);

		while (!resReq.isDone) yield return 0;

		if (callback != null) callback(resReq.asset);
		yield break;
	}

	/// <summary>
	/// One slot shared by all dialogs: each Set_ method overwrites it and each Result_ method
	/// destroys it, so only one dialog is tracked at a time.
	/// </summary>
	GameObject Obj_Dialog;

	//更新
	void Update()
	{
		if (flg_Dialog)
		{
			// Chained with ||, so once a dialog reports done the later Result_ calls are skipped
			// that frame; Result_CreateTeam is tested apart because its success opens the move
			// dialog instead of ending the pause.
			if (Result_DialogWrestlerOrder() || Result_TransferWrestler() || Result_TeamSetting() || Result_TeamMove())
			{
				flg_Dialog = false;
			}
			// The move dialog opens flagged as coming from creation with its cursor on 1;
			// mode_select defers passing cursor_num until the dialog reports startEndFlag.
			if (Result_CreateTeam())
			{
				Set_TeamMove();
				edit_dialog_team_move.flg_CreateTeam = true;
				edit_dialog_team_move.Active_Cursor = 1;
				mode_select = true;
			}
			if (edit_dialog_team_move != null && edit_dialog_team_move.startEndFlag)
			{
				if (mode_select)
				{
					edit_dialog_team_move.ButtonSelected(cursor_num);
					edit_dialog_team_move.CursorChangeState();
					mode_select = false;
				}

			}
			return;
		}
		switch (Seq)
		{
		case 0:
			if (Update_AlphaAnim(false))
			{
				Seq++;
			}
			break;
		case 1:
			if (UserInput())
			{
				Fade.inst.FadeOut(10);
				Seq++;
			}
			break;
		// Check_TeamData runs before saving so teams whose names changed are written with their
		// preset ID set to Edit.
		case 2:	
			if (Fade.inst.IsFadeFinish())
			{
				Check_TeamData();

				if (isProgressDataDeleted)
				{
					// プログレスデータが削除されていた場合、保存する
					LeagueTournamentProgressData.Save_ProgressData();
				}
				else
				{
					// プログレスデータが削除されていなかった場合、通常のセーブを行う
					SaveData.GetInst().Save();
				}

				Seq++;
			}
			break;
		case 3:
			// Seq is advanced before the coroutine starts so it is started only once.
			Seq++;
			StartCoroutine("LoadNext", "Scene_MainMenu");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Fades out again, then loads with activation held back until progress reaches 0.9, the point
	/// where Unity has finished loading but waits for allowSceneActivation.
	/// </summary>
	IEnumerator LoadNext(string _scene_name)
	{//フェイドアウト
		Fade.GetInst().FadeOut(10);

		while (!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds(0f);
		}

		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		async.allowSceneActivation = true;
		yield return async;
	}

	Dialog_CreateTeam edit_dialog_team;
	int cursor_num;

	/// <summary>
	/// 新チーム作成を開始
	/// </summary>
	void Set_CreateTeam()
	{
		// flg_Dialog pauses the menu sequence; after reparenting, localScale is reset to one
		// because setting parent keeps the world scale.
		flg_Dialog = true;
		Transform tr = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_CreateTeam) as GameObject;
		Obj_Dialog.transform.parent = tr;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_team = Obj_Dialog.GetComponent<Dialog_CreateTeam>();

		Menu_MouseInput.RegistCancelButton(Obj_ListButton);

		if (GuideScript != null)
		{
			GuideScript.ChangeID (63);
		}
	}

	/// <summary>
	/// 新チーム作成を終了
	/// </summary>
	private bool Result_CreateTeam()
	{
		// Returns false while open or when cancelled; on cancel it clears flg_Dialog itself, while
		// on success it leaves flg_Dialog set so the move dialog that follows keeps the menu
		// paused.
		if (edit_dialog_team == null) return false;
		if (edit_dialog_team.flg_Active) return false;

		if (GuideScript != null)
		{
			GuideScript.ChangeID(62);
		}

		if (edit_dialog_team.flg_Cancel)
		{
			flg_Dialog = false;
			edit_dialog_team = null;
			Destroy(Obj_Dialog);
			return false;
		}

		// Kept until the move dialog is ready to receive it in Update.
		cursor_num = edit_dialog_team.Create_Cursor;
		edit_dialog_team = null;
		Destroy(Obj_Dialog);
		return true;
	}

	Dialog_TeamSetting edit_dialog_teamsetting;

	/// <summary>
	/// 設定を開始
	/// </summary>
	void Set_TeamSetting()
	{
		flg_Dialog = true;
		Transform tr = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_TeamSetting) as GameObject;
		Obj_Dialog.transform.parent = tr;
		Obj_Dialog.transform.localScale = Vector3.one;
		// The component is added at run time to the prefab instance rather than read from it.
		edit_dialog_teamsetting = Obj_Dialog.AddComponent<Dialog_TeamSetting>();

		Menu_MouseInput.RegistCancelButton(Obj_ListButton);

		if (GuideScript != null)
		{
			GuideScript.m_teamedit = true;
			GuideScript.ChangeID(64);
			// Guide text is saved before SetInfoh replaces it.
			infoh_tmp = GuideScript.GetText();
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_065_00);
		}
	}

	/// <summary>
	/// 設定を終了
	/// </summary>
	bool Result_TeamSetting()
	{
		// Has no cancel branch: it ends the dialog whenever flg_Active clears.
		if (edit_dialog_teamsetting == null) return false;
		if (edit_dialog_teamsetting.flg_Active) return false;

		if (GuideScript != null)
		{
			GuideScript.ChangeID(62);
		}

		edit_dialog_teamsetting = null;
		Destroy(Obj_Dialog);
		return true;
	}

	Dialog_TeamMove edit_dialog_team_move;
	private bool mode_select = false;

	/// <summary>
	/// 移動を開始
	/// </summary>
	void Set_TeamMove()
	{
		flg_Dialog = true;
		Transform tr = ngui.GetTransform_CC();
		// The team-setting prefab is used as the base, with Dialog_TeamMove added to it.
		Obj_Dialog = Instantiate(prefab_Dialog_TeamSetting) as GameObject;
		Obj_Dialog.transform.parent = tr;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_team_move = Obj_Dialog.AddComponent<Dialog_TeamMove>();

		Menu_MouseInput.RegistCancelButton(Obj_ListButton);

		if (GuideScript != null)
		{
			GuideScript.ChangeID(64);
			// The guide text is swapped only once m_teamedit has been set, which Set_TeamSetting
			// does.
			if (GuideScript.m_teamedit)
			{
				infoh_tmp = GuideScript.GetText();
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_064_00);
			}
		}

	}

	/// <summary>
	/// 移動を終了
	/// </summary>
	bool Result_TeamMove()
	{
		// Restores the commentary and guide text before deciding the outcome.
		if (edit_dialog_team_move == null) return false;
		if (edit_dialog_team_move.flg_Active) return false;

		script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);

		if (GuideScript != null)
		{
			GuideScript.ChangeID(62);
			if( infoh_tmp != null)
			{
				GuideScript.SetText(infoh_tmp);
			}
		}

		// Cancelling a move reached from team creation reopens creation and returns false, so
		// flg_Dialog stays set.
		if (edit_dialog_team_move.flg_Cancel&&edit_dialog_team_move.flg_CreateTeam)
		{
			edit_dialog_team_move = null;
			Destroy(Obj_Dialog);
			Set_CreateTeam();
			return false;
		}

		edit_dialog_team_move = null;
		Destroy(Obj_Dialog);
		return true;
	}

	Dialog_TransferWrestler edit_dialog_transfer_wrestler;

	/// <summary>
	/// 移籍を開始
	/// </summary>
	void Set_TransferWrestler()
	{
		// Unlike the other dialogs, the guide text is saved before the dialog is built, and the
		// base plane is hidden while it is open.
		flg_Dialog = true;

		if (GuideScript != null)
		{
			GuideScript.ChangeID(68);
			infoh_tmp = GuideScript.GetText();
		}

		// A static flag on the list dialog is cleared before the dialog is created.
		Dialog_WrestlerList.modeFP = false;

		Transform tr = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_TeamSetting) as GameObject;
		Obj_Dialog.transform.parent = tr;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_transfer_wrestler = Obj_Dialog.AddComponent<Dialog_TransferWrestler>();

		//休止する
		Obj_Base_Plane.SetActive(false);
	}

	/// <summary>
	/// 移籍を終了
	/// </summary>
	bool Result_TransferWrestler()
	{
		// Shows the base plane again, which Set_TransferWrestler hid.
		if (edit_dialog_transfer_wrestler == null) return false;
		if (edit_dialog_transfer_wrestler.flg_Active) return false;

		if (GuideScript != null)
		{
			GuideScript.ChangeID(62);
			if (infoh_tmp != null)
			{
				GuideScript.SetText(infoh_tmp);
			}
		}
		Obj_Base_Plane.SetActive(true);

		edit_dialog_transfer_wrestler = null;
		Destroy(Obj_Dialog);
		return true;
	}

	Dialog_WrestlerOrder edit_dialog_wrestlerOrder;

	/// <summary>
	/// 並び順を開始
	/// </summary>
	void Set_DialogWrestlerOrder()
	{
		flg_Dialog = true;
		Transform tr = ngui.GetTransform_CC();
		// Uses its own prefab and reads the component from it instead of adding one.
		Obj_Dialog = Instantiate(prefab_Dialog_WrestlerOrder) as GameObject;
		Obj_Dialog.transform.parent = tr;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_wrestlerOrder = Obj_Dialog.GetComponent<Dialog_WrestlerOrder>();
		//休止する
		Obj_Base_Plane.SetActive(false);

		if (GuideScript != null)
		{
			GuideScript.ChangeID(69);
		}
	}

	/// <summary>
	/// 並び順を終了
	/// </summary>
	bool Result_DialogWrestlerOrder()
	{
		// Restores the commentary text and the hidden base plane before destroying the dialog.
		if (edit_dialog_wrestlerOrder == null) return false;
		if (edit_dialog_wrestlerOrder.flg_Active) return false;
		script_ScrollText.SetText(commentary[(int)SaveData.inst.optionSettings.language, Active_Cursor]);
		Obj_Base_Plane.SetActive(true);

		edit_dialog_wrestlerOrder = null;
		Destroy(Obj_Dialog);

		if (GuideScript != null)
		{
			GuideScript.ChangeID(62);
		}
		return true;
	}

	/// <summary>
	/// Copies the fields into new info objects, so later edits to SaveData's entries do not change
	/// the snapshot.
	/// </summary>
	void Init_CheckData()
	{
		for (int num_org = 0; num_org < SaveData.GetInst().organizationList.Count; num_org++)
		{
			OrganizationInfo org = new OrganizationInfo();
			org.longName = SaveData.GetInst().organizationList[num_org].longName;
			org.shortName = SaveData.GetInst().organizationList[num_org].shortName;
			org.presetOrgID = SaveData.GetInst().organizationList[num_org].presetOrgID;
			check_org.Add(org);
		}
		for (int num_group = 0; num_group < SaveData.GetInst().groupList.Count; num_group++)
		{
			GroupInfo group = new GroupInfo();
			group.longName = SaveData.GetInst().groupList[num_group].longName;
			group.shortName = SaveData.GetInst().groupList[num_group].shortName;
			group.alignment = SaveData.GetInst().groupList[num_group].alignment;
			group.presetGroupID = SaveData.GetInst().groupList[num_group].presetGroupID;
			check_group.Add(group);
		}
	}

	/// <summary>
	/// Compares entry by entry at the same index; for example, if organization 2's shortName
	/// differs from its snapshot, its presetOrgID becomes Edit. Snapshot indexes past the current
	/// list length are skipped.
	/// </summary>
	void Check_TeamData()
	{
		bool isChange = false;
		for (int num = 0; num < check_org.Count; num++)
		{
			if (num >= SaveData.GetInst().organizationList.Count) continue;
			isChange = false;
			if (check_org[num].shortName != SaveData.GetInst().organizationList[num].shortName) isChange = true;
			if (check_org[num].longName != SaveData.GetInst().organizationList[num].longName) isChange = true;
			if (isChange)
			{
				SaveData.GetInst().organizationList[num].presetOrgID = PresetOrganizationID.Edit;
			}
		}

		for (int num = 0; num < check_group.Count; num++)
		{
			if (num >= SaveData.GetInst().groupList.Count) continue;
			isChange = false;
			if (check_group[num].shortName != SaveData.GetInst().groupList[num].shortName) isChange = true;
			if (check_group[num].longName != SaveData.GetInst().groupList[num].longName) isChange = true;
			// Groups also count an alignment change as an edit.
			if (check_group[num].alignment != SaveData.GetInst().groupList[num].alignment) isChange = true;
			if (isChange)
			{
				SaveData.GetInst().groupList[num].presetGroupID = PresetGroupID.Edit;
			}
		}
	}

	/// <summary>
	/// 綿密にデータチェックしたけど、数ずれた時に削除する
	/// </summary>
	/// <param name="team_no"></param>
	/// <param name="flg_org"></param>
	public void Delete_CheckTeam(int team_no, bool flg_org = false)
	{
		// Drops the snapshot entry at a removed team's index so later entries stay aligned with
		// SaveData; flg_org picks the organization list, otherwise the group list, and an index
		// past the end is ignored.
		if (flg_org)
		{
			if (team_no >= check_org.Count) return;
			check_org.RemoveAt(team_no);
		}
		else
		{
			if (team_no >= check_group.Count) return;
			check_group.RemoveAt(team_no);
		}
	}
}
