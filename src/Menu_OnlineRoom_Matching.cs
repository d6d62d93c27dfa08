/*
 * Runs the online room's matching panel, where up to four plates (blue and red, player and second)
 * show who stands where and the host can swap two occupants with the gamepad or the mouse. Start
 * builds the plates for the count given to Initialize. UpdateInput and the plate mouse handlers
 * then run a two-step choice, first a source plate and then a destination, moving the cursor
 * through 4×4 tables indexed by slot and direction (0 up, 1 down, 2 left, 3 right). A confirmed
 * swap calls SwapWrestler, sends the new slot order to the Network singleton and arms a one-second
 * input delay that Update_Method counts down. Network results come back through SetWrestlerModel
 * and the SetWrestlerNo/DisplayWrestler family, which place models from per-count position tables.
 * Moving the cursor off either side raises onDeselect so focus passes to another room control.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_OnlineRoom_Matching : Menu_OnlineRoom_Selectable
{
    /// <summary>
    /// Values 0–3 double as indices into m_MatchingWrestler, the position tables and the rows of
    /// the selection tables, and Num (4) is their count. Values 5–7 appear only as selection-table
    /// entries: LostFocus_Left and LostFocus_Right make UpdateInput hand focus away through
    /// Deselect, and Unknown means no move or no valid slot.
    /// </summary>
    public enum MatchingSlot
    {
        Blue_Player = 0,    // 青プレイヤー
        Blue_Second = 1,    // 青セカンド
        Red_Player = 2,     // 赤プレイヤー
        Red_Second = 3,     // 赤セカンド
        Num,
        LostFocus_Left = 5,   // 青プレイヤーから左方向に移った先
        LostFocus_Right = 6,  // 青プレイヤーから右方向に移った先
        Unknown = 7           
    }

    /// <summary>
    /// Raised by Deselect with the room control that should take focus next; UpdateInput passes
    /// RoomName when the cursor leaves on the left and RoomLock when it leaves on the right.
    /// </summary>
    public delegate void OnDeselect(Menu_OnlineRoom.Selection selection);
    public event OnDeselect onDeselect = null;

    // 入れ替えstateの場所
    private enum SelectState
    {
        Src, // 入れ替え元
        Dst  // 入れ替え先
    };
    /// <summary>
    /// UpdateInput, the click handler, GetSelectionTbl and IsSelectableSlot all branch on it, and
    /// Dst is only entered from the host-checked confirm paths.
    /// </summary>
    private SelectState m_SelectState = SelectState.Src;      // 現在、入れ替えの選択が入れ替え元か入れ替え先のどちらかを示す

    /// <summary>
    /// Always a real slot, since UpdateInput, Select and ChangeSelection index with it: it starts
    /// on Blue_Player, which has a plate for every player count.
    /// </summary>
    private MatchingSlot m_SelectedSlot = MatchingSlot.Blue_Player;        // 現在、マウスで選択中のプレイヤー
    /// <summary>
    /// Set when a source is confirmed and read in Dst by GetSelectionTbl, SwapWrestler and the
    /// cancel path; after a return to Src it keeps its old value, which the Src branches ignore.
    /// </summary>
    private MatchingSlot m_SlotSrc = MatchingSlot.Unknown;             // 入れ替え元となったプレイヤー

    /// <summary>
    /// Set by Initialize and read by Start to decide which plates to build: 2 builds the two
    /// 2Player plates, 3 and 4 build all four 4Player plates, and any other count finds no parent,
    /// so no plate is created.
    /// </summary>
    private int m_NumPlayer = 0;   // 現在のプレイヤー数

    /// <summary>
    /// Shown by both confirm paths on entering Dst and hidden again by every exit from Dst, so
    /// other controls stay blocked only while a destination is being chosen.
    /// </summary>
    private GameObject m_Blocker = null;   // 入れ替え先が選択されるまでの間、それ以外を選択不可能にするブロッカー

    /// <summary>
    /// Set to 1 after each completed swap and lowered by Time.deltaTime in Update_Method, so it
    /// counts seconds; while it is above zero UpdateInput and both mouse handlers return at once.
    /// At about 60 frames per second that is roughly 60 frames of ignored input.
    /// </summary>
    private float m_SelectDelay = 0f;   // マウスで選択してから次に何らかの入力が可能になるまで、1秒間遅延させる

    /// <summary>
    /// Indexed by slot; in a two-player room only Blue_Player (x -1) and Red_Player (x 1) have
    /// plates. Display code faces a model Right when x is negative and Left otherwise.
    /// </summary>
    private readonly Vector3[] WrestlerSlotToPositionTbl_2Player = {
        new Vector3(-1f, 0f, 0f),   // Blue_Player
        new Vector3( 0f, 0f, 0f),   // Blue_Second
        new Vector3( 1f, 0f, 0f),   // Red_Player
        new Vector3( 0f, 0f, 0f),   // Red_Second
    };
    /// <summary>
    /// Used for three and four players: blue on x -1 and red on x 1, each team's player at z 0.8
    /// and its second at z -1.1. Display code reads the entry at the plate's own slot index, so a
    /// wrestler moved by SwapWrestler takes the spot of its new slot.
    /// </summary>
    private readonly Vector3[] WrestlerSlotToPositionTbl_4Player = {
        new Vector3(-1f, 0f,  0.8f), // Blue_Player
        new Vector3(-1f, 0f, -1.1f), // Blue_Second
        new Vector3( 1f, 0f,  0.8f), // Red_Player
        new Vector3( 1f, 0f, -1.1f), // Red_Second
    };

    //プレイヤー2人,入れ替え元未定
    private readonly MatchingSlot[,] SelectionTbl_2Player = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.LostFocus_Left, MatchingSlot.Red_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Blue_Player, MatchingSlot.LostFocus_Right },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー2人,入れ替え元が青プレイヤー
    private readonly MatchingSlot[,] SelectionTbl_2Player_0 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー2人,入れ替え元が赤プレイヤー
    private readonly MatchingSlot[,] SelectionTbl_2Player_1 = { //['|' => X, '-' => Y]
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };

    //プレイヤー3人,入れ替え元が青プレイヤー,プレイヤー2がいない
    private readonly MatchingSlot[,] SelectionTbl_3Player_01 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー3人,入れ替え元が青プレイヤー,プレイヤー4がいない
    private readonly MatchingSlot[,] SelectionTbl_3Player_03 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー3人,入れ替え元が赤プレイヤー,プレイヤー2がいない
    private readonly MatchingSlot[,] SelectionTbl_3Player_21 = { //['|' => X, '-' => Y]
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Second },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player }
        };
    //プレイヤー3人,入れ替え元が赤プレイヤー,プレイヤー4がいない
    private readonly MatchingSlot[,] SelectionTbl_3Player_23 = { //['|' => X, '-' => Y]
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー3人,入れ替え元が青セカンド,プレイヤー2がいる
    private readonly MatchingSlot[,] SelectionTbl_3Player_11 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Second }
        };
    //プレイヤー3人,入れ替え元が青セカンド,プレイヤー4がいる
    private readonly MatchingSlot[,] SelectionTbl_3Player_13 = { //['|' => X, '-' => Y]
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player }
        };
    //プレイヤー3人,入れ替え元が赤セカンド,プレイヤー2がいない
    private readonly MatchingSlot[,] SelectionTbl_3Player_31 = { //['|' => X, '-' => Y]
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };
    //プレイヤー3人,入れ替え元が赤セカンド,プレイヤー4がいる
    private readonly MatchingSlot[,] SelectionTbl_3Player_33 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };


    // プレイヤー4人,入れ替え元未定
    private readonly MatchingSlot[,] SelectionTbl_4Player = { // ['|' => X, '-' => Y]
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.LostFocus_Left, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.LostFocus_Left, MatchingSlot.Red_Second },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Blue_Player, MatchingSlot.LostFocus_Right },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Blue_Second, MatchingSlot.LostFocus_Right }
        };
    // プレイヤー4人,入れ替え元が青プレイヤー
    private readonly MatchingSlot[,] SelectionTbl_4Player_0 = { //['|' => X, '-' => Y]
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Second, MatchingSlot.Red_Second },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second }
        };
    // プレイヤー4人,入れ替え元が青セカンド
    private readonly MatchingSlot[,] SelectionTbl_4Player_1 = { //['|' => X, '-' => Y]
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Red_Second, MatchingSlot.Red_Second, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player },
            { MatchingSlot.Red_Player, MatchingSlot.Red_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player }
        };
    // プレイヤー4人,入れ替え元が赤プレイヤー
    private readonly MatchingSlot[,] SelectionTbl_4Player_2 = { //['|' => X, '-' => Y]
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Red_Second, MatchingSlot.Red_Second },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Red_Second, MatchingSlot.Red_Second },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Blue_Second, MatchingSlot.Blue_Second }
        };
    // プレイヤー4人,入れ替え元が赤セカンド
    private readonly MatchingSlot[,] SelectionTbl_4Player_3 = { //['|' => X, '-' => Y]
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Player, MatchingSlot.Blue_Player, MatchingSlot.Red_Player, MatchingSlot.Red_Player },
            { MatchingSlot.Blue_Second, MatchingSlot.Blue_Second, MatchingSlot.Blue_Player, MatchingSlot.Blue_Player },
            { MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown, MatchingSlot.Unknown }
        };

    // 現在の移動先テーブル
    private MatchingSlot[,] m_SelectionTbl = new MatchingSlot[4, 4];
    // 入れ替え対象のレスラー
    private Menu_OnlineRoom_MatchingWrestler[] m_MatchingWrestler = new Menu_OnlineRoom_MatchingWrestler[4];

    protected override void Awake()
    {
        base.Awake();
    }

    // 生成から1度だけ行いたい処理は、Initialize()に記述する
    public void Initialize(int numPlayer)
    {
        // Start reads this count, so Initialize has to run before Start; Unity runs Start after
        // Awake, before the object's first Update, so calling it right after Instantiate is early
        // enough.
        this.m_NumPlayer = numPlayer;
        // Clearing the delay lets input through as soon as the panel is set up.
        this.m_SelectDelay = 0;
    }

    // 対戦モード設定
    public void Set_MatchMode(int play_mode)
    {
    }

    /// <summary>
    /// Builds one plate per slot that has an anchor for this player count and wires its mouse
    /// handlers, then sets the tag and second markers, the blocker and the Src navigation table.
    /// </summary>
    protected override void Start()
    {
        // プレイヤー情報をもらって、Menu_MatchingWrestlerを動的生成する
        int cntPlayer = 0;
        // Slot index i runs 0–3; cntPlayer only advances when a plate is built, so with two
        // players slot 0 gets player 0 and slot 2 gets player 1, while with three or four players
        // slot i gets player i.
        for (int i = 0; i < this.m_MatchingWrestler.Length; i++)
        {
            MatchingSlot slot = (MatchingSlot)i;
            Transform parent = null;

            switch (this.m_NumPlayer)
            {
                case 2:
                    if (slot == Menu_OnlineRoom_Matching.MatchingSlot.Blue_Player || slot == Menu_OnlineRoom_Matching.MatchingSlot.Red_Player)
                    {
                        // i is 0 or 2 here, so i<1 picks Blue for slot 0 and Red for slot 2; slots
                        // 1 and 3 get no parent and stay null in m_MatchingWrestler.
                        parent = this.transform.Find("2Player" + ((i<1)?"/Blue":"/Red"));
                    }
                    break;
                case 3:
                case 4:
                    // Builds 4Player/{Blue|Red}/{Player|Second}: i<=1 picks Blue and an even i
                    // picks Player, so i=3 gives 4Player/Red/Second.
                    parent = this.transform.Find("4Player" + ((i <= 1) ? "/Blue" + ((i%2==0)?"/Player":"/Second") : "/Red" + ((i % 2 == 0) ? "/Player" : "/Second")));
                    break;
            }
            if (parent != null)
            {
                // The false argument keeps the instance in the parent's local space, so it takes
                // the layout of the slot's anchor rather than its world position.
                this.m_MatchingWrestler[i] = (UnityEngine.Object.Instantiate(Resources.Load("Interface/OnlineRoom/Prefabs/MatchingWrestler"), parent, false) as GameObject).GetComponent<Menu_OnlineRoom_MatchingWrestler>();
                this.m_MatchingWrestler[i].player = (Menu_OnlineRoom.ePlayer)cntPlayer;
                this.m_MatchingWrestler[i].SetWrestlerIndex(4+i);
                this.m_MatchingWrestler[i].LoadCostume(0, 0, 0);

                // -1 marks that no wrestler is chosen yet; GetWrestlerNo returns it, and
                // SwapWrestler uses the same value for hidden plates.
                this.m_MatchingWrestler[i].wrestlerNo = -1;

				// The handlers below capture slot, which is declared inside the loop body, so each
				// plate keeps its own slot; the loop variable i is a single variable for the whole
				// for loop and would read 4 in every handler by the time they run.
				Menu_OnlineRoom_MouseEventHandler plateMouseEvHandler = this.m_MatchingWrestler[i].transform.Find("Plate").GetComponent<Menu_OnlineRoom_MouseEventHandler>();

				// マウスがプレートに重なったときの処理を登録
				plateMouseEvHandler.onPointerEnter += (PointerEventData _) =>
				{
                    // マウスでの操作はホストのみ可能
                    if (!MonoSingleton<Network>.instance.IsHost())
                    {

                        return;
                    }

                    // Hover does nothing until Update_Method has run the post-swap delay down to
                    // zero.
                    if (this.m_SelectDelay > 0)
                    {
                        return;
                    }

					// 個人レスラー戦以外の場合、メニューからの操作は出来ない
					if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
					{
						return;
					}
                    // The table is fetched fresh for the current state instead of read from
                    // m_SelectionTbl; in Src IsSelectableSlot accepts any plate, and in Dst only
                    // plates whose row in the source's table has a non-Unknown entry.
                    MatchingSlot[,] slotTbl = this.GetSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler, this.m_SlotSrc);
					if (IsSelectableSlot(this.m_SelectState, slotTbl, slot))
					{
                        // The cursor sound plays only when the highlight actually moves to another
                        // plate.
                        if (this.m_SelectedSlot != slot)
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                        }

						// Select moves the highlight through ChangeSelection, so the plate left
						// behind returns to Normal, or to Disabled for an Empty plate.
						this.Select(slot);
					}
				};

				// プレイヤーファイルが選択されたときの処理を登録
				plateMouseEvHandler.onLeftPointerClick += (PointerEventData _) =>
				{
                    // マウスでの操作はホストのみ可能
                    if (!MonoSingleton<Network>.instance.IsHost())
                    {
                        return;
                    }

                    if (this.m_SelectDelay > 0)
                    {
                        return;
                    }

					// 個人レスラー戦以外の場合、メニューからの操作は出来ない
					if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
					{
						return;
					}

					// A click acts on m_SelectedSlot, which the hover handler has already moved
					// onto this plate when it was selectable, so the first click picks the source
					// and a later click confirms the destination.
					switch (this.m_SelectState)
					{
						case SelectState.Src:
							// Capturing the source, switching state and marking it Selected must
							// come before SetupSelectionTbl, because the three-player table choice
							// for a second's plate tests that plate for the Selected state.
							this.m_SlotSrc = this.m_SelectedSlot;
							this.m_SelectState = SelectState.Dst;

							this.m_MatchingWrestler[(int)this.m_SlotSrc].state = Menu_OnlineRoom_MatchingWrestler.State.Selected;
							this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler, this.m_SlotSrc);

							// Puts the destination cursor on the lowest slot whose row in the new
							// table has any non-Unknown entry. With four players and Blue_Player
							// as source, row 0 is all Unknown and row 1 is not, so the cursor
							// starts on Blue_Second; with two players it lands on the other
							// player's plate.
							for (int j = 0; j < m_MatchingWrestler.Length; j++)
							{
								bool success = false;
								for (int k = 0; k < m_MatchingWrestler.Length; k++)
								{
									if (this.m_SelectionTbl[j, k] != MatchingSlot.Unknown)
									{
										this.m_SelectedSlot = (MatchingSlot)j;
										success = true;
										break;
									}
								}
								if (success)
								{
									break;
								}
							}
							this.m_MatchingWrestler[(int)this.m_SelectedSlot].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;

							// Stays up until a swap completes or UpdateInput handles a cancel.
							this.m_Blocker.SetActive(true);
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
							break;

						// Only reachable after a host has confirmed a source.
						case SelectState.Dst:

                            // 位置入れ替えが可能でないならば、何も行わない
                            MatchingSlot[,] slotTbl = this.GetSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler, this.m_SlotSrc);
                            // The clicked plate is tested, but the swap below uses m_SelectedSlot;
                            // the two agree because the hover handler has already moved the
                            // highlight here.
                            if (IsSelectableSlot(this.m_SelectState, slotTbl, slot))
                            {
                                this.SwapWrestler(this.m_SlotSrc, this.m_SelectedSlot);

                                // After SwapWrestler the highlight stays on the destination plate,
                                // which now shows the moved wrestler.
                                this.m_MatchingWrestler[(int)this.m_SelectedSlot].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;
                                this.m_SelectState = SelectState.Src;
                                this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler);

                                this.m_Blocker.SetActive(false);

                                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

                                // Entries start at -1 so slots without a plate stay -1 after
                                // Get_WrestlerCombination; list_market is sent as four zeros.
                                int[] list_player = { -1, -1, -1, -1 };

                                int[] list_market = new int[4];

                                // Arming the delay here blocks hover, clicks and UpdateInput for
                                // about a second after the swap.
                                m_SelectDelay = 1;

                                Get_WrestlerCombination(list_player);

                                // Passes the new slot-to-player order and the zeroed list to the
                                // Network singleton.
                                MonoSingleton<Network>.instance.Send_RoomTextData_WrestlerCombination(list_player, list_market);
                            }
							break;
					}
				};
				cntPlayer++;
            }
            // 3人対戦の場合、空データを配置する
            if (this.m_NumPlayer == 3 && i >= this.m_NumPlayer)
            {
                // With three players slot 3 is the only index at or above the count, so the
                // Red_Second plate is marked Empty, overriding the player 3 that cntPlayer gave
                // it. ChangeSelection then puts it back to Disabled rather than Normal when the
                // cursor leaves it, and SetAllSlotNormal leaves Disabled plates alone.
                this.m_MatchingWrestler[i].player = Menu_OnlineRoom.ePlayer.Empty;
            }
        }

		Menu_OnlineRoom_RoomSetting.PlayMode roomsetting_playmode = (Menu_OnlineRoom_RoomSetting.PlayMode)Menu_OnlineRoom.RoomSettings[3];
		// Must run after the loop, because it sets the second flags and texts on the plates just
		// built.
		RefreshTagAndSecond(roomsetting_playmode);

		// transform.Find returns null when there is no child named Blocker, and taking .gameObject
		// from that would throw here, so the panel needs that child.
		m_Blocker = transform.Find("Blocker").gameObject;
        m_Blocker.SetActive(false);

        // Starts in Src with the two- or four-player navigation table.
        this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler);
    }

    // 選択不可能なスロットないかどうかを調べる
    private bool IsSelectableSlot(SelectState state, MatchingSlot[,] slotTbl, MatchingSlot slot)
    {
        // In Src every slot passes. In Dst a slot passes when its row in slotTbl holds any entry
        // other than Unknown; with four players and Blue_Player as source, row 0 is all Unknown,
        // so the source cannot be its own destination. slotTbl must not be null and slot must be
        // 0–3.
        bool retSuccess = false;
        if (state == SelectState.Dst)
        {
            if (slotTbl[(int)slot, 0] == MatchingSlot.Unknown &&
                slotTbl[(int)slot, 1] == MatchingSlot.Unknown &&
                slotTbl[(int)slot, 2] == MatchingSlot.Unknown &&
                slotTbl[(int)slot, 3] == MatchingSlot.Unknown)
            {
                // 最終的にUnknownになるようならば、選択不可能とする
            }
            else
            {
                retSuccess = true;
            }
        }
        else
        {
            retSuccess = true;
        }
        return retSuccess;
    }

    // 選手交替を行う
    public void SwapWrestler(MatchingSlot src, MatchingSlot dst)
    {
        // バックアップデータを作る
        Menu_OnlineRoom.ePlayer tempPlayer = this.m_MatchingWrestler[(int)src].player;
        // Everything dst needs is saved first, because src's player, wrestlerNo and costume are
        // overwritten before dst is assigned.
        bool tempIsDisplay_Src = this.m_MatchingWrestler[(int)src].isDisplay;
        bool tempIsDisplay_Dst = this.m_MatchingWrestler[(int)dst].isDisplay;
        // A hidden plate contributes -1 whatever its wrestlerNo field holds, so a hidden wrestler
        // moves as "none".
        int tempWrestlerNo_Src = -1;    // アクティブでない場合、-1を代入する
        int tempWrestlerNo_Dst = -1;    // アクティブでない場合、-1を代入する
        if (tempIsDisplay_Src) { tempWrestlerNo_Src = this.m_MatchingWrestler[(int)src].wrestlerNo; }
        if (tempIsDisplay_Dst) { tempWrestlerNo_Dst = this.m_MatchingWrestler[(int)dst].wrestlerNo; }
        // Only src's costume slot is saved; dst's is read directly in the LoadCostume call for src
        // below, before dst is changed.
        int tempCostumeSlot = this.m_MatchingWrestler[(int)src].costumeSlot;

        // Positions are looked up by slot index, so each wrestler lands on its new slot's spot;
        // three and four players share the four-player table.
        Vector3[] tempWrestlerPosition = this.GetWrestlerPositionTbl(this.m_NumPlayer);

        // レスラーを入れ替える
        this.m_MatchingWrestler[(int)src].player = this.m_MatchingWrestler[(int)dst].player;
        this.m_MatchingWrestler[(int)src].wrestlerNo = tempWrestlerNo_Dst;
        // Hidden first and shown again only after the new costume and position are set, so a plate
        // whose new occupant is hidden ends up off.
        this.m_MatchingWrestler[(int)src].Display(false);
        if (tempIsDisplay_Dst)
        {
            // The third argument is the player value that was just moved into src.
            this.m_MatchingWrestler[(int)src].LoadCostume(tempWrestlerNo_Dst, this.m_MatchingWrestler[(int)dst].costumeSlot, (int)this.m_MatchingWrestler[(int)src].player);
            this.m_MatchingWrestler[(int)src].SetWrestlerPosition(tempWrestlerPosition[(int)src].x, tempWrestlerPosition[(int)src].y, tempWrestlerPosition[(int)src].z);
            this.m_MatchingWrestler[(int)src].Display(true);
            // Facing follows the side: a wrestler moved from Red_Player (x 1) to Blue_Player (x
            // -1) now faces Right, and one moved the other way faces Left.
            if(tempWrestlerPosition[(int)src].x < 0)
            {
                this.m_MatchingWrestler[(int)src].Set_Direction(PlDirEnum.Right);
            }
            else
            {
                this.m_MatchingWrestler[(int)src].Set_Direction(PlDirEnum.Left);
            }
        }
        else
        {
            this.m_MatchingWrestler[(int)src].Display(false);
        }

        this.m_MatchingWrestler[(int)dst].player = tempPlayer;
        this.m_MatchingWrestler[(int)dst].wrestlerNo = tempWrestlerNo_Src;
        this.m_MatchingWrestler[(int)dst].Display(false);
        if (tempIsDisplay_Src)
        {
            // Uses the saved source wrestler, costume slot and player, because src already holds
            // dst's values.
            this.m_MatchingWrestler[(int)dst].LoadCostume(tempWrestlerNo_Src, tempCostumeSlot, (int)tempPlayer);
            this.m_MatchingWrestler[(int)dst].SetWrestlerPosition(tempWrestlerPosition[(int)dst].x, tempWrestlerPosition[(int)dst].y, tempWrestlerPosition[(int)dst].z);
            this.m_MatchingWrestler[(int)dst].Display(true);
            if (tempWrestlerPosition[(int)dst].x < 0)
            {
                this.m_MatchingWrestler[(int)dst].Set_Direction(PlDirEnum.Right);
            }
            else
            {
                this.m_MatchingWrestler[(int)dst].Set_Direction(PlDirEnum.Left);
            }
        }
        else
        {
            this.m_MatchingWrestler[(int)dst].Display(false);
        }

        //不要なモデルのアンロード
        Resources.UnloadUnusedAssets();
        // Follows the request to unload unused assets, so the costumes replaced above can be
        // freed.
        System.GC.Collect();

    }

    // ファイル選択の更新処理
    public override void UpdateInput()
    {
        // Stays Unknown unless a pressed direction maps to a move. Rows of m_SelectionTbl are the
        // current slot and columns are directions: 0 up, 1 down, 2 left, 3 right.
        MatchingSlot nextSlot = MatchingSlot.Unknown;

        // The whole method, cancel included, is skipped during the post-swap delay.
        if (this.m_SelectDelay > 0)
        {
            return;
        }

        switch (this.m_SelectState)
        {
            case SelectState.Src:
                // With two players only left and right are read, since both plates sit on one row;
                // when several directions are held, the first one in the order up, down, left,
                // right wins.
                switch(this.m_NumPlayer)
                {
                    case 2:
                        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
                        {
                            // For example, with two players on Blue_Player, left reads
                            // SelectionTbl_2Player[0,2] = LostFocus_Left, which hands focus to
                            // RoomName below, and right reads [0,3] = Red_Player.
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 2];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 3];
                        }
                        break;
                    case 3:
                    case 4:
                        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 0];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 1];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 2];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 3];
                        }
                        break;
                }
                
                // Leaving sideways does not change m_SelectedSlot; Deselect only resets plate
                // states.
                if (nextSlot == MatchingSlot.LostFocus_Left)
                {
                    this.Deselect(Menu_OnlineRoom.Selection.RoomName);
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
                else if (nextSlot == MatchingSlot.LostFocus_Right)
                {
                    this.Deselect(Menu_OnlineRoom.Selection.RoomLock);
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
                else if (nextSlot != MatchingSlot.Unknown)
                {
                    // ChangeSelection updates the states of both the old and the new plate and
                    // returns the new slot.
                    this.m_SelectedSlot = this.ChangeSelection(this.m_SelectedSlot, nextSlot);
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }

                // Cursor movement above works for any room member; only starting a swap is limited
                // to the host, outside the delay and outside battle royal.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
                {
                    // 操作はホストのみ可能
                    if (!MonoSingleton<Network>.instance.IsHost())
                    {
                        return;
                    }

                    if (this.m_SelectDelay > 0)
                    {
                        return;
                    }

                    // 個人レスラー戦以外の場合、メニューからの操作は出来ない
                    if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
                    {
                        return;
                    }

                    // Same steps as the click handler's Src branch: capture the source, mark it
                    // Selected, switch to its Dst table, move the cursor to the first row that has
                    // a move, and raise the blocker.
                    this.m_SlotSrc = this.m_SelectedSlot;
                    this.m_SelectState = SelectState.Dst;

                    this.m_MatchingWrestler[(int)this.m_SlotSrc].state = Menu_OnlineRoom_MatchingWrestler.State.Selected;
                    this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler, this.m_SlotSrc);

                    for (int k = 0; k < m_MatchingWrestler.Length; k++)
                    {
                        bool success = false;
                        for (int l = 0; l < m_MatchingWrestler.Length; l++)
                        {
                            if (this.m_SelectionTbl[k, l] != MatchingSlot.Unknown)
                            {
                                this.m_SelectedSlot = (MatchingSlot)k;
                                success = true;
                                break;
                            }
                        }
                        if (success)
                        {
                            break;
                        }
                    }
                    this.m_MatchingWrestler[(int)this.m_SelectedSlot].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;

                    this.m_Blocker.SetActive(true);

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                }

                break;
            case SelectState.Dst:
                // Dst navigation reads the source-specific table copied when the source was
                // confirmed.
                switch (this.m_NumPlayer)
                {
                    case 2:
                        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 2];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 3];
                        }
                        break;
                    case 3:
                    case 4:
                        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 0];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 1];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 2];
                        }
                        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
                        {
                            nextSlot = this.m_SelectionTbl[(int)this.m_SelectedSlot, 3];
                        }
                        break;
                }

                if (nextSlot != MatchingSlot.Unknown)
                {
                    // In Dst tables a row often sends every direction to one slot, such as
                    // SelectionTbl_2Player_0 row 2, which is all Red_Player, so a press can leave
                    // the cursor in place; the sound is skipped then, but ChangeSelection still
                    // runs.
                    if (nextSlot != this.m_SelectedSlot)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                    this.m_SelectedSlot = this.ChangeSelection(this.m_SelectedSlot, nextSlot);
                }

                // No host check here: Dst can only be reached through a host-checked confirm.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
                {
                    // The destination is whichever slot the Dst table let the cursor reach, so it
                    // is not tested again with IsSelectableSlot.
                    this.SwapWrestler(this.m_SlotSrc, this.m_SelectedSlot);

                    this.m_MatchingWrestler[(int)this.m_SelectedSlot].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;
                    this.m_SelectState = SelectState.Src;
                    this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler);
                    
                    this.m_Blocker.SetActive(false);

                    int[] list_player = { -1, -1, -1, -1 };

                    int[] list_market = new int[4];

                    m_SelectDelay = 1;

                    Get_WrestlerCombination(list_player);

                    MonoSingleton<Network>.instance.Send_RoomTextData_WrestlerCombination(list_player, list_market);

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
                {
                    // Cancelling, with pad Cancel or the right mouse button, moves the highlight
                    // back to the source; ChangeSelection resets the plate just left and replaces
                    // the source's Selected state with Highlighted. No swap or network message
                    // follows.
                    this.m_SelectedSlot = this.ChangeSelection(this.m_SelectedSlot, this.m_SlotSrc);

                    this.m_SelectState = SelectState.Src;
                    this.SetupSelectionTbl(this.m_SelectState, this.m_NumPlayer, this.m_MatchingWrestler);
                    this.m_Blocker.SetActive(false);

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
                }

                break;
        }
    }

    // ここに来る人のキャラ選択
    public void Get_WrestlerCombination(int[] list_player)
    {
        // list_player needs at least four entries, and entries for null plates keep whatever the
        // caller put there; with the -1-filled arrays used in this class, two players give {slot
        // 0's player, -1, slot 2's player, -1}.
        for (int i = 0; i < m_MatchingWrestler.Length; i++)
        {
            if (m_MatchingWrestler[i] != null)
            {
                // Index is the slot and value is the ePlayer cast to int.
                list_player[i] = (int)m_MatchingWrestler[i].player;
            }
        }
    }

    // プレイヤーを指定したスロットでハイライト表示する
    public void Select(MatchingSlot slot)
    {
        // The parameterless Select overload runs only outside Dst, so hovering a destination does
        // not call it mid-swap; in both cases the highlight moves to slot.
        if (this.m_SelectState != SelectState.Dst)
        {
            this.Select();
        }
        this.m_SelectedSlot = this.ChangeSelection(this.m_SelectedSlot, slot);
    }

    // 何も選択されていない状態にする
    public void Deselect(Menu_OnlineRoom.Selection selection)
    {
        // onDeselect is raised before the plates are reset, and m_SelectedSlot is left unchanged.
        if (this.onDeselect != null)
        {
            this.onDeselect(selection);
        }
        this.SetAllSlotNormal();
    }

    // プレイヤーが選択したレスラーを反映させる
    public void SetWrestlerNo(Menu_OnlineRoom.ePlayer player, int wrestlerNo, int costumeSlot = 0)
    {
        // player must be on a plate, because the slot FindSlot returns is used directly as an
        // array index and Unknown is 7. The number is stored before the display change, so
        // GetWrestlerNo sees it even when the plate ends up hidden.
        MatchingSlot slot = this.FindSlot(player);
        this.m_MatchingWrestler[(int)slot].wrestlerNo = wrestlerNo;

        // -1 hides the model; any other value loads that wrestler with costumeSlot at the slot's
        // position.
        if (wrestlerNo == -1)
        {
            this.DisplayOffWrestler(player);
        }
        else
        {
            this.DisplayWrestler(player, wrestlerNo, costumeSlot);
        }
    }

    // プレイヤーがレスラー選択を終えたとき等に呼ばれる
    public void SetWrestlerModel()
    {
        // Replaces each existing plate's player with the matching entry of the Network singleton's
        // Wrestler_Combination, where index i is the slot, then shows or hides its model.
        Vector3[] wrestlerPositionTbl = this.GetWrestlerPositionTbl(this.m_NumPlayer);

        for (int i = 0; i < 4; i++)
        {
            // 存在しなかったら何もしない
            if (this.m_MatchingWrestler[i] == null)
            {
                continue;
            }

            // 取得したプレイヤー情報を判定し、文字列を変更する
            this.m_MatchingWrestler[i].player = (Menu_OnlineRoom.ePlayer)MonoSingleton<Network>.instance.Wrestler_Combination[i];
            // 現在ハイライトになっている部分ならば、強制的にハイライトさせる
            if ((int)this.m_SelectedSlot == i)
            {
                // Only the cursor's plate is set here; the other plates keep their state.
                this.m_MatchingWrestler[(int)this.m_SelectedSlot].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;
            }

            int player = (int)this.m_MatchingWrestler[i].player;

            // 空きスロットの場合
            if (player == 4)
            {
                this.m_MatchingWrestler[i].Display(false);  // 非アクティブにしとく
            }
            else if(Online_WrestlerData.Check_OL_GetWrestlerData_Ready(player))     // 选手已刷新
            {
                // Passes the player index as the first LoadCostume argument with costume slot 0,
                // then places and faces the model the same way DisplayWrestler does.
                this.m_MatchingWrestler[i].LoadCostume(player, 0, player);
                this.m_MatchingWrestler[i].SetWrestlerPosition(wrestlerPositionTbl[i].x, wrestlerPositionTbl[i].y, wrestlerPositionTbl[i].z);
                this.m_MatchingWrestler[i].Display(true);   // アクティブにしとく

                // レスラーの向きを設定
                if (wrestlerPositionTbl[i].x < 0)
                {
                    this.m_MatchingWrestler[i].Set_Direction(PlDirEnum.Right);
                }
                else
                {
                    this.m_MatchingWrestler[i].Set_Direction(PlDirEnum.Left);
                }
            }
            else        // 选手未刷新才会进
            {
                this.m_MatchingWrestler[i].Display(false);  // 非アクティブにしとく
            }
        }
        
        // 不要なモデルのアンロード
        Resources.UnloadUnusedAssets();
        // Frees models dropped by the reloads above, as SwapWrestler does.
        System.GC.Collect();
        
    }

    // WS通信が行われたときに呼び出される
    public void Update_WrestlerCombination()
    {
    }

    // 指定したレスラーを指定した選手として表示させる
    public void DisplayWrestler(Menu_OnlineRoom.ePlayer player, int wrestlerNo, int costumeSlot)
    {
        // Same precondition as SetWrestlerNo: the player must be on a plate. The model goes to the
        // slot's entry in the position table for the current count, facing Right on the blue side
        // (x < 0) and Left otherwise.
        MatchingSlot slot = this.FindSlot(player);
        int slotI = (int)slot;
        
        Vector3[] wrestlerPositionTbl = this.GetWrestlerPositionTbl(this.m_NumPlayer);

        this.m_MatchingWrestler[slotI].LoadCostume(wrestlerNo, costumeSlot, (int)player);
        this.m_MatchingWrestler[slotI].SetWrestlerPosition(wrestlerPositionTbl[slotI].x, wrestlerPositionTbl[slotI].y, wrestlerPositionTbl[slotI].z);
        this.m_MatchingWrestler[slotI].Display(true);   // アクティブにしとく

        // レスラーの向きを設定
        if (wrestlerPositionTbl[slotI].x < 0)
        {
            this.m_MatchingWrestler[slotI].Set_Direction(PlDirEnum.Right);
        }
        else
        {
            this.m_MatchingWrestler[slotI].Set_Direction(PlDirEnum.Left);
        }
    }

    // 指定したレスラーを表示しないようにする
    public void DisplayOffWrestler(Menu_OnlineRoom.ePlayer player)
    {
        // Only hides the model; the plate's wrestlerNo is left as it was.
        MatchingSlot slot = this.FindSlot(player);
        this.m_MatchingWrestler[(int)slot].Display(false);
    }

    // 指定したプレイヤーが選んでいるレスラーを取得する
    public int GetWrestlerNo(Menu_OnlineRoom.ePlayer player)
    {
        MatchingSlot slot = this.FindSlot(player);
        // -1 when no wrestler is chosen, as Start sets and SetWrestlerNo(-1) stores; the player
        // must be on a plate.
        return this.m_MatchingWrestler[(int)slot].wrestlerNo;
    }

    // 指定したプレイヤーが選んでいるレスラーのスロットを取得する
    public int GetWrestlerSlot(Menu_OnlineRoom.ePlayer player)
    {
        MatchingSlot slot = this.FindSlot(player);
        // Returns 7 (Unknown) when no plate holds the player, since no array is indexed here.
        return (int)slot;
    }

    // 青味方と赤味方を明示するための画像を更新する
    public void RefreshTagAndSecond(Menu_OnlineRoom_RoomSetting.PlayMode mode)
    {
        Image blueTeamImage = this.transform.Find("4Player/Blue/Tag").GetComponent<Image>();
        // && binds tighter than ||, so the tag images show for Tag mode or for Handicap with more
        // than two players; Handicap with two players hides them.
        bool isTagMode = (mode == Menu_OnlineRoom_RoomSetting.PlayMode.Handicap && this.m_NumPlayer > 2 || mode == Menu_OnlineRoom_RoomSetting.PlayMode.Tag);
        this.transform.Find("4Player/Red/Tag").GetComponent<Image>().enabled = isTagMode;
        blueTeamImage.enabled = isTagMode;

        // In Handicap with three or four players, slots 1 and 3 are flagged as seconds and slots 0
        // and 2 are not; with two players only the slot 0 and 2 plates exist, and both are
        // cleared. Every other mode clears the flag on every existing plate.
        if (mode == Menu_OnlineRoom_RoomSetting.PlayMode.Handicap)
        {
            switch(this.m_NumPlayer)
            {
                case 2:
                    this.m_MatchingWrestler[0].second = false;
                    this.m_MatchingWrestler[2].second = false;
                    break;
                case 3:
                    this.m_MatchingWrestler[0].second = false;
                    this.m_MatchingWrestler[1].second = true;
                    this.m_MatchingWrestler[2].second = false;
                    this.m_MatchingWrestler[3].second = true;
                    break;
                case 4:
                    this.m_MatchingWrestler[0].second = false;
                    this.m_MatchingWrestler[1].second = true;
                    this.m_MatchingWrestler[2].second = false;
                    this.m_MatchingWrestler[3].second = true;
                    break;
            }
        }
        else
        {
            this.m_MatchingWrestler[0].second = false;
            // Slots 1 and 3 are null in a two-player room, which is why they are checked; slots 0
            // and 2 have a plate for every count that Start handles.
            if(this.m_MatchingWrestler[1] != null)
            {
                this.m_MatchingWrestler[1].second = false;
            }
            this.m_MatchingWrestler[2].second = false;
            if (this.m_MatchingWrestler[3] != null)
            {
                this.m_MatchingWrestler[3].second = false;
            }
        }
        
        // Each plate's text is refreshed only after all second flags are set.
        if (this.m_MatchingWrestler[0] != null)
        {
            this.m_MatchingWrestler[0].RefreshSecondText();
            if(this.m_MatchingWrestler[1] != null)
            {
                this.m_MatchingWrestler[1].RefreshSecondText();
            }
            this.m_MatchingWrestler[2].RefreshSecondText();
            if (this.m_MatchingWrestler[3] != null)
            {
                this.m_MatchingWrestler[3].RefreshSecondText();
            }
        }
    }

    /// <summary>
    /// Copies the template chosen by GetSelectionTbl into m_SelectionTbl, which UpdateInput reads.
    /// Every table is [slot, direction] with columns up, down, left, right; an entry is the slot
    /// the cursor moves to, Unknown for no move, or LostFocus_Left/Right to leave the panel.
    /// SelectionTbl_2Player and SelectionTbl_4Player serve Src; the rest serve Dst for one source,
    /// where an all-Unknown row marks a slot that cannot be the destination. Each Src/Dst change in
    /// this file calls this.
    /// </summary>
    private void SetupSelectionTbl(SelectState state, int numPlayer, Menu_OnlineRoom_MatchingWrestler[] wrestler, MatchingSlot slotSrc = MatchingSlot.Unknown)
    {
        MatchingSlot[,] selectionTbl = this.GetSelectionTbl(state, numPlayer, wrestler, slotSrc);
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                this.m_SelectionTbl[i, j] = selectionTbl[i, j];
            }
        }
    }

    // 指定したプレイヤーのスロットをスロット配列を検索して取得する
    // 見つからない場合MatchingSlot.Unknownを返す
    private MatchingSlot FindSlot(Menu_OnlineRoom.ePlayer player)
    {
        // Returns the first plate whose player matches, skipping null slots; with three players
        // the Empty marker sits on slot 3, so FindSlot(Empty) gives Red_Second.
        MatchingSlot retSlot = MatchingSlot.Unknown;
        for (int i = 0; i < this.m_MatchingWrestler.Length; i++)
        {
            if (this.m_MatchingWrestler[i] != null && this.m_MatchingWrestler[i].player == player)
            {
                retSlot = (MatchingSlot)i;
                break;
            }
        }
        return retSlot;
    }

    // プレイヤー人数に合わせたテーブルを返す
    private Vector3[] GetWrestlerPositionTbl(int numPlayer)
    {
        // Three players use the four-player layout because Start builds all four plates for them;
        // any other count than 2, 3 or 4 returns null.
        Vector3[] retTbl = null;
        switch (numPlayer)
        {
            case 2:
                retTbl = WrestlerSlotToPositionTbl_2Player;
                break;
            case 3:
            case 4:
                retTbl = WrestlerSlotToPositionTbl_4Player;
                break;
        }
        return retTbl;
    }

    // 各種条件に応じたテーブルを返す
    private MatchingSlot[,] GetSelectionTbl(SelectState state, int numPlayer, Menu_OnlineRoom_MatchingWrestler[] wrestler, MatchingSlot slotSrc)
    {
        // Src depends only on the player count; Dst also depends on the source slot and, with
        // three players, on the states of the second plates. Returns null when nothing matches,
        // such as a count outside 2–4 or an Unknown source in Dst. The arrays returned are the
        // template fields themselves, not copies, which is why SetupSelectionTbl copies them.
        MatchingSlot[,] retTbl = null;
        switch (state)
        {
            case SelectState.Src:
                switch (numPlayer)
                {
                    case 2:
                        retTbl = this.SelectionTbl_2Player;
                        break;
                    case 3:
                    case 4:
                        retTbl = this.SelectionTbl_4Player;
                        break;
                }
                break;
            case SelectState.Dst:
                switch (numPlayer)
                {
                    case 2:
                        if (slotSrc == MatchingSlot.Blue_Player)
                        {
                            retTbl = this.SelectionTbl_2Player_0;
                        }
                        else if (slotSrc == MatchingSlot.Red_Player)
                        {
                            retTbl = this.SelectionTbl_2Player_1;
                        }
                        break;
                    case 3:
                        // Tests run top to bottom and the first match wins. The Blue_Second and
                        // Red_Second tests look for Selected on the source's own plate, which the
                        // confirm paths set just before building the table; with Red_Second as
                        // source, a Disabled Blue_Second plate is tested first and wins.
                        if (slotSrc == MatchingSlot.Blue_Player && wrestler[1].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_01;
                        }
                        else if (slotSrc == MatchingSlot.Blue_Player && wrestler[3].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_03;
                        }
                        else if (slotSrc == MatchingSlot.Red_Player && wrestler[1].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_21;
                        }
                        else if (slotSrc == MatchingSlot.Red_Player && wrestler[3].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_23;
                        }
                        else if (slotSrc == MatchingSlot.Blue_Second && wrestler[1].state == Menu_OnlineRoom_MatchingWrestler.State.Selected)
                        {
                            retTbl = this.SelectionTbl_3Player_11;
                        }
                        else if (slotSrc == MatchingSlot.Blue_Second && wrestler[3].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_13;
                        }
                        else if (slotSrc == MatchingSlot.Red_Second && wrestler[1].state == Menu_OnlineRoom_MatchingWrestler.State.Disabled)
                        {
                            retTbl = this.SelectionTbl_3Player_31;
                        }
                        else if (slotSrc == MatchingSlot.Red_Second && wrestler[3].state == Menu_OnlineRoom_MatchingWrestler.State.Selected)
                        {
                            retTbl = this.SelectionTbl_3Player_33;
                        }
                        break;
                    case 4:
                        if (slotSrc == MatchingSlot.Blue_Player)
                        {
                            retTbl = this.SelectionTbl_4Player_0;
                        }
                        else if (slotSrc == MatchingSlot.Blue_Second)
                        {
                            retTbl = this.SelectionTbl_4Player_1;
                        }
                        else if (slotSrc == MatchingSlot.Red_Player)
                        {
                            retTbl = this.SelectionTbl_4Player_2;
                        }
                        else if (slotSrc == MatchingSlot.Red_Second)
                        {
                            retTbl = this.SelectionTbl_4Player_3;
                        }
                        break;
                }
            break;
        }
        return retTbl;
    }

    // ハイライト表示を移動する
    private MatchingSlot ChangeSelection(MatchingSlot prev, MatchingSlot next)
    {
        // prev goes back to Disabled for an Empty plate and to Normal otherwise, then next becomes
        // Highlighted; when prev equals next the plate ends Highlighted because that write comes
        // last. Callers store the return value in m_SelectedSlot.
        if (this.m_MatchingWrestler[(int)prev].player == Menu_OnlineRoom.ePlayer.Empty)
        {
            this.m_MatchingWrestler[(int)prev].state = Menu_OnlineRoom_MatchingWrestler.State.Disabled;
        }
        else
        {
            this.m_MatchingWrestler[(int)prev].state = Menu_OnlineRoom_MatchingWrestler.State.Normal;
        }
        this.m_MatchingWrestler[(int)next].state = Menu_OnlineRoom_MatchingWrestler.State.Highlighted;
        return next;
    }

    // プレイヤー選択の部分の色を、非アクティブの状態にする
    public void SetAllSlotNormal()
    {
        for (int i = 0; i < this.m_MatchingWrestler.Length; i++)
        {
            if (this.m_MatchingWrestler[i] == null)
                continue;
            
            // Disabled plates stay Disabled, so Empty slots keep their look after Deselect.
            if (this.m_MatchingWrestler[i].state != Menu_OnlineRoom_MatchingWrestler.State.Disabled)
            {
                this.m_MatchingWrestler[i].state = Menu_OnlineRoom_MatchingWrestler.State.Normal;
            }
        }
    }

    /// <summary>
    /// Not one of Unity's automatic methods, so after a swap input stays locked until something
    /// calls this each frame.
    /// </summary>
    public void Update_Method()
    {       
        if (this.m_SelectDelay > 0)
        {
            this.m_SelectDelay -= Time.deltaTime;
            // The clamp makes the value end at exactly 0: starting from 1 with frames of 0.4 s it
            // goes 0.6, 0.2, then -0.2, which is clamped to 0, and input comes back on the next
            // UpdateInput.
            if (this.m_SelectDelay < 0)
            {
                this.m_SelectDelay = 0;
            }
        }
    }
}
