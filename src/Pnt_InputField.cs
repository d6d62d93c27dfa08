/// <summary>
/// Text input of the paint tool's file name window.
/// </summary>
public class Pnt_InputField : Blt_InputField
{
}
