/// <summary>
/// Animation bank values the move tool names beside AnmBankType.
/// </summary>
public static class Wmt_AnimeDataBank
{
	// バンクなし: 0 is no AnmBankType member; a move whose table row gives 0 has no animation bank.
	public const AnmBankType Nothing = (AnmBankType)0;
}
