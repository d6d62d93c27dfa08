namespace RewiredConsts
{
	/// <summary>
	/// The seven remappable pad actions: the slot of GamePadRemapData.remapData, in the order of the
	/// key config list (StringData.KeyConfigMenuItem) and of ChangeCommand's keyword table.
	/// </summary>
	public enum ConfigRemapGamePad
	{
		Attack_L,
		Attack_S,
		Attack_B,
		Dash,
		Breath,
		Attack_A,
	}
}
