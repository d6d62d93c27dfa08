/*
 * Runs a scrollable list of moves that the player can rename, with a live preview: selecting a row
 * plays that move on player 0, and confirming opens a text dialog whose result goes into
 * SaveData.changeMove. Start builds a sample wrestler and an empty list. Init_MoveList refills
 * move_list from the slot and filter choices in Dialog_EquipmentList and Dialog_FilterList, then
 * rebuilds the buttons. Each Update first waits on any open input dialog, then handles mouse hits,
 * then either idles or reads input, depending on the focus held in Menu_ChangeMoveName. Rows show
 * through a seven-row window ending at scroll_limit_num, and button visibility, content offset and
 * scroll bar position are all derived from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_MoveList : MonoBehaviour
{
	/// <summary>
	/// How GetCursor places the cursor when focus enters the list. None keeps the current cursor
	/// and scroll position.
	/// </summary>
	public enum CurPosInit
	{
		None,
		ToTop,
		ToBottom
	}

	private const int MAX_LIST_BUTTON = 7;

	private const float CamOfsY = 1f;

	/// <summary>
	/// Set in Awake to the latest instance, so other menu code can reach this list without a
	/// lookup.
	/// </summary>
	public static Dialog_MoveList inst;

	/// <summary>
	/// True from Set_Input until Check_InputTextDialog sees the rename dialog close.
	/// </summary>
	public static bool flg_set_name;

	private GameObject[] Obj_Button;

	private GameObject Obj_ScrollView;

	private GameObject Obj_ScrollBar;

	private GameObject Obj_Input_Dialog;

	private GameObject prefab_Button_MoveName;

	private ButtonMoveName buttonMoveName;

	private Dialog_EquipmentList dialog_EquipmentList;

	private Dialog_FilterList dialog_FilterList;

	/// <summary>
	/// Index into move_list of the highlighted row. It can go briefly negative or past the end
	/// during input handling, before CursorMoveUp or CursorMoveDown clamp it and hand focus to
	/// Exit.
	/// </summary>
	private int Active_Cursor;

	/// <summary>
	/// Return_Cursor and return_scroll save the cursor and window when the list is left with
	/// Cancel; Return_SetCursor restores them.
	/// </summary>
	private int Return_Cursor;

	/// <summary>
	/// Row index under the mouse pointer, or -1 when the pointer hits nothing.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Index of the last row in the seven-row window. The top row is this minus 6, so the value is
	/// 6 when the list is scrolled to the top.
	/// </summary>
	private int scroll_limit_num;

	/// <summary>
	/// The window end that was last applied. UpdateCursorPos compares it with scroll_limit_num to
	/// carry a cursor along when the window moves, so it must be updated only after that call.
	/// </summary>
	private int now_scroll_limit_num;

	private int return_scroll;

	/// <summary>
	/// Set to 1 whenever focus is elsewhere, and counted down in Update before pad input is read
	/// again.
	/// </summary>
	private float delay;

	/// <summary>
	/// Distance in local units that the scroll bar knob moves per scrolled row; InitButton computes
	/// it.
	/// </summary>
	private float barShift_num;

	/// <summary>
	/// Resting local positions of the button container and of the scroll knob, used as the
	/// zero-scroll reference by Scroll_Shift, ScrollBar_Shift and the drag code.
	/// </summary>
	private Vector3 base_pos;

	private Vector3 base_barpos;

	private List<SkillID> move_list;

	/// <summary>
	/// Slots whose moves are listed. Their order decides both the sort keys in Init_MoveList and
	/// the slot ReqArtsAnim previews a move in.
	/// </summary>
	private List<SkillSlotEnum> dispSlotList;

	private List<SkillFilteringType> filter_list;

	private Dialog_InputText dialog_inputText;

	private CreateWrestlerDisp script_CreateWrestlerDisp;

	private Camera editCam;

	private float camDist;

	private Vector3 camDir;

	private Vector3 targetPos;

	public bool startEndFlag;

	/// <summary>
	/// When set, UserInput consumes one call doing nothing and clears the flag.
	/// </summary>
	public static bool skipInput;

	private Guide GuideScript;

	/// <summary>
	/// Looks up fixed scene paths; the equipment list, filter list and dialog camera must exist at
	/// these paths or GetComponent is called on null. The Guide object is optional.
	/// </summary>
	private void Awake()
	{
		inst = this;
		GameObject guide = GameObject.Find("Guide");
		if (guide != null)
		{
			GuideScript = guide.GetComponent<Guide>();
		}
		skipInput = false;
		dialog_EquipmentList = GameObject.Find("UI_Root/MoveChangeName/Equipment").GetComponent<Dialog_EquipmentList>();
		dialog_FilterList = GameObject.Find("UI_Root/MoveChangeName/FIlterList").GetComponent<Dialog_FilterList>();
		move_list = new List<SkillID>();
		dispSlotList = new List<SkillSlotEnum>();
		filter_list = new List<SkillFilteringType>();
		Obj_ScrollView = base.transform.Find("ScrollView/BasePlane").gameObject;
		base_pos = Obj_ScrollView.transform.localPosition;
		Obj_ScrollBar = base.transform.Find("ScrollBar/ScrollBarNob").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);
		editCam = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").GetComponent<Camera>();
		camDist = 5f;
		// The camera keeps the direction from the world origin it had in the scene and is placed
		// camDist units along it from the target.
		camDir = editCam.transform.position.normalized;
		ResetCamera(Vector3.zero);
	}

	/// <summary>
	/// Coroutine setup. The component is disabled and its children hidden until the button prefab
	/// has loaded, so Update cannot touch unbuilt objects.
	/// </summary>
	private IEnumerator Start()
	{
		base.enabled = false;
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(value: false);
		}
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_MoveName", delegate(object asset)
		{
			prefab_Button_MoveName = (asset as GameObject);
		}));
		// Clones sample wrestler 1 into the shared edit slots that CreateWrestlerDisp draws from.
		// DeleteWrestler clears these slots again.
		CreateMenu_SceneManager.edit_data = SaveData.GetInst().CreateEditWrestler_Sample(1).Clone();
		Dialog_Create.wparam = CreateMenu_SceneManager.edit_data.wrestlerParam;
		Dialog_Create.cos_no = 0;
		script_CreateWrestlerDisp = base.gameObject.AddComponent<CreateWrestlerDisp>();
		Active_Cursor = 0;
		WretelerActive(flg: true);
		// A negative cursor requests the stand animation, because move_list is still empty here.
		ReqArtsAnim(-1);
		flg_set_name = false;
		scroll_limit_num = 6;
		now_scroll_limit_num = scroll_limit_num;
		// move_list is empty at this point, so this builds no buttons and hides the scroll bar.
		// The list is filled later by Init_MoveList.
		InitButton();
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(value: true);
		}
		base.enabled = true;
		// Marks the coroutine as finished for outside code.
		startEndFlag = true;
	}

	/// <summary>
	/// Polls the ResourceRequest once per frame and passes the loaded asset to the callback. A null
	/// callback is skipped.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone)
		{
			yield return 0;
		}
		callback?.Invoke(resReq.asset);
	}

	/// <summary>
	/// Called when another panel hands focus to the list. With no moves, focus is bounced on:
	/// FilterSlot goes to Exit, FilterCategory goes to Reset, and other modes are left unchanged.
	/// </summary>
	public void GetCursor(CurPosInit init)
	{
		if (move_list.Count == 0)
		{
			switch (Menu_ChangeMoveName.select_mode)
			{
			case Menu_ChangeMoveName.MenuItem.FilterSlot:
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
				break;
			case Menu_ChangeMoveName.MenuItem.FilterCategory:
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Reset);
				break;
			}
			return;
		}
		Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.MoveList);
		switch (init)
		{
		case CurPosInit.ToTop:
			Active_Cursor = 0;
			scroll_limit_num = 6;
			now_scroll_limit_num = scroll_limit_num;
			break;
		case CurPosInit.ToBottom:
			Active_Cursor = move_list.Count - 1;
			// Making the window end equal the last index shows the final seven rows with the
			// cursor on the bottom one.
			scroll_limit_num = Active_Cursor;
			now_scroll_limit_num = scroll_limit_num;
			break;
		}
		// Called before anything else refreshes the buttons; Update redraws them on the next
		// frame.
		ReqArtsAnim(Active_Cursor);
	}

	/// <summary>
	/// Restores the cursor and window saved by the Cancel branch of UserInput. UpdateCursorPos runs
	/// before now_scroll_limit_num is overwritten so that mouse_pos shifts by the change in the
	/// window.
	/// </summary>
	public void Return_SetCursor()
	{
		Active_Cursor = Return_Cursor;
		scroll_limit_num = return_scroll;
		mouse_pos = UpdateCursorPos(mouse_pos);
		now_scroll_limit_num = scroll_limit_num;
		UpdateMoveNameButtons();
		Scroll_Shift();
		ScrollBar_Shift();
	}

	/// <summary>
	/// Decides whether a move may be listed. Moves in subscrib_wrestler_move_id pass. A move that
	/// is a reward of a mission passes only if the first such mission, in index order, is cleared.
	/// Moves that no mission rewards pass.
	/// </summary>
	private bool Cheack_RewardSkill(SkillID skillID)
	{
		foreach (SkillID item in SaveData.GetInst().subscrib_wrestler_move_id)
		{
			if (skillID == item)
			{
				return true;
			}
		}
		for (int i = 0; i < SaveData.GetInst().missionClearRank.Length; i++)
		{
			MissionData missionData = MissionManager.GetInst().GetMissionData(i);
			// Each mission is checked in five reward slots, and Invalid entries are skipped.
			for (int j = 0; j < 5; j++)
			{
				if (missionData.rewardSkills[j] == SkillID.Invalid || skillID != missionData.rewardSkills[j])
				{
					continue;
				}
				if (SaveData.GetInst().missionClearRank[i] == MissionClearRank.NotCleared)
				{
					return false;
				}
				return true;
			}
		}
		return true;
	}

	/// <summary>
	/// Maps an index from Dialog_EquipmentList.flg_SelectEquipment to the slots it stands for. Some
	/// indices add one slot and some add several. An index outside 0 to 48 adds nothing.
	/// </summary>
	private void Set_CommandList(int command_no)
	{
		switch (command_no)
		{
		case 0:
			dispSlotList.Add(SkillSlotEnum.Stand_X);
			break;
		case 1:
			dispSlotList.Add(SkillSlotEnum.Stand_A);
			break;
		case 2:
			dispSlotList.Add(SkillSlotEnum.Stand_B_LR);
			dispSlotList.Add(SkillSlotEnum.Stand_B);
			dispSlotList.Add(SkillSlotEnum.Stand_XA);
			break;
		case 3:
			dispSlotList.Add(SkillSlotEnum.Run_X);
			dispSlotList.Add(SkillSlotEnum.Run_A);
			dispSlotList.Add(SkillSlotEnum.Run_B);
			break;
		case 4:
			dispSlotList.Add(SkillSlotEnum.Counter_X);
			dispSlotList.Add(SkillSlotEnum.Counter_A);
			dispSlotList.Add(SkillSlotEnum.Counter_B);
			break;
		case 5:
			dispSlotList.Add(SkillSlotEnum.Diagonal);
			break;
		case 6:
			dispSlotList.Add(SkillSlotEnum.DiagonalCombo);
			break;
		case 7:
			dispSlotList.Add(SkillSlotEnum.DiagonalAtk_Center);
			break;
		case 8:
			dispSlotList.Add(SkillSlotEnum.RunAndDiveToOutOfRing);
			break;
		case 9:
			dispSlotList.Add(SkillSlotEnum.DiveFromNearRopeToOutOfRing);
			break;
		case 10:
			dispSlotList.Add(SkillSlotEnum.DiveFromApronToInsideRing);
			break;
		case 11:
			dispSlotList.Add(SkillSlotEnum.RunFlyStand);
			break;
		case 12:
			dispSlotList.Add(SkillSlotEnum.RunFlyDown);
			break;
		case 13:
			dispSlotList.Add(SkillSlotEnum.CornerDive_X);
			dispSlotList.Add(SkillSlotEnum.CornerDive_A);
			dispSlotList.Add(SkillSlotEnum.CornerDive_B);
			dispSlotList.Add(SkillSlotEnum.CornerDive_XA);
			break;
		case 14:
			dispSlotList.Add(SkillSlotEnum.DiveFromTopOfCage);
			break;
		case 15:
			dispSlotList.Add(SkillSlotEnum.ExchangeOfStriking);
			break;
		case 16:
			dispSlotList.Add(SkillSlotEnum.ExchangeOfStriking_Finish);
			break;
		case 17:
			dispSlotList.Add(SkillSlotEnum.Grapple_X);
			dispSlotList.Add(SkillSlotEnum.Grapple_X_U);
			dispSlotList.Add(SkillSlotEnum.Grapple_X_LR);
			dispSlotList.Add(SkillSlotEnum.Grapple_X_D);
			break;
		case 18:
			dispSlotList.Add(SkillSlotEnum.Grapple_A);
			dispSlotList.Add(SkillSlotEnum.Grapple_A_U);
			dispSlotList.Add(SkillSlotEnum.Grapple_A_LR);
			dispSlotList.Add(SkillSlotEnum.Grapple_A_D);
			break;
		case 19:
			dispSlotList.Add(SkillSlotEnum.Grapple_B);
			dispSlotList.Add(SkillSlotEnum.Grapple_B_U);
			dispSlotList.Add(SkillSlotEnum.Grapple_B_LR);
			dispSlotList.Add(SkillSlotEnum.Grapple_B_D);
			dispSlotList.Add(SkillSlotEnum.Grapple_XA);
			break;
		case 20:
			dispSlotList.Add(SkillSlotEnum.Back_X);
			break;
		case 21:
			dispSlotList.Add(SkillSlotEnum.Back_A);
			break;
		case 22:
			dispSlotList.Add(SkillSlotEnum.Back_B);
			dispSlotList.Add(SkillSlotEnum.Back_B_UD);
			dispSlotList.Add(SkillSlotEnum.Back_B_LR);
			dispSlotList.Add(SkillSlotEnum.Back_XA);
			break;
		case 23:
			dispSlotList.Add(SkillSlotEnum.BackGrappleReversal_X);
			dispSlotList.Add(SkillSlotEnum.BackGrappleReversal_A);
			break;
		case 24:
			dispSlotList.Add(SkillSlotEnum.RunDown_B);
			break;
		case 25:
			dispSlotList.Add(SkillSlotEnum.UDownAtkHead_A);
			dispSlotList.Add(SkillSlotEnum.UDownAtkHead_B);
			dispSlotList.Add(SkillSlotEnum.UFallHead);
			break;
		case 26:
			dispSlotList.Add(SkillSlotEnum.UDownAtkFoot_A);
			dispSlotList.Add(SkillSlotEnum.UDownAtkFoot_B);
			dispSlotList.Add(SkillSlotEnum.UFallFoot);
			break;
		case 27:
			dispSlotList.Add(SkillSlotEnum.DDownAtkHead_A);
			dispSlotList.Add(SkillSlotEnum.DDownAtkHead_B);
			dispSlotList.Add(SkillSlotEnum.DFallHead);
			break;
		case 28:
			dispSlotList.Add(SkillSlotEnum.DDownAtkFoot_A);
			dispSlotList.Add(SkillSlotEnum.DDownAtkFoot_B);
			dispSlotList.Add(SkillSlotEnum.DFallFoot);
			break;
		case 29:
			dispSlotList.Add(SkillSlotEnum.CornerGrapple_B_U);
			dispSlotList.Add(SkillSlotEnum.CornerGrapple_B_LR);
			dispSlotList.Add(SkillSlotEnum.CornerGrapple_B_D);
			break;
		case 30:
			dispSlotList.Add(SkillSlotEnum.AvalancheReversal_Front);
			break;
		case 31:
			dispSlotList.Add(SkillSlotEnum.AvalancheReversal_Back);
			break;
		case 32:
			dispSlotList.Add(SkillSlotEnum.ApronGrappleInRing);
			break;
		case 33:
			dispSlotList.Add(SkillSlotEnum.ApronGrappleOutOfRing);
			break;
		case 34:
			dispSlotList.Add(SkillSlotEnum.MountAtk_X);
			dispSlotList.Add(SkillSlotEnum.MountAtk_A);
			dispSlotList.Add(SkillSlotEnum.MountAtk_B);
			break;
		case 35:
			dispSlotList.Add(SkillSlotEnum.MountReversal);
			break;
		case 36:
			dispSlotList.Add(SkillSlotEnum.FaceLock_X);
			dispSlotList.Add(SkillSlotEnum.FaceLock_A);
			dispSlotList.Add(SkillSlotEnum.FaceLock_B);
			break;
		case 37:
			dispSlotList.Add(SkillSlotEnum.FaceLockReversal);
			break;
		case 38:
			dispSlotList.Add(SkillSlotEnum.BackMount_X);
			dispSlotList.Add(SkillSlotEnum.BackMount_A);
			dispSlotList.Add(SkillSlotEnum.BackMount_B);
			break;
		case 39:
			dispSlotList.Add(SkillSlotEnum.BackMountReversal);
			break;
		case 40:
			dispSlotList.Add(SkillSlotEnum.Front2Platoon);
			break;
		case 41:
			dispSlotList.Add(SkillSlotEnum.Front3Platoon);
			break;
		case 42:
			dispSlotList.Add(SkillSlotEnum.Back2Platoon);
			break;
		case 43:
			dispSlotList.Add(SkillSlotEnum.Back3Platoon);
			break;
		case 44:
			dispSlotList.Add(SkillSlotEnum.Corner2Platoon);
			break;
		case 45:
			dispSlotList.Add(SkillSlotEnum.Corner3Platoon);
			break;
		case 46:
			dispSlotList.Add(SkillSlotEnum.Performance_Enter);
			break;
		case 47:
			dispSlotList.Add(SkillSlotEnum.Performance_1);
			dispSlotList.Add(SkillSlotEnum.Performance_2);
			dispSlotList.Add(SkillSlotEnum.Performance_3);
			dispSlotList.Add(SkillSlotEnum.Performance_4);
			break;
		case 48:
			dispSlotList.Add(SkillSlotEnum.ExchangeOfStriking_Performance);
			break;
		}
	}

	private void ShowAllMoves()
	{
		int count = SkillInfoManager.inst.skillIDList.Count;
		for (int i = 0; i < count; i++)
		{
			SkillID skillID = SkillInfoManager.inst.skillIDList[i];
			if (skillID == 0)
			{
				continue;
			}
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
			if (!(skillInfo.skillName[(int)SaveData.inst.optionSettings.language] ==
				string.Empty) &&
				Cheack_RewardSkill(skillID) &&
				DataBase.CheckValidation_DLCMove(skillID))
			{
				move_list.Add(skillID);
			}
		}
		for (SkillSlotEnum skillSlotEnum = SkillSlotEnum.Stand_X; skillSlotEnum < SkillSlotEnum.Num; skillSlotEnum++)
		{
			dispSlotList.Add(skillSlotEnum);
		}
		for (SkillFilteringType skillFilteringType = SkillFilteringType.Punch; skillFilteringType < (SkillFilteringType)41; skillFilteringType++)
		{
			if (skillFilteringType != SkillFilteringType.Craft)
			{
				filter_list.Add(skillFilteringType);
			}
		}
	}

	/// <summary>
	/// Rebuilds the list from the current equipment and filter selections. It destroys the previous
	/// buttons, so it must run after Start has called InitButton at least once.
	/// </summary>
	public void Init_MoveList()
	{
		move_list.Clear();
		dispSlotList.Clear();
		filter_list.Clear();
		for (int i = 0; i < dialog_EquipmentList.flg_SelectEquipment.Length; i++)
		{
			if (dialog_EquipmentList.flg_SelectEquipment[i])
			{
				Set_CommandList(i);
			}
		}
		for (int j = 0; j < dialog_FilterList.flg_SelectFilterList.Length; j++)
		{
			if (dialog_FilterList.flg_SelectFilterList[j])
			{
				filter_list.Add((SkillFilteringType)j);
			}
		}
		// shownSlots is built here.
		bool[] shownSlots = new bool[(int)SkillSlotEnum.Num];
		foreach (SkillSlotEnum dispSlot in dispSlotList)
		{
			shownSlots[(int)dispSlot] = true;
		}
		int count = SkillInfoManager.inst.skillIDList.Count;
		List<int> sortKeys = new List<int>();
		List<int> skillIDs = new List<int>();
		for (int k = 0; k < count; k++)
		{
			SkillID skillID = SkillInfoManager.inst.skillIDList[k];
			if (skillID != 0 &&
				Cheack_RewardSkill(skillID))
			{
                SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
                // The filter test indexes flg_SelectFilterList directly by the move's
                // filteringType. The filter_list filled above does not take part in it.
                if (dialog_FilterList.flg_SelectFilterList[(int)skillInfo.filteringType] &&
					DataBase.CheckValidation_DLCMove(skillID))
                {
                    bool hasSortKey = false;
                    int sortKey = 0;
                    // The sort key comes from the first slot in dispSlotList order where the move
                    // has a positive sortingOrder. For example, slot 3 with order 12 gives key
                    // 30012, which groups moves by slot and then by order. A move with no positive
                    // order in any listed slot is dropped.
                    foreach (SkillSlotEnum dispSlot in dispSlotList)
                    {
                        sortKey = skillInfo.sortingOrder[(int)dispSlot];
                        if (sortKey > 0)
                        {
                            sortKey += (int)dispSlot * 10000;
                            hasSortKey = true;
                            break;
                        }
                    }
                    if (hasSortKey)
                    {
                        skillIDs.Add((int)skillID);
                        sortKeys.Add(sortKey);
                    }
                }
			}
		}
		if (skillIDs.Count > 0)
		{
			int[] sortedIDs = skillIDs.ToArray();
			int[] temp_ary = sortKeys.ToArray();
			// sortedIDs is read back afterwards, so this call is expected to reorder it in step
			// with the keys in temp_ary.
			Misc.QuickSort_Int(temp_ary, sortedIDs, 0, 0, skillIDs.Count - 1);
			foreach (int no in sortedIDs)
			{
				move_list.Add((SkillID)no);
			}
		}
		foreach (GameObject button in Obj_Button)
		{
			UnityEngine.Object.Destroy(button);
		}
		Active_Cursor = 0;
		// Both window values are reset together, so UpdateCursorPos sees no scroll change and
		// leaves mouse_pos as it was.
		now_scroll_limit_num = (scroll_limit_num = 6);
		mouse_pos = UpdateCursorPos(mouse_pos);
		InitButton();
	}

	/// <summary>
	/// Creates one button per move, spaced 40 units apart downward from (30, 0), then sizes the
	/// scroll knob for a track 280 units tall whose top is at +140. For example, 14 moves give 2
	/// pages, a 140-unit knob centred at y 70, and barShift_num (280-140)/(14-1-6) = 20. At the
	/// last window end, 13, the knob drops 7×20 = 140 and touches the bottom.
	/// </summary>
	private void InitButton()
	{
		Obj_Button = new GameObject[move_list.Count];
		Vector3 localPosition = new Vector3(30f, 0f, 0f);
		for (int i = 0; i < move_list.Count; i++)
		{
			Obj_Button[i] = UnityEngine.Object.Instantiate(prefab_Button_MoveName);
			Obj_Button[i].transform.parent = Obj_ScrollView.transform;
			Obj_Button[i].transform.localScale = Vector3.one;
			Obj_Button[i].transform.localPosition = localPosition;
			buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
			string skillName = DataBase.GetSkillName(move_list[i]);
			buttonMoveName.SetLabelScale(370);
			buttonMoveName.SetLabel(skillName);
			buttonMoveName.SetScale(380);
			localPosition.y -= 40f;
		}
		UpdateMoveNameButtons();
		UISprite sprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget widget = sprite.GetComponent<UIWidget>();
		float pageCount = (float)move_list.Count / 7f;
		if (pageCount < 1f)
		{
			pageCount = 1f;
		}
		float barHeight = 280f / pageCount;
		// The knob never gets shorter than 20 units, however long the list is.
		if (barHeight < 20f)
		{
			barHeight = 20f;
		}
		widget.height = (int)barHeight;
		Vector3 barPosition = Obj_ScrollBar.transform.localPosition;
		barPosition.y = 140f - (float)widget.height / 2f;
		Obj_ScrollBar.transform.localPosition = barPosition;
		base_barpos = barPosition;
		Vector3 newSize = new Vector3(widget.width, widget.height, 0f);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_ScrollBar, newSize);
		GameObject scrollBar = base.transform.Find("ScrollBar").gameObject;
		// With seven or fewer moves, pageCount is clamped to 1 and the bar is hidden. This also
		// keeps the divisor below positive for the barShift_num calculation.
		if (pageCount > 1f)
		{
			barShift_num = (float)(280 - widget.height) / (float)(move_list.Count - 1 - 6);
			scrollBar.SetActive(value: true);
		}
		else
		{
			scrollBar.SetActive(value: false);
		}
	}

	/// <summary>
	/// Hides every button, highlights the cursor row only while the list has focus, then shows the
	/// seven rows ending at now_scroll_limit_num. For example, a value of 10 shows rows 4 to 10.
	/// The loop stops early at the end of a shorter list.
	/// </summary>
	private void UpdateMoveNameButtons()
	{
		for (int i = 0; i < move_list.Count; i++)
		{
			buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
			Obj_Button[i].SetActive(value: false);
			if (i == Active_Cursor && Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.MoveList)
			{
				buttonMoveName.ChangeState(change_flg: false, select_flg: true);
			}
			else
			{
				buttonMoveName.ChangeState(change_flg: false, select_flg: false);
			}
		}
		int firstRow = 0;
		int lastRow = 6;
		if (now_scroll_limit_num >= 7)
		{
			firstRow = now_scroll_limit_num - 6;
			lastRow = now_scroll_limit_num;
		}
		for (int j = firstRow; j <= lastRow; j++)
		{
			if (j == move_list.Count)
			{
				break;
			}
			Obj_Button[j].SetActive(value: true);
		}
	}

	/// <summary>
	/// Reloads every label from DataBase.GetSkillName, picking up names changed elsewhere.
	/// </summary>
	public void Reset_MoveName()
	{
		for (int i = 0; i < move_list.Count; i++)
		{
			buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
			string skillName = DataBase.GetSkillName(move_list[i]);
			buttonMoveName.SetLabel(skillName);
		}
	}

	/// <summary>
	/// Called after Active_Cursor has been decreased. When the cursor has risen above the window's
	/// top row, flg (a single step) scrolls the window up one row, while a jump puts the cursor on
	/// the new top row. Neither case lets the window end fall below 6.
	/// </summary>
	private void CursorMoveUp(bool flg = false)
	{
		if (Active_Cursor <= scroll_limit_num - 7)
		{
			if (flg)
			{
				scroll_limit_num--;
				if (scroll_limit_num < 7)
				{
					scroll_limit_num = 6;
				}
				if (Active_Cursor >= 0)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				now_scroll_limit_num = scroll_limit_num;
			}
			else
			{
				scroll_limit_num = Active_Cursor + 6;
				if (Active_Cursor < 7)
				{
					scroll_limit_num = 6;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				now_scroll_limit_num = scroll_limit_num;
			}
		}
		// Requested before the negative check below, so leaving the list from row 0 shows the
		// stand animation.
		ReqArtsAnim(Active_Cursor);
		// Going above row 0 resets the list to its top and moves focus to Exit. The
		// select_MouseMode default is recorded the same way as in UserInput, and
		// Menu_ChangeMoveName.skipInput is raised.
		if (Active_Cursor < 0)
		{
			Active_Cursor = 0;
			scroll_limit_num = 6;
			mouse_pos = UpdateCursorPos(mouse_pos);
			now_scroll_limit_num = scroll_limit_num;
			if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
			Menu_ChangeMoveName.skipInput = true;
		}
	}

	/// <summary>
	/// Called after Active_Cursor has been increased. Going past the last row clamps the cursor and
	/// sends focus to Exit. Otherwise the window end follows the cursor when the cursor passes it,
	/// and stays put while the cursor is still inside the window.
	/// </summary>
	private void CursorMoveDown()
	{
		if (Active_Cursor > move_list.Count - 1)
		{
			Active_Cursor = move_list.Count - 1;
			mouse_pos = UpdateCursorPos(mouse_pos);
			if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
			Menu_ChangeMoveName.skipInput = true;
			return;
		}
		ReqArtsAnim(Active_Cursor);
		scroll_limit_num = Active_Cursor;
		// The cursor is already inside the visible window, so the previous end is kept and
		// mouse_pos needs no shift.
		if (now_scroll_limit_num > scroll_limit_num)
		{
			scroll_limit_num = now_scroll_limit_num;
			return;
		}
		mouse_pos = UpdateCursorPos(mouse_pos);
		now_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// Reads pad input in priority order, with each vertical and left branch returning at once. The
	/// CursorRight branch falls through, so Confirm or Cancel can act on the same frame. Mouse
	/// handling runs only when neither Confirm nor Cancel was pressed.
	/// </summary>
	private void UserInput()
	{
		if (skipInput)
		{
            skipInput = false;
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor -= 10;
			// A result of exactly -10 (page up from row 0) or -1 is left negative so CursorMoveUp
			// moves focus to Exit. Any other result below -1 becomes row 0.
			if (Active_Cursor < -1 && Active_Cursor != -10)
			{
				Active_Cursor = 0;
			}
			CursorMoveUp();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Active_Cursor--;
			CursorMoveUp(flg: true);
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor += 10;
			// A result of exactly Count+9 (page down from the last row) or Count is left out of
			// range so CursorMoveDown moves focus to Exit. Any other result past Count becomes the
			// last row.
			if (Active_Cursor > move_list.Count && Active_Cursor != move_list.Count + 9)
			{
				Active_Cursor = move_list.Count - 1;
			}
			CursorMoveDown();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Active_Cursor++;
			CursorMoveDown();
			return;
		}
		else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.ScrollUp))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Uses the same -1/-10 test as the page-up branch, so a jump of 20 also exits when it
            // lands on one of those values.
            Active_Cursor -= 20;
			if (Active_Cursor < -1 && Active_Cursor != -10)
			{
				Active_Cursor = 0;
			}
			CursorMoveUp();
			return;
		}
		else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.ScrollDown))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor += 20;
			if (Active_Cursor > move_list.Count && Active_Cursor != move_list.Count + 9)
			{
				Active_Cursor = move_list.Count - 1;
			}
			CursorMoveDown();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // select_MouseMode records the mode focus left from, but only if no mode is recorded
            // yet.
            if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
			// Focus goes to the filter panel. Its cursor is passed the list row plus one and the
			// Right column.
			dialog_FilterList.GetCursor(Active_Cursor + 1, Column.Right);
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
			dialog_EquipmentList.GetCursor(Active_Cursor + 1, Column.Left);
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            Set_Input();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{ 
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            // Saves the mode, cursor and window so that Return_SetCursor can restore them when
            // focus comes back to the list.
            Menu_ChangeMoveName.return_mode = Menu_ChangeMoveName.select_mode;
			if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			Return_Cursor = Active_Cursor;
			return_scroll = scroll_limit_num;
			Menu_ChangeMoveName.flg_CursorListMove = true;
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
		}
		else
		{
			Mouse_Input();
		}
	}

	/// <summary>
	/// Moves the knob down barShift_num for each row scrolled past the top window. For example,
	/// with barShift_num 20 and a window end of 10, the knob sits 80 units below base_barpos.
	/// </summary>
	private void ScrollBar_Shift()
	{
		int scrolledRows = 0;
		Vector3 localPosition = base_barpos;
		scrolledRows = scroll_limit_num - 6;
		if (scrolledRows <= 0)
		{
			scrolledRows = 0;
		}
		localPosition.y -= barShift_num * (float)scrolledRows;
		Obj_ScrollBar.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Slides the button container up 40 units per scrolled row, which matches the button spacing
	/// in InitButton. For example, a window end of 10 lifts it by 160.
	/// </summary>
	private void Scroll_Shift()
	{
		int scrolledRows = 0;
		Vector3 localPosition = base_pos;
		scrolledRows = scroll_limit_num - 6;
		if (scrolledRows <= 0)
		{
			scrolledRows = 0;
		}
		localPosition.y += 40f * (float)scrolledRows;
		Obj_ScrollView.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Shows or hides the preview wrestlers through CreateWrestlerDisp. When showing, it prepares
	/// four entries in viewer mode and turns players 0 and 1 to target each other, so moves played
	/// on player 0 land on player 1.
	/// </summary>
	private void WretelerActive(bool flg)
	{
		if (!(script_CreateWrestlerDisp == null))
		{
			script_CreateWrestlerDisp.Draw(flg);
			if (flg)
			{
				script_CreateWrestlerDisp.Set(0, skill_viewer: true);
				script_CreateWrestlerDisp.Set(1, skill_viewer: true);
				script_CreateWrestlerDisp.Set(2, skill_viewer: true);
				script_CreateWrestlerDisp.Set(3, skill_viewer: true);
				script_CreateWrestlerDisp.WresterDirection(1, flg: false);
				Player plObj = PlayerMan.GetInst().GetPlObj(0);
				if ((bool)plObj)
				{
					plObj.TargetPlIdx = 1;
				}
				plObj = PlayerMan.GetInst().GetPlObj(1);
				if ((bool)plObj)
				{
					plObj.TargetPlIdx = 0;
				}
			}
		}
	}

	/// <summary>
	/// The move comes from Active_Cursor. The argument only decides, through its sign, whether the
	/// stand animation is requested instead. The move is written into player 0's skill slot for the
	/// first listed slot where its sortingOrder is non-zero, then that slot's animation is played.
	/// </summary>
	private void ReqArtsAnim(int cursor)
	{
		Player plObj = PlayerMan.GetInst().GetPlObj(0);
		if (plObj == null)
		{
			return;
		}
		if (cursor < 0)
		{
			MoveAnmPlayer.ReqStandAnim();
			// PlPos is mapped as (x, z, y) when converted to camera-space coordinates.
			ResetCamera(new Vector3(plObj.PlPos.x, plObj.PlPos.z, plObj.PlPos.y));
			return;
		}
		SkillInfo skillInfo = new SkillInfo();
		skillInfo = SkillInfoManager.inst.GetSkillInfo(move_list[Active_Cursor]);
		SkillSlotEnum skillSlotEnum = SkillSlotEnum.Invalid;
		for (int i = 0; i < dispSlotList.Count; i++)
		{
			if (skillInfo.sortingOrder[(int)dispSlotList[i]] != 0)
			{
				skillSlotEnum = dispSlotList[i];
				plObj.WresParam.skillSlot[(int)skillSlotEnum] = move_list[Active_Cursor];
				break;
			}
		}
		if (skillSlotEnum == SkillSlotEnum.Invalid)
		{
			MoveAnmPlayer.ReqStandAnim();
		}
		else
		{
			MoveAnmPlayer.ReqArtsAnim(skillSlotEnum);
		}
		ResetCamera(new Vector3(plObj.PlPos.x, plObj.PlPos.z, plObj.PlPos.y));
	}

	/// <summary>
	/// Snaps the camera without easing: the target is raised 1 unit, and the camera is placed
	/// camDist along camDir from it.
	/// </summary>
	public void ResetCamera(Vector3 tar_pos)
	{
		tar_pos.y += 1f;
		targetPos = tar_pos;
		editCam.transform.position = tar_pos + camDir * camDist;
	}

	/// <summary>
	/// Moves the look point 30% of the remaining distance toward player 0 each call. A gap of 1
	/// shrinks to 0.7, then 0.49, so the speed depends on how often Update runs.
	/// </summary>
	public void UpdateCamera()
	{
		Player plObj = PlayerMan.GetInst().GetPlObj(0);
		Vector3 b = new Vector3(plObj.PlPos.x, plObj.PlPos.z + 1f, plObj.PlPos.y);
		targetPos += (b - targetPos) * 0.3f;
		editCam.transform.position = targetPos + camDir * camDist;
	}

	/// <summary>
	/// Tears down the preview and clears the shared edit slots filled in Start. Disabling the
	/// component stops Update.
	/// </summary>
	public void DeleteWrestler()
	{
		WretelerActive(flg: false);
		script_CreateWrestlerDisp.Delete();
		CreateMenu_SceneManager.edit_data = null;
		Dialog_Create.wparam = null;
		Dialog_Create.cos_no = 0;
		base.enabled = false;
	}

	/// <summary>
	/// Shifts a row index by however far the window end has moved since now_scroll_limit_num was
	/// last set. For example, with old end 10, new end 12 and cursor 8, the result is 12-(10-8) =
	/// 10. When Menu_MouseInput.flg_keep_cursor is set, the index is returned unchanged.
	/// </summary>
	private int UpdateCursorPos(int cursor)
	{
		if (Menu_MouseInput.flg_keep_cursor)
		{
			return cursor;
		}
		cursor = now_scroll_limit_num - cursor;
		return scroll_limit_num - cursor;
	}

	/// <summary>
	/// The wheel result wraps around: going above the top jumps to the last row, and going past the
	/// end jumps back to the top window.
	/// </summary>
	private void ScrollWheel()
	{
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
		if (scroll_limit_num < 6)
		{
			scroll_limit_num = move_list.Count - 1;
		}
		if (scroll_limit_num > move_list.Count - 1)
		{
			scroll_limit_num = 6;
		}
		now_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// Runs every frame outside the rename dialog. It does nothing while the menu is resetting or
	/// returning. It turns scroll-bar drags into window moves and mouse hovers or clicks on buttons
	/// into cursor and focus changes.
	/// </summary>
	private void Check_MouseCursor_Hit()
	{
		if (Menu_ChangeMoveName.flg_reset_dialog || Menu_ChangeMoveName.flg_return_menu)
		{
			return;
		}
		if (Menu_ChangeMoveName.flg_drag_on)
		{
			if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.MoveList)
			{
				return;
			}
			if (Input.GetMouseButton(0))
			{
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
				// Turns the knob's drop below its rest position into whole rows. For example, 50
				// units at barShift_num 20 gives 2.5, which truncates to 2, so the window end
				// becomes 8, clamped to 6 through Count-1.
				float rowOffset = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
				rowOffset /= barShift_num;
				scroll_limit_num = (int)rowOffset + 6;
				if (scroll_limit_num < 6)
				{
					scroll_limit_num = 6;
				}
				if (scroll_limit_num > move_list.Count - 1)
				{
					scroll_limit_num = move_list.Count - 1;
				}
				Active_Cursor = UpdateCursorPos(Active_Cursor);
				if (now_scroll_limit_num != scroll_limit_num)
				{
					ReqArtsAnim(Active_Cursor);
				}
				now_scroll_limit_num = scroll_limit_num;
				return;
			}
			// The button was released, so the drag ends and normal hover handling continues this
			// frame.
			Menu_ChangeMoveName.flg_drag_on = false;
		}
		if (!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
		}
		// Focus has left the list, but the mouse was last working in it. A hover or click on a
		// button brings focus back and selects that row.
		if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.MoveList
			&& Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.MoveList)
		{
			for (int i = 0; i < move_list.Count; i++)
			{
				if (!(Obj_Button[i] != Menu_MouseInput.Check_HitObject()))
				{
					buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
					if (!buttonMoveName.InputMouse())
					{
						continue;
					}
					if (Input.GetMouseButtonDown(0))
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ReqArtsAnim(Active_Cursor);
						Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.MoveList);
					}
					if (mouse_pos != i)
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ReqArtsAnim(Active_Cursor);
						Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.MoveList);
					}
					break;
				}
			}
		}
		else
		{
			if (Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.MoveList)
			{
				return;
			}
			// When the mouse is on the knob while another panel has focus, focus returns to the
			// list with the cursor on row 0.
			if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
			{
				Active_Cursor = 0;
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.MoveList);
				return;
			}
			for (int j = 0; j < move_list.Count; j++)
			{
				buttonMoveName = Obj_Button[j].GetComponent<ButtonMoveName>();
				if (buttonMoveName.InputMouse())
				{
					Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.MoveList);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Handles mouse input while the list has focus. Pressing on the knob only raises flg_drag_on;
	/// Check_MouseCursor_Hit performs the drag from the next frame.
	/// </summary>
	private void Mouse_Input()
	{
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			if (Input.GetMouseButton(0))
			{
				Menu_ChangeMoveName.flg_drag_on = true;
			}
		}
		else
		{
			// Wheel and click are read only while a row is under the pointer. A click selects that
			// row, if needed, and opens the rename dialog.
			if (mouse_pos > -1 && Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.MoveList)
			{
				ScrollWheel();
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					if (Active_Cursor != mouse_pos)
					{
						Active_Cursor = mouse_pos;
						UpdateMoveNameButtons();
						ReqArtsAnim(Active_Cursor);
					}
					Set_Input();
					return;
				}
			}
			for (int i = 0; i < move_list.Count; i++)
			{
				buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
				if (!buttonMoveName.InputMouse() || mouse_pos == i)
				{
					continue;
				}
				// Hovering the row that is already selected just syncs mouse_pos and keeps
				// scanning, without a sound or a new animation.
				if (Active_Cursor == i)
				{
					mouse_pos = Active_Cursor;
				}
				else
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					ReqArtsAnim(Active_Cursor);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Opens the rename dialog for the selected move. The dialog is loaded synchronously and placed
	/// under the peculiar UI camera, with a 30-character limit and the current name filled in. The
	/// prompt array has two entries, so the language index must be 0 or 1.
	/// </summary>
	private void Set_Input()
	{
		if (GuideScript != null)
		{
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_06);
		}
		int language = (int)SaveData.inst.optionSettings.language;
		Transform parent = GameObject.Find("UI_Root_Peculiar/UI_PeculiarCamera").transform;
		GameObject original = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText", typeof(GameObject));
		Obj_Input_Dialog = UnityEngine.Object.Instantiate(original);
		Obj_Input_Dialog.transform.parent = parent;
		Obj_Input_Dialog.transform.localScale = Vector3.one;
		dialog_inputText = Obj_Input_Dialog.GetComponent<Dialog_InputText>();
		dialog_inputText.Set_TextLimit(30);
		string[] prompt = new string[2] { "技名を入力してください", "Please Enter Move Name" };
		dialog_inputText.Set_Label(prompt[language]);
		dialog_inputText.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		string skillName = DataBase.GetSkillName(move_list[Active_Cursor]);
		dialog_inputText.SetInputText(skillName);
		flg_set_name = true;
	}

	/// <summary>
	/// Returns true while the rename dialog is open, which makes Update skip everything else. On
	/// the first call after it closes, an accepted name is saved and shown on the button. The
	/// dialog is then destroyed, and false is returned so Update carries on that same frame.
	/// </summary>
	private bool Check_InputTextDialog()
	{
		if (dialog_inputText == null)
		{
			return false;
		}
		if (dialog_inputText.flg_Active)
		{
			return true;
		}
		flg_set_name = false;
		if (dialog_inputText.flg_InputText)
		{
			bool replaced = false;
			string newName = dialog_inputText.Get_Text();
			ChangeMoveName item = new ChangeMoveName
			{
				name = newName,
				move_no = move_list[Active_Cursor]
			};
			// Every existing entry for the same move is overwritten. A new entry is appended only
			// when none matched.
			for (int i = 0; i < SaveData.GetInst().changeMove.Count; i++)
			{
				if (SaveData.GetInst().changeMove[i].move_no == item.move_no)
				{
					replaced = true;
					SaveData.GetInst().changeMove[i] = item;
				}
			}
			if (!replaced)
			{
				SaveData.GetInst().changeMove.Add(item);
			}
			buttonMoveName = Obj_Button[Active_Cursor].GetComponent<ButtonMoveName>();
			buttonMoveName.SetLabel(newName);
		}
		if (GuideScript != null)
		{
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_03);
		}
		UnityEngine.Object.Destroy(Obj_Input_Dialog);
		dialog_inputText = null;
		return false;
	}

	/// <summary>
	/// While focus is elsewhere, the list keeps its view refreshed, shows the stand pose and arms
	/// delay. Once focus returns, delay falls at 40 per second, so input is ignored for about 25 ms
	/// before UserInput runs.
	/// </summary>
	private void Update()
	{
		if (Check_InputTextDialog())
		{
			return;
		}
		Check_MouseCursor_Hit();
		if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.MoveList)
		{
			delay = 1f;
			ReqArtsAnim(-1);
			mouse_pos = UpdateCursorPos(mouse_pos);
			UpdateMoveNameButtons();
			Scroll_Shift();
			ScrollBar_Shift();
			UpdateCamera();
		}
		else
		{
			if (delay > 0f)
			{
				delay -= Time.deltaTime * 40f;
				return;
			}
			UserInput();
			UpdateMoveNameButtons();
			Scroll_Shift();
			ScrollBar_Shift();
			UpdateCamera();
		}
	}
}
