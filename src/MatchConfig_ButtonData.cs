/*
 * Describes one config button: the setting it controls, the option kind it uses, and whether its
 * value is changeable, fixed or inactive.
 */
using UnityEngine;

public class MatchConfig_ButtonData
{
	public enum ValueChangeType
	{
		Changeable,
		Fixed,
		NotActive
	}

	public GlobalParam.CFG_VAL settingKind;

	public MatchConfigOptionKind dialog_type;

	public MatchConfig_ButtonData.ValueChangeType valChangeType;

	public bool flg_Lock_Condition;

	public MatchConfig_ButtonData(GlobalParam.CFG_VAL val, MatchConfigOptionKind dtype, MatchConfig_ButtonData.ValueChangeType vtype)
	{
		this.settingKind = val;
		this.dialog_type = dtype;
		this.valChangeType = vtype;
		// Every new button starts unlocked, whatever the arguments.
		this.flg_Lock_Condition = false;
	}
}
