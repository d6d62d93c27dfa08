/// <summary>
/// Two ways to sort forms; ExecutionOrder is 0, so it is the default value.
/// </summary>
public enum FormSortMode
{
	ExecutionOrder = 0,
	TripleKeys,
}
