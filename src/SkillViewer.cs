/*
 * Declarations for a skill viewer component: a debug-info flag, an initial distance constant, a
 * static instance reference, a playback entry struct and enums for the display mode and the screen
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class SkillViewer : MonoBehaviour
{
	private const bool EnableDebugInfo = false;
	
	private enum Mode
	{
		BasicAnm = 0,
		SkillAnm,
	}
	
	private const float InitialDist = 1.5f;
	
	public static SkillViewer inst;
	
	/// <summary>
	/// One playback entry: a skill index per player side, a repeat wait, a distance between the
	/// players and a display name, all set by the single constructor.
	/// </summary>
	private struct PlayAnmItem
	{
		public int SkillIdx_1P;
		public int SkillIdx_2P;
		public int RepeatWait;
		public float PlDist;
		public string SkillName;

		public PlayAnmItem(int idx1, int idx2, int wait, float dist, string name){ SkillIdx_1P = idx1; SkillIdx_2P = idx2; RepeatWait = wait; PlDist = dist; SkillName = name;}
		 
	}
	
	private enum StateEnum
	{
		FadeIn = 0,
		Exec,
		FadeOut,
		Finished,
	}
}
