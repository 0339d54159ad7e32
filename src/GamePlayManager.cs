/*
 * Holds the credit balance and runs each baccarat round: it takes the stakes on deal, starts the
 * dealer, settles the outcome against the three bet areas and clears the table for the next deal.
 * DealButtonCallBack deducts the bets and saves. A coroutine then raises mIsDeal after 0.25
 * seconds, and Update consumes the flag to start dealing. The NotifyWith methods settle credit,
 * update GUIManager's limits and post stats, and SetGameForNextDeal resets the table.
 * InitWithGameSceneGUIItemManager has to run before any method that uses _guiManager.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GamePlayManager : MonoBehaviour
{
	public GameObject _GUIManager;
	public GameObject _Dealer;
	Dealer dealer;
	public GameObject _Player;
	public GameObject _Banker;
	public GameObject _Tie;

	GameSceneGUIItemManager _guiManager;
	bool mIsDeal=false;
	int miTotalBet=0;
	float miTotalWin=0;
	float miCreditBal=0;
	/// <summary>
	/// The counters for the full-screen ad and rate-app requests in ResetGameForNextDeal both start
	/// at 1.
	/// </summary>
	int rateAppCount=1;
	int dealCount=1;
	public ChipPlacingManager _chipPlacingmanagerSCR;


	void Start()
	{
		_chipPlacingmanagerSCR = GetComponent <ChipPlacingManager> ();
		if(_Dealer)
		{
			dealer=_Dealer.GetComponent<Dealer>();
		}
		// The balance stored by SaveCurrentGame is reloaded here; GUIManager reads it through
		// GetCreditBal on its first Update.
		miCreditBal = DataHandler.GetCredit ();
		Debug.Log("Curr Credit :"+miCreditBal);
	}

	public void InitWithGameSceneGUIItemManager(GameSceneGUIItemManager p_guiManager)
	{
		_guiManager = p_guiManager;
		_guiManager.SetCreditBalance (miCreditBal);
	}

	/// <summary>
	/// Despite its name this adds a delta: SetCreditBal(-15) on a balance of 100 leaves 85 and
	/// redraws it.
	/// </summary>
	public void SetCreditBal(float val)
	{
		miCreditBal += val;
		_guiManager.SetCreditBalance (miCreditBal);
	}

	public float GetCreditBal()
	{
		return miCreditBal;
	}

    public int GetPlayerBet()
    {
		return _Player.GetComponent<Player> ().GetTotalBet ();
    }

    public int GetBankerBet()
    {
		return _Banker.GetComponent<Banker> ().GetTotalBet ();
    }

    public int GetTieBet()
    {

		return _Tie.GetComponent<Tie> ().GetTotalBet ();
    }

	public void SaveCurrentGame()
	{
		DataHandler.SetCredit (miCreditBal);
		_Dealer.GetComponent<Dealer> ().SaveDeckCard ();
	}

    public int GetTotalBetPlaced()
    {
        int TotalBets = 0;
        int PlayerBet=GetPlayerBet();
        int BankerBet=GetBankerBet();
        int TieBet=GetTieBet();
        TotalBets=PlayerBet+BankerBet+TieBet;
        return TotalBets;
    }


    /// <summary>
    /// Replaces the balance outright and, unlike SetCreditBal, does not refresh the display.
    /// </summary>
    public void UpdateCredit(float val)
    {
        miCreditBal = val;
    }

	public void DealButtonCallBack()
	{
		AudioManager.sharedAudioManager.DealButtonClickSound ();
		miTotalWin=0;
		_guiManager.SetWin(miTotalWin);
		miTotalBet=GetTotalBetPlaced();

		// When the deck is over, no stake is deducted for this deal.
		bool isDeckOver = _Dealer.GetComponent<Dealer> ().CheckForDeckOver ();
		if (!isDeckOver) {
			SetCreditBal(-miTotalBet);
		}
		// Saved after the deduction, so the stored credit already leaves out the stakes of the
		// round in play.
		SaveCurrentGame ();
        Debug.Log("Player Bet :" + GetPlayerBet());
        Debug.Log("Banker Bet :" + GetBankerBet());
        Debug.Log("Tie Bet :" + GetTieBet());


		StartCoroutine (StartMyDeal ());
	}

	/// <summary>
	/// Only raises mIsDeal; Update picks it up, so dealing starts from the main loop a quarter
	/// second later.
	/// </summary>
	IEnumerator StartMyDeal()
	{
		yield return new WaitForSeconds(0.25f);
		mIsDeal=true;

	}

	public void NewDealButtonCallBack ()
	{
		int tempBet=GetTotalBetPlaced();
		miTotalBet=0;
		miTotalWin=0;
		_guiManager.SetBet(miTotalBet);
		_guiManager.SetWin(miTotalWin);

		// With no bets on the table there is nothing to clear, so the dealer and the bet areas are
		// left alone.
		if(tempBet>0)
		{
			_Dealer.GetComponent<Dealer>().Reset();
			_Player.GetComponent<Player>().ResetBet();
			_Banker.GetComponent<Banker>().ResetBet();
			_Tie.GetComponent<Tie>().ResetBet();
		}
	}

	public void SetGameForNextDeal(int senderId)
	{
		dealer.PlaceCardsToCardbin ();
		// Both coroutines start together: the win notice fires after 0.25 seconds, the table reset
		// after 1 second.
		StartCoroutine (ResetGameForNextDeal (senderId));
		StartCoroutine(NotifyWithWinAmount(senderId));
	}
	
	IEnumerator NotifyWithWinAmount(int senderId)
	{
		yield return new WaitForSeconds (0.25f);
		// The flag is set by a settlement with a positive win and cleared here, so each win is
		// announced once.
		if (DataHandler.GetIsWinNotification ()) {
			DataHandler.SetIsWinNotification (false);
			_guiManager.WinAmountNotification (senderId);
		}
	}
	
	IEnumerator ResetGameForNextDeal(int senderId)
	{
		yield return new WaitForSeconds (1.0f);

		SetIsVisibleBankerPoint (false);
		SetIsVisiblePlayerPoint (false);
		_Player.GetComponent<Player>().SetBetChipsLocked(false);
		_Banker.GetComponent<Banker>().SetBetChipsLocked(false);
		_Tie.GetComponent<Tie>().SetBetChipsLocked(false);
		dealer.RemoveCardForCardBin ();
		_guiManager.EnableGUIButtons ();
		// dealCount starts at 1, so the first ad request comes on the fourth reset; after that the
		// count restarts at 0, giving a request on every fifth.
		if ( dealCount == 4) {
			dealCount=0;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
			Debug.Log("Banner Aids Now ******************");
		}else dealCount ++;

		// The counter keeps climbing past 5, so the rating request goes out on the fifth reset and
		// not on the ones that follow.
		if ( rateAppCount == 5 ) {
			rateAppCount++;
			PlayerPrefs.Save();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,null);

		}else rateAppCount ++;
	}

    void DealWithCards()
    {
        dealer.StartDealingWithCards();
    }

	public void NotifyWithDeckOver()
	{
		_guiManager.NotifyWithDeckOver ();
	}

	public void NotifyWithOutOfChips()
	{
		_guiManager.NotifyWithOutOfChips ();
	}

	public void NotifyWithOutOfBet()
	{
		_guiManager.NotifyWithOutOfBet ();
	}

	public void NotifyWithWrongBet()
	{
		_guiManager.NotifyWithWorngBet ();
	}

    /// <summary>
    /// Settlement counts the stakes deducted at deal: it adds the win, subtracts the losing stakes,
    /// then returns all stakes. With 100 credit, 10 on Player and 5 on Banker, the deal leaves 85,
    /// then 85+10-5=90, then 90+15=105.
    /// </summary>
    public void NotifyWithPlayerWin()
    {
        int tempPlayerBet = GetPlayerBet();
        miTotalWin = tempPlayerBet;
		float lossAmt = GetTotalBetPlaced()-tempPlayerBet;
		miCreditBal +=miTotalWin - lossAmt;
        _guiManager.SetWin(miTotalWin);
        _guiManager.SetCreditBalance(miCreditBal+GetTotalBetPlaced());
        miCreditBal = miCreditBal + GetTotalBetPlaced();
        SetMaxBet(miCreditBal);
        if (miTotalWin > 0)
        {
			DataHandler.SetIsWinNotification(true);
			DataHandler.SetWinAmount((Mathf.FloorToInt(miTotalWin)));
        }

		_guiManager.ShowPlayerWinPopup ();
		PostGameResult (miCreditBal, miTotalWin, lossAmt);

    }

    public void NotifyWithBankerWin()
    {

        int tempBankerBet = GetBankerBet();
        // Banker wins pay 0.95 to 1: a 20 stake wins 19.
        miTotalWin = (float)(tempBankerBet * 0.95);
		float lossAmt = (GetTotalBetPlaced()-tempBankerBet);

			miCreditBal +=miTotalWin - lossAmt;
			_guiManager.SetWin(miTotalWin);
			_guiManager.SetCreditBalance(miCreditBal+GetTotalBetPlaced());
			miCreditBal = miCreditBal + GetTotalBetPlaced();
		        SetMaxBet(miCreditBal);

		        if (miTotalWin > 0)
		        {
					DataHandler.SetIsWinNotification(true);
					// The notice amount is rounded down, so a 5 stake winning 4.75 is announced as
					// 4.
					DataHandler.SetWinAmount((Mathf.FloorToInt(miTotalWin)));
		        }
		        _guiManager.ShowBankerWinPopup();
				PostGameResult (miCreditBal, miTotalWin, lossAmt);
    }

    public void NotifyWithTie()
    {
        int tempTieBet = GetTieBet();
        // Tie pays 8 to 1: a 5 stake wins 40, while any Player and Banker stakes count as lost in
        // lossAmt.
        miTotalWin = tempTieBet * 8;
		float lossAmt = GetTotalBetPlaced()-tempTieBet;
			miCreditBal +=miTotalWin - lossAmt;		

	        _guiManager.SetWin(miTotalWin);
	        _guiManager.SetCreditBalance(miCreditBal+GetTotalBetPlaced());
	        miCreditBal = miCreditBal + GetTotalBetPlaced();
	        SetMaxBet(miCreditBal);
	        if (miTotalWin > 0)
	        {
			DataHandler.SetIsWinNotification(true);
			DataHandler.SetWinAmount((Mathf.FloorToInt(miTotalWin)));
	        }
	        _guiManager.ShowTiePopup();
			PostGameResult (miCreditBal, miTotalWin, lossAmt);
    }
 
	/// <summary>
	/// Builds one JSON stats record holding today's date as MM/dd/yyyy, the balance as text and the
	/// net result of win minus loss. The exception from enterStats is caught and logged, so
	/// saveStats still runs.
	/// </summary>
	void PostGameResult(float creditAmt,float winAmt,float lossAmt)
	{
		
		System.DateTime theTime = System.DateTime.Now;

		String dateToday = theTime.ToString("MM/dd/yyyy");

		FBKit.JSONObject newScore = new FBKit.JSONObject ();
		newScore.type = FBKit.JSONObject.Type.OBJECT;

		newScore.AddField("textField1", dateToday);

		Debug.Log ("lost with currently in hand $ = " + creditAmt);

		newScore.AddField("textField4", string.Empty+creditAmt);
		newScore.AddField ("Scored", winAmt - lossAmt);
		try{
		StatsHandler.enterStats (newScore.print ());
		}catch(Exception e)
		{Debug.Log("E-> "+e);}
		StatsHandler.saveStats ();
	}

    public void SetBet(int val)
    {
        miTotalBet = miTotalBet + val;
        _guiManager.SetBet(miTotalBet);
    }

    /// <summary>
    /// A balance below 1 floors the maximum to 0, and the minimum label is set to 0 to match.
    /// </summary>
    void SetMaxBet(float maxbetVal)
    {
        _GUIManager.GetComponent<GUIManager>().SetMaxBet(maxbetVal);
        if (maxbetVal < 1)
        {
            _GUIManager.GetComponent<GUIManager>().SetMinBet(0);
        }
    }



    /// <summary>
    /// Adds to the running win without updating the display; ResetWin, in turn, only zeroes the
    /// display and leaves miTotalWin as it is.
    /// </summary>
    public void SetWin(int val)
    {
        miTotalWin = miTotalWin + val;
    }

    public void ResetWin()
    {
        _guiManager.SetWin(0);
    }

    void Update()
    {
        // Clearing the flag first makes each deal request start dealing once.
        if (mIsDeal)
        {
            mIsDeal = false;
            DealWithCards();
        }
    }

	public void SetIsVisiblePlayerPoint(bool isVisible)
	{
		_GUIManager.GetComponent<GUIManager> ().ShowPlayerPoints (isVisible);
	}

	public void UpdatePlayerPoint(int point)
	{
		_GUIManager.GetComponent<GUIManager> ().SetPlayerPoint (point);
	}

	public void SetIsVisibleBankerPoint(bool isVisible)
	{
		_GUIManager.GetComponent<GUIManager> ().ShowBankerPoints (isVisible);
	}

	public void UpdateBankerPoint(int point)
	{
		_GUIManager.GetComponent<GUIManager> ().SetBankerPoint (point);
	}

	/// <summary>
	/// Locks or unlocks all three bet areas, both their chips and their colliders.
	/// </summary>
	public void EnableBettingChips(bool isEnable)
	{
		Player tempPlayer = _Player.GetComponent<Player> ();
		tempPlayer.EnableBetChips (isEnable);
		tempPlayer.EnableCollider (isEnable);

		Banker tempBanker = _Banker.GetComponent<Banker> ();
		tempBanker.EnableBetChips (isEnable);
		tempBanker.EnableCollider (isEnable);

		Tie tempTie = _Tie.GetComponent<Tie> ();
		tempTie.EnableBetChips (isEnable);
		tempTie.EnableCollider (isEnable);
	}

	/// <summary>
	/// The hover methods find the area by scene name on every call and use its renderer's enabled
	/// state as the highlight, so an object with that name must exist in the scene.
	/// </summary>
	public void EnablePlayerHover(bool isEnable)
	{
		GameObject tempObj = GameObject.Find ("Player");
		tempObj.transform.renderer.enabled = isEnable;
	}

	public bool GetIsPlayerOver()
	{
		GameObject tempObj = GameObject.Find ("Player");
		return tempObj.transform.renderer.enabled;
	}

	public void EnableBankerHover(bool isEnable)
	{
		GameObject tempObj = GameObject.Find ("Banker");
		tempObj.transform.renderer.enabled = isEnable;
	}

	public bool GetIsBankerOver()
	{
		GameObject tempObj = GameObject.Find ("Banker");
		return tempObj.transform.renderer.enabled;
	}

	public void EnableTieHover(bool isEnable)
	{
		GameObject tempObj = GameObject.Find ("Tie");
		tempObj.transform.renderer.enabled = isEnable;
	}

	public bool GetIsTieOver()
	{
		GameObject tempObj = GameObject.Find ("Tie");
		return tempObj.transform.renderer.enabled;
	}
}
