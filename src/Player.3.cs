using UnityEngine;

/// <summary>
/// The part of the player that runs the match: its state machine over PlStateEnum on the skill
/// data, hits, damage, stamina and down time, and the members MatchMain, MatchMisc, the Referee,
/// the AI and the cut scenes call.
/// </summary>
public partial class Player : MonoBehaviour
{
	/// <summary>
	/// Status flags 2 (Player.Status2).
	/// </summary>
	[System.Flags]
	public enum Status2Flags
	{
		None = 0,
		WREQUEST = 0x1,		///< 技をかけられる要求
	}

	/// <summary>
	/// Moves whose hits are counted for each player (PlayerMatchResult.skillHitCnt, 91 slots), which
	/// the cut scenes and the announcer read.
	/// </summary>
	public enum SkillID
	{
		Lariat_S,
		Lariat_L,
		DropKick_S,
		DropKick_L,
		DDT_S,
		DDT_L,
		SlamerCannonball_S,
		SlamerCannonball_L,
		GiantSwing_S,
		GiantSwing_L,
		F5_S,
		F5_L,
		JumpSomasault_S,
		JumpSomasault_L,
		JumpSomasault_IG_S,
		JumpSomasault_IG_L,
		ToppingToe_S,
		ToppingToe_L,
		ToppingToe_IG_S,
		ToppingToe_IG_L,
		Urakenchop_S,
		TrioArtemisPro_D,
		TrioArtemisPro_L,
		SidewaysPileDriver,
		AxeBombeyStroker,
		KneeAttack_L_Normal,
		DashChop_L,
		DashChop_H,
		KneeAttack_U_C,
		KneeAttack_Pro_H_C,
		RetherLariat_C,
		JumpKickPro_L,
		DrivingHead_L,
		SplashMontange_L,
		Avalanche_D,
		Golden_Net,
		Hell_Flame,
		Hell_Flame_Kick,
		Hell_Flame_2,
		Final_Hell_Flame,
		Final_Atomic_Heat,
		Max
	}
}
