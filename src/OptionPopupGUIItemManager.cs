/*
 * Drives the options popup's three toggles: sound effects, background music and higher stakes.
 * Each toggle flips a flag persisted through DataHandler and slides its button to x 0.662 for on
 * or 0.760 for off. Start finds the buttons by name and asks for a bottom banner ad. Once the
 * screen has settled, the first Update calls lateinit, which places each button to match the
 * stored flags. Close and stake-mode presses are forwarded to the owner's delegate so the game
 * scene can react.
 */
using UnityEngine;

public class OptionPopupGUIItemManager : GUIItemsManager {
	GameObject _SfxButton;
	GameObject _BGMusicButton;
	
	GameObject _HigherStackesButton;
	
	bool isInit;
	
	
	void Start () {
		Init();
		_SfxButton = GameObject.Find("SfxButton");
		_BGMusicButton = GameObject.Find("BGMusicButton");
		_HigherStackesButton = GameObject.Find("HigherStackesButton");
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null); 
	}
	
	/// <summary>
	/// Runs once, after the entry animation settles, so the positions it sets are not overwritten
	/// by the animation. Any button not found in Start is skipped.
	/// </summary>
	void lateinit()
	{
		if(_SfxButton != null)
		{
			Debug.Log("Sfx is"+DataHandler.GetSfx());
			
			Vector3 currentLocalPos_1 = _SfxButton.transform.localPosition;
			
			if(DataHandler.GetSfx()==true)
			{
				_SfxButton.transform.localPosition = new Vector3(0.662f,currentLocalPos_1.y,currentLocalPos_1.z);
			}
			else
			{
				_SfxButton.transform.localPosition = new Vector3(0.760f,currentLocalPos_1.y,currentLocalPos_1.z);
			}
		}
	
		if(_BGMusicButton != null)
		{
			Vector3 currentLocalPos_2 = _BGMusicButton.transform.localPosition;
			if(DataHandler.GetBackGroundMusic()==true)
			{
				_BGMusicButton.transform.localPosition = new Vector3(0.662f,currentLocalPos_2.y,currentLocalPos_2.z);
			}
			else
			{
				_BGMusicButton.transform.localPosition = new Vector3(0.760f,currentLocalPos_2.y,currentLocalPos_2.z);
			}
		}
		
		if(_HigherStackesButton)
		{
			Vector3 currentLocalPos_3 = _HigherStackesButton.transform.localPosition;
			if(DataHandler.GetIsHigherStackes()==true)
			{
				_HigherStackesButton.transform.localPosition = new Vector3(0.662f,currentLocalPos_3.y,currentLocalPos_3.z);
			}
			else
			{
				_HigherStackesButton.transform.localPosition = new Vector3(0.760f,currentLocalPos_3.y,currentLocalPos_3.z);
			}
			
		}
	}
	void Update ()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(isInit==false)
			{	
				isInit=true;
				lateinit();
			}
		}
	}

	/// <summary>
	/// Presses count only in the Settled state. Close and stake toggles go to the owner's delegate,
	/// which in the game scene closes the popup or reloads the chip screen.
	/// </summary>
	public override void OnSelectedEvent( GUIItem item )
	{
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "CloseButton" ) {
				
				if( _screenManager.subScreenDelegate != null ) {
					_screenManager.subScreenDelegate( item );
				}
			}
			
			if(item.name == "SfxButton")
			{
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				
				Vector3 currentLocalPos = _SfxButton.transform.localPosition;
				
				if(DataHandler.GetSfx()==true)
				{
					_SfxButton.transform.localPosition = new Vector3(0.760f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetSfx(false);
				}
				else
				{
					_SfxButton.transform.localPosition = new Vector3(0.662f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetSfx(true);
				}
			}
			
			if(item.name == "BGMusicButton")
			{
				// Besides flipping the flag, this starts or stops the background music at once.
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				
				Vector3 currentLocalPos = _BGMusicButton.transform.localPosition;
				
				if(DataHandler.GetBackGroundMusic()==true)
				{
					_BGMusicButton.transform.localPosition = new Vector3(0.760f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetBackGroundMusic(false);
					
					AudioManager.sharedAudioManager.StopBackGroundSound();
				}
				else
				{
					_BGMusicButton.transform.localPosition = new Vector3(0.662f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetBackGroundMusic(true);
					
					AudioManager.sharedAudioManager.PlayBackGroundSound();
				}
			}

			
			if(item.name == "HigherStackesButton")
			{
				// The flag is set before the delegate is called, because the owner reads it to
				// choose which chip screen to load.
				Vector3 currentLocalPos = _HigherStackesButton.transform.localPosition;
				
				if(DataHandler.GetIsHigherStackes()==true)
				{
					_HigherStackesButton.transform.localPosition = new Vector3(0.760f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetIsHigherStackes(false);
				
					if( _screenManager.subScreenDelegate != null ) {
						_screenManager.subScreenDelegate( item );
					}
				}
				else
				{
					_HigherStackesButton.transform.localPosition = new Vector3(0.662f,currentLocalPos.y,currentLocalPos.z);
					DataHandler.SetIsHigherStackes(true);
				
					if( _screenManager.subScreenDelegate != null ) {
						_screenManager.subScreenDelegate( item );
					}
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
	
	void AfterExitAnimation()
	{
		
	}
}
