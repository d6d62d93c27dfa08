/*
 * Starts a scale change for this button's serialized part on Cos_ParameterSetting.inst, ignoring
 * presses while a change is already in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_ScaleButton : MonoBehaviour
{
	[SerializeField] private PartsTexEnum parts;

	private void Awake()
	{
	}

	public void OnPushed_ScaleButton()
	{
		if (Cos_ParameterSetting.inst.scaleChanging)
			return;
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		Cos_ParameterSetting.inst.Start_ScaleChange(parts);
	}
}
