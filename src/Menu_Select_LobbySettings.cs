/// <summary>
/// Indexes into Menu_OnlineRoom.RoomSettings, in the order of Menu_OnlineRoom_RoomSetting.SettingType.
/// </summary>
public enum Menu_Select_LobbySettings
{
	/// <summary>Match form (single, tag, battle royal).</summary>
	BATTLERULE = (int)Menu_OnlineRoom_RoomSetting.SettingType.PlayMode,
}
