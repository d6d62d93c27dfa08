/*
 * Opens and closes the status panel together with its input blocker. The open flag lives in a
 * static context that Start creates, so Context is null until Start has run. While the panel is
 * open, Update scrolls it in steps of 0.1 each frame that the right stick or D-pad is held
 * vertically.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_StatusWindowSetting : MonoBehaviour
{
	[SerializeField] private GameObject statusWindowBG;
	[SerializeField] private GameObject blocker;

	/// <summary>
	/// Both are static, so every caller reaches the most recent instance. A second instance's Start
	/// replaces the instance and resets the flag to closed.
	/// </summary>
	private static Wmt_StatusWindowContext mStatusWindowContext;
	private static Wmt_StatusWindowSetting mInst;

	private Scrollbar mScrollBar;

	private void Start()
	{
		mInst = this;

		mStatusWindowContext = new Wmt_StatusWindowContext();

		// This child path must exist under statusWindowBG, or Start fails here.
		mScrollBar = statusWindowBG.transform.Find("StatusView/Scrollbar Vertical").GetComponent<Scrollbar>();
	}

	private void Update()
	{
		if(Context.active)
		{
			// A step is skipped when it would leave the 0 to 1 range. For example, at 0.05 an up
			// input does nothing, so the value may never reach exactly 0.
			if (Input.GetAxisRaw("R_YAxis_1") > 0 || Input.GetAxisRaw("DPad_YAxis_1") > 0)
			{
				if (mScrollBar.value - 0.1f >= 0)
				{
					mScrollBar.value -= 0.1f;
				}
			}
			else if (Input.GetAxisRaw("R_YAxis_1") < 0 || Input.GetAxisRaw("DPad_YAxis_1") < 0)
			{
				if (mScrollBar.value + 0.1f <= 1)
				{
					mScrollBar.value += 0.1f;
				}
			}
		}
	}

	public void OnStatusClicked()
	{
		Wmt_StatusWindowContext lContext = Context;
		lContext.active = !lContext.active;

		DrawStatusWindow();
	}

	public void DrawStatusWindow()
	{
		Wmt_StatusWindowContext lContext = Context;

		statusWindowBG.SetActive(lContext.active);
		blocker.SetActive(lContext.active);
	}

	/// <summary>
	/// Unlike OnStatusClicked, this always closes the panel, whatever its current state.
	/// </summary>
	public void OnDeselectWindow()
	{
		Wmt_StatusWindowContext lContext = Context;
		lContext.active = false;
		statusWindowBG.SetActive(lContext.active);
		blocker.SetActive(lContext.active);
	}

	public static Wmt_StatusWindowSetting Instance
	{
        get
        {
			return mInst;
        }
	}

	public static Wmt_StatusWindowContext Context
	{
        get
        {
			return mStatusWindowContext;
        }
	}
}
