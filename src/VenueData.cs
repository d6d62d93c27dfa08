/*
 * Holds the fixed setup for each venue a match can be played in, together with the collision
 * shapes each venue uses. VenueData keeps static tables: arenaSetting holds one VenueSetting per
 * venue, and each VenueSetting names, by enum, which collision table entry applies to the ring
 * interior, the area around the ring, the ring exterior, the runway, the stage and the broadcast
 * booth. The Get methods cast those enums to array indexes, so each enum's declaration order must
 * line up with its table's order. The enums that have a None = -1 member make their getters return
 * null instead of indexing. All data sits in static fields, and the getters hand out the stored
 * instances themselves, so a change made through a returned object is seen by every later caller.
 */
using UnityEngine;

// リングサイズ
public enum RingKind
{
    /// <summary>
    /// Members take the default values 0 to 4 in order, Normal through Landmine. The cage,
    /// barbed-wire and landmine entries in VenueData.arenaSetting reuse the Big Garden arena model
    /// and differ from it in this ring kind.
    /// </summary>
    Normal,		//	通常
    Octagon,	//	八角
    Cage,		//	金網
    BarbedWire,	//	鉄条網
    Landmine	//	地雷
};


// インリング・リング外コリジョンの衝突範囲のインデックス
public enum ColDataEnum_InsideRing
{
    /// <summary>
    /// GetRingCollisionData_InsideRing uses each value as a plain index into ColVert_InsideRing, so
    /// Normal (0) selects the first octagon and Octagon (1) the second. A new member needs a table
    /// entry at the same position. In arenaSetting only the Dodecagon entry selects Octagon.
    /// </summary>
    Normal,
    Octagon,        //	八角リング
};

// アラウンドリング・コリジョンの衝突範囲のインデックス
public enum ColDataEnum_AroundRing
{
    /// <summary>
    /// The only member, 0, selects the single rhombus in ColVert_AroundRing, and every venue entry
    /// passes it.
    /// </summary>
    Normal,
};

// リング外のコリジョンの衝突範囲のインデックス
public enum ColDataEnum_OutOfRing
{
    /// <summary>
    /// Six values, 0 to 5, index the six octagons of ColVert_OutOfRing in the same order, so Dojo
    /// (5) returns the row whose x values span ±8.7. The cage, Dodecagon, barbed-wire and landmine
    /// entries all reuse BigGardenArena.
    /// </summary>
    BigGardenArena,
    SCSStadium,
    ArenaDeUniverso,
    SpikeDome,
    YurakuenHall,
    Dojo,

};

// 横向き花道コリジョンの衝突範囲のインデックス
public enum ColDataEnum_HorizontalRunway
{
    /// <summary>
    /// None is -1 so that the first real member gets 0 and lines up with the first entry of
    /// ColDataTbl_HorizontalRunway. GetCollisionData_HorizontalRunway returns null for None instead
    /// of indexing with -1.
    /// </summary>
    None = -1,
    ArenaDeUniverso,
    SpikeDome,

};

// 斜め花道コリジョンの衝突範囲のインデックス
public enum ColDataEnum_SlopeRunway
{
    /// <summary>
    /// As with the horizontal runway, None (-1) makes GetCollisionData_SlopeRunway return null, and
    /// the other members index ColDataTbl_SlopeRunway from 0.
    /// </summary>
    None = -1,
    BigGardenArena,
    SCSStadium,

};

// ステージコリジョンの衝突範囲のインデックス
public enum ColDataEnum_Stage
{
    /// <summary>
    /// None (-1) makes GetCollisionData_Stage return null, and the four other members index the
    /// four entries of ColDataTbl_Stage in declaration order.
    /// </summary>
    None = -1,
    BigGardenArena,
    SCSStadium,
    ArenaDeUniverso,
    SpikeDome,

};

// 実況席コリジョンの衝突範囲のインデックス
public enum ColDataEnum_BroadcastBooth
{
    /// <summary>
    /// Only BigGardenArena (0) has booth data. It selects the first and only segment array in
    /// ColDataTbl_BroadcastBooth, and None (-1) yields null.
    /// </summary>
    None = -1,
    BigGardenArena,
};

/// <summary>
/// Holds one venue's full setup. All fields are public, and the instances live in the public static
/// VenueData.arenaSetting array, so writing to a field changes that venue for every later reader.
/// The constructor copies each argument into its field without checking it.
/// </summary>
public class VenueSetting
{
    /// <summary>
    /// Has exactly two slots. The constructor stores its first name argument at 0 and its second at
    /// 1, and every arenaSetting entry passes the Japanese name first and the English name second.
    /// </summary>
    public string[] Name = new string[2];    	// 会場の文字列

    /// <summary>
    /// Several entries share one arena model: BigGardenArena is used by the first entry and by the
    /// cage, barbed-wire and both landmine entries.
    /// </summary>
    public ArenaModelEnum arenaModel;       // 使用アリーナモデル
    public AudienceModelEnum audienceModel;  // 使用観客モデル
    /// <summary>
    /// Chosen independently of the arena model: the same arena model appears with Normal, Cage,
    /// BarbedWire and Landmine in different entries.
    /// </summary>
    public RingKind ringKind;           // リングサイズ
    /// <summary>
    /// Only the two landmine entries set something other than None here, and each sets a different
    /// board kind.
    /// </summary>
    public RingObstructionKind obstructionKind; // リング妨害物の種類

    /// <summary>
    /// Each colData field names an entry in one of VenueData's private collision tables, and the
    /// matching VenueData Get method turns that value into the shape to use.
    /// </summary>
    public ColDataEnum_InsideRing colData_InsideRing;   // どのインリングのポジションを使うか
    public ColDataEnum_AroundRing colData_AroundRing;   // どのアラウンドリングのポジションを使うか
    public ColDataEnum_OutOfRing colData_OutOfRing;   // どのリング外のポジションを使うか
    /// <summary>
    /// May be None, in which case GetCollisionData_HorizontalRunway yields null. In arenaSetting,
    /// each entry sets either this field or colData_SlopeRunway, or neither, and this always agrees
    /// with runwayKind being Horizontal, Slope or None.
    /// </summary>
    public ColDataEnum_HorizontalRunway colData_HorizontalRunway;   // どの横向きの花道のポジションを使うか
    public ColDataEnum_SlopeRunway colData_SlopeRunway;   // どの斜め花道のポジションを使うか
    /// <summary>
    /// None here means GetCollisionData_Stage yields null. Yurakuen Hall, Dojo and the Dodecagon,
    /// barbed-wire and landmine entries pass None.
    /// </summary>
    public ColDataEnum_Stage colData_Stage;   // どのステージ上のポジションを使うか
    /// <summary>
    /// Only the first Big Garden Arena entry passes a value other than None, so it is the only
    /// venue for which GetCollisionData_BroadcastBooth returns segments.
    /// </summary>
    public ColDataEnum_BroadcastBooth colData_BroadcastBooth;   // どの実況席のポジションを使うか

    /// <summary>
    /// Varies per venue, for example Lucha_Main for Arena De Universo and Hardcore_Main for the
    /// cage, barbed-wire and landmine entries.
    /// </summary>
    public MatchEvaluationType matchEvaluationType;// デフォルトの試合評価

    public RunwayKindEnum runwayKind;   // 利用する花道の種類
    public EntranceSceneKind entranceSceneKind; // 利用する入場シーンの種類

    /// <summary>
    /// False only for the Dojo entry.
    /// </summary>
    public bool hasFence;       // フェンスがある

    /// <summary>
    /// Goes together with appearZone. Entries with a Stage zone use points such as (14.37, 14.37,
    /// 1.5), while Yurakuen Hall and Dojo use OutOfRing with points on the x axis, (-9, 0, 0) and
    /// (-8.7, 0, 0); the Dojo's -8.7 equals x1 of its out-of-ring octagon.
    /// </summary>
    public Vector3 appearPos;
    public ZoneEnum appearZone;

    /// <summary>
    /// Set to BigGardenArena by the first entry and by the cage, barbed-wire and both landmine
    /// entries, and None everywhere else.
    /// </summary>
    public BroadcastBoothAnmEnum broadcastBoothAnmKind;	// 実況席アニメーションの種類
    public AnnouncerVoiceTypeEnum annauncerVoiceType; // 実況担当の声の種類
    public CheerVoiceTypeEnum cheerVoiceType;	// 観客イベントアナウンスの声の種類

    /// <summary>
    /// The five sound fields hold MatchSEEnum values. Arena De Universo starts with Whistle and
    /// passes NoUse for the end, eliminated and scuffle sounds.
    /// </summary>
    public MatchSEEnum se_CrashIntoFence;// 場外_フェンス激突・場外デスマッチ_菅激突
    public MatchSEEnum se_StartGong;// 試合開始ゴングEnum
    public MatchSEEnum se_EndGong;//終了ゴングEnum
    public MatchSEEnum se_EliminatedGong;// 失格ゴングEnum
    public MatchSEEnum se_Scuffle;// 乱闘ゴングEnum

    // コンストラクタ
    public VenueSetting(
        string nm_ja, string nm_en,
        ArenaModelEnum arena_model,
        AudienceModelEnum audience_model,
        RingKind ring_kind,
        RingObstructionKind obst_kind,
        ColDataEnum_InsideRing col_inside_ring,
        ColDataEnum_AroundRing col_around_ring,
        ColDataEnum_OutOfRing col_out_of_ring,
        ColDataEnum_HorizontalRunway col_horizontal_runway,
        ColDataEnum_SlopeRunway col_slope_runway,
        ColDataEnum_Stage col_stage,
        ColDataEnum_BroadcastBooth col_broadcast_booth,
        MatchEvaluationType eval_type,
        RunwayKindEnum runway,
        EntranceSceneKind ent,
        bool fence,
        Vector3 appear_pos,
        ZoneEnum appear_zone,
        BroadcastBoothAnmEnum broadcast_anm,
        AnnouncerVoiceTypeEnum announce_voice,
        CheerVoiceTypeEnum cheer_voice,
        MatchSEEnum fence_se,
        MatchSEEnum start_gong,
        MatchSEEnum end_gong,
        MatchSEEnum eliminated_gong,
        MatchSEEnum scuffle_gong)
    {
        // The array already has length 2 from its field initializer, so the constructor only fills
        // the two slots.
        Name[0] = nm_ja;
        Name[1] = nm_en;

        arenaModel = arena_model;
        audienceModel = audience_model;

        ringKind = ring_kind;
        obstructionKind = obst_kind;

        // Collision selections are stored exactly as passed. A None value is only acted on when
        // the matching VenueData getter runs.
        colData_InsideRing = col_inside_ring;
        colData_AroundRing = col_around_ring;
        colData_OutOfRing = col_out_of_ring;
        colData_HorizontalRunway = col_horizontal_runway;
        colData_SlopeRunway = col_slope_runway;
        colData_Stage = col_stage;
        colData_BroadcastBooth = col_broadcast_booth;

        matchEvaluationType = eval_type;
        runwayKind = runway;
        entranceSceneKind = ent;
        hasFence = fence;
        appearPos = appear_pos;
        appearZone = appear_zone;

        broadcastBoothAnmKind = broadcast_anm;
        annauncerVoiceType = announce_voice;
        cheerVoiceType = cheer_voice;

        se_CrashIntoFence = fence_se;
        se_StartGong = start_gong;
        se_EndGong = end_gong;
        se_EliminatedGong = eliminated_gong;
        se_Scuffle = scuffle_gong;
    }
};

// 八角形の４点のデータ
public class ColVert_Octagon
{
    // コンストラクタ
    public ColVert_Octagon()
    {
    }

    // コンストラクタ
    public ColVert_Octagon(
        float ax1, float ax2, float ax3, float ax4,
        float ay1, float ay2, float ay3, float ay4,
        float ax5, float ax6)
    {
        // The parameter order (x1 to x4, then y1 to y4, then x5 and x6) is the order every row in
        // VenueData's tables is written in, so new rows must group the values this way rather than
        // as x, y pairs.
        x1 = ax1;
        x2 = ax2;
        x3 = ax3;
        x4 = ax4;
        y1 = ay1;
        y2 = ay2;
        y3 = ay3;
        y4 = ay4;
        x5 = ax5;
        x6 = ax6;
    }

    // それぞれの頂点のｘｙ
    public float x1;
    /// <summary>
    /// In every row of VenueData's tables the values form mirror pairs: x1 = -x4, x2 = -x3, y1 =
    /// -y4, y2 = -y3 and x5 = -x6. For the normal ring interior that gives x values -3.94, -0.53,
    /// 0.53, 3.94 and y values 3.97, 0.53, -0.53, -3.97.
    /// </summary>
    public float x2;
    public float x3;
    public float x4;
    public float y1;
    public float y2;
    public float y3;
    public float y4;
    /// <summary>
    /// In each row x5 and x6 equal x1 and x4, except Yurakuen Hall's out-of-ring entry, which
    /// widens them to -10 and 10 while x1 and x4 stay at ±7.5.
    /// </summary>
    public float x5;
    public float x6;
};

// ひし形の３点のデータ
public class ColVert_Rhombus
{
    // コンストラクタ
    public ColVert_Rhombus()
    {
    }

    // コンストラクタ
    public ColVert_Rhombus(
        float ax1, float ax2, float ax3,
        float ay1, float ay2, float ay3)
    {
        // Uses the same grouping as the octagon: three x values, then three y values. The only
        // row, x (-6.23, 0, 6.23) and y (6.23, 0, -6.23), puts its middle point at the origin and
        // its outer points equally far along both axes.
        x1 = ax1;
        x2 = ax2;
        x3 = ax3;
        y1 = ay1;
        y2 = ay2;
        y3 = ay3;
    }

    // それぞれの頂点のｘｙ
    public float x1;
    public float x2;
    public float x3;
    public float y1;
    public float y2;
    public float y3;
};

// 横向きの花道の当たり範囲（左上、右下なので２点）
public class ColData_HorizontalRunway
{
    // コンストラクタ
    public ColData_HorizontalRunway(float i_lu, float i_rd, float o_lu, float o_rd)
    {
        // Stores the four intercepts as given. In both rows the outside value is the inside value
        // widened by 1.11 on each side, for example 1.6 becomes 2.71 and -2.4 becomes -3.51.
        intercept_Inside_LU = i_lu;
        intercept_Inside_RD = i_rd;
        intercept_Outside_LU = o_lu;
        intercept_Outside_RD = o_rd;
    }

    /// <summary>
    /// In every row the LU value is positive and the RD value is its negative, so each pair is
    /// symmetric about zero.
    /// </summary>
    public float intercept_Inside_LU;	// インリング用の花道コリジョン高さ(左向)
    public float intercept_Inside_RD;	// インリング用の花道コリジョン高さ(右向)
    public float intercept_Outside_LU;	// リング外用の花道コリジョン高さ(左向)
    public float intercept_Outside_RD;	// リング外用の花道コリジョン高さ(右向)
};

// 斜めの花道の当たり範囲
public class ColData_SlopeRunway
{
    // コンストラクタ
    public ColData_SlopeRunway(float lu, float rd)
    {
        // Both rows in ColDataTbl_SlopeRunway pass (2.0, -2.0), so the two slope-runway venues
        // share identical values.
        intercept_LU = lu;
        intercept_RD = rd;
    }
    public float intercept_LU;	// 花道コリジョン高さ(左向)
    public float intercept_RD;	// 花道コリジョン高さ(右向)
};

// ステージ上の当たり範囲
public class ColData_Stage
{
    // コンストラクタ
    public ColData_Stage(float lu, float rd, float ld, float ru)
    {
        // The argument order is LU, RD, LD, RU, and the rows in ColDataTbl_Stage follow it. Every
        // row passes 8.5 and -8.5 for LU and RD and values between 25.1 and 28.8 for LD and RU, so
        // only the last two differ between venues.
        intercept_LU = lu;
        intercept_RD = rd;
        intercept_LD = ld;
        intercept_RU = ru;
    }
    public float intercept_LU;	// ステージコリジョン高さ(左向 左おく 右手前)
    public float intercept_RD;	// ステージコリジョン高さ(右向 左おく 右手前)
    public float intercept_LD; // ステージコリジョン高さ(左向 ちかい おく) 
    public float intercept_RU; // ステージコリジョン高さ(左向 とおい 手前)

};

// ライン上の当たり範囲
public class ColData_Line
{
    // コンストラクタ
    public ColData_Line(Vector2 v0, Vector2 v1)
    {
        // The two-slot array comes from the field initializer, so the constructor only fills it:
        // vert[0] is one end of the segment and vert[1] the other.
        vert[0] = v0;
        vert[1] = v1;
    }
    /// <summary>
    /// Holds the two endpoints of one segment. In the Big Garden booth data both segments run at 45
    /// degrees: the first goes from (-6.36, -1.97) by (+1.84, -1.84), and the second from (-3.88,
    /// -4.46) by (+1.87, -1.87).
    /// </summary>
    public Vector2[] vert = new Vector2[2];	// 当たり範囲
}

/// <summary>
/// All members are static. The collision tables are private, so outside code reaches them only
/// through the Get methods, while arenaSetting and the FileName arrays are public and can be read
/// or reassigned directly.
/// </summary>
public class VenueData
{
    //----------------------------------------
    // 取得
    //----------------------------------------

    // 会場設定の取得
    public static VenueSetting GetVenueSetting(VenueEnum venue)
    {
        // Casts the enum to int and indexes arenaSetting, which holds 11 entries, so the numeric
        // values of VenueEnum select venues in array order. A value outside 0 to 10 throws
        // IndexOutOfRangeException. The result is the stored instance, not a copy.
        return arenaSetting[(int)venue];
    }

    // インリングのコリジョンデータの取得
    public static ColVert_Octagon GetRingCollisionData_InsideRing(ColDataEnum_InsideRing idx)
    {
        // This enum has no None member, so there is no null check: Normal (0) returns the ±3.94
        // octagon and Octagon (1) returns the ±3.5 one.
        return ColVert_InsideRing[(int)idx];
    }

    // アラウンドのコリジョンデータの取得
    public static ColVert_Rhombus GetRingCollisionData_AroundRing(ColDataEnum_AroundRing idx)
    {
        // With the enum's only member, Normal, this returns the single rhombus, which is the same
        // instance for every venue.
        return ColVert_AroundRing[(int)idx];
    }

    // リング外のコリジョンデータの取得
    public static ColVert_Octagon GetRingCollisionData_OutOfRing(ColDataEnum_OutOfRing idx)
    {
        // Indexes ColVert_OutOfRing directly. For example, SpikeDome is 3 and yields the fourth
        // row, whose x values span ±7.5.
        return ColVert_OutOfRing[(int)idx];
    }

    // 横向き花道コリジョンデータの取得
    public static ColData_HorizontalRunway GetCollisionData_HorizontalRunway(ColDataEnum_HorizontalRunway idx)
    {
        // The None check must come before indexing, because (int)None is -1 and would throw.
        // Callers instead receive null and must handle a venue that has no horizontal runway.
        if (idx == ColDataEnum_HorizontalRunway.None)
        {
            return null;
        }
        // Index 0 is Arena De Universo (1.6, -1.6, 2.71, -2.71) and index 1 is Spike Dome (2.4,
        // -2.4, 3.51, -3.51).
        return ColDataTbl_HorizontalRunway[(int)idx];
    }

    // 斜め花道コリジョンデータの取得
    public static ColData_SlopeRunway GetCollisionData_SlopeRunway(ColDataEnum_SlopeRunway idx)
    {
        // Same pattern as the horizontal runway: None returns null rather than reaching
        // ColDataTbl_SlopeRunway with index -1.
        if (idx == ColDataEnum_SlopeRunway.None)
        {
            return null;
        }
        return ColDataTbl_SlopeRunway[(int)idx];
    }

    // ステージ上のコリジョンデータの取得
    public static ColData_Stage GetCollisionData_Stage(ColDataEnum_Stage idx)
    {
        // Yurakuen Hall, Dojo and several special-match entries pass None, so callers get null for
        // those venues.
        if (idx == ColDataEnum_Stage.None)
        {
            return null;
        }
        // For example, ArenaDeUniverso is 2 and returns (8.5, -8.5, 25.3, 27.3).
        return ColDataTbl_Stage[(int)idx];
    }

    // 実況席のコリジョンデータの取得
    public static ColData_Line[] GetCollisionData_BroadcastBooth(ColDataEnum_BroadcastBooth idx)
    {
        // Returns the whole array of booth segments rather than a single segment, or null for
        // None.
        if (idx == ColDataEnum_BroadcastBooth.None)
        {
            return null;
        }
        // BigGardenArena (0) is the only valid index. The returned array is the stored one, so
        // changing its elements changes the table itself.
        return ColDataTbl_BroadcastBooth[(int)idx];
    }

    //----------------------------------------
    // 定数
    //----------------------------------------

    public static string[] FileName_ArenaModel =
    {
        "Arena_00_US",
        "Arena_01_US",
        "Arena_02_MX",
        "Arena_03_JP",
        "Arena_04_JP",
        "Arena_05_US",
        "Arena_06_US",
    };

    /// <summary>
    /// Holds two names only: one for the normal ring and one for the octagonal ring.
    /// </summary>
    public static string[] FileName_RingModel =
    {
        "Ring",     // 通常
            "Octagon",  // 八角リング
    };

    /// <summary>
    /// Holds seven names that match FileName_ArenaModel entry for entry, apart from the Audience
    /// prefix.
    /// </summary>
    public static string[] FileName_AudienceModel =
    {
        "Audience_00_US",
        "Audience_01_US",
        "Audience_02_MX",
        "Audience_03_JP",
        "Audience_04_JP",
        "Audience_05_US",
        "Audience_06_US",
    };

    /// <summary>
    /// Holds only four names, which share their numbered suffixes with the first four arena model
    /// names.
    /// </summary>
    public static string[] FileName_EntranceEffect =
    {
        "Entrance_00_US",
        "Entrance_01_US",
        "Entrance_02_MX",
        "Entrance_03_JP",
    };

    //----------------------------------------
    // 変数
    //----------------------------------------

    public static VenueSetting[] arenaSetting =
    {
// ビッグガーデンアリーナ
        new VenueSetting(
            "ビッグガーデンアリーナ",
            "Big Garden Arena",
            ArenaModelEnum.BigGardenArena,
            AudienceModelEnum.BigGardenArena,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.BigGardenArena,
            ColDataEnum_Stage.BigGardenArena,
            ColDataEnum_BroadcastBooth.BigGardenArena,
            MatchEvaluationType.Showman_Main,
            RunwayKindEnum.Slope,
            EntranceSceneKind.BigGardenArena,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.BigGardenArena,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoWall,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // SCSスタジアム
    new VenueSetting(
			"SCSスタジアム",
            "SCS Stadium",
            ArenaModelEnum.CALLARELStadium,
            AudienceModelEnum.CALLARELStadium,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.SCSStadium,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.SCSStadium,
            ColDataEnum_Stage.SCSStadium,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Showman_Main,
            RunwayKindEnum.Slope,
            EntranceSceneKind.SCSStadium,
            true,
            appear_pos:new Vector3(18.19f,9.69f,1.5f),
            appear_zone:ZoneEnum.Stage,
			broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.American_F_0,
            cheer_voice: CheerVoiceTypeEnum.America_S,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // スペースアリーナ
    new VenueSetting(
			"スペースアリーナ",
            "Arena De Universo",
            ArenaModelEnum.ArenaDeUniverso,
            AudienceModelEnum.ArenaDeUniverso,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.ArenaDeUniverso,
            ColDataEnum_HorizontalRunway.ArenaDeUniverso,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.ArenaDeUniverso,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Lucha_Main,
            RunwayKindEnum.Horizontal,
            EntranceSceneKind.ArenaDeUniverso,
            true,
            appear_pos:new Vector3(17.9f,9.4f,1.0f),
            appear_zone:ZoneEnum.Stage,
			broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_0,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Whistle,
            end_gong: MatchSEEnum.NoUse,
            eliminated_gong: MatchSEEnum.NoUse,
            scuffle_gong: MatchSEEnum.NoUse
        ),
    // スパイクドーム
    new VenueSetting(
			"SPIKE DOME",
            "Spike Dome",
            ArenaModelEnum.SpikeDome,
            AudienceModelEnum.SpikeDome,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.SpikeDome,
            ColDataEnum_HorizontalRunway.SpikeDome,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.SpikeDome,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Strong_Main,
            RunwayKindEnum.Horizontal,
            EntranceSceneKind.SpikeDome,
            true,
            appear_pos:new Vector3(14,14,1),
            appear_zone:ZoneEnum.Stage,
			broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.Japanease_M_0,
            cheer_voice: CheerVoiceTypeEnum.SpikeDome,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_1,
            end_gong: MatchSEEnum.Gong_5,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // 遊楽園ホール
    new VenueSetting(
			"遊楽園ホール",
            "Yurakuen Hall",
            ArenaModelEnum.YurakuenHall,
            AudienceModelEnum.YurakuenHall,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.YurakuenHall,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Highroad_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            true,
            appear_pos:new Vector3(-9,0,0),
            appear_zone:ZoneEnum.OutOfRing,
			broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.Japanease_M_1,
            cheer_voice: CheerVoiceTypeEnum.KorakuenHall,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_1,
            end_gong: MatchSEEnum.Gong_5,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // 道場
    new VenueSetting(
			"道場",
            "Dojo",
            ArenaModelEnum.Dojo,
            AudienceModelEnum.Dojo,
            RingKind.Normal,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.Dojo,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Showman_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            false,
            appear_pos:new Vector3(-8.7f,0,0),
            appear_zone:ZoneEnum.OutOfRing,
			broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.None,
            cheer_voice: CheerVoiceTypeEnum.None,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // BIGGARDENのデスマッチ用。
    new VenueSetting(
			"金網デスマッチ",
            "Cage Death Match",
            ArenaModelEnum.BigGardenArena,
            AudienceModelEnum.BigGardenArena,
            RingKind.Cage,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.BigGardenArena,
            ColDataEnum_Stage.BigGardenArena,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Hardcore_Main,
            RunwayKindEnum.Slope,
            EntranceSceneKind.None,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.BigGardenArena,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoWall,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // ドデカゴン
    new VenueSetting(
			"ドデカゴン",
            "Dodecagon",
            ArenaModelEnum.Octagon,
            AudienceModelEnum.Octagon,
            RingKind.Octagon,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Octagon,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Stoic_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.None,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // BIGGARDENのバトルロイヤル・デスマッチ用。(有刺鉄線電流爆破デスマッチ)
    new VenueSetting(
			"有刺鉄線電流爆破デスマッチ",
            "Barbed Wire",
            ArenaModelEnum.BigGardenArena,
            AudienceModelEnum.BigGardenArena,
            RingKind.BarbedWire,
            RingObstructionKind.None,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Hardcore_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.BigGardenArena,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // BIGGARDENのバトルロイヤル・デスマッチ用。(地雷＋有刺鉄線リング)
    new VenueSetting(
			"地雷+有刺鉄線リング",
            "Landmine + BarbedWire",
            ArenaModelEnum.BigGardenArena,
            AudienceModelEnum.BigGardenArena,
            RingKind.Landmine,
            RingObstructionKind.BarbedWireBoard,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Hardcore_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.BigGardenArena,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    // BIGGARDENのバトルロイヤル・デスマッチ用。(地雷＋蛍光灯デスマッチ)
    new VenueSetting(
			"地雷+蛍光灯",
            "Landmine + Fluorescent Lamp",
            ArenaModelEnum.BigGardenArena,
            AudienceModelEnum.BigGardenArena,
            RingKind.Landmine,
            RingObstructionKind.FluorescentLampBoard,
            ColDataEnum_InsideRing.Normal,
            ColDataEnum_AroundRing.Normal,
            ColDataEnum_OutOfRing.BigGardenArena,
            ColDataEnum_HorizontalRunway.None,
            ColDataEnum_SlopeRunway.None,
            ColDataEnum_Stage.None,
            ColDataEnum_BroadcastBooth.None,
            MatchEvaluationType.Hardcore_Main,
            RunwayKindEnum.None,
            EntranceSceneKind.None,
            true,
            appear_pos: new Vector3(14.37f, 14.37f, 1.5f),
            appear_zone: ZoneEnum.Stage,
            broadcast_anm: BroadcastBoothAnmEnum.BigGardenArena,
            announce_voice: AnnouncerVoiceTypeEnum.American_M_2,
            cheer_voice: CheerVoiceTypeEnum.America_L,
            fence_se: MatchSEEnum.CrashIntoFence,
            start_gong: MatchSEEnum.Gong_3,
            end_gong: MatchSEEnum.Gong_3,
            eliminated_gong: MatchSEEnum.EliminatedGong,
            scuffle_gong: MatchSEEnum.Gong_10
        ),
    };

    // インリングのコリジョンデータ
    private static ColVert_Octagon[] ColVert_InsideRing =
    {
        // ノーマルインリング
        new ColVert_Octagon
        (
            -3.94f, -0.53f, 0.53f, 3.94f,
             3.97f,  0.53f,-0.53f,-3.97f,
            -3.94f,  3.94f
        ),
        // 八角リングの当り判定
        new ColVert_Octagon
        (
            -3.5f, -1.17f, 1.17f, 3.5f,
             3.5f,  1.17f,-1.17f,-3.5f,
            -3.5f,  3.5f
        ),
    };

    // アラウンドのコリジョンデータ
    private static ColVert_Rhombus[] ColVert_AroundRing =
    {
		// ノーマル
		new ColVert_Rhombus
        (
			-6.23f,  0.0f, 6.23f,
    		 6.23f,  0.0f,-6.23f
		),
    };

    // リング外のコリジョンデータ
    private static ColVert_Octagon[] ColVert_OutOfRing =
    {
        // ビッグガーデン
        new ColVert_Octagon
        (
            -7.5f, -0.36f, 0.36f, 7.5f,
            7.5f,  0.55f,-0.55f,-7.5f,
            -7.5f, 7.5f
        ),
        // SCSスタジアム
        new ColVert_Octagon
        (
            -7.5f, -0.36f, 0.36f, 7.5f,
            7.5f,  0.55f,-0.55f,-7.5f,
            -7.5f, 7.5f
        ),
        // スペースアリーナ
        new ColVert_Octagon
        (
            -8.9f, -0.36f, 0.36f, 8.9f,
            8.9f,  0.55f,-0.55f,-8.9f,
            -8.9f, 8.9f
        ),
        // Spike
        new ColVert_Octagon
        (
            -7.5f, -0.36f, 0.36f, 7.5f,
            7.5f,  0.55f,-0.55f,-7.5f,
            -7.5f, 7.5f
        ),
        // 遊楽園ホール
        new ColVert_Octagon
        (
            -7.5f, -0.36f, 0.36f, 7.5f,
            7.5f,  0.55f,-0.55f,-7.5f,
            -10.0f, 10.0f
        ),
        // 道場
        new ColVert_Octagon
        (
            -8.7f, -2.0f, 2.0f, 8.7f,
            8.7f,  2.0f, -2.0f,-8.7f,
            -8.7f, 8.7f
        ),
    };

    // 横向き花道コリジョンデータ
    private static ColData_HorizontalRunway[] ColDataTbl_HorizontalRunway =
    {
        // Space Arena
        new ColData_HorizontalRunway( 1.6f,-1.6f, 2.71f,-2.71f),
        // Spike Dome
        new ColData_HorizontalRunway( 2.4f,-2.4f, 3.51f,-3.51f),
    };

    // 斜め花道のコリジョンデータ
    private static ColData_SlopeRunway[] ColDataTbl_SlopeRunway =
    {
        // Big Garden
        new ColData_SlopeRunway(2.0f, -2.0f),
        // SCS Stadium
        new ColData_SlopeRunway(2.0f, -2.0f),
    };

    // ステージ上のコリジョンデータ
    private static ColData_Stage[] ColDataTbl_Stage =
    {
        // Big Garden
        new ColData_Stage(8.5f,  -8.5f, 25.1f, 28.8f),
        // SCS Stadium
        new ColData_Stage(8.5f,  -8.5f, 25.5f, 27.9f),
        // Space Arena
        new ColData_Stage(8.5f,  -8.5f, 25.3f, 27.3f),
        // Spike Dome
        new ColData_Stage(8.5f,  -8.5f, 25.1f, 28.0f),
    };

    // 実況席のコリジョンデータ
    private static ColData_Line[][] ColDataTbl_BroadcastBooth =
    {
        // Big Garden
        new ColData_Line[]
        {
            new ColData_Line(new Vector2(-6.36f,-1.97f), new Vector2(-4.52f,-3.81f)),
            new ColData_Line(new Vector2(-3.88f,-4.46f), new Vector2(-2.01f,-6.33f)),
        }
    };
}
