/*
 * Supplies the AI player's input each frame. Update clears padOn and padPush, forces an Atk_M push
 * in certain pinfall and submission cases, then tries a chain of defence and contest handlers, the
 * current aiAct handler with its duration countdown, and finally handlers for the zone and
 * situation. Handlers joined by || stop the frame at the first one that returns true, so their
 * order sets their priority. aiAct, aiActDuration, ComCutWait, ComReturn and takeOutWeaponSeq
 * carry over between frames on the instance, and the static tables are fixed lookup data.
 */
using System;
using UnityEngine;

public partial class PlayerController_AI : PlayerController
{
  /// <summary>
  /// Three entries in RunAtkEnum's L, M, H order, so a RunAtkEnum cast to int is a valid index
  /// here; SkillSlot_RunAtk below also has three entries.
  /// </summary>
  private static PadBtnEnum[] KeyTbl_RunAtk = new PadBtnEnum[3] { PadBtnEnum.Atk_L, PadBtnEnum.Atk_M, PadBtnEnum.Atk_H };
  private static SkillSlotEnum[] SkillSlot_RunAtk = new SkillSlotEnum[3] { SkillSlotEnum.Run_X, SkillSlotEnum.Run_A, SkillSlotEnum.Run_B };
  private static PadBtnEnum[] PerformanceKeyTbl = new PadBtnEnum[4] { PadBtnEnum.Performance1, PadBtnEnum.Performance2, PadBtnEnum.Performance3, PadBtnEnum.Performance4 };
  /// <summary>
  /// Each of the four buttons fills two adjacent entries, so index 5 gives Atk_H and index 6 gives
  /// Fall.
  /// </summary>
  private static PadBtnEnum[] KeyTbl_DownAtk = new PadBtnEnum[8] { PadBtnEnum.Atk_L, PadBtnEnum.Atk_L, PadBtnEnum.Atk_M, PadBtnEnum.Atk_M, PadBtnEnum.Atk_H, PadBtnEnum.Atk_H, PadBtnEnum.Fall, PadBtnEnum.Fall };
  private static PadBtnEnum[] _BackButTbl = new PadBtnEnum[7] { PadBtnEnum.Atk_L, PadBtnEnum.Atk_M, PadBtnEnum.Atk_H, PadBtnEnum.Atk_H, PadBtnEnum.Atk_H, (PadBtnEnum) 48, PadBtnEnum.Run };
  private static PadBtnEnum[] _BackKeyTbl = new PadBtnEnum[7]
  {
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_L,
    PadBtnEnum.None,
    PadBtnEnum.None
  };
  /// <summary>
  /// 41 entries; 0, 1 and 2 each occur more than once, so different indices can give the same
  /// value.
  /// </summary>
  private static int[] PriotityActToAIOpt = new int[41]
  {
    0,
    1,
    2,
    3,
    4,
    5,
    6,
    7,
    17,
    18,
    19,
    20,
    21,
    22,
    86,
    87,
    88,
    89,
    0,
    1,
    2,
    0,
    26,
    27,
    28,
    29,
    30,
    31,
    32,
    33,
    34,
    35,
    36,
    37,
    38,
    39,
    40,
    41,
    42,
    43,
    44
  };
  /// <summary>
  /// Sixteen rows of three, and in every row the values fall from left to right.
  /// </summary>
  private static int[,] OverTheTopRopeRateIdxTbl = new int[16, 3]
  {
    {
      5,
      4,
      3
    },
    {
      5,
      4,
      3
    },
    {
      6,
      5,
      4
    },
    {
      6,
      5,
      4
    },
    {
      7,
      4,
      1
    },
    {
      4,
      3,
      2
    },
    {
      4,
      3,
      2
    },
    {
      4,
      3,
      2
    },
    {
      3,
      2,
      1
    },
    {
      3,
      2,
      1
    },
    {
      8,
      7,
      6
    },
    {
      7,
      6,
      5
    },
    {
      7,
      6,
      5
    },
    {
      4,
      3,
      2
    },
    {
      6,
      4,
      2
    },
    {
      4,
      3,
      2
    }
  };
  /// <summary>
  /// Rises from 20 at index 0 to 80 at index 7.
  /// </summary>
  private static int[] OverTheTopRopeRateTbl = new int[8]
  {
    20,
    30,
    40,
    45,
    50,
    60,
    70,
    80
  };
  private static PadBtnEnum[] _PosKeyTbl_Ascend = new PadBtnEnum[4]
  {
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_D
  };
  private static PadBtnEnum[] key_tbl = new PadBtnEnum[8]
  {
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_U,
    PadBtnEnum.None,
    PadBtnEnum.None
  };
  /// <summary>
  /// Eight points, two on each side of a square about 3.9 from the centre, listed clockwise with +y
  /// up: left side, top, right side, bottom.
  /// </summary>
  private static Vector2[] _ApronPosTbl = new Vector2[8]
  {
    new Vector2(-3.916604f, 0.583324f),
    new Vector2(-0.562491f, 3.937437f),
    new Vector2(0.541658f, 3.937437f),
    new Vector2(3.895771f, 0.583324f),
    new Vector2(3.895771f, -0.562491f),
    new Vector2(0.541658f, -3.916604f),
    new Vector2(-0.562491f, -3.916604f),
    new Vector2(-3.916604f, -0.562491f)
  };
  private static PadBtnEnum[] _ApronKeyTbl = new PadBtnEnum[4]
  {
    PadBtnEnum.Dir_LU,
    PadBtnEnum.Dir_RU,
    PadBtnEnum.Dir_RD,
    PadBtnEnum.Dir_LD
  };
  private static int[] edge_idx_tbl = new int[4]
  {
    7,
    1,
    3,
    5
  };
  private static PadBtnEnum[] _WayKeyTbl_ToOutOfRing = new PadBtnEnum[6]
  {
    PadBtnEnum.None,
    PadBtnEnum.Dir_LD,
    PadBtnEnum.Dir_LU,
    PadBtnEnum.None,
    PadBtnEnum.Dir_RU,
    PadBtnEnum.Dir_RD
  };
  private static PadBtnEnum[] _WayKeyTbl_RunDownAtk = new PadBtnEnum[6]
  {
    PadBtnEnum.None,
    PadBtnEnum.Dir_LD,
    PadBtnEnum.Dir_LU,
    PadBtnEnum.None,
    PadBtnEnum.Dir_RU,
    PadBtnEnum.Dir_RD
  };
  private static bool[] rev_x_face_up = new bool[8]
  {
    false,
    true,
    false,
    true,
    false,
    true,
    false,
    true
  };
  /// <summary>
  /// Alternates like rev_x_face_up except at indices 0 and 1, which read true, false instead.
  /// </summary>
  private static bool[] rev_x_face_down = new bool[8]
  {
    true,
    false,
    false,
    true,
    false,
    true,
    false,
    true
  };
  private static SkillSlotEnum[] _EquTbl = new SkillSlotEnum[5]
  {
    SkillSlotEnum.Stand_X,
    SkillSlotEnum.Stand_A,
    SkillSlotEnum.Stand_B_LR,
    SkillSlotEnum.Stand_B,
    SkillSlotEnum.Stand_XA
  };
  private static WeaponAtkEnum[] _KyokiPushTblS = new WeaponAtkEnum[5]
  {
    WeaponAtkEnum.Thrust,
    WeaponAtkEnum.SideBlow,
    WeaponAtkEnum.Swing,
    WeaponAtkEnum.Swing,
    WeaponAtkEnum.Swing
  };
  private static PadBtnEnum[] KeyPushTblS = new PadBtnEnum[5]
  {
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_H,
    PadBtnEnum.Atk_H,
    (PadBtnEnum) 48
  };
  private static readonly SkillSlotEnum[] skill_tbl_counter = new SkillSlotEnum[3]
  {
    SkillSlotEnum.Counter_X,
    SkillSlotEnum.Counter_A,
    SkillSlotEnum.Counter_B
  };
  private static readonly PadBtnEnum[] btn_tbl_counter = new PadBtnEnum[4]
  {
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_H,
    PadBtnEnum.Rest
  };
  private static PadBtnEnum[] _PosKeyTbl = new PadBtnEnum[4]
  {
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_D
  };
  private static PadBtnEnum[] _KeyTbl_digcent = new PadBtnEnum[2]
  {
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_R
  };
  /// <summary>
  /// One point 4.607 from the centre along each axis, in _PosKeyTbl's left, right, up, down order;
  /// for example, index 3 is (0, -4.607), below the centre, matching Dir_D.
  /// </summary>
  private static Vector2[] post_pos = new Vector2[4]
  {
    new Vector2(-4.607f, 0.0f),
    new Vector2(4.607f, 0.0f),
    new Vector2(0.0f, 4.607f),
    new Vector2(0.0f, -4.607f)
  };
  /// <summary>
  /// Falls from 1 at index 0 to 0.1 at index 6 and is 0 from index 7 to 9.
  /// </summary>
  private static float[] OkiteyaburiHPMdfTbl = new float[10]
  {
    1f,
    0.7f,
    0.5f,
    0.4f,
    0.3f,
    0.2f,
    0.1f,
    0.0f,
    0.0f,
    0.0f
  };
  /// <summary>
  /// Grouped by four: Atk_L, Atk_M and Atk_H each sit at four indices that line up with None,
  /// Dir_U, Dir_L and Dir_D in _FrontKeyTbl, and the last three indices have no direction there.
  /// </summary>
  private static PadBtnEnum[] _FrontButTbl = new PadBtnEnum[15]
  {
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_L,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_M,
    PadBtnEnum.Atk_H,
    PadBtnEnum.Atk_H,
    PadBtnEnum.Atk_H,
    PadBtnEnum.Atk_H,
    (PadBtnEnum) 48,
    PadBtnEnum.Run,
    PadBtnEnum.SpMove
  };
  private static PadBtnEnum[] _FrontKeyTbl = new PadBtnEnum[15]
  {
    PadBtnEnum.None,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_D,
    PadBtnEnum.None,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_D,
    PadBtnEnum.None,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_D,
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.None
  };
  private static readonly PlDirEnum[] _BpCmpTbl = new PlDirEnum[7]
  {
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Left
  };
  private static readonly PadBtnEnum[] _BpSetTbl = new PadBtnEnum[7]
  {
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_D,
    PadBtnEnum.None
  };
  private static SkillSlotEnum[] dive_skill_tbl_on_corner = new SkillSlotEnum[4]
  {
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_A,
    SkillSlotEnum.CornerDive_B,
    SkillSlotEnum.CornerDive_XA
  };
  private static SkillSlotEnum[] dive_skill_tbl_down = new SkillSlotEnum[6]
  {
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_A,
    SkillSlotEnum.CornerDive_B,
    SkillSlotEnum.CornerDive_XA,
    SkillSlotEnum.RunFlyDown
  };
  private static SkillSlotEnum[] dive_skill_tbl_stand = new SkillSlotEnum[7]
  {
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_A,
    SkillSlotEnum.CornerDive_B,
    SkillSlotEnum.CornerDive_XA,
    SkillSlotEnum.RunFlyStand,
    SkillSlotEnum.DiveFromApronToInsideRing
  };
  /// <summary>
  /// Four rows of six; the nonzero cells hold each of 1 to 7 exactly once, and every other cell is
  /// 0.
  /// </summary>
  private static int[,] _PostBpTbl = new int[4, 6]
  {
    {
      0,
      0,
      7,
      0,
      0,
      0
    },
    {
      0,
      0,
      0,
      4,
      0,
      3
    },
    {
      0,
      0,
      2,
      1,
      0,
      0
    },
    {
      0,
      0,
      0,
      0,
      5,
      6
    }
  };
  /// <summary>
  /// CornerDive_X fills the first five of the eight entries; the other three slots appear once
  /// each.
  /// </summary>
  private static SkillSlotEnum[] dive_skill_tbl_out = new SkillSlotEnum[8]
  {
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_X,
    SkillSlotEnum.CornerDive_A,
    SkillSlotEnum.CornerDive_B,
    SkillSlotEnum.CornerDive_XA
  };
  private static PlayerController_AI.RunAtkEnum[] prm_tbl_run_atk = new PlayerController_AI.RunAtkEnum[7]
  {
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.M,
    PlayerController_AI.RunAtkEnum.H,
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.L
  };
  private static PlayerController_AI.CounterAtkEnum[] prm_tbl_counter = new PlayerController_AI.CounterAtkEnum[7]
  {
    PlayerController_AI.CounterAtkEnum.L,
    PlayerController_AI.CounterAtkEnum.M,
    PlayerController_AI.CounterAtkEnum.H,
    PlayerController_AI.CounterAtkEnum.L,
    PlayerController_AI.CounterAtkEnum.M,
    PlayerController_AI.CounterAtkEnum.H,
    PlayerController_AI.CounterAtkEnum.Faint
  };
  private static PlayerController_AI.RunAtkEnum[] atk_kind_run = new PlayerController_AI.RunAtkEnum[4]
  {
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.L,
    PlayerController_AI.RunAtkEnum.M,
    PlayerController_AI.RunAtkEnum.H
  };
  /// <summary>
  /// Rows repeat in pairs (0 and 1, 2 and 3, 4 and 5, 6 and 7), as do pos_ttbl and TagStandbyPos_Y,
  /// so indices 2k and 2k+1 give the same values.
  /// </summary>
  private static readonly float[,] pos_ctbl = new float[8, 2]
  {
    {
      0.0f,
      0.0f
    },
    {
      0.0f,
      0.0f
    },
    {
      0.83333325f,
      1.6666665f
    },
    {
      0.83333325f,
      1.6666665f
    },
    {
      -1.6666665f,
      -0.83333325f
    },
    {
      -1.6666665f,
      -0.83333325f
    },
    {
      0.83333325f,
      1.6666665f
    },
    {
      0.83333325f,
      1.6666665f
    }
  };
  private static readonly float[] pos_ttbl = new float[8]
  {
    0.0f,
    0.0f,
    -0.2708333f,
    -0.2708333f,
    0.2708333f,
    0.2708333f,
    -0.2708333f,
    -0.2708333f
  };
  /// <summary>
  /// In every row the three values step by a fixed amount, for example 2, 4, 6 or 1, 2, 3.
  /// </summary>
  private static int[,] etbl = new int[16, 3]
  {
    {
      2,
      4,
      6
    },
    {
      3,
      5,
      7
    },
    {
      2,
      3,
      4
    },
    {
      2,
      3,
      4
    },
    {
      3,
      4,
      5
    },
    {
      4,
      6,
      8
    },
    {
      4,
      6,
      8
    },
    {
      3,
      5,
      7
    },
    {
      2,
      4,
      6
    },
    {
      2,
      4,
      6
    },
    {
      1,
      2,
      3
    },
    {
      1,
      2,
      3
    },
    {
      1,
      2,
      3
    },
    {
      2,
      4,
      6
    },
    {
      1,
      2,
      3
    },
    {
      3,
      5,
      7
    }
  };
  /// <summary>
  /// Falls from 230 at index 0 to 170 at index 7.
  /// </summary>
  private static int[] down_time_tbl = new int[8]
  {
    230,
    225,
    220,
    210,
    200,
    190,
    180,
    170
  };
  /// <summary>
  /// Like sptbl, rises over indices 0 to 4 and holds 32768 from index 4 to 7.
  /// </summary>
  private static int[] hptbl = new int[8]
  {
    4096,
    5376,
    8192,
    9472,
    32768,
    32768,
    32768,
    32768
  };
  private static int[] sptbl = new int[8]
  {
    16384,
    20480,
    24576,
    28672,
    32768,
    32768,
    32768,
    32768
  };
  private static float[] TagStandbyPos_Y = new float[8]
  {
    0.0f,
    0.0f,
    0.93749994f,
    0.93749994f,
    -0.89583325f,
    -0.89583325f,
    1.5624999f,
    1.5624999f
  };
  private static PadBtnEnum[] _Apktbl2 = new PadBtnEnum[8]
  {
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_L
  };
  private static PadBtnEnum[] _Apktbl1 = new PadBtnEnum[8]
  {
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_D
  };

  public override void Update()
  {
    // Both inputs start each frame empty, so a handler that sets nothing leaves the AI idle, and
    // an early return such as the sleep check sends no input at all.
    this.padOn = PadBtnEnum.None;
    this.padPush = PadBtnEnum.None;
    if (this.isSleep)
      return;
    // frmCnt advances only on awake frames, since the sleep return comes first.
    ++this.frmCnt;
    this.Prepare();
    Referee refereeObj = RefereeMan.inst.GetRefereeObj();
    MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
    AIParam aiParam = this.PlObj.WresParam.aiParam;
    Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
    // With no player at the target index the frame ends idle, because the checks below dereference
    // enemy.
    if (enemy == null)
      return;
    // Integer threshold from the AI parameter: 40 gives (100 - 40) / 5 = 12, 43 gives 57 / 5 = 11
    // after truncation, and 100 gives 0. A higher returnFromOutOfRingCount therefore lowers the
    // referee count at which the submission check below pushes Atk_M.
    this.ComRtnCnt = (100 - aiParam.returnFromOutOfRingCount) / 5;
    // Checked only while the match is still running; when it returns true, the frame ends with
    // both inputs still empty.
    if (!MatchMain.inst.isMatchEnd && this.EndFallSubmission_Won())
      return;
    if (this.PlObj.isPinfallAtk)
    {
      // A pinfall is released unless the wrestler is in the ring and both sides have the right to be
      // there.
      if (this.PlObj.Zone != ZoneEnum.InRing || !this.PlObj.hasRight || !enemy.hasRight)
        this.padPush = PadBtnEnum.Atk_M;
    }
    // While a submission is held during an out-of-ring count, Atk_M is pushed once RefeCount
    // passes ComRtnCnt; with ComRtnCnt at 12, that is from count 13 on.
    if (refereeObj != null && this.PlObj.isSubmissionAtk && refereeObj.State == RefeStateEnum.OutOfRingCount && refereeObj.RefeCount > this.ComRtnCnt)
      this.padPush = PadBtnEnum.Atk_M;
    // An equality, not a threshold: Atk_M is pushed only on frames where the foul count aimed at
    // this wrestler reads exactly 4 while a submission is held.
    if (refereeObj != null && refereeObj.TargetPlIdx == this.PlObj.PlIdx && (this.PlObj.isSubmissionAtk && refereeObj.State == RefeStateEnum.FoulCount_Normal) && refereeObj.RefeCount == 4)
      this.padPush = PadBtnEnum.Atk_M;
    // Under OnlyEscape, every pinfall attempt gets Atk_M regardless of zone or rights. All these
    // checks write the same value, so their order does not change the result.
    if (matchSetting.VictoryCondition == VictoryConditionEnum.OnlyEscape && this.PlObj.isPinfallAtk)
      this.padPush = PadBtnEnum.Atk_M;
    // Short-circuit chain: the first handler that returns true ends the frame and the later ones
    // do not run; a forced Atk_M from above stays unless a handler overwrites padPush.
    if (this.Process_DropWeapon() || this.Process_PinfallDef() || (this.Process_SubmissionDef() || this.Process_ContestOfStrength()) || this.Process_ExchangeOfStriking())
      return;
    // The flag stays set only across an unbroken run of frames that reach this line while
    // defending a pinfall; any such frame without pinfall defence clears it.
    if (!this.PlObj.isPinfallDef)
      this.initializedRapidPushTbl = false;
    this.ProcessPriorityAct();
    this.ProcessFrontHeadLock();
    bool actClaimedFrame = false;
    // aiAct's integer value indexes RunPrimTbl, so every AIActEnum value other than DoNothing that
    // can be set needs an entry there; the handler's bool says whether it claimed the frame.
    if (this.aiAct != AIActEnum.DoNothing)
      actClaimedFrame = this.RunPrimTbl[(int) this.aiAct]();
    // The countdown runs before the claimed-frame return, so an act's duration elapses even on
    // frames its handler claims. A duration of 3 goes 2, 1, 0 and calls EndAIAct on the third
    // frame; zero or negative durations never count down or end the act here.
    if (this.aiActDuration > 0)
    {
      --this.aiActDuration;
      if (this.aiActDuration <= 0)
        this.EndAIAct();
    }
    if (actClaimedFrame)
      return;
    // A one-shot flag: it is handled on a single frame, sets isThrowOppopnentToRope and is
    // cleared, and that frame skips every handler in the else branch.
    if (this.isHammerThrowCounter)
    {
      this.Process_OpponentStands_AfterHammerThrow();
      this.isThrowOppopnentToRope = true;
      this.isHammerThrowCounter = false;
    }
    else
    {
      // Another priority chain. The self-target check sits inside it, so a controller whose target
      // index is its own player still runs the victory and match-end handlers before stopping.
      if (this.Process_AfterVictory() || this.Process_AfterMatchEnd() || (this.PlObj.PlIdx == enemy.PlIdx || this.Process_CageDeathMatch()) || (this.Process_Second() || this.TagStandby()))
        return;
      // The wait counts down only while sallyTime is nonzero and stops at 0, because it is
      // decremented only when positive.
      if (this.PlObj.sallyTime != 0 && this.ComCutWait > 0)
        --this.ComCutWait;
      if (this.Process_InApron())
        return;
      if (this.Process_InStage())
        return;
      if (this.Process_InRunway())
        return;
      // Being back in the ring resets the return counter used when out of the ring.
      if (this.PlObj.Zone == ZoneEnum.InRing)
        this.ComReturn = 0;
      if (this.ProcessOutOfRing())
        return;
      // takeOutWeaponSeq returns to DoCheck in every case except being out of the ring in a state
      // other than Grapple or MoveToRing, where it keeps its value across frames. Frames that
      // ProcessOutOfRing claims skip this reset.
      if (this.PlObj.Zone != ZoneEnum.OutOfRing || this.PlObj.State == PlStateEnum.Grapple || this.PlObj.State == PlStateEnum.MoveToRing)
        this.takeOutWeaponSeq = PlayerController_AI.TakeOutWreaponSeq.DoCheck;
      if (this.Process_Touch())
        return;
      this.Check_FoxSleep();
      // The corner handler takes precedence: when it returns true, neither opponent handler runs.
      // Each opponent handler runs only while no act is set, so an act chosen by
      // Process_OpponentDown keeps Process_OpponentStands from running that frame.
      if (!this.Process_OnCorner())
      {
        if (this.aiAct == AIActEnum.DoNothing)
          this.Process_OpponentDown();
        if (this.aiAct == AIActEnum.DoNothing)
          this.Process_OpponentStands();
      }
      // Grapple and Uke handling run on every frame that gets this far, whatever the corner and
      // opponent handlers did.
      this.Process_Grapple();
      this.Process_Uke();
    }
  }

  private enum AdjustDistanceEnum
  {
    Wait,
    Away,
    GoAround_Right,
    GoAround_Left,
  }

  /// <summary>
  /// Values 2 and 4 are separate bits, so both can be held in one value combined with |.
  /// </summary>
  public enum ComStatusFlags
  {
    COM_BACK = 2,
    COM_CUT = 4,
  }

  private enum CounterAtkEnum
  {
    L,
    M,
    H,
    Faint,
  }

  private enum DamageLevelEnum_LHF
  {
    Low,
    High,
    Fatal,
  }

  private enum DamageLevelEnum_LMH
  {
    Low,
    Middle,
    High,
  }

  private enum GoAroundDir
  {
    Right,
    Left,
    None,
  }

  private enum RoundDir
  {
    CW,
    CCW,
    None = -1,
  }

  private enum RunAtkEnum
  {
    L,
    M,
    H,
  }

  private enum StandAtkEnum
  {
    L,
    M,
    H_Dir,
    H,
    Sp,
  }

  public enum TakeOutWreaponSeq
  {
    /// <summary>
    /// DoneCheck sits at -1, outside the 0 and 1 used by DoCheck and TakeOut; Update resets the
    /// sequence to DoCheck.
    /// </summary>
    DoneCheck = -1,
    DoCheck = 0,
    TakeOut = 1,
  }

  /// <summary>
  /// A parameterless step that returns bool, the same shape as the Process_ handlers that Update
  /// chains with ||, where true means the frame is claimed.
  /// </summary>
  public delegate bool AIProcessFunc();
}
