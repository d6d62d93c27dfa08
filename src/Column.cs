/// <summary>
/// Which list of the move list screen holds the cursor: the equipped moves (left), the filter
/// list (right), or neither, when a list is opened from its top (Top).
/// </summary>
public enum Column
{
	Left = 0,
	Right,
	Top,
}
