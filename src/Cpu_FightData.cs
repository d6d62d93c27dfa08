/*
 * Supplies the numbers and random move choice that a computer-controlled fight uses. Most methods
 * map one wrestler field to a multiplier or point value through fixed tables or threshold chains.
 * Get_AttackMove is the one stateful path: it refills the static move_all_list from the wrestler's
 * skill slots, sizes the pick from the special skill's edit point and durability, lets
 * Set_Random_MoveList build move_list, then draws one move from it. Because both lists are static
 * and rebuilt on every call, Set_Random_MoveList needs Get_AttackMove to fill move_all_list first.
 */
using UnityEngine;
using System.Collections.Generic;


public class Cpu_FightData : MonoBehaviour {

	/// <summary>
	/// Rows are edit-point bands from Get_EditPoint_Num (0 to 17), and columns are wrestler ranks
	/// (0 to 5). The last column of each row is 100 times the row index plus 100.
	/// </summary>
	private static int[,] fight_point = new int[18, 6]{

												{ 90,  92,  93,  94,  95, 100},	//0
												{180, 184, 186, 188, 190, 200},	//1
												{270, 276, 279, 282, 285, 300},	//2
												{360, 368, 372, 376, 380, 400},	//3
												{450, 460, 465, 470, 475, 500},	//4
												{540, 552, 558, 564, 570, 600},	//5
												{630, 644, 651, 658, 665, 700},	//6
												{720, 736, 744, 752, 760, 800},	//7
												{810, 828, 837, 846, 855, 900},	//8
												{900, 920, 930, 940, 950,1000},	//9
												{990,1012,1023,1034,1045,1100},	//10
												{1080,1104,1116,1128,1140,1200},	//11
												{1170,1196,1209,1222,1235,1300},	//12
												{1260,1288,1302,1316,1330,1400},	//13
												{1350,1380,1395,1410,1425,1500},	//14
												{1440,1472,1488,1504,1520,1600},	//15
												{1530,1564,1581,1598,1615,1700},	//16
												{1620,1656,1674,1692,1710,1800}	//17
											};

	/// <summary>
	/// Row is picked by the special skill's edit point (0, 15, 25, 35), column 0 when durability is
	/// above 100 and column 1 otherwise.
	/// </summary>
	private static int[,] move_list_table = new int[,]{
													{72,42},	//0
													{60,36},	//1
													{48,30},	//2
													{36,24}		//3
												  };

	private static List<SkillID> move_list;
	private static List<SkillID> move_all_list;

	public static int Get_FightPoint(Cpu_FightWrestler wrestler)
	{
		int ep_num		= Get_EditPoint_Num(wrestler.EP);
		// Example: EP 75 falls in band 2, and rank column 0 then gives 270.
		float point		= (float)fight_point[ep_num, (int)wrestler.param.wrestlerRank];
			
		return (int)point;
	}

	private static int Get_EditPoint_Num(int ep)
	{
		// Negative EP also lands in band 0, and anything above 360 lands in band 17.
		if(ep < 31)			return 0;	//0~30
		else if(ep < 61)	return 1;	//31~60
		else if(ep < 81)	return 2;	//61~80
		else if(ep < 101)	return 3;	//81~100
		else if(ep < 121)	return 4;	//101~120
		else if(ep < 141)	return 5;	//121~140
		else if(ep < 161)	return 6;	//141~160
		else if(ep < 181)	return 7;	//161~180
		else if(ep < 201)	return 8;	//181~200
		else if(ep < 221)	return 9;	//201~220
		else if(ep < 241)	return 10;	//221~240
		else if(ep < 261)	return 11;	//241~260
		else if(ep < 281)	return 12;	//261~280
		else if(ep < 301)	return 13;	//281~300
		else if(ep < 321)	return 14;	//301~320
		else if(ep < 341)	return 15;	//321~340
		else if(ep < 361)	return 16;	//341~360
		return 17;
	}

	private static int Get_SpecialSkill_Ep(WrestlerParam param)
	{
		SkillEditOption[] item	= Skill_List.GetInst().GetSkillEditOptions(SkillMenuItem.SpecialSkill);
		return item[(int)param.specialSkill].point;
	}

	/// <summary>
	/// Edit points other than 0, 15, 25 and 35 match no case and give 0. Example: ep 15 with
	/// durability 50 picks column 1, so the result is 36.
	/// </summary>
	private static int Get_Skill_Max(int ep, float durable)
	{
		int num	= 0;
		int type= 0;
		
		if(durable > 100f){
			type = 0;	//無事
		}else{
			type = 1;	//流血・ケガ
		}

		switch(ep){
		case 0:		num	= move_list_table[0, type];	//ep=0
					break;

		case 15:	num = move_list_table[1, type];	//ep=15
					break;

		case 25:	num = move_list_table[2, type];	//ep=25
					break;

	    case 35:	num = move_list_table[3, type];	//ep=35
					break;
		}
		return num;
	}

	private static void Set_Random_MoveList(WrestlerParam param, float durable, int max)
	{
		move_list = new List<SkillID>();

		//スキルスロットに指定したわざ取得
		for(int i = 0; i < param.skillAttr.Length; ++i){
			// Slots marked SpecialMove are always taken. Other non-empty slots are taken only when
			// durability is 100 or less, and each taken skill is removed from move_all_list so the
			// random fill cannot pick it again.
			if(param.skillAttr[i] == SkillSlotAttr.None) continue;

			if(param.skillAttr[i] == SkillSlotAttr.SpecialMove){
				move_list.Add(param.skillSlot[i]);
				move_all_list.Remove(param.skillSlot[i]);

			}else{
				if(durable > 100f)continue;		//怪我・流血のみ取得
				
				move_list.Add(param.skillSlot[i]);
				move_all_list.Remove(param.skillSlot[i]);
			}
		}

		// Random.Range with int arguments excludes the upper bound, so num is a valid index into
		// the remaining pool. Nothing is added when the slot pass already reached max.
		while(move_list.Count < max){
			int num = UnityEngine.Random.Range(0, move_all_list.Count);
			move_list.Add(move_all_list[num]);
			move_all_list.RemoveAt(num);

		}
	}

	public static SkillInfo Get_AttackMove(Cpu_FightWrestler wrestler, float durable)
	{
		// The pool starts as every skill slot, duplicates included. Remove in Set_Random_MoveList
		// drops only one copy per taken slot.
		move_all_list = new List<SkillID>();
		move_all_list.AddRange(wrestler.param.skillSlot);

		int ep					= Get_SpecialSkill_Ep(wrestler.param);
		int max_num				= Get_Skill_Max(ep, durable);

		Set_Random_MoveList(wrestler.param, durable, max_num);

		int rnd					= UnityEngine.Random.Range(0, move_list.Count);
		SkillInfo skillInfo		= SkillInfoManager.inst.GetSkillInfo(move_list[rnd]);

		return skillInfo;
	}

	public static float Get_JointDamege(Cpu_FightWrestler wrestler)
	{
		float point			= 0f;

		point	+= wrestler.HP_Neck;
		point	+= wrestler.HP_Arm;
		point	+= wrestler.HP_Waist;
		point	+= wrestler.HP_Leg;
		point	/= 4f;

		// HP values are scaled against 65535. Example: an average of 32767 gives about 49.999
		// percent, which is below 50, so the result is 0.91.
		float percent		= point / 65535f * 100f;
		return Get_Joint_DM_Point(percent);
	}

	private static float Get_Joint_DM_Point(float percent)
	{
		if(percent < 10f)	return 0.75f;
		if(percent < 20f)	return 0.81f;
		if(percent < 35f)	return 0.88f;
		if(percent < 50f)	return 0.91f;
		if(percent < 65f)	return 0.94f;
		if(percent < 80f)	return 0.97f;
		return 1.0f;
	}

	/// <summary>
	/// Each type keeps 1.00 until its first count threshold and 0.94 until its second; the second
	/// threshold is 1.6 times the first. Any type above 2 uses the 175/280 pair. Example: type 1 at
	/// count 120 gives 0.94.
	/// </summary>
	private static float Get_Lowest_BreathPoint(int type, int count)
	{
		if(type == 0){
			if(count < 35)		return 1.00f;
			if(count < 56)		return 0.94f;
			return 0.88f;
		}else if(type == 1){
			if(count < 105)		return 1.00f;
			if(count < 168)		return 0.94f;
			return 0.88f;
		}else if(type == 2){
			if(count < 140)		return 1.00f;
			if(count < 224)		return 0.94f;
			return 0.88f;
		}else{
			if(count < 175)		return 1.00f;
			if(count < 280)		return 0.94f;
			return 0.88f;
		}
	}

	public static float Get_BreathPoint(Cpu_FightWrestler wrestler, int move_count)
	{
		int type = 0;

		// While bleeding, the recovery grade maps to types 0 to 2 rather than 1 to 3, so the drop
		// starts at a lower move count. Grades outside 0 to 2 keep type 0.
		if(wrestler.flg_blood){
			switch(wrestler.param.bpRecovery_Bleeding){
			case 0:	type = 0;	break;	// F
			case 1:	type = 1;	break;	// T
			case 2:	type = 2;	break;	// B
			}
			return Get_Lowest_BreathPoint(type, move_count);
		}

		switch (wrestler.param.bpRecovery){
		case 0:	type = 1;	break;	// F
		case 1:	type = 2;	break;	// T
		case 2:	type = 3;	break;	// B
		}
		return Get_Lowest_BreathPoint(type, move_count);
	}

	/// <summary>
	/// Grades outside 0 to 2 return 0. The bleeding range 1.13 to 0.88 is narrower than the normal
	/// range 1.25 to 0.75.
	/// </summary>
	public static float Get_MentalStrength(Cpu_FightWrestler wrestler)
	{
		float point = 0f;

		if(wrestler.flg_blood){
			switch(wrestler.param.spRecovery_Bleeding){
			case 0:	point = 1.13f;	break;	// F
			case 1:	point	= 1.00f;	break;	// T
			case 2:	point	= 0.88f;	break;	// B
			}
			return point;
		}

		switch(wrestler.param.spRecovery){
      	case 0:	point = 1.25f;	break;	// F
        case 1:	point = 1.0f;	break;	// T
        case 2:	point = 0.75f;	break;	// B
      	}
      	return point;
	}

	/// <summary>
	/// Any value other than 0 or 1 is treated as grade B.
	/// </summary>
	private static float Get_Parts(int parts_def)
	{
		if(parts_def == 0)	return 1.25f;	// F
		if(parts_def == 1)	return 1.0f;	// T
		return 0.75f;						// B
	}

	/// <summary>
	/// type 0 is neck, 1 arm, 2 waist and 3 leg; any other type returns 0.
	/// </summary>
	public static float Get_PartsDamege(Cpu_FightWrestler wrestler, int type)
	{
		float point = 0f;
		switch(type){
		case 0:
			point = Get_Parts(wrestler.param.defNeck);
			break;
		case 1:
			point = Get_Parts(wrestler.param.defArm);
			break;
		case 2:
			point = Get_Parts(wrestler.param.defWaist);
			break;
		case 3:
			point = Get_Parts(wrestler.param.defLeg);
			break;
		}
		return point;
	}

	/// <summary>
	/// Bleeding gives 1 to 3 and normal play gives 2 to 4, one point lower per grade while
	/// bleeding. Grades outside 0 to 2 return 0.
	/// </summary>
	public static int Get_RecoveryPoint(Cpu_FightWrestler wrestler)
	{
		int		point	= 0;
		
		if(wrestler.flg_blood){
			switch(wrestler.param.hpRecovery_Bleeding){
			case 0:		point = 1;		break;  // ＦＴ　Ｔ
			case 1:		point = 2;		break; 	// Ｂ　　Ｔ
			case 2:		point = 3;		break; 	// ＴＢ　Ｔ
			}
			return point;
		}

		switch(wrestler.param.hpRecovery){  
	      case 0:		point = 2;		break; 	// F
	      case 1:		point = 3;		break; 	// T
	      case 2:		point = 4;		break; 	// B
	      }
		return point;
	}




	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
