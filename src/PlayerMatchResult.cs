/// <summary>
/// Collects one player's match outcome together with counters such as bleeding, weapon hits and
/// corner attacks, plus the finishing-move records and the finish time. The constructor fills both
/// finishMove slots, so callers can read them without a null check.
/// </summary>
public class PlayerMatchResult
{
	public ResultPosition resultPosition;

	public WrestlerID beatWrestlerID;

	public int beatPlIdx;

	public WinningTechDispType dispType;

	public int bledCnt;

	public int touchedBirbedWireCnt;

	public int stepOnMineCnt;

	public int specialMoveCnt;

	public int criticalMoveCnt;

	public int weaponAtkHitCnt;

	public int weaponAtkCnt;

	public int escapedOrder;

	public int avalancheAtkCnt;

	public int cornerGrappleAtkCnt_ExceptAvalanche;

	public int cornerDiveCnt_Down;

	public int cornerDiveCnt_Stand;

	public int RunAttackHitCnt_ForcedRunningOpponent;

	public FinishMoveInfo[] finishMove = new FinishMoveInfo[2];

	public MatchTime finishTime = new MatchTime();

	/// <summary>
	/// The arrays have fixed sizes, so an index of 91 or more here, or 14 or more in WazaCategory,
	/// throws.
	/// </summary>
	public int[] skillHitCnt = new int[91];

	public int[] WazaCategory = new int[14];

	public PlayerMatchResult()
	{
		finishMove = new FinishMoveInfo[2];
		for (int i = 0; i < 2; i++)
		{
			finishMove[i] = new FinishMoveInfo();
		}
	}
}
