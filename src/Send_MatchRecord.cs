using System;

/// <summary>
/// Lobby chat message "MREC": a member's online record, as Network.Serialize_MatchRecord writes it.
/// </summary>
[Serializable]
public class Send_MatchRecord
{
	public string	type;
	public string	record;
	public int		slot_no;
}
