/*
 * Static wrappers around Unity's Debug logging; the Conditional attribute removes each call at
 * compile time unless DEBUG is defined.
 */
using System.Diagnostics;
using UnityEngine;

public class AdDebug : MonoBehaviour
{
	[Conditional("DEBUG")]
	public static void Log(string log)
	{
		UnityEngine.Debug.Log(log);
	}

	[Conditional("DEBUG")]
	public static void LogError(string log)
	{
		UnityEngine.Debug.LogError(log);
	}

	[Conditional("DEBUG")]
	public static void LogWarning(string log)
	{
		UnityEngine.Debug.LogWarning(log);
	}
}
