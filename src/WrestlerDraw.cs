/*
 * Shows up to GlobalDefine.PLAYER_NUM_MAX wrestler players as UI figures, one per slot, under a
 * shared WrestlerLayer object that Awake finds or builds. Set and Set_Async fill a slot in one of
 * two ways: they reuse a Player from PlayerCache, or they create one through PlayerMan and have
 * Set_WrestlerData load its parameters, appearance and costume textures. SetAfter then places the
 * player with GetPos, picks its facing and sort order, and marks the slot enabled. Erase and
 * ReleaseWrestler empty slots, returning enabled players to the cache and deleting ones that never
 * finished loading. Each frame, Update_Wrestler advances form and animation for every filled slot
 * and applies the sorted layer order. Awake creates all the per-slot arrays (Pl_Wrestler,
 * Pl_Enable, crSetWrestlerData, WrestlerLoadIcon and WrestlerLoadIconFrontPos), so no public
 * method may run before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//ワレスラー描画用
public class WrestlerDraw : MonoBehaviour {
    /// <summary>
    /// Only Set_WrestlerData reads this flag, to choose online edit data over the local DataBase,
    /// and only Set_OnlineMode changes it. Set and Set_Async choose their cache lookup from
    /// GlobalParam.flg_IsOnline instead, which is a separate flag.
    /// </summary>
    private bool flg_TargetOnlineData = false;      //オンラインデータを使うか
    /// <summary>
    /// Named stage spots. GetPos turns each one into a position, and SetAfter uses the same value
    /// to choose facing and SortOrderY. CENTER_LEFT and CENTER_RIGHT have no case in GetPos, so
    /// they come back as the origin.
    /// </summary>
    public enum POS_TYPE{
        LEFT_BACK1,
        LEFT_BACK2,
        LEFT_BACK3,
        LEFT_BACK4,
        LEFT_FRONT1,
        LEFT_FRONT2,
        LEFT_FRONT3,
        LEFT_FRONT4,
        RIGHT_BACK1,
        RIGHT_BACK2,
        RIGHT_BACK3,
        RIGHT_BACK4,
        RIGHT_FRONT1,
        RIGHT_FRONT2,
        RIGHT_FRONT3,
        RIGHT_FRONT4,
        CENTER_LEFT,
        CENTER_RIGHT,
		LEAGUE_LEFT_FRONT1,
		LEAGUE_LEFT_FRONT2,
		LEAGUE_LEFT_BACK1,
		LEAGUE_LEFT_BACK2,
		LEAGUE_RIGHT_FRONT1,
		LEAGUE_RIGHT_FRONT2,
		LEAGUE_RIGHT_BACK1,
		LEAGUE_RIGHT_BACK2,
		BR_LEFT_FRONT1,
		BR_LEFT_FRONT2,
		BR_LEFT_BACK1,
		BR_LEFT_BACK2,
		BR_RIGHT_FRONT1,
		BR_RIGHT_FRONT2,
		BR_RIGHT_BACK1,
		BR_RIGHT_BACK2,
		CENTER_FRONT1,
		CENTER_FRONT2,
		CENTER_FRONT3,
		CENTER_FRONT4,
		CENTER_FRONT5,
		CENTER_BACK1,
		CENTER_BACK2,
		CENTER_BACK3,
		TOURNAMENT_RIGHT_FRONT1,
		TOURNAMENT_RIGHT_FRONT2,
		TOURNAMENT_RIGHT_FRONT3,
		TOURNAMENT_RIGHT_FRONT4,
		TOURNAMENT_RIGHT_FRONT5,
		TOURNAMENT_RIGHT_BACK1,
		TOURNAMENT_RIGHT_BACK2,
		LEAGUE_CHAMP_FRONT1,
		LEAGUE_CHAMP_FRONT2,
		LEAGUE_CHAMP_BACK1,
		LEAGUE_CHAMP_BACK2,
    };
    private FormRenderer[]	formRen;
    //parent wrestler
    private GameObject Obj_ParentWrestler;
    //player
    public Player[] Pl_Wrestler;	// プレイヤー
    //Coroutine
    private Coroutine[] crSetWrestlerData;
    //有効化フラグ
    private bool[] Pl_Enable;	// プレイヤー
    //load icon
    private bool flg_ready = false;
    /// <summary>
    /// One loading icon per slot. Awake instantiates them and replaces any array assigned in the
    /// Inspector. Set_Async hides a slot's icon when the slot finishes, and
    /// WrestlerLoadIconActiveUpdate decides which icons show and where.
    /// </summary>
    public GameObject[] WrestlerLoadIcon;
    /// <summary>
    /// Each icon's resting position as computed in Awake. Icons that were moved to a back-row
    /// offset are put back to this value.
    /// </summary>
    public Vector3[] WrestlerLoadIconFrontPos;

    //Wrestler消去
    public void Erase(int slot_no, bool flg_gc = true)
    {
        // Stops any pending async texture load first. Otherwise its completion callback could
        // later run SetAfter and mark this slot enabled after the slot was cleared.
        Cancel_WrestlerData(slot_no);

        Player pl = Pl_Wrestler[slot_no];
        if (pl == null) return;

        // Pl_Enable is set only at the end of SetAfter, so true means the player finished setup
        // and can go back to the cache for reuse. A player still waiting in Set_Async's load was
        // never placed, so it is deleted instead.
        if (Pl_Enable[slot_no])
        {
            PlayerCache.RegistCache(pl, false);
            PlayerMan.inst.SetPlayer(slot_no, null);
        }
        else
        {
            PlayerMan.inst.DeletePlayer(pl);
        }

        Pl_Wrestler[slot_no] = null;
        Pl_Enable[slot_no] = false;

        if (flg_gc)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    /// <summary>
    /// Hides or shows a filled slot by putting its player to sleep or waking it; an empty slot is
    /// ignored. Sleeping players still get form and animation updates in Update_Wrestler, but they
    /// skip ApplySortingOrder.
    /// </summary>
    public void Draw_Wrestler(int slot_no, bool flg)
    {
        if (Pl_Wrestler[slot_no] == null) return;

        Pl_Wrestler[slot_no].SetSleep(!flg);
    }

    /// <summary>
    /// Affects only later Set_WrestlerData calls; players already loaded keep their data.
    /// </summary>
    public void Set_OnlineMode(bool flg)
    {
        flg_TargetOnlineData = flg;
    }

    /// <summary>
    /// Returns true only if a load coroutine was still stored for the slot and was stopped.
    /// Afterwards the slot's entry is null, which is also how the async callback marks a finished
    /// load.
    /// </summary>
    public bool Cancel_WrestlerData(int slot)
    {
		if (crSetWrestlerData[slot] != null)
		{
            StopCoroutine(crSetWrestlerData[slot]);
            crSetWrestlerData[slot] = null;
			return true;
		}

		return false;
    }

    /// <summary>
    /// Initialises the player already stored in Pl_Wrestler[slot_no] and loads its textures.
    /// Parameters, appearance and costume come from online edit data or from the DataBase. Textures
    /// load synchronously on the online path, on the texture-cache path and whenever onLoad is
    /// null, and those paths call onLoad before returning. A coroutine starts, with onLoad called
    /// later, only when flg_TargetOnlineData is false, the texture-cache path does not apply and
    /// onLoad is given.
    /// </summary>
    private void Set_WrestlerData(int slot_no, WrestlerID wrestler_no, int cos_no, Action onLoad = null)
    {
        WrestlerParam param;
        WrestlerAppearanceData app;
        CostumeData cos;
        CostumeData decalCos = null;

        if (flg_TargetOnlineData)
        {
            // The slot table has eight entries and is indexed by wrestler_no, so on this path the
            // ID as an int must be 0 to 7. Its entry picks the row of
            // Online_WrestlerData.Online_EditWrestler to read.
            int[] si = new int[8];
            Network.instance.Online_Wrestler_CostumeSlot(si);

            int si_q = si[(int)wrestler_no];//オンラインのWRESTLER_WORKNo.

            param = Online_WrestlerData.Online_EditWrestler[si_q].wrestlerParam;
            app = Online_WrestlerData.Online_EditWrestler[si_q].appearanceData;

            // On both paths, cos_no must be a valid index into the appearance's costumeData.
            cos = app.costumeData[cos_no];

            Pl_Wrestler[slot_no].Init(param, cos, PadPort.Pad1, 0, app.formSize, app.stance);

            decalCos = cos;
        }
        else
        {
            param = DataBase.GetWrestlerParam(wrestler_no);
            app = DataBase.GetAppearanceData(wrestler_no);

            cos = app.costumeData[cos_no];

            Pl_Wrestler[slot_no].Init(param, cos, PadPort.Pad1, 0, app.formSize, app.stance);

            decalCos = null;
            // IDs at or above EditWrestlerIDTop and the story player use their own costume for decals; lower IDs
            // take the preset costume for that costume number.
            if (wrestler_no >= WrestlerID.EditWrestlerIDTop || wrestler_no == WrestlerID.StoryPlayer)
            {
                decalCos = cos;
            }
            else
            {
                decalCos = PresetWrestlerDataMan.inst.GetPresetCostumeData(wrestler_no, cos_no);
            }
        }

        //使用するテクスチャ類を設定
        if (flg_TargetOnlineData)
        {
            // Online data always loads textures synchronously, so onLoad runs before this
            // method returns.
            Pl_Wrestler[slot_no].FormRen.InitTexture(decalCos);
            Pl_Wrestler[slot_no].FormRen.InitSprite(false);

            if (onLoad != null)
            {
                onLoad();
            }
            return;
        }

        // With the texture cache option on, any ID except the story player first tries the cached
        // textures for this ID and costume number. When that returns false, the full InitTexture
        // runs instead, so either way textures are set up before InitSprite and onLoad.
        if (SaveData.inst.optionSettings.useTextureCache &&
            wrestler_no != WrestlerID.StoryPlayer)
        {
            bool chk = Pl_Wrestler[slot_no].FormRen.InitTexture_FromCache(wrestler_no, cos_no, decalCos);
            if (!chk) Pl_Wrestler[slot_no].FormRen.InitTexture(decalCos);

            Pl_Wrestler[slot_no].FormRen.InitSprite(false);


			if (onLoad != null)
			{
				onLoad();
			}

            return;
        }
        else if (onLoad == null)
        {
            Pl_Wrestler[slot_no].FormRen.InitTexture(decalCos);
            Pl_Wrestler[slot_no].FormRen.InitSprite(false);
        }
        else
        {
            // The coroutine is stored per slot so that Erase, through Cancel_WrestlerData, can
            // stop it. The completion lambda finishes only while the entry is still set, then
            // clears the entry in every case, so a null entry afterwards means no load is pending.
            crSetWrestlerData[slot_no] = StartCoroutine(Pl_Wrestler[slot_no].FormRen.InitTexture_Async(decalCos,
                () => {
                    if (crSetWrestlerData[slot_no] != null)
                    {
                        Pl_Wrestler[slot_no].FormRen.InitSprite(false);
                        Pl_Wrestler[slot_no].SetInvisibleTimer(1);

                        if (onLoad != null)
                        {
                            onLoad();
                        }
                    }

                    crSetWrestlerData[slot_no] = null;
                }));
        }
    }
        
    //セット
    public void Set(int slot_no, WrestlerID wrestler_no, POS_TYPE pos_type, int costume_no = 0)
    {
        // Synchronous version: when it returns, the slot holds a placed, enabled player. An
        // Invalid ID leaves the slot untouched, and any earlier occupant is erased without a
        // garbage collection.
        if (wrestler_no == WrestlerID.Invalid) return;

        if (Pl_Wrestler[slot_no] != null) Erase(slot_no, false);

        Player cached = null;
        // The cache key depends on GlobalParam.flg_IsOnline. Offline it is the ID and costume
        // number. Online it is the ID plus the costume data and stance from the player's online
        // edit entry, found through the same eight-entry slot table as in Set_WrestlerData.
        if (!GlobalParam.flg_IsOnline)
            cached = PlayerCache.GetCache(wrestler_no, costume_no);
        else
        {
            int[] costumeSlot = new int[8];
            Network.instance.Online_Wrestler_CostumeSlot(costumeSlot);

            int si_q = costumeSlot[(int)wrestler_no];
            EditWrestlerData ewd = Online_WrestlerData.Online_EditWrestler[si_q];
            WrestlerAppearanceData appData = ewd.appearanceData;

            cached = PlayerCache.GetCache(wrestler_no, appData.costumeData[costume_no], appData.stance);
        }

        Player pl = null;
        // On a miss, a new Player is created for the slot and parented under the WrestlerLayer. On
        // a hit, the cached Player is registered with PlayerMan for the slot and reused without
        // reloading any data.
        if (cached == null)
        {
            pl = Pl_Wrestler[slot_no] = PlayerMan.GetInst().CreatePlayer(slot_no);
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            // No onLoad is passed, so every branch of Set_WrestlerData loads synchronously and the
            // player is ready before SetAfter below.
            Set_WrestlerData(slot_no, wrestler_no, costume_no);
        }
        else
        {
            PlayerMan.GetInst().SetPlayer(slot_no, cached);
            pl = Pl_Wrestler[slot_no] = cached;
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;
        }

        SetAfter(pl, slot_no, pos_type);
    }

    //WrestlerLoadIcon setActive
	public void Set_Async(int slot_no, WrestlerID wrestler_no, POS_TYPE pos_type, int costume_no = 0, Action onLoad = null, bool WrestlerLoadIconStart = true)
    {
        if (wrestler_no == WrestlerID.Invalid) return;

        if (Pl_Wrestler[slot_no] != null)
        {
            // The icon is hidden here only when a previous occupant exists; otherwise it keeps
            // whatever state WrestlerLoadIconActiveUpdate gave it.
            WrestlerLoadIcon[slot_no].SetActive(false);
            Erase(slot_no, false);
        }

        Player cached = null;
        if (!GlobalParam.flg_IsOnline)
            cached = PlayerCache.GetCache(wrestler_no, costume_no);
        else
        {
            int[] costumeSlot = new int[8];
            Network.instance.Online_Wrestler_CostumeSlot(costumeSlot);

            int si_q = costumeSlot[(int)wrestler_no];
            EditWrestlerData ewd = Online_WrestlerData.Online_EditWrestler[si_q];
            WrestlerAppearanceData appData = ewd.appearanceData;

            cached = PlayerCache.GetCache(wrestler_no, appData.costumeData[costume_no], appData.stance);
        }

        Player pl = null;
        if (cached == null)
        {
            pl = Pl_Wrestler[slot_no] = PlayerMan.GetInst().CreatePlayer(slot_no);
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;
            
            Set_WrestlerData(slot_no, wrestler_no, costume_no, () =>
            {
                // pl is the player created above, captured by the lambda. On the coroutine path,
                // Set_WrestlerData has already called SetInvisibleTimer(1) on it before this runs.
                if(pl != null)
                {
                    SetAfter(pl, slot_no, pos_type);
                    pl.SetInvisibleTimer(1);
                }

                if (onLoad != null)
                {
                    onLoad();
                }

                if(WrestlerLoadIcon[slot_no] != null)
                {
                    WrestlerLoadIcon[slot_no].SetActive(false);
                    // WrestlerLoadIconActiveUpdate may have moved this icon to a back-row offset,
                    // so it goes back to its Awake position for the next use.
                    WrestlerLoadIcon[slot_no].transform.localPosition = WrestlerLoadIconFrontPos[slot_no];
                }
            });
        }
        else
        {
            PlayerMan.GetInst().SetPlayer(slot_no, cached);
            pl = Pl_Wrestler[slot_no] = cached;
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            SetAfter(pl, slot_no, pos_type);

            if (onLoad != null)
            {
                onLoad();
            }

            if(WrestlerLoadIcon[slot_no] != null)
            {
                WrestlerLoadIcon[slot_no].SetActive(false);
                WrestlerLoadIcon[slot_no].transform.localPosition = WrestlerLoadIconFrontPos[slot_no];
            }
        }
    }

    /// <summary>
    /// Final setup shared by Set and Set_Async: menu stand animation, facing, draw order, layer and
    /// position. Pl_Enable is set last because that is what tells Erase the player is complete and
    /// can be cached.
    /// </summary>
    private void SetAfter(Player pl, int slot_no, POS_TYPE pos_type)
    {
        pl.animator.ReqMenuStandAnm();

        pl.PlDir = PlDirEnum.Right;
        pl.SortOrderY = 2;

        //レイヤーをUIに
        foreach (Transform cob in pl.gameObject.transform)
        {
            // Iterating a Transform yields only its immediate children, so only the player's
            // direct children move to the UI layer. The root object and deeper descendants keep
            // their layers.
            cob.gameObject.layer = LayerMask.NameToLayer("UI");
        }

        //位置を決める
        pl.PlPos = GetPos(pos_type);

        // Every RIGHT_, LEAGUE_RIGHT_, BR_RIGHT_ and TOURNAMENT_RIGHT_ spot, plus CENTER_RIGHT,
        // faces left; all other spots keep the Right set above. In both callers,
        // Pl_Wrestler[slot_no] is pl at this point.
        if (pos_type == POS_TYPE.RIGHT_BACK1 || pos_type == POS_TYPE.RIGHT_BACK2 || pos_type == POS_TYPE.RIGHT_BACK3 || pos_type == POS_TYPE.RIGHT_BACK4 ||
            pos_type == POS_TYPE.RIGHT_FRONT1 || pos_type == POS_TYPE.RIGHT_FRONT2 || pos_type == POS_TYPE.RIGHT_FRONT3 || pos_type == POS_TYPE.RIGHT_FRONT4 ||
            pos_type == POS_TYPE.CENTER_RIGHT || pos_type == POS_TYPE.LEAGUE_RIGHT_FRONT1 || pos_type == POS_TYPE.LEAGUE_RIGHT_FRONT2 ||
            pos_type == POS_TYPE.LEAGUE_RIGHT_BACK1 || pos_type == POS_TYPE.LEAGUE_RIGHT_BACK2 ||
            pos_type == POS_TYPE.BR_RIGHT_FRONT1 || pos_type == POS_TYPE.BR_RIGHT_FRONT2 || pos_type == POS_TYPE.BR_RIGHT_BACK1 || pos_type == POS_TYPE.BR_RIGHT_BACK2 ||
            pos_type == POS_TYPE.TOURNAMENT_RIGHT_FRONT1 || pos_type == POS_TYPE.TOURNAMENT_RIGHT_FRONT2 || pos_type == POS_TYPE.TOURNAMENT_RIGHT_FRONT3 ||
            pos_type == POS_TYPE.TOURNAMENT_RIGHT_FRONT4 || pos_type == POS_TYPE.TOURNAMENT_RIGHT_FRONT5 ||
            pos_type == POS_TYPE.TOURNAMENT_RIGHT_BACK1 || pos_type == POS_TYPE.TOURNAMENT_RIGHT_BACK2)
        {
            Pl_Wrestler[slot_no].PlDir = PlDirEnum.Left;
        }

        pl.SortOrderY = 2;

        // The default SortOrderY is 2. The ordinary back rows (the LEFT_, RIGHT_, LEAGUE_ and BR_
        // BACK spots) get 1, and the CENTER_BACK, LEAGUE_CHAMP_BACK and TOURNAMENT_RIGHT_BACK
        // spots get 0. No type is in both lists, so each type ends with exactly one value.
        if (pos_type == POS_TYPE.LEFT_BACK1 || pos_type == POS_TYPE.LEFT_BACK2 || pos_type == POS_TYPE.LEFT_BACK3 || pos_type == POS_TYPE.LEFT_BACK4 ||
            pos_type == POS_TYPE.RIGHT_BACK1 || pos_type == POS_TYPE.RIGHT_BACK2 || pos_type == POS_TYPE.RIGHT_BACK3 || pos_type == POS_TYPE.RIGHT_BACK4 ||
            pos_type == POS_TYPE.LEAGUE_LEFT_BACK1 || pos_type == POS_TYPE.LEAGUE_LEFT_BACK2 || pos_type == POS_TYPE.LEAGUE_RIGHT_BACK1 || pos_type == POS_TYPE.LEAGUE_RIGHT_BACK2 ||
            pos_type == POS_TYPE.BR_LEFT_BACK1 || pos_type == POS_TYPE.BR_LEFT_BACK2 || pos_type == POS_TYPE.BR_RIGHT_BACK1 || pos_type == POS_TYPE.BR_RIGHT_BACK2)
        {
            pl.SortOrderY = 1;
        }

        if (pos_type == POS_TYPE.CENTER_BACK1 || pos_type == POS_TYPE.CENTER_BACK2 || pos_type == POS_TYPE.CENTER_BACK3 ||
			pos_type == POS_TYPE.LEAGUE_CHAMP_BACK1 || pos_type == POS_TYPE.LEAGUE_CHAMP_BACK2 ||
			pos_type == POS_TYPE.TOURNAMENT_RIGHT_BACK1 || pos_type == POS_TYPE.TOURNAMENT_RIGHT_BACK2)
        {
            pl.SortOrderY = 0;
        }

        //有効化
        Pl_Enable[slot_no] = true;
    }

    //position 計算
    //引数はPOS_TYPE
    //返り値はVector3
    private Vector3 GetPos(POS_TYPE pos_type)
    {
        Vector3 pos = Vector3.zero;

        // Base layout: s_x is the x of the first front spot, s_y the front row, dis_x the step
        // between neighbours and dis_y the step from the front row to the back row. Left spots use
        // the same values negated in x.
        float dis_x = 0.3f;
        float dis_y = 0.1f;
        float s_x = 0.55f;
        float s_y = 0.13f;

        float dis_x_lg = 0.4f;
        float dis_y_lg = 0.1f;
        float s_x_lg = 0.35f;
        float s_y_lg = 0.07f;

        float sagemp1 = 0f;
        float sagemp2 = 0f;

		//BR用の値
		float dis_x_br = 0.5f;
		float s_x_br = 0.1f;

		//CENTER用の値
		float dis_x_cn = 0.5f;
		float s_x_cn = 0f;

		//TOURNAMENT用の値
		float dis_x_tn = 0.35f;
		float s_x_tn = 0.9f;
		float s_y_tn = -0.65f;

		// Back spots sit half a dis_x step further out than the front spot with the same number.
		// For example, LEFT_BACK2 at x = -1.00 falls between LEFT_FRONT2 (-0.85) and LEFT_FRONT3
		// (-1.15).
		switch (pos_type)
        {
            case POS_TYPE.LEFT_BACK1:
                pos.x = -(s_x + dis_x * (0 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.LEFT_BACK2:
                pos.x = -(s_x + dis_x * (1 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.LEFT_BACK3:
                pos.x = -(s_x + dis_x * (2 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.LEFT_BACK4:
                pos.x = -(s_x + dis_x * (3 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.LEFT_FRONT1:
                pos.x = -(s_x + dis_x * (0));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.LEFT_FRONT2:
                pos.x = -(s_x + dis_x * (1));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.LEFT_FRONT3:
                pos.x = -(s_x + dis_x * (2));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.LEFT_FRONT4:
                pos.x = -(s_x + dis_x * (3));
                pos.y = s_y + dis_y * (1 - 1);
                break;

                //CPU対戦表用
            case POS_TYPE.RIGHT_BACK1:
                pos.x = (s_x + dis_x * (0 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.RIGHT_BACK2:
                pos.x = (s_x + dis_x * (1 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.RIGHT_BACK3:
                pos.x = (s_x + dis_x * (2 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.RIGHT_BACK4:
                pos.x = (s_x + dis_x * (3 + 0.5f));
                pos.y = s_y + dis_y * (2 - 1);
                break;

            case POS_TYPE.RIGHT_FRONT1:
                pos.x = (s_x + dis_x * (0));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.RIGHT_FRONT2:
                pos.x = (s_x + dis_x * (1));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.RIGHT_FRONT3:
                pos.x = (s_x + dis_x * (2));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            case POS_TYPE.RIGHT_FRONT4:
                pos.x = (s_x + dis_x * (3));
                pos.y = s_y + dis_y * (1 - 1);
                break;

            //LEAGUE対戦表用
            case POS_TYPE.LEAGUE_LEFT_FRONT1:
                pos.x = -(s_x_lg + dis_x_lg * (0));
                pos.y = s_y_lg + dis_y_lg * (1 - 1);
                break;

            case POS_TYPE.LEAGUE_LEFT_FRONT2:
                pos.x = -(s_x_lg + dis_x_lg * (1));
                pos.y = s_y_lg + dis_y_lg * (1 - 1);
                break;

            case POS_TYPE.LEAGUE_LEFT_BACK1:
                pos.x = -(s_x_lg + dis_x_lg * (0 + 0.5f));
                pos.y = s_y_lg + dis_y_lg * (2 - 1);
                break;

            case POS_TYPE.LEAGUE_LEFT_BACK2:
                pos.x = -(s_x_lg + dis_x_lg * (1 + 0.5f));
                pos.y = s_y_lg + dis_y_lg * (2 - 1);
                break;

            case POS_TYPE.LEAGUE_RIGHT_FRONT1:
                pos.x = (s_x_lg + dis_x_lg * (0));
                pos.y = s_y_lg + dis_y_lg * (1 - 1);
                break;

            case POS_TYPE.LEAGUE_RIGHT_FRONT2:
                pos.x = (s_x_lg + dis_x_lg * (1));
                pos.y = s_y_lg + dis_y_lg * (1 - 1);
                break;

            case POS_TYPE.LEAGUE_RIGHT_BACK1:
                pos.x = (s_x_lg + dis_x_lg * (0 + 0.5f));
                pos.y = s_y_lg + dis_y_lg * (2 - 1);
                break;

            case POS_TYPE.LEAGUE_RIGHT_BACK2:
                pos.x = (s_x_lg + dis_x_lg * (1 + 0.5f));
                pos.y = s_y_lg + dis_y_lg * (2 - 1);
                break;

			//BR要
			case POS_TYPE.BR_LEFT_FRONT1:
				pos.x = -(s_x_br + dis_x_br * (1 + 0.5f));
				pos.y = s_y + dis_y * (1 - 0.5f);
				break;

			case POS_TYPE.BR_LEFT_FRONT2:
				pos.x = -(s_x_br + dis_x_br * (2 + 0.5f));
				pos.y = s_y + dis_y * (1 - 0.5f);
				break;

			case POS_TYPE.BR_LEFT_BACK1:
				pos.x = -(s_x_br + dis_x_br * (1 + 0));
				pos.y = s_y + dis_y * (2 - 1 + 0.5f);
				break;

			case POS_TYPE.BR_LEFT_BACK2:
				pos.x = -(s_x_br + dis_x_br * (2 + 0));
				pos.y = s_y + dis_y * (2 - 1 + 0.5f);
				break;

			case POS_TYPE.BR_RIGHT_FRONT1:
				pos.x = (s_x_br + dis_x_br * (1 + 0.5f));
				pos.y = s_y + dis_y * (1 - 0.5f);
				break;

			case POS_TYPE.BR_RIGHT_FRONT2:
				pos.x = (s_x_br + dis_x_br * (2 + 0.5f));
				pos.y = s_y + dis_y * (1 - 0.5f);
				break;

			case POS_TYPE.BR_RIGHT_BACK1:
				pos.x = (s_x_br + dis_x_br * (1 + 0));
				pos.y = s_y + dis_y * (2 - 1 + 0.5f);
				break;

			case POS_TYPE.BR_RIGHT_BACK2:
				pos.x = (s_x_br + dis_x_br * (2 + 0));
				pos.y = s_y + dis_y * (2 - 1 + 0.5f);
				break;

			//CENTER用描画位置
			case POS_TYPE.CENTER_FRONT1:
				pos.x = -(s_x_cn + dis_x_cn * (0));
				pos.y = s_y + -(dis_y * 3);
				break;

            case POS_TYPE.CENTER_FRONT2:
                pos.x = -(s_x_cn + dis_x_cn * (0.5f));
                pos.y = s_y + -(dis_y * 3);
                break;

            case POS_TYPE.CENTER_FRONT3:
                pos.x = (s_x_cn + dis_x_cn * (0.5f));
                pos.y = s_y + -(dis_y * 3);
                break;

			case POS_TYPE.CENTER_FRONT4:
				pos.x = -(s_x_cn + dis_x_cn * (1));
				pos.y = s_y + -(dis_y * 3);
				break;

			case POS_TYPE.CENTER_FRONT5:
				pos.x = (s_x_cn + dis_x_cn * (1));
				pos.y = s_y + -(dis_y * 3);
				break;

			case POS_TYPE.CENTER_BACK1:
				pos.x = -(s_x_cn + dis_x_cn * (0));
				pos.y = s_y + -(dis_y * 2);
				break;

			case POS_TYPE.CENTER_BACK2:
				pos.x = -(s_x_cn + dis_x_cn * (1));
				pos.y = s_y + -(dis_y * 2);
				break;

			case POS_TYPE.CENTER_BACK3:
				pos.x = (s_x_cn + dis_x_cn * (1));
				pos.y = s_y + -(dis_y * 2);
				break;

			//TOURNAMENT　モード専用

			case POS_TYPE.TOURNAMENT_RIGHT_FRONT1:
				pos.x = (s_x_tn + dis_x_tn * (0));
				pos.y = s_y + s_y_tn * 1;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_FRONT2:
				pos.x = (s_x_tn + dis_x_tn * (1));
				pos.y = s_y + s_y_tn * 1;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_FRONT3:
				pos.x = (s_x_tn + dis_x_tn * (1.4f));
				pos.y = s_y + s_y_tn * 1;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_FRONT4:
				pos.x = (s_x_tn + dis_x_tn * (3f));
				pos.y = s_y + s_y_tn * 1;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_FRONT5:
				pos.x = (s_x_tn + dis_x_tn * (4));
				pos.y = s_y + s_y_tn * 1;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_BACK1:
				pos.x = (s_x_tn + dis_x_tn * (0.4f));
				pos.y = s_y + s_y_tn * 0.75f;
				break;

			case POS_TYPE.TOURNAMENT_RIGHT_BACK2:
				pos.x = (s_x_tn + dis_x_tn * (1.4f));
				pos.y = s_y + s_y_tn * 0.75f;
				break;

			// LEAGUE_CHAMP spots reuse the left league formulas but get their own shift below.
			// LEAGUE_CHAMP_FRONT1 ends at x = -0.35 + 0.28 = -0.07 on row 0.07 - 0.1 = -0.03.
			case POS_TYPE.LEAGUE_CHAMP_FRONT1:
				pos.x = -(s_x_lg + dis_x_lg * (0));
				pos.y = s_y_lg + dis_y_lg * (1 - 1);
				break;

			case POS_TYPE.LEAGUE_CHAMP_FRONT2:
				pos.x = -(s_x_lg + dis_x_lg * (1));
				pos.y = s_y_lg + dis_y_lg * (1 - 1);
				break;

			case POS_TYPE.LEAGUE_CHAMP_BACK1:
				pos.x = -(s_x_lg + dis_x_lg * (0 + 0.5f));
				pos.y = s_y_lg + dis_y_lg * (2 - 1);
				break;

			case POS_TYPE.LEAGUE_CHAMP_BACK2:
				pos.x = -(s_x_lg + dis_x_lg * (1 + 0.5f));
				pos.y = s_y_lg + dis_y_lg * (2 - 1);
				break;
		}

		// Group shifts are added after the base position; types with no case here keep the base
		// position unchanged.
		switch (pos_type)
		{
			case POS_TYPE.LEAGUE_LEFT_FRONT1:
			case POS_TYPE.LEAGUE_LEFT_FRONT2:
			case POS_TYPE.LEAGUE_LEFT_BACK1:
			case POS_TYPE.LEAGUE_LEFT_BACK2:
			case POS_TYPE.LEAGUE_RIGHT_FRONT1:
			case POS_TYPE.LEAGUE_RIGHT_FRONT2:
			case POS_TYPE.LEAGUE_RIGHT_BACK1:
			case POS_TYPE.LEAGUE_RIGHT_BACK2:
				sagemp1 = -0.5f;
				sagemp2 = 0f;
				pos.x += sagemp1;
				pos.y += sagemp2;
				break;
			case POS_TYPE.CENTER_FRONT1:
			case POS_TYPE.CENTER_FRONT2:
			case POS_TYPE.CENTER_FRONT3:
			case POS_TYPE.CENTER_FRONT4:
			case POS_TYPE.CENTER_FRONT5:
			case POS_TYPE.CENTER_BACK1:
			case POS_TYPE.CENTER_BACK2:
			case POS_TYPE.CENTER_BACK3:
				sagemp1 = 0.02f;
				sagemp2 = 0f;
				pos.x += sagemp1;
				pos.y += sagemp2;
				break;
			case POS_TYPE.LEAGUE_CHAMP_FRONT1:
			case POS_TYPE.LEAGUE_CHAMP_FRONT2:
			case POS_TYPE.LEAGUE_CHAMP_BACK1:
			case POS_TYPE.LEAGUE_CHAMP_BACK2:
				sagemp1 = 0.28f;
				sagemp2 = -0.1f;
				pos.x += sagemp1;
				pos.y += sagemp2;
				break;
		}

		pos.z = pos.y;
        pos.y = 0;

        return pos;
    }

    //ポジション変更
    public void Set_Pos(int slot_no, Vector3 pos, int dir)
    {
        Player pl = Pl_Wrestler[slot_no];

        pl.PlDir = (PlDirEnum)dir;
        pl.PlPos = new Vector3(pos.x, 0, pos.y);
    }

    //
    // MonoBehaviour methods
    //
    void Awake()
    {
        //親WrestlerLayerを用意
        Obj_ParentWrestler = GameObject.Find("UI_Root/UI_Camera/WrestlerLayer");
        // The layer is looked up by path first. The fallback needs UI_Root/UI_Camera to exist, and
        // it builds a WrestlerLayer at that camera's origin on the UI layer.
        if (Obj_ParentWrestler == null)
        {
            GameObject Obj_ParentUICamera = GameObject.Find("UI_Root/UI_Camera");
            Obj_ParentWrestler = new GameObject();
            Obj_ParentWrestler.transform.parent = Obj_ParentUICamera.transform;
            Obj_ParentWrestler.name = "WrestlerLayer";
            Obj_ParentWrestler.transform.localPosition = Vector3.zero;
            Obj_ParentWrestler.transform.localScale = Vector3.one;
            Obj_ParentWrestler.layer = LayerMask.NameToLayer("UI");
        }

        // The scale of 130 is set whether the layer was found or created, overwriting the
        // fallback's unit scale.
        float zoom = 130.0f;
        Obj_ParentWrestler.transform.localScale = new Vector3(zoom, zoom, zoom);


        // All per-slot arrays have length PLAYER_NUM_MAX, so every slot index passed to the public
        // methods must be below it.
        Pl_Wrestler = new Player[GlobalDefine.PLAYER_NUM_MAX];
        crSetWrestlerData = new Coroutine[GlobalDefine.PLAYER_NUM_MAX];
        Pl_Enable = new bool[GlobalDefine.PLAYER_NUM_MAX];

        WrestlerLoadIcon = new GameObject[GlobalDefine.PLAYER_NUM_MAX];
        WrestlerLoadIconFrontPos = new Vector3[GlobalDefine.PLAYER_NUM_MAX];

        //
        // Initialize
        //
        for (int j = 0; j < GlobalDefine.PLAYER_NUM_MAX; j++)
        {
            Pl_Wrestler[j] = null;
            Pl_Enable[j] = false;

            WrestlerLoadIcon[j] = Instantiate(Resources.Load<GameObject>("Interface/PlayerLoadingIcon"));
            WrestlerLoadIcon[j].SetActive(false);

            WrestlerLoadIcon[j].transform.parent = Obj_ParentWrestler.transform;

            float kankaku_loadicon = 1.5f;

            // Icon x positions spread outward from the center: slots 0 to 3 go left at -(1.5 +
            // 0.85 × j), and the rest go right at 1.5 + 0.85 × (j - 4). For example, slot 1 sits
            // at x = -2.35 and slot 5 at 2.35, both at y = 1.2.
            if(j < 4)
            {
                kankaku_loadicon += j * 0.85f;
                kankaku_loadicon *= -1;
            }
            else
            {
                kankaku_loadicon += (j-4) * 0.85f;
            }

            WrestlerLoadIcon[j].transform.localPosition = new Vector3(kankaku_loadicon, 1.2f, 0.0f);
            WrestlerLoadIcon[j].transform.localScale    = new Vector3(0.8f, 0.8f, 1.0f);

            // The same position is saved as the icon's front position for later resets.
            WrestlerLoadIconFrontPos[j] = new Vector3(kankaku_loadicon, 1.2f, 0.0f);
        }
    }

    //Start
    void Start()
    {
        // Update does nothing until this flag is set.
        flg_ready = true;
    }

    //
    // Update
    //

    //ワレスラーのアップデート
    private void Update_Wrestler()
    {
        // Skips the whole frame until a PriorityManager exists.
        if (PriorityManager.inst == null) return;

        // Each frame runs in a fixed order: clear the sort keys, update every drawn player's form
        // and animation, sort the form parts once, then apply the sorting order per player.
        PriorityManager.inst.ClearSortKeys();

        for (int j = 0; j < GlobalDefine.PLAYER_NUM_MAX; j++)
        {
            Player pl = Pl_Wrestler[j];

            if (pl == null) continue;
            // Players without a Shadow are skipped only for the form and animation updates; the
            // second pass below does not check Shadow.
            if (pl.Shadow == null)
            {
                continue;
            }

            pl.UpdateForm();
            if (pl.animator != null)
            {
                pl.animator.UpdateAnimation();
            }
        }

        PriorityManager.inst.SortFormPartsLayer();

        for (int j = 0; j<GlobalDefine.PLAYER_NUM_MAX; j++)
        {
            Player pl = Pl_Wrestler[j];
            // !pl uses Unity's object test, so a destroyed Player also counts as empty here,
            // unlike with the null check in the first pass.
            if (!pl) continue;

            if (pl.isSleep)
            {
                continue;
            }

            pl.FormRen.ApplySortingOrder();
        }
    }

    //Update
    void Update()
    {
        if (flg_ready == false) return;

        Update_Wrestler();
    }

    //ワレスラー全員releaseStart
    public void ReleaseWrestler()
    {
        // Erases every filled slot without the asset unload and garbage collection that Erase does
        // by default.
        for (int j = 0; j < GlobalDefine.PLAYER_NUM_MAX; j++)
        {
            if(Pl_Wrestler[j] != null)
            {
                Erase(j, false);
                Pl_Wrestler[j] = null;
            }
        }
    }

    /// <summary>
    /// Shows loading icons for queued wrestlers that are not yet enabled. In each entry's int
    /// array, element 0 is the slot checked in Pl_Enable and element 2 is a POS_TYPE. Only the
    /// LEFT_ and RIGHT_ FRONT and BACK types pick an icon. Front entries use icon slots 0 to 7 by
    /// position and count the front wrestlers per side, while back entries use the icon after those
    /// fronts. The front count parameters let a caller start the per-side counts above zero.
    /// </summary>
    public void WrestlerLoadIconActiveUpdate(List<int[]> queue_wrestlerDrawSet, int frontBlueWrestlerNum = 0, int frontRedWrestlerNum = 0, int backBlueWrestlerNum = 0, int backRedWrestlerNum = 0)
    {
        //WrestlerLoadIcon
        for (int p = 0; WrestlerLoadIcon.Length > p; p++)
        {
            WrestlerLoadIcon[p].SetActive(false);
        }

        // -1 means the last mapped entry was a front spot, and 0 or more means it was a back spot.
        // The value carries over between entries, including entries whose slot is already enabled.
        int countBack = -1;

        for (int c = 0; c < queue_wrestlerDrawSet.Count; c++)
        {
            // Defaults to the entry index, which is kept for entries whose slot is already enabled
            // or whose type has no case.
            int slot_no = c;

            if (!Pl_Enable[(queue_wrestlerDrawSet[c])[0]])
            {
                switch ((POS_TYPE)((queue_wrestlerDrawSet[c])[2]))
                {
                    case POS_TYPE.LEFT_FRONT1:
                        slot_no = 0; frontBlueWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.LEFT_FRONT2:
                        slot_no = 1; frontBlueWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.LEFT_FRONT3:
                        slot_no = 2; frontBlueWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.LEFT_FRONT4:
                        slot_no = 3; frontBlueWrestlerNum++; countBack = -1; break;

                    case POS_TYPE.RIGHT_FRONT1:
                        slot_no = 4; frontRedWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.RIGHT_FRONT2:
                        slot_no = 5; frontRedWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.RIGHT_FRONT3:
                        slot_no = 6; frontRedWrestlerNum++; countBack = -1; break;
                    case POS_TYPE.RIGHT_FRONT4:
                        slot_no = 7; frontRedWrestlerNum++; countBack = -1; break;

                    case POS_TYPE.LEFT_BACK1: slot_no = 0; countBack = 0; break;
                    case POS_TYPE.LEFT_BACK2: slot_no = 1; countBack++; break;
                    case POS_TYPE.LEFT_BACK3: slot_no = 2; countBack++; break;
                    case POS_TYPE.LEFT_BACK4: slot_no = 3; countBack++; break;

                    case POS_TYPE.RIGHT_BACK1: slot_no = 4; countBack = 4; break;
                    case POS_TYPE.RIGHT_BACK2: slot_no = 5; countBack++; break;
                    case POS_TYPE.RIGHT_BACK3: slot_no = 6; countBack++; break;
                    case POS_TYPE.RIGHT_BACK4: slot_no = 7; countBack++; break;
                    default:
                        WrestlerLoadIcon[c].SetActive(false);
                        break;
                }

                if (slot_no == -1)
                {
                    //overFlowepsilon for UI safety
                    slot_no = c;
                    WrestlerLoadIcon[slot_no].SetActive(false);
                }
                else if (slot_no < GlobalDefine.PLAYER_NUM_MAX / 2)
                {
                    if (countBack == -1)
                    {
                        WrestlerLoadIcon[slot_no].SetActive(true);
                    }
                    else
                    {
                        WrestlerLoadIcon[slot_no + frontBlueWrestlerNum].SetActive(true);
                    }
                }
                else
                {
                    if (countBack == -1)
                    {
                        WrestlerLoadIcon[slot_no].SetActive(true);
                    }
                    else
                    {
                        WrestlerLoadIcon[slot_no + frontRedWrestlerNum].SetActive(true);
                    }
                }
            }

            // Worked case with fresh counts and the queue LEFT_FRONT1, LEFT_FRONT2, LEFT_BACK1:
            // the first two entries show icons 0 and 1 at their front spots. LEFT_BACK1 then maps
            // to slot 0 with two fronts counted and shows icon 2, which is moved from slot 0's
            // front spot 0.4 outward and 0.4 up, to (-1.9, 1.6).
            if (countBack >= 0)
            {
                int frontWrestlerNum = 0;
                if (slot_no < GlobalDefine.PLAYER_NUM_MAX / 2)
                {
                    frontWrestlerNum = frontBlueWrestlerNum;
                }
                else
                {
                    frontWrestlerNum = frontRedWrestlerNum;
                }

                Vector3 maeWLIcon_pos = WrestlerLoadIconFrontPos[slot_no];

                // Slots 0 to 3 are on the left, so the offset is negative there and positive on
                // the right, pushing back-row icons further from the center.
                float plusXMaeishiki = maeWLIcon_pos.x + (slot_no <= 3 ? -0.4f : +0.4f);

                WrestlerLoadIcon[slot_no + frontWrestlerNum].transform.localPosition
                    = new Vector3(plusXMaeishiki, maeWLIcon_pos.y + 0.4f, maeWLIcon_pos.z);
            }
            else
            {
                // When the last mapped spot was a front one, icon slot_no returns to its saved
                // front position.
                WrestlerLoadIcon[slot_no].transform.localPosition = WrestlerLoadIconFrontPos[slot_no];
            }

        }

    }
}
