using UnityEngine;

/// <summary>
/// Base of the timed actions. runAction starts an action, which then advances by Time.deltaTime each
/// frame; an action inside a sequence, spawn or repeat is advanced by its owner instead. An action
/// made by create lives on an object of its own and removes it when it ends.
/// </summary>
public class CAction : MonoBehaviour
{
	public delegate void ActionCompleteCallBack();
	public ActionCompleteCallBack _actionCompleteCallBack;

	protected GameObject mTarget;
	protected float mfDuration;
	protected float mfElapsed;
	private bool mbIsRunning;
	private bool mbIsAutoRelease;

	protected static T createAction<T>(GameObject target, float duration) where T : CAction
	{
		T action = new GameObject(typeof(T).Name).AddComponent<T>();
		action.initWith(target, duration);
		action.mbIsAutoRelease = true;
		return action;
	}

	protected void initWith(GameObject target, float duration)
	{
		mTarget = target;
		mfDuration = duration;
	}

	public void runAction()
	{
		startAction();
		mbIsRunning = true;
	}

	void Update()
	{
		if (!mbIsRunning || step(Time.deltaTime) < 0)
			return;
		mbIsRunning = false;
		if (mbIsAutoRelease)
			release();
	}

	// Sets the action back to its beginning, so one instance can run more than once.
	internal virtual void startAction()
	{
		mfElapsed = 0;
	}

	// Advances by dt; returns the time left over once the action has ended, or -1 while it runs.
	internal float step(float dt)
	{
		float left = advance(dt);
		if (left >= 0 && _actionCompleteCallBack != null)
			_actionCompleteCallBack();
		return left;
	}

	// A timed action hands update the fraction done; a duration of 0 or less ends at once.
	protected virtual float advance(float dt)
	{
		mfElapsed += dt;
		update(mfDuration > 0 ? Mathf.Clamp01(mfElapsed / mfDuration) : 1f);
		float left = mfElapsed - Mathf.Max(mfDuration, 0);
		return left >= 0 ? left : -1;
	}

	protected virtual void update(float fraction)
	{
	}

	internal virtual void release()
	{
		Destroy(gameObject);
	}
}
