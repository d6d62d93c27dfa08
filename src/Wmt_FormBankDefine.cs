/// <summary>
/// Sets how many slots Initialize allocates in the bank context; each slot starts at -1.
/// </summary>
public static class Wmt_FormBankDefine
{
	public static readonly int BankMax = 14; // フォームの編集バンクの最大数
}
