/* Cos_DebugLog.cs
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Unity adds a Text component whenever this one is attached, and keeps that Text from being
/// removed while this component exists.
/// </summary>
[RequireComponent(typeof(Text))]
public class Cos_DebugLog : MonoBehaviour
{
    /// <summary>
    /// These fields are static, so the static Add overloads and every instance share one line count
    /// and one target Text.
    /// </summary>
    private static int mNumLine;
    private static Text mText;
    private static readonly int LineMax = 20;
	public Cos_DebugLog()
	{
	}
    void Start()
    {
    }
    void Update()
    {
    }
    public static void Add(string log)
    {
    }
    public static void Add(Vector3 log)
    {
    }
    public static void Add(int log)
    {
    }
    public static void Add(float log)
    {
    }
    public static void Add(GameObject log)
    {
    }
    private static void SetText(string log)
    {
    }
}
