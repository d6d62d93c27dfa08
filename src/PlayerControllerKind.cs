/// <summary>
/// Which controller drives a player (Player.SetPlayerController).
/// </summary>
public enum PlayerControllerKind
{
	NoControl,
	Pad,
	AI,
	Tutorial,
	NetCom,
	External,
}
