/// <summary>
/// Hazard on the corner posts of a landmine death match; the value is the row of the config list
/// (Dialog_BattleConfig_Param.ButtonList_CornerOption).
/// </summary>
public enum CornerWeapon
{
	BarbedWire,
	FluorescentLamp,
}
