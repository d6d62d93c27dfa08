/*
 * Drop-down for the ring draw mode. The mark sits at y 0, -30 or -60 for OFF, WIRE or ALL. Start
 * places the mark from the saved config. Each option click moves the mark, stores the mode in the
 * shared config, asks the config window to apply the mode and update its text, and then hides the
 * list.
 */
using UnityEngine;

public class Wmt_BackGroundChange : MonoBehaviour
{
	[SerializeField] private RectTransform mMark;
	[SerializeField] private GameObject mList;

	private void Start()
	{
		// There is no default branch, so any other value leaves the mark where the scene placed
		// it.
		switch (Wmt_ConfigWindowSetting.context.config.ringDraw)
        {
			case Wmt_ConfigWindowDefine.RingDraw.OFF:
				mMark.anchoredPosition = new Vector2(0, 0);
				break;
			case Wmt_ConfigWindowDefine.RingDraw.WIRE:
				mMark.anchoredPosition = new Vector2(0, -30);
				break;
			case Wmt_ConfigWindowDefine.RingDraw.ALL:
				mMark.anchoredPosition = new Vector2(0, -60);
				break;
		}
	}

	/// <summary>
	/// Shows the options; OnExitList and every option click hide them again.
	/// </summary>
	public void OnEnterItem()
	{
		mList.SetActive(true);
	}

	public void OnExitList()
	{
		mList.SetActive(false);
	}

	public void OnClickNone()
	{
		mMark.anchoredPosition = new Vector2(0, 0);

		// The mode is stored before ChangeRingDrawMode and RingDrawText are called.
		Wmt_ConfigWindowSetting.context.config.ringDraw = Wmt_ConfigWindowDefine.RingDraw.OFF;

		Wmt_ConfigWindowSetting.inst.ChangeRingDrawMode();
		Wmt_ConfigWindowSetting.inst.RingDrawText();

		OnExitList();
    }

	public void OnClickWire()
	{
		mMark.anchoredPosition = new Vector2(0, -30);

		Wmt_ConfigWindowSetting.context.config.ringDraw = Wmt_ConfigWindowDefine.RingDraw.WIRE;

		Wmt_ConfigWindowSetting.inst.ChangeRingDrawMode();
		Wmt_ConfigWindowSetting.inst.RingDrawText();

		OnExitList();
	}
	
	public void OnClickAll()
	{
		mMark.anchoredPosition = new Vector2(0, -60);

		Wmt_ConfigWindowSetting.context.config.ringDraw = Wmt_ConfigWindowDefine.RingDraw.ALL;

		Wmt_ConfigWindowSetting.inst.ChangeRingDrawMode();
		Wmt_ConfigWindowSetting.inst.RingDrawText();

		OnExitList();
	}

}
