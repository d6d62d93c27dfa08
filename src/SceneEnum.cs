/// <summary>
/// Debug-menu destinations, in the order of SceneData.SceneName.
/// </summary>
public enum SceneEnum
{
	DebugMenu,
	DebugRuleSelector,
	DebugWrestlerSelector_Blue,
	DebugWrestlerSelector_Red,
	SkillViewer,
	COSEDIT,
	waza_make,
	CharaCraft,
	SignboardCraft,
	BeltEdit,
	RingEdit,
	OnlineRoom,
	OnlineMenu,
	Match,
	MainMenu,
}
