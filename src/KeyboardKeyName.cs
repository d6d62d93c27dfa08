using UnityEngine;

namespace DataTable
{
	/// <summary>
	/// Names of keyboard keys as the key config screen shows them (Dialog_KeyBordConfig).
	/// </summary>
	public static class KeyboardKeyName
	{
		public static string GetKeyName(KeyCode key)
		{
			return key.ToString();
		}
	}
}
