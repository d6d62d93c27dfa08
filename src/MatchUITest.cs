/*
 * Looks up match UI objects under Canvas by path in Start, and each OnPushed_Play call switches
 * every one that was found off and back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchUITest : MonoBehaviour {
	private enum MatchUIEnum
	{
		Fight	= 0,
		Critical,
		FallCount_1,
		FallCount_2,
		FallCount_3,
		FallCount_29,
		Okite,
		Yaburi,
		Num
	}
	/// <summary>
	/// Indexed by MatchUIEnum and sized by Num; Start overwrites every slot with the result of
	/// GameObject.Find, which is null when a path is not found.
	/// </summary>
	[SerializeField] private GameObject[] gameObj = new GameObject[(int)MatchUIEnum.Num];
	
	void Start() 
	{
		gameObj[(int)MatchUIEnum.Fight]	= GameObject.Find("Canvas/Fight");
		gameObj[(int)MatchUIEnum.Critical]	= GameObject.Find("Canvas/Image_Critical");
		gameObj[(int)MatchUIEnum.FallCount_1]	= GameObject.Find("Canvas/Image_FallCount_1");
		gameObj[(int)MatchUIEnum.FallCount_2]	= GameObject.Find("Canvas/Image_FallCount_2");
		gameObj[(int)MatchUIEnum.FallCount_3]	= GameObject.Find("Canvas/Image_FallCount_3");
		gameObj[(int)MatchUIEnum.FallCount_29]	= GameObject.Find("Canvas/Image_FallCount_29");
		gameObj[(int)MatchUIEnum.Okite]	= GameObject.Find("Canvas/OkiteYaburi/Image_Okite");
		gameObj[(int)MatchUIEnum.Yaburi]	= GameObject.Find("Canvas/OkiteYaburi/Image_Yaburi");
	}

	public void OnPushed_Play() 
	{
		for(int cnt = 0; cnt < (int)MatchUIEnum.Num; cnt++)
		{
			// Slots whose path was not found stay null and are skipped.
			if(gameObj[cnt] == null){continue;}
			// Turning the object off and then on in the same call raises OnDisable and then
			// OnEnable on its components.
			gameObj[cnt].SetActive(false);
			gameObj[cnt].SetActive(true);
	
		}
		return;
	}
}
