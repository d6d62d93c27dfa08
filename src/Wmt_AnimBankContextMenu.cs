/// <summary>
/// Context menu of the animation bank panel: the same Copy, Cut, Paste, Insert and Delete menu
/// as the animation list's.
/// </summary>
public class Wmt_AnimBankContextMenu : Wmt_AnimListContextMenu
{
}
