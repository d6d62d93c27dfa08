/// <summary>
/// Preset groups (stables). MainSquad to LocalPromotion_Tohoku are the groups added with the
/// NJPW story content, in that order (DLCInitializer). Edit marks a group made in team edit.
/// </summary>
public enum PresetGroupID
{
	Takayama_Do,
	MainSquad,
	LocalPromotion_Tohoku,
	Edit = 10000,
	Invalid = -1,
}
