/// <summary>
/// Maps integer indices to scene name strings through a static array, so code can pick a scene by
/// number; the trailing comments give each entry's index.
/// </summary>
public class SceneData
{
	public static string[] SceneName = new string[]
	{
		"DebugMenu",					// 0
		"DebugRuleSelector",			// 1
		"DebugWrestlerSelector_Blue",	// 2
		"DebugWrestlerSelector_Red",	// 3
		"SkillViewer",					// 4
		"COSEDIT",						// 5
		"waza_make",					// 6
		"Pnt_StartMenu",				// 7
		"Pnt_StartMenu",				// 8
		"BELTEDIT",						// 9
		"RINGEDIT",						// 10
		"Scene_Online_Room",			// 11
		"Scene_Online_Menu",			// 12
		"Match",						// 13
		"Scene_MainMenu",				// 14
	};
}
