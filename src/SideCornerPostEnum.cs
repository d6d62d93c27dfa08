/// <summary>
/// A side corner of the ring from which a strike to the corner starts (Ring.IsNearStrikeCornerPoint).
/// </summary>
public enum SideCornerPostEnum
{
	Left,
	Right,
}
