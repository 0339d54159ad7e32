using UnityEngine;

/// <summary>
/// Moves the target's x and y to a position, keeping its z.
/// </summary>
public class CMoveTo : CAction
{
	private Vector2 mEndPosition;
	private Vector3 mStartPosition;

	public static CMoveTo create(GameObject target, Vector2 position, float duration)
	{
		CMoveTo action = createAction<CMoveTo>(target, duration);
		action.mEndPosition = position;
		return action;
	}

	internal override void startAction()
	{
		base.startAction();
		if (mTarget != null)
			mStartPosition = mTarget.transform.position;
	}

	protected override void update(float fraction)
	{
		// A destroyed target ends the move quietly.
		if (mTarget == null)
			return;
		mTarget.transform.position = Vector3.Lerp(mStartPosition, new Vector3(mEndPosition.x, mEndPosition.y, mStartPosition.z), fraction);
	}
}
