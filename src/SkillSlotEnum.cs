/// <summary>
/// Numbers 91 move slots, 0 to 90: standing, running and counter 0–10, dives and striking exchanges
/// 11–25, front grapples 26–38, back 39–46, down attacks and falls 47–59, corner grapple, avalanche
/// and apron 60–66, mount, face lock and back mount 67–78, platoons 79–84, performances 85–90.
/// Front grapple button b (X 0, A 1, B 2) starts at 26 + 4b with U, LR, D at +1, +2, +3, so
/// Grapple_B_LR is 36; Invalid is -1.
/// </summary>
public enum SkillSlotEnum{
Stand_X=0,
Stand_A=1,
Stand_B_LR=2,
Stand_B=3,
Stand_XA=4,
Run_X=5,
Run_A=6,
Run_B=7,
Counter_X=8,
Counter_A=9,
Counter_B=10,
Diagonal=11,
DiagonalCombo=12,
DiagonalAtk_Center=13,
RunAndDiveToOutOfRing=14,
DiveFromNearRopeToOutOfRing=15,
DiveFromApronToInsideRing=16,
RunFlyStand=17,
RunFlyDown=18,
CornerDive_X=19,
CornerDive_A=20,
CornerDive_B=21,
CornerDive_XA=22,
DiveFromTopOfCage=23,
ExchangeOfStriking=24,
ExchangeOfStriking_Finish=25,
Grapple_X=26,
Grapple_X_U=27,
Grapple_X_LR=28,
Grapple_X_D=29,
Grapple_A=30,
Grapple_A_U=31,
Grapple_A_LR=32,
Grapple_A_D=33,
Grapple_B=34,
Grapple_B_U=35,
Grapple_B_LR=36,
Grapple_B_D=37,
Grapple_XA=38,
Back_X=39,
Back_A=40,
Back_B=41,
Back_B_UD=42,
Back_B_LR=43,
Back_XA=44,
BackGrappleReversal_X=45,
BackGrappleReversal_A=46,
RunDown_B=47,
UDownAtkHead_A=48,
UDownAtkHead_B=49,
UDownAtkFoot_A=50,
UDownAtkFoot_B=51,
DDownAtkHead_A=52,
DDownAtkHead_B=53,
DDownAtkFoot_A=54,
DDownAtkFoot_B=55,
UFallHead=56,
UFallFoot=57,
DFallHead=58,
DFallFoot=59,
CornerGrapple_B_U=60,
CornerGrapple_B_LR=61,
CornerGrapple_B_D=62,
AvalancheReversal_Front=63,
AvalancheReversal_Back=64,
ApronGrappleInRing=65,
ApronGrappleOutOfRing=66,
MountAtk_X=67,
MountAtk_A=68,
MountAtk_B=69,
MountReversal=70,
FaceLock_X=71,
FaceLock_A=72,
FaceLock_B=73,
FaceLockReversal=74,
BackMount_X=75,
BackMount_A=76,
BackMount_B=77,
BackMountReversal=78,
Front2Platoon=79,
Front3Platoon=80,
Back2Platoon=81,
Back3Platoon=82,
Corner2Platoon=83,
Corner3Platoon=84,
Performance_Enter=85,
Performance_1=86,
Performance_2=87,
Performance_3=88,
Performance_4=89,
ExchangeOfStriking_Performance=90,
Num=91,
Invalid=-1,
}
