/*
 * Holds one list entry: label strings paired with an integer value, kept as passed in.
 */
using UnityEngine;

public class MatchConfigMenu_ListItemData
{
	public string[] label;

	public int val;

	public MatchConfigMenu_ListItemData(string[] lb, int v)
	{
		this.label = lb;
		this.val = v;
	}
}
