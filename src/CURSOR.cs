/// <summary>
/// Which scroll cursors a team list button shows (Button_TeamList.CursorActive).
/// </summary>
public enum CURSOR
{
	NONE,
	UP,
	DOWN,
	BOTH,
}
