/*
 * Drives one baccarat round: timed action sequences deal two cards each to player and banker, the
 * user reveals player cards by clicking them, banker cards are revealed in turn, third-card rules
 * are applied, and the result goes to GamePlayManager as a player win, banker win or tie. Control
 * passes through chained CCallFunc and CDelayTime steps and through flags polled in Update, some
 * held by CardManager and some here. FindWinner stores the two-card totals that the later
 * banker-draw decision reads. Start must run first, since it resolves the GamePlayManager and
 * CardManager components from the assigned objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dealer : MonoBehaviour 
{
	/// <summary>
	/// Parameterless callback type; Start binds the two public fields below to PlayerFinish3rdCard
	/// and BankerFinish3rdCard so other scripts can invoke them once a third card is done.
	/// </summary>
	public delegate void AnimationCallBack();

	public GameObject _GameManager = null;
	GamePlayManager gamePlayManager = null;

	public GameObject _CardManager;
	CardManager cardManager;

	public SpriteAtlasDataHandler _spriteAtlasDataHandler;
	public LinkedSpriteManager _spriteManager;
	
	public GameObject _RevealLabelPrefab;
	GameObject revealTetxLabel;
	
	/// <summary>
	/// Set number passed to DrawCardToWithType for the first two cards; UpdateCoupCount raises it
	/// once per dealing pass, while third cards always use 3. Only RemoveCardForCardBin sets it
	/// back to 0.
	/// </summary>
	int m_iCurrentCoup = 0;
	/// <summary>
	/// Update shows the banker's third card only when this and CardManager's reveal-third-card flag
	/// are both true, then clears both.
	/// </summary>
	public bool mIsBankerDraw3rdCard = false;

	/// <summary>
	/// Latch so Update starts RevealBankerCard once per round; cleared by Reset and
	/// RemoveCardForCardBin.
	/// </summary>
	bool mbIsShowBankerCard = false;
	bool mbIsNotifyWinner = false;

	/// <summary>
	/// -1 marks a total not yet computed this round; Reset restores it.
	/// </summary>
	int playerpointWith2card = -1;
	int bankerPointWith2card = -1;
	int player3rdCardPoint = -1;

	public AnimationCallBack player3rdcardCallback;
	public AnimationCallBack banker3rdcardCallback;

	#region Methods
	void Start ()
	{
		player3rdcardCallback = new AnimationCallBack(PlayerFinish3rdCard);
		banker3rdcardCallback = new AnimationCallBack(BankerFinish3rdCard);

		if(_GameManager)
		{
			gamePlayManager = _GameManager.GetComponent<GamePlayManager>();
		}

		if(_CardManager)
		{
			cardManager = _CardManager.GetComponent<CardManager>();
		}
	}

	/// <summary>
	/// Replaces any earlier label with a hidden prefab copy wired to the atlas and sprite manager,
	/// then runs a pulse: wait 0.185 s, scale x 0.25, 0.225, 0.2 in 0.1 s steps, wait again, inside
	/// CRepeat with count -1.
	/// </summary>
	void CreateRevealtext(Vector3 location)
	{
		if(revealTetxLabel != null){
			Destroy(revealTetxLabel);
		}

		revealTetxLabel = Instantiate(_RevealLabelPrefab, location, Quaternion.identity) as GameObject;
		
		revealTetxLabel.name = "RevealLabel";
		SpriteData sprData = revealTetxLabel.GetComponent<SpriteData>();
		sprData._SpriteAtlasDataHandler = _spriteAtlasDataHandler;
		sprData._SpriteManager = _spriteManager;
		sprData.setVisible(false);

		CScaleTo actionTo1 = revealTetxLabel.AddComponent<CScaleTo>();
		actionTo1.actionWith(revealTetxLabel, new Vector3(0.25f, 0.28f, 0.28f), 0.1f);
		CScaleTo actionTo2 = revealTetxLabel.AddComponent<CScaleTo>();
		actionTo2.actionWith(revealTetxLabel, new Vector3(0.225f, 0.28f, 0.28f), 0.1f);
		CScaleTo actionTo3 = revealTetxLabel.AddComponent<CScaleTo>();
		actionTo3.actionWith(revealTetxLabel, new Vector3(0.2f, 0.28f, 0.28f), 0.1f);
		CDelayTime delayTime = revealTetxLabel.AddComponent<CDelayTime>();
		delayTime.actionWithDuration(0.185f);
		CSequence actionRevealSeq = revealTetxLabel.AddComponent<CSequence>();
		actionRevealSeq.actionWithActions(new CAction[] { delayTime, actionTo1, actionTo2, actionTo3, delayTime });
		CRepeat actionRevealloop = revealTetxLabel.AddComponent<CRepeat>();
		actionRevealloop.actionWithAction(actionRevealSeq, -1);
		actionRevealloop.runAction();
	}
	
	/// <summary>
	/// Unlike RemoveCardForCardBin, this leaves m_iCurrentCoup and the third-card and notify flags
	/// as they are.
	/// </summary>
	public void Reset()
	{
		mbIsShowBankerCard = false;
		cardManager.Reset();

		playerpointWith2card = -1;
		bankerPointWith2card = -1;
		player3rdCardPoint = -1;
	}

	public void SaveDeckCard()
	{
		cardManager.SaveData();
	}

	/// <summary>
	/// Destroys the current reveal label if any and nulls the reference; the next two methods do
	/// the same, the last hiding the sprite first.
	/// </summary>
	void SetRevealLabelToPos1()
	{
		if(revealTetxLabel != null){
			Destroy(revealTetxLabel);
			revealTetxLabel = null;
		}
	}
	
	void SetRevealLabelToPos2()
	{
		if(revealTetxLabel != null)
		{
			Destroy(revealTetxLabel);
			revealTetxLabel = null;
		}
	}
	
	void SetRevealLabelToPos3()
	{
		if(revealTetxLabel != null)
		{
			revealTetxLabel.GetComponent<SpriteData>().setVisible(false);
			Destroy(revealTetxLabel);
			revealTetxLabel = null;
		}
	}

	public void HideRevealTextLabel()
	{
	}
	
	void ShowRevealTextLabel()
	{
	}

	/// <summary>
	/// True only on deck 3 with the pointer at 46 or more, e.g. pointer 45 gives false and dealing
	/// goes ahead, 46 gives true.
	/// </summary>
	public bool CheckForDeckOver()
	{

		int miCardDeckNum = cardManager.miCardDeckNum;
		int m_iCardDeckPointer = cardManager.m_iCardDeckPointer;

		if(miCardDeckNum == 3 && m_iCardDeckPointer >= 46)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// When the shoe is over this call deals nothing: it notifies the manager, shuffles and sets
	/// shoe pointer and deck number to 1. Otherwise a 0.25 s pause after both passes leads to
	/// P_2CardPlacingIsFinish.
	/// </summary>
	public void StartDealingWithCards()
	{
		if(CheckForDeckOver())
		{
			gamePlayManager.NotifyWithDeckOver();
			cardManager.ShuffleCards();
			cardManager.SetCardShoePointer(1);
			cardManager.SetCardDeckNum(1);
		}
		else
		{
			CCallFunc countCoup = CCallFunc.create(UpdateCoupCount);

			CCallFunc cardToPlayer = CCallFunc.create(CardToPlayer);
			CDelayTime delaybetweenEachPlacement = CDelayTime.create(0.5f);
			CCallFunc cardToBanker = CCallFunc.create(CardToBanker);
			CDelayTime PlayerDelay = CDelayTime.create(0.25f);
			
			// Run once and repeated once more, so each side gets two cards in turn with a 0.5
			// second gap, and the coup counter goes up once per pair.
			CSequence sequence = CSequence.create(new CAction[] {countCoup, cardToPlayer, delaybetweenEachPlacement, cardToBanker, delaybetweenEachPlacement});
			CRepeat twoCardPlacingCyle = CRepeat.create(sequence, 1);

			CCallFunc placingIsFinish = CCallFunc.create(P_2CardPlacingIsFinish);

			CSequence DealingWith2Cards = CSequence.create(twoCardPlacingCyle, PlayerDelay, placingIsFinish);
			DealingWith2Cards.runAction();
		}
	}
	
	void P_2CardPlacingIsFinish()
	{
		Debug.Log(" 2 card Placing is finished ********************");

		PlayerCardsPoints();
		BankerCardsPoints();
		FindWinner();
	}
	
	void P_3CardPlacingIsFinish()
	{
		PlayerCardsPoints();
		Debug.Log("3rd Card Placing is finish *********** ");
		NotifyWithGameResult();
	}
	
	/// <summary>
	/// Run through player3rdcardCallback; reads the player's third-card point for the banker
	/// decision, and a banker that stands ends the round at once.
	/// </summary>
	void PlayerFinish3rdCard()
	{
		PlayerCardsPoints();
		
		player3rdCardPoint = cardManager.Get3rdCardpointWithType(GameHelper.CardType.Player);
		
		// IsBanker3rdCard is given the player's third card here; without it (-1) the banker
		// draws on a total of 0 to 5.
		if(IsBanker3rdCard(playerpointWith2card, bankerPointWith2card, player3rdCardPoint))
		{
				Banker3rdCard();
		}
		else
		{
			GameResult();
		}
	}
	
	void BankerFinish3rdCard()
	{
		BankerCardsPoints();

		GameResult();
	}
	
	void EnablePlayerCard()
	{
		cardManager.EnablePlayerCardCollider();
	}
	
	void CardPlacingSound()
	{
		AudioManager.sharedAudioManager.CardPlacingSound();
	}
	
	void CardToPlayer()
	{
		cardManager.DrawCardToWithType(GameHelper.CardType.Player, m_iCurrentCoup);
	}
	
	void CardToBanker()
	{
		cardManager.DrawCardToWithType(GameHelper.CardType.Banker, m_iCurrentCoup);
	}
	
	/// <summary>
	/// Waits 0.5 s, then draws as set 3, the number CheckForRayCast uses to recognise a clicked
	/// third card.
	/// </summary>
	void NextCardForPlayer()
	{

		CDelayTime delayAction = CDelayTime.create(0.5f);

		CCallFunc displayNextCard = CCallFunc.create(Player3rdCard);
		CSequence displayNextCardSeq = CSequence.create(delayAction, displayNextCard);
		displayNextCardSeq.runAction();
	}
	
	void NextCardForBanker()
	{
		CDelayTime delayAction = CDelayTime.create(0.5f);
		CCallFunc displayNextCard = CCallFunc.create(Banker3rdCard);
		CSequence displayNextCardSeq = CSequence.create(delayAction, displayNextCard);
		displayNextCardSeq.runAction();
	}
	
	void Player3rdCard()
	{
		cardManager.DrawCardToWithType(GameHelper.CardType.Player, 3);
	}
	
	void Banker3rdCard()
	{
		mIsBankerDraw3rdCard = true;
		cardManager.DrawCardToWithType(GameHelper.CardType.Banker, 3);
	}

	public void SetIsBanker3rdCard()
	{
		mIsBankerDraw3rdCard = true;
	}
	
	void SetIsNotifywinner(bool isNotify)
	{
		mbIsNotifyWinner = isNotify;
	}
	
	/// <summary>
	/// Only raises the flag; Update consumes it on a later frame and calls DeclareGameGameWinner,
	/// which adds 0.35 s.
	/// </summary>
	void NotifyWithGameResult()
	{
		mbIsNotifyWinner = true;
	}
	
	bool GetIsNotifyWinner()
	{
		return mbIsNotifyWinner;
	}
	
	void UpdateCoupCount()
	{
		m_iCurrentCoup++;
	}

	public void PlaceCardsToCardbin()
	{
		cardManager.PlaceToCardBin();
	}
	
	/// <summary>
	/// 1.0 s in all: 0.15 s, ShowWithBankerCards, 0.35 s, banker total, then the same four steps
	/// again, so the total is refreshed after each call.
	/// </summary>
	void RevealBankerCard()
	{
		CCallFunc calculateBankerPoints = CCallFunc.create(BankerCardsPoints);
		
		CDelayTime delayTime1 = CDelayTime.create(0.15f);

		CDelayTime delayTime2 = CDelayTime.create(0.35f);

		CCallFunc showFirstCard = CCallFunc.create(ShowWithBankerCards);
		CCallFunc showSecondCard = CCallFunc.create(ShowWithBankerCards);

		CSequence revealCardsInSequence = CSequence.create(delayTime1, showFirstCard, delayTime2, calculateBankerPoints,
		                                                   delayTime1, showSecondCard, delayTime2, calculateBankerPoints);

		revealCardsInSequence.runAction();
	}

	/// <summary>
	/// Reveal after 0.25 s, total after another 0.25 s, notify after 0.5 s more; with
	/// DeclareGameGameWinner's wait the result comes about 1.35 s after start.
	/// </summary>
	void ShowBanker3rdCard()
	{
		CCallFunc reavealBanker3rdCard = CCallFunc.create(RevealBanker3rdCard);
		CCallFunc calculateBankerPoints = CCallFunc.create(BankerCardsPoints);
		CCallFunc delaybeforeNotifingWinner = CCallFunc.create(NotifyWithGameResult);

		CDelayTime delayTime = CDelayTime.create(0.25f);

		CSequence revealCardsInSequence = CSequence.create(
			delayTime,reavealBanker3rdCard,
			delayTime, calculateBankerPoints,
			delayTime, delayTime,
			delaybeforeNotifingWinner);
		revealCardsInSequence.runAction();
	}
	
	void RevealBanker3rdCard()
	{
		cardManager.RevealCardWithType(GameHelper.CardType.Banker);
	}
	
	void ShowWithBankerCards()
	{
		cardManager.RevealBankerCards(this);
	}
	
	void CardsToTargetPosition()
	{
		
		CDelayTime delayAction = CDelayTime.create(0.55f);
		CCallFunc hideLabel = CCallFunc.create(HideRevealTextLabel);

		CCallFunc playerCardToTarget = CCallFunc.create(PlayerCardToTargetPos);
		CCallFunc bankerCardToTarget = CCallFunc.create(BankerCardToTargetPos);
		
		CSpawnAction playerBankerSpwnAction = CSpawnAction.create(playerCardToTarget, bankerCardToTarget);
		CSequence spawnSeq = CSequence.create(delayAction, hideLabel, playerBankerSpwnAction);
		spawnSeq.runAction();
	}

	void PlayerCardToTargetPos()
	{
		cardManager.PlaceCardsToTargetPosWithType(GameHelper.CardType.Player);
	}
	
	void BankerCardToTargetPos()
	{
		cardManager.PlaceCardsToTargetPosWithType(GameHelper.CardType.Banker);
	}

	/// <summary>
	/// Counts only revealed player cards, so the shown total follows what the user has flipped; the
	/// banker total counts all banker cards.
	/// </summary>
	void PlayerCardsPoints()
	{
		int playerPoint = cardManager.GetRevealedPlayerCardPoint();
		Debug.Log("Player's Points : " + playerPoint);
		gamePlayManager.SetIsVisiblePlayerPoint(true);
		gamePlayManager.UpdatePlayerPoint(playerPoint);
	}
	
	public void BankerCardsPoints()
	{
		int bankerPoint = cardManager.GetCardPointsWithType(GameHelper.CardType.Banker);
		Debug.Log("Banker's Points : " + bankerPoint);
		gamePlayManager.SetIsVisibleBankerPoint(true);
		gamePlayManager.UpdateBankerPoint(bankerPoint);
	}
	
	/// <summary>
	/// Uses full-hand totals and saves them so PlayerFinish3rdCard can decide the banker draw after
	/// a player draw.
	/// </summary>
	void FindWinner()
	{
		int playerPoint = cardManager.GetCardPointsWithType(GameHelper.CardType.Player);
		int bankerPoint = cardManager.GetCardPointsWithType(GameHelper.CardType.Banker);
		playerpointWith2card = playerPoint;
		bankerPointWith2card = bankerPoint;
		MatchWithGameRule(playerPoint, bankerPoint);
	}

	/// <summary>
	/// E.g. 6 against 6 is a tie, player 7 against banker 5 a player win.
	/// </summary>
	void GameResult()
	{
		int playerPoint = cardManager.GetCardPointsWithType(GameHelper.CardType.Player);
		int bankerPoint = cardManager.GetCardPointsWithType(GameHelper.CardType.Banker);

		if (playerPoint == bankerPoint) {
						gamePlayManager.NotifyWithTie ();
				}
		else if (playerPoint > bankerPoint) {
						gamePlayManager.NotifyWithPlayerWin ();
				}
		else {
						gamePlayManager.NotifyWithBankerWin ();
				}
	}

	void DeclareGameGameWinner()
	{
		CDelayTime delayTime = CDelayTime.create(0.35f);
		CCallFunc gameresult = CCallFunc.create(GameResult);
		CSequence result = CSequence.create(delayTime, gameresult);
		result.runAction();
	}

	/// <summary>
	/// A total of 8 or more on either side ends the round after 0.35 s with no draw. Otherwise a
	/// player on 0 to 5 draws and the banker decision waits for PlayerFinish3rdCard. Example of a
	/// stand: player 7 with banker 6 goes straight to GameResult, skipping the 0.35 s wait.
	/// </summary>
	void MatchWithGameRule(int player, int banker)
	{
		// check with natural
		if(player >= 8 || banker >= 8){
			if(player > banker)
			{
				DeclareGameGameWinner();
			}
			else
			{
				DeclareGameGameWinner();
			}
			return;
		}
		
		// 2 card draws;
		
		// check if the player need to draw new card
		bool playerIsNeed3Card = IsPlayerHas3rdCard(playerpointWith2card);
		
		if(playerIsNeed3Card)
		{
			NextCardForPlayer();
			return;
		}
		
		// check if banker need to draw new card
		bool bankerIsdraw3rdCard = IsBanker3rdCard(playerpointWith2card, bankerPointWith2card);
		
		if(bankerIsdraw3rdCard)
		{
			NextCardForBanker();
			
		}
		else
		{
			GameResult();
		}
	}
	
	/// <summary>
	/// E.g. 5 draws, 6 stands.
	/// </summary>
	bool IsPlayerHas3rdCard(int playerValue)
	{
		if(playerValue <= 5)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Banker draws on 0 to 2 always; when the player stood (-1) on 0 to 5; on 3 to 6 by
	/// player3rdCardValue, for example banker 4 draws against a third card of 2 to 7 and stands
	/// against 8. 7 never draws.
	/// </summary>
	bool IsBanker3rdCard(int playerValuewith2card, int bankerValue, int player3rdCardValue = -1)
	{
		if(bankerValue <= 2 || (player3rdCardValue < 0 && bankerValue <= 5))
		{
			return true;
		}

			if(bankerValue >= 3 && bankerValue <= 6 && player3rdCardValue >= 0)
			{
				// Reached only with a known third card: banker 5 stands against 3 and draws
				// against 4, banker 6 draws only against 6 or 7, banker 3 draws even against 0.
				// Anything unmatched falls through to false.
				switch (bankerValue) 
				{
					case 3:
					{
						if(player3rdCardValue != 8)
						{
							return true;
						}
						break;
					}
					case 4:
					{
						if(player3rdCardValue >= 2 && player3rdCardValue <= 7)
						{
							return true;
						}
						break;
					}
					case 5:
					{
						if(player3rdCardValue >= 4 && player3rdCardValue <= 7)
						{
							return true;
						}
						break;
					}
					case 6:
					{
						if(player3rdCardValue >= 6 && player3rdCardValue <= 7)
						{
							return true;
						}
						break;
					}
				}
			}

		return false;
	}

	/// <summary>
	/// Player path: start the draw, wait 1 s, clear the label, wait 1 s, wait 0.15 s, then enable
	/// player card colliders so the new card can be clicked. Banker path: set the draw flag, start
	/// the draw, wait 1 s, update the total and raise CardManager's reveal flag, which Update turns
	/// into ShowBanker3rdCard.
	/// </summary>
	void GameResultWithUserType3rdCard(GameHelper.CardType p_eUserType)
	{
		
		CSequence delayInsequence = null;
		
		if(p_eUserType == GameHelper.CardType.Player)
		{
			CCallFunc nextCardForPlayer = CCallFunc.create(NextCardForPlayer);
			CDelayTime delayAction = CDelayTime.create(1);
			CCallFunc revealLabel = CCallFunc.create(SetRevealLabelToPos3);
			CCallFunc CtoReavelLabel = CCallFunc.create(ShowRevealTextLabel);
			CCallFunc enablePlayerCard = CCallFunc.create(EnablePlayerCard);
			CDelayTime delayCard = CDelayTime.create(0.15f);
			
			delayInsequence = CSequence.create(nextCardForPlayer, delayAction, revealLabel, delayAction, CtoReavelLabel, delayCard, enablePlayerCard);
			mIsBankerDraw3rdCard = true;
		}
		else if(p_eUserType == GameHelper.CardType.Banker)
		{
			mIsBankerDraw3rdCard = true;
			CCallFunc nextCardForBanker = CCallFunc.create(NextCardForBanker);
			CDelayTime delayAction = CDelayTime.create(1);
			CCallFunc calucalteBankerPoint = CCallFunc.create(BankerCardsPoints);
			CCallFunc handleToRevealBanker3rdCard = CCallFunc.create(ToRevealBanker3rdCard);

			delayInsequence = CSequence.create(nextCardForBanker, delayAction, calucalteBankerPoint, handleToRevealBanker3rdCard);
		}
		
		delayInsequence.runAction();
	}
	
	void ToRevealBanker3rdCard()
	{
		cardManager.SetIsRevealBanker3rdCard(true);
	}
	
	/// <summary>
	/// Each test returns, so the first match decides: a third card of 9 with banker 3 draws at the
	/// first test, while a third card of 1 with banker 5 reaches the 4-to-7 test and the winner is
	/// declared without a draw.
	/// </summary>
	void DrawBanker3rdCard()
	{
		int player3rdCardValue = cardManager.Get3rdCardpointWithType(GameHelper.CardType.Player);
		
		int bankerValue = cardManager.GetCardPointsWithType(GameHelper.CardType.Banker);

		if(player3rdCardValue == 1 || player3rdCardValue == 9 || player3rdCardValue == 0)
		{
			if(bankerValue <= 3)
			{
				GameResultWithUserType3rdCard(GameHelper.CardType.Banker);
				return;
			}
		}

		if(bankerValue >= 4 && bankerValue <= 7)
		{
			DeclareGameGameWinner();
			return;
		}

		if(player3rdCardValue == 2 || player3rdCardValue == 3){
			if(bankerValue <= 4)
			{
				GameResultWithUserType3rdCard(GameHelper.CardType.Banker);
				return;
			}
		}
		
		if(bankerValue >= 5 && bankerValue <= 7)
		{
			this.DeclareGameGameWinner();
			return;
		}
		
		if(player3rdCardValue == 4 || player3rdCardValue == 5){
			if(bankerValue <= 5)
			{
				GameResultWithUserType3rdCard(GameHelper.CardType.Banker);
				return;
			}
		}

		if(bankerValue >= 6 && bankerValue <= 7)
		{
			this.DeclareGameGameWinner();
			return;
		}

		if(player3rdCardValue == 6 || player3rdCardValue == 7){
			if(bankerValue <= 6)
			{
				GameResultWithUserType3rdCard(GameHelper.CardType.Banker);
				return;
			}
		}
		
		if(bankerValue <= 7)
		{
			this.DeclareGameGameWinner();
			return;
		}
		
	}
	
	IEnumerator ShowHandWithBankerCards()
	{
		yield return (new WaitForSeconds(0.5f));
		
		cardManager.RevealBankerCards(this);
	}

	#endregion
	#region Update
	/// <summary>
	/// Each CardManager flag is cleared when seen so its sequence starts once: banker reveal, also
	/// latched by mbIsShowBankerCard; placing to target, which moves cards after 0.2 s and runs
	/// FindWinner 0.15 s later; and the banker third-card reveal, which also needs
	/// mIsBankerDraw3rdCard.
	/// </summary>
	void Update () 
	{
		HandleTouches();

		if(cardManager.GetIsRevealBankerCard() && !mbIsShowBankerCard)
		{
			mbIsShowBankerCard = true;
			cardManager.SetIsRevealBankerCard(false);
			RevealBankerCard();
		}

		if(cardManager.GetIsPlaceToTargetPos())
		{

			cardManager.SetIsPlaceToTargetPos(false);

			CDelayTime delayAction1 = CDelayTime.create(0.2f);
			
			CCallFunc cardsToWinnerPos = CCallFunc.create(CardsToTargetPosition);
			CDelayTime delayAction3 = CDelayTime.create(0.15f);
			CCallFunc findWinner = CCallFunc.create(FindWinner);
			
			CSequence sequence = CSequence.create(delayAction1, cardsToWinnerPos, delayAction3, findWinner);
			
			sequence.runAction();

			Debug.Log("Draw Banker 3rd Card is" + mIsBankerDraw3rdCard);
		}

		if(cardManager.GetIsRevealBanker3rCard() && mIsBankerDraw3rdCard)
		{
			
			mIsBankerDraw3rdCard = false;
			cardManager.SetIsRevealBanker3rdCard(false);
			Debug.Log("DrawBanker3rdCard" );
			ShowBanker3rdCard();
			
		}
		
		if(mbIsNotifyWinner)
		{
			mbIsNotifyWinner = false;
			
			DeclareGameGameWinner();
			
		}
		
	}
	#endregion

	#region Handlings

	void HandleTouches()
	{
		if(Input.GetMouseButtonDown(0))
		{
			CheckForRayCast( Input.mousePosition, GameHelper.TouchState.Began);
		}
		if(Input.GetMouseButtonUp(0))
		{
			CheckForRayCast( Input.mousePosition, GameHelper.TouchState.Ended);
		}
	}
	#endregion

	#region RayCast 

	/// <summary>
	/// Rays reach 10 units and only the nearest collider counts. Only an unrevealed player card
	/// reacts, and only on press. m_bIsRevealed is read again after RevealPlayerCard, and the
	/// points and label steps run only if the card is now revealed.
	/// </summary>
	void CheckForRayCast(Vector2 pos, GameHelper.TouchState p_state)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(pos);

		if(Physics.Raycast(ray, out hit, 10))
		{
			if(hit.collider.tag == "Card")
			{
				if(!hit.collider.enabled && hit.collider.gameObject.layer == 2)
				{
					return;
				}
				
				Card cardComp = hit.collider.gameObject.GetComponent<Card>();
				GameHelper.CardType p_eCardType = cardComp._eCardType;
				
				if(p_eCardType == GameHelper.CardType.Player){
					
					if(!cardComp.m_bIsRevealed)
					{
						if(p_state == GameHelper.TouchState.Began)
						{
							
							cardManager.RevealPlayerCard(cardComp, this); 
							
							if(cardComp.m_bIsRevealed)
							{
								HideRevealTextLabel();
								

								CDelayTime delayAction = CDelayTime.create(0.5f);
								CCallFunc calculatePlayerPoints = CCallFunc.create(PlayerCardsPoints);
								CSequence sequence = CSequence.create(delayAction, calculatePlayerPoints);
								sequence.runAction();
							}
							// The first card of the initial deal, once revealed, moves the label
							// 0.1 s later; a set-3 card raises CardManager's banker third-card
							// flag for Update.
							if(cardComp._index == 0 && cardComp._iDrawnAtSet != 3 && cardComp.m_bIsRevealed)
							{
								HideRevealTextLabel();
								
								CDelayTime delayAction = CDelayTime.create(0.1f);
								CCallFunc setRevealLabel = CCallFunc.create(SetRevealLabelToPos2);
								CCallFunc showLabel = CCallFunc.create(ShowRevealTextLabel);
								CSequence revealTextSeq = CSequence.create(delayAction, setRevealLabel, showLabel);
								revealTextSeq.runAction();
							}
							if(cardComp._iDrawnAtSet == 3)
							{
								HideRevealTextLabel();
								cardManager.mbIsRevealBanker3rdCard = true;
							}
						}
					}
					
				}
				
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Clears every round counter and flag before CardManager empties unused cards from the bin.
	/// </summary>
	public void RemoveCardForCardBin()
	{
		m_iCurrentCoup = 0;
		mbIsShowBankerCard = false;
		mIsBankerDraw3rdCard = false;
		mbIsNotifyWinner = false;
		cardManager.RemoveUnusedCardFromCardBin();

	}
}
