using UnityEngine;
using System.Collections;

/// <summary>
/// Banker-win popup that closes itself after a fixed delay and then prepares the next deal.
/// </summary>
public class BankerWinPopupGUIItemManager : GUIItemsManager 
{
	void Start()
	{
		Init();
		StartCoroutine(Close());
	}
	
	// Close the popup after a short delay
	private IEnumerator Close()
	{
		// Delay in seconds before the popup asks the screen manager to close it.
		yield return new WaitForSeconds(1.4f);
		// With no delegate registered, the popup stays open.
		if( _screenManager.subScreenDelegate != null)
		{
			_screenManager.subScreenDelegate(null);
		}
	}
	
	
	#region CallBackFunction
	
	public delegate void callBack();	
	public callBack CallBackFunc = null;
	#endregion
	
	
	//called when anypopup item selected
	public override void OnSelectedEvent(GUIItem item)
	{		
	}
	
	//will called when Exit Animation Completed
	public override void OnExitAnimationCompleted()
	{
		// Looks up by exact object name; renaming the GamePlayManager object makes Find return
		// null and this throws.
		GameObject pGamePlayManager = GameObject.Find("GamePlayManager");
		pGamePlayManager.GetComponent<GamePlayManager>().SetGameForNextDeal(2);
	}
	
	//will called when Entry Animation Completed
	public override void OnEntryAnimationCompleted()
	{
	}	
}
