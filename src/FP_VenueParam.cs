/// <summary>
/// One size of a venue: its scale, how many people it holds and what it costs to book.
/// </summary>
public class FP_VenueParam
{
	public FP_VenueScale	venueScale;
	public int				capacity;
	public int				cost;

	public FP_VenueParam(FP_VenueScale scale, int capacity, int cost)
	{
		this.venueScale = scale;
		this.capacity = capacity;
		this.cost = cost;
	}
}
