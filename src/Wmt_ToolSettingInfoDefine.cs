/// <summary>
/// Path segments and file name that locate the saved tool settings file.
/// </summary>
public class Wmt_ToolSettingInfoDefine
{
    public static readonly string path = "/../Tools";
    public static readonly string path2 = "/waza_make";
    public static readonly string path3 = "/バックアップフォルダ";
    public static readonly string fileName = "/ToolConfig.dat";
}
