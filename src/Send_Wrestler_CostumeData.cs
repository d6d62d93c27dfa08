using System;

/// <summary>
/// Lobby chat message "COST": the costume of a member's wrestler, nine parts and their scales
/// (percent).
/// </summary>
[Serializable]
public class Send_Wrestler_CostumeData
{
	public string	type;
	public int		slot_no;
	public bool		flg_force_update;
	public int[]	scl = new int[9];
	public Wrestler_CostumeData_Element[]	costume_data = new Wrestler_CostumeData_Element[9];
}
