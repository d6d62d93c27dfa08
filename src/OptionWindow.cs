/*
 * Holds a remappable button's id and name, and a gamepad remap record pairing a 16-byte guid with
 * seven ints.
 */
using Rewired;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RemappableButton
{
	public int buttonId = 0;
	public string buttonName = null;
}

public class GamePadRemapData
{
	public byte[] guid;
	public int[] remapData;
	public GamePadRemapData()
	{
		this.guid = new byte[16];
		this.remapData = new int[7];
	}

	public void Set(GamePadRemapData d)
	{
		d.guid.CopyTo(this.guid, 0);
		d.remapData.CopyTo(this.remapData, 0);
	}
}
