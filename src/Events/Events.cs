using System;
using System.Collections.Generic;

/// <summary>
/// Typed event bus: listeners register per event class and Raise calls those registered for
/// exactly that class at the moment of raising.
/// </summary>
public class Events
{
	private static Events _instance;

	public static Events instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Events();
			}
			return _instance;
		}
	}

	private readonly Dictionary<Type, List<Delegate>> _listeners = new Dictionary<Type, List<Delegate>>();

	public void AddListener<T>(Action<T> listener) where T : GameEvent
	{
		List<Delegate> list;
		if (!_listeners.TryGetValue(typeof(T), out list))
		{
			list = new List<Delegate>();
			_listeners.Add(typeof(T), list);
		}
		list.Add(listener);
	}

	public void RemoveListener<T>(Action<T> listener) where T : GameEvent
	{
		List<Delegate> list;
		if (_listeners.TryGetValue(typeof(T), out list))
		{
			list.Remove(listener);
		}
	}

	public void Raise<T>(T e) where T : GameEvent
	{
		List<Delegate> list;
		if (!_listeners.TryGetValue(typeof(T), out list))
		{
			return;
		}

		// A copy: a listener may remove itself while being called.
		foreach (Delegate d in list.ToArray())
		{
			((Action<T>)d)(e);
		}
	}
}
