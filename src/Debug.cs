/*
 * Stands in for UnityEngine.Debug: because this class lives in the global namespace, unqualified
 * Debug calls in global-namespace code bind here instead of to the imported UnityEngine type.
 * Every method has an empty body and carries Conditional, so call sites are stripped unless the
 * symbol is defined, and even then nothing is logged.
 */
using System.Diagnostics;
using UnityEngine;

public static class Debug
{
 [Conditional("DEBUG")]
 public static void Break()
 {
 }

 [Conditional("DEBUG")]
 public static void Log(object message)
 {
 }

 [Conditional("DEBUG")]
 public static void Log(object message, UnityEngine.Object context)
 {
 }

 [Conditional("DEBUG")]
 public static void LogWarning(object message)
 {
 }

 [Conditional("DEBUG")]
 public static void LogError(object message)
 {
 }

 [Conditional("DEBUG")]
 public static void LogError(object message, UnityEngine.Object context)
 {
 }

 /// <summary>
 /// Gated on UNITY_ASSERTIONS rather than DEBUG, so it follows a different build symbol from the
 /// other methods.
 /// </summary>
 [Conditional("UNITY_ASSERTIONS")]
 public static void Assert(object message)
 {
 }

 [Conditional("DEBUG")]
 public static void LogWarning(object message, UnityEngine.Object context)
 {
 }

 [Conditional("DEBUG")]
 public static void DrawLine(Vector3 v, Vector3 v2, Color col)
 {
 }

 [Conditional("DEBUG")]
 public static void LogException(object message)
 {
 }
}
