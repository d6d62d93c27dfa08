/*
 * Shows the local date and clock. Start fills in the text once, Update refreshes it every frame,
 * and SetCurrentTime shows or hides the clock from the menu's time flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Wmt_CurrentTime : MonoBehaviour
{
	[SerializeField] private GameObject mCurrentTime;
	[SerializeField] private Text mDay;
	[SerializeField] private Text mTime;

	private string year;
	private string month;
	private string day;

	private string h;
	private string m;
	private string s;

	private void Start()
	{
		year = DateTime.Now.Year.ToString();
		month = DateTime.Now.Month.ToString();
		day = DateTime.Now.Day.ToString();
		
		// Start does not zero-pad, so 9:05:03 first shows as 9:5:3 until the first Update pads it.
		h = DateTime.Now.Hour.ToString();
		m = DateTime.Now.Minute.ToString();
		s = DateTime.Now.Second.ToString();

		mDay.text = year + "/" + month + "/" + day;
		mTime.text = h + ":" + m + ":" + s;
    }

	private void Update()
	{
		year = DateTime.Now.Year.ToString();
		month = DateTime.Now.Month.ToString();
		day = DateTime.Now.Day.ToString();

		// Date parts are never padded, so month 3, day 7 shows as /3/7.
		mDay.text = year + "/" + month + "/" + day;

		h = DateTime.Now.Hour.ToString("00");
		m = DateTime.Now.Minute.ToString("00");
		s = DateTime.Now.Second.ToString("00");
		
		mTime.text = h + ":" + m + ":" + s;
    }

	public void SetCurrentTime ()
    {
		Wmt_WindowsMenuContext windowsmenu = Wmt_WindouwsMenuSetting.Context;

		// Only toggles visibility; while the object is active, Update keeps the text current.
		mCurrentTime.SetActive(windowsmenu.menu.time);
	}
}
