/*
 * Plain record for one preset ring, filled from one RingData CSV row.
 */
using UnityEngine;

public class PresetRingData {
	public RingID ringID;
	public DLCEnum dlc;
	public string[] name = new string[ 2 ];
	public string fileName = string.Empty;
}
