/*
 * Lists editable kinds: body parts take 0 to 8 and ring pieces 9 to 12.
 */
namespace PaintTool
{
	public enum EditTexKindEnum
	{
		Parts_Face,
		Parts_Chest,
		Parts_Body,
		Parts_UpperArm,
		Parts_ForeArm,
		Parts_Shin,
		Parts_Thigh,
		Parts_Hand,
		Parts_Foot,
		Ring_Mat,
		Ring_Curtain,
		Ring_Cornermat,
		Ring_Post,
	}
}
