/*
 * Interpolates local scale from the value read at startAction to the end scale, by CAction's
 * fraction.
 */
using UnityEngine;

/// <summary>
/// Scales the target to a local scale.
/// </summary>
public class CScaleTo : CAction
{
	private Vector3 mEndScale;
	private Vector3 mStartScale;

	public static CScaleTo create(GameObject target, Vector3 scale, float duration)
	{
		CScaleTo action = createAction<CScaleTo>(target, duration);
		action.mEndScale = scale;
		return action;
	}

	/// <summary>
	/// Unlike create, this does not set auto-release, so an instance set up only this way keeps its
	/// object when it ends.
	/// </summary>
	public void actionWith(GameObject target, Vector3 scale, float duration)
	{
		initWith(target, duration);
		mEndScale = scale;
	}

	internal override void startAction()
	{
		base.startAction();
		if (mTarget != null)
			mStartScale = mTarget.transform.localScale;
	}

	protected override void update(float fraction)
	{
		if (mTarget == null)
			return;
		mTarget.transform.localScale = Vector3.Lerp(mStartScale, mEndScale, fraction);
	}
}
