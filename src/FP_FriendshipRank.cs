/// <summary>
/// Column order of FP_StringData.OrgSelect_Friendship; the order is compared with <= in the callers.
/// </summary>
public enum FP_FriendshipRank
{
	Estranged,
	Indifferent,
	Normal,
	Friendly,
	Partner
}
