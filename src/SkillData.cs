/*
 * Holds one parsed skill record in memory: its attack, damage and presentation values, plus a list
 * of animations. Each animation (WrestlerAnmData) holds a sequence of timed forms (FormDispInfo),
 * and each form holds its drawable parts. SkillDataMan.ParseRSFData fills these objects from
 * binary data. The Modify_ passes in SkillDataMan later walk the same nesting to edit parts. Frame
 * counts and positions are derived by summing over a form list in order.
 */
using UnityEngine;

public class SkillData
{
    /// <summary>
    /// SkillDataMan.ParseRSFData reads exactly this many animation-table bytes from each record
    /// header. GetAnmNum then scans the same number of entries, so changing this value changes the
    /// record layout.
    /// </summary>
    public const int AnmDataMax = 16;

    public int ver;
    public string[] skillName = new string[2];
    public SkillTypeEnum skillType;
    public SkillFilteringType filteringType;
    public SkillAnmTypeEnum anmType;
    public int anmNum;

    /// <summary>
    /// ParseRSFData sets Sexual and the InjuryAtkMdf bits one by one from separate bytes. It then
    /// ORs in one raw byte, and a byte can only reach bits 0–7, which are Critical_CriticalMove
    /// through FoulTech.
    /// </summary>
    [System.Flags]
    public enum SkillFlags
    {
        None = 0,
        Critical_CriticalMove = 1 << 0,
        Critical_Striking = 1 << 1,
        Critical_Suplex = 1 << 2,
        Critical_Submission = 1 << 3,
        Critical_Power = 1 << 4,
        Critical_Technique = 1 << 5,
        GiveUp = 1 << 6,
        FoulTech = 1 << 7,
        Sexual = 1 << 8,
        InjuryAtkMdf_Leg = 1 << 9,
        InjuryAtkMdf_Waist = 1 << 10,
        InjuryAtkMdf_Arm = 1 << 11,
        InjuryAtkMdf_Neck = 1 << 12,
    }
    public SkillData.SkillFlags flags;
    /// <summary>
    /// Cast straight from a record byte, so byte values 0–3 map to these members in the order they
    /// are declared.
    /// </summary>
    public enum ComboAnmPosMdfType
    {
        FixDef,
        FixAtk,
        Center,
        None,
    }
    public ComboAnmPosMdfType comboAnmPosMdf;
    public int atkStartDist;
    public int hitDmgType_Single;
    public int hitDmgType_Combo;
    public int atkPow_HP;
    public int atkPow_SP;
    public int atkPow_BP;
    public int atkPow_Neck;
    public int atkPow_Arm;
    public int atkPow_Waist;
    public int atkPow_Leg;
    public AtkPrmType atkPrmType_Main;
    public AtkPrmType atkPrmType_Sub;
    public DefPrmType defPrmType_Main;
    public DefPrmType defPrmType_Sub;
    public int suicideDamage_HP;
    public int suicideDamage_SP;
    public int suicideDamage_Neck;
    public int suicideDamage_Arm;
    public int suicideDamage_Waist;
    public int suicideDamage_Leg;
    public int bleedingRate;
    public int anmLoopTimes;
    public int flyRangeDist;
    public int flyFrm;
    public int flyV0;
    public float flyStartY;
    public float flyEndY;
    public WinningTechDispType winningTechDispType;
    public SkillArtPoint artPoint;
    public SkillCheerLevel cheerLevel;
    public CheerType cheerType;
    /// <summary>
    /// ParseRSFData reads no byte for this field and always sets all four bits.
    /// </summary>
    [System.Flags]
    public enum RopeEscapeDirFlags
    {
        UL = 1 << 0, UR = 1 << 1, DL = 1 << 2, DR = 1 << 3,
    };
    public RopeEscapeDirFlags ropeEscapeDir;
    public int reversalSkillType;
    public int reversalRateType;
    public PrimarySkillStrength primarySkillStrength;

    public WrestlerAnmData[] anmData;

    /// <summary>
    /// Adds up dispFrm over every entry of the chosen animation's form list. For example, forms
    /// shown for 4, 6 and 2 frames give 12. An anm_idx outside anmData throws
    /// IndexOutOfRangeException.
    /// </summary>
    public int GetTotalAnimationFrame(int anm_idx)
    {
        WrestlerAnmData anmData = this.anmData[anm_idx];
        int animationFrame = 0;
        for (int i = 0; i < anmData.formDispList.Length; ++i)
            animationFrame += anmData.formDispList[i].dispFrm;
        return animationFrame;
    }
}

/// <summary>
/// One animation of a skill. When it is parsed, formDispList gets exactly formNum entries.
/// </summary>
public class WrestlerAnmData
{
    public int formNum;

    public int loopReturnPoint;
    public int loopReturnTo;
    public int fallTiming;

    /// <summary>
    /// Cast from a raw byte, so its values must keep their declared order.
    /// </summary>
    public enum TerrainColTypeEnum
    {
        Normal,
        FallToOutOfRing,
        _2,
        FallToOutOfRing_AnmEnd,
        _4,
    }
    public TerrainColTypeEnum terrainColType;

    /// <summary>
    /// ParseRSFData reads these once per record and assigns the same values to every animation in
    /// that record.
    /// </summary>
    public Vector2 atkColPos;
    public Vector2 atkColSize;
    public float atkColAng;

    public int hitSE;
    public int cheerLevel;

    public enum AnmStartStateEnum
    {
        NORMAL,
        GET_BACK,
        LOSSBACK,
        GET_BACK2,
        GO_ROUT,
        GET_MOUNT,
        LOSSMOUNT,
        GET_GABURI,
        LOSSGABURI,
        GET_BACKMT,
        LOSSBACKMT,
        GET_MOUNT2,
        GET_BACKMT2,
        GO_RIN,
        GO_APRON,
        GO_POST,
        USE_BREATH,
        GET_GABURI2,
        SPIYO_ON,
        CNG_GIVEUP,
        Poisoned,
    }
    public AnmStartStateEnum anmStartState;
    public enum AnmEndStateEnum
    {
        NORMAL,
        PIYO,
        CHIDORI1,
        FURARA,
        DOWN,
        DOKU,
        DOWN_CHK,
        BB_PIYO,
        Run_TurnAtCorner,
        AUTORUN,
        AUTORUNU,
        DIGRUN,
        DIGRUNU,
        _618,
        _618U,
    }
    public AnmEndStateEnum anmEndState;

    public FormDispInfo[] formDispList;

    public WrestlerAnmData() { }
    /// <summary>
    /// Copies the scalar fields, then builds a new form array of Wmt_AnimListConst.ListDataMax + 1
    /// entries, whatever the size of the source. Each entry is built from the matching source form,
    /// so src.formDispList must have at least that many entries or the copy throws.
    /// </summary>
    public WrestlerAnmData(WrestlerAnmData src)
    {
        this.formNum = src.formNum;
        this.loopReturnPoint = src.loopReturnPoint;
        this.loopReturnTo = src.loopReturnTo;
        this.fallTiming = src.fallTiming;
        this.terrainColType = src.terrainColType;
        this.atkColPos = src.atkColPos;
        this.atkColSize = src.atkColSize;
        this.atkColAng = src.atkColAng;
        this.hitSE = src.hitSE;
        this.cheerLevel = src.cheerLevel;
        this.anmStartState = src.anmStartState;
        this.anmEndState = src.anmEndState;

        this.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
        for (int i = 0; i < this.formDispList.Length; ++i)
            this.formDispList[i] = new FormDispInfo(src.formDispList[i]);
    }

    /// <summary>
    /// Each form's centerPos is added to the ones before it, so the result is the running total up
    /// to and including form_idx. For example, (2,0), (3,-1) and (-1,4) give (4,3) for form 2.
    /// </summary>
    public Vector2 CalcAbsoluteCenterPos(int form_idx)
    {
        Vector2 abs_center_pos = Vector2.zero;
        for (int i = 0; i <= form_idx; ++i)
            abs_center_pos += this.formDispList[i].centerPos;
        return abs_center_pos;
    }
}

/// <summary>
/// One timed pose within an animation. It holds its placement, its timing, its draw-priority bits
/// and the parts to draw.
/// </summary>
public class FormDispInfo
{
    public Vector2 centerPos;
    public int formIdx;
    public int partsNum;
    public Vector2 formOfsPos;
    public int dispFrm;
    public int formPri;
    public SpecialPriProcessEnum ringPri;
    public int dir_LR;
    public int dir_UD;
    public int altitude;
    public MatchSEEnum seID;
    public int seLevel;
    public int effectID;
    public int ringVibration;
    public enum FormDispFlags
    {
        None = 0,
        Flip_V = 1 << 0,
        Cheers = 1 << 1,
        SeverLinkAnm = 1 << 2,
        TackleCheck = 1 << 3,
        SuicideCheck = 1 << 4,
        AttackCheck = 1 << 5,
        DamageCkeck = 1 << 6,
        StrikingAtkCheck = 1 << 7,
        Flip_H = 1 << 8,
        IndependentPriGroup = 1 << 9,
        FormDispMode_InRing = 1 << 10,
        FormDispMode_OutOfRing = 1 << 11,
    }
    public FormDispFlags flags;

    public FormPartsData[] formPartsList;

    public FormDispInfo() { }
    public FormDispInfo(FormDispInfo src) { this.Set(src); }

    /// <summary>
    /// Copies the scalar fields and builds a new parts array rather than sharing the source's
    /// array. The loop reads a fixed 20 entries, so src.formPartsList needs at least 20 elements or
    /// it throws IndexOutOfRangeException.
    /// </summary>
    public void Set(FormDispInfo src)
    {
        this.centerPos = src.centerPos;
        this.formIdx = src.formIdx;
        this.partsNum = src.partsNum;
        this.formOfsPos = src.formOfsPos;
        this.dispFrm = src.dispFrm;
        this.formPri = src.formPri;
        this.ringPri = src.ringPri;
        this.dir_LR = src.dir_LR;
        this.dir_UD = src.dir_UD;
        this.altitude = src.altitude;
        this.seID = src.seID;
        this.effectID = src.effectID;
        this.ringVibration = src.ringVibration;
        this.flags = src.flags;
        this.ringVibration = src.ringVibration;
        this.seLevel = src.seLevel;
        this.formPartsList = new FormPartsData[20];
        for (int i = 0; i < 20; ++i)
        {
            this.formPartsList[i] = new FormPartsData(src.formPartsList[i]);
        }
    }
}
