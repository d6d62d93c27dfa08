/*
 * Wraps a message in rich-text color tags and passes it to Debug.Log. That call binds to the empty
 * conditional Debug class, so these helpers produce no output.
 */
using UnityEngine;

public static class Util
{
	public static void LogRed(object message)
	{
		Debug.Log("<color=red>" + message + "</color>");
	}

	public static void LogGreen(object message)
	{
		Debug.Log("<color=green>" + message + "</color>");
	}

	public static void LogYellow(object message)
	{
		Debug.Log("<color=yellow>" + message + "</color>");
	}

	public static void LogBlue(object message)
	{
		Debug.Log("<color=blue>" + message + "</color>");
	}
}
