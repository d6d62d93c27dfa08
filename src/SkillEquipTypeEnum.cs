/// <summary>
/// Two equip kinds by implicit value: Equip is 0, Standard is 1.
/// </summary>
public enum SkillEquipTypeEnum
{
	Equip,
	Standard
}
