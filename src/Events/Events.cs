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
		if (listener == null)
		{
			return;
		}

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
		if (listener != null && _listeners.TryGetValue(typeof(T), out list))
		{
			// Delegate equality compares target and method, so a fresh method-group delegate
			// removes the one added earlier.
			list.Remove(listener);
		}
	}

	public void Raise<T>(T e) where T : GameEvent
	{
		List<Delegate> list;
		if (!_listeners.TryGetValue(typeof(T), out list) || list.Count == 0)
		{
			return;
		}

		// A copy, so a listener may add or remove listeners (itself included) while being called.
		Delegate[] copy = list.ToArray();
		foreach (Delegate d in copy)
		{
			((Action<T>)d)(e);
		}
	}
}
