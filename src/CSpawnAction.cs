/*
 * Each step gives every unfinished child the same dt, marking finishers in mbIsDone, which
 * startAction resets. When none still runs, it returns the least time left over by children ending
 * in that step.
 */
using UnityEngine;

/// <summary>
/// Runs its actions together and ends when the last of them has.
/// </summary>
public class CSpawnAction : CAction
{
	private CAction[] mActions;
	private bool[] mbIsDone;

	public static CSpawnAction create(params CAction[] actions)
	{
		CSpawnAction action = createAction<CSpawnAction>(null, 0);
		action.mActions = actions;
		return action;
	}

	internal override void startAction()
	{
		mbIsDone = new bool[mActions.Length];
		foreach (CAction action in mActions)
			action.startAction();
	}

	protected override float advance(float dt)
	{
		bool isRunning = false;
		float left = dt;
		for (int i = 0; i < mActions.Length; i++)
		{
			if (mbIsDone[i])
				continue;
			float actionLeft = mActions[i].step(dt);
			if (actionLeft < 0)
			{
				isRunning = true;
				continue;
			}
			mbIsDone[i] = true;
			// With dt 0.1 and two children ending with 0.03 and 0.08 left over, the spawn returns
			// 0.03.
			left = Mathf.Min(left, actionLeft);
		}
		return isRunning ? -1 : left;
	}

	internal override void release()
	{
		foreach (CAction action in mActions)
			action.release();
		base.release();
	}
}
