/// <summary>
/// What the last room message changed, for the room screen to apply: the slot whose wrestler
/// left (-1: this player's own) and the host's rule values.
/// </summary>
public class UPDATE_INFOMATION_VALUE
{
	public int		i_value;
	public int[]	rule_list = new int[32];
}
