using UnityEngine.UI;

/// <summary>
/// Text input of the edit menus: Unity's InputField, driven by the menus' pad handling through
/// ProcessEvent and UpdateLabel.
/// </summary>
public class Blt_InputField : InputField
{
}
