/*
 * Forwards a filter toggle change, with its button index, to
 * Cos_PartsSelectWindow.inst.FilterChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cos_PartsFilter : MonoBehaviour
{
	public int buttonIdx;
	public Toggle toggle;

	private void Awake()
	{
		toggle = gameObject.GetComponent<Toggle>();
	}

	public void Init(int btn_idx)
	{
		buttonIdx = btn_idx;
	}

	public void OnFilterChanged(bool sw)
	{
		Cos_PartsSelectWindow.inst.FilterChanged(buttonIdx);
	}
}
