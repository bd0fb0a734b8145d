/*
 * Passes error messages to Unity's error log through one shared instance.
 */
using UnityEngine;

public class CALogManager {
	public static readonly CALogManager Instance = new CALogManager();

	public void LogError(string message)
	{
		Debug.LogError(message);
	}
}
