using UnityEngine;
using System.Windows.Forms;
using Assets.Script;
using Assets.Script.FormPrefab;
using Assets.Script.Table;

/// <summary>
/// Num is a count for sizing, not a mode; the list item treats it like any unhandled mode and shows
/// nothing.
/// </summary>
public enum Wmt_PartsListModeEnum : int {
	ML,
	MPOS,
	L,
	G,
	F,
	S,
	Num,
}

public class Wmt_PartsTexInfo {
	public string fileName;
	public Color color;
	
	public Wmt_PartsTexInfo(string fn, Color col) {
		fileName = fn;
		color = col;
	}
}

public class Wmt_PartsTexFileNameData {
	public string dir;
	/// <summary>
	/// A two-dimensional table of texture file names and colours.
	/// </summary>
	public Wmt_PartsTexInfo[,] partsTexInfo;
	
	public Wmt_PartsTexFileNameData(string d, Wmt_PartsTexInfo[,] info) {
		dir = d;
		partsTexInfo = info;
	}
}
