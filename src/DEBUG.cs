using UnityEngine;

/// <summary>
/// The game's log calls, passed to the engine's log.
/// </summary>
public static class DEBUG
{
	public static void LOG(string message)
	{
		Debug.Log(message);
	}

	public static void ERROR(string message)
	{
		Debug.LogError(message);
	}
}
