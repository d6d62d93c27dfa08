/// <summary>
/// Text input of the ring craft name window.
/// </summary>
public class Rng_InputField : Blt_InputField
{
}
