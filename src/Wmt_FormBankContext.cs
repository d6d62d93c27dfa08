/// <summary>
/// Holds the form bank state: whether the preview is shown, the selected slot (-1 for none), and
/// each slot's form index (-1 for empty).
/// </summary>
public class Wmt_FormBankContext
{
	public struct BankInfo
	{
		public bool active;
		public int number;
		public int[] formNo;

		public void Initialize()
		{
			active = false;
			number = -1;
			formNo = new int[Wmt_FormBankDefine.BankMax];
			for( int i = 0; i < Wmt_FormBankDefine.BankMax; i++ )
			{
				formNo[ i ] = -1;
			}
		}
	}

	public Wmt_FormBankContext()
	{
		bank.Initialize();
	}

	public BankInfo bank;
}
