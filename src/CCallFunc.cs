using UnityEngine;

/// <summary>
/// Calls its method once each time it runs, and ends in the same frame.
/// </summary>
public class CCallFunc : CAction
{
	private ActionCompleteCallBack mMethod;

	public static CCallFunc create(ActionCompleteCallBack method)
	{
		CCallFunc action = createAction<CCallFunc>(null, 0);
		action.mMethod = method;
		return action;
	}

	protected override float advance(float dt)
	{
		mMethod();
		return dt;
	}
}
