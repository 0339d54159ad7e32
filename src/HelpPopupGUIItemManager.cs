/*
 * Drives a help screen with three tabs, About, Table and Rules, each of which loads a page into a
 * sub-screen spawned from a prefab. Start sends a top-banner request through
 * ExternalInterfaceHandler and opens the About tab and page. Pressing a tab then highlights it,
 * slides a selector to that tab's height and loads its page. The Home button and the Escape key
 * both close the sub-screen and load the main menu screen.
 */
using UnityEngine;
 
// ============================
// SCRIPT DRIVEN VIA PREFABS 
// Derived from Base Class ..
// ============================


public class HelpPopupGUIItemManager : GUIItemsManager 
{
	// Sub-Screen Manager
	public  GameObject       _SubScreenPrefab;
	/// <summary>
	/// Manager of the spawned sub-screen; it stays null when no prefab is set, and every use checks
	/// for that.
	/// </summary>
	private ScreenManager    mSubScreenManager;
	public  GameObject       _selectorRect;
	/// <summary>
	/// Index of the open tab: 0 About, 1 Table, 2 Rules.
	/// </summary>
	private int              mi_currentSelectedBt = 0;
 

	
	void Start () {
		Init ();  // call base class.  
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
		if(_SubScreenPrefab)
		{
			GameObject subScreen = Instantiate(_SubScreenPrefab) as GameObject;
			mSubScreenManager    = subScreen.GetComponent<ScreenManager>();
		}
		
		setAsTabButton("AboutTabButton");
		setAsTabButton("TableTabButton");
		setAsTabButton("RulesTabButton");
		
		// Starts with About highlighted to match the About page loaded below.
		setTabButtonActive(0,true);
		setTabButtonActive(1,false);
		setTabButtonActive(2,false);
		mi_currentSelectedBt = 0;
        
        // Load default screen for about page
        if(mSubScreenManager != null)
        {
            mSubScreenManager.LoadScreen("AboutPage1");
        }
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	    // GetKeyDown is true only on the frame the key goes down, so a held key acts once.
	    if( Input.GetKeyDown(KeyCode.Escape) ){
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			if(mSubScreenManager != null)
			{
			 mSubScreenManager.closeScreenManager();
			}
			// Closes the sub-screen first and then loads the main menu; the Home button runs the
			// same steps.
			_screenManager.LoadScreen("MainMenuSceneGUIItems");			
		}
	
	}
	
	
	 #region implemented abstract members of GUIItemsManager
	public override void OnSelectedEvent(GUIItem item)
    {
		Debug.Log("------- IN Derived Class.. GUI item selected : " + item.name);
		
		// Presses are ignored until the base class reports the screen settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		 Debug.Log("item = "+ item.name );
		 if(item.name == "HomeButton")
		 {
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			
			if(mSubScreenManager != null)
			{
			 mSubScreenManager.closeScreenManager();
			}
			_screenManager.LoadScreen("MainMenuSceneGUIItems");
		 } 
		
		  if(item.name == "AboutTabButton")
		 {
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			
			setTabButtonActive(0,true);
		    setTabButtonActive(1,false);
		    setTabButtonActive(2,false);
			// Selector heights: 0.45 for About, 0.25 for Table and 0.65 for Rules.
			MoveSelectorTo(0.45f);
			mi_currentSelectedBt = 0;
			if(mSubScreenManager != null)
			{
			 mSubScreenManager.LoadScreen("AboutPage1");
			}
					
		 } 
		 
		 if(item.name == "TableTabButton")
		 {
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			
			setTabButtonActive(0,false);
		    setTabButtonActive(1,true);
		    setTabButtonActive(2,false);
			mi_currentSelectedBt = 1;
			MoveSelectorTo(0.25f);
			if(mSubScreenManager != null)
			{
			 mSubScreenManager.LoadScreen("TablePage");
			}
		 } 
		 
		 if(item.name == "RulesTabButton")
		 {
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			
			setTabButtonActive(0,false);
		    setTabButtonActive(1,false);
		    setTabButtonActive(2,true);
			MoveSelectorTo(0.65f);
			mi_currentSelectedBt = 2;
			if(mSubScreenManager != null)
			{
			 mSubScreenManager.LoadScreen("RulePage1");
			}
		 } 		
		}
 
	}

    public override void OnExitAnimationCompleted()
    {
    }
	
	public override void OnEntryAnimationCompleted()
    {
    }
	
	#endregion
	
	
	private void MoveSelectorTo(float ypos)
	{		 
	     // Slides the selector to the given y over 0.2 seconds, keeping its x.
	     CMoveTo moveTo  = CMoveTo.create(_selectorRect, new Vector2(_selectorRect.transform.position.x , ypos) , 0.2f);
		 moveTo._actionCompleteCallBack = MovementCompleteCallBack; 
         moveTo.runAction();
	}
	
	private void MovementCompleteCallBack()
	{
		Debug.Log("Animation Finish -->");
	}
	
	
}
