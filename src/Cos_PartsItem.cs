/*
 * Sends pointer hover and click on a parts item, by button index, to Cos_PartsSelectWindow.inst.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cos_PartsItem : MonoBehaviour
{
	public int buttonIdx;

	private void Awake()
	{
	}

	public void Init(int btn_idx)
	{
		buttonIdx = btn_idx;
	}

	public void OnSelected()
	{
	}

	public void OnPointerEnter()
	{
		Cos_PartsSelectWindow.inst.OnMousePointer(buttonIdx);
	}

	public void OnPointerDown()
	{
	}

	public void OnPointerClicked()
	{
		Cos_PartsSelectWindow.inst.MouseConfirmParts(buttonIdx);
	}
}
