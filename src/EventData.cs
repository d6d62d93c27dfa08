/*
 * Holds one dialog entry. The constructor sets text, sound, background and mp, and leaves type,
 * ids, group, flags and vacation values at their defaults for callers to fill.
 */
using System;
using UnityEngine;

public class EventData{
	public string text;
	public Dialog_Event.SE se;
	public FP_EventBG bg;
	public Dialog_Event.Type type;
	public int mp;
	public WrestlerID wrestler_id;
	public int org_id;
	public int event_no;
	public int group_no;
	public bool flg_tri;
	public FP_VacationType vacation;
	public int cost;
	public int random_point;

	public EventData( string text, Dialog_Event.SE se, FP_EventBG bg, int mp = 0 ) {
		this.text = text;
		this.se = se;
		this.bg = bg;
		this.mp = mp;
	}

}
