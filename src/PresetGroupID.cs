/// <summary>
/// Preset groups (stables). Retire is save group 0, the retired/unlisted slot the team screens
/// skip. MainSquad to LocalPromotion_Tohoku are the groups added with the NJPW story content, in
/// that order (DLCInitializer). Edit marks a group made in team edit.
/// </summary>
public enum PresetGroupID
{
	Retire,
	MainSquad,
	LocalPromotion_Tohoku,
	Takayama_Do,
	Edit = 10000,
	Invalid = -1,
}
