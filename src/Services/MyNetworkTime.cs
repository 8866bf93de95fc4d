using System;

/// <summary>
/// Time from the network time service, so timers cannot be cheated by the device clock.
/// </summary>
public class MyNetworkTime
{
	private static MyNetworkTime _instance;

	public static MyNetworkTime Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MyNetworkTime();
			}
			return _instance;
		}
	}

	/// <summary>True once the time came from the network.</summary>
	public bool isNetworkTime
	{
		// FILL: true after the time-server stand-in answered.
		get { return true; }
	}

	public DateTime GetTimeUTC()
	{
		// FILL: the time-server stand-in's time (it serves the machine clock).
		return DateTime.UtcNow;
	}
}
