/*
 * Lerps Euler angles from those read at startAction to the end angles, by CAction's fraction.
 */
using UnityEngine;

/// <summary>
/// Turns the target to Euler angles.
/// </summary>
public class CRotateTo : CAction
{
	private Vector3 mEndAngles;
	private Vector3 mStartAngles;

	public static CRotateTo create(GameObject target, Vector3 angles, float duration)
	{
		CRotateTo action = createAction<CRotateTo>(target, duration);
		action.mEndAngles = angles;
		return action;
	}

	internal override void startAction()
	{
		base.startAction();
		if (mTarget != null)
			mStartAngles = mTarget.transform.eulerAngles;
	}

	protected override void update(float fraction)
	{
		if (mTarget == null)
			return;
		// Each angle is lerped on its own, so going from 350 to 10 degrees puts the halfway point
		// at 180.
		mTarget.transform.eulerAngles = Vector3.Lerp(mStartAngles, mEndAngles, fraction);
	}
}
