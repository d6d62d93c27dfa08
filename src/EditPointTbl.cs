/*
 * Totals the edit-point cost of a WrestlerParam. Each special ability setting is mapped to a cost
 * through its own lookup table, and the first 12 entries of atkParam and defParam are added on
 * top. Each setting is clamped to its table's range before indexing, so an out-of-range value
 * costs the same as the nearest end of the table instead of throwing. The tables are private and
 * are read only by CalcEditPointSum.
 */
using UnityEngine;

public static class EditPointTbl {
	/// <summary>
	/// Index is the criticalType value; 0 costs nothing and the highest type costs 30.
	/// </summary>
	static int[] EditPoint_Critical = new int[]{
		0,
		20,
		20,
		25,
		30,
		30
	};
	/// <summary>
	/// Cost per specialSkill value: 0 for 0, 15 for values 1–12, 25 for 13–17 and 35 for 18–21.
	/// </summary>
	static int[] EditPoint_SpecialSkill = new int[]{
		 0,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		15,
		25,
		25,
		25,
		25,
		25,
		35,
		35,
		35,
		35,
	};
	/// <summary>
	/// Shared by the hp, bp and sp recovery levels, so each of the three costs 0, 6 or 12.
	/// </summary>
	static int[] EditPoint_Recovery = new int[]{
		0,
		6,
		12,
	};
	/// <summary>
	/// Likewise shared by the three bleeding recovery levels.
	/// </summary>
	static int[] EditPoint_RecoveryBleeding = new int[]{
		0,
		3,
		6,
	};
	/// <summary>
	/// Shared by all four endurance values: neck, arm, waist and leg.
	/// </summary>
	static int[] EditPoint_Endurance = new int[]{
		0,
		2,
		5,
	};
	static int[] EditPoint_WalkSpeed = new int[]{
		 0,
		 2,
		 6,
		12,
		20,
	};
	static int[] EditPoint_CornerActType = new int[]{
		0,
		2,
		4,
	};
	static int[] EditPoint_CornerAscendSpeed = new int[]{
		0,
		1,
		2,
		3,
		4,
	};
	/** 特殊能力値ポイント算出 **/
	public static int CalcEditPointSum( WrestlerParam wp ){
		int sum = 0;
		int i;
		// Clamping means a criticalType of 9 reads index 5 and adds 30, while a negative value
		// reads index 0 and adds 0.
		i = Mathf.Clamp( (int)wp.criticalType, 0, EditPoint_Critical.Length -1);
		sum += EditPoint_Critical[ i ];
		i = Mathf.Clamp( (int)wp.specialSkill, 0, EditPoint_SpecialSkill.Length -1);
		sum += EditPoint_SpecialSkill[ i ];
		i = Mathf.Clamp( wp.hpRecovery, 0, EditPoint_Recovery.Length -1);
		sum += EditPoint_Recovery[ i ];
		i = Mathf.Clamp( wp.hpRecovery_Bleeding, 0, EditPoint_RecoveryBleeding.Length -1);
		sum += EditPoint_RecoveryBleeding[ i ];
		i = Mathf.Clamp( wp.bpRecovery, 0, EditPoint_Recovery.Length -1);
		sum += EditPoint_Recovery[ i ];
		i = Mathf.Clamp( wp.bpRecovery_Bleeding, 0, EditPoint_RecoveryBleeding.Length -1);
		sum += EditPoint_RecoveryBleeding[ i ];
		i = Mathf.Clamp( wp.spRecovery, 0, EditPoint_Recovery.Length -1);
		sum += EditPoint_Recovery[ i ];
		i = Mathf.Clamp( wp.spRecovery_Bleeding, 0, EditPoint_RecoveryBleeding.Length -1);
		sum += EditPoint_RecoveryBleeding[ i ];
		i = Mathf.Clamp( wp.defNeck, 0, EditPoint_Endurance.Length -1);
		sum += EditPoint_Endurance[ i ];
		i = Mathf.Clamp( wp.defArm, 0, EditPoint_Endurance.Length -1);
		sum += EditPoint_Endurance[ i ];
		i = Mathf.Clamp( wp.defWaist, 0, EditPoint_Endurance.Length -1);
		sum += EditPoint_Endurance[ i ];
		i = Mathf.Clamp( wp.defLeg, 0, EditPoint_Endurance.Length -1);
		sum += EditPoint_Endurance[ i ];
		i = Mathf.Clamp( wp.walkSpeed, 0, EditPoint_WalkSpeed.Length -1);
		sum += EditPoint_WalkSpeed[ i ];
		i = Mathf.Clamp( (int)wp.cornerPostActType, 0, EditPoint_CornerActType.Length -1);
		sum += EditPoint_CornerActType[ i ];
		i = Mathf.Clamp( wp.upDownSpeed, 0, EditPoint_CornerAscendSpeed.Length -1);
		sum += EditPoint_CornerAscendSpeed[ i ];

		// These entries are added as they are, with no table or clamp, so each point costs one
		// edit point; both arrays must hold at least 12 entries.
		for( i = 0; i<12; i++ ){
			sum += wp.atkParam[i];
		}
		for( i = 0; i<12; i++ ){
			sum += wp.defParam[i];
		}

		return sum;
	}
	
}
