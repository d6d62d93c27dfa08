/// <summary>
/// Holds the state of the animation bank panel: the animation number shown in each of the four
/// slots, which slots are on, the selected slot, and the copied animation.
/// </summary>
public class Wmt_AnimBankContext
{
	public struct BankInfo
	{
		public int number;		// 選択中のスロット
		public int[] no;		// スロット毎のアニメ番号
		public bool[] valid;	// スロット毎の有効フラグ

		public void Initialize()
		{
			// Four slots; slot n starts on animation n and only the first slot is on.
			number = 0;
			no = new int[4];
			valid = new bool[4];
			for( int i = 0; i < 4; i++ )
			{
				no[ i ] = i;
				valid[ i ] = ( i == 0 );
			}
		}
	}

	public Wmt_AnimBankContext()
	{
		bank.Initialize();
	}

	public BankInfo bank;

	// コピーしたアニメ (null: なし)
	public WrestlerAnmData anmClipBoard = null;

	/// <summary>
	/// Animation number shown in the selected slot.
	/// </summary>
	public int GetSelectAnimNo()
	{
		return bank.no[ bank.number ];
	}
}
