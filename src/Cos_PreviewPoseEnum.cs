/// <summary>
/// Standing is explicitly 0, so it is the default; Stance is 1.
/// </summary>
public enum Cos_PreviewPoseEnum
{
	Standing = 0,
	Stance,
}
