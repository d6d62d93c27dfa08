/// <summary>
/// Shares values 0 to 21 with SkillMenuItem, then keeps one row per voice, Voice_n at 22 + n,
/// giving 27 entries with no Exit row; Invalid is -1.
/// </summary>
public enum SkillMenuRaw{
WrestlerRank=0,
CharismaRank=1,
FightStyle=2,
ReversalType=3,
CriticalType=4,
SpecialSkill=5,
HPRecovery=6,
HPpRecovery_Bleeding=7,
BPRecovery=8,
BPRecovery_Bleeding=9,
SPRecovery=10,
SPRecovery_Bleeding=11,
ExchangeOfStriking=12,
DefNeck=13,
DefArm=14,
DefWaist=15,
DefLeg=16,
WalkSpeed=17,
CornerPostActType=18,
UpDownSpeed=19,
WeaponLotTbl=20,
ThemeMusic=21,
Voice_0=22,
Voice_1=23,
Voice_2=24,
Voice_3=25,
Voice_4=26,
Num=27,
Invalid=-1,
}
