/*
 * Defines seven small data holders that differ only in the type, length or name of their moveAct
 * field (an enum array, an int array, a float array, a one-element array or a single enum value).
 * It also defines a component whose Start fills one TestClass_A instance with a trigger value and
 * three moves.
 */
using UnityEngine;
using UnityEngine.UI;

internal class TestClass_A
{
	public SkillSlotEnum triggerAct;
	public AIOpt_Down[] moveAct = new AIOpt_Down[3];
}
internal class TestClass_B
{
	public SkillSlotEnum triggerAct;
	public AIPriorityActEnum[] moveAct = new AIPriorityActEnum[3];
}
internal class TestClass_C
{
	public SkillSlotEnum triggerAct;
	public AIPriorityActEnum[] MoveAct = new AIPriorityActEnum[3];
}
internal class TestClass_D
{
	public SkillSlotEnum triggerAct;
	public int[] moveAct = new int[3];
}
internal class TestClass_E
{
	public SkillSlotEnum triggerAct;
	public float[] moveAct = new float[3];
}
internal class TestClass_F
{
	public SkillSlotEnum triggerAct;
	public AIOpt_Down[] moveAct = new AIOpt_Down[1];
}
internal class TestClass_G
{
	public SkillSlotEnum triggerAct;
	public AIOpt_Down moveAct;
}

public class JsonTest : MonoBehaviour {
void Start () {

	// The instance is a local, so nothing holds on to it after Start returns.
	TestClass_A test_a = new TestClass_A();
	test_a.triggerAct = SkillSlotEnum.Back2Platoon;
	test_a.moveAct[0] = AIOpt_Down.Atk_Foot_H;
	test_a.moveAct[1] = AIOpt_Down.Fall_Head;
	test_a.moveAct[2] = AIOpt_Down.Fall_Foot;
}
}
