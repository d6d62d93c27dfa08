/*
 * Holds a static table that describes every skill slot, plus a lookup that turns a SkillSlotEnum
 * value into its row. Each row pairs a Japanese and an English label with a weapon attack kind, a
 * scale value built as a multiple of Define.KILO, a primary strength grade, a damage modifier
 * group and the pad input for the slot. GetSkillSlotData casts the enum to an int, checks it
 * against the table length and indexes the array. So the row order of SkillSlotDataTbl is the only
 * thing that binds each enum value to its data. Nothing is loaded at run time; the static field
 * initializer builds the whole table before the class is first used.
 */
using System;
using System.Linq;

using UnityEngine;

/// <summary>
/// 統合型スロットデータマネージャクラス
/// </summary>
public class SkillSlotDataMan {

	/// <summary>
	/// スロットデータ取得
	/// </summary>
	public static SkillSlotData GetSkillSlotData(SkillSlotEnum slot) {
		// Both ends are rejected. A negative value cast into the enum fails the first test, and a
		// value at or past the table length fails the second, so a slot one past the last row
		// returns null instead of throwing IndexOutOfRangeException. The comparison with 0
		// compiles because C# lets the literal zero convert to any enum type.
		if(slot < 0 || (int)slot >= SkillSlotDataTbl.Length) {
			// Callers must handle null for out-of-range slots; this method does not throw for a
			// bad slot value.
			return null;
		}
        // Returns the row object held in the shared array, not a copy, so any change a caller
        // makes to it is seen by every later lookup of the same slot. Position n serves the enum
        // value whose integer is n: slot value 3 yields the fourth row, the standing big attack
        // without a direction, and value 2 yields the same attack with ←→.
        return SkillSlotDataTbl[(int)slot];
	}



    /// <summary>
    /// Row order is the key: inserting, removing or reordering a row shifts the data served for
    /// every later enum value, so rows must stay in step with SkillSlotEnum. Inputs are built by
    /// OR-ing PadBtnEnum flags, so Atk_H | Dir_LR means the big attack plus left or right, and
    /// Atk_L | Atk_M means the small and medium buttons together. A row given 0 has no button
    /// bound. Variants of one move, such as front grapple small with ↑, ←→ or ↓, share the other
    /// fields and differ only in that input. The KILO multiple runs from 0 for the performance rows
    /// up to 4 for the ring-exit, run-up turnbuckle, corner grapple and avalanche rows. The field
    /// is public and not readonly, so code elsewhere can replace the array or its rows.
    /// </summary>
    public static SkillSlotData[] SkillSlotDataTbl = new SkillSlotData[]{
        new SkillSlotData( "立ち(小技)", "Standing (SML)", WeaponAtkEnum.Thrust, Define.KILO, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "立ち(中技)", "Standing (MED)", WeaponAtkEnum.SideBlow, Define.KILO, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "立ち(大技)+←→", "Standing (BIG)+←→", WeaponAtkEnum.Swing,  Define.KILO*1.5f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "立ち(大技)", "Standing (BIG)", WeaponAtkEnum.Swing,  Define.KILO*1.5f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "立ち(小技)+(中技)", "Standing (SML)+(MED)", WeaponAtkEnum.Swing,  Define.KILO*1.5f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_L | PadBtnEnum.Atk_M ),
        new SkillSlotData( "走り(小技)", "Running (SML)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "走り(中技)", "Running (MED)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "走り(大技)", "Running (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "カウンター(小技)", "Counter (SML)", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "カウンター(中技)", "Counter (MED)", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "カウンター(大技)", "Counter (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "対角線串刺し(大技)", "Post (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "連続串刺し", "Post (Double Team)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "対角線中央(大技)", "Corner-to-Center Attack (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "走り場外(大技)", "Running to Outside the Ring (BIG)", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "ロープ際場外(大技)", "Rope Slingshot Outside the Ring (BIG)", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "場外エプロンから内(大技)", "Rope Slingshot from\nApron to Inside of Ring (BIG)", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "駆登り飛び（立）(小技)", "Run Up Turnbuckle (Standing) (SML)", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "駆登り飛び（寝）(中技)", "Run Up Turnbuckle (Down) (MED)", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "ポスト飛び(小技)", "Jump onto Post (SML)", WeaponAtkEnum.None, Define.KILO*3.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "ポスト飛び(中技)", "Jump onto Post (MED)", WeaponAtkEnum.None, Define.KILO*3.5f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "ポスト飛び(大技)", "Jump onto Post (BIG)", WeaponAtkEnum.None, Define.KILO*3.5f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "ポスト飛び(小技)+(中技)", "Jump onto Post (SML)+(MED)", WeaponAtkEnum.None, Define.KILO*3.5f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_L | PadBtnEnum.Atk_M ),
        new SkillSlotData( "金網コーナー飛び", "Dive from Top of Cage", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "打撃応酬", "Strike Contest", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, 0 ),
        new SkillSlotData( "決め打撃", "Combo Clincher", WeaponAtkEnum.None, Define.KILO*3f, PrimarySkillStrength.L, SlotDamageMdfType.None, 0 ),
        new SkillSlotData( "組み(小技)", "Front Grapple (SML)", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_L ),
        new SkillSlotData( "組み(小技)+↑", "Front Grapple (SML)+↑", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_L | PadBtnEnum.Dir_U ),
        new SkillSlotData( "組み(小技)+←→", "Front Grapple (SML)+←→", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_L | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "組み(小技)+↓", "Front Grapple (SML)+↓", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_L | PadBtnEnum.Dir_D ),
        new SkillSlotData( "組み(中技)", "Front Grapple (MED)", WeaponAtkEnum.None, Define.KILO*2.5f, PrimarySkillStrength.M, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_M ),
        new SkillSlotData( "組み(中技)+↑", "Front Grapple (MED)+↑", WeaponAtkEnum.None, Define.KILO*2.5f, PrimarySkillStrength.M, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_M | PadBtnEnum.Dir_U ),
        new SkillSlotData( "組み(中技)+←→", "Front Grapple (MED)+←→", WeaponAtkEnum.None, Define.KILO*2.5f, PrimarySkillStrength.M, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_M | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "組み(中技)+↓", "Front Grapple (MED)+↓", WeaponAtkEnum.None, Define.KILO*2.5f, PrimarySkillStrength.M, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_M | PadBtnEnum.Dir_D ),
        new SkillSlotData( "組み(大技)", "Front Grapple (BIG)", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_H ),
        new SkillSlotData( "組み(大技)+↑", "Front Grapple (BIG)+↑", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_H | PadBtnEnum.Dir_U ),
        new SkillSlotData( "組み(大技)+←→", "Front Grapple (BIG)+←→", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_H | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "組み(大技)+↓", "Front Grapple (BIG)+↓", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_H | PadBtnEnum.Dir_D ),
        new SkillSlotData( "組み(小技)+(中技)", "Front Grapple (SML)+(MED)", WeaponAtkEnum.None, Define.KILO*3f, PrimarySkillStrength.H, SlotDamageMdfType.FrontGrapple, PadBtnEnum.Atk_L | PadBtnEnum.Atk_M ),
        new SkillSlotData( "バック(小技)", "Back Grapple (SML)", WeaponAtkEnum.None, Define.KILO*1f, PrimarySkillStrength.L, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バック(中技)", "Back Grapple (MED)", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.M, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_M ),
        new SkillSlotData( "バック(大技)", "Back Grapple (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_H ),
        new SkillSlotData( "バック(大技)+↑↓", "Back Grapple (BIG)+↑↓", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_H | PadBtnEnum.Dir_U ),
        new SkillSlotData( "バック(大技)+←→", "Back Grapple (BIG)+←→", WeaponAtkEnum.None, Define.KILO*3, PrimarySkillStrength.H, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_H | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "バック(小技)+(中技)", "Back Grapple (SML)+(MED)", WeaponAtkEnum.None, Define.KILO*3f, PrimarySkillStrength.H, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_L | PadBtnEnum.Atk_M ),
        new SkillSlotData( "バック返し(小技)", "Back Counter (SML)", WeaponAtkEnum.None, Define.KILO*1f, PrimarySkillStrength.L, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バック返し(中技)", "Back Counter (MED)", WeaponAtkEnum.None, Define.KILO*1f, PrimarySkillStrength.M, SlotDamageMdfType.BackGrapple, PadBtnEnum.Atk_M ),
        new SkillSlotData( "走りダウン(大技)", "Running at Downed Opponent (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "仰向け頭(中技)", "Opponent Down -\nFace Up, Near Head (MED)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "仰向け頭(大技)", "Opponent Down -\nFace Up, Near Head (BIG)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "仰向け足(中技)", "Opponent Down -\nFace Up, Near Legs (MED)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "仰向け足(大技)", "Opponent Down -\nFace Up, Near Legs (BIG)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "うつ伏せ頭(中技)", "Opponent Down -\nFace Down, Near Head (MED)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "うつ伏せ頭(大技)", "Opponent Down -\nFace Down, Near Head (BIG)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "うつ伏せ足(中技)", "Opponent Down -\nFace Down, Near Legs (MED)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "うつ伏せ足(大技)", "Opponent Down -\nFace Down, Near Legs (BIG)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "仰向け頭(押込)", "Drop - Face Up, Near Head (PIN)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Fall ),
        new SkillSlotData( "仰向け足(押込)", "Drop - Face Up, Near Legs (PIN)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Fall ),
        new SkillSlotData( "うつ伏せ頭(押込)", "Drop - Face Down,\nNear Head (PIN)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Fall ),
        new SkillSlotData( "うつ伏せ足(押込)", "Drop - Face Down,\nNear Legs (PIN)", WeaponAtkEnum.None, Define.KILO*1.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Fall ),
        new SkillSlotData( "コーナー組み(大技)+↑", "Corner Grapple (BIG)+↑", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H | PadBtnEnum.Dir_U ),
        new SkillSlotData( "コーナー組み(大技)+←→", "Corner Grapple (BIG)+←→", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H | PadBtnEnum.Dir_LR ),
        new SkillSlotData( "コーナー組み(大技)+↓", "Corner Grapple (BIG)+↓", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_H | PadBtnEnum.Dir_D ),
        new SkillSlotData( "雪崩前返し", "Front Avalanche Setup Counter", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "雪崩後返し", "Back Avalanche Setup Counter", WeaponAtkEnum.None, Define.KILO*4f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "対エプロン組み", "Inside Apron Grapple", WeaponAtkEnum.None, Define.KILO*3.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "場外エプロン組み", "Outside Apron Grapple", WeaponAtkEnum.None, Define.KILO*3.25f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "ガード攻撃(小技)", "Guard Position (MMA) (SML)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "ガード攻撃(中技)", "Guard Position (MMA) (MED)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "ガード攻撃(大技)", "Guard Position (MMA) (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "ガード返し", "Guard Position Counter (MMA)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "がぶり攻撃(小技)", "Mount Position (MMA) (SML)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "がぶり攻撃(中技)", "Mount Position (MMA) (MED)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "がぶり攻撃(大技)", "Mount Position (MMA) (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "がぶり返し", "Mount Position Counter (MMA)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バックマウント攻撃(小技)", "Back Mount Position (MMA) (SML)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バックマウント攻撃(中技)", "Back Mount Position (MMA) (MED)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.M, SlotDamageMdfType.None, PadBtnEnum.Atk_M ),
        new SkillSlotData( "バックマウント攻撃(大技)", "Back Mount Position (MMA) (BIG)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.H, SlotDamageMdfType.None, PadBtnEnum.Atk_H ),
        new SkillSlotData( "バックマウント返し", "Back Mount Position Counter (MMA)", WeaponAtkEnum.None, Define.KILO*2f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "フロントツープラトン", "Double Team - Front Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "フロントスリープラトン", "Triple Team - Front Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バックツープラトン", "Double Team - Back Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "バックスリープラトン", "Triple Team - Back Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "コーナーツープラトン", "Double Team - Corner Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "コーナースリープラトン", "Triple Team - Front Grapple", WeaponAtkEnum.None, Define.KILO*1.5f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Atk_L ),
        new SkillSlotData( "入場パフォーマンス", "Entrance Ramp Performance", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Performance1 ),
        new SkillSlotData( "パフォーマンス １", "Taunt/Performance 1", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Performance1 ),
        new SkillSlotData( "パフォーマンス ２", "Taunt/Performance 2", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Performance2 ),
        new SkillSlotData( "パフォーマンス ３", "Taunt/Performance 3", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Performance3 ),
        new SkillSlotData( "パフォーマンス ４", "Taunt/Performance 4", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, PadBtnEnum.Performance4 ),
        new SkillSlotData( "決めパフォーマンス", "Coup De Grace Taunt", WeaponAtkEnum.None, Define.KILO*0f, PrimarySkillStrength.L, SlotDamageMdfType.None, 0 )
    };
}
