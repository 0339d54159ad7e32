using UnityEngine;

/// <summary>
/// Main menu. A first run gets the default data; Play loads the table, Help replaces the menu, and
/// the daily bonus and the options open over it in a sub-screen.
/// </summary>
public class MainMenuSceneGUIItems : GUIItemsManager
{
	// Sub-Screen Manager
	public GameObject _SubScreenPrefab;
	private ScreenManager mSubScreenManager;

	void Start()
	{
		Init();
		if (!DataHandler.GetIsFirstInit())
		{
			DataHandler.InitWithDefaultData();
			DataHandler.SetIsFirstInit(true);
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;

		if (item.name == "PlayButton")
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			_screenManager.LoadScreen("LoadingScreen");
			Application.LoadLevel("GameScene");
		}

		if (item.name == "HelpButton")
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			_screenManager.LoadScreen("HelpPopupGUIItems");
		}

		if (item.name == "DailyBonusButton")
		{
			// Pressed again while the bonus is open, it closes it: during the countdown the bonus
			// screen has no close of its own.
			if (mSubScreenManager != null && mSubScreenManager.mcurGUIItemsManager is DailyBonusGUIItemManager)
				mSubScreenManager.closeScreenManager();
			else
				OpenSubScreen("DailyBonusGUIItems");
		}

		if (item.name == "OptionsButton")
		{
			OpenSubScreen("OptionPopupGUIItems");
		}
	}

	private void OpenSubScreen(string screenName)
	{
		AudioManager.sharedAudioManager.PlayButtonClickSound();
		if (mSubScreenManager == null)
		{
			GameObject subScreen = Instantiate(_SubScreenPrefab) as GameObject;
			mSubScreenManager = subScreen.GetComponent<ScreenManager>();
			mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(OnSubScreenDelegateCallBack);
		}
		mSubScreenManager.LoadScreen(screenName);
	}

	// The daily bonus hands a null item after a claim.
	private void OnSubScreenDelegateCallBack(GUIItem item)
	{
		if (item == null || item.name == "CloseButton")
		{
			mSubScreenManager.closeScreenManager();
		}
	}

	public override void OnExitAnimationCompleted()
	{
	}

	public override void OnEntryAnimationCompleted()
	{
	}
}
