/*
 * Serializable data for a wrestler: its parameters, its story growth state, and the edit record
 * that bundles them with appearance. Each Set copies another instance field by field into the
 * receiver, writing array contents into arrays the receiver already owns. Clone builds a new
 * instance whose field initializers create those arrays before Set fills them. WrestlerParam can
 * also total its attack and defence points and check its voice types against
 * WrestlerVoiceInfoManager.
 */
using System.Collections.Generic;

[System.Serializable]
public class WrestlerParam
{
    /// <summary>
    /// Length of voiceType and voiceID, and the number of voice slots IsEquipDLCVoice checks.
    /// </summary>
    public const int VoiceNum = 10;
    public const int ValidVoiceNum = 5;

    public int ver;
    public int sortingOrder;
    public WeightClassEnum weightClass;
    public bool isReverseNameDispOrder;
    public string name1;
    public string name2;
    public string nickName;
    public string nameDelimiter;
    public CountryEnum country;
    public int height;
    public int weight;
    public int birthYear;
    public int birthMonth;
    public int birthDay;
    public int groupID;
    public FightStyleEnum fightStyle;
    public ReversalTypeEnum reversalType;
    public SexEnum sex;
    public RankEnum wrestlerRank;
    public RankEnum charismaRank;
    public FavoriteWeapon weaponLotTbl;
    public int hpRecovery;
    public int hpRecovery_Bleeding;
    public int bpRecovery;
    public int bpRecovery_Bleeding;
    public int spRecovery;
    public int spRecovery_Bleeding;
    public int defNeck;
    public int defArm;
    public int defWaist;
    public int defLeg;
    public int walkSpeed;
    public int upDownSpeed;
    public CornerPostActTypeEnum cornerPostActType;
    public CriticalTypeEnum criticalType;
    public bool exchangeOfStriking;
    /// <summary>
    /// Set copies into these arrays with CopyTo, which throws when the destination is shorter than
    /// the source. The arrays of src must therefore not exceed the lengths given here (10, 12 and
    /// 91).
    /// </summary>
    public WrestlerVoiceTypeEnum[] voiceType = new WrestlerVoiceTypeEnum[VoiceNum];
    public int[] voiceID = new int[VoiceNum];
    public ThemeMusicID themeMusic;
    public SpecialSkillEnum specialSkill;
    public int[] atkParam = new int[12];
    public int[] defParam = new int[12];
    /// <summary>
    /// skillSlot, skillAttr and skillVoice all have 91 entries.
    /// </summary>
    public SkillID[] skillSlot = new SkillID[91];
    public SkillSlotAttr[] skillAttr = new SkillSlotAttr[91];
    public int[] skillVoice = new int[91];
    public AIParam aiParam = new AIParam();
    public uint flags;

    public WrestlerParam()
    {
    }

    /// <summary>
    /// Strings and scalar fields are assigned directly. Array contents are copied, so this object
    /// keeps its own arrays, and aiParam is filled through its own Set rather than replaced.
    /// </summary>
    public void Set(WrestlerParam src)
    {
        ver = src.ver;
        sortingOrder = src.sortingOrder;
        weightClass = src.weightClass;
        isReverseNameDispOrder = src.isReverseNameDispOrder;
        name1 = src.name1;
        name2 = src.name2;
        nickName = src.nickName;
        nameDelimiter = src.nameDelimiter;
        country = src.country;
        height = src.height;
        weight = src.weight;
        birthYear = src.birthYear;
        birthMonth = src.birthMonth;
        birthDay = src.birthDay;
        groupID = src.groupID;
        fightStyle = src.fightStyle;
        reversalType = src.reversalType;
        sex = src.sex;
        wrestlerRank = src.wrestlerRank;
        charismaRank = src.charismaRank;
        weaponLotTbl = src.weaponLotTbl;
        hpRecovery = src.hpRecovery;
        hpRecovery_Bleeding = src.hpRecovery_Bleeding;
        bpRecovery = src.bpRecovery;
        bpRecovery_Bleeding = src.bpRecovery_Bleeding;
        spRecovery = src.spRecovery;
        spRecovery_Bleeding = src.spRecovery_Bleeding;
        defNeck = src.defNeck;
        defArm = src.defArm;
        defWaist = src.defWaist;
        defLeg = src.defLeg;
        walkSpeed = src.walkSpeed;
        upDownSpeed = src.upDownSpeed;
        cornerPostActType = src.cornerPostActType;
        criticalType = src.criticalType;
        exchangeOfStriking = src.exchangeOfStriking;
        themeMusic = src.themeMusic;
        src.voiceType.CopyTo(voiceType, 0);
        src.voiceID.CopyTo(voiceID, 0);
        specialSkill = src.specialSkill;
        src.atkParam.CopyTo(atkParam, 0);
        src.defParam.CopyTo(defParam, 0);
        src.skillSlot.CopyTo(skillSlot, 0);
        src.skillAttr.CopyTo(skillAttr, 0);
        src.skillVoice.CopyTo(skillVoice, 0);
        aiParam.Set(src.aiParam);
        flags = src.flags;
    }

    public WrestlerParam Clone()
    {
        // The new instance's initializers allocate its arrays and aiParam, which Set then fills
        // from this object.
        WrestlerParam clonedParam = new WrestlerParam();
        clonedParam.Set(this);
        return clonedParam;
    }

    /// <summary>
    /// Adds the 12 attack and 12 defence entries; with all of them at 9, the result is 24 × 9 =
    /// 216.
    /// </summary>
    public int CalcSumOfAtkAndDefPoint()
    {
        int sum = 0;
        for (int i = 0; i < 12; i++)
        {
            sum += atkParam[i];
        }
        for (int i = 0; i < 12; i++)
        {
            sum += defParam[i];
        }
        return sum;
    }

    /// <summary>
    /// Stops at the first voice type whose info exists and whose dlc is not Invalid, and skips
    /// types the manager does not know. WrestlerVoiceInfoManager.inst must already have been
    /// assigned by its Awake.
    /// </summary>
    public bool IsEquipDLCVoice()
    {
        for (int i = 0; i < VoiceNum; i++)
        {
            WrestlerVoiceInfo info = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(voiceType[i]);
            if (info != null && info.dlc != DLCEnum.Invalid)
            {
                return true;
            }
        }
        return false;
    }
}

[System.Serializable]
public class StoryWrestlerGrowthInfo
{
    public int hpRecovery;
    public int hpRecovery_Bleeding;
    public int bpRecovery;
    public int bpRecovery_Bleeding;
    public int spRecovery;
    public int spRecovery_Bleeding;
    public int defNeck;
    public int defArm;
    public int defWaist;
    public int defLeg;
    public int walkSpeed;
    public int upDownSpeed;
    public CornerPostActTypeEnum cornerPostActType;
    /// <summary>
    /// One flag per critical type (6) and per special skill (22); the constructor marks entry 0 of
    /// each.
    /// </summary>
    public bool[] criticalType = new bool[6];
    public bool[] specialSkill = new bool[22];
    public int skillUnlockPhase;

    public StoryWrestlerGrowthInfo()
    {
        // set initial value for special skills and critical types
        criticalType[0] = true;
        specialSkill[0] = true;
    }
}

[System.Serializable]
public class EditWrestlerData
{
    public int ver;  //!< Data version	
    public WrestlerID editWrestlerID;
    public WrestlerParam wrestlerParam = new WrestlerParam();
    public int editPoint;
    public string criticalMoveName;
    public byte[] texCacheID = new byte[16];
    public bool invalidateTexCache = false; // this flag is used if cache id is conflict in two wrestlers
    public string ThemeMusic_Filename = string.Empty; // custom theme music file path (with filename)
    public WrestlerAppearanceData appearanceData = new WrestlerAppearanceData(); // customizable parameters
    public bool isStoryWrestler = false;    // if this is a story wrestler
    public StoryWrestlerGrowthInfo storyWrestlerGrowthInfo = new StoryWrestlerGrowthInfo();	// if isStoryWrestler is true,  this growth info is valid

    public EditWrestlerData()
    {
        // New records take the version stored at index 4 of SaveData.ChunkDataVerList. Set
        // overwrites it with src.ver, so a Clone keeps the source's version.
        ver = SaveData.ChunkDataVerList[4];
    }

    /// <summary>
    /// Growth info is copied field by field into the existing storyWrestlerGrowthInfo instead of
    /// sharing the source's object. texCacheID needs a source of at most 16 bytes for CopyTo.
    /// </summary>
    public void Set(EditWrestlerData src)
    {
        ver = src.ver;
        editWrestlerID = src.editWrestlerID;
        wrestlerParam.Set(src.wrestlerParam);
        editPoint = src.editPoint;
        criticalMoveName = src.criticalMoveName;
        ThemeMusic_Filename = src.ThemeMusic_Filename;
        src.texCacheID.CopyTo(texCacheID, 0);
        invalidateTexCache = src.invalidateTexCache;
        appearanceData.Set(src.appearanceData);
        isStoryWrestler = src.isStoryWrestler;
        storyWrestlerGrowthInfo.hpRecovery = src.storyWrestlerGrowthInfo.hpRecovery;
        storyWrestlerGrowthInfo.hpRecovery_Bleeding = src.storyWrestlerGrowthInfo.hpRecovery_Bleeding;
        storyWrestlerGrowthInfo.bpRecovery = src.storyWrestlerGrowthInfo.bpRecovery;
        storyWrestlerGrowthInfo.bpRecovery_Bleeding = src.storyWrestlerGrowthInfo.bpRecovery_Bleeding;
        storyWrestlerGrowthInfo.spRecovery = src.storyWrestlerGrowthInfo.spRecovery;
        storyWrestlerGrowthInfo.spRecovery_Bleeding = src.storyWrestlerGrowthInfo.spRecovery_Bleeding;
        storyWrestlerGrowthInfo.defNeck = src.storyWrestlerGrowthInfo.defNeck;
        storyWrestlerGrowthInfo.defArm = src.storyWrestlerGrowthInfo.defArm;
        storyWrestlerGrowthInfo.defWaist = src.storyWrestlerGrowthInfo.defWaist;
        storyWrestlerGrowthInfo.defLeg = src.storyWrestlerGrowthInfo.defLeg;
        storyWrestlerGrowthInfo.walkSpeed = src.storyWrestlerGrowthInfo.walkSpeed;
        storyWrestlerGrowthInfo.upDownSpeed = src.storyWrestlerGrowthInfo.upDownSpeed;
        storyWrestlerGrowthInfo.cornerPostActType = src.storyWrestlerGrowthInfo.cornerPostActType;
        // Both loops run to the receiver's array lengths (6 and 22), so the source arrays must be
        // at least that long.
        for (int i = 0; i < storyWrestlerGrowthInfo.criticalType.Length; i++)
        {
            storyWrestlerGrowthInfo.criticalType[i] = src.storyWrestlerGrowthInfo.criticalType[i];
        }
        for (int i = 0; i < storyWrestlerGrowthInfo.specialSkill.Length; i++)
        {
            storyWrestlerGrowthInfo.specialSkill[i] = src.storyWrestlerGrowthInfo.specialSkill[i];
        }
        storyWrestlerGrowthInfo.skillUnlockPhase = src.storyWrestlerGrowthInfo.skillUnlockPhase;
    }

    public EditWrestlerData Clone()
    {
        EditWrestlerData editWrestlerData = new EditWrestlerData();
        editWrestlerData.Set(this);
        return editWrestlerData;
    }
}
