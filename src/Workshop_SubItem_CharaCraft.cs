/// <summary>
/// Nine body parts 1 to 9 follow None at 0; Max is 10.
/// </summary>
public enum Workshop_SubItem_CharaCraft {
	None	= 0,
	Parts_Face,
	Parts_Chest,
	Parts_Waist,
	Parts_UpperArm,
	Parts_LowerArm,
	Parts_Hand,
	Parts_Thigh,
	Parts_Calf,
	Parts_Feet,
	Max
}
