/// <summary>
/// Boards set around the ring of a venue.
/// </summary>
public enum RingObstructionKind
{
	None,
	FluorescentLampBoard,
	BarbedWireBoard,
}
