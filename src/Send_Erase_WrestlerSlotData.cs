using System;

/// <summary>
/// Lobby chat message "ERWD": the wrestler of this slot leaves the room.
/// </summary>
[Serializable]
public class Send_Erase_WrestlerSlotData
{
	public string	type;
	public int		slot_no;
}
