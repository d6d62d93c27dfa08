/*
 * Picks pad input for special situations in a match: returning to the ring, escape-only cage
 * matches, chained "priority acts" after a skill hits, the ringside second, over-the-top-rope
 * checks, front headlock walking, tag-partner standby and the stage. Each method writes its
 * decision into the shared fields padOn (held direction) and padPush (pressed button), or starts
 * an AI act through the SetAIAct helpers. For priority acts, ProcessPriorityAct scans the AI
 * parameter slots and filters them with IsLotPriorityAct. It then starts an act through
 * TryToDoPriorityAct, which stores currentPriAct. EndPriAct clears currentPriAct, and
 * ResetCheckedPriAct clears the per-slot marks. MoveToOutOfRing reads its target area from
 * aiActPrm, so callers assign aiActPrm before calling it.
 */
using System;
using Rewired;
using UnityEngine;

/// <summary>
/// プレイヤーコントローラー(AI)
/// </summary>
public partial class PlayerController_AI : PlayerController
{
	// AI コマンドで帰還する
	private bool TryToReturnToRing()
	{
		// While isPinfallDef is set, this returns false and leaves padOn untouched.
		if (PlObj.isPinfallDef) return false;

		// 外からの判定
		bool ringDirCheck = Ring.inst.IsInsideAroundRing(PlObj.PlPos, 1.0f/24.0f);

		// 進む方向決定
		bool ringCheck = false;
		// Each quadrant is split by the lines y = ±x ± 3.53. Outside that band the AI steps along
		// one axis; inside it the AI moves diagonally toward the center. For example, in LU at
		// (-1, 5), y = 5 is greater than 1 + 3.53 = 4.53, so Dir_D is chosen. An area outside
		// these four cases leaves padOn as it was.
		switch (area_InRhombus) 
		{
		case AreaEnum.LU:
			if (PlObj.PlPos.y > -PlObj.PlPos.x + 3.53f) {
				padOn = PadBtnEnum.Dir_D;
			} else if (PlObj.PlPos.y < -PlObj.PlPos.x - 3.53f) {
				padOn = PadBtnEnum.Dir_R;
			} else {
				padOn = PadBtnEnum.Dir_RD;
				if (ringDirCheck) ringCheck = true;
			}
			break;
		case AreaEnum.RU:
			if (PlObj.PlPos.y > PlObj.PlPos.x + 3.53f) {
				padOn = PadBtnEnum.Dir_D;
			} else if (PlObj.PlPos.y < PlObj.PlPos.x - 3.53f) {
				padOn = PadBtnEnum.Dir_L;
			} else {
				padOn = PadBtnEnum.Dir_LD;
				if (ringDirCheck) ringCheck = true;
			}
			break;
		case AreaEnum.LD:
			if (PlObj.PlPos.y > PlObj.PlPos.x + 3.53f) {
				padOn = PadBtnEnum.Dir_R;
			} else if (PlObj.PlPos.y < PlObj.PlPos.x - 3.53f) {
				padOn = PadBtnEnum.Dir_U;
			} else {
				padOn = PadBtnEnum.Dir_RU;
				if (ringDirCheck) ringCheck = true;
			}
			break;
		case AreaEnum.RD:
			if (PlObj.PlPos.y > -PlObj.PlPos.x + 3.53f) {
				padOn = PadBtnEnum.Dir_L;
			} else if (PlObj.PlPos.y < -PlObj.PlPos.x - 3.53f) {
				padOn = PadBtnEnum.Dir_U;
			} else {
				padOn = PadBtnEnum.Dir_LU;
				if (ringDirCheck) ringCheck = true;
			}
			break;
		}

		// True only when the diagonal branch was taken and IsInsideAroundRing, with a margin of
		// 1/24, also agreed.
		return ringCheck;
	}

	// AIコマンドで帰還する(柵内から帰還する　柵外から帰還する)
	private void FromApronToRing()
	{
		// The area is read once so that the DirKey_ToInside lookup below uses the same value as
		// the triangle test.
		AreaEnum area = area_InRhombus;
		float sx, ex;
		// Upper and lower triangles use different pairs of apron octagon values. sx is the first
		// value lowered by 1/3, and ex is the second raised by 1/3.
		if (MatchMisc.IsArea_UpperTriangles(area_InRhombus)) {
			sx = Ring.inst.ApronCol_Octagon.y1 - 1.0f/3.0f;
			ex = Ring.inst.ApronCol_Octagon.y2 + 1.0f/3.0f;
		} else {
			sx = Ring.inst.ApronCol_Octagon.y3 - 1.0f/3.0f;
			ex = Ring.inst.ApronCol_Octagon.y4 + 1.0f/3.0f;
		}

		// At or above sx the AI holds down, and at or below ex it holds up. Only between the two
		// bounds does it push toward the interior and press Atk_M. When the bounds overlap, the
		// first test wins.
		if (PlObj.PlPos.y >= sx) {
			padOn = PadBtnEnum.Dir_D;
		} else if (PlObj.PlPos.y <= ex) {
			padOn = PadBtnEnum.Dir_U;
		} else {
			padOn = MatchData.DirKey_ToInside[(int)area];
			padPush = PadBtnEnum.Atk_M;
		}
	}

	// ケージマッチ用の行動判定
	private bool Process_CageDeathMatch()
	{
		// 対象を取得
		Player objTarget = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );
		// These settings gate the whole method. Outside a cage ring with the OnlyEscape condition
		// it returns false, so the usual logic runs.
		MatchSetting setting = GlobalWork.inst.MatchSetting;
		VenueSetting venueSetting = Ring.inst.venueSetting;

		if ( venueSetting.ringKind != RingKind.Cage )
			return false;

		if( setting.VictoryCondition != VictoryConditionEnum.OnlyEscape )
			return false;

		// リング内のエリア
		AreaEnum myArea = area_InRhombus;

		// ターゲットのリング内のエリア
		AreaEnum tgtArea = Ring.inst.GetColAreaInRhombus_AroundRing( objTarget.PlPos );

		// 自分がリングの外にいる
		if ( PlObj.Zone == ZoneEnum.OutOfRing )
		{
			// 組み合っていて動きが止まっていたら攻撃
			if (	PlObj.State == PlStateEnum.Grapple 
				&&	PlObj.penaltyTime == 0
				&&	PlObj.animator.isAnmPause
				)
			{
				// On the floor outside the ring this branch always claims the frame. It presses
				// Atk_L only while grappling with no penalty time and a paused animation.
				padPush = PadBtnEnum.Atk_L;
			}
			return true;
		}

		// 自分がリング
		if ( PlObj.Zone == ZoneEnum.InRing 
			&& objTarget.Zone == ZoneEnum.InRing
			&& (int)PlObj.State <= (int)PlStateEnum.AttackDamage
		)
		{
			// ターゲット倒れている
			if ( objTarget.State == PlStateEnum.Down_FaceUp 
				|| objTarget.State == PlStateEnum.Down_FaceDown)
			{
				// ターゲットはもがいている
				if ( IsTryToEscapeFromCage())
				{
					// aiActPrm holds the AI's own area, so MoveToOutOfRing heads for the rope on
					// its own side.
					aiActPrm = (int)myArea;

					// 外へ移動
					MoveToOutOfRing();

					return true;
				}
			}

		}

		// 自分がリング かつターゲットが使用領域外にいる 
		if ( PlObj.Zone == ZoneEnum.InRing 
			&&(	objTarget.Zone == ZoneEnum.Apron 
				|| objTarget.Zone == ZoneEnum.InsideCage 
				|| objTarget.Zone == ZoneEnum.OutsideCage
				|| objTarget.Zone == ZoneEnum.OnCageCornerTop
		))
		{
			if ( (int)PlObj.State <= (int)PlStateEnum.AttackDamage )
			{
				// Here the target's area is used instead, so the AI follows the target out. The
				// method returns true even when the state is too high to move, which blocks other
				// logic this frame.
				aiActPrm = (int)tgtArea;

				// 外へ移動
				MoveToOutOfRing();
			}
			return true;
		}

		// 自分がエプロン
		if ( PlObj.Zone == ZoneEnum.Apron )
		{
			// ターゲットがリング上 or エプロン or リング隅、ケージ外側
			if ( objTarget.Zone == ZoneEnum.InRing 
				|| objTarget.Zone == ZoneEnum.Apron
				|| objTarget.Zone == ZoneEnum.OnCageCornerTop
				|| objTarget.Zone == ZoneEnum.OutsideCage
			)
			{
				if ( (int)PlObj.State <= (int)PlStateEnum.AttackDamage )
				{

					// The AI pushes outward from its own area and presses Atk_L.
					padOn = MatchData.DirKey_ToOutside[ (int)myArea ];
					padPush = PadBtnEnum.Atk_L;
				}
				return true;
			}
			else
			// ターゲットがケージ内 かつ自分とターゲットが同じ領域にいる
			if ( objTarget.Zone == ZoneEnum.InsideCage 
				&& myArea == tgtArea
			)
			{
				// Atk_H is pressed only while the target's current form has the DamageCkeck flag
				// set and the AI's state is no higher than AttackDamage.
				FormDispInfo targetFormDispInfo = objTarget.animator.GetCurrentFormDispInfo();

				// ターゲットがダメージを受け付ける 
				if ( (targetFormDispInfo.flags & FormDispInfo.FormDispFlags.DamageCkeck) != 0
					&& (int)PlObj.State <= (int)PlStateEnum.AttackDamage )
				{
					padOn = MatchData.DirKey_ToOutside[ (int)myArea ];
					padPush = PadBtnEnum.Atk_H;
				}
				return true;
			}
		}

		// 自分がケージ内
		if ( PlObj.Zone == ZoneEnum.InsideCage )
		{
			// Inside the cage the AI always holds up. Atk_M is pressed only once it is hanging on
			// or moving along the net and the top-edge hit flag is set.
			padOn = PadBtnEnum.Dir_U;
			padPush = PadBtnEnum.None;

			// ホールド中 or 移動中なら攻撃
			if ( PlObj.State == PlStateEnum.HangOnNet || PlObj.State == PlStateEnum.MoveOnNet )
			{
				// ケージの上端に達している
				if ( (PlObj.cageHitFlags & Player.CageHitFlags.HitTopEdge) != 0 )
				{
					padPush = PadBtnEnum.Atk_M;
				}
			}
			
			return true;
		}
		// 自分がケージ外
		if ( PlObj.Zone == ZoneEnum.OutsideCage )
		{
			// This mirrors the inside-cage branch: the AI holds down and presses Atk_M when it
			// reaches the bottom edge.
			padOn = PadBtnEnum.Dir_D;
			padPush = PadBtnEnum.None;

			// ホールド中 or 移動中なら攻撃
			if ( PlObj.State == PlStateEnum.HangOnNet || PlObj.State == PlStateEnum.MoveOnNet )
			{
				// ケージの下端に達している
				if ( (PlObj.cageHitFlags & Player.CageHitFlags.HitBottomEdge) != 0 )
				{
					padPush = PadBtnEnum.Atk_M;
				}
			}
			return true;
		}

		// Reached when no zone branch claimed the frame, for example when both players are in the
		// ring and the target is standing.
		return false;
	}

	// 外へ移動する
	private void	MoveToOutOfRing()
	{
		// outCheck is true when the octagon edge test, with a 1/48 margin, hits at the current
		// position.
		bool outCheck = Ring.inst.TestCollision_OctagonEdge_InRing( 1.0f/48.0f, PlObj.PlPos );

		// aiActPrm must hold an AreaEnum value. When touching the edge, two y thresholds choose a
		// sidestep along the rope, for example LU with y = 4.0 > 3.7916665 gives Dir_L. Otherwise
		// the AI moves diagonally outward. Atk_L fires only when area_InOctagon equals the
		// requested area. Values outside the four areas leave padOn unchanged.
		switch( (AreaEnum)aiActPrm )
		{
		case AreaEnum.LU:
			if ( outCheck )
			{
				if ( PlObj.PlPos.y > 3.7916665f )			// LD方向ロープ
				{
					padOn = PadBtnEnum.Dir_L;
				}
				else
				if ( PlObj.PlPos.y < 0.6666666f )	// RD方向ロープ
				{
					padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					padOn = PadBtnEnum.Dir_LU;

					// 攻撃
					if ( (int)area_InOctagon == aiActPrm )
					{
						padPush = PadBtnEnum.Atk_L;
					}
				}
			}
			else
			{
				padOn = PadBtnEnum.Dir_LU;
			}
			break;
		case AreaEnum.RU:
			if ( outCheck )
			{
				if ( PlObj.PlPos.y < 0.6666666f )	// LD方向ロープ
				{
					padOn = PadBtnEnum.Dir_U;
				}
				else
				if ( PlObj.PlPos.y > 3.7916665f )		// RD方向ロープ
				{
					padOn = PadBtnEnum.Dir_R;
				}
				else
				{
					padOn = PadBtnEnum.Dir_RU;

					// 攻撃
					if ( (int)area_InOctagon == aiActPrm )
					{
						padPush = PadBtnEnum.Atk_L;
					}
				}
			}
			else
			{
				padOn = PadBtnEnum.Dir_RU;
			}
			break;
		case AreaEnum.LD:
			if ( outCheck )
			{
				if ( PlObj.PlPos.y < -3.9166665f )	// RU方向ロープ
				{
					padOn = PadBtnEnum.Dir_L;
				}
				else
				if ( PlObj.PlPos.y > -0.68749994f )			// LU方向ロープ
				{
					padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					padOn = PadBtnEnum.Dir_LD;

					// 攻撃
					if ( (int)area_InOctagon == aiActPrm )
					{
						padPush = PadBtnEnum.Atk_L;
					}
				}
			}
			else
			{
				padOn = PadBtnEnum.Dir_LD;
			}
			break;
		case AreaEnum.RD:
			if ( outCheck )
			{
				if ( PlObj.PlPos.y < -3.9166665f )	// LU方向ロープ
				{
					padOn = PadBtnEnum.Dir_R;
				}
				else
				if ( PlObj.PlPos.y > -0.6666666f )			// RU方向ロープ
				{
					padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					padOn = PadBtnEnum.Dir_RD;

					// 攻撃
					if ( (int)area_InOctagon == aiActPrm )
					{
						padPush = PadBtnEnum.Atk_L;
					}
				}
			}
			else
			{
				padOn = PadBtnEnum.Dir_RD;
			}
			break;
		}
	}

	// ケージマッチでもがくかどうか
	private bool IsTryToEscapeFromCage()
	{
		Player target = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );

		// flexibility / 33 is bucketed to 0–2; for example, 70 gives 2, and 99 gives 3, which is
		// clamped to 2.
		int idx = PlObj.WresParam.aiParam.flexibility / 33;
		if( idx >= 3 ){ idx = 2; }
		// Entries in etbl are 1-based, so subtracting 1 gives the shared index into hptbl, sptbl
		// and down_time_tbl.
		idx = etbl[(int)PlObj.WresParam.fightStyle,idx]-1;
		// All three must hold: the target's HP and SP are below their thresholds and its DownTime
		// is above its threshold.
		if(target.HP < hptbl[idx] && target.SP < sptbl[idx] && target.DownTime > down_time_tbl[idx])
		{
			return true;
		}

		return false;
	}

	// 「優先行動」リセット
	public void ResetCheckedPriAct()
	{
		// Exactly 41 flags are cleared, so checkedPriAct needs at least 41 entries.
		// ProcessPriorityAct reads only the first 12.
		for (int i = 0; i < 41; i++)
		{
			checkedPriAct[i] = false;
		}
	}

	// 「優先行動」を抽選する
	private bool IsLotPriorityAct( AIPriorityActEnum act )
	{
		Player target = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );
		VenueSetting setting = Ring.inst.venueSetting;

		// Acts whose case only breaks are always allowed, and so is any act not listed. The other
		// cases return false as soon as one of their preconditions fails.
		switch ( act )
		{
			case AIPriorityActEnum.Raise:
			case AIPriorityActEnum.Reverse:
			case AIPriorityActEnum.Atk_Head_M:
			case AIPriorityActEnum.Atk_Foot_M:
			case AIPriorityActEnum.Atk_Head_H:
			case AIPriorityActEnum.Atk_Foot_H:

			break;

			case AIPriorityActEnum.Fall_Head:
			case AIPriorityActEnum.Fall_Foot:
				
				// フォールが有効でなければしない
				if ( !IsEffectiveFall() )
					return false;
			break;

			case AIPriorityActEnum.RunUpDive_Stand:
			case AIPriorityActEnum.RunUpDive_Down:
				// ターゲットが倒れていない
				if ( target.State != PlStateEnum.Down_FaceDown && target.State != PlStateEnum.Down_FaceUp )
					return false;

				// ターゲットはリング内にいない
				if ( target.Zone != ZoneEnum.InRing )
					return false;

				// 技を装備していない
				{
					// PriotityActToAIOpt is indexed by act, and each category casts the value
					// differently. Here it is cast to SkillSlotEnum to check that the skill is
					// equipped.
					SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
					if ( !PlObj.mEquExistCehck( slot ) ) 
						return false;
				}
			break;

			case AIPriorityActEnum.CornerDive_L:
			case AIPriorityActEnum.CornerDive_M:
			case AIPriorityActEnum.CornerDive_H:
			case AIPriorityActEnum.CornerDive_Sp:
				// ターゲットが倒れていない
				if ( target.State != PlStateEnum.Down_FaceDown && target.State != PlStateEnum.Down_FaceUp )
					return false;

				// ターゲットはリング内にいない
				if ( target.Zone != ZoneEnum.InRing )
					return false;

				// 技を装備していない
				{
					SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
					if ( !PlObj.mEquExistCehck( slot ) ) 
						return false;
				}
			break;

			case AIPriorityActEnum.Performance_1:
			case AIPriorityActEnum.Performance_2:
			case AIPriorityActEnum.Performance_3:
			case AIPriorityActEnum.Performance_4:
			break;

			case AIPriorityActEnum.Run_X:
			case AIPriorityActEnum.Run_A:
			case AIPriorityActEnum.Run_B:
				// リング内以外では無理
				if( target.Zone != ZoneEnum.InRing )
					return false;

				// Running attacks need the target in the ring and a ring kind other than Octagon
				// or BarbedWire, but no equipment check.
				if( setting.ringKind == RingKind.Octagon )
					return false;

				if( setting.ringKind == RingKind.BarbedWire )
					return false;

				break;

			// The running down attack has the running-attack ring rules plus a downed target and
			// an equipped RunDown_B slot.
			case AIPriorityActEnum.RunDown_B:
				// ターゲットが倒れていない
				if ( target.State != PlStateEnum.Down_FaceDown && target.State != PlStateEnum.Down_FaceUp )
					return false;

				// リング内以外では無理
				if( target.Zone != ZoneEnum.InRing )
					return false;

				if( setting.ringKind == RingKind.Octagon )
					return false;

				if( setting.ringKind == RingKind.BarbedWire )
					return false;

				// 技を装備していない
				if ( !PlObj.mEquExistCehck( SkillSlotEnum.RunDown_B ) ) 
					return false;

				break;

			case AIPriorityActEnum.Grapple_X:
			case AIPriorityActEnum.Grapple_X_U:
			case AIPriorityActEnum.Grapple_X_LR:
			case AIPriorityActEnum.Grapple_X_D:
			case AIPriorityActEnum.Grapple_A:
			case AIPriorityActEnum.Grapple_A_U:
			case AIPriorityActEnum.Grapple_A_LR:
			case AIPriorityActEnum.Grapple_A_D:
			case AIPriorityActEnum.Grapple_B:
			case AIPriorityActEnum.Grapple_B_U:
			case AIPriorityActEnum.Grapple_B_LR:
			case AIPriorityActEnum.Grapple_B_D:
			case AIPriorityActEnum.Grapple_XA:
				break;

			case AIPriorityActEnum.Back_X:
			case AIPriorityActEnum.Back_A:
			case AIPriorityActEnum.Back_B:
			case AIPriorityActEnum.Back_B_UD:
			case AIPriorityActEnum.Back_B_LR:
			case AIPriorityActEnum.Back_XA:
				break;
		}

		return true;
	}

	// 優先行動を試す
	// 戻り値0:してない 1:した 2:優先行動はしてないけど他の行動をした
	private int TryToDoPriorityAct( AIPriorityActEnum act )
	{
		// Returns 0 when no dive corner is found, leaving currentPriAct unset. Returns 2 for
		// performances. Every other path returns 1, including acts not listed here, which change
		// nothing.
		switch ( act )
		{
			case AIPriorityActEnum.Raise:
			case AIPriorityActEnum.Reverse:
			case AIPriorityActEnum.Atk_Head_M:
			case AIPriorityActEnum.Atk_Foot_M:
			case AIPriorityActEnum.Atk_Head_H:
			case AIPriorityActEnum.Atk_Foot_H:
				AIOpt_Down slotatk = (AIOpt_Down)PriotityActToAIOpt[(int)act];
				// Down attacks and falls both use SetAIAct_DownAtk with 180 and true; only the
				// AIOpt_Down value taken from the table differs.
				SetAIAct_DownAtk( slotatk, 180, true );
				currentPriAct = act;
				break;

			case AIPriorityActEnum.Fall_Head:
			case AIPriorityActEnum.Fall_Foot:
				AIOpt_Down slotfall = (AIOpt_Down)PriotityActToAIOpt[(int)act];
				SetAIAct_DownAtk( slotfall, 180, true );
				currentPriAct = act;
				break;

			case AIPriorityActEnum.RunUpDive_Stand:
			case AIPriorityActEnum.RunUpDive_Down:
			{
				SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
				SkillData skillData = PlObj.GetSkillData_Equip( slot, 0 );

				// ターゲットの後ろのリングサイドコーナーの向き
				int targetPlayerIndex = PlObj.TargetPlIdx;
				// Returning 0 before currentPriAct is assigned lets ProcessPriorityAct keep
				// scanning the remaining slots.
				CornerPostEnum diveCorner = GetDiveCorner_LR( targetPlayerIndex, skillData );
				if ( diveCorner == CornerPostEnum.Unknown )
				{
					// 「優先行動」ではない行動を試す
					return 0;
				}

				if ( act == AIPriorityActEnum.RunUpDive_Stand ) {
					SetAIAct_RunUpDive_Stand( diveCorner );
				}
				else {
					SetAIAct_RunUpDive_Down( diveCorner );
				}
				currentPriAct = act;
				break;
			}

			case AIPriorityActEnum.CornerDive_L:
			case AIPriorityActEnum.CornerDive_M:
			case AIPriorityActEnum.CornerDive_H:
			case AIPriorityActEnum.CornerDive_Sp:
			{
				SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
				SkillData skillData = PlObj.GetSkillData_Equip( slot, 0 );

				// ターゲットにコーナーダイブする
				CornerPostEnum dir;
				// When the AI is already on a corner post, the dive uses that post, PostPos, and
				// skips the corner search.
				if ( PlObj.State == PlStateEnum.OnCornerPost )
				{
					dir = PlObj.PostPos;		// コーナーポストの上ならダイブ変更
				}
				else
				{
					dir = GetDiveCorner( PlObj.TargetPlIdx, skillData );
					if ( dir == CornerPostEnum.Unknown )
					{
						// 「優先行動」ではない行動を試す
						return 0;
					}
				}

				SetAIAct_CornerDive( dir, slot, false );
				currentPriAct = act;
				break;
			}

			case AIPriorityActEnum.Performance_1:
			case AIPriorityActEnum.Performance_2:
			case AIPriorityActEnum.Performance_3:
			case AIPriorityActEnum.Performance_4:
			{
				SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
				// The button comes from PerformanceKeyTbl, indexed by the slot's offset from
				// Performance_1. currentPriAct stays Invalid, so no priority act counts as
				// running.
				padPush =PerformanceKeyTbl[(int)slot-(int)SkillSlotEnum.Performance_1];
				currentPriAct = AIPriorityActEnum.Invalid;
				return 2;
			}

			case AIPriorityActEnum.Run_X:
			case AIPriorityActEnum.Run_A:
			case AIPriorityActEnum.Run_B:
			{
				RunAtkEnum runAtk = (RunAtkEnum)PriotityActToAIOpt[(int)act];
				// Running attacks are started with 768, and so is RunDown_B below.
				SetAIAct_PriAct_RunAtk( runAtk, 768 );
				currentPriAct = act;
				break;
			}

			case AIPriorityActEnum.RunDown_B:
				SetAIAct( AIActEnum.RunDownAtk, 768 );
				currentPriAct = act;
				break;

			case AIPriorityActEnum.Grapple_X:
			case AIPriorityActEnum.Grapple_X_U:
			case AIPriorityActEnum.Grapple_X_LR:
			case AIPriorityActEnum.Grapple_X_D:
			case AIPriorityActEnum.Grapple_A:
			case AIPriorityActEnum.Grapple_A_U:
			case AIPriorityActEnum.Grapple_A_LR:
			case AIPriorityActEnum.Grapple_A_D:
			case AIPriorityActEnum.Grapple_B:
			case AIPriorityActEnum.Grapple_B_U:
			case AIPriorityActEnum.Grapple_B_LR:
			case AIPriorityActEnum.Grapple_B_D:
			case AIPriorityActEnum.Grapple_XA:
			{
				SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
				// Front grapples approach with no go-around direction and 32; back grapples below
				// use the same 32.
				SetAIAct_GoGrapple( slot, GoAroundDir.None, 32 );
				currentPriAct = act;
				break;
			}

			case AIPriorityActEnum.Back_X:
			case AIPriorityActEnum.Back_A:
			case AIPriorityActEnum.Back_B:
			case AIPriorityActEnum.Back_B_UD:
			case AIPriorityActEnum.Back_B_LR:
			case AIPriorityActEnum.Back_XA:
			{
				SkillSlotEnum slot = (SkillSlotEnum)PriotityActToAIOpt[(int)act];
				SetAIAct_GoBackGrapple( slot, 32 );
				currentPriAct = act;
				break;
			}
		}
		return 1;
	}

	// 優先行動の判定
	private bool ProcessPriorityAct()
	{
		// 現あクション中
		if ( currentPriAct != AIPriorityActEnum.Invalid ) return false;

		// リング内にいるかどうかと最終スキルチェック
		if ( PlObj.State == PlStateEnum.OnCornerPost ||
			( (int)PlObj.State <= (int)PlStateEnum.AttackDamage && PlObj.Zone == ZoneEnum.InRing )
		)
		{
			// OK
		}
		else return false;

		// ウェポン所持中
		if ( PlObj.weaponIdx >= 0 ) return false;

		// 最終スキル不明
		if ( PlObj.lastSkill == SkillSlotEnum.Invalid ) return false;
		
		// 参照
		Player target		= PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );
		// The AI parameters supply, per slot, the trigger skill, the act and the two activation
		// rates.
		AIParam param		= PlObj.WresParam.aiParam;

		//	相手がKO中
		if ( target.isKO ) return false;

		//	相手がKOカウント中
		if ( target.isKOCount ) return false;

		// The loop walks the first 12 slots in order and takes the first one that starts an act.
		int priActIdx = 0;

		// 「優先行動」を試す
		for ( priActIdx = 0 ; priActIdx < 12 ; priActIdx++ )
		{
			// 「優先行動」を抽選済みなら次へ
			if ( checkedPriAct[ priActIdx ] ) continue;

			// AI設定を参照
			AIPriorityActEnum moveAct = param.priorityAct[ priActIdx ].moveAct;

			// 相手のダメージに応じた発動確率
			DamageLevelEnum_LMH lv = GetDamageLevel_LMH( target.HP );
			// High target damage selects priorityAct_HDmg; any other level selects
			// priorityAct_LDmg. A rate of 0 or less skips the slot.
			int dmgRateHML;
			if ( lv == DamageLevelEnum_LMH.High ) {
				dmgRateHML = param.priorityAct_HDmg[ priActIdx ];
			}
			else {
				dmgRateHML = param.priorityAct_LDmg[ priActIdx ];
			}

			// 発動確率が0なら次へ
			if ( dmgRateHML <= 0 ) continue;

			// この行動に繋がる行動はしてないなら「優先行動」は無し
			if ( param.priorityAct[ priActIdx ].triggerAct != PlObj.lastSkill ) continue;

			// ヒットしている
			if ( PlObj.lastSkillHit == false ) continue;

			// 「優先行動」を抽選
			if ( IsLotPriorityAct( moveAct ) == false ) continue;

			// 抽選済み
			checkedPriAct[ priActIdx ] = true;

			// ダメージに応じた発動確率
			if ( !MatchMisc.mRate100Check( dmgRateHML ) )
				continue;

			// 「優先行動」の選択
			int retVal = TryToDoPriorityAct( moveAct );

			// 「優先行動」した
			if ( retVal > 0 ) {
				// A slot is marked checked before the percentage roll, so a failed roll uses up
				// that slot until ResetCheckedPriAct.
				Reset_HungUpCheck();
				// When TryToDoPriorityAct returns 1 an act was set, yet false is returned here.
				// Only a performance, which returns 2, yields true.
				if ( retVal == 1 )
					return false;
				else
					return true;
			}
		}

		// 「優先行動」はなし
		return false;
	}

	// 「優先行動」終了
	public void EndPriAct()
	{
		// lastSkill is cleared unless keepLastSkill was set, so the same trigger cannot chain
		// again. keepLastSkill applies only once.
		if ( !keepLastSkill ) {
			PlObj.SetLastSkill( SkillSlotEnum.Invalid );		// 未知にして次のステップで前回を踏まないようにする
		}
		keepLastSkill = false;

		// Resetting this re-enables ProcessPriorityAct, which returns early while an act is
		// current.
		currentPriAct = AIPriorityActEnum.Invalid;
	}

	// セカンドのプレイヤー判定処理 リング外であること前提
	private bool Process_Second_PrepareWeapon()
	{
		// 参照
		AIParam param		= PlObj.WresParam.aiParam;
		// Only a Heel with secondAggressiveness above 50 proceeds. The frame gate passes when
		// (frame + PlIdx*159) mod 2048 is 0; for PlIdx 1 that happens at frame 1889.
		WrestlerAlignmentEnum alignMent = PlObj.Alignment;

		//	悪役でなければ行わないフラグ
		if ( alignMent != WrestlerAlignmentEnum.Heel )
			return false;

		//	好戦的な性格でないと行わない
		if ( param.secondAggressiveness <= 50 )
			return false;

		// 判定ウェイト プレイヤー番号を足しているのは同時に判定しないため
		if ( ((MatchMain.inst.MchFrameCnt + PlObj.PlIdx * 159) & 2047) != 0 ) 
			return false;

		// ウエイポン所持
		if ( PlObj.weaponIdx >= 0 )
			return false;

		// A negative index means no weapon slot is free, and an index of 2 or more is also
		// rejected.
		int emptyIdx = WeaponMan.inst.GetEmptyWork();

		// 循環構造のデータなので使用され、空きが無い
		if ( emptyIdx < 0 )
			return false;

		// 空きが奥にあるほど(大きい数値)、誰かが使っているので出さない(循環構造のデータなので)
		if ( emptyIdx >= 2 )
			return false;

		// ウエイポン所持判定 セカンドが悪役のときのみなのでTakeTrick加味はしない
		if ( !MatchMisc.mRate100Check( param.takeWeapon ) )
			return false;

		//	武器持つAI作動
		SetAIAct( AIActEnum.PrepareWewpon, 300 );
		// The preparation act is started with 300.
		return true;
	}

	// セカンドのプレイヤー判定処理 リング外であること前提
	private bool Process_Second_DisturbReferee()
	{
		// 乱入判定を既に行っている
		if ( isAICheckedDisturb )
			return false;

		// タッググループに入っている必要がある
		if ( PlObj.WresParam.groupID <= 0 )
			return false;

		// 味方
		Player ally = null;

		// 権利を持つ味方を取得
		int hasRightIdx = PlObj.GetAllyHasRight();

		// ally stays null when no ally has the right, and the method then returns false.
		if ( hasRightIdx >= 0 )
			ally = PlayerMan.inst.GetPlObj( hasRightIdx );

		if ( ally == null )
			return false;

		// 味方が同じグループではない
		if ( PlObj.WresParam.groupID != ally.WresParam.groupID )
			return false;

		// 味方が乱入を望んでいない
		if ( !ally.IsWannaDisturb() )
			return false;

		// 味方のSPが少ない
		bool allyLowSP = false;

		// allyLowSP raises the disturbance rate below; it is set when GetParamRate of the ally's
		// SP is under 5.
		if ( MatchMisc.GetParamRate( ally.SP ) < 5.0f )
			allyLowSP = true;

		// 既に乱入している選手がいる
		if ( PlayerMan.inst.GetDisturbingPlayer() >= 0 )
			return false;

		// 攻撃していない指定フレーム数
		if ( notDisturbTime <= 2700 )
			return false;

		// 攻撃していない指定秒数
		if ( notDisturbTime_AllSecond <= 240 )
			return false;

		// 参照
		AIParam param		= PlObj.WresParam.aiParam;
		// Reached only after notDisturbTime exceeds 2700 and notDisturbTime_AllSecond exceeds 240.
		WrestlerAlignmentEnum alignMent = PlObj.Alignment;

		// 性格による乱入確率計算
		int disturbRate = 0;

		// Neutral uses aggressiveness minus 70, or minus 50 when the ally's SP is low. Heel uses
		// minus 30, or the full value. Other alignments get 0. For example, a Heel with 80 and no
		// low SP gets 50%.
		if( !allyLowSP )
		{
			if( alignMent == WrestlerAlignmentEnum.Neutral )
				disturbRate = (int)param.secondAggressiveness - 70;
			else if( alignMent == WrestlerAlignmentEnum.Heel )
				disturbRate = (int)param.secondAggressiveness - 30;
		}
		else
		{
			if( alignMent == WrestlerAlignmentEnum.Neutral )
				disturbRate = (int)param.secondAggressiveness - 50;
			else if( alignMent == WrestlerAlignmentEnum.Heel )
				disturbRate = (int)param.secondAggressiveness;
		}

		// Negative results are clamped; for example, a Neutral with 60 gives -10, which becomes 0.
		if( disturbRate < 0 ) disturbRate = 0;

		// この判定を行った
		isAICheckedDisturb = true;

		// プレイヤー判定
		if ( MatchMisc.mRate100Check( disturbRate ) )
		{
			// 乱入
			SetAIAct( AIActEnum.DisturbReferee, 300+180 );
			// 300+180 gives the disturbance act a length of 480.
			return true;
		}

		return false;
	}

	// セカンドのプレイヤー判定処理 リング外であること前提
	private bool Process_Second()
	{
		// 参照
		MatchMain	 main		= MatchMain.inst;
		Player target = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );
		// Only seconds are handled; non-seconds and grappling seconds return false.
		if ( !PlObj.isSecond ) return false;

		if( PlObj.State == PlStateEnum.Grapple)
		{
			return false;
		}

		// エプロン上
		if ( PlObj.Zone == ZoneEnum.Apron )
		{
			// 試合終了またはラウンド終了
			if (main.isMatchEnd || main.isRoundEnd)
			{
				// セカンド乱入中
				if ( PlObj.State == PlStateEnum.DisturbingReferee )
				{
					// On the apron the method always returns false. It presses Atk_L only to end a
					// referee disturbance once the match or round is over.
					padPush = PadBtnEnum.Atk_L;
				}
			}
			return false;
		}

		AIParam param		= PlObj.WresParam.aiParam;
		WrestlerAlignmentEnum alignMent = PlObj.Alignment;

		// 味方
		Player ally = null;

		// 権利を持つ味方
		int hasRightIdx = PlObj.GetAllyHasRight();

		// 取得
		if ( hasRightIdx >= 0 )
			ally = PlayerMan.inst.GetPlObj( hasRightIdx );

		// 自分がリング外
		if ( PlObj.Zone == ZoneEnum.OutOfRing )
		{
			// When the AI is idle and its state is controllable, it first checks a forced standby
			// every 511 frames, offset by PlIdx*73. After that it tries weapon preparation, then a
			// referee disturbance.
			PlayerStatusData statusData = PlayerStatusDataMan.GetPlayerStatusData( PlObj.State );
			if ( aiAct == AIActEnum.DoNothing && statusData.controllable )
			{
				// 定期的に待機位置へ戻る
				if ( ((MatchMain.inst.MchFrameCnt + PlObj.PlIdx * 73) % 511) == 0 ) 
				{
					PlObj.Start_ForceControl( ForceCtrlEnum.SecondStanbdby );
					return true;
				}

				// 悪役として武器を準備する
				if( Process_Second_PrepareWeapon() )
				{
					return true;
				}

				// 乱入するのをどうか判定するのを行う
				if( Process_Second_DisturbReferee() )
				{
					return true;
				}
			}

			// 攻撃
			if ( ComSecMovTime == 0 )
			{
				// 倒れているか攻撃を受けている
				if ( PlObj.State == PlStateEnum.Down_FaceUp 
					|| PlObj.State == PlStateEnum.Down_FaceDown 
					|| PlObj.State == PlStateEnum.AttackDamage 
				)
				{
					// When ComSecMovTime is 0, it is armed to 180 if the second is down or hit, or
					// if the Heel tag conditions all hold with the target in reach and in the same
					// zone.
					ComSecMovTime = 180;
				}

				// タッググループに入っている
				if ( (PlObj.WresParam.groupID > 0) 
					&& (hasRightIdx != -1) 
					&& (PlObj.WresParam.groupID == ally.WresParam.groupID) 
					&& (alignMent == WrestlerAlignmentEnum.Heel) 
					&& (param.secondAggressiveness > 50) 
					&& (PlObj.DistanceToTarget < 2.7083333f)	// 届く距離
					&& (PlObj.Zone == target.Zone)	
				) 
				{
					ComSecMovTime = 180;
				}
			}
			else
			{
				// The counter drops by one each frame. At 0 the second is forced back to standby;
				// before that, while idle, it starts a random StandAtkEnum with a random duration
				// from MatchRandom.
				ComSecMovTime--;
				if ( ComSecMovTime == 0 )
				{
					PlObj.Start_ForceControl( ForceCtrlEnum.SecondStanbdby );
				}
				else
				// 攻撃
				if ( aiAct == AIActEnum.DoNothing )
				{
					StandAtkEnum roll = (StandAtkEnum)MatchRandom.Range( 0, 2 );
					SetAIAct_StandAtk( roll, MatchRandom.Range( 32, 64 ) );
					Reset_HungUpCheck();
				}
			}
			// Outside the ring this branch always claims the frame.
			return true;
		}
		return false;
	}

	// オーバー・ザ・トップロープを狙うかの判定
	private bool CheckOverTheTopRope()
	{
		// Requires the setting to be on, no intruder, an existing target and a target damage level
		// of Fatal.
		MatchSetting setting = GlobalWork.inst.MatchSetting;

		// オーバー・ザ・トップロープの設定がOFF
		if ( !setting.isOverTheTopRopeOn ) return false;

		// 乱入者
		if ( PlObj.isIntruder ) return false;

		Player target = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );

		// ターゲットなし
		if ( target == null ) return false;

		// ターゲットにダメージレベルが足りない
		DamageLevelEnum_LHF lv = GetDamageLevel_LHF( target.HP );
		if ( lv != DamageLevelEnum_LHF.Fatal )
			return false;

		// personalTraits is bucketed as in IsTryToEscapeFromCage. The 1-based index table then
		// picks the rate from OverTheTopRopeRateTbl.
		int stype = PlObj.WresParam.aiParam.personalTraits / 33;
		if( stype >= 3 ){ stype = 2; }
		int idx = OverTheTopRopeRateIdxTbl[(int)PlObj.WresParam.fightStyle,stype]-1;
		if( MatchMisc.mRate100Check( OverTheTopRopeRateTbl[idx] ) )
		{
			// 狙う
			return true;
		}

		return false;
	}

	// ターゲットのポジションに動く
	private void ProcessFrontHeadLock()
	{
		// Only the front headlock states are handled; other states return with no input.
		if ( PlObj.State != PlStateEnum.FrontHeadLock_Atk &&
			 PlObj.State != PlStateEnum.FrontHeadLockWalk )
			 return;
		
		// 参照
		AIParam param = PlObj.WresParam.aiParam;

		// The destination defaults to the center; y is always 0.
		float dstPosX = 0;
		float dstPosY = 0;

		// 味方がリング内にいたら
		if ( PlObj.FriendAllZone != 0 && param.cooperation > 33 )
		{
			// With an ally in a zone and cooperation above 33, x becomes 2.1 for PlIdx 4 and
			// above, and -2.1 otherwise.
			if ( PlObj.PlIdx >= 4 ) 
				dstPosX = 1.05f + 1.05f;
			else 
				dstPosX = -(1.05f + 1.05f );
		}
		else
		{
			// Otherwise, discreation below 66 drags toward 2.1 on the side of the AI's own x sign.
			// Below 33 the AI also presses Atk_M every frame.
			if ( param.discreation < 66 )	// 空気を読まない
			{
				// ポイント側
				if ( PlObj.PlPos.x > 0 ) 
					dstPosX = 1.05f + 1.05f;
				else 
					dstPosX = -(1.05f + 1.05f );
			}

			if ( param.discreation < 33 )	// あまり空気を読まない
			{
				// 攻撃指示
				padPush = PadBtnEnum.Atk_M;
			}
		}

		// 目的地に向かう
		padOn = MoveToDest( dstPosX, dstPosY );
		// Atk_M is pressed on arrival, which MoveToDest reports as None, or when FHLTime is 1.
		if ( (padOn == PadBtnEnum.None) || (PlObj.FHLTime == 1) )
		{
			padPush = PadBtnEnum.Atk_M;
		}
	}

	// タッグウェイト
	private bool TagStandby()
	{
		// タッグ・ウェイト中でないのでやらない
		if ( !PlObj.isTagPartnerStandby ) return false;

		// 出ロープデット中はウェイトしない
		if ( PlObj.sallyTime > 0 ) return false;

		// ターゲット参照
		Player target = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );

		// 存在しない
		if ( target == null ) return false;

		// AI用パラメータ
		AIParam param = PlObj.WresParam.aiParam;

		// カットのウエイトを決める
		if ( ComCutWait == 0 )
		{
			// The wait is a roll from 0 to 100 minus cooperation/4, and a negative result becomes
			// 1. For example, a roll of 10 with cooperation 80 gives -10, which becomes 1. A
			// result of exactly 0 is rolled again on the next call.
			ComCutWait  = MatchRandom.Range( 0, 100 );
			ComCutWait -= param.cooperation / 4;
			if ( ComCutWait < 0 ) ComCutWait = 1;
		}

		// キャンセル
		EndAIAct();

		// ターゲットがエプロンにいる
		if ( target.Zone == ZoneEnum.Apron )
		{
			// When _ApronAtcChk returns 0, the AI falls back to a plain Atk_M and claims the
			// frame.
			if ( _ApronAtcChk() == 0 ) {
				// 攻撃処理に移行できなくなったら普通に攻撃する
				padPush = PadBtnEnum.Atk_M;
				return true;
			}
		}

		// 位置取り処理
		float destPosY = TagStandbyPos_Y[(int)PlObj.TagStandbyPos];

		// 位置取り
		if ( PlObj.PlPos.y < destPosY - 1.0f/24.0f )
		{
			// The AI holds position within ±1/24 of the standby y. Below that band it uses
			// _Apktbl2, above it _Apktbl1, and inside the band it rests while BP is under 0xff00.
			padOn = _Apktbl2[ (int)PlObj.TagStandbyPos ];
		}
		else 
		if ( PlObj.PlPos.y > destPosY + 1.0f/24.0f )
		{
			padOn = _Apktbl1[ (int)PlObj.TagStandbyPos ];
		}
		else
		// BPが溜まっていなければ休む
		if ( PlObj.BP < 0xff00 )
		{
			padOn = PadBtnEnum.Rest;
		}

		// カットに追い付いた
		if ( PlObj.DistanceToTarget <= 2.0f/3.0f 
			&& target.Zone == ZoneEnum.InRing
			&& target.State <= PlStateEnum.AttackDamage
			&& param.cooperation > 20
			&& MatchMisc.mRate100Check( param.cooperation  )
			&& MatchMisc.mRate100Check( 2  )
			&& target.HP < 0x8000		// カット中の味方が相手の体力が危険レベル
		)
		{
			// The cut-in needs every condition, including a further 2% roll. It overrides the
			// positioning padOn, pushing toward the ring from the target's area with SpMove.
			AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing( target.PlPos );
			padOn = MatchData.DirKey_ToInside[ (int)area ];
			padPush = PadBtnEnum.SpMove;
			return true;
		}
		return false;
	}

	// リングに戻るべきか
	private bool ShouldReturnToRing()
	{
		// Returns true when the match ends, and for an intruder when its target is in the ring, on
		// the apron or on a corner post.
		MatchMain     main     = MatchMain.inst;
		MatchSetting  setting  = GlobalWork.inst.MatchSetting;

		// AI用パラメータ
		AIParam param = PlObj.WresParam.aiParam;

		// 試合終了
		if ( main.isMatchEnd )
		{
			return true;
		}

		// 対象を取得
		Player objTarget = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );

		// 乱入者
		if ( PlObj.isIntruder )
		{
			// ターゲットがリングかエプロンかコーナーポストにいる
			if ( objTarget != null && 
				( objTarget.Zone == ZoneEnum.InRing 
					|| objTarget.Zone == ZoneEnum.Apron 
					|| objTarget.Zone == ZoneEnum.OnCornerPost
				) 
			)
			{
				return true;
			}
		}
		else
		{
			// カウント中
			Referee objRefe = RefereeMan.inst.GetRefereeObj();
			// Returns true once the referee's out-of-ring count exceeds ComRtnCnt.
			if ( objRefe != null &&
				objRefe.State == RefeStateEnum.OutOfRingCount &&
				objRefe.RefeCount > ComRtnCnt )
			{
				// 戻る
				return true;
			}

			// カウントなしは試合が長引くので戻る
			if ( !setting.isOutOfRingCount )
			{
				// Without an out-of-ring count, ComReturn grows on each call. With ComRtnCnt 10,
				// the AI returns once ComReturn passes 2560.
				ComReturn++;

				// 長いこと帰還しないと戻る
				if ( ComReturn > ComRtnCnt * 256 )
				{
					return true;
				}
			}

			//リング外で余裕がある。
			if(	(objTarget != null) 
				&& objTarget.Zone != ZoneEnum.OutOfRing 
				&& (PlObj.BP  > (32768 + param.discreation * 163 ) ) )
			{
				// 陰険さに合わせて帰還時間が違う。
				return true;			
			}
		}

		// The spare-BP threshold is 32768 + discreation*163; for example, discreation 100 needs BP
		// above 49068.
		return false;
	}

	// ステージ上にいる時の行動
	private bool Process_InStage()
	{
		// Only players in the Stage zone who are not grappling are handled.
		if ( PlObj.Zone != ZoneEnum.Stage ) return false;

		if( PlObj.State == PlStateEnum.Grapple )
		{
			return false;
		}

		// isThrowOppopnentToRope is cleared on every stage frame that gets past the two checks
		// above.
		isThrowOppopnentToRope = false;

		// While defending a pinfall, Atk_M is written to padOn and the method returns false.
		if (PlObj.isPinfallDef)
			padOn = PadBtnEnum.Atk_M;
		else
		{
			// 乱入者
			if ( PlObj.isIntruder )
			{
				// An intruder stays while its target is on the stage or stage entrance, returning
				// false. Otherwise it heads back, with Dir_D when y > x and Dir_L otherwise, and
				// returns true.
				Player objTarget = PlayerMan.inst.GetPlObj( PlObj.TargetPlIdx );
				// ターゲットがステージにいなければ戻る
				if ( objTarget.Zone != ZoneEnum.Stage && objTarget.Zone != ZoneEnum.StageEntrance )
				{
					// 入場に戻る。(一番近い向き)
					if ( PlObj.PlPos.y > PlObj.PlPos.x )
						padOn = PadBtnEnum.Dir_D;
					else
						padOn = PadBtnEnum.Dir_L;
					
					return true;			
				}
				return false;
			}

			// 入場に戻る。(一番近い向き)
			if ( PlObj.PlPos.y > PlObj.PlPos.x ) padOn = PadBtnEnum.Dir_D;
			else padOn = PadBtnEnum.Dir_L;
			// A non-intruder always heads back along the same y-versus-x choice and claims the
			// frame.
			return true;
		}
		return false;
	}
}
