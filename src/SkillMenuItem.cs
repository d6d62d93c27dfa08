/// <summary>
/// Numbers 33 skill menu rows, 0 to 32, splitting each of five voices into VoiceType_n at 22 + 2n
/// and VoiceID_n one above; Exit is 32 and Invalid -1.
/// </summary>
public enum SkillMenuItem{
WrestlerRank=0,
CharismaRank=1,
FightStyle=2,
ReversalType=3,
CriticalType=4,
SpecialSkill=5,
HPRecovery=6,
HPRecovery_Bleeding=7,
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
VoiceType_0=22,
VoiceID_0=23,
VoiceType_1=24,
VoiceID_1=25,
VoiceType_2=26,
VoiceID_2=27,
VoiceType_3=28,
VoiceID_3=29,
VoiceType_4=30,
VoiceID_4=31,
Exit=32,
Num=33,
Invalid=-1,
}
