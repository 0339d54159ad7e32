/*
 * Runs the in-game GUI: it wires itself to the scene's GamePlayManager, builds the chip-stake
 * sub-screen for the current stake mode, and routes button presses to dealing, the store, options
 * and the return to the main menu. Popups are created from _SubScreenPrefab, and their buttons
 * come back through OnSubScreenDelegateCallBack or OnPopupExitDelegateCallBack. DisableGUIButton
 * and EnableGUIButtons bracket every popup by locking and unlocking the main screen, the
 * chip-stake screen and the betting chips together. Store purchases return through Receiver, which
 * credits the balance. Balance updates come back into SetCreditBalance, which also drives ads and
 * achievements.
 */
using UnityEngine;
using System.Collections;

public class GameSceneGUIItemManager : GUIItemsManager {

	public GameObject _SubScreenPrefab;
	/// <summary>
	/// Holds the most recently created popup's manager; each Notify or Show method overwrites it,
	/// and the close handlers act on whichever popup is stored here.
	/// </summary>
	ScreenManager mSubScreenManager;
	
	public GameObject _ChipsStakeSubScreenPrefab;
	/// <summary>
	/// Created once in Start; its loaded screen must match the DataHandler higher-stakes flag,
	/// because enabling and disabling look up ChipStake1Manager or ChipStake2Manager according to
	/// that flag.
	/// </summary>
	ScreenManager mChipStakeSubScreenManager;
	
	public GameObject _winNotificationPrefab;
	ScreenManager winNotificationScreenManager;

	GameObject _GamePlayManger;
	GamePlayManager gamePlayManager;
	
	//Button For Higher Stackes OptionPopup Menu
	public GameObject _optionObject;
	public Texture2D _histackPress;
	public Texture2D _highStackUnPress;
	public Texture2D _lowstackPress;
	public Texture2D _lowStackUnpress;
	
	/// <summary>
	/// Starts true and becomes false when a deal starts; closing a win or tie popup sets it back to
	/// true. Closing the store uses it to choose between fully re-enabling the GUI and the mid-deal
	/// path.
	/// </summary>
	bool mbIsDealDone=true;

	void Start () {
		Init();
		DataHandler.SetIsLobbyActive(false);
		
		if( GameObject.Find("GamePlayManager") != null ) {
			_GamePlayManger = GameObject.Find("GamePlayManager");
			gamePlayManager = _GamePlayManger.GetComponent<GamePlayManager>();
			// Hands this manager to GamePlayManager so it can call back into the Show, Notify and
			// Set methods; it is skipped when no object named GamePlayManager exists.
			gamePlayManager.InitWithGameSceneGUIItemManager(this);
		}
		
		if( _ChipsStakeSubScreenPrefab ) 
		{
			Debug.Log("Higher Stake= "+DataHandler.GetIsHigherStackes());
			GameObject popup = Instantiate(_ChipsStakeSubScreenPrefab) as GameObject;
			mChipStakeSubScreenManager = popup.GetComponent<ScreenManager>(); 
			mChipStakeSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnChipSelectedDelegateCallBack );	
			
			// The option button's textures show the mode it switches to, so higher stakes get the
			// low-stakes button and the reverse.
			if(DataHandler.GetIsHigherStackes()==true)
			{
				mChipStakeSubScreenManager.LoadScreen("ChipStake2GUIItems");
				MakeLowStackButton();
			}
			else
			{
				mChipStakeSubScreenManager.LoadScreen("ChipStake1GUIItems");
				MakeHighStackButton();
			}
			
			DataHandler.SetStakeEnable(true);	
		}
	
	}
	
	public void OnChipSelectedDelegateCallBack( GUIItem item ) { 
	}
	
	public void OnPopupExitDelegateCallBack( GUIItem item )
	{
		mSubScreenManager.closeScreenManager();
		mbIsDealDone=true;
	}
	
	
	/// <summary>
	/// Handles buttons from every popup created with this callback. It matches by item name, so one
	/// handler serves the store, the deck-over notice, the out-of-bet and out-of-chips notices and
	/// the options popup.
	/// </summary>
	public void OnSubScreenDelegateCallBack( GUIItem item ) {
		
		AudioManager.sharedAudioManager.PlayButtonClickSound();
		
		if(item.name== "CloseButton")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty,null);
			mSubScreenManager.closeScreenManager();
			
			// After a finished deal, or before any deal, all input comes back; during a deal only
			// EnableOtherButton(true) is called.
			if(mbIsDealDone==true)
			{
				EnableGUIButtons();
			}
			else
			{
				EnableOtherButton(true);
			}
		}
		

		if (item.name== "BuyPack1Button")
		{
			Debug.Log("Pack1");
			// The pack id string sent here is the same requestedId that Receiver switches on to
			// choose how much credit to grant.
			ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppConsumable, "1", Receiver );
		}
		
		
		if(item.name== "BuyPack2Button")
		{
			Debug.Log("Pack2");
			ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppConsumable, "2", Receiver );
		}
		
		
		
		if(item.name=="BuyPack3Button")
		{
			Debug.Log("Pack3");
			ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppConsumable, "3", Receiver );
		}
		
		
		
		if(item.name=="BuyPack4Button")
		{
			Debug.Log("Pack4");
			ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppConsumable, "4", Receiver );
		}
		
		if(item.name=="BuyPack5Button")
		{
			Debug.Log("Pack5");
		}
		
		
		if(item.name == "Notification")
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
            mSubScreenManager.closeScreenManager();
			EnableGUIButtons();
			Debug.Log("Win Notification popup Exit");
			
		}
		
		if(item.name == "OkButton")
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
            mSubScreenManager.closeScreenManager();
            EnableGUIButtons();
		}
		
		// The stake flag has already been flipped by the options popup, so this only reloads the
		// chip screen to match it.
		if(item.name == "HigherStackesButton")
		{
			AudioManager.sharedAudioManager.PlayButtonClickSound();
			DataHandler.SetStakeEnable(false);

			if(DataHandler.GetIsHigherStackes()==true)
			{
				mChipStakeSubScreenManager.LoadScreen("ChipStake2GUIItems");
			}
			else
			{
				mChipStakeSubScreenManager.LoadScreen("ChipStake1GUIItems");
			}
		}	
	
	}


	/// <summary>
	/// A status of "false" is logged and ignored, and any status other than "true" or "false" does
	/// nothing. On "true", consumable pack ids 1 to 4 set the credit balance to 5000, 20000, 50000
	/// or 100000 and remove ads, while non-consumable id 1 only removes ads. Unknown ids fall
	/// through with no effect.
	/// </summary>
	private void Receiver( eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus )
	{
		Debug.Log( "Data Received" );
		if( receivedStatus == "false" ) {
			Debug.Log( "Status Failed" );
			return;
		}
		
		if( receivedStatus == "true" ) 
		{
			switch( reqType )
			{
			case eEXTERNAL_REQ_TYPE.InAppConsumable: 
				
				switch( requestedId ) 
				{
				case "1"	: 	
					gamePlayManager.SetCreditBal(5000f);
						RemoveAdds();
					break;
				case "2"	: 
					gamePlayManager.SetCreditBal(20000f);
						RemoveAdds();
					break;
				case "3"  : 
					gamePlayManager.SetCreditBal(50000f);
						RemoveAdds();
						break;
				case "4"  : 
					gamePlayManager.SetCreditBal(100000f);
						RemoveAdds();
						break;
				case "5"  : 
					gamePlayManager.SetCreditBal(0);
					break;
				}
				break;
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable 	: 
				
				switch( requestedId )
				{
				
				case "1"	: 
					Debug.Log("Request completed");
						RemoveAdds();
					break;
				case "2"  : 
					break;
				case "3"  : 
					break;
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Stores the ads-removed flag in PlayerPrefs and, if the store popup is open at the moment,
	/// finds it by its clone name and hides its purchase object.
	/// </summary>
	void RemoveAdds(){
		PlayerPrefs.SetInt("IsRemoveAids",1);
		GameObject gameobject = GameObject.Find("StorePopupGUIItems(Clone)");
		if(gameobject != null){
			StorePopupGUIItemManager GUIItemManager = gameobject.GetComponent<StorePopupGUIItemManager>();
			GUIItemManager.purchaseObject.SetActive(false);	
		}
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{
		// Presses are ignored until the screen's entry animation has settled.
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name=="LobbyButton")
			{
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				DisableGUIButton();
				DataHandler.SetIsLobbyActive(false);
				BackToMainMenuScene();
				
			}
			
			if((item.name== "CashierButton") && _SubScreenPrefab)
			{
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				DisableGUIButton();
				
				GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
				mSubScreenManager = popup.GetComponent<ScreenManager>();
				mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnSubScreenDelegateCallBack );
				mSubScreenManager.LoadScreen("StorePopupGUIItems");
				mSubScreenManager.userdata = "GameScene";
			}
			
			if(item.name=="OptionButton")
			{
				// Flips the persisted stake mode, forwards the press to this screen's own
				// delegate, swaps the button textures to offer the other mode, and then reloads
				// the chip screen for the new mode. That reload keeps the chip screen in step with
				// the flag that DisableGUIButton relies on.
				if(DataHandler.GetIsHigherStackes()==true)
				{
					DataHandler.SetIsHigherStackes(false);
				
					if( _screenManager.subScreenDelegate != null ) {
						_screenManager.subScreenDelegate( item );
					}
					
					MakeHighStackButton();
				}
				else
				{
					DataHandler.SetIsHigherStackes(true);
				
					if( _screenManager.subScreenDelegate != null ) {
						_screenManager.subScreenDelegate( item );
					}
				
					MakeLowStackButton();
				}

				AudioManager.sharedAudioManager.PlayButtonClickSound();
				DataHandler.SetStakeEnable(false);
				
				
				if(DataHandler.GetIsHigherStackes()==true)
				{
				mChipStakeSubScreenManager.LoadScreen("ChipStake2GUIItems");
				}
				else
				{
				mChipStakeSubScreenManager.LoadScreen("ChipStake1GUIItems");
				
				}
				
			}
			
			if(item.name=="DealButton")
			{
				// For example, with a credit of 500 a bet of 0 shows the out-of-bet popup, a bet
				// of 600 shows out-of-chips, and a bet of 500 starts the deal. The int bet is
				// compared with the float credit.
				float totalTopBet = gamePlayManager.GetCreditBal();
				int totalBetPlaced = gamePlayManager.GetTotalBetPlaced();
				
				if( totalBetPlaced <= 0 ) {
					
					if( _SubScreenPrefab ) {
						NotifyWithOutOfBet();
					}
				}
				
				else if( totalBetPlaced  > totalTopBet ) {
					
					if( _SubScreenPrefab ) {
						NotifyWithOutOfChips();
					}
				}
				
				
				else if( totalBetPlaced <= totalTopBet ) {
				DisableGUIButton();
				EnableOtherButton(true);
				gamePlayManager.DealButtonCallBack();
				mbIsDealDone=false;
				}
				
				
			}
			
			if(item.name=="NewDealButton")
			{
				AudioManager.sharedAudioManager.NewDealButtonClickSound();
				gamePlayManager.NewDealButtonCallBack();
			}
		}
	}
	
	/// <summary>
	/// Escape returns to the main menu only while mSubScreenManager compares equal to null, so no
	/// stored popup manager exists.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(mSubScreenManager==null)
			{
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				DisableGUIButton();
				DataHandler.SetIsLobbyActive(false);
				BackToMainMenuScene();
			}
			
		}
	
	}
	
	/// <summary>
	/// Applies the same bet checks as the DealButton branch, for callers outside the button
	/// handler.
	/// </summary>
	public void DealGame(){
		
		float totalTopBet = gamePlayManager.GetCreditBal();
		int totalBetPlaced = gamePlayManager.GetTotalBetPlaced();
			
		if( totalBetPlaced <= 0 ) {
				
			if( _SubScreenPrefab ) {
				NotifyWithOutOfBet();
			}
		}
		else if( totalBetPlaced  > totalTopBet ) {
				
			if( _SubScreenPrefab ) {
				NotifyWithOutOfChips();
			}
		}
		else if( totalBetPlaced <= totalTopBet ) {
				DisableGUIButton();
				EnableOtherButton(true);
				gamePlayManager.DealButtonCallBack();
				mbIsDealDone=false;
			}
	}
		void MakeHighStackButton(){
		_optionObject.GetComponent<GUITexture>().texture = _highStackUnPress;
		_optionObject.GetComponent<GUIItemButton>()._texNormalState= _highStackUnPress;
		_optionObject.GetComponent<GUIItemButton>()._texHoverState= _highStackUnPress;
		_optionObject.GetComponent<GUIItemButton>()._texSelectedState = _histackPress;
	}
	
	
	void MakeLowStackButton(){
		_optionObject.GetComponent<GUITexture>().texture = _lowStackUnpress;
			
		_optionObject.GetComponent<GUIItemButton>()._texNormalState= _lowStackUnpress;
		_optionObject.GetComponent<GUIItemButton>()._texHoverState= _lowStackUnpress;
		_optionObject.GetComponent<GUIItemButton>()._texSelectedState= _lowstackPress;
	}
	
	public override void OnExitAnimationCompleted()
	{
		
	}
	
	public override void OnEntryAnimationCompleted()
	{
		
	}
	
	/// <summary>
	/// Saves the current game before loading the menu scene, because loading the scene replaces the
	/// objects in this one.
	/// </summary>
	void BackToMainMenuScene()
	{
		AudioManager.sharedAudioManager.StopBackGroundSound();
		gamePlayManager.SaveCurrentGame();	
		Application.LoadLevel("MainMenuScene");
	}
	
	void EnableOtherButton(bool isEnable)
	{
		
	}
	
	/// <summary>
	/// Every Notify method returns early without a prefab; otherwise it locks the main GUI, plays
	/// the notification sound, and opens a popup whose buttons come back to
	/// OnSubScreenDelegateCallBack. The "GameScene" userdata tells the popup which scene opened it.
	/// </summary>
	public void NotifyWithDeckOver()
	{
		if( !_SubScreenPrefab ) {
			return;
		}
		
		DisableGUIButton();
		AudioManager.sharedAudioManager.NotificationSound();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnSubScreenDelegateCallBack );
		mSubScreenManager.LoadScreen("DecksOverPopupGUIItems");
		mSubScreenManager.userdata = "GameScene";
	}
	
	
	public void NotifyWithOutOfChips()
	{
		if( !_SubScreenPrefab ) {
			return;
		}
		
		DisableGUIButton();
		AudioManager.sharedAudioManager.NotificationSound();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnSubScreenDelegateCallBack );
		mSubScreenManager.LoadScreen("OutOfChipsPopupGUIItems");
		mSubScreenManager.userdata = "GameScene";
	}
	
	public void NotifyWithOutOfBet()
	{
		if( !_SubScreenPrefab ) {
			return;
		}
		
		DisableGUIButton();
		AudioManager.sharedAudioManager.NotificationSound();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnSubScreenDelegateCallBack );
		mSubScreenManager.LoadScreen("OutOfBetPopupGUIItems");
		mSubScreenManager.userdata = "GameScene";
	}
	
	public void NotifyWithWorngBet()
	{
		if( !_SubScreenPrefab ) {
			return;
		}
		
		DisableGUIButton();
		AudioManager.sharedAudioManager.NotificationSound();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnSubScreenDelegateCallBack );
		mSubScreenManager.LoadScreen("WrongBetNotification");
		mSubScreenManager.userdata = "GameScene";
	}
	
	/// <summary>
	/// Win and tie popups route their exit to OnPopupExitDelegateCallBack, which closes the popup
	/// and marks the deal as done.
	/// </summary>
	public void ShowPlayerWinPopup( )
	{
		DisableGUIButton();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnPopupExitDelegateCallBack );
		mSubScreenManager.LoadScreen("PlayerWinPopupGUIItems");
		StartCoroutine(WinSound());
	}
	
	public void ShowBankerWinPopup( )
	{
		DisableGUIButton();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnPopupExitDelegateCallBack );
		mSubScreenManager.LoadScreen("BankerWinPopupGUIItems");
		StartCoroutine(WinSound());
	}
	
	public void ShowTiePopup( )
	{
		DisableGUIButton();
		
		GameObject popup = Instantiate(_SubScreenPrefab) as GameObject;
		mSubScreenManager = popup.GetComponent<ScreenManager>();
		mSubScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction( OnPopupExitDelegateCallBack );
		mSubScreenManager.LoadScreen("TiePopupGUIItems");
		StartCoroutine(WinSound());
	}
	
	public void WinAmountNotification(int senderId)
	{
		if( _winNotificationPrefab ) {
			GameObject popup = Instantiate(_winNotificationPrefab) as GameObject;
			winNotificationScreenManager = popup.GetComponent<ScreenManager>(); 
			// The sender id reaches the notification popup as a string through userdata.
			winNotificationScreenManager.userdata = senderId.ToString();
		}
	}
	
	/// <summary>
	/// Waits 0.35 seconds before the win sound, so the popup has started showing first.
	/// </summary>
	IEnumerator WinSound()
	{
		yield return new WaitForSeconds(.350f);
		AudioManager.sharedAudioManager.PlayerWinSound();
	}
	
	/// <summary>
	/// Locks the main screen, the chip-stake screen and its chip buttons, and the betting chips.
	/// The stake flag chooses which chip manager component to fetch, so it must match the loaded
	/// chip screen.
	/// </summary>
	public void DisableGUIButton() {
		if( _screenManager )
			_screenManager.DisableInput();
		
		if( mChipStakeSubScreenManager ) 
		{
			mChipStakeSubScreenManager.DisableInput();
			
			if(DataHandler.GetIsHigherStackes()==true)
			{
				mChipStakeSubScreenManager.mcurGUIItemsManager.GetComponent<ChipStake2Manager>().EnableButtonHit(false);
			}
			else
			{
				mChipStakeSubScreenManager.mcurGUIItemsManager.GetComponent<ChipStake1Manager>().EnableButtonHit(false);
			}
		}
		
		if( gamePlayManager ) {
			gamePlayManager.EnableBettingChips(false);
		}
	}
	
	/// <summary>
	/// Reverses DisableGUIButton on the same three parts, under the same rule that the flag matches
	/// the chip screen.
	/// </summary>
	public void EnableGUIButtons() {
		if( _screenManager )
			_screenManager.EnableInput();
		
		if( mChipStakeSubScreenManager ) 
		{
			mChipStakeSubScreenManager.EnableInput();
			
			if(DataHandler.GetIsHigherStackes()==true)
			{
				mChipStakeSubScreenManager.mcurGUIItemsManager.GetComponent<ChipStake2Manager>().EnableButtonHit(true);
			}
			else
			{
				mChipStakeSubScreenManager.mcurGUIItemsManager.GetComponent<ChipStake1Manager>().EnableButtonHit(true);
			}	
		}
		
		if( gamePlayManager ) {
			gamePlayManager.EnableBettingChips(true);
		}
	}

	public void SetBet( int val ){
		GameObject _betGUIObj = GameObject.Find("BetAmount");
		_betGUIObj.GetComponent<GUIText>().text = ""+ val;
	}

	public void SetWin( float val ){
		GameObject _winGUIObj = GameObject.Find("WinAmount");
		// The "0.##" format keeps up to two decimals and drops trailing zeros, so 12.5 shows as
		// 12.5, 3 as 3 and 1.234 as 1.23.
		_winGUIObj.GetComponent<GUIText>().text = ""+ val.ToString("0.##");
	}
 
	/// <summary>
	/// Updates the label, stores the credit in DataHandler, schedules a full-screen ad half a
	/// second later when the balance is zero or below, and then checks achievements.
	/// </summary>
	public void SetCreditBalance( float val ){
		GameObject _creditGUIObj = GameObject.Find("CreditAmount");
		_creditGUIObj.GetComponent<GUIText>().text = ""+ val.ToString("0.##");	
		DataHandler.SetCredit(val);
		if(val <= 0){
			StartCoroutine(ShowAds());
		}
		CheckGameAchievements(val);
	}
	
	
	IEnumerator ShowAds(){
		yield return new WaitForSeconds(0.5f);	
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null );
	}
	
    /// <summary>
    /// Unlocks at most one achievement per call: the highest unset one whose threshold the floored
    /// credit reaches. For example, 30000.7 floors to 30000 and sends "3" if achievement 3 is
    /// unset; if it is already set, the chain falls through and "2" is sent instead.
    /// </summary>
    void CheckGameAchievements(float creditVal){
		int val = Mathf.FloorToInt(creditVal);
        if(val >= 2500000 && DataHandler.GetAchivement(8) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"8",null);
                DataHandler.SetAchivement(8);
        }
        else if(val >= 1000000 && DataHandler.GetAchivement(7) != 1){
                DataHandler.SetAchivement(7);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"7",null);
        }
        else if(val >= 500000 && DataHandler.GetAchivement(6) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"6",null);
                DataHandler.SetAchivement(6);
        }
        else if(val >= 100000 && DataHandler.GetAchivement(5) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"5",null);
                DataHandler.SetAchivement(5);
        }
        else if(val >= 50000 && DataHandler.GetAchivement(4) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"4",null);
                DataHandler.SetAchivement(4);
        }
        else if(val >= 25000 && DataHandler.GetAchivement(3) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"3",null);
                DataHandler.SetAchivement(3);
        }
        else if(val >= 10000 && DataHandler.GetAchivement(2) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"2",null);
                DataHandler.SetAchivement(2);
        }
        else if(val >= 5000 && DataHandler.GetAchivement(1) != 1){
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"1",null);
                DataHandler.SetAchivement(1);
        }
    }
}
