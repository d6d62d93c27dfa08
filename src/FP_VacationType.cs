/// <summary>
/// Vacation kinds; None is zero, so an unset value means none.
/// </summary>
public enum FP_VacationType
{
	None,
	NORMAL,
	BUDGET,
	BAD_BUDGET
}
