/*
 * Manages up to eight wrestler previews drawn inside a dialog. Each slot holds a Player, taken
 * from PlayerCache or created through PlayerMan, and parented under one shared
 * "WrestlerLayer_Dialog" object. Set loads textures at once. Set_Async may start a per-slot
 * coroutine and shows a loading icon until its callback runs SetAfter, which places the player
 * asleep. From Start until Close_ParentWindow, Update wakes each placed slot, then updates form,
 * animation and sort order for every awake player. Erase cancels any pending load, then returns
 * the slot's player to the cache or deletes it.
 */
using UnityEngine;

public class WrestlerDraw_Dialog : MonoBehaviour
{

    /// <summary>
    /// Preset slots in the dialog; GetPos turns each into a world position.
    /// </summary>
    public enum POS_TYPE {
        DIALOG1,
        DIALOG2,
        DIALOG3,
        DIALOG_MULTI_LT,
        DIALOG_MULTI_RT,
        DIALOG_MULTI_LD,
        DIALOG_MULTI_RD,
        DIALOG_ORG_LEFT,
        DIALOG_ORG_CENTER,
        DIALOG_ORG_MULTI_CENTER,
        DIALOG_ORG_WIN1,
        DIALOG_ORG_WIN2,
        DIALOG_ORG_WIN3,
        DIALOG_ORG_WIN4
    }


    /// <summary>
    /// Per-slot state: flg_regist is set by SetAfter, flg_draw once Reset_Position has woken the
    /// player, and delay is the seconds left before that wake.
    /// </summary>
    public struct WRESTLER_DATA {
        public Player player;
        public bool flg_regist;
        public bool flg_draw;
        public float delay;
    }


    /// <summary>
    /// Found by name or created in Awake, so several dialogs in one scene share the same parent
    /// object.
    /// </summary>
    private GameObject Obj_ParentWrestler;
    /// <summary>
    /// Gates Update; true from Start until Close_ParentWindow.
    /// </summary>
    private bool flg_ready = false;
    private WRESTLER_DATA[] Wrestler_Data;

    /// <summary>
    /// Non-null while a slot's async texture load runs; IsLoadingWrestler reads it and
    /// Cancel_WrestlerData stops and clears it.
    /// </summary>
    private Coroutine[] crSetWrestlerData;
    /// <summary>
    /// True once SetAfter has placed the slot's player; Erase uses it to choose between caching and
    /// deleting that player.
    /// </summary>
    private bool[] Pl_Enable;
    /// <summary>
    /// Per-slot render layer, "UI_Dialog" by default, changed through SetLayer and applied in
    /// SetAfter and Reset_Position.
    /// </summary>
    int[] Layer_List = null;

    /// <summary>
    /// Awake creates only index 0; InitLoadIcon fills the rest, and callers fall back to index 0
    /// when a slot has no icon of its own.
    /// </summary>
    public GameObject[] WrestlerLoadIcon;

    private POS_TYPE[] keep_pos_type;

    /// <summary>
    /// Set to 0.1 after each texture init and counted down to zero in Update_Wrestler.
    /// </summary>
    private float frame_gc;

    void Awake()
    {
        // Reuses an existing parent so previews from several dialogs end up under one object.
        Obj_ParentWrestler = GameObject.Find("WrestlerLayer_Dialog");
        if (!Obj_ParentWrestler){
            Obj_ParentWrestler = new GameObject();
            Obj_ParentWrestler.name = "WrestlerLayer_Dialog";
            Obj_ParentWrestler.transform.localPosition = Vector3.zero;
            Obj_ParentWrestler.transform.localScale = Vector3.one;
            Obj_ParentWrestler.layer = LayerMask.NameToLayer ("UI_Dialog");
        }

        // The loops in this class are fixed at eight, so every array must keep that length.
        Wrestler_Data = new WRESTLER_DATA[8];

        crSetWrestlerData = new Coroutine[8];
        Pl_Enable = new bool[8];
        WrestlerLoadIcon = new GameObject[8];

        Layer_List = new int[8];
        for (int i = 0; i < 8; i++) {
            Pl_Enable[i] = false;
            Layer_List[i] = LayerMask.NameToLayer ("UI_Dialog");
        }

        // Only the icon for slot 0 is made here; the other slots use it until InitLoadIcon runs.
        GameObject obj = Resources.Load<GameObject>("Interface/PlayerLoadingIcon");
        WrestlerLoadIcon[0] = Instantiate(obj, transform);
        WrestlerLoadIcon[0].SetActive(false);

        WrestlerLoadIcon[0].transform.GetComponent<SpriteRenderer>().sortingLayerName = "Dialog";

        WrestlerLoadIcon[0].transform.localPosition = new Vector3(-385.2f,  54.0f, 0);
        WrestlerLoadIcon[0].transform.localScale = new Vector3(108.0f,  108.0f, 1);


    }


    void Start()
    {
        flg_ready = true;
    }

    /// <summary>
    /// Creates icons for slots 0 to icon_num - 1 and skips those that exist; icon_num above 8
    /// overruns the array.
    /// </summary>
    public void InitLoadIcon(int icon_num)
    {
        GameObject obj = Resources.Load<GameObject>("Interface/PlayerLoadingIcon");
        for (int i = 0; i < icon_num; i++)
        {
            if (WrestlerLoadIcon[i] == null)
            {
                WrestlerLoadIcon[i] = Instantiate(obj, transform);
                WrestlerLoadIcon[i].SetActive(false);

                WrestlerLoadIcon[i].transform.GetComponent<SpriteRenderer>().sortingLayerName = "Dialog";

                WrestlerLoadIcon[i].transform.localPosition = new Vector3(-385.2f,  54.0f, 0);
                WrestlerLoadIcon[i].transform.localScale = new Vector3(108.0f,  108.0f, 1);

            }
        }
    }

    // もうレスラー使わないので削除
    public void Erase(int slot_no) {
        // The pending load is stopped first so its callback cannot place a player into a slot
        // being cleared.
        Cancel_WrestlerData(slot_no);
        Player pl = Wrestler_Data[slot_no].player;
        if (pl == null) {
            return;
        }
        // A player placed by SetAfter goes back to PlayerCache and leaves its PlayerMan slot; one
        // erased before placement, such as an unfinished async load, is deleted instead.
        if (Pl_Enable[slot_no]) {
            PlayerCache.RegistCache(pl);
            PlayerMan.inst.SetPlayer(slot_no, null);
        } else {
            PlayerMan.inst.DeletePlayer(pl);
        }
        Wrestler_Data[slot_no].player = null;

        Pl_Enable[slot_no] = false;
        Wrestler_Data[slot_no].flg_regist = false;
        Wrestler_Data[slot_no].flg_draw = false;
        Wrestler_Data[slot_no].delay = 0;
    }

    // ウインドウ終了時の設定
    public void Close_ParentWindow() {
        flg_ready = false;
    }

    /// <summary>
    /// Shows or hides the whole shared parent, so all slots at once.
    /// </summary>
    public void Draw(bool flg) {
        Obj_ParentWrestler.SetActive(flg);
    }

    /// <summary>
    /// flg true puts the player to sleep; this is the opposite sense of Draw_Wrestler.
    /// </summary>
    public void Disp(int slot_no, bool flg) {
        if(Wrestler_Data[slot_no].player == null) { return; }
        Wrestler_Data[slot_no].player.SetSleep(flg);
    }

    /// <summary>
    /// flg true wakes the player; the default false puts it to sleep.
    /// </summary>
    public void Draw_Wrestler(int slot_no, bool flg = false) {
        if(Wrestler_Data[slot_no].player == null) { return; }
        Wrestler_Data[slot_no].player.SetSleep(!flg);
    }

    /// <summary>
    /// Chooses whether Set_WrestlerData reads Online_WrestlerData or the local DataBase.
    /// </summary>
    private bool flg_TargetOnlineData = false;
    public void Set_OnlineMode(bool flg) {
        flg_TargetOnlineData = flg;
    }

    /// <summary>
    /// Acts only while a load is pending, hiding the slot's icon or the shared icon 0.
    /// </summary>
    public void Cancel_WrestlerData(int slot) {
        if(crSetWrestlerData[slot] != null) {
            StopCoroutine(crSetWrestlerData[slot]);
            crSetWrestlerData[slot] = null;
            if (WrestlerLoadIcon[slot] != null) {
                WrestlerLoadIcon[slot].SetActive(false);
            } else if (WrestlerLoadIcon[0] != null) {
                WrestlerLoadIcon[0].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Expects the slot's player to exist already; the costume index is used directly into
    /// costumeData, so it must be in range.
    /// </summary>
    private void Set_WrestlerData(int slot_no, WrestlerID wrestler_no, int noborder_costume_no, System.Action callback = null) {
        int costume_num = noborder_costume_no;


        WrestlerParam param;
        WrestlerAppearanceData appearance;
        CostumeData costume;
        if (flg_TargetOnlineData) {
            param = Online_WrestlerData.Online_EditWrestler[(int)wrestler_no].wrestlerParam;
            appearance = Online_WrestlerData.Online_EditWrestler[(int)wrestler_no].appearanceData;
            costume = appearance.costumeData[costume_num];
        } else {
            param = DataBase.GetWrestlerParam(wrestler_no);
            appearance = DataBase.GetAppearanceData(wrestler_no);
            costume = appearance.costumeData[costume_num];
        }

        int noborder_costume_cnt = 0;
        for(int i = 0; i < appearance.costumeData.Length; i++) {
            if(appearance.costumeData[i].valid == true) noborder_costume_cnt++;
        }
        
        // The player is always initialised on PadPort.Pad1, whatever the slot.
        Wrestler_Data[slot_no].player.Init(param, costume, PadPort.Pad1, 0, appearance.formSize, appearance.stance);
        
        WrestlerID wid = wrestler_no;
        CostumeData texIndexList = null;
        // Online data and ids of 10000 and up use the costume as it stands; other ids fetch preset
        // costume data by id and costume number.
        if (flg_TargetOnlineData) {
            texIndexList = costume; 
        } else if ((int)wid >= 10000) {
            texIndexList = costume; 
        } else {
            texIndexList = PresetWrestlerDataMan.inst.GetPresetCostumeData(wid, noborder_costume_no);
        }

        // In the online room scene the texture cache is never consulted.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Scene_Online_Room") {
            // Without a callback the textures load at once and the method returns with the sprite
            // ready.
            if (callback == null) {
                Wrestler_Data[slot_no].player.FormRen.InitTexture(texIndexList);
                Wrestler_Data[slot_no].player.FormRen.InitSprite();
                frame_gc = 0.1f;
            } else {
                crSetWrestlerData[slot_no] =
                    StartCoroutine(
                        Wrestler_Data[slot_no].player.FormRen.InitTexture_Async(
                            texIndexList,
                            () => {
                                frame_gc = 0.1f;
                                // InitSprite and the callback run only while the slot's handle is
                                // still set; clearing it afterwards makes IsLoadingWrestler return
                                // false.
                                if (crSetWrestlerData[slot_no] != null) {
                                    Wrestler_Data[slot_no].player.FormRen.InitSprite();
                                    if (callback != null) callback();
                                }
                                crSetWrestlerData[slot_no] = null;
                            }
                        )
                    );
            }
        } else {

            // Even with the option on, a cache miss falls back to a normal load.
            if (SaveData.inst.optionSettings.useTextureCache) {
                // キャッシュを利用したテクスチャ設定であってもキャッシュに乗っていない場合がある
                if (Wrestler_Data[slot_no].player.FormRen.InitTexture_FromCache(wrestler_no, costume_num, texIndexList)) {
                    // キャッシュに乗っていたなら同期でいい
                    Wrestler_Data[slot_no].player.FormRen.InitSprite();
                    // On a cache hit the callback runs before this method returns, so no coroutine
                    // handle is stored and Set_Async places the player right away.
                    if (callback != null) callback();
                    frame_gc = 0.1f;
                } else {
                    // キャッシュに乗っていないなら非同期で
                    if (callback == null) {
                        Wrestler_Data[slot_no].player.FormRen.InitTexture(texIndexList);
                        Wrestler_Data[slot_no].player.FormRen.InitSprite();
                        frame_gc = 0.1f;
                    } else {
                        crSetWrestlerData[slot_no] =
                            StartCoroutine(
                                Wrestler_Data[slot_no].player.FormRen.InitTexture_Async(
                                    texIndexList,
                                    () => {
                                        frame_gc = 0.1f;
                                        if (crSetWrestlerData[slot_no] != null) {
                                            Wrestler_Data[slot_no].player.FormRen.InitSprite();
                                            if (callback != null) callback();
                                        }
                                        crSetWrestlerData[slot_no] = null;
                                    }
                                )
                            );
                    }

                }
            } else {

                // Same sync-or-async choice as the online branch, with no cache involved.
                if (callback == null) {
                    Wrestler_Data[slot_no].player.FormRen.InitTexture(texIndexList);
                    Wrestler_Data[slot_no].player.FormRen.InitSprite();
                    frame_gc = 0.1f;
                } else {
                    crSetWrestlerData[slot_no] =
                        StartCoroutine(
                            Wrestler_Data[slot_no].player.FormRen.InitTexture_Async(
                                texIndexList,
                                () => {
                                    frame_gc = 0.1f;
                                    if (crSetWrestlerData[slot_no] != null) {
                                        Wrestler_Data[slot_no].player.FormRen.InitSprite();
                                        if (callback != null) callback();
                                    }
                                    crSetWrestlerData[slot_no] = null;
                                }
                            )
                        );
                }
            }
        }
    }


    void OnDestroy()
    {
        // Erase returns each occupied slot's player before the icons are destroyed.
        for (int i = 0; i < 8; i++)
        {
            if (Wrestler_Data[i].player != null)
            {
                Erase(i);
            }
        }
        
        for(int i = 0; i < WrestlerLoadIcon.Length; i++)
        {
            if(WrestlerLoadIcon[i] != null)
            {
                Destroy(WrestlerLoadIcon[i]);
                WrestlerLoadIcon[i] = null;
            }
        }

    }

    // プレイヤーを設定ボタン
    public void Set(int slot_no, WrestlerID wrestler_no, POS_TYPE pos_type, int costume_num = 0, PlDirEnum dir = PlDirEnum.Right) {
        // An occupied slot is always cleared first, so its old player is cached or deleted before
        // the new one arrives.
        if (Wrestler_Data[slot_no].player != null) {
            Erase(slot_no);
        }
        // A cache hit for this id and costume reuses a ready player and skips texture loading.
        Player pl = PlayerCache.GetCache(wrestler_no, costume_num);
        if (pl == null)
        {
            // The parent is set both in the creation callback and right after the call.
            pl = Wrestler_Data[slot_no].player = PlayerMan.GetInst().CreatePlayer(slot_no, (Player _pl) => {
                _pl.gameObject.transform.parent = Obj_ParentWrestler.transform;
            });
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            // No callback is passed, so textures load synchronously before SetAfter.
            Set_WrestlerData(slot_no, wrestler_no, costume_num);

            pl.SetInvisibleTimer(1);
        } else {
            // A cached player is only registered to the PlayerMan slot; its textures are kept as
            // cached.
            PlayerMan.GetInst().SetPlayer(slot_no, pl);
            Wrestler_Data[slot_no].player = pl;

            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            pl.SetInvisibleTimer(1);
        }
        SetAfter(pl, slot_no, pos_type, dir);
    }

    /// <summary>
    /// The slot stays unregistered until the load callback runs SetAfter, so Reset_Position ignores
    /// it until then; with no cache hit this may take several frames.
    /// </summary>
    public void Set_Async(int slot_no, WrestlerID wrestler_no, POS_TYPE pos_type, int costume_num = 0, PlDirEnum dir = PlDirEnum.Right) {
        if (Wrestler_Data[slot_no].player != null) {
            Erase(slot_no);
        }

        // Shown before the cache lookup and hidden again once the player is placed.
        if (WrestlerLoadIcon[slot_no] != null) {
            WrestlerLoadIcon[slot_no].SetActive(true);
        } else if (WrestlerLoadIcon[0] != null) {
            WrestlerLoadIcon[0].SetActive(true);
        }

        Player pl = PlayerCache.GetCache(wrestler_no, costume_num);
        if(pl == null)
        {
            pl = Wrestler_Data[slot_no].player = PlayerMan.GetInst().CreatePlayer(slot_no, null);
            Util.LogGreen($"### Call CreatePlayer : {pl.Shadow}");

            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;

            Set_WrestlerData(slot_no, wrestler_no, costume_num, () => {
                // pl is the local captured at creation, not re-read from the slot.
                if (pl != null) {
                    pl.SetInvisibleTimer(1);
                    SetAfter(pl, slot_no, pos_type, dir);

                    if (WrestlerLoadIcon[slot_no] != null) {
                        WrestlerLoadIcon[slot_no].SetActive(false);
                    } else if (WrestlerLoadIcon[0] != null) {
                        WrestlerLoadIcon[0].SetActive(false);
                    }
                }
            });
        } else {
            // A cache hit is placed at once and the icon is hidden in the same call.
            Wrestler_Data[slot_no].player = pl;
            PlayerMan.GetInst().SetPlayer(slot_no, pl);
            pl.gameObject.transform.parent = Obj_ParentWrestler.transform;
            
            SetAfter(pl, slot_no, pos_type, dir);

            if (WrestlerLoadIcon[slot_no] != null) {
                WrestlerLoadIcon[slot_no].SetActive(false);
            } else if (WrestlerLoadIcon[0] != null) {
                WrestlerLoadIcon[0].SetActive(false);
            }
        }
    }

    void SetAfter(Player pl, int slot_no, POS_TYPE pos_type, PlDirEnum dir) {

        // Starts the menu stand animation when the player has an animator.
        if (pl.animator != null) {
            pl.animator.ReqMenuStandAnm();
        }


        pl.PlDir = dir;
        pl.SortOrderY = 0;
        // Only the root and its direct children get the layer; deeper descendants keep theirs.
        pl.gameObject.layer = Layer_List[slot_no];
        foreach (Transform t in pl.gameObject.transform)
        {
            t.gameObject.layer = Layer_List[slot_no];
        }
        pl.PlPos = GetPos(pos_type);
        // Placed asleep with delay 0, so Reset_Position wakes it on the next Update.
        pl.SetSleep(true);
        Wrestler_Data[slot_no].flg_regist = true;
        Wrestler_Data[slot_no].flg_draw = false;
        Wrestler_Data[slot_no].delay = 0;
        Pl_Enable[slot_no] = true;
    }

    public bool IsLoadingWrestler(int slot_no) {
        return crSetWrestlerData[slot_no] != null;
    }

    /// <summary>
    /// For example DIALOG1 (-3.0, -0.3) becomes (-3.19, 0, -0.3); a value with no case gives
    /// (-0.19, 0, 0).
    /// </summary>
    Vector3 GetPos(POS_TYPE pos_type) {
        Vector3 v = Vector3.zero;
        switch(pos_type) {
            case POS_TYPE.DIALOG1:
                v.x = -3.0f;
                v.y = -0.3f;
                break;
            case POS_TYPE.DIALOG2:
                v.x = -0.3f;
                v.y = -0.3f;
                break;
            case POS_TYPE.DIALOG3:
                v.x = 1.69f;
                v.y = -0.3f;
                break;
            case POS_TYPE.DIALOG_MULTI_LT:
                v.x = -4.3f;
                v.y = 0.555f;
                break;
            case POS_TYPE.DIALOG_MULTI_RT:
                v.x = -2.54f;
                v.y = 0.555f;
                break;
            case POS_TYPE.DIALOG_MULTI_LD:
                v.x = -4.3f;
                v.y = -2.15f;
                break;
            case POS_TYPE.DIALOG_MULTI_RD:
                v.x = -2.54f;
                v.y = -2.15f;
                break;
            case POS_TYPE.DIALOG_ORG_LEFT:
                v.x = -3.85f;
                v.y = -0.23f;
                break;
            case POS_TYPE.DIALOG_ORG_CENTER:
                v.x = -1.71f;
                v.y = -0.23f;
                break;
            case POS_TYPE.DIALOG_ORG_MULTI_CENTER:
                v.x = -2.01f;
                v.y = -0.23f;
                break;
            case POS_TYPE.DIALOG_ORG_WIN1:
                v.x = 2.69f;
                v.y = -2f;
                break;
            case POS_TYPE.DIALOG_ORG_WIN2:
                v.x = 3.69f;
                v.y = -2f;
                break;
            case POS_TYPE.DIALOG_ORG_WIN3:
                v.x = 3.19f;
                v.y = -1f;
                break;
            case POS_TYPE.DIALOG_ORG_WIN4:
                v.x = 4.19f;
                v.y = -1f;
                break;
        }
        // Every preset is shifted left by 0.19, and the table's y becomes world z with y set to
        // zero.
        v.x += -0.19f;
        v.z = v.y;
        v.y = 0;
        return v;
    }


    public void SetPosition(int slot_no, float x, float y)
    {
        // Uses the same y-to-z mapping as GetPos but without the 0.19 shift; the slot must hold a
        // player.
        Wrestler_Data[slot_no].player.PlPos = new Vector3(x, 0, y);
    }

    public void WretlerScaling(float num = 0)
    {
        // Scales the shared parent to 120 + num on every axis, affecting all slots.
        float scaling = 120;
        scaling = scaling + num;
        Obj_ParentWrestler.transform.localScale = new Vector3(scaling, scaling, scaling);
    }

    public void WresterDirection(int slot_no, bool flg = false)
    {
        if (flg)
        {
            // flg true faces left, false faces right.
            Wrestler_Data[slot_no].player.PlDir = PlDirEnum.Left;
        }
        else
        {
            Wrestler_Data[slot_no].player.PlDir = PlDirEnum.Right;
        }
    }

    /// <summary>
    /// When true, a waking slot 0 goes to the "FrontEffect" layer and other slots keep the layer
    /// they already have.
    /// </summary>
    public bool flg_over_view = false;

    // ポジションをリセットするのはスポーンタイムののち
    void Reset_Position() {
        // Wakes each registered slot not yet drawn once its delay is used up; each slot is woken
        // only once per placement.
        for (int i = 0; i < 8; i++) {
            if (Wrestler_Data[i].flg_regist == false) { continue; }
            if (Wrestler_Data[i].flg_draw == true) { continue; }
            if (Wrestler_Data[i].delay > 0) {
                Wrestler_Data[i].delay -= Time.deltaTime;
            } else {
                // The player is looked up through PlayerMan by slot, not taken from Wrestler_Data.
                Player pl = PlayerMan.GetInst().GetPlObj(i);
                if (pl == null) { continue; }
                
                pl.SetSleep(false);
                var obj = PlayerMan.GetInst().GetPlayer_Object(i);
                if(flg_over_view){
                    if(i == 0){
                        obj.layer = LayerMask.NameToLayer ("FrontEffect");
                        foreach (Transform t in obj.transform)
                        {
                            t.gameObject.layer = LayerMask.NameToLayer ("FrontEffect");
                        }
                    }
                } else {
                    obj.layer = Layer_List[i];
                    foreach (Transform t in obj.transform)
                    {
                        t.gameObject.layer = Layer_List[i];
                    }
                }

                Wrestler_Data[i].flg_draw = true;
            }
        }
    }

    void Update_Wrestler() {
        Reset_Position();
        // Sort keys are cleared, then filled while awake players update, then sorted before any
        // sorting order is applied; this order must be kept.
        PriorityManager.inst.ClearSortKeys();
        for (int i = 0; i < 8; i++)
        {
            Player pl = Wrestler_Data[i].player;
            if (pl == null) { continue; }
            if (pl.isSleep) { continue; }
            pl.UpdateForm();
            pl.animator.UpdateAnimation();
        }
        PriorityManager.inst.SortFormPartsLayer();
        
        for (int i = 0; i < 8; i++)
        {
            Player pl = Wrestler_Data[i].player;
            if (pl == null) { continue; }
            if (pl.isSleep) { continue;}
            pl.FormRen.ApplySortingOrder();
        }

        // Counts down by frame time and clamps at zero.
        if (frame_gc > 0) {
            frame_gc -= Time.deltaTime;
            if (frame_gc <= 0) {
                frame_gc = 0;
            }
        }

    }

    /// <summary>
    /// Besides the player's isLose flag, this sets the global MatchSetting's BattleRoyalKind, which
    /// outlasts this dialog.
    /// </summary>
    public void Change_Bright(int slot_no, bool flg = false) {

        Player pl = Wrestler_Data[slot_no].player;
        MatchSetting ms = GlobalWork.GetInst().MatchSetting;
        if (pl == null) { return; }
        if (flg) {
            ms.BattleRoyalKind = BattleRoyalKindEnum.Endless;
            pl.isLose = true;
        } else {
            ms.BattleRoyalKind = BattleRoyalKindEnum.Off;
            pl.isLose = false;
        }
    }


    private void Update()
    {
        // Nothing updates between Close_ParentWindow and the next Start.
        if (flg_ready == false) return;

        Update_Wrestler();
    }

    public void SetLayer(int slot_no, string layer)
    {
        // Only the upper bound is checked; the new layer is used on the slot's next SetAfter or
        // wake.
        if (Layer_List != null && Layer_List.Length > slot_no) {
            Layer_List[slot_no] = LayerMask.NameToLayer (layer);
        }
    }
}
