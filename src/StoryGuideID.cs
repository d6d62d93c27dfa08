/// <summary>
/// Guide IDs (Guide.ChangeID) of the story training skill screen.
/// </summary>
public enum StoryGuideID
{
	SELECT_MENU = 206,
	SELECT_TOWN = 207,
	SELL_SKILL = 208,
}
