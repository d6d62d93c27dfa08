using System;

/// <summary>
/// Lobby chat message "WDAT": a member's edit wrestler, sent in two binary segments.
/// </summary>
[Serializable]
public class Send_WrestlerData
{
	public string	type;
	public int		slot_no;
	public bool		flg_force_update;
	public EditWrestlerData	editwresler_data;
}
