using UnityEngine;

/// <summary>
/// Runs its action, then repeats it the given number of times more; -1 repeats it for ever.
/// </summary>
public class CRepeat : CAction
{
	private CAction mAction;
	private int miRepeatTimes;
	private int miRunCount;

	public static CRepeat create(CAction action, int repeatTimes)
	{
		CRepeat repeat = createAction<CRepeat>(null, 0);
		repeat.actionWithAction(action, repeatTimes);
		return repeat;
	}

	public void actionWithAction(CAction action, int repeatTimes)
	{
		mAction = action;
		miRepeatTimes = repeatTimes;
	}

	internal override void startAction()
	{
		miRunCount = 0;
		mAction.startAction();
	}

	protected override float advance(float dt)
	{
		while (true)
		{
			dt = mAction.step(dt);
			if (dt < 0)
				return -1;
			miRunCount++;
			if (miRepeatTimes >= 0 && miRunCount > miRepeatTimes)
				return dt;
			mAction.startAction();
		}
	}

	internal override void release()
	{
		mAction.release();
		base.release();
	}
}
