using System;

/// <summary>
/// Keeps the clock reading that the lives timer counts from.
/// </summary>
public class HKLifeDataManager : Singleton<HKLifeDataManager>
{
	public DateTime currentTime;

	public void getTime()
	{
		currentTime = DateTime.Now;
	}
}
