/*
 * Runs a scrollable ring-picking list. Awake builds up to BUTTON_MAX buttons from DataBase's ring
 * list and sets up the scrollbar. Open puts the cursor on a given ring, shows the camera and
 * dialog, and starts loading that ring's model. While seq is Exec, Update reads input with
 * scrollbar drag first, then mouse, then pad, and redraws labels and the highlight from scroll and
 * Active_Cursor. Each cursor move stops any pending model load, releases the current model and
 * starts loading the newly highlighted ring; confirm or cancel stores result for GetResult and
 * stops input handling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//========================================
// リング選択ダイアログ
//========================================
public class Dialog_RingSelect : MonoBehaviour
{
	/// <summary>
	/// Buttons are a reused window: button i always shows ringList[i + scroll].
	/// </summary>
	const int BUTTON_MAX = 12;		// １スクロールページ内の表示可能なリスト（ボタンの数）

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static Dialog_RingSelect inst = null;

	enum Seq
	{
		Exec,
		End,
	}

	public enum Result
	{
		Selecting,	// 選択途中
		Cancelled,	// 中止
		Decided,	// 確定
	}

	Seq seq;
	/// <summary>
	/// Open and Close call SetActive on this static without a null check, so it must be assigned
	/// before either runs.
	/// </summary>
	public static GameObject ring_camera;
	/// <summary>
	/// Set to the argument in Open and replaced by the highlighted ring only on confirm, so after a
	/// cancel it still holds the ring passed to Open.
	/// </summary>
	public RingID selectedRing;		// ダイヤログの結果

	ScrollBarController obj_ScrollBar;
	GameObject prefab_Button;
	GameObject[] obj_button;
	List<RingID> ringList;
	Ngui_Lib ngui;

	/// <summary>
	/// scroll is the ringList index shown on the top button, Active_Cursor is an absolute ringList
	/// index, and Mouse_Cursor is the hovered button row or -1.
	/// </summary>
	int scroll;
	int	Active_Cursor;
	int Mouse_Cursor;
	Result result;

	//リング初期化コルーチン管理用
	Coroutine coroutineRingInit;

	void Awake()
	{
		inst = this;

		ngui = Menu_ResourceManager.Get_Ngui();

		ringList = DataBase.GetRingList();

		// For example, 20 rings create 12 buttons and 5 rings create 5.
		int ringListCount = ringList.Count;
		if (ringListCount >= BUTTON_MAX)
		{
			ringListCount = BUTTON_MAX;
		}
		obj_button = new GameObject[ringListCount];

		// リストの作成
		prefab_Button = Resources.Load("Interface/OrganizationManagement/Prefab/Ringlist_Button", typeof(GameObject)) as GameObject;

		// Buttons are stacked downward from y = 200, 39 units apart.
		Vector3 vecListSet = new Vector3(-10f, 200f, 0f);
		Transform ListRoot = base.transform.Find("BasePlane").transform;

		for (int i = 0; i < ringListCount; ++i)
		{
			GameObject ringButtonObj = obj_button[i] = GameObject.Instantiate(prefab_Button, ListRoot) as GameObject;

			UILabel uiLabelRingName = ringButtonObj.transform.Find("label").GetComponent<UILabel>();
			uiLabelRingName.text = DataBase.GetRingName(ringList[i]);
			ringButtonObj.transform.localPosition = vecListSet;
			Ngui_Lib.AddBoxCollider(ringButtonObj, -30f);
			vecListSet.y -= 39;
		}

		Camera uiCamera = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
		obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
		obj_ScrollBar.Init(uiCamera, ringList.Count, BUTTON_MAX, 0f);
	}

	public void Open(RingID ring_id)
	{
		ring_camera.SetActive (true);

		base.gameObject.SetActive(true);

		selectedRing = ring_id;

		// カーソル初期位置の取得
		Active_Cursor = ringList.IndexOf(selectedRing);
		// IndexOf gives -1 for a ring not in the list, which falls back to the first entry.
		if (Active_Cursor < 0) Active_Cursor = 0;

		// スクロール初期位置の取得
		scroll = 0;

		// For example, a cursor at 15 gives scroll 4, so the ring appears on the bottom row (15 -
		// 4 = 11).
		if (Active_Cursor > (BUTTON_MAX - 1))
			scroll = Active_Cursor - (BUTTON_MAX - 1);

		UpdateState();

		UpdateRing();

		result = Result.Selecting;
		seq = Seq.Exec;
	}

	public void Close()
	{
		ring_camera.SetActive(false);
		base.gameObject.SetActive(false);
		Ring.inst.ReleaseRingModel();
	}

	public Result GetResult()
	{
		return result;
	}

	void SetResult(Result res)
	{
		result = res;
		seq = Seq.End;
	}

	//リング初期化
	void Req_InitRingModel(RingID ring_id)
	{
		coroutineRingInit = StartCoroutine(InitRingModel(ring_id));
	}

	//リング初期化キャンセル
	void Cancel_InitRingModel()
	{
		if(coroutineRingInit != null)
		{
			StopCoroutine(coroutineRingInit);
			coroutineRingInit = null;
		}
	}

	//リング初期化コルーチン
	IEnumerator InitRingModel(RingID ring_id)
	{
		// The remaining setup runs only after this yielded step completes, so stopping the
		// coroutine beforehand means a superseded ring is never activated.
		yield return Ring.inst.InitRingModel(ring_id);

		Ring.inst.SetupObjects();

		// Rings at or above RingID.Edit take their colours from save data.
		if(ring_id >= RingID.Edit)
		{
			RingData ringData = SaveData.inst.GetEditRingData(ring_id);
			Ring.inst.ApplyEditRingColor(ringData, false);
		}

		Ring.inst.UpdateRing();
		Ring.inst.rootObj.SetActive(true);
		Ring.inst.ropeRoot.SetActive(true);
	}
	//リングの選択状態が変わったとき、リングのオブジェクトを作っておく（ボタンを押したときにリングが出現するとめっちゃタイムラグがあるので）
	void UpdateRing()
	{
		// Cancelling before releasing and requesting keeps an earlier load from finishing later
		// and activating the wrong ring.
		Cancel_InitRingModel();

		Ring.inst.ReleaseRingModel();

		Req_InitRingModel(ringList[Active_Cursor]);
	}

	// ボタンの表示状態を変更
	void UpdateState()
	{
		// スクロールと Cursor の差分で表示
		for (int i = 0; i < obj_button.Length; i++)
		{
			// Needs scroll + button count <= ringList.Count; the wrap and clamp logic in the input
			// methods keeps scroll inside that range.
			FP_Misc.SetLabel(obj_button[i], DataBase.GetRingName(ringList[i + scroll]));
		}

		// Visible row of the cursor; if it falls outside the buttons, none is lit.
		int pp_Cursor = Active_Cursor - scroll;

		for (int i = 0; i < obj_button.Length; i++)
		{
			if (pp_Cursor == i)
			{
				ngui.changeTexture(obj_button[i], "button_032_on");
			}
			else
			{
				ngui.changeTexture(obj_button[i], "button_032_off");
			}
		}

		// ScrollBarの位置合わせ
		obj_ScrollBar.UpdateKnobPos(scroll, true);
	}

	// キーボード操作
	void Keybord_Input()
	{
		// ↑リング
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			if (ringList.Count > 0)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Active_Cursor--;
				// Moving above the top row scrolls up one.
				if (Active_Cursor < scroll) --scroll;
				if (Active_Cursor < 0)
				{
					// Wrap to the end: with 20 rings, going up from 0 gives cursor 19 and scroll
					// 8.
					Active_Cursor = ringList.Count - 1;
					scroll = ringList.Count - BUTTON_MAX;
					if (scroll < 0) scroll = 0;
				}
				UpdateRing();
			}
		}
		// ↓リング
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			if (ringList.Count > 0)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Active_Cursor++;
				// For example, at scroll 0 the cursor reaching 12 exceeds 11, so scroll becomes 1.
				if (Active_Cursor > (BUTTON_MAX - 1 + scroll)) ++scroll;
				if (Active_Cursor > (ringList.Count - 1))
				{
					Active_Cursor = 0;
					scroll = 0;
				}
				UpdateRing();
			}
		}	
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Confirm();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			SetResult(Result.Cancelled);
		}
	}

	// マウス操作
	bool Mouse_Input()
	{
		// A left click that hits no object cancels the dialog.
		if (Menu_MouseInput.Check_HitObject() == false)
		{
			Mouse_Cursor = -1;

			if (Input.GetMouseButtonDown(0))
			{
				SetResult(Result.Cancelled);
				return true;
			}
			return false;
		}

		if (Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1))
		{
			SetResult(Result.Cancelled);
			return true;
		}

		// lp is skipped only by the continue or break branches, so it reaches the button count,
		// which clears Mouse_Cursor, only when neither branch ran.
		int lp = 0;
		for (int i = 0; i < obj_button.Length; i++)
		{
			if (obj_button[i] == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					if (Active_Cursor - scroll != i)
					{
						Active_Cursor = (i + scroll);
					}
					Input_Confirm();
					return true;
				}

				//	マウスホィール
				ScrollWheel();

				// Hovering the already highlighted row records it with no sound and no model
				// reload.
				if (Active_Cursor == (i + scroll))
				{
					Mouse_Cursor = Active_Cursor - scroll;
					continue;
				}
				else if (Mouse_Cursor != i)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor + scroll;

					UpdateRing();
					break;
				}
			}
			lp++;
		}
		if (lp >= obj_button.Length) Mouse_Cursor = -1;

		// スクロールバー
		if (obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject()))
		{
			if (Input.GetMouseButton(0))
			{
				obj_ScrollBar.StartDrag();
			}
		}

		return false;
	}

	// マウスホイール
	void ScrollWheel()
	{
		// ボタン表示数より項目数が多い場合のみマウスホィール操作
		if (ringList.Count <= BUTTON_MAX)
		{
			return;
		}

		int oldScroll = scroll;

		// スクロール処理
		scroll = Menu_MouseInput.Input_ScrollWheel(scroll);
		if (scroll < 0) scroll = 0;

		// Clamps to the last full page: 20 rings give a maximum scroll of 8.
		if (scroll > (ringList.Count - BUTTON_MAX))
		{
			scroll = (ringList.Count - BUTTON_MAX);
		}

		// スクロールの変更があるか
		if (scroll != oldScroll)
		{
			// ドラッグ中の Cursor の移動
			int change = Active_Cursor - oldScroll;
			Active_Cursor = scroll + change;

			UpdateRing();
		}
	}

	//	右側のScrollBarのスクロール
	bool Input_DragScroll()
	{
		if (obj_ScrollBar.IsDragging() == false)
		{
			return false;
		}

		// Returning true while the button is held makes User_Input skip mouse and pad input;
		// releasing ends the drag.
		if (Input.GetMouseButton(0))
		{
			int old_scroll = scroll;

			// スクロール処理
			scroll = obj_ScrollBar.Drag(true);

			// スクロールの変更があるか
			if (scroll != old_scroll)
			{
				// ドラッグ中の Cursor の移動
				int change = Active_Cursor - old_scroll;
				Active_Cursor = scroll + change;

				UpdateRing();
			}
			return true;
		}
		else
		{
			obj_ScrollBar.EndDrag();
		}

		return false;
	}

	void Input_Confirm()
	{
		selectedRing = ringList[Active_Cursor];
		SetResult(Result.Decided);
	}

	void User_Input()
	{
		// ドラッグ移動の制御
		if (Input_DragScroll())
		{
			return;
		}
		if (Mouse_Input())
		{
			return;
		}
		Keybord_Input();
	}

	void Update()
	{
		// In End nothing runs, so input and redraws stop until Open sets seq back to Exec.
		switch (seq)
		{
			case Seq.Exec:
				User_Input();

				UpdateState();
				break;

			case Seq.End:
				break;
		}
	}
}
