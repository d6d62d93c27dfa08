/*
 * Swaps stamp sprites by contract flag and language, and recolors a set of widgets while keeping
 * the alpha of each one.
 */
using UnityEngine;

public class FPM_Sponsor_Stamp : AnimatorController
{
	[SerializeField]
	private GameObject[] _stamp;

	[SerializeField]
	private UIWidget[] _color_tabel;

	private bool _contracting = false;

	/// <summary>
	/// Every stamp gets the same texture: hanko01 when the flag is set and hanko02 otherwise, with
	/// the _e variants used for English.
	/// </summary>
	public void SetContracting(bool flg)
	{
		Language lang = SaveData.GetLanguage();

		for(int i = 0;i < _stamp.Length; i++) {

			if(lang != Language.EN) {

				if(flg) {
					Ngui_Lib.ChangeTexture(_stamp[i], "FPM_sponsor_hanko01");
				} else {
					Ngui_Lib.ChangeTexture(_stamp[i], "FPM_sponsor_hanko02");
				}
			} else {

				if(flg) {
					Ngui_Lib.ChangeTexture(_stamp[i], "FPM_sponsor_hanko01_e");
				} else {
					Ngui_Lib.ChangeTexture(_stamp[i], "FPM_sponsor_hanko02_e");
				}

			}
		}
	}

	public void ChangeColor(Color col)
	{
		if (_color_tabel != null) {
			for (int i = 0; i < _color_tabel.Length; i++) {
				// Color is a struct, so setting alpha here changes only the local copy; each
				// widget keeps its own alpha while taking the RGB of col.
				col.a = _color_tabel[i].color.a;
				_color_tabel[i].color = col;
			}
		}
	}
}
