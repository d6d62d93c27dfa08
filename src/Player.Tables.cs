/*
 * Holds the wrestler class's fixed lookup data: direction, input-key, sound, animation, rate,
 * vector and state tables, plus the enums used with them. Each table is a static array, built once
 * for the type and shared by every Player instance, so a write to any entry changes it for all
 * wrestlers. Many tables are parallel: several share a length and a row order (the 7-entry
 * direction tables, the 8-entry corner and fence tables, the 2-entry down/up pairs), so one index
 * value picks matching rows in each. Inside this class the simple name Player means this class, so
 * Rewired's Player must be written with its namespace.
 */
using UnityEngine;
using Rewired;
using uAudio;

public partial class Player : MonoBehaviour
{
    /// <summary>
    /// A two-way facing, separate from PlDirEnum (which the tables use and which also has
    /// diagonals); with default numbering Left is 0 and Right is 1.
    /// </summary>
    public enum PlLRDirEnum
    {
        Left,
        Right,
    };
    /// <summary>
    /// Seven entries, Right only at indices 3 and 5; valid indices are 0–6.
    /// </summary>
    static PlDirEnum[] _Bm_waytbl = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    };
    /// <summary>
    /// Same length as _Bm_waytbl, but Right sits at indices 2 and 4 instead of 3 and 5, so the two
    /// are not interchangeable; _ApDown_Dir has this same layout.
    /// </summary>
    static PlDirEnum[] PlDir_AfterAscendToRing = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Eight entries: indices 2–5 are diagonals (downs at 2 and 3, ups at 4 and 5) and the outer
    /// slots 0, 1, 6 and 7 are Left. Each entry of ThrowToApron_HToutTbl is this table's entry
    /// reversed on both axes, e.g. LeftDown at index 2 becomes RightUp.
    /// </summary>
    static PlDirEnum[] _HTinTbl = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.LeftDown,
    PlDirEnum.RightDown,
    PlDirEnum.LeftUp,
    PlDirEnum.RightUp,
    PlDirEnum.Left,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Public, four entries in the order left, right, up, down.
    /// </summary>
    public static PadBtnEnum[] DirKey_AgainstCorner = new PadBtnEnum[]{
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_D,
    };

    /// <summary>
    /// Bit values meant to be ORed together. There is no [Flags] attribute and no zero member, so a
    /// combined value such as 1 | 4 = 5 prints as "5" from ToString and "no hit" is the unnamed
    /// (CageHitFlags)0.
    /// </summary>
    public enum CageHitFlags
    {
        HitTopEdge = 1,	// 1 << 0  //天
        HitBottomEdge = 2,	//地
        /// <summary>
        /// The four corner bits follow the two edge bits, so masking with 3 keeps only edge hits
        /// and masking with 4 + 8 + 16 + 32 = 60 keeps only corner hits.
        /// </summary>
        HitCorner_U = 4,
        HitCorner_D = 8,
        HitCorner_L = 16,
        HitCorner_R = 32,
    }

    /// <summary>
    /// Eight keys: even indices alternate Dir_R and Dir_L, while odd indices are Dir_D in the first
    /// half and Dir_U in the second.
    /// </summary>
    private static PadBtnEnum[] ChangePostKeyTbl = new PadBtnEnum[]{
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_D,
    PadBtnEnum.Dir_R,
    PadBtnEnum.Dir_U,
    PadBtnEnum.Dir_L,
    PadBtnEnum.Dir_U,
    };

    /// <summary>
    /// Static, so one switch shared by every wrestler; it starts false.
    /// </summary>
    static bool showUserName = false;
    /// <summary>
    /// Eight slots that start as null, not empty strings, until something stores a name.
    /// </summary>
    static string[] preservedUserName = new string[8];

    //  效果音系
    static MatchSEEnum[]
        on_mat_tbl = new MatchSEEnum[]{			//	在场内步进中的音效合集
                    MatchSEEnum.MatStep_A,
                    MatchSEEnum.MatStep_B,
                    MatchSEEnum.MatStep_C,
    },
        on_stage_tbl = new MatchSEEnum[]{		//	在场外的舞台上的步进的脚步声音效合集
                    MatchSEEnum.MatStep_Stage_A,
                    MatchSEEnum.MatStep_Stage_B,
                    MatchSEEnum.MatStep_Stage_C,
    },
        out_of_ring_tbl = new MatchSEEnum[] {	//	在场外的地面步进音效合集
                    MatchSEEnum.MatStep_OutOfRing_A,
                    MatchSEEnum.MatStep_OutOfRing_B,
                    MatchSEEnum.MatStep_OutOfRing_C
    },
        on_birbed_wire = new MatchSEEnum[]{		//	踩到蒺藜蒿子栓子的音效合集
                    MatchSEEnum.WalkOnBirbedWire_A,
                    MatchSEEnum.WalkOnBirbedWire_B,
                    MatchSEEnum.WalkOnBirbedWire_C
    };
    /// <summary>
    /// Seven levels rising by one every two indices, equal to (i + 1) / 2 in integer division:
    /// index 4 gives 5 / 2 = 2 and index 6 gives 3. Any index above 6 throws
    /// IndexOutOfRangeException.
    /// </summary>
    static int[] cheer_lv_tbl = new int[]{0, 1, 1, 2, 2, 3, 3};
    /// <summary>
    /// Seven entries with Grapple_Front at both ends and the strength contests in between, mirrored
    /// around index 3 (Even): indices 1–2 favour 2P and 4–5 favour 1P.
    /// </summary>
    static BasicSkillEnum[] PowCmpTbl = new BasicSkillEnum[]{
    BasicSkillEnum.Grapple_Front,
    BasicSkillEnum.ContestOfStrength_2PSuperior,//一方优势
    BasicSkillEnum.ContestOfStrength_2PSuperior_Little,//一方略优
    BasicSkillEnum.ContestOfStrength_Even,//互相
    BasicSkillEnum.ContestOfStrength_1PSuperior_Little,
    BasicSkillEnum.ContestOfStrength_1PSuperior,
    BasicSkillEnum.Grapple_Front,
    };

    /// <summary>
    /// Six entries; indices 0 and 3 both hold 0.
    /// </summary>
    static int[] Way2pb2 = new int[]{
    0, 4, 2, 0, 3, 5,
    };

    /// <summary>
    /// Heaviest stun first; indices 2 and 3 both give Stun_Light.
    /// </summary>
    static BasicSkillEnum[] PiyoTbl = new BasicSkillEnum[]{
    BasicSkillEnum.Stun_Heavy,
    BasicSkillEnum.Stun_Medium,
    BasicSkillEnum.Stun_Light,
    BasicSkillEnum.Stun_Light,
    };

    /// <summary>
    /// Three floats spaced 0.25 apart with 1.0 in the middle; multiplying 40 by each gives 30, 40
    /// and 50.
    /// </summary>
    static float[] SpHealTbl = new float[]{
    0.75f, 1.0f, 1.25f,
    };

    /// <summary>
    /// Six entries in two halves: Right-side directions at 0–2 and Left-side at 3–5, with the
    /// diagonal order flipped between halves (RightUp before RightDown, but LeftDown before
    /// LeftUp).
    /// </summary>
    static PlDirEnum[] _WayPrtTbl = new PlDirEnum[]{
    PlDirEnum.Right,
    PlDirEnum.RightUp,
    PlDirEnum.RightDown,

    PlDirEnum.Left,
    PlDirEnum.LeftDown,
    PlDirEnum.LeftUp,
    };

    /// <summary>
    /// Seven entries with diagonals at 2–5 in the order LeftUp, RightUp, LeftDown, RightDown; the
    /// four ReturnSelTbl tables below hold the same values as separate arrays.
    /// </summary>
    static PlDirEnum[] _Bb2WayTbl = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.LeftUp,
    PlDirEnum.RightUp,
    PlDirEnum.LeftDown,
    PlDirEnum.RightDown,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Identical in content to HammerThrough_HToutTbl, but a separate array, so editing one leaves
    /// the other as it is.
    /// </summary>
    static PlDirEnum[] ThrowToApron_HToutTbl = new PlDirEnum[]{	//在场地上把对手放到场去按钮的反应
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.RightUp,
    PlDirEnum.LeftUp,
    PlDirEnum.RightDown,
    PlDirEnum.LeftDown,
    PlDirEnum.Left,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Index 0 is the down form and index 1 the up form; the holdback, fail_amm and hold_from_apron
    /// pairs keep this same order.
    /// </summary>
    static BasicSkillEnum[] piggyback_anm_tbl = new BasicSkillEnum[]{
    BasicSkillEnum.Piggyback_Start_D,
    BasicSkillEnum.Piggyback_Start_U,
    };

    /// <summary>
    /// The same index selects the same down/up side as in piggyback_anm_tbl.
    /// </summary>
    static BasicSkillEnum[] piggyback_anm_tbl2 = new BasicSkillEnum[]{
    BasicSkillEnum.Piggyback_Midst_D,
    BasicSkillEnum.Piggyback_Midst_U,
    };

    /// <summary>
    /// Down at index 0, up at index 1, matching holdback_anm_tbl2.
    /// </summary>
    static BasicSkillEnum[] holdback_anm_tbl = new BasicSkillEnum[]{
    BasicSkillEnum.HoldBack_Start_D,
    BasicSkillEnum.HoldBack_Start_U,
    };

    /// <summary>
    /// Same order as holdback_anm_tbl, so one index picks start and midst forms of one side.
    /// </summary>
    static BasicSkillEnum[] holdback_anm_tbl2 = new BasicSkillEnum[]{
    BasicSkillEnum.HoldBack_Midst_D,
    BasicSkillEnum.HoldBack_Midst_U,
    };

    /// <summary>
    /// Six entries; only indices 2 and 4 are the up form, all others the down form.
    /// </summary>
    static BasicSkillEnum[] ThrowIntoRing_anm_tbl = new BasicSkillEnum[]{
    BasicSkillEnum.Throw_To_InRing_D,
    BasicSkillEnum.Throw_To_InRing_D,
    BasicSkillEnum.Throw_To_InRing_U,
    BasicSkillEnum.Throw_To_InRing_D,
    BasicSkillEnum.Throw_To_InRing_U,
    BasicSkillEnum.Throw_To_InRing_D,
    };

    /// <summary>
    /// Same values as ThrowToApron_HToutTbl, held as its own array.
    /// </summary>
    static PlDirEnum[] HammerThrough_HToutTbl = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.RightUp,
    PlDirEnum.LeftUp,
    PlDirEnum.RightDown,
    PlDirEnum.LeftDown,
    PlDirEnum.Left,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Twenty-four stances in pairs: entry 2k+1 is the ArmDmg1 form of entry 2k, e.g. index 2 is
    /// Stand_Technique_S and index 3 Stand_Technique_ArmDmg1_S. The Mysterious and GenericLongDist
    /// pairs repeat the plain stance in the odd slot, so those styles have no arm-damage form.
    /// </summary>
    static BasicSkillEnum[] _StandAnime = new BasicSkillEnum[]{
    BasicSkillEnum.Stand_Strong_S,
    BasicSkillEnum.Stand_Strong_ArmDmg1_S,
    BasicSkillEnum.Stand_Technique_S,
    BasicSkillEnum.Stand_Technique_ArmDmg1_S,
    BasicSkillEnum.Stand_Amateur_S,
    BasicSkillEnum.Stand_Amateur_ArmDmg1_S,
    BasicSkillEnum.Stand_Power_S,
    BasicSkillEnum.Stand_Power_ArmDmg1_S,
    BasicSkillEnum.Stand_LuchaLibre_S,
    BasicSkillEnum.Stand_LuchaLibre_ArmDmg1_S,
    BasicSkillEnum.Stand_Shooting_S,
    BasicSkillEnum.Stand_Shooting_ArmDmg1_S,
    BasicSkillEnum.Stand_Mysterious_S,
    BasicSkillEnum.Stand_Mysterious_S,
    BasicSkillEnum.Stand_Koppo_S,
    BasicSkillEnum.Stand_Koppo_ArmDmg1_S,
    BasicSkillEnum.Stand_Kobudo_S,
    BasicSkillEnum.Stand_Kobudo_ArmDmg1_S,
    BasicSkillEnum.Stand_Boxer_S,
    BasicSkillEnum.Stand_Boxer_ArmDmg1_S,
    BasicSkillEnum.Stand_Valetudo_S,
    BasicSkillEnum.Stand_Valetudo_ArmDmg1_S,
    BasicSkillEnum.Stand_GenericLongDist_S,
    BasicSkillEnum.Stand_GenericLongDist_S

    };

    /// <summary>
    /// Sixteen values that never increase with the index (two 5s, three 4s, four 3s, five 2s, two
    /// 1s), so a higher index never yields a larger value; valid indices are 0–15.
    /// </summary>
    static int[] _hpRate = new int[]{
    5, 5, 4, 4, 4, 3, 3, 3, 3, 2, 2, 2, 2, 2, 1, 1
    };
    /// <summary>
    /// Six strictly increasing values; it shares its length of 6 with _hiRate1 and _hiRate2.
    /// </summary>
    static int[] _lowRate1 = new int[]{
    5, 20, 40, 60, 80, 85
    };
    /// <summary>
    /// Six non-decreasing values; indices 1 and 2 are both 20.
    /// </summary>
    static int[] _hiRate1 = new int[]{
    15, 20, 20, 30, 40, 50
    };
    /// <summary>
    /// Rises to its peak of 50 at index 2, then falls back to 35 by index 5.
    /// </summary>
    static int[] _hiRate2 = new int[]{
    35, 40, 50, 45, 40, 35
    };

    /// <summary>
    /// First half 0 and second half 1, equal to i / 3 in integer division (index 4 gives 1);
    /// _GrplChkTbl1 holds the same values.
    /// </summary>
    static int[] _WayHitCnv = new int[]{
    0, 0, 0, 1, 1, 1,
    };

    /// <summary>
    /// Four entries; valid indices are 0–3.
    /// </summary>
    static int[] _PostMissType = new int[]{
    2, 6, 4, 0,
    };


    /// <summary>
    /// Each component is +1 or -1, so Vector2.Scale by an entry only flips signs: Scale((2, 3),
    /// (-1, 1)) gives (-2, 3). Indices 0, 3 and 4 are (1, 1) and leave a vector unchanged.
    /// </summary>
    static Vector2[] _FlyAngleTbl = new Vector2[]{
    new Vector2(1, 1),
    new Vector2(-1, -1),
    new Vector2(-1, 1),

    new Vector2(1, 1),
    new Vector2(1, 1),
    new Vector2(1, -1),
    };

    /// <summary>
    /// Two rows of three; each entry in the second row is four less than the one above it (6 to 2,
    /// 5 to 1, 7 to 3).
    /// </summary>
    static int[] SuicideDir = new int[]{
    6, 5, 7,
    2, 1, 3,
    };


    /// <summary>
    /// Eight sign pairs; the first six match OTR_dir_tbl entry for entry, and indices 6 and 7 are
    /// (1, 1).
    /// </summary>
    static Vector2[] _FlyAngleTbl2 = new Vector2[]{
    new Vector2(1, 1),
    new Vector2(1, 1),
    new Vector2(-1, 1),
    new Vector2(1, 1),
    new Vector2(-1, -1),
    new Vector2(1, -1),
    new Vector2(1, 1),
    new Vector2(1, 1),
    };

    /// <summary>
    /// Eight entries; indices 0 and 1 match _FlyMissType3 (6, 0) and indices 6 and 7 are 0 in both,
    /// while the middle four hold the same set 1, 3, 5, 7 in a different order. Indices 2–5 here
    /// also equal those of edge_idx_tbl.
    /// </summary>
    static int[] _FlyMissType2 = new int[]{
    6,0,7,1,
    5,3,0,0,
    };

    #region アングル
    /// <summary>
    /// Middle four are 3, 5, 1, 7, the same values as _FlyMissType2's middle four, reordered.
    /// </summary>
    static int[] _FlyMissType3 = new int[]{
    6,0,3,5,
    1,7,0,0,
    };

    /// <summary>
    /// Outer slots 0, 1, 6 and 7 are (1, 1) as in _FlyAngleTbl2; only the middle four differ, with
    /// the signs in another order.
    /// </summary>
    static Vector2[] _FlyAngleTbl3 = new Vector2[]{
    new Vector2(1, 1),
    new Vector2(1, 1),
    new Vector2(1, -1),
    new Vector2(-1, -1),
    new Vector2(1, 1),
    new Vector2(-1, 1),
    new Vector2(1, 1),
    new Vector2(1, 1),
    };
    #endregion

    /// <summary>
    /// Sixteen entries: 0–7 land on the back and 8–15 on the face, and in each half indices 0 and 1
    /// both give _1. Entry i and entry i + 8 carry the same number, e.g. index 3 is Fall_OnBack_3
    /// and index 11 is Fall_OnFace_3.
    /// </summary>
    private static BasicSkillEnum[] _RakkaTbl = new BasicSkillEnum[]{
    BasicSkillEnum.Fall_OnBack_1,
    BasicSkillEnum.Fall_OnBack_1,
    BasicSkillEnum.Fall_OnBack_2,
    BasicSkillEnum.Fall_OnBack_3,
    BasicSkillEnum.Fall_OnBack_4,
    BasicSkillEnum.Fall_OnBack_5,
    BasicSkillEnum.Fall_OnBack_6,
    BasicSkillEnum.Fall_OnBack_7,

    BasicSkillEnum.Fall_OnFace_1,
    BasicSkillEnum.Fall_OnFace_1,
    BasicSkillEnum.Fall_OnFace_2,
    BasicSkillEnum.Fall_OnFace_3,
    BasicSkillEnum.Fall_OnFace_4,
    BasicSkillEnum.Fall_OnFace_5,
    BasicSkillEnum.Fall_OnFace_6,
    BasicSkillEnum.Fall_OnFace_7,
    };

    /// <summary>
    /// Maps 0 to 0 and every other i to 8 − i, i.e. (8 − i) % 8: 3 gives 5 and 7 gives 1. Applying
    /// it twice returns the starting value.
    /// </summary>
    static int[] CreepDirRevTbl = new int[]{//方向反转表
    0,
    7,
    6,
    5,
    4,
    3,
    2,
    1,
    };

    /// <summary>
    /// Six entries in which each of 0, 1 and 2 appears exactly twice.
    /// </summary>
    static int[] _mWayCnvTbl32 = new int[]{
        /*左上  -> 上  */ 0,
		/*上下 -> 对面 */ 2,
		/*右下 ->下    */ 1,
		/*左上 -> 上   */ 0,
		/*右下 -> 下   */ 1,
		/*上下 -> 对面 */ 2
	};

    /// <summary>
    /// Seven entries with Right only at indices 2 and 4, the same layout as
    /// PlDir_AfterAscendToRing.
    /// </summary>
    static PlDirEnum[] _ApDown_Dir = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Left
    };

    /// <summary>
    /// Same slot layout as _RoChkTbl_skill: BasicSkillEnum._0 at indices 0, 1 and 6, the down form
    /// at 2–3 and the up form at 4–5.
    /// </summary>
    static BasicSkillEnum[] _ApDown_Anm = new BasicSkillEnum[]{
    BasicSkillEnum._0,
    BasicSkillEnum._0,
    BasicSkillEnum.Dmg_Apron_D,
    BasicSkillEnum.Dmg_Apron_D,
    BasicSkillEnum.Dmg_Apron_U,
    BasicSkillEnum.Dmg_Apron_U,
    BasicSkillEnum._0,
    };

    /// <summary>
    /// Down at 2–3, up at 4–5, and _0 in the outer slots, matching _ApDown_Anm.
    /// </summary>
    static BasicSkillEnum[] _RoChkTbl_skill = new BasicSkillEnum[]{
    BasicSkillEnum._0,
    BasicSkillEnum._0,
    BasicSkillEnum.Dmg_Face_H_D,
    BasicSkillEnum.Dmg_Face_H_D,
    BasicSkillEnum.Dmg_Face_H_U,
    BasicSkillEnum.Dmg_Face_H_U,
    BasicSkillEnum._0,
    };

    /// <summary>
    /// Same contents as _Bb2WayTbl3: diagonals at 2–5 in the order RightDown, LeftDown, RightUp,
    /// LeftUp.
    /// </summary>
    static PlDirEnum[] _RoChkTbl_dir = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.RightDown,
    PlDirEnum.LeftDown,
    PlDirEnum.RightUp,
    PlDirEnum.LeftUp,
    PlDirEnum.Left,
    };

    /// <summary>
    /// A 3 × 3 grid stored row by row: rows Face, Chest, Body and columns S, D, U, so the entry at
    /// row r, column c is at 3r + c; Chest with U is 3 × 1 + 2 = 5.
    /// </summary>
    static BasicSkillEnum[] LeanOnCorner_ctbl = new BasicSkillEnum[]{
    BasicSkillEnum.Dmg_Face_M_S,
    BasicSkillEnum.Dmg_Face_M_D,
    BasicSkillEnum.Dmg_Face_M_U,
    BasicSkillEnum.Dmg_Chest_M_S,
    BasicSkillEnum.Dmg_Chest_M_D,
    BasicSkillEnum.Dmg_Chest_M_U,
    BasicSkillEnum.Dmg_Body_M_S,
    BasicSkillEnum.Dmg_Body_M_D,
    BasicSkillEnum.Dmg_Body_M_U,
    };

    /// <summary>
    /// Four entries; valid indices are 0–3.
    /// </summary>
    static BasicSkillEnum[] _DigHitTbl = new BasicSkillEnum[]{
        BasicSkillEnum.DiagonalAtk_Dmg_L,
        BasicSkillEnum.DiagonalAtk_Dmg_H,
        BasicSkillEnum.DiagonalAtk_Dmg_Lo,
        BasicSkillEnum.DiagonalAtk_Dmg_SpaceRollingElbow,
    };

    /// <summary>
    /// Five entries: down at 0–1, up at 2–3 and _0 at index 4; _ApAnm2 keeps the same layout.
    /// </summary>
    static BasicSkillEnum[] _ApAnm1 = new BasicSkillEnum[]{
    BasicSkillEnum.Sway_InApron_D,
    BasicSkillEnum.Sway_InApron_D,
    BasicSkillEnum.Sway_InApron_U,
    BasicSkillEnum.Sway_InApron_U,
    BasicSkillEnum._0
    };

    /// <summary>
    /// Same down/up/_0 layout as _ApAnm1, so one index picks both animations of a row.
    /// </summary>
    static BasicSkillEnum[] _ApAnm2 = new BasicSkillEnum[]{
    BasicSkillEnum.JumpDownBackward_FromApron_D,
    BasicSkillEnum.JumpDownBackward_FromApron_D,
    BasicSkillEnum.JumpDownBackward_FromApron_U,
    BasicSkillEnum.JumpDownBackward_FromApron_U,
    BasicSkillEnum._0
    };

    /// <summary>
    /// Five directions: Right at 0 and 2, Left at 1, 3 and 4, so the _0 row of _ApAnm1 and _ApAnm2
    /// pairs with Left.
    /// </summary>
    static PlDirEnum[] _ApWay = new PlDirEnum[]{
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Left
    };

    /// <summary>
    /// Eight keys: None at 0 and 1, diagonals at 2–5, and indices 6 and 7 repeating 2 and 3
    /// (Dir_LU, Dir_RU).
    /// </summary>
    static PadBtnEnum[] Touch_dir_key_tbl = new PadBtnEnum[]{
    PadBtnEnum.None,
    PadBtnEnum.None,
    PadBtnEnum.Dir_LU,
    PadBtnEnum.Dir_RU,
    PadBtnEnum.Dir_LD,
    PadBtnEnum.Dir_RD,
    PadBtnEnum.Dir_LU,
    PadBtnEnum.Dir_RU,
    };

    /// <summary>
    /// Four entries with the same values as fl_bmp_waytbl, held as a separate array.
    /// </summary>
    static PlDirEnum[] AscendCorner_bmp_waytbl = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.LeftDown,
        PlDirEnum.LeftUp,
    };

    /// <summary>
    /// Order S, S, U, D, shared by ascendAnmTbl, ascendAnmTbl_jmp, fl_bmp_anmtbl2 and _ddr_anmtbl;
    /// _cpd_anmtbl swaps the last two.
    /// </summary>
    static BasicSkillEnum[] _bmp_anmtbl3 = new BasicSkillEnum[]{
        BasicSkillEnum.AscendCorner_Fail_S,
        BasicSkillEnum.AscendCorner_Fail_S,
        BasicSkillEnum.AscendCorner_Fail_U,
        BasicSkillEnum.AscendCorner_Fail_D,
    };

    /// <summary>
    /// Same S, S, U, D order as _bmp_anmtbl3, so one index gives a success and a failure animation
    /// of one side.
    /// </summary>
    static BasicSkillEnum[] ascendAnmTbl = new BasicSkillEnum[]{
        BasicSkillEnum.AscendCorner_S,
        BasicSkillEnum.AscendCorner_S,
        BasicSkillEnum.AscendCorner_U,
        BasicSkillEnum.AscendCorner_D,
    };
    /// <summary>
    /// The jump forms in the same order as ascendAnmTbl.
    /// </summary>
    static BasicSkillEnum[] ascendAnmTbl_jmp = new BasicSkillEnum[]{
        BasicSkillEnum.JumpToCorner_S,
        BasicSkillEnum.JumpToCorner_S,
        BasicSkillEnum.JumpToCorner_U,
        BasicSkillEnum.JumpToCorner_D,
    };

    /// <summary>
    /// Eight entries; the outer slots 0, 1, 6 and 7 are 0.
    /// </summary>
    static int[] edge_idx_tbl = new int[]{
        0, 0, 7, 1, 5, 3, 0, 0,
    };

    /// <summary>
    /// Same S, S, U, D order as ascendAnmTbl.
    /// </summary>
    static BasicSkillEnum[] fl_bmp_anmtbl2 = new BasicSkillEnum[]{
        BasicSkillEnum.WhipOutFluorescentLamp_S,
        BasicSkillEnum.WhipOutFluorescentLamp_S,
        BasicSkillEnum.WhipOutFluorescentLamp_U,
        BasicSkillEnum.WhipOutFluorescentLamp_D,
    };
    /// <summary>
    /// Same contents as AscendCorner_bmp_waytbl.
    /// </summary>
    static PlDirEnum[] fl_bmp_waytbl = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.LeftDown,
        PlDirEnum.LeftUp,
    };

    /// <summary>
    /// Eight directions with the same values as _net_waytbl: even indices are diagonals, odd
    /// indices alternate Left and Right.
    /// </summary>
    static PlDirEnum[] _bap_waytbl = new PlDirEnum[]{
        PlDirEnum.LeftDown,
        PlDirEnum.Left,
        PlDirEnum.LeftDown,
        PlDirEnum.Right,
        PlDirEnum.LeftUp,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.Right,
    };

    /// <summary>
    /// Even indices hold corner moves (Up at 0 and 2, Down at 4 and 6, Left before Right); odd
    /// indices hold side moves, Side_Down at 1 and 3 and Side_Up at 5 and 7.
    /// </summary>
    static BasicSkillEnum[] _bap_anmtbl = new BasicSkillEnum[]{
        BasicSkillEnum.ApronToCorner_Up_Left,
        BasicSkillEnum.ApronToCorner_Side_Down,
        BasicSkillEnum.ApronToCorner_Up_Right,
        BasicSkillEnum.ApronToCorner_Side_Down,
        BasicSkillEnum.ApronToCorner_Down_Left,
        BasicSkillEnum.ApronToCorner_Side_Up,
        BasicSkillEnum.ApronToCorner_Down_Right,
        BasicSkillEnum.ApronToCorner_Side_Up,
    };

    /// <summary>
    /// Same row layout as _bap_anmtbl, but the side slots carry the opposite vertical word:
    /// Fail_Side_Up at 1 and 3, Fail_Side_Down at 5 and 7.
    /// </summary>
    static BasicSkillEnum[] _bap_anmtbl2 = new BasicSkillEnum[]{
        BasicSkillEnum.ApronToCorner_Fail_Up_Left,
        BasicSkillEnum.ApronToCorner_Fail_Side_Up,
        BasicSkillEnum.ApronToCorner_Fail_Up_Right,
        BasicSkillEnum.ApronToCorner_Fail_Side_Up,
        BasicSkillEnum.ApronToCorner_Fail_Down_Left,
        BasicSkillEnum.ApronToCorner_Fail_Side_Down,
        BasicSkillEnum.ApronToCorner_Fail_Down_Right,
        BasicSkillEnum.ApronToCorner_Fail_Side_Down,
    };

    /// <summary>
    /// Repeats every four entries (Right, Left, Left, Right); _netchkkey follows the same
    /// Right/Left pattern as keys.
    /// </summary>
    static PlDirEnum[] map_waytbl = new PlDirEnum[]{
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.Right
    };

    /// <summary>
    /// Even indices hold RoundCorner_Up (0, 2) and RoundCorner_Down (4, 6); odd indices hold
    /// UpToDown (1, 3) and DownToUp (5, 7).
    /// </summary>
    static BasicSkillEnum[] map_anmtbl = new BasicSkillEnum[]{
        BasicSkillEnum.RoundCorner_Up,
        BasicSkillEnum.RoundCorner_Side_UpToDown,
        BasicSkillEnum.RoundCorner_Up,
        BasicSkillEnum.RoundCorner_Side_UpToDown,
        BasicSkillEnum.RoundCorner_Down,
        BasicSkillEnum.RoundCorner_Side_DownToUp,
        BasicSkillEnum.RoundCorner_Down,
        BasicSkillEnum.RoundCorner_Side_DownToUp,
    };

    /// <summary>
    /// Order S, S, D, U, with the last two swapped compared with ascendAnmTbl.
    /// </summary>
    static BasicSkillEnum[] _cpd_anmtbl = new BasicSkillEnum[]{
        BasicSkillEnum.DecsendCorner_S,
        BasicSkillEnum.DecsendCorner_S,
        BasicSkillEnum.DecsendCorner_D,
        BasicSkillEnum.DecsendCorner_U
    };

    /// <summary>
    /// Six entries; indices 0 and 3 both hold 0.
    /// </summary>
    static int[] _ZoneCmpTbl = new int[]{
		/*右 -> 右 */ 0,
		/*左 -> 左 */ 4,
		/*右下 -> 左上 */ 2,
		/*右 -> 右 */ 0,
		3,
		5
	};

    /// <summary>
    /// Same outer slots as _Bb2WayTbl, but the diagonals at 2–5 have each axis reversed (LeftUp
    /// there becomes RightDown here).
    /// </summary>
    static PlDirEnum[] _Bb2WayTbl3 = new PlDirEnum[]{
    PlDirEnum.Left,
    PlDirEnum.Left,
    PlDirEnum.RightDown,
    PlDirEnum.LeftDown,
    PlDirEnum.RightUp,
    PlDirEnum.LeftUp,
    PlDirEnum.Left,
    };

    /// <summary>
    /// Four entries with Right only at index 1.
    /// </summary>
    static PlDirEnum[] _ddr_waytbl = new PlDirEnum[]{//デスバレードライバー
    PlDirEnum.Left,
    PlDirEnum.Right,
    PlDirEnum.Left,
    PlDirEnum.Left,
    };
    /// <summary>
    /// Same S, S, U, D order as ascendAnmTbl.
    /// </summary>
    static BasicSkillEnum[] _ddr_anmtbl = new BasicSkillEnum[]{//デスバレードライバー
    BasicSkillEnum.DeadlyDrive_S,
    BasicSkillEnum.DeadlyDrive_S,
    BasicSkillEnum.DeadlyDrive_U,
    BasicSkillEnum.DeadlyDrive_D,
    };

    /// <summary>
    /// Eight entries: even indices hold the diagonal starts (LU, RU, LD, RD), while odd indices
    /// repeat _U at 1 and 3 and _D at 5 and 7.
    /// </summary>
    static BasicSkillEnum[] hold_on_corner_anm_tbl = new BasicSkillEnum[]{
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_LU,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_U,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_RU,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_U,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_LD,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_D,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_RD,
        BasicSkillEnum.Hold_OnCorner_FromApron_Start_D,
    };

    /// <summary>
    /// Same row layout as hold_on_corner_anm_tbl, so one index gives the start and the midst
    /// animation of one position.
    /// </summary>
    static BasicSkillEnum[] hold_on_corner_next_anm_tbl = new BasicSkillEnum[]{
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_LU,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_U,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_RU,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_U,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_LD,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_D,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_RD,
        BasicSkillEnum.Hold_OnCorner_FromApron_Midst_D,
    };

    /// <summary>
    /// Down at index 0, up at index 1.
    /// </summary>
    static BasicSkillEnum[] fail_amm = new BasicSkillEnum[]{
        BasicSkillEnum.HoldFromApron_Fail_D,
        BasicSkillEnum.HoldFromApron_Fail_U,
    };

    /// <summary>
    /// Same down/up order as fail_amm and hold_from_apron_amm_tbl2.
    /// </summary>
    static BasicSkillEnum[] hold_from_apron_amm_tbl = new BasicSkillEnum[]{
        BasicSkillEnum.HoldFromApron_Start_D,
        BasicSkillEnum.HoldFromApron_Start_U,
    };

    /// <summary>
    /// Midst forms in the same down/up order.
    /// </summary>
    static BasicSkillEnum[] hold_from_apron_amm_tbl2 = new BasicSkillEnum[]{
        BasicSkillEnum.HoldFromApron_Midst_D,
        BasicSkillEnum.HoldFromApron_Midst_U,
    };

    /// <summary>
    /// Seven keys: None at 0, 1 and 6, Dir_L at 2 and 4, Dir_R at 3 and 5.
    /// </summary>
    static PadBtnEnum[] to_corner_keycmp = new PadBtnEnum[]{
        PadBtnEnum.None,
        PadBtnEnum.None,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_R,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_R,
        PadBtnEnum.None
    };

    /// <summary>
    /// Six entries: the second half keeps Run_S first but swaps D and U compared with the first
    /// half.
    /// </summary>
    static BasicSkillEnum[] runAnmTbl = new BasicSkillEnum[]{
        BasicSkillEnum.Run_S,
        BasicSkillEnum.Run_D,
        BasicSkillEnum.Run_U,
        BasicSkillEnum.Run_S,
        BasicSkillEnum.Run_U,
        BasicSkillEnum.Run_D
    };

    /// <summary>
    /// Same values as _Bb2WayTbl and the three tables below; each is its own array, so changing one
    /// does not change the others.
    /// </summary>
    static PlDirEnum[] ParallelRope_ReturnSelTbl = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.RightUp,
        PlDirEnum.LeftDown,
        PlDirEnum.RightDown,
        PlDirEnum.Left,
    };

    /// <summary>
    /// Identical in content to ParallelRope_ReturnSelTbl.
    /// </summary>
    static PlDirEnum[] AutoRunAttack_ReturnSelTbl = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.RightUp,
        PlDirEnum.LeftDown,
        PlDirEnum.RightDown,
        PlDirEnum.Left,
    };

    /// <summary>
    /// Identical in content to ParallelRope_ReturnSelTbl.
    /// </summary>
    static PlDirEnum[] SuperStarElbow_ReturnSelTbl = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.RightUp,
        PlDirEnum.LeftDown,
        PlDirEnum.RightDown,
        PlDirEnum.Left,
    };

    /// <summary>
    /// Identical in content to ParallelRope_ReturnSelTbl.
    /// </summary>
    static PlDirEnum[] ReturnSelTbl_619 = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.RightUp,
        PlDirEnum.LeftDown,
        PlDirEnum.RightDown,
        PlDirEnum.Left,
    };

    /// <summary>
    /// Six sign pairs equal to the first six entries of _FlyAngleTbl2.
    /// </summary>
    static Vector2[] OTR_dir_tbl = new Vector2[]{
        new Vector2(1.0f, 1.0f),
        new Vector2(1.0f, 1.0f),
        new Vector2(-1.0f, 1.0f),
        new Vector2(1.0f, 1.0f),
        new Vector2(-1.0f, -1.0f),
        new Vector2(1.0f, -1.0f),
    };

    /// <summary>
    /// Sixteen states in step with _gn_anmtbl: every row whose animation ends Inside is
    /// MoveToInsideNet and every Outside row is MoveToOutsideNet, so an edit to one table needs the
    /// same edit to the other.
    /// </summary>
    static PlStateEnum[] _gn_ststbl = new PlStateEnum[]{
        /*左上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*左上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*左下  -> 内にあがる  */ PlStateEnum.MoveToInsideNet,
        /*左下  -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*右下 -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*右下 -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*右上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*右上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,

        /*左上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*右下 -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*左上  -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*右下 -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*左下  -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*右上 -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
        /*左下  -> 内にあがる   */ PlStateEnum.MoveToInsideNet,
        /*右上 -> 外にあがる   */ PlStateEnum.MoveToOutsideNet,
    };

    /// <summary>
    /// Indices 0–7 start from the side top; 8–11 start from the upper top and 12–15 from the lower
    /// top.
    /// </summary>
    static BasicSkillEnum[] _gn_anmtbl = new BasicSkillEnum[]{
        BasicSkillEnum.DecendFence_SideTop_To_LowerOutside,
        BasicSkillEnum.DecendFence_SideTop_To_UpperOutside,
        BasicSkillEnum.DecendFence_SideTop_To_UpperInside,
        BasicSkillEnum.DecendFence_SideTop_To_LowerInside,
        BasicSkillEnum.DecendFence_SideTop_To_UpperInside,
        BasicSkillEnum.DecendFence_SideTop_To_LowerInside,
        BasicSkillEnum.DecendFence_SideTop_To_LowerOutside,
        BasicSkillEnum.DecendFence_SideTop_To_UpperOutside,

        BasicSkillEnum.DecendFence_UpperTop_To_LeftOutside,
        BasicSkillEnum.DecendFence_UpperTop_To_LeftInside,
        BasicSkillEnum.DecendFence_UpperTop_To_RightOutside,
        BasicSkillEnum.DecendFence_UpperTop_To_RightInside,
        BasicSkillEnum.DecendFence_LowerTop_To_LeftInside,
        BasicSkillEnum.DecendFence_LowerTop_To_LeftOutside,
        BasicSkillEnum.DecendFence_LowerTop_To_RightInside,
        BasicSkillEnum.DecendFence_LowerTop_To_RightOutside,
    };

    /// <summary>
    /// Sixteen directions, one for each row of _gn_anmtbl and _gn_ststbl.
    /// </summary>
    static PlDirEnum[] _gn_waytbl = new PlDirEnum[]{
        PlDirEnum.Right,
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.Left,
        PlDirEnum.Right,
        PlDirEnum.Right,
        PlDirEnum.Left,
    };

    /// <summary>
    /// Eight corners: Up at 0 and 2, Down at 4 and 6, Left at 1 and 5, Right at 3 and 7.
    /// </summary>
    static CornerPostEnum[] cage_corner_pos_tbl = new CornerPostEnum[]{
        CornerPostEnum.Up,
        CornerPostEnum.Left,
        CornerPostEnum.Up,
        CornerPostEnum.Right,
        CornerPostEnum.Down,
        CornerPostEnum.Left,
        CornerPostEnum.Down,
        CornerPostEnum.Right
    };

    /// <summary>
    /// Same values as _bap_waytbl.
    /// </summary>
    static PlDirEnum[] _net_waytbl = new PlDirEnum[]{
        PlDirEnum.LeftDown,
        PlDirEnum.Left,
        PlDirEnum.LeftDown,
        PlDirEnum.Right,
        PlDirEnum.LeftUp,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.Right
    };

    /// <summary>
    /// Even indices climb from a left or right inside face to the upper or lower top; odd indices
    /// climb from the upper or lower inside face to the side top.
    /// </summary>
    static BasicSkillEnum[] _net_anmtbl = new BasicSkillEnum[]{
        BasicSkillEnum.AscendFence_LeftInside_To_UpperTop,
        BasicSkillEnum.AscendFence_UpperInside_To_SideTop,
        BasicSkillEnum.AscendFence_RightInside_To_UpperTop,
        BasicSkillEnum.AscendFence_UpperInside_To_SideTop,
        BasicSkillEnum.AscendFence_LeftInside_To_LowerTop,
        BasicSkillEnum.AscendFence_LowerInside_To_SideTop,
        BasicSkillEnum.AscendFence_RightInside_To_LowerTop,
        BasicSkillEnum.AscendFence_LowerInside_To_SideTop
    };

    /// <summary>
    /// Outside counterpart of _net_anmtbl; its side rows swap Upper and Lower (index 1 is
    /// LowerOutside where _net_anmtbl has UpperInside).
    /// </summary>
    static BasicSkillEnum[] _net_anmtbl2 = new BasicSkillEnum[]{
        BasicSkillEnum.AscendFence_LeftOutside_To_UpperTop,
        BasicSkillEnum.AscendFence_LowerOutside_To_SideTop,
        BasicSkillEnum.AscendFence_RightOutside_To_UpperTop,
        BasicSkillEnum.AscendFence_LowerOutside_To_SideTop,
        BasicSkillEnum.AscendFence_LeftOutside_To_LowerTop,
        BasicSkillEnum.AscendFence_UpperOutside_To_SideTop,
        BasicSkillEnum.AscendFence_RightOutside_To_LowerTop,
        BasicSkillEnum.AscendFence_UpperOutside_To_SideTop
    };

    /// <summary>
    /// Keys with the same Right/Left pattern as map_waytbl (R, L, L, R repeated).
    /// </summary>
    static PadBtnEnum[] _netchkkey = new PadBtnEnum[]{
        PadBtnEnum.Dir_R,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_R,
        PadBtnEnum.Dir_R,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_L,
        PadBtnEnum.Dir_R
    };

    /// <summary>
    /// Four points that all lie at z = 5.0; the first two differ only in the sign of x, the last
    /// two lie near x = 0 on either side in y.
    /// </summary>
    static Vector3[] NetCornerPos = new Vector3[]{
        new Vector3(-5.66f, -0.03f, 5.0f),
        new Vector3(5.66f, -0.03f, 5.0f),
        new Vector3(0.0f, 5.66f, 5.0f),
        new Vector3(0.0f, -5.68f, 5.0f),
    };

    /// <summary>
    /// Same values as _WayHitCnv: 0 for indices 0–2 and 1 for indices 3–5.
    /// </summary>
    static int[] _GrplChkTbl1 = new int[]{
        0,
        0,
        0,
        1,
        1,
        1,
    };

    /// <summary>
    /// _Bb2WayTbl's seven values followed by an extra Left at index 7.
    /// </summary>
    static PlDirEnum[] _apgwtbl1 = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.LeftUp,
        PlDirEnum.RightUp,
        PlDirEnum.LeftDown,
        PlDirEnum.RightDown,
        PlDirEnum.Left,
        PlDirEnum.Left,
    };

    /// <summary>
    /// _Bb2WayTbl3's seven values followed by an extra Left at index 7.
    /// </summary>
    static PlDirEnum[] _apgwtbl2 = new PlDirEnum[]{
        PlDirEnum.Left,
        PlDirEnum.Left,
        PlDirEnum.RightDown,
        PlDirEnum.LeftDown,
        PlDirEnum.RightUp,
        PlDirEnum.LeftUp,
        PlDirEnum.Left,
        PlDirEnum.Left,
    };
    /// <summary>
    /// Twelve single-bit members from 1 to 2048, so any set fits in 12 bits (all set is 4095) and
    /// Guts | Bleeding is 16 + 128 = 144. There is no [Flags] attribute, so 144 prints as "144";
    /// test a member with (flags &amp; member) != 0.
    /// </summary>
    public enum SpSkillFlags
    {
        /// <summary>
        /// Zero, so HasFlag(None) is true for every value and (flags &amp; None) is always 0.
        /// </summary>
        None = 0,
        Star = 1,
        QuickReturn = 2,
        OneShotReversal = 4,
        StartDash = 8,
        Guts = 16,
        Counterattack = 32,

        OneShotKill = 64,
        Bleeding = 128,
        HardCore = 256,
        Concentration = 512,
        Flexibility = 1024,
        HardBody = 2048
    }

    /// <summary>
    /// Private, with explicit values 0–3 that stay in range for a 4-entry array.
    /// </summary>
    private enum CollisionDamageKind
    {
        Wrestler = 0,		// プレイヤー
        Wall = 1,           // 壁
        BirbedWire = 2,     // 有刺鉄線
        Obstacle = 3        // 障害物
    }

    /// <summary>
    /// Three values, 0 and then -45 and +45; it shares its length of 3 with the offset tables
    /// below, so one index from 0 to 2 reaches a row in each.
    /// </summary>
    static float[] breath_efe_ang_tbl = new float[]{
    0,
    -45f,
    45f,
    };

    /// <summary>
    /// All three rows are equal, so the index does not change the result.
    /// </summary>
    static Vector3[] ofs_tbl_fire = new Vector3[]{
    new Vector3(-0.6f, -0.2f, 0),
    new Vector3(-0.6f, -0.2f, 0),
    new Vector3(-0.6f, -0.2f, 0),
    };
    /// <summary>
    /// Unlike ofs_tbl_fire, each of the three rows holds a different offset.
    /// </summary>
    static Vector3[] ofs_tbl_poison = new Vector3[]{
    new Vector3(-0.7f, -0.3f, 0),
    new Vector3(-0.5f, -0.1f, 0),
    new Vector3(-0.5f, -0.3f, 0),
    };

    static Vector3[] poison_ofs_tbl = new Vector3[]{//毒霧放射時のポイズンのスタートポイント
    new Vector3(-0.1f, -0.1f, 0.0f),
    new Vector3(-0.1f, -0.1f, 0.0f),
    new Vector3(-0.1f, -0.1f, 0.0f),
    };
}
