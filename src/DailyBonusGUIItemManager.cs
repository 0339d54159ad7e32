/*
 * Runs a daily bonus screen that switches between a 24-hour wait after a claim and a further
 * window in which the next claim must be made. At start it reads the claim flag, claim time and
 * progress step from DataHandler to pick the phase and the time left. Update then counts the
 * active timer down one second at a time and switches phase when it reaches zero. A claim advances
 * the step up to 5, credits coins for that step and restarts the wait. Missing the collect window
 * resets progress to 0, and PowerBarShowManage redraws the five bars from the stored step.
 */
using UnityEngine;

public class DailyBonusGUIItemManager : GUIItemsManager 
{
	/// <summary>
	/// 86400 seconds: the wait after a claim before the next claim is allowed.
	/// </summary>
	private const float kBonusTime = (((60f * 60f) * 24f));
	/// <summary>
	/// Length of the collect window in seconds; CheckForClaimDailyBonus doubles it, so at start the
	/// window closes 48 hours after the claim.
	/// </summary>
	private const float kWaitingBonusTime = (((60f * 60f) * 24f));
	
	/// <summary>
	/// Which countdown is running: the collect window, the wait after a claim, or neither once the
	/// collect window has lapsed.
	/// </summary>
	public enum GiftTimerType
	{
	    waitingForCollect = 0,
	    waitingForGift = 1,
	    NONE = 2
	}
	
	GiftTimerType m_timerType;
	
	// Sub-Screen Manager
	public  GameObject 		_subScreenPrefab;
	private ScreenManager 	mSubScreenManager;
	
	// hour text...
	private GameObject hourTime;
	private GameObject minuteTime;
	private GameObject secondTime;
	public GUIText hourTimeText;
	public GUIText minuteTimeText;
	public GUIText secondTimeText;
	
	
	
	private GameObject   seperator1;
	private GameObject   seperator2;
	private GUIText      seperatorText1;
	private GUIText      seperatorText2;
	
	private GameObject   bonusProgressFrame;
	private GUITexture   progressFrameTexture;
	
	
	private GameObject   claimBonusButton;
	
	
	/// <summary>
	/// Progress step from 0 to 5, kept in step with DataHandler's active progress frame; it picks
	/// the reward and how many bars show.
	/// </summary>
	private int          frameNumber;
	
	/// <summary>
	/// Seconds left until the next claim is allowed; UpdateBonusTimer shows it as hh:mm:ss.
	/// </summary>
	private float        mfBonusTimer   = 0 ;
	/// <summary>
	/// Collects frame time so that mfBonusTimer drops by one for each whole second.
	/// </summary>
	private float        mfTimer        = 0 ; 
	/// <summary>
	/// Position in the separator blink cycle, reset every half second.
	/// </summary>
	private float        mfBlinkTimer   = 0 ;
	/// <summary>
	/// Seconds left in the collect window.
	/// </summary>
	private float        mfBonusWaitingTimer   = 0 ;
	private float        mfWaitingTimer        = 0 ; 
	private float        mfBlinkWaitingTimer   = 0 ;
	

	/// <summary>
	/// True while the wait after a claim is counting down.
	/// </summary>
	private bool         mbIsBonusClaimed     = false;
	/// <summary>
	/// True while Update is counting down the collect window.
	/// </summary>
	private bool         mbIsGiftCollection   = false;
	
	
	/// <summary>
	/// Five bar objects, index 0 to 4; PowerBarShowManage uses all five indexes.
	/// </summary>
	public  GameObject[] _framesPower         = null;

	public  Texture      _waitingForCoins     = null;
	public  Texture      _claimForCoins       = null;
	public  GUITexture   _claimingPopups      = null;

	 

	void Start () {
		// Runs before the lookups below, so claimBonusButton is still null while it runs and its
		// DisableClaimBonusButton calls change nothing at that point.
		CheckForClaimDailyBonus();
		Init();  // call base class. 
		hourTime = GameObject.Find("HourTimeText");
		hourTimeText = hourTime.GetComponent<GUIText>();
		
		seperator1 = GameObject.Find("TimeSeparatorText1");
		seperatorText1 = seperator1.GetComponent<GUIText>();
		
		minuteTime = GameObject.Find("MinuteTimeText");
		minuteTimeText = minuteTime.GetComponent<GUIText>();
		
		seperator2 = GameObject.Find("TimeSeparatorText2");
		seperatorText2 = seperator2.GetComponent<GUIText>();
		
		secondTime = GameObject.Find("SecondTimeText");
		secondTimeText = secondTime.GetComponent<GUIText>();
		
		claimBonusButton   = GameObject.Find("ClaimBonusButton");
		bonusProgressFrame = GameObject.Find("ProgressFrame");
		
		if (bonusProgressFrame)
		   progressFrameTexture = bonusProgressFrame.GetComponent<GUITexture>();

		// Reloads the stored step, which also covers the case where CheckForClaimDailyBonus found
		// no claim and did not set the field.
		frameNumber = DataHandler.GetActiveProgressFrame();
	}
	
	
	private void SetSeperatorTextToBlink(Color p_color)
	{
		seperatorText1.material.color = p_color;
		seperatorText2.material.color = p_color;
	}

	private void SetNumericGUITextItem(GUIText  guiTextItem , int itemVal)
	{
		// Pads a single digit with a leading zero: 7 gives "07", and 12 gives "12".
		string strToUse = itemVal > 9 ? "{1}" : "{0}{1}";
		guiTextItem.text =  string.Format(strToUse , "0" , itemVal.ToString() );
	}
	
 
	/// <summary>
	/// Picks the phase from the stored claim flag and time. With no claim, the claim texture shows
	/// and no timer starts. With a claim, the seconds elapsed since the claim are taken from 86400:
	/// after 3600 s, 82800 s remain and the wait resumes at 23:00:00. If no time is left, the
	/// collect window runs until 172800 s after the claim: after 100000 s, 72800 s remain, and past
	/// 172800 s the progress step is reset to 0.
	/// </summary>
	private void CheckForClaimDailyBonus()
	{
		bool b_IsBonusClaimed = DataHandler.GetIsBonusClaimed();
		
		Debug.Log("is Bouns Claimed :"+b_IsBonusClaimed);
			
		bool bIsWaitingForCollection = false;
		
		
		if(b_IsBonusClaimed == false)     
		{
			_claimingPopups.texture              = _claimForCoins;
		}	
		
	    
		
		if(b_IsBonusClaimed)
		{
			//If claimed , check if the last claimed time was more than 24 hrs. to enable the claim button again.
			frameNumber = DataHandler.GetActiveProgressFrame();
			
			string claim_Time              = DataHandler.GetClaimedBonusTime();
			
            // Parses the string that OnClaimBonusButtonCallBack wrote with DateTime.ToString; both
            // calls use the current culture's format.
            System.DateTime timeWhenBonusClaimed = System.DateTime.Parse(claim_Time); 			
			System.DateTime timeNow   = System.DateTime.Now;
            System.TimeSpan diffTime  = timeNow.Subtract(timeWhenBonusClaimed); 
			
			float fRemainingTime       = kBonusTime-(float)diffTime.TotalSeconds; 
			
			Debug.Log("Remaining Time "+fRemainingTime);
			if(fRemainingTime > 0)
			{
			  	mfBonusTimer 		        = fRemainingTime;
				UpdateBonusTimer();
				DisableClaimBonusButton(true);
				mbIsBonusClaimed    = true;
				DataHandler.SetIsBonusClaimed(mbIsBonusClaimed);
				
			    m_timerType = GiftTimerType.waitingForGift;
				
				bIsWaitingForCollection = false;
				_claimingPopups.texture              = _waitingForCoins;
			}
			else
			{
				m_timerType = GiftTimerType.waitingForCollect;
				DisableClaimBonusButton(false);
				mfBonusTimer 		        = 0 ;
				mbIsBonusClaimed    = false;
				// The stored claim stays set, so a later opening still ends the collect window
				// 48 hours after the claim.
				DataHandler.SetIsBonusClaimed(true);

			    m_timerType = GiftTimerType.waitingForCollect;
				
				bIsWaitingForCollection = true;
				_claimingPopups.texture              = _claimForCoins;
			}
			
			if(b_IsBonusClaimed == true && bIsWaitingForCollection == true)
			{
				// Whole seconds since the claim are taken from two full windows, which gives the
				// time left until 48 hours after the claim.
				float fRemainingTempTime        = 2*kWaitingBonusTime - (int)diffTime.TotalSeconds; 
				Debug.Log("Temp Remaining Time "+fRemainingTempTime);
				if(fRemainingTempTime <= 0)
				{
				   m_timerType = GiftTimerType.NONE;
				   Debug.Log("Time Up for collection--at start");
			       frameNumber = 0;
				   DataHandler.SetActiveProgressFrame(frameNumber);
				}
				else
				{
				  
					mfBonusWaitingTimer = fRemainingTempTime;
					mbIsGiftCollection  = true;
					m_timerType = GiftTimerType.waitingForCollect;
				}
			}
			
			
		}
		
		
		// Redraws the bars from the stored step, including any reset to 0 made above.
		PowerBarShowManage();

	}
	
	
 
	
	void Update () {
		// Timers run only once the base class reports the screen settled, so frame time during the
		// entry animation is not added.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		    if(mbIsBonusClaimed)  // Countdown.
			{
				// The wait has ended. The stored flag stays true so that a later start works out
				// the collect window from the claim time, and the collect countdown starts at a
				// full 86400 s.
				if(mfBonusTimer <= 0)
				{
				    mfBonusTimer 		          = 0 ;
				    mbIsBonusClaimed              = false;
					DataHandler.SetIsBonusClaimed(true);
					
					DisableClaimBonusButton(false);
					
					m_timerType = GiftTimerType.waitingForCollect;
					Debug.Log("Collect Bonouse");
					mbIsGiftCollection          = true;

					_claimingPopups.texture              = _claimForCoins;
					
					
					mfBonusWaitingTimer             	= kWaitingBonusTime; // prepare for remaining count for collecting gift.
				}
				else 
				{
					BlinkTimerSeperators();
					// Frame time adds up until a full second has passed; then the timer drops by
					// one and the display refreshes, so the shown time moves in whole seconds.
					mfTimer += Time.smoothDeltaTime;
					DisableClaimBonusButton(true);
					if(mfTimer >= 1 )
					{
					   mfTimer   = 0 ;
					   mfBonusTimer--;
					   UpdateBonusTimer();
					}	
					   
				}	
			}
			
			// Collect countdown, which runs only after the wait has ended; it counts whole seconds
			// from Time.deltaTime in the same way.
			if(!mbIsBonusClaimed && m_timerType ==  GiftTimerType.waitingForCollect && mbIsGiftCollection)
			{
				// The window has lapsed: progress goes back to 0 and PowerBarShowManage hides
				// every bar.
				if(mfBonusWaitingTimer <= 0)
				{
				   mfBonusWaitingTimer	= 0 ;
				   m_timerType = GiftTimerType.NONE;
			       frameNumber = 0;
				   DataHandler.SetActiveProgressFrame(0);
				   Debug.Log("Time Up for collection");
				   mbIsGiftCollection = false;
				   PowerBarShowManage();
				}
				else
				{
					mfWaitingTimer += Time.deltaTime;
					if(mfWaitingTimer >= 1 )
					{
					   mfWaitingTimer   = 0 ;
					   mfBonusWaitingTimer--;
					   UpdateWaitingToBonusCollectTimer();
					   Debug.Log("Waiting to collect");
					}
				}
			}
		}
	}

	/// <summary>
	/// Half-second blink cycle: full white below 0.25 s, half grey from 0.25 s, and at 0.5 s fully
	/// transparent for one frame while the timer resets.
	/// </summary>
	private void BlinkTimerSeperators()
	{
		if(mfBlinkTimer >= 0.5f)
		{
			    mfBlinkTimer = 0.0f; 
			    SetSeperatorTextToBlink(new Color(0.0f,0.0f,0.0f,0.0f));
			 
		} 
		else if(mfBlinkTimer >= 0.25f)
		{
			SetSeperatorTextToBlink(new Color(0.5f,0.5f,0.5f,0.5f));
			mfBlinkTimer += Time.smoothDeltaTime;
		}
		else
		{
			SetSeperatorTextToBlink(new Color(1.0f,1.0f,1.0f,1.0f));
			mfBlinkTimer += Time.smoothDeltaTime;
		}
	}
	

	/// <summary>
	/// Ignores input until the base class reports the screen settled; only the claim button is
	/// handled, matched by object name.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
    {
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)  // if still animating, return..
	        return;

        
		if(item.name == "ClaimBonusButton" )
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			
			// The claim runs first so that PowerBarShowManage reads the step the claim has just
			// stored.
			OnClaimBonusButtonCallBack(item);
			 
			PowerBarShowManage();
			
			_claimingPopups.texture              = _waitingForCoins;
		} 
 
	}

    public override void OnExitAnimationCompleted()
    {
    }
	
	public override void OnEntryAnimationCompleted()
    {
	    // Keeps full scale when the PlayerPrefs key IsRemoveAids is 1; otherwise the panel shrinks
	    // to 85%.
	    if( PlayerPrefs.GetInt("IsRemoveAids") == 1 ) {
			return;
		}
		
		gameObject.transform.localScale = new Vector3(0.85f,0.85f,1.0f);
    }
	  
	/// <summary>
	/// Delegate given to the reward sub-screen; it clears the screen manager's sub-screen delegate
	/// and closes that sub-screen.
	/// </summary>
	private void  OnBonusNotificationDelegateCallBack(GUIItem item)
	{
		_screenManager.subScreenDelegate(null);
        mSubScreenManager.closeScreenManager();
	}
	
	/// <summary>
	/// Starts a fresh 24-hour wait, stores the claim time, advances the step and credits that
	/// step's coins. For example, a claim made at step 2 moves the step to 3 and adds 4000 to the
	/// stored credit.
	/// </summary>
	private void OnClaimBonusButtonCallBack(GUIItem item)
	{
		mfBonusTimer = kBonusTime;
		mfBonusWaitingTimer = kWaitingBonusTime;
		
		UpdateBonusTimer();
		
		
		System.DateTime localDate = System.DateTime.Now;
		DataHandler.SetClaimedBonusTime(localDate.ToString()); 
		
		// The step stays at 5 on later claims, so every claim after the fifth pays 10000.
		if(frameNumber != 5)
		frameNumber++;
		
		SetActiveProgressBonusFarme(frameNumber);
		
		DisableClaimBonusButton(true);
		
		mbIsBonusClaimed    = true;
		DataHandler.SetIsBonusClaimed(mbIsBonusClaimed);
		
		float coins =  DataHandler.GetCredit();
		int  rewardedCoins = 0;
		switch(frameNumber)
		{
			case 1 :      rewardedCoins = 1000;		  
				break;
			
			case 2 :      rewardedCoins = 2000;		
				break;
			
			case 3 :      rewardedCoins = 4000;		
				break;
			
			case 4 :      rewardedCoins = 7000;		
				break;
			
			case 5 :      rewardedCoins = 10000;		
				break;
				
		}
		float totalCoins = coins + rewardedCoins ; 		
		DataHandler.SetCredit(totalCoins);
		
		
		// When a sub-screen prefab is set, it is spawned to show the reward. The amount goes in
		// userdata as a string, and closing the sub-screen comes back through
		// OnBonusNotificationDelegateCallBack.
		if(_subScreenPrefab)
		{
			GameObject subScreen = Instantiate(_subScreenPrefab) as GameObject;
			mSubScreenManager    = subScreen.GetComponent<ScreenManager>();
			mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(OnBonusNotificationDelegateCallBack);
			mSubScreenManager.userdata = rewardedCoins.ToString();
		} 
		
	}
	
	
	
	/// <summary>
	/// Splits the remaining seconds into hh:mm:ss. Hours do not wrap at 24, so 86400 s shows
	/// 24:00:00 and 3725 s shows 01:02:05.
	/// </summary>
	public void UpdateBonusTimer()
	{		
        int seconds 		= ((int)mfBonusTimer) % 60;
        SetNumericGUITextItem(secondTimeText , seconds);
		
        int minutes 	    = ((int)mfBonusTimer / 60) % 60;
        SetNumericGUITextItem(minuteTimeText, minutes);
		
        int hours		    = ((int)mfBonusTimer / 60) / 60;
        SetNumericGUITextItem(hourTimeText, hours);
	}
	
	/// <summary>
	/// Same split as UpdateBonusTimer, applied to the collect countdown and written to the same
	/// three texts.
	/// </summary>
	public void UpdateWaitingToBonusCollectTimer()
	{
        int seconds 		= ((int)mfBonusWaitingTimer) % 60;
        SetNumericGUITextItem(secondTimeText , seconds);
		
        int minutes 	    = ((int)mfBonusWaitingTimer / 60) % 60;
        SetNumericGUITextItem(minuteTimeText, minutes);
		
        int hours		    = ((int)mfBonusWaitingTimer / 60) / 60;
        SetNumericGUITextItem(hourTimeText, hours);
	
	}
	
	
	/// <summary>
	/// Stores the step in DataHandler, where PowerBarShowManage later reads it back.
	/// </summary>
	public void SetActiveProgressBonusFarme(int fNumber)
	{
		string frameResourcePath = "Textures/MainMenu/DailyBonus/active_progress_" + fNumber.ToString();
		Texture2D activeFrameTexture = Resources.Load(frameResourcePath) as Texture2D;
		DataHandler.SetActiveProgressFrame(fNumber);
	}
    /// <summary>
    /// Does nothing when no ClaimBonusButton object was found.
    /// </summary>
    private void DisableClaimBonusButton(bool isDisabled)
	{
		if(claimBonusButton)
		{
			GUIItemButton item = claimBonusButton.GetComponent<GUIItemButton>();
			item.setDisabled(isDisabled);
		}	
	}
	
	/// <summary>
	/// For a stored step N from 0 to 5, shows the first N of the five bars; any other value leaves
	/// the bars unchanged.
	/// </summary>
	void PowerBarShowManage()
	{
		
		int activeFrame = DataHandler.GetActiveProgressFrame();
		Debug.Log("Showing Power "+activeFrame);
		switch(activeFrame)
		{
			case 0: 
				    _framesPower[0].SetActive(false);
				    _framesPower[1].SetActive(false);
				    _framesPower[2].SetActive(false);
				    _framesPower[3].SetActive(false);
				    _framesPower[4].SetActive(false);
					break;
			
			case 1: 
				    _framesPower[0].SetActive(true);
				    _framesPower[1].SetActive(false);
				    _framesPower[2].SetActive(false);
				    _framesPower[3].SetActive(false);
				    _framesPower[4].SetActive(false);
			        break;
			case 2:  
				    _framesPower[0].SetActive(true);
				    _framesPower[1].SetActive(true);
				    _framesPower[2].SetActive(false);
				    _framesPower[3].SetActive(false);
				    _framesPower[4].SetActive(false);
			        break;
			case 3:  
				
				    _framesPower[0].SetActive(true);
				    _framesPower[1].SetActive(true);
				    _framesPower[2].SetActive(true);
				    _framesPower[3].SetActive(false);
				    _framesPower[4].SetActive(false);
			        break;
			case 4: 
			        _framesPower[0].SetActive(true);
				    _framesPower[1].SetActive(true);
				    _framesPower[2].SetActive(true);
				    _framesPower[3].SetActive(true);
				    _framesPower[4].SetActive(false);
			
			        break;
			
			case 5:
			        _framesPower[0].SetActive(true);
				    _framesPower[1].SetActive(true);
				    _framesPower[2].SetActive(true);
				    _framesPower[3].SetActive(true);
				    _framesPower[4].SetActive(true);
			
			        break;
			
		}
		
	}
		
	
}
