using UnityEngine;

/// <summary>
/// The game's logging, written to the engine log.
/// </summary>
public static class Log
{
	public static void Info(string message)
	{
		Debug.Log(message);
	}

	public static void Waning(string message)
	{
		Debug.LogWarning(message);
	}
}
