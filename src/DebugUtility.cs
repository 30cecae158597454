using UnityEngine;

/// <summary>
/// Error messages for missing scene objects and components; Assert logs them against the object
/// that found the problem and lets the game carry on.
/// </summary>
public class DebugUtility {

	public static string ObjectError(string name)
	{
		return "Scene object \"" + name + "\" is missing";
	}

	public static string ComponentError(string name)
	{
		return "Component \"" + name + "\" is missing";
	}

	public static void Assert(string message, GameObject obj)
	{
		Debug.LogError(message + " (" + obj.name + ")", obj);
	}
}
