/// <summary>
/// Holds whether the status window is open; it starts closed.
/// </summary>
public class Wmt_StatusWindowContext
{
	public bool active;

	public Wmt_StatusWindowContext()
	{
		active = false;
	}
}
