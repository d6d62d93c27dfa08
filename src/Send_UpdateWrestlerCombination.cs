using System;

/// <summary>
/// Lobby chat message "WCMB": which entry slot each room member takes, and their wrestlers.
/// </summary>
[Serializable]
public class Send_UpdateWrestlerCombination
{
	public string	type;
	public int[]	slot = new int[4];
	public int[]	wrestler = new int[4];
}
