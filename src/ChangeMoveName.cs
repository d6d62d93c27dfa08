/// <summary>
/// Pairs a name string with a SkillID in two public fields.
/// </summary>
public class ChangeMoveName {
	public string	name;
	public SkillID	move_no;
}
