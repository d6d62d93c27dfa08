/// <summary>
/// How a team enters the stage in the entrance scene.
/// </summary>
public enum EntranceScane_StageEnterType
{
	InALine,
	Disperse,
	RingIn,
}
