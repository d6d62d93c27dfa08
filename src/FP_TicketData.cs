/// <summary>
/// Ticket prices a show can charge, in the order of the ticket button list
/// (Dialog_BattleConfig_Param.ButtonList_Ticket), with the attendance factor each price gives per
/// difficulty: cheap tickets draw more people, dear ones fewer.
/// </summary>
public class FP_TicketData
{
	static FP_TicketParam[] ticketList = new FP_TicketParam[]
	{
		//					price	easy	normal	hard
		new FP_TicketParam(	1000,	1.30f,	1.20f,	1.10f),
		new FP_TicketParam(	2000,	1.20f,	1.10f,	1.00f),
		new FP_TicketParam(	4000,	1.10f,	1.00f,	0.90f),
		new FP_TicketParam(	6000,	1.00f,	0.90f,	0.80f),
		new FP_TicketParam(	8000,	0.90f,	0.80f,	0.70f),
		new FP_TicketParam(	10000,	0.80f,	0.70f,	0.60f),
	};

	public static FP_TicketParam[] GetTicketList()
	{
		return ticketList;
	}

	/// <summary>
	/// The entry of the given price; a price between two entries takes the lower one, a price
	/// below the list the first.
	/// </summary>
	public static FP_TicketParam GetTicketParam(int price)
	{
		FP_TicketParam result = ticketList[0];
		for (int i = 0; i < ticketList.Length; i++)
		{
			if (ticketList[i].price <= price)
			{
				result = ticketList[i];
			}
		}
		return result;
	}
}
