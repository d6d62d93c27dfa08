/// <summary>
/// Guide IDs (Guide.ChangeID) of the story scenario screen: the scenario itself, its option window and its back log.
/// </summary>
public enum GuideMode
{
	STORY = 216,
	STORY_OPTION = 217,
	STORY_BACKLOG = 219,
}
