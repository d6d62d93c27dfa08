/*
 * Displays scenario progress once, in Awake, as the cleared count over the maximum, written as a
 * percentage.
 */
using UnityEngine;

public class ScenarioClearRate : MonoBehaviour {

	private GameObject m_ObjectTitle;
	private GameObject m_ObjectNum;


	void Awake () 
	{
		m_ObjectTitle		= transform.Find("BasePlane/Param/title").gameObject;
		m_ObjectNum		= transform.Find("BasePlane/Param/num").gameObject;

		int clear		= SaveData.story_work.GetScpClearCnt();
		int max			= SaveData.story_work.GetScpClearMax();
		float per		= ((float)clear / (float)max)*100.0f;
		// Keeps at most one decimal: 3 of 8 gives "37.5%", and 1 of 3 gives "33.3%".
		string str		= string.Format("{0:0.#}%", per);

		Ngui_Lib.setText(m_ObjectTitle,StoryTextResource.GetText(StoryText.ScenarioProgress));
		Ngui_Lib.setText(m_ObjectNum,str);
	}
}
