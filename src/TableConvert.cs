using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Debug export of game tables (DebugMenu).
/// </summary>
public static class TableConvert
{
	/// <summary>
	/// Writes the preset wrestlers' names and attack / defence parameters to WrestlerParam.csv in
	/// the persistent data folder.
	/// </summary>
	public static void OutputWrestlerParam_CSV()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("id,name1,name2");
		for (int i = 0; i < 12; i++) {
			sb.Append(",atk" + i);
		}
		for (int i = 0; i < 12; i++) {
			sb.Append(",def" + i);
		}
		sb.AppendLine();
		foreach (PresetWrestlerData pwd in PresetWrestlerDataMan.inst.presetWrestlerList) {
			WrestlerParam prm = pwd.param;
			sb.Append((int)pwd.id).Append(',').Append(prm.name1).Append(',').Append(prm.name2);
			foreach (int v in prm.atkParam) {
				sb.Append(',').Append(v);
			}
			foreach (int v in prm.defParam) {
				sb.Append(',').Append(v);
			}
			sb.AppendLine();
		}
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "WrestlerParam.csv"), sb.ToString(), Encoding.UTF8);
	}
}
