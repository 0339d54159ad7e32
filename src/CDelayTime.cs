using UnityEngine;

/// <summary>
/// Waits for its duration.
/// </summary>
public class CDelayTime : CAction
{
	public static CDelayTime create(float duration)
	{
		return createAction<CDelayTime>(null, duration);
	}

	public void actionWithDuration(float duration)
	{
		initWith(null, duration);
	}
}
