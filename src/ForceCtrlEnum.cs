/// <summary>
/// A forced control of a player (Player.Start_ForceControl); None when the controller drives him.
/// </summary>
public enum ForceCtrlEnum
{
	None,
	WaitMatchStart,
	Admission,
	EntranceScene_GoToStage,
	EntranceScene_GoToRing,
	SecondStanbdby,
	GoBackToRing,
	GoBackToApron,
	GoToNeutralCorner,
	LoseAndExit,
}
