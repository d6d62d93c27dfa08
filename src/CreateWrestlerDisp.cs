/*
 * Builds and runs up to four preview wrestlers on a dialog layer. A cached Player is reused when
 * one matches the current costume and stance, and a new one is created otherwise. Set places a
 * player in a slot in both PlayerMan and Wrestler_Data, parents it under a holder object that
 * Awake finds or creates, and moves it to the UI_Dialog layer. Erase and Delete return players to
 * PlayerCache and clear their slots. Once Start has run, Update either runs the animation,
 * priority and sorting passes over PlayerMan's slots, or in skill-viewer mode advances
 * MoveAnmPlayer and re-centres the dialog cameras on slot 0.
 */
using UnityEngine;
using UnityEngine.UI;

using Ionic.Zlib;
using Ionic.Zip;



/***********************************************
 * 試着画面でのレスラーの作成・管理を行う
 * 
 * 
 * 
 * ********************************************/


public class CreateWrestlerDisp : MonoBehaviour
{
	//画面に表示できるレスラーの数・ダイアログで固定に
	private const int WRESTLER_MAX = 4;

	//親オブジェクト
	private GameObject Obj_ParentWrestler;

	//ローディングの状態
	private bool flg_ready;

	/// <summary>
	/// Set by the last Set call; while true, Update runs the skill-viewer path instead of the
	/// per-slot update.
	/// </summary>
	private bool forSkillViwer;

	//各スロットのレスラーデータ
	public WRESTLER_DATA[] Wrestler_Data;
	/// <summary>
	/// One record per slot, indexed by the same slot number that PlayerMan uses.
	/// </summary>
	public struct WRESTLER_DATA
	{
		public Player player;
		public bool flg_regist;
		public bool flg_draw;
		public float delay;
	}

	//指定スロットのレスラーを削除
	public void Erase(int slot_no)
	{
		//登録されていない場合は実行しない
		Player player = Wrestler_Data[slot_no].player;
		// An empty slot is skipped, so erasing an unused slot has no side effects.
		if (player == null) return;

		//キャッシュに残して削除
		PlayerCache.RegistCache(player);
		//プレイヤーリストから削除
		PlayerMan.inst.SetPlayer(slot_no, null);

		// All four fields are reset, so the slot reads as unregistered again.
		Wrestler_Data[slot_no].player = null;
		Wrestler_Data[slot_no].flg_regist = false;
		Wrestler_Data[slot_no].flg_draw = false;
		Wrestler_Data[slot_no].delay = 0;
	}

	//レスラー全体を表示するか
	public void Draw(bool flg)
	{
		Obj_ParentWrestler.SetActive(flg);
	}

	//指定スロットのレスラーを表示するか
	public void Draw_Wrestler(int slot_no, bool flg)
	{
		// There is no null check here, so the slot must already hold a player; false puts it to
		// sleep and true wakes it.
		Wrestler_Data[slot_no].player.SetSleep(!flg);
	}

	//各スロットでのプレイヤー設定
	void Set_WrestlerData(int slot_no, WrestlerParam wparam)
	{
		//ワールド設定
		WrestlerParam tmp_param = wparam;
		// The costume is picked by Dialog_Create.cos_no from the edit data's appearance.
		WrestlerAppearanceData awdata = CreateMenu_SceneManager.edit_data.appearanceData;
		int blanType = 0;
		// Slot 0 gets blanType 0 and every later slot gets 1; the value is passed straight to
		// Init.
		if (slot_no >= 1)
		{
			blanType = 1;
		}

		//プレイヤーレスラー設定
		Wrestler_Data[slot_no].player.Init(tmp_param,//既にデータの内容が変更されているはず
			awdata.costumeData[Dialog_Create.cos_no],
			PadPort.Pad1,
			blanType,//For Create
			awdata.formSize,
			awdata.stance);

		//保存されているテクスチャ見た目をテクスチャの参照先を書き換える
		Wrestler_Data[slot_no].player.FormRen.InitTexture(awdata.costumeData[Dialog_Create.cos_no]);
		//グラフィックの反映
		Wrestler_Data[slot_no].player.FormRen.InitSprite(false);
	}

	/// <summary>
	/// A player already in the slot is erased first, so it goes back to the cache before the cache
	/// lookup below.
	/// </summary>
	public void Set(int slot_no, bool skill_viewer)
	{
		//既に読み込んでいる場合は削除
		if (PlayerMan.GetInst().GetPlObj(slot_no) != null)
		{
			Erase(slot_no);
		}

		WrestlerAppearanceData awdata = CreateMenu_SceneManager.edit_data.appearanceData;

		//キャッシュにプレイヤーが残っているかを確認
		Player player = PlayerCache.GetCache(WrestlerID.BlanFleming, awdata.costumeData[Dialog_Create.cos_no], awdata.stance);

		Player pl = null;

		// No cached match, so a new player is created for this slot and set up fully, including
		// textures and sprites.
		if (player == null)
		{
			//プレイヤー読み込み、ゲームオブジェクト作成・初期化
			pl = Wrestler_Data[slot_no].player = PlayerMan.GetInst().CreatePlayer(slot_no);

			pl.isImmortal = true;//試合後の自動コールを防ぐ

			// 親設定
			pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            // ワールド設定
            if (GlobalParam.IsStoryMode())
            {
                // Story mode uses the saved story character's parameters, and other modes use the
                // dialog's edited ones.
                Set_WrestlerData(slot_no, SaveData.story_data.m_pc.wrestlerParam);
            }
            else
            {
                Set_WrestlerData(slot_no, Dialog_Create.wparam);
            }
        }
		else
		{
			//キャッシュからプレイヤーを返す
			pl = Wrestler_Data[slot_no].player = player;
			//プレイヤーリストに再登録
			PlayerMan.GetInst().SetPlayer(slot_no, pl);

			// 親設定
			pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

			// ワールド設定
			WrestlerParam tmp_param;
			// This is the same source choice as the new-player path.
			if (GlobalParam.IsStoryMode())
			{
				tmp_param = SaveData.story_data.m_pc.wrestlerParam;
			}
			else
			{
				tmp_param = Dialog_Create.wparam;
			}
			// Same blanType rule as Set_WrestlerData. The Init below adds a trailing true, and no
			// texture or sprite rebuild follows it.
			int blanType = 0;
			if (slot_no >= 1)
			{
				blanType = 1;
			}

			//プレイヤーレスラー設定
			Wrestler_Data[slot_no].player.Init(tmp_param,
				awdata.costumeData[Dialog_Create.cos_no],
				PadPort.Pad1,
				blanType,//For Create
				awdata.formSize,
				awdata.stance,
				true);
		}

		pl.animator.ReqMenuStandAnm();
		pl.PlDir = PlDirEnum.Right;
		pl.SortOrderY = 0;
		pl.gameObject.layer = LayerMask.NameToLayer("UI_Dialog");

		// Only direct children are visited, so deeper descendants keep their current layer.
		foreach (Transform child in pl.gameObject.transform)
		{
			child.gameObject.layer = LayerMask.NameToLayer("UI_Dialog");
		}

		// Both paths end here: the player is reset to the origin, woken, and its slot is marked
		// registered and drawn.
		pl.PlPos = Vector3.zero;
		pl.SortOrderY = 0;
        pl.SetSleep(false);//起動
        Wrestler_Data[slot_no].flg_regist = true;
		Wrestler_Data[slot_no].flg_draw = true;
		Wrestler_Data[slot_no].delay = 0.1f;
        // This flag is shared by all slots, so whichever Set call came last decides the update
        // path.
        forSkillViwer = skill_viewer;
	}

	/// <summary>
	/// Plays the given skill slot's animation once and switches to the non-looping viewer state; an
	/// empty slot is ignored.
	/// </summary>
	public void SetArtsAnimation(int pl_idx, SkillSlotEnum skill_slot)
	{
		Player tmp_player = Wrestler_Data[pl_idx].player;
		if (tmp_player == null) return;

		//スキルスロット指定・非ループ
		tmp_player.animator.ReqSlotAnm(skill_slot, false, -1, true);
		//ステートを派生ステートに
		tmp_player.ChangeState(PlStateEnum.SkillViwer_NoLoop);
	}

	public void WretlerScaling(float num = 0)
	{
		float scale = 1.0f;
		scale += num;
	}

	/// <summary>
	/// Passing true faces the wrestler left, and the default false faces it right.
	/// </summary>
	public void WresterDirection(int slot_no, bool flg = false)
	{
		if (Wrestler_Data[slot_no].player == null) return;

		//左向きかフラグ
		if (flg)
		{
			Wrestler_Data[slot_no].player.PlDir = PlDirEnum.Left;
		}
		else
		{
			Wrestler_Data[slot_no].player.PlDir = PlDirEnum.Right;
		}
	}

	/// <summary>
	/// A scene object named WrestlerLayer_Dialog is reused if found; otherwise one is created at
	/// the origin with unit scale on the UI_Dialog layer.
	/// </summary>
	void Awake()
	{
		//親オブジェクトを検索
		Obj_ParentWrestler = GameObject.Find("WrestlerLayer_Dialog");
		if (Obj_ParentWrestler == null)
		{
			//親オブジェクト作成
			Obj_ParentWrestler = new GameObject();
			Obj_ParentWrestler.name = "WrestlerLayer_Dialog";
			Obj_ParentWrestler.transform.localPosition = Vector3.zero;
			Obj_ParentWrestler.transform.localScale = Vector3.one;
			Obj_ParentWrestler.layer = LayerMask.NameToLayer("UI_Dialog");
		}

		Wrestler_Data = new WRESTLER_DATA[WRESTLER_MAX];
	}


	void Start()
	{
		// Update does nothing until this flag is set here.
		flg_ready = true;
	}

	/// <summary>
	/// Walks PlayerMan's slots 0 to 3 in separate passes: animations, then priority calculation and
	/// sort-key clearing, then UpdateForm, then part sorting and sorting-order application.
	/// </summary>
	private void Update_Wrestler()
	{
		//各レスラーの状態を更新---------------------------------------
		//各レスラーの状態を更新
		for (int i = 0; i < WRESTLER_MAX; i++)
		{
			Player tmp_player = PlayerMan.GetInst().GetPlObj(i);
			if (tmp_player == null) continue;

			//アニメーション---------
			tmp_player.animator.UpdateAnimation();  //（残りフレーム数を減らして次のフレームを表示）
		}

		//ソーティングオーダー計算------------------------------
		PriorityManager p_m = PriorityManager.GetInst();
		p_m.CalcPriY();//プライオリティを決定する
		p_m.ClearSortKeys();

		//プレイヤーレスラーの状態を更新-----------
		for (int i = 0; i < WRESTLER_MAX; i++)
		{
			Player tmp_player = PlayerMan.GetInst().GetPlObj(i);
			if (tmp_player == null) continue;

			//レスラーのステートを更新
			tmp_player.UpdateForm();
		}

		// パーツの描画順をソート
		p_m.SortFormPartsLayer();
		for (int i = 0; i < WRESTLER_MAX; i++)
		{
			Player tmp_player = PlayerMan.GetInst().GetPlObj(i);
			if (tmp_player == null) continue;

			//ソーティングオーダー更新
			tmp_player.FormRen.ApplySortingOrder();
		}
	}

	private void Update_Wrestler_SkillViwer()
	{
		// Camera follow only happens on frames where UpdateMoveAnm returns true.
		if (!MoveAnmPlayer.UpdateMoveAnm())
		{
			return;
		}

		// Only slot 0 is followed, and its position is passed with y and z swapped as (x, z, y).
		Player pl = PlayerMan.GetInst().GetPlObj(0);
		if(Dialog_ArtsSetting.inst != null)
		{
			Dialog_ArtsSetting.inst.ResetCamera(
			  new Vector3(pl.PlPos.x, pl.PlPos.z, pl.PlPos.y));
		}
		if(Dialog_MoveList.inst != null)
		{
			Dialog_MoveList.inst.ResetCamera(
				new Vector3(pl.PlPos.x, pl.PlPos.z, pl.PlPos.y));
		}
    }

	// Update is called once per frame
	void Update()
	{
		//ロードが終了していない場合は実行しない
		if (!flg_ready)
		{
			return;
		}

        if(forSkillViwer)
        {
			Update_Wrestler_SkillViwer();
        }
        else
        {
            Update_Wrestler();
        }
	}

	//削除
	public void Delete()
	{
		//画面に表示されているレスラーのデータを削除
		for (int i = 0; i < WRESTLER_MAX; i++)
		{
			//削除
			Erase(i);
		}

		//自分を削除、初期化(必ず、処理の一番最後に処理してください)
		Destroy(this);
	}
}
