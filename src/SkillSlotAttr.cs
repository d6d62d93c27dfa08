/// <summary>
/// Marks a skill slot as none, special move or critical move, 0 to 2.
/// </summary>
public enum SkillSlotAttr{
None,
SpecialMove,
CriticalMove,
}
