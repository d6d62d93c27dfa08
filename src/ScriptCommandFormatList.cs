/*
 * Describes the keyword form of each cut-scene script command. One table maps a command word to a
 * ScriptCommandFormat listing, by operand position, which operand slot of
 * CutSceneScriptCommandData each operand fills, and two smaller tables turn operand keywords into
 * PlayerControllerKind and HitSkillKind values. Each lookup catches a failed dictionary access and
 * returns a fallback, NoControl, Grapple_L or null, so an unknown or null keyword does not throw
 * to the caller.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptCommandFormat{
	/// <summary>
	/// Seven operand positions; DispMessage and DispMissionBrief put their two strings at positions
	/// 5 and 6, with Null in the positions between.
	/// </summary>
	public const int OperandMax = 7;

	public CutSceneScriptCommand command;
	public ScriptOperandKind[] operandKind = new ScriptOperandKind[ OperandMax ];

	/// <summary>
	/// Positions not passed stay Null, so a command with no operands needs only its enum value.
	/// </summary>
	public ScriptCommandFormat( CutSceneScriptCommand cmd, 
								ScriptOperandKind op0 = ScriptOperandKind.Null, ScriptOperandKind op1 = ScriptOperandKind.Null,
	                           	ScriptOperandKind op2 = ScriptOperandKind.Null, ScriptOperandKind op3 = ScriptOperandKind.Null,
	                           	ScriptOperandKind op4 = ScriptOperandKind.Null, ScriptOperandKind op5 = ScriptOperandKind.Null,
	                           	ScriptOperandKind op6 = ScriptOperandKind.Null ){
		command = cmd;
		operandKind[0] = op0;
		operandKind[1] = op1;
		operandKind[2] = op2;
		operandKind[3] = op3;
		operandKind[4] = op4;
		operandKind[5] = op5;
		operandKind[6] = op6;
	}
}

public class ScriptCommandFormatList {
	
	//オペランドキーワードを enum PlayerControllerKind (Player.cs) にする
	private static Dictionary<string,PlayerControllerKind> OpTbl_PlayerControllerKind = new Dictionary<string, PlayerControllerKind>(){
		{ "NoControl",		PlayerControllerKind.NoControl},
		{ "Pad",			PlayerControllerKind.Pad },
		{ "AI",				PlayerControllerKind.AI },
		{ "Tutorial",		PlayerControllerKind.Tutorial },
		{ "NetCom",			PlayerControllerKind.NetCom },
	};
	/// <summary>
	/// A missing or null keyword falls back to NoControl, because the lookup's exception is caught.
	/// </summary>
	public static PlayerControllerKind ParseOp_PlayerControllerKind( string txt ){
		PlayerControllerKind kind = PlayerControllerKind.NoControl;
		try {
			kind = OpTbl_PlayerControllerKind[ txt ];
		} catch {
		}
		return kind;
	}

	//オペランドキーワードを enum HitSkillKind.cs にする
	private static Dictionary<string,HitSkillKind> OpTbl_HitSkillKind = new Dictionary<string, HitSkillKind>(){
		{"Grapple_L", 						HitSkillKind.Grapple_L},
		{"Grapple_M", 						HitSkillKind.Grapple_M},
		{"Grapple_H", 						HitSkillKind.Grapple_H},
		{"DownAttack", 						HitSkillKind.DownAttack},
		{"Pinfall", 						HitSkillKind.Pinfall},
		{"RunAttack", 						HitSkillKind.RunAttack},
		{"Counter", 						HitSkillKind.Counter},
		{"DiagonalAttack", 					HitSkillKind.DiagonalAttack},
		{"CornerGrapple", 					HitSkillKind.CornerGrapple},
		{"AvalancheAttack", 				HitSkillKind.AvalancheAttack},
		{"CornerGrapple_B_U", 				HitSkillKind.CornerGrapple_B_U},
		{"CornerGrapple_B_LR", 				HitSkillKind.CornerGrapple_B_LR},
		{"CornerGrapple_B_D", 				HitSkillKind.CornerGrapple_B_D},
		{"CornerGrapple_B_LRD", 			HitSkillKind.CornerGrapple_B_LRD},
		{"CornerDive_Down", 				HitSkillKind.CornerDive_Down},
		{"CornerDive_Stand", 				HitSkillKind.CornerDive_Stand},
		{"RunAttack_ForcedRunningOpponent", HitSkillKind.RunAttack_ForcedRunningOpponent},

	};
	
	public static HitSkillKind ParseOp_HitSkillKind( string txt ){
		// Unknown keywords become Grapple_L, so a misspelled kind gives a command that waits for a
		// light grapple hit.
		HitSkillKind kind = HitSkillKind.Grapple_L;
		try {
			kind = OpTbl_HitSkillKind[ txt ];
		} catch {
		}
		return kind;
	}

	/// <summary>
	/// Keys are the command words, and each format's positions give the operand order;
	/// WaitGrappleSkillHit, for example, takes a player number, a hit kind and three labels, which
	/// pair with the success, penalty and opponent-hit branches the controller reads from
	/// op_JumpDest.
	/// </summary>
	private static Dictionary<string,ScriptCommandFormat> ScriptCommandFormat = new Dictionary<string, ScriptCommandFormat>(){
		{"Start",					new ScriptCommandFormat( CutSceneScriptCommand.Start ) },
		{"End",						new ScriptCommandFormat( CutSceneScriptCommand.End ) },
		{"ExitMatch",				new ScriptCommandFormat( CutSceneScriptCommand.ExitMatch ) },
		{"Wait",					new ScriptCommandFormat( CutSceneScriptCommand.Wait, ScriptOperandKind.Int0 ) },
		{"LoopStart",				new ScriptCommandFormat( CutSceneScriptCommand.LoopStart, ScriptOperandKind.Int0 ) },
		{"LoopEnd",					new ScriptCommandFormat( CutSceneScriptCommand.LoopEnd ) },
		{"Jump",					new ScriptCommandFormat( CutSceneScriptCommand.Jump, ScriptOperandKind.Label0 ) },
		{"DispMessage",				new ScriptCommandFormat( CutSceneScriptCommand.DispMessage, ScriptOperandKind.Int0, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.String0, ScriptOperandKind.String1 ) },
		{"DispMissionBrief",		new ScriptCommandFormat( CutSceneScriptCommand.DispMissionBrief, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.Null, ScriptOperandKind.String0, ScriptOperandKind.String1 ) },
		{"HideMissionBrief",		new ScriptCommandFormat( CutSceneScriptCommand.HideMissionBrief ) },
		{"SetPlayerController",		new ScriptCommandFormat( CutSceneScriptCommand.SetPlayerController, ScriptOperandKind.Int0, ScriptOperandKind.PlayerControllerKind_Int1 ) },
		{"SetPlayerPos",			new ScriptCommandFormat( CutSceneScriptCommand.SetPlayerPos, ScriptOperandKind.Int0, ScriptOperandKind.Float0, ScriptOperandKind.Float1 ) },
		{"SetTutorialPlayerHomePos",new ScriptCommandFormat( CutSceneScriptCommand.SetTutorialPlayerHomePos, ScriptOperandKind.Int0, ScriptOperandKind.Float0, ScriptOperandKind.Float1 ) },
		{"SetPlayerImmortal",		new ScriptCommandFormat( CutSceneScriptCommand.SetPlayerImmortal, ScriptOperandKind.Int0, ScriptOperandKind.Int1 ) },
		{"SetPlayerHPSP",			new ScriptCommandFormat( CutSceneScriptCommand.SetPlayerHPSP, ScriptOperandKind.Int0, ScriptOperandKind.Int1, ScriptOperandKind.Int2 ) },
		{"PlayerAction",			new ScriptCommandFormat( CutSceneScriptCommand.PlayerAction ) },
		{"WaitSkillHit",			new ScriptCommandFormat( CutSceneScriptCommand.WaitSkillHit, ScriptOperandKind.Int0, ScriptOperandKind.HitSkillKind_Int1 ) },
		{"WaitGrappleSkillHit",		new ScriptCommandFormat( CutSceneScriptCommand.WaitGrappleSkillHit, ScriptOperandKind.Int0, ScriptOperandKind.HitSkillKind_Int1, ScriptOperandKind.Label0, ScriptOperandKind.Label1, ScriptOperandKind.Label2 ) },
		{"PlayVoice",				new ScriptCommandFormat( CutSceneScriptCommand.PlayVoice, ScriptOperandKind.Int0, ScriptOperandKind.Int1 ) },
		{"TutorialClear",			new ScriptCommandFormat( CutSceneScriptCommand.TutorialClear ) },
	};
	/// <summary>
	/// Returns null for an unknown command word, so a caller has to check the result before using
	/// it.
	/// </summary>
	public static ScriptCommandFormat GetScriptCommandFormat( string cmd ){
		ScriptCommandFormat fmt = null;
		try {
			fmt =  ScriptCommandFormat[ cmd ];
		} catch {
		}
		return fmt;
	}
	
}
