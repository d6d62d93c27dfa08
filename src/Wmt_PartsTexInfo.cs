/*
 * Plain data holders: a texture file name with a colour, and a directory with a two-dimensional
 * grid of such entries. Both constructors only store their arguments.
 */
using UnityEngine;
using System.Windows.Forms;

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
	public Wmt_PartsTexInfo[,] partsTexInfo;
	
	public Wmt_PartsTexFileNameData(string d, Wmt_PartsTexInfo[,] info) {
		dir = d;
		partsTexInfo = info;
	}
}
