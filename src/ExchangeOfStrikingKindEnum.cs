/// <summary>
/// Whether and when an exchange of strikes starts (MatchMisc.IsStartExchangeOfStriking).
/// </summary>
public enum ExchangeOfStrikingKindEnum
{
	NotHappen,
	Beggining,
	Late,
}
