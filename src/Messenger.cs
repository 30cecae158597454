using System.Collections.Generic;

public delegate void Callback<T>(T arg);

/// <summary>
/// Event hub by name: Broadcast calls every handler added for the event, in the order they were
/// added. MessengerHelper calls Cleanup on each level load, which drops every handler.
/// </summary>
public static class Messenger {

	static Dictionary<string, System.Delegate> handlers = new Dictionary<string, System.Delegate>();

	public static void AddListener<T>(string eventType, Callback<T> handler)
	{
		System.Delegate existing;
		handlers.TryGetValue(eventType, out existing);
		handlers[eventType] = (Callback<T>)existing + handler;
	}

	public static void RemoveListener<T>(string eventType, Callback<T> handler)
	{
		System.Delegate existing;
		if(handlers.TryGetValue(eventType, out existing))
		{
			handlers[eventType] = (Callback<T>)existing - handler;
		}
	}

	public static void Broadcast<T>(string eventType, T arg)
	{
		System.Delegate existing;
		if(handlers.TryGetValue(eventType, out existing) && existing != null)
		{
			((Callback<T>)existing)(arg);
		}
	}

	public static void Cleanup()
	{
		handlers.Clear();
	}
}
