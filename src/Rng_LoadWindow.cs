/// <summary>
/// Reuses Rng_FileListWindow unchanged, adding no members or overrides of its own.
/// </summary>
public class Rng_LoadWindow : Rng_FileListWindow
{

}
