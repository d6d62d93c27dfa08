/// <summary>
/// Static holder for the costume and wrestler name being edited.
/// </summary>
public class Cos_CoseditSetting
{
	public static CostumeData costume { get; set; }	// 選手選択で選ばれたコスチューム
	public static string wrestlerName { get; set; }	// エディット中の選手名
}
