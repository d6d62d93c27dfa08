/// <summary>
/// Plain value structs for synchronizing play: start readiness per player, one player's pad data
/// tagged with DCount, a serve carrying an array of those inputs under one DCount, and a grapple
/// input with a result that holds result, padPush and padOn for each of four slots 0 to 3.
/// </summary>
public struct SyncGameStart
{
	public int		PlayerId;
	public bool		IsReady;
	public bool		IsStart;
}
public struct SyncGameInput
{
	public int		PlayerId;
	public int		DCount;
	public PadData[]	PadDatas;
}
public struct SyncGameInputServe
{
	public int		DCount;
	public SyncGameInput[]	SyncGameInputs;
}
public struct SyncGame_GrappleInput
{
	public  int playerId;
	public	int		PlIdx;
	public	int		opponentPlIdx;
	public	int		opponentPlIdx_3P;
	public	int		opponentPlIdx_4P;
	public	int		time;
	public	int		padPush;
	public	int		padOn;
}
public struct SyncGame_GrappleResult
{
	public	int		result0;
	public	int		padPush0;
	public	int		padOn0;
	public	int		result1;
	public	int		padPush1;
	public	int		padOn1;
	public	int		result2;
	public	int		padPush2;
	public	int		padOn2;
	public	int		result3;
	public	int		padPush3;
	public	int		padOn3;
}
