/// <summary>
/// Chooses no modifier, front grapple or back grapple, valued 0 to 2.
/// </summary>
public enum SlotDamageMdfType{
	None = 0,
	FrontGrapple,
	BackGrapple
}
