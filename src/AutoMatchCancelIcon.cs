/*
 * On Awake, stores the instance in a static field and localizes its label text and button texture.
 * The saved language setting indexes both the string table and ButtonTexName_Others, so each needs
 * an entry for that value.
 */
using UnityEngine;

public class AutoMatchCancelIcon : MonoBehaviour {

	void Awake () {
		AutoMatchCancelIcon.inst = this;
		int nLang = (int)SaveData.inst.optionSettings.language;

		GameObject objText = gameObject.transform.Find("Label").gameObject;
		Ngui_Lib.setText( objText, StringData.LeagueTournament_AutoMatchButtonIcon[ nLang ]);

		objText = gameObject.transform.Find("Button").gameObject;
		Ngui_Lib.ChangeTexture(objText,ButtonTexName_Others[nLang]);
	}

	public static AutoMatchCancelIcon inst;
	static string[] ButtonTexName_Others = {
		"B_button",
		"B_button",
	};
}
