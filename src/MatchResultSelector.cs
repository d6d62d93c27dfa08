/*
 * Static helpers that end a match won by a given player. EndMatch_Win finds the winner (slot 0
 * when none is given outside story mode) and wakes it. It picks an opponent with DecideLoser, then
 * hands off to the MatchMain end routine for battle royal, escape, tornado or normal rules.
 * DecideLoser and DecideWinner both scan the slots in order for the first entered opponent, fill
 * in a finish-move record, and give that opponent hasRight and wake it.
 */
using UnityEngine;

class MatchResultSelector
{
	public MatchResultSelector()
	{

	}

    enum MenuKind
    {
        WinLose,
        Misson,
    };

    enum ButtonKind
    {
        Win,
        Lose,
        Draw,
        Successed,
        Failed,
        Invalid = -1,
    }

    /// <summary>
    /// Returns the first entered slot that is not the winner and, with dif_group, is not in the
    /// winner's group; returns -1 when there is none. For example, with the winner in slot 0 of
    /// group 0, slot 1 in group 0 and slot 4 in group 1, dif_group true gives 4 and false gives 1.
    /// It stores the winner's critical move as the finish move in the loser's result.
    /// </summary>
    private static int DecideLoser(int pl_idx_winner, bool dif_group)
    {
		MatchSetting  matchSetting		= GlobalWork.GetInst().MatchSetting;
		MatchEvaluation  matchEvaluation	= MatchEvaluation.inst;

		int group = matchSetting.matchWrestlerInfo[pl_idx_winner].group;

        for (int pl_idx = 0; pl_idx < GlobalDefine.PLAYER_NUM_MAX; ++pl_idx)
        {
            MatchWrestlerInfo mwi = matchSetting.matchWrestlerInfo[pl_idx];
            if (!mwi.entry) continue;
            if (pl_idx == pl_idx_winner) continue;
            if (dif_group && mwi.group == group) continue;

            PlayerMatchResult result = matchEvaluation.PlResult[pl_idx];
            FinishMoveInfo finishMoveInfo = result.finishMove[0];
            SkillSlotEnum ssje = DataBase.GetCriticalMoveSlot(matchSetting.matchWrestlerInfo[pl_idx_winner].param);
            // A wrestler with no critical move slot is recorded with Grapple_X.
            if (ssje == SkillSlotEnum.Invalid) ssje = SkillSlotEnum.Grapple_X;

            finishMoveInfo.Set_EquippedSkill(ssje, pl_idx_winner);
            result.dispType = WinningTechDispType.FinishMove;

            Player player = PlayerMan.inst.GetPlObj(pl_idx);
            player.hasRight = true;
            player.SetSleep(false);

            return pl_idx;
        }
        return -1;
    }

	/// <summary>
	/// Mirror of DecideLoser for a known loser: it finds the first entered opponent, stores that
	/// opponent's critical move in the loser's result, and returns the opponent's slot, or -1.
	/// </summary>
	public static int DecideWinner(int pl_idx_loser, bool dif_group)
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		MatchEvaluation matchEvaluation = MatchEvaluation.inst;

		int group = matchSetting.matchWrestlerInfo[pl_idx_loser].group;

		for (int pl_idx = 0; pl_idx < GlobalDefine.PLAYER_NUM_MAX; ++pl_idx)
		{
			MatchWrestlerInfo mwi = matchSetting.matchWrestlerInfo[pl_idx];
			if (!mwi.entry) continue;
			if (pl_idx == pl_idx_loser) continue;
			if (dif_group && mwi.group == group) continue;

			PlayerMatchResult result = matchEvaluation.PlResult[pl_idx_loser];
			FinishMoveInfo    finishMoveInfo = result.finishMove[0];

            SkillSlotEnum ssje = DataBase.GetCriticalMoveSlot(mwi.param);
            if (ssje == SkillSlotEnum.Invalid) ssje = SkillSlotEnum.Grapple_X;

            finishMoveInfo.Set_EquippedSkill(ssje, pl_idx);
			result.dispType = WinningTechDispType.FinishMove;

			Player player = PlayerMan.inst.GetPlObj(pl_idx);
			player.hasRight = true;
			player.SetSleep(false);

			return pl_idx;
		}
		return -1;
	}

    public static void EndMatch_Win(int pl_idx_winner)
    {
        MatchMain matchMain = MatchMain.inst;

        MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;

        // Outside story mode, a winner of -1 falls back to slot 0.
        if ( !GlobalParam.IsStoryMode() && pl_idx_winner == -1 )
        {
            // エディットの場合はTeam-1が勝者 
            pl_idx_winner = 0;
        }

        // 勝者にもラウンドスルーのフラグを立てておく
        Player plWinner = PlayerMan.inst.GetPlObj( pl_idx_winner );

        if ( plWinner != null )
        {
            plWinner.hasRight = true;
            plWinner.SetSleep( false );
        }

        // A non-zero battle royal kind is checked before the escape and tornado rules; dif_group
        // is false here, so the chosen loser may share the winner's group.
        if (matchSetting.BattleRoyalKind != 0 )
        {
            int pl_idx_loser = DecideLoser( pl_idx_winner, false );

            matchMain.ProcessMatchEnd_BattleRoyal(MatchResultEnum.KO, pl_idx_winner, pl_idx_winner, pl_idx_loser );
        }
        else if (matchSetting.VictoryCondition == VictoryConditionEnum.OnlyEscape)
        {
            // The escape handler gets only the loser's slot.
            int pl_idx_loser = DecideLoser( pl_idx_winner, false );

            // 脱出
            matchMain.ProcessMatchEnd_EscapedFromCage(pl_idx_loser);
        }
        else if ( matchSetting.isTornadoBattle )
        {
            // Tornado and normal matches pick the loser only from other groups.
            int pl_idx_loser = DecideLoser( pl_idx_winner, true );

            matchMain.ProcessMatchEnd_Tornado( MatchResultEnum.Fall, pl_idx_winner, pl_idx_loser );
        }
        else
        {
            int pl_idx_loser = DecideLoser( pl_idx_winner, true );

            matchMain.ProcessMatchEnd_Normal(MatchResultEnum.Fall, pl_idx_winner);
        }
    }

}
