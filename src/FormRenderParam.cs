/// <summary>
/// Carries a renderer, animation data, animation index, display info and form index together.
/// </summary>
public class FormRenderParam
{
    public FormRenderer formRen;
    public WrestlerAnmData anmData;
    public int anim_idx;
    public FormDispInfo info;
    public int formIdx;
}
