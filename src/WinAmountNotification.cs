/*
 * Shows the amount just won. Start reads the screen manager's userdata as 1, 2 or 3 to choose a
 * position, and once the manager is Settled, Update calls InitWithPosition a single time. That
 * writes "+" and the amount from DataHandler into the WinInfo text at that position. After 0.25
 * seconds it clears the win flag and amount and closes the screen manager.
 */
using UnityEngine;
using System.Collections;

public class WinAmountNotification : GUIItemsManager {

	// Use this for initialization
	private bool mbIsInit;
    private Vector2 targetPos = Vector2.zero;
	void Start () {
		Init ();
		int incomingWin = int.Parse(_screenManager.userdata);
		Debug.Log ("In win Sender :" + incomingWin);

		// Any other number leaves targetPos at (0, 0); text that is not an integer makes int.Parse
		// throw.
		switch(incomingWin) {
		case 1:
			targetPos = new Vector2(0.275f,0.5f);
			break;
		case 2:
				targetPos = new Vector2(0.72f,0.5f);
			break;
		case 3:
				targetPos = new Vector2(0.500f,0.535f);
			break;

		}
	}
	void Update() {

		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && !mbIsInit) {
			// The flag is set first so later Settled frames do not place the text again.
			mbIsInit = true;
			InitWithPosition(targetPos);
		}

	}

	public void InitWithPosition(Vector2 pos) {

		int iWinAmt = DataHandler.GetWinAmount ();
		Debug.Log ("Win Amount :" + iWinAmt);

		GameObject playerWins = GameObject.Find ("WinInfo");
		if (playerWins != null) {
			// For example, a win of 200 shows "+200".
			playerWins.GetComponent<GUIText> ().text = "+" + iWinAmt.ToString ();
			playerWins.transform.localPosition = pos;
			playerWins.transform.localScale = new Vector3 (0.5f, 0.5f, 0f);
			// Without a WinInfo object this coroutine never starts, so the amount is not cleared
			// and the screen stays open.
			StartCoroutine (OnExitAnimationCallBack ());
		}
		
	}

	IEnumerator OnExitAnimationCallBack()
	{	
		yield return new WaitForSeconds(0.25f);
		DataHandler.SetIsWinNotification (false);
		DataHandler.SetWinAmount (0);
		_screenManager.closeScreenManager();	
	}

	public override void  OnSelectedEvent ( GUIItem  item  ){

	}

	public override void  OnExitAnimationCompleted (){}
	
	public override void  OnEntryAnimationCompleted (){}
}
