/// <summary>
/// Text input of the online room name window.
/// </summary>
public class Menu_OnlineRoom_InputField : Blt_InputField
{
}
