/// <summary>
/// Order of BroadcasterData's table; 0 is no broadcaster.
/// </summary>
public enum Broadcaster
{
	None,
	Local,
	Regional,
	National,
	Satellite
}
