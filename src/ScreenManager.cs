using UnityEngine;

/// <summary>
/// Shows one screen at a time, loaded by name from the "Screens/" resources. A screen's items hand
/// their presses to subScreenDelegate through the screen's manager.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public delegate void subScreenDelegateFunction(GUIItem item);
	public subScreenDelegateFunction subScreenDelegate;

	public string userdata;
	// Loaded when this manager starts, for managers whose openers only instantiate them.
	public string _startScreenName;
	public GUIItemsManager mcurGUIItemsManager;
	public bool mbIsInputEnabled = true;

	void Start()
	{
		if (!string.IsNullOrEmpty(_startScreenName))
		{
			LoadScreen(_startScreenName);
		}
	}

	// The current screen leaves and the named one is instantiated in its place.
	public void LoadScreen(string screenName)
	{
		Debug.Log("Loading screen " + screenName);
		LeaveCurrentScreen();
		GameObject screen = Instantiate(Resources.Load("Screens/" + screenName)) as GameObject;
		mcurGUIItemsManager = screen.GetComponent<GUIItemsManager>();
		mcurGUIItemsManager._screenManager = this;
	}

	public void closeScreenManager()
	{
		LeaveCurrentScreen();
		Destroy(gameObject);
	}

	public void DisableInput()
	{
		mbIsInputEnabled = false;
	}

	public void EnableInput()
	{
		mbIsInputEnabled = true;
	}

	private void LeaveCurrentScreen()
	{
		if (mcurGUIItemsManager == null)
			return;
		GUIItemsManager leavingScreen = mcurGUIItemsManager;
		mcurGUIItemsManager = null;
		leavingScreen.meState = eGUI_ITEMS_MANAGER_STATE.ExitAnimation;
		leavingScreen.OnExitAnimationCompleted();
		Destroy(leavingScreen.gameObject);
	}
}
