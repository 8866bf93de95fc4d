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

	private bool _answered;

	/// <summary>True once the time came from the network; asks the time server if it has not yet.</summary>
	public bool isNetworkTime
	{
		get
		{
			if (!_answered)
			{
				GetTimeUTC();
			}
			return _answered;
		}
	}

	public DateTime GetTimeUTC()
	{
		DateTime time = TimeServer.UtcNow();
		_answered = true;
		return time;
	}
}
