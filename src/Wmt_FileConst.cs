/// <summary>
/// Holds shared file-dialog filter strings in "description|pattern" form, where the save filters
/// allow only .hsf or .hff and the data filters also accept .rsf or .rff, plus a skill folder name
/// and ten file bank names, "filebank1" through "filebank10".
/// </summary>
public static class Wmt_FileConst
{
    public static readonly string SkillSaveFilter = "技ファイル(*.hsf)|*.hsf";
    public static readonly string SkillDataFilter = "技ファイル(*.rsf;*.hsf)|*.rsf;*.hsf";
    public static readonly string FormSaveFilter = "フォームファイル(*.hff)|*.hff";
    public static readonly string FormDataFilter = "フォームファイル(*.rff;*.hff)|*.rff;*.hff";
    public static readonly string WorkAreaFormFilter = "ワークエリアフォームファイル(*.hwf)|*.hwf";

    public static readonly string SkillFolderName = "SkillFolderHSF";
    public static readonly string[] FileBank = new string[]
    {
            "filebank1",
            "filebank2",
            "filebank3",
            "filebank4",
            "filebank5",
            "filebank6",
            "filebank7",
            "filebank8",
            "filebank9",
            "filebank10"
    };
}
