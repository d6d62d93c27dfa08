/// <summary>
/// How the cut scene script reader stores one operand of a command: in which op_Int / op_Float / op_String / label slot, or parsed as a keyword.
/// </summary>
public enum ScriptOperandKind
{
	Null,
	Int0,
	Int1,
	Int2,
	Float0,
	Float1,
	String0,
	String1,
	Label0,
	Label1,
	Label2,
	HitSkillKind_Int1,
	PlayerControllerKind_Int1,
}
