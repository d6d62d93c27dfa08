/// <summary>
/// Role of this side in the judging of a grapple.
/// </summary>
public enum GrappleState
{
	None,
	Host,
	Client,
}
