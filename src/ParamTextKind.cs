/// <summary>
/// Index of FP_OrgData.name.
/// </summary>
public enum ParamTextKind
{
	Org
}
