/// <summary>
/// Corner post of the ring, as Player.PostPos and the AI's destination corner. The four valid corners run from Left to EndOfValid.
/// </summary>
public enum CornerPostEnum
{
	Unknown = -1,
	Left = 0,
	Up,
	Right,
	Down,
	/// <summary>Corners run from Left up to this, so loops stop here.</summary>
	EndOfValid,
	/// <summary>The lower left corner post is Left (PlayerController_AI runs to it from the left inner edge).</summary>
	LowerLeft = Left,
}
