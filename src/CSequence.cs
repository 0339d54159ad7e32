using UnityEngine;

/// <summary>
/// Runs its actions one after another; time left over by one goes to the next, so instant actions
/// run in the same frame.
/// </summary>
public class CSequence : CAction
{
	private CAction[] mActions;
	private int miCurrent;

	public static CSequence create(params CAction[] actions)
	{
		CSequence action = createAction<CSequence>(null, 0);
		action.mActions = actions;
		return action;
	}

	public void actionWithActions(CAction[] actions)
	{
		mActions = actions;
	}

	internal override void startAction()
	{
		miCurrent = 0;
		if (mActions.Length > 0)
			mActions[0].startAction();
	}

	protected override float advance(float dt)
	{
		while (miCurrent < mActions.Length)
		{
			dt = mActions[miCurrent].step(dt);
			if (dt < 0)
				return -1;
			miCurrent++;
			if (miCurrent < mActions.Length)
				mActions[miCurrent].startAction();
		}
		return dt;
	}

	internal override void release()
	{
		foreach (CAction action in mActions)
			action.release();
		base.release();
	}
}
