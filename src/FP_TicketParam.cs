/// <summary>
/// One ticket price and its attendance factor per difficulty (indexed by FP_Difficulty).
/// </summary>
public class FP_TicketParam
{
	public int		price;
	public float[]	correct;

	public FP_TicketParam(int price, float easy, float normal, float hard)
	{
		this.price = price;
		this.correct = new float[] { easy, normal, hard };
	}
}
