/*
 * Runs the scrolling skill-name list inside the arts setting dialog. Thirteen pooled buttons show
 * a window of names starting at scrollTop, and worldCurPos is the selected index into the full
 * list. UpdateArtsButtons must supply the skill list before input starts, because the input,
 * scroll bar and tint code all index skillID_list. Update steps through a sequence: fade the plane
 * in, take pad and mouse input while flg_Active after a short delay, wait a quarter second after a
 * confirm, fade out, then idle. A cancel instead sets flg_Cancel and leaves the sequence on its
 * input step. GetResultNum returns the selected index.
 */
using UnityEngine;
using System.Collections.Generic;

using Ionic.Zlib;
using Ionic.Zip;

using Rewired;



/***********************************************
 * 試着画面でのスキル選択ダイアログの入力を行う
 * 
 * 試着画面で表示される、技一覧ダイアログの入力部
 * 
 * 実質、ダイアログのクラスではなく、Dialog_ArtsSetting
 * の一機能として扱う
 * 
 * ********************************************/


public class Dialog_ArtsList : MonoBehaviour
{
	//ボタン数
	private const int MAX_LIST_BUTTON = 13;

	/// <summary>
	/// While false, UserInput only resets the cursor, scroll and button state, and returns false.
	/// </summary>
	public bool flg_Active;     //アクティブなら、入力を受け付ける
	public bool flg_Cancel;     //キャンセルを返す

	//ベースプレーン
	private GameObject Obj_Base_Plane;      //ダイアログ透明度制御
	private GameObject Obj_Scroll;          //ダイアログ座標
	private GameObject Obj_ScrollBar;       //スクロールバー座標
	private ButtonFilter[] Obj_Button;      //スキル名表示ボタン
	private Anime_Parts[] Obj_NewIcon;      //new表記
	private GameObject prefab_button_filter;//複製の為の元
	private Color[] baseButtonColor;        //ボタン本来の色
	private Color[] baseLabelColor;         //ラベル本来の色


	/// <summary>
	/// worldCurPos indexes skillID_list; mouse_pos is the hovered list index, or -1 when no button
	/// is hovered.
	/// </summary>
	private int worldCurPos;        //内部カーソル位置
	private int mouse_pos;  //マウスカーソル位置
	/// <summary>
	/// Button i shows list entry scrollTop + i.
	/// </summary>
	private int scrollTop;  //リストの最上段IDX
	/// <summary>
	/// Holds the previous window top. UpdateCursorPos uses it to shift a cursor by the scroll
	/// change, and CursorMoveDown uses it to keep the window from moving back up.
	/// </summary>
	private int lastScrollTop;  //リストの最上段IDX（前フレーム）
	private float Plane_alpha;  //背景の明度
	/// <summary>
	/// Pixels the bar moves per row scrolled; set in InitScrollBar.
	/// </summary>
	private float barShift_num; //スクロールバーの移動量

	private bool draggingScrollBar; //スクロールバーを掴んでいるか

	//初期座標
	private Vector3 base_scrollpos;
	private Vector3 base_barpos;

	//プレビュー用、スキルリスト(技導入フラグを持ったスキルID)
	private List<SkillID> skillID_list;
	/// <summary>
	/// -1 means nothing has been highlighted since the last reset. ChangeState activates the
	/// focused button only when this differs from worldCurPos, and the inactive reset in UserInput
	/// is skipped while it is -1.
	/// </summary>
	private int lastWorldCurPos = -1;
	List<string> skillNameList = new List<string>();
	List<bool> showNewIcon = new List<bool>();

	Guide GuideScript = null;    //Guideスクリプト

	/// <summary>
	/// Seq is the Update step, 0 to 5. Before input, delay counts down from 1 at ten times frame
	/// time, about 0.1 s; after a confirm it counts up to 0.25 s.
	/// </summary>
	int Seq;
	float delay;

	private Anime_Parts.Anime_PartsData anmPartsData;	//newアイコンアニメーションの再生用

	/// <summary>
	/// Looks up the guide and the dialog's child objects, saves the scroll and bar start positions
	/// for later resets, and loads the button prefab before InitArtsButtons clones it.
	/// </summary>
	void Awake()
	{		
		GameObject obj_guide = GameObject.Find("Guide");
		//ガイドスクリプト
		if (obj_guide != null)
		{
			GuideScript = obj_guide.GetComponent<Guide>();
		}
		Obj_NewIcon = null;
		//ベースプレーン
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		base_scrollpos = Obj_Scroll.transform.localPosition;
		prefab_button_filter = (GameObject)Resources.Load("Interface/Prefab/Button_Filter", typeof(GameObject));
		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		base_barpos = Obj_ScrollBar.transform.localPosition;

		flg_Active  = false;
		delay = 1.0f;

		//ボタン設定
		InitArtsButtons();
	}

	void Start()
	{
		// Runs one fade-in step at once, before Update's first frame.
		Update_AlphaAnim(false);
		worldCurPos = 0;
		scrollTop = 0;
		lastScrollTop = 0;
	}

	//ダイアログの結果を返す
	public int GetResultNum()
	{
		return worldCurPos;
	}

	/// <summary>
	/// The button on worldCurPos's row is activated only once per cursor change, while every other
	/// button is deactivated on every call.
	/// </summary>
	private void ChangeState()
	{
		//フォーカスを移動---------------------------
		for (int i = 0; i < Obj_Button.Length; i++)
		{
			if ((i + scrollTop) == worldCurPos)
			{
				if(lastWorldCurPos != worldCurPos)
				{
					Obj_Button[i].Set_Active(true);
					lastWorldCurPos = worldCurPos;
				}
			}
			else
			{
				Obj_Button[i].Set_Active(false);
			}
		}
	}

	//アルファアニメーション-----------------------
	private bool Update_AlphaAnim(bool flg)
	{
		// Fading in adds ten times frame time, so 0 to 1 takes about 0.1 s. Fading out multiplies
		// by 0.8 each frame and snaps to 0 below 0.02. Returns true once the end is reached.
		bool end = false;
		if (!flg)
		{
			Plane_alpha += Time.deltaTime * 10;
			//透明度が最大になったら止める
			if (Plane_alpha > 1)
			{
				end = true;
				Plane_alpha = 1;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			//透明度が最小になったら止める
			if (Plane_alpha < 0.02f)
			{
				end = true;
				Plane_alpha = 0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		return end;
	}

	/// <summary>
	/// With flg true (single step), the window scrolls up one row when the cursor leaves its top.
	/// Otherwise, for a page jump, the top becomes the cursor, or 0 when the cursor is below 13.
	/// Example: cursor 25 to 15 with top 20 gives top 15; cursor 12 to 2 gives top 0.
	/// </summary>
	private void CursorMoveUp(bool flg = false)
	{
		//①現在内部カーソル < リストの先頭なら、
		//②リストの最頭部を内部カーソルに合わせる、内部カーソルをリストの末尾に合わせる
		if (worldCurPos < scrollTop)
		{
			if (flg)
			{
				scrollTop--;
				mouse_pos = UpdateCursorPos(mouse_pos);
				lastScrollTop = scrollTop;
				
			}
			else
			{
				scrollTop = worldCurPos;
				if (worldCurPos < MAX_LIST_BUTTON)
				{
					scrollTop = 0;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				lastScrollTop = scrollTop;
			}
		}

		//内部カーソルが0未満になるなら、リストの末端にカーソルを合わせる
		if (worldCurPos < 0)
		{
			worldCurPos = skillID_list.Count - 1;
			scrollTop = worldCurPos - MAX_LIST_BUTTON + 1;
			if (scrollTop < 0)
			{
				scrollTop = 0;
			}

			mouse_pos = UpdateCursorPos(mouse_pos);
			lastScrollTop = scrollTop;
		}
	}

	/// <summary>
	/// Moving past the end wraps to 0. Otherwise the top is chosen so the cursor sits on the bottom
	/// row, but the window never moves back up. Example: top 5, cursor 11 computes -1, clamped to
	/// 0, so 5 is kept; cursor 18 computes 6 and scrolls.
	/// </summary>
	private void CursorMoveDown()
	{
		//内部カーソルがリストの末端を超えたら、リストの先頭に合わせる
		if (worldCurPos > (skillID_list.Count - 1))
		{
			worldCurPos = 0;
			scrollTop = 0;
			mouse_pos = UpdateCursorPos(mouse_pos);
			lastScrollTop = scrollTop;
			return;
		}

		//①実質の内部カーソル > リストの末端 なら、②リストの末尾 を内部カーソルに合わせる、
		//内部カーソルをリストの先頭に合わせる
		scrollTop = (worldCurPos - MAX_LIST_BUTTON + 1);
		if (scrollTop < 0)
		{
			scrollTop = 0;
		}

		// The cursor is still inside the current window, so the top and the mouse cursor stay as
		// they are.
		if (lastScrollTop > scrollTop)
		{
			scrollTop = lastScrollTop;
			return;
		}

		mouse_pos = UpdateCursorPos(mouse_pos);
		lastScrollTop = scrollTop;
	}





	/// <summary>
	/// Returns true only when a skill is confirmed. Scroll drag and redraw come first, then
	/// confirm, cancel, page moves, single moves, and mouse input last. A page move wins over a
	/// single move because it is tested first with the same cursor button.
	/// </summary>
	private bool UserInput()
	{
		//アクティブじゃないなら実行しない-----------
		if (!flg_Active)
		{
			delay = 1.0f;
			if(lastWorldCurPos == -1)
			{
				return false;
			}

			worldCurPos = 0;
			scrollTop = 0;
			lastScrollTop = 0;
			ChangeState();

			//非アクティブ化
			for (int i = 0; i < Obj_Button.Length; i++)
			{
				Obj_Button[i].Set_Active(false);
			}

			//座標再設定
			Obj_Scroll.transform.localPosition = base_scrollpos;
			Obj_ScrollBar.transform.localPosition = base_barpos;

			lastWorldCurPos = -1;
			return false;
		}

		//スクロールバーの挙動---------------
		Mouse_Drag_Input();


		//表示の更新-----------
		ChangeState();

		//リストを更新--------
		UpdateArtsName();

		//スクロールバーの更新
		ScrollBar_Shift();


		//キーボード、ゲームパッド------------
		//決定--------
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// Confirming a skill that fails the DLC check does nothing, with no sound, and the
			// list stays active.
			if (!DataBase.CheckValidation_DLCMove(skillID_list[worldCurPos]))
			{
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			flg_Active = false;
			ChangeState();

			//問題ないならダイアログを終了---
			return true;
		}//決定

		//キャンセル------
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			if (GuideScript != null)
			{
				//ガイド更新
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_050_00);
			}

			//SEのみ
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			flg_Active = false;
			flg_Cancel = true;
			return false;
		}//キャンセル

		//カーソル上 & NextPageボタン-------
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)
			&& GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			worldCurPos -= 10;
			// -10 means the jump started at index 0; it is left negative so CursorMoveUp wraps to
			// the last item. Any other negative result clamps to 0.
			if (worldCurPos < 0&&(worldCurPos!= -10))
			{
				worldCurPos = 0;
			}

			CursorMoveUp();

			return false;
		}//カーソル上・10ずらし
		//カーソル上----------------------------
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			worldCurPos--;
			CursorMoveUp(true);

			return false;
		}//カーソル上


		//カーソル下 & NextPageボタン--------------------
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)
			&& GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			worldCurPos += 10;
			// Count + 9 means the jump started on the last item, so CursorMoveDown wraps to 0;
			// other overshoots clamp to the last item. Example with 20 skills: 19 becomes 29 and
			// wraps, while 15 becomes 25 and clamps to 19.
			if (worldCurPos >= skillID_list.Count && worldCurPos!=(skillID_list.Count + 9))
			{
				worldCurPos = skillID_list.Count - 1;
			}

			CursorMoveDown();

			return false;
		}//カーソル下・10ずらし
		 //カーソル下-----------------
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			worldCurPos++;
			CursorMoveDown();

			return false;
		}//カーソル下


		//マウス処理
		return Mouse_Input();
	}


	/// <summary>
	/// Creates 13 buttons under the scroll panel, from y 222 downward in 40-unit steps. Each
	/// button's original plane and label colours are saved so Change_DlcMoveButton can restore
	/// them.
	/// </summary>
	public void InitArtsButtons()
	{
		Obj_Button = new ButtonFilter[MAX_LIST_BUTTON];
		Obj_NewIcon = new Anime_Parts[MAX_LIST_BUTTON];
		baseButtonColor = new Color[MAX_LIST_BUTTON];
		baseLabelColor = new Color[MAX_LIST_BUTTON];
		Vector3 createPos = new Vector3(-260, 222, 1);

		for (int i = 0; i < MAX_LIST_BUTTON; i++)
		{
			GameObject button =  GameObject.Instantiate(prefab_button_filter);
			UIWidget planeWidget = button.transform.Find("BasePlane").GetComponent<UIWidget>();
			baseButtonColor[i] = (planeWidget != null) ? planeWidget.color : Color.white;
			UIWidget labelWidget = button.transform.Find("BasePlane/Label").GetComponent<UIWidget>();
			baseLabelColor[i] = (labelWidget != null) ? labelWidget.color : Color.white;
			Obj_Button[i] = button.GetComponent<ButtonFilter>();
			ButtonFilter btn = Obj_Button[i];
            if(GlobalParam.IsStoryMode() && StoryScpWork.m_is_option)
            {
                SUT.SetDepthNgui(button.transform.Find("BasePlane/Mark_Left").gameObject, 24, false);
            }
            btn.Set_Active(false);
			btn.Set_Size(410);

			//親子設定
			button.transform.parent = Obj_Scroll.transform;
			button.transform.localPosition = createPos;
			button.transform.localScale = Vector3.one;

			//NewアイコンGameObject
			Transform dmn = button.transform.Find("BasePlane/NewIcon");
			if (dmn != null)
			{
				Anime_Parts anp = dmn.GetComponent<Anime_Parts>();
				Obj_NewIcon[i] = anp;
				anp.SetActive(false);
			}
			createPos.y -= 40f;
		}
	}//

	/// <summary>
	/// Stores the list and the icon animation data, then builds the parallel lists of names and
	/// new-icon flags indexed like skillID_list.
	/// </summary>
	public void UpdateArtsButtons(List<SkillID> skill_id_list,Anime_Parts.Anime_PartsData apd)
	{
		bool ssm = GlobalParam.IsStoryMode();

		anmPartsData = apd;

		skillID_list = skill_id_list;
		skillNameList.Clear();

		//スキル名
		for (int i = 0; i < skillID_list.Count; i++)
		{
			string name = DataBase.GetSkillName(skillID_list[i]);
			skillNameList.Add(name);
		}

		//レベルアップフェイズ
		int current_phase = -1;
		// Outside story mode the phase stays -1, so no skill gets a new icon.
		if(ssm)
		{
			current_phase = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase;
		}

		//表示リストの更新
		skillNameList.Clear();
		showNewIcon.Clear();
		for (int i = 0; i < skillID_list.Count; i++)
		{
			SkillID skillID = skillID_list[i];
			string name = DataBase.GetSkillName(skillID);
			skillNameList.Add(name);

			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
			if(current_phase > 0 && DataBase.IsStoryNewSkill(skillInfo, current_phase))
			{
				showNewIcon.Add(true);
			}
			else
			{
				showNewIcon.Add(false);
			}
		}

		UpdateArtsName();

		//スクロールバー初期化
		InitScrollBar();

		//DLC使用してない場合はボタンを灰色に
		Change_DlcMoveButton();

		//入力受付中
		delay = 1.0f;
	}

	/// <summary>
	/// The bar height is 540 divided by count/13, with a minimum of 20, and the full 540 when there
	/// are 13 or fewer skills. Example: 26 skills gives rate 2, height 270, top y 135, and a shift
	/// of 270 / (25 - 12), about 20.8 per row.
	/// </summary>
	public void InitScrollBar()
	{
		UISprite uis = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget uibar = uis.GetComponent<UIWidget>();

		//高さを決める
		float rate = ((float)skillID_list.Count / (float)MAX_LIST_BUTTON);
		if (rate < 1)
		{
			rate = 1;
		}
		float bar_height = (540f / rate);
		if (bar_height < 20)
		{
			bar_height = 20;
		}

		uibar.height = (int)bar_height;
		//座標をリセット
		Vector3 bar_pos = Obj_ScrollBar.transform.localPosition;
		// The track spans 540 units with its top at y 270, so the bar starts flush with that top.
		bar_pos.y = 270 - (uibar.height / 2f);
		Obj_ScrollBar.transform.localPosition = bar_pos;
		base_barpos = bar_pos;

		//再表示してもバーをつかめるように
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0);


		//スクロールバーが表示の必要があるかチェック・親オブジェクトから動かす！
		GameObject parent = transform.Find("BasePlane/ScrollBar").gameObject;
		if (rate > 1)
		{
			barShift_num = (float)(540 - uibar.height) / (float)((skillID_list.Count - 1) -( MAX_LIST_BUTTON - 1));
            parent.SetActive(true);
		}
		else
		{
			//バーを非表示
			parent.SetActive(false);
		}
	}//


	/// <summary>
	/// The bar moves down barShift_num for each row the window is scrolled.
	/// </summary>
	private void ScrollBar_Shift()
	{
		int shift_num = scrollTop;
		if (shift_num <= 0) shift_num = 0;

		//座標シフト
		Vector3 bar_pos = base_barpos;
		bar_pos.y = base_barpos.y - (barShift_num * shift_num);
		Obj_ScrollBar.transform.localPosition = bar_pos;
	}//


	/// <summary>
	/// Rows past the list end are hidden. Other rows get their name and new icon, and then the DLC
	/// tint is reapplied for the current window.
	/// </summary>
	private void UpdateArtsName()
	{
		//データを入れ替える
		for (int i = 0; i < MAX_LIST_BUTTON; i++)
		{
			ButtonFilter btn = Obj_Button[i];
			int obj_idx = scrollTop + i;
			if (obj_idx >= skillNameList.Count)
			{
                btn.gameObject.SetActive(false);
                continue;
            }

			btn.Set_Label(skillNameList[obj_idx]);
			if (GlobalParam.IsStoryMode() && showNewIcon[obj_idx])
			{
				Obj_NewIcon[i].SetActive(true);
				if (anmPartsData != null)
				{
					Obj_NewIcon[i].SetData(anmPartsData);
				}
			}
			else
			{
				Obj_NewIcon[i].SetActive(false);
			}

			btn.gameObject.SetActive(true);
		}

		Change_DlcMoveButton();
	}//


	/// <summary>
	/// Shifts a cursor by the change in window top, so it stays on the same screen row. Example:
	/// cursor 8 with the top moving from 3 to 5 gives 10. Callers must run this before updating
	/// lastScrollTop.
	/// </summary>
	private int UpdateCursorPos(int cursor)
	{
		//keep_cursorフラグが立っているなら、動かさない
		if (Menu_MouseInput.flg_keep_cursor)
		{
			return cursor;
		}

		//スクロールのズラし数の差分、ボタンを動かす
		return (cursor + (scrollTop - lastScrollTop));
	}

	//ページ移動
	private void ScrollWheel()
	{
		//スクロール処理
		if (skillID_list.Count <= MAX_LIST_BUTTON) return;

		// The wheel wraps: scrolling above the top jumps to the last window, and past the last
		// window returns to 0. Example: 20 skills gives a last top of 7.
		scrollTop = Menu_MouseInput.Input_ScrollWheel(scrollTop);

		//例3匹しかいない場合、2から先に移動することはない
		int max_button_cur = (skillID_list.Count - 1) - (MAX_LIST_BUTTON - 1);
		if (scrollTop < 0)
		{
			scrollTop = max_button_cur;
		}
		if (scrollTop > max_button_cur)
		{
			scrollTop = 0;
		}

		lastScrollTop = scrollTop;
	}//


	/// <summary>
	/// Handles cancel by back input or right click. A button hovered under the pointer becomes the
	/// cursor, with a cursor sound when it changes, and clicking a button confirms it after the DLC
	/// check. No hover sets mouse_pos to -1, and pressing on the bar starts a drag.
	/// </summary>
	public bool Mouse_Input()
	{
		//スクロールバーを掴んでいる場合は、他の視認処理は実行しない
		if (draggingScrollBar) return false;

		//戻る入力でキャンセル
		if (Menu_MouseInput.Input_Return())
		{
			flg_Active = false;
			flg_Cancel = true;
			return false;
		}

		//右クリックでキャンセル
		if (Input.GetMouseButtonDown(1))
		{
			//ガイド更新
			if (GuideScript != null)
			{
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_050_00);
			}


			flg_Active = false;
			flg_Cancel = true;

			return false;
		}//右クリックキャンセル

		bool none = true;

		for (int i = 0; i < MAX_LIST_BUTTON; i++)
		{
			ButtonFilter btn = Obj_Button[i];
			if (!btn.IsHitMouseCursor())
			{
				continue;
			}

			//リストのうちのどの値か
			int hit_num = scrollTop + i;

			//スクロール処理
			ScrollWheel();

			//マウスクリック
			if (Input.GetMouseButtonDown(0))
			{
				//現在カーソルに合ってないところをクリック
				if (mouse_pos != worldCurPos)
				{
					//hit_numの値をカーソルにも反映
					mouse_pos = hit_num;
					worldCurPos = mouse_pos;

					ChangeState();
				}

				if (!DataBase.CheckValidation_DLCMove(skillID_list[worldCurPos]))
				{
					return false;
				}

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				flg_Active = false;

				return true;
			}


			// Hovering the row already under the mouse cursor changes nothing.
			if (hit_num == mouse_pos)
			{
				none = false;
				break;
			}

			//ナゼかマウス時には重なりが遅れて算出されやすいので処理を追加
			if (hit_num == worldCurPos)
			{
				none = false;
				mouse_pos = worldCurPos;
				break;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			mouse_pos = hit_num;
			worldCurPos = hit_num;

			ChangeState();
			none = false;
			break;
		}//for

		//フォーカスしているリスト項目が無いなら何もしない
		if (none)
		{
			mouse_pos = -1;
		}

		//↓スクロールバーに合ってたらスクロールバーの挙動
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			//クリックしたなら掴んでいるフラグをON
			if (Input.GetMouseButton(0))
			{
				draggingScrollBar = true;
			}
		}//↑スクロールバーに合ってたら

		return false;
	}//

	/// <summary>
	/// Advances each new-icon animation, skipping buttons whose prefab has no NewIcon child.
	/// </summary>
	public void UpdateNewIcon() {
		if(Obj_NewIcon != null) {
			for(int i=0,imax=Obj_NewIcon.Length;i<imax;++i) {
				if(Obj_NewIcon[i] != null) {
					Obj_NewIcon[i].UpdateSelf();
				}
			}
		}
	}

	//スクロールバーの挙動---------
	private void Mouse_Drag_Input()
	{
		//スクロールバーを掴んでいない場合は実行しない
		if (!draggingScrollBar) return;

		//掴んでいる間
		if (Input.GetMouseButton(0))
		{
			//スクロールバーを指定座標に移動させる橋渡し
			//① ドラッグ後のスクロールバーの座標を返す
			Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
			//② スクロールバーの移動量(アイテム位置への橋渡し)
			float sprit_num = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
			// The bar's drop from its start, divided by the per-row shift and truncated, gives the
			// window top, clamped to 0 through the last top. Example: a 50-unit drop at 20.8 per
			// row gives 2.4, so the top is 2.
			sprit_num = sprit_num / barShift_num;
			//③ アイテムのズラし数に反映
			scrollTop = (int)sprit_num;
			//所持アイテム数 - 最大表示数... を求め、リスト示せる最大(スクロールの移動できる最大)を求める
			int max_button_cur = (skillID_list.Count - 1) - (MAX_LIST_BUTTON - 1);
			if (scrollTop < 0)
			{
				scrollTop = 0;
			}
			if (scrollTop > max_button_cur)
			{
				scrollTop = max_button_cur;
			}

			//スクロールバーがズレた分、ボタン位置もズラす
			worldCurPos = UpdateCursorPos(worldCurPos);

			lastScrollTop = scrollTop;
		}//掴んでいる間
		else//離した。
		{
			draggingScrollBar = false;
		}
	}//

	/// <summary>
	/// Rows past the list end are left untouched.
	/// </summary>
	private void Change_DlcMoveButton()
	{
		for (int i = 0; i < Obj_Button.Length; i++)
		{
			int obj_idx = scrollTop + i;
			if (obj_idx >= skillID_list.Count)
			{
				continue;
			}

			// Each visible row is greyed if locked, otherwise its original colour is restored,
			// so the tint follows scrollTop.
			GameObject btn		= Obj_Button[i].gameObject;
			GameObject plane	= btn.transform.Find("BasePlane").gameObject;
			GameObject Label	= btn.transform.Find("BasePlane/Label").gameObject;
			// The plane keeps its alpha, which the button's own fade-in drives.
			float alpha			= plane.GetComponent<UIWidget>().color.a;
			if (!DataBase.CheckValidation_DLCMove(skillID_list[scrollTop + i]))
			{
				Color color			= new Color(0.5f, 0.5f, 0.5f, alpha);
				Ngui_Lib.change_color(plane, color);
				Ngui_Lib.Change_FontColor(Label, color);
			}
			else
			{
				Color color			= baseButtonColor[i];
				color.a				= alpha;
				Ngui_Lib.change_color(plane, color);
				Ngui_Lib.Change_FontColor(Label, baseLabelColor[i]);
			}
		}
	}


	/// <summary>
	/// Steps 0 and 3 fade in and out; step 1 waits out the delay and then reads input; step 2 waits
	/// 0.25 s; step 4 moves on to step 5, which idles.
	/// </summary>
	void Update()
	{
		switch (Seq)
		{
			//ダイアログ透明度-----------------
			case 0:
				if (Update_AlphaAnim(false))
				{
					Seq++;
				}
				break;
			//入力受付-------------------
			case 1:
				if (flg_Active && delay > 0)
				{
					delay -= Time.deltaTime*10;
					break;
				}
				// After a confirm, delay restarts from 0 so step 2 can count up.
				if (UserInput())
				{
					//待機時間をリセット
					delay = 0;
					Seq++;
				}
				break;
			//ステータスダイアログが止るまで少し待つ-------------
			case 2:
				delay += Time.deltaTime;
				if (delay > 0.25f)
				{
					Seq++;
				}
				break;

			//ダイアログ透明度
			case 3:
				if (Update_AlphaAnim(true))
				{
					Seq++;
				}
				break;
			//終了
			case 4:
				Seq++;
				break;
			//待機
			case 5:
				break;
		}

        //Dialog_ArtsSetting.instのAw,Updateが実行されず、nullで落ちる問題に対応
        Dialog_ArtsSetting.inst.UpdateCamera();
	}
}
