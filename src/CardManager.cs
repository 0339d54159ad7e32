/*
 * Owns the shoe and every card dealt for the player and banker sides. DrawCardToWithType takes the
 * id at m_iCardDeckPointer, spawns and configures a Card, sends it to its table slot and adds it
 * to arrCards. After 52 draws it reshuffles and counts another deck. The other methods scan
 * arrCards to reveal cards in order, move them to target spots, total revealed points modulo 10,
 * and send cards to the bin or purge them. Shoe position and deck count are loaded in Start and
 * written back by SaveData through DataHandler.
 */
using UnityEngine;
using System.Collections;

public class CardManager : MonoBehaviour
{
    public GameObject _CardPrefab;

    /// <summary>
    /// Card ids for the current pass, read at index m_iCardDeckPointer (0 to 51).
    /// </summary>
    private int[] m_iCardDeck;
    public int m_iCardDeckPointer = 0;
    public GameObject _CardBinCoverObject;
    public GameObject _cardStackObject;
    /// <summary>
    /// Number of deck passes. It goes up on each reshuffle and feeds the stack-height scale.
    /// </summary>
    public int miCardDeckNum = 1;

    /// <summary>
    /// Alternates between 0 and 1 in RevealNextCardWithType to pick a side's first or second card.
    /// </summary>
    private int miRevealCardPinter = 0;

    /// <summary>
    /// Set when the player's second card is revealed by click. Cleared when the banker's index-3
    /// card is revealed, and also by Reset.
    /// </summary>
    private bool mbIsRevealBankerCard = false;

    public bool mbIsRevealBanker3rdCard = false;
    private bool mbIsPlaceToTarget = false;

    /// <summary>
    /// Every dealt card GameObject not yet purged, in draw order. All lookup methods scan it
    /// linearly and act on the first match.
    /// </summary>
    private ArrayList arrCards = new ArrayList();

    public GameObject _allCardTexture;
    // Use this for initialization
    void Start()
    {
        miCardDeckNum = DataHandler.GetCardDeckNum();
        m_iCardDeckPointer = DataHandler.GetCardPointer();
        // The pointer is restored from DataHandler, but the deck order is generated anew, so the
        // restored pointer indexes a fresh sequence.
        m_iCardDeck = CommonData.generateRandomNumbers(1, 52);
        _CardBinCoverObject = GameObject.Find("CardBinCover");
    }

    /// <summary>
    /// Starts a fresh pass: the pointer goes back to 0 and a new order is generated. miCardDeckNum
    /// is left unchanged.
    /// </summary>
    public void Reset()
    {
        mbIsRevealBankerCard = false;
        m_iCardDeckPointer = 0;
        m_iCardDeck = CommonData.generateRandomNumbers(1, 52);
    }

    public void SetCardDeckNum(int decknum)
    {
        miCardDeckNum = decknum;
    }

    public void SaveData()
    {
        DataHandler.SetCardDeckNum(miCardDeckNum);
        DataHandler.SetCardPointer(m_iCardDeckPointer);
    }

    public bool GetIsRevealBankerCard()
    {
        return mbIsRevealBankerCard;
    }

    public void SetIsRevealBankerCard(bool isRevealed)
    {
        mbIsRevealBankerCard = isRevealed;
    }

    public bool GetIsRevealBanker3rCard()
    {
        return mbIsRevealBanker3rdCard;
    }

    public void SetIsRevealBanker3rdCard(bool isRevealed)
    {
        mbIsRevealBanker3rdCard = isRevealed;
    }

    public void SetIsPlaceToTargetPos(bool isPlaceToTarget)
    {
        mbIsPlaceToTarget = isPlaceToTarget;
    }

    public bool GetIsPlaceToTargetPos()
    {
        return mbIsPlaceToTarget;
    }

    public void ShuffleCards()
    {
        m_iCardDeck = CommonData.generateRandomNumbers(1, 52);
    }

    // get card value: ace is 1, 2~9 are 2~9, for 10 and face cards the value becomes 0
    private int GetCardValue(int p_iCardId)
    {
        int value = 0;
        int card = p_iCardId % 13;
        switch (card)
        {
            case 1:
                value = 1;
                break;
            case 2:
                value = 2;
                break;
            case 3:
                value = 3;
                break;
            case 4:
                value = 4;
                break;
            case 5:
                value = 5;
                break;
            case 6:
                value = 6;
                break;
            case 7:
                value = 7;
                break;
            case 8:
                value = 8;
                break;
            case 9:
                value = 9;
                break;
            case 10:
                value = 0;
                break;
            case 11:
                value = 0;
                break;
            case 12:
                value = 0;
                break;
            case 0:
                value = 0;
                break;
        }
        
        return value;
    }

    public void PlaceToCardBin()
    {
        Debug.Log("Placing Cards to bin----->ShowCard(); ");
        // Skips cards already flagged as binned, so a finished card is not animated again.
        foreach(GameObject card in arrCards)
        {
            bool isPlacedToBin = card.GetComponent<Card>().getIsInCardBin();
            if (!isPlacedToBin)
            {
                card.GetComponent<Card>().PlaceToCardBin();
            }
        }
    }

    public void DrawCardToWithType(GameHelper.CardType p_eCardTo, int p_coupNum)
    {
        // z depends on the draw slot as ((-0.1 * (slot + 1)) % 4) - 1. Slot 1 gives -1.2 and slot
        // 3 gives -1.4, so later draws get a more negative z.
        Vector3 positon = new Vector3(3.051997f, 3.543688f, - 0.1f * (p_coupNum + 1) % 4 - 1);
        GameObject card = Instantiate(_CardPrefab, positon, Quaternion.identity) as GameObject;

        card.GetComponent<Card>()._eCardType = p_eCardTo;
        card.GetComponent<Card>()._iDeckCover = miCardDeckNum;
        card.GetComponent<Card>()._iCardId = m_iCardDeck[m_iCardDeckPointer];
        card.GetComponent<Card>()._index = m_iCardDeckPointer + 4;
        card.GetComponent<Card>()._iDrawnAtSet = p_coupNum;
        card.GetComponent<Card>()._iCardVal = GetCardValue(m_iCardDeck[m_iCardDeckPointer]);
        card.GetComponent<Card>()._cardManagerSCR = this;

        if (p_eCardTo == GameHelper.CardType.Banker)
        {
            card.name = "Banker's Card";
            // Both sides start on layer 2 (Ignore Raycast). Player cards also lose their collider
            // until EnablePlayerCardCollider turns it back on for unrevealed ones.
            card.layer = 2;
        }
        else
        {
            card.name = "Player's Card";
            card.layer = 2;
            card.transform.collider.enabled = false;
        }
        // ShowCard runs at once, so every card drawn here is flagged m_bIsRevealed from the start
        // and flips while it travels.
        card.GetComponent<Card>().ShowCard();

        switch (p_eCardTo)
        {
            case GameHelper.CardType.Player:
                // _index orders the first four cards: player 0, banker 1, player 2, banker 3.
                // Reveal and target placement rely on these values. Third cards keep the shoe
                // pointer plus 4 as their index, so they never take one of the first four slots.
                switch (p_coupNum)
                {
                    case 1:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(-1.48f, 2.39f));
                        card.GetComponent<Card>()._index = 0;
                        break;
                    case 2:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(-1.2f, 2.39f));
                        card.GetComponent<Card>()._index = 2;
                        break;
                    case 3:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(-0.84f, 2.39f));
                        break;
                }
                break;
            case GameHelper.CardType.Banker:
                switch (p_coupNum)
                {
                    case 1:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(0.92f, 2.39f));
                        card.GetComponent<Card>()._index = 1;
                        break;
                    case 2:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(1.25f, 2.39f));
                        card.GetComponent<Card>()._index = 3;
                        break;
                    case 3:
                        card.GetComponent<Card>().PlaceToTable(new Vector2(1.58f, 2.39f));
                        break;
                }
                break;
        }
        arrCards.Add(card);

        m_iCardDeckPointer++;

        // After the 52nd draw (pointer 52), the shoe is reshuffled, the deck count goes up and the
        // stack gets the cover texture, all before the pointer returns to 0. m_iCardDeck is
        // therefore never read at index 52.
        if(m_iCardDeckPointer == 52)
        {
            ShuffleCards();
            miCardDeckNum++;

            Texture2D newTexture = Resources.Load("Textures/GameScene/Cards/card_cover_1") as Texture2D;
            _cardStackObject.renderer.material.mainTexture = newTexture;
            m_iCardDeckPointer = 0;
        }

        //Test Stack
        float oneCardHeight = 0.008012821f;
        Debug.Log("#######------>"+ (1.25f - (oneCardHeight*m_iCardDeckPointer + oneCardHeight*(52*miCardDeckNum))));

        // Shrinks the stack with every card dealt. With deck 1 and pointer 10, y = 1.25 - 10 *
        // 0.008012821 ≈ 1.170.
        _allCardTexture.transform.localScale = new Vector3(_allCardTexture.transform.localScale.x, 1.25f - (oneCardHeight * m_iCardDeckPointer + oneCardHeight * (52 * (miCardDeckNum - 1))), _allCardTexture.transform.localScale.z);
    }

    /// <summary>
    /// for the player, choose card, enable collider
    /// </summary>
    public void EnablePlayerCardCollider()
    {
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            GameHelper.CardType eCardType = cardSCR._eCardType;
            // Only player cards that are still unrevealed become clickable.
            if (eCardType == GameHelper.CardType.Player && !cardSCR.m_bIsRevealed)
            {
                card.GetComponent<Card>().EnableCollider();
            }
        }
    }
    /// <summary>
    /// cover and reveal card...
    /// </summary>
    /// <param name="p_eCardType"></param>
    public void ShowCardWithType(GameHelper.CardType p_eCardType)
    {
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            GameHelper.CardType eCardType = cardSCR._eCardType;
            // Flips every unrevealed card of the side, unlike RevealCardWithType, which stops
            // after the first.
            if (p_eCardType == eCardType && !cardSCR.m_bIsRevealed)
            {
                card.GetComponent<Card>().ShowCard();
            }
        }
    }

    /// <summary>
    /// for the banker, the screen will reveal the banker's first card
    /// </summary>
    /// <param name="eCardType"></param>
    public void RevealCardWithType(GameHelper.CardType eCardType)
    {
        // Flips only the first unrevealed card of the side, in draw order.
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            GameHelper.CardType eCardType2 = cardSCR._eCardType;
            if (eCardType == eCardType2 && !cardSCR.m_bIsRevealed)
            {
                cardSCR.ShowCard();
                break;
            }
        }
    }

    /// <summary>
    /// reveal two cards for player
    /// </summary>
    /// <param name="p_card"></param>
    /// <param name="delaer"></param>
    public void RevealPlayerCard(Card p_card, Dealer delaer)
    {
        // Click-driven reveal order: index 0 may flip at any time, index 2 only once the player's
        // index-0 card is already revealed, and a third card at any time. Each branch hides the
        // Dealer's reveal prompt first.
        if (p_card._index == 0 && !p_card.m_bIsRevealed)
        {
            delaer.HideRevealTextLabel();
            p_card.ShowCard();
        }
        else if (p_card._index == 2 && !p_card.m_bIsRevealed)
        {
            foreach (GameObject card in arrCards)
            {
                Card cardSCR = card.GetComponent<Card>();
                if(cardSCR._eCardType == GameHelper.CardType.Player)
                {
                    if(cardSCR._index == 0 && cardSCR.m_bIsRevealed)
                    {
                        delaer.HideRevealTextLabel();
                        p_card.ShowCard();
                        // Reported by GetIsRevealBankerCard: the player's two first cards are now
                        // both up.
                        mbIsRevealBankerCard = true;

                        break;
                    }
                }
            }
        }
        else if (p_card._iDrawnAtSet == 3 && !p_card.m_bIsRevealed)
        {
            delaer.HideRevealTextLabel();
            p_card.ShowCard();
            // This is the flag that GetIsRevealBanker3rCard reports.
            mbIsRevealBanker3rdCard = true;
        }
    }

    public void RevealBankerCards(Dealer delaer)
    {
        // The prompt is hidden even when no banker card is left to flip.
        delaer.HideRevealTextLabel();
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            if (cardSCR._eCardType == GameHelper.CardType.Banker)
            {
                // One card per call: the first unrevealed banker card with index 1 or 3 in list
                // order. Flipping index 3 clears mbIsRevealBankerCard and raises
                // mbIsPlaceToTarget.
                if (cardSCR._index == 1 && !cardSCR.m_bIsRevealed)
                {
                    cardSCR.ShowCard();
                    break;
                }
                else if (cardSCR._index == 3 && !cardSCR.m_bIsRevealed)
                {
                    cardSCR.ShowCard();
                    mbIsRevealBankerCard = false;
                    mbIsPlaceToTarget = true;
                    break;
                }
            }
        }
    }

    

    /// <summary>
    /// called by REVEAL BUTTON &lt; Reveal() &gt;, after revealed 2 cards from player, reveal two cards from Banker together if
    /// all four cards are revealed, then runto target position
    /// </summary>
    /// <param name="eCardType"></param>
    public void RevealNextCardWithType(GameHelper.CardType eCardType)
    {
        foreach (GameObject card in arrCards)
        {
            GameHelper.CardType eCardType2 = card.GetComponent<Card>()._eCardType;
            int Index = card.GetComponent<Card>()._index;
            // Index / 2 is the card's place on its side (player 0 and 2, banker 1 and 3): one call
            // reveals the side's first card, the next its second, and the pointer goes back to 0.
            if (eCardType2 == eCardType && Index / 2 == 0 && miRevealCardPinter == 0)
            {
                card.GetComponent<Card>().ShowCard();
                miRevealCardPinter = 1;
                break;
            }
            else if (eCardType2 == eCardType && Index / 2 == 1 && miRevealCardPinter == 1)
            {
                card.GetComponent<Card>().ShowCard();
                miRevealCardPinter = 0;
            }
        }
    }

    /// <summary>
    /// for the player first draw the card, and after the Banker's second cards drawn, player nees to draw 
    /// the 3rd card if his score is 0~5
    /// </summary>
    /// <param name="p_eCardType"></param>
    public void Show3rdCardWithType(GameHelper.CardType p_eCardType)
    {
        foreach (GameObject card in arrCards)
        {
            GameHelper.CardType eCardType2 = card.GetComponent<Card>()._eCardType;
            int iDrawnAtSet = card.GetComponent<Card>()._iDrawnAtSet;
            // Third cards have an index of 4 or more, so PlaceCardsToTargetPosWithType never moves
            // them. They are marked as at target here, then flipped.
            if (eCardType2 == p_eCardType && iDrawnAtSet == 3)
            {
                card.GetComponent<Card>().setIsTarget();
                card.GetComponent<Card>().ShowCard();
                break;
            }
        }
    }

    /// <summary>
    /// mostly for the animation
    /// </summary>
    /// <param name="p_eCardType"></param>
    public void PlaceCardsToTargetPosWithType(GameHelper.CardType p_eCardType)
    {
        // Moves only a side's first two cards (indexes 0 and 2 for the player, 1 and 3 for the
        // banker) to the upper row at y 3.48. Third cards keep their table spot.
        foreach (GameObject card in arrCards)
        {
            int index = card.GetComponent<Card>()._index;
            switch (p_eCardType)
            {
                case GameHelper.CardType.Player:
                    switch (index)
                    {
                        case 0:
                            card.GetComponent<Card>().PlaceToTargetPosition(new Vector2(-1.52f, 3.48f));        
                            break;
                        case 2:
                            card.GetComponent<Card>().PlaceToTargetPosition(new Vector2(-0.75f, 3.48f));
                            break;
                    }
                    break;
                case GameHelper.CardType.Banker:
                    switch (index)
                    {
                        case 3:
                            card.GetComponent<Card>().PlaceToTargetPosition(new Vector2(1.465f, 3.48f));
                            break;
                        case 1:
                            card.GetComponent<Card>().PlaceToTargetPosition(new Vector2(0.6985f, 3.48f));
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// instead of the deals... get the point from Cards directly
    /// </summary>
    /// <returns></returns>
    public int GetRevealedPlayerCardPoint()
    {
        // Sum of the revealed player card values, kept to one digit: 7 + 8 = 15 becomes 5.
        int totalPoint = 0;
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            if (cardSCR._eCardType == GameHelper.CardType.Player && cardSCR.m_bIsRevealed)
            {
                int point = cardSCR._iCardVal;
                totalPoint = totalPoint + point;
            }
        }
        if (totalPoint > 9)
        {
            totalPoint = totalPoint % 10;
        }

        return totalPoint;
    }

    public int GetCardPointsWithType(GameHelper.CardType p_eCardType)
    {
        // Same single-digit total as GetRevealedPlayerCardPoint, but for either side.
        int point = 0;
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            if (cardSCR._eCardType == p_eCardType && cardSCR.m_bIsRevealed)
            {
                int cardVal = cardSCR._iCardVal;
                point += cardVal;
            }
        }
        if (point > 9)
        {
            point = point % 10;
        }

        return point;
    }

    public int Get3rdCardpointWithType(GameHelper.CardType p_eCardType)
    {
        // Returns 0 when the side has no revealed third card, which is also the value of a 10 or a
        // face card.
        int carPoint = 0;
        foreach (GameObject card in arrCards)
        {
            Card cardSCR = card.GetComponent<Card>();
            if (cardSCR._eCardType == p_eCardType && cardSCR._iDrawnAtSet == 3 && cardSCR.m_bIsRevealed)
            {
                carPoint = cardSCR._iCardVal;
                break;
            }
        }
        return carPoint;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //call when game over....
    public void RemoveUnusedCardFromCardBin()
    {
        // Items are removed while indexing forward, so i-- stops the next card, now shifted into
        // slot i, from being skipped.
        for (int i = 0; i < arrCards.Count; i++)
        {
            GameObject card = (GameObject)arrCards[i];
            bool isPlacedToBin = card.GetComponent<Card>().getIsInCardBin();
            if (isPlacedToBin)
            {
                card.GetComponent<Card>().Destroy();
                arrCards.Remove(card);
                i--;
            }
        }
    }
    public int GetCardShoePointer()
    {
        return m_iCardDeckPointer;
    }

    /// <summary>
    /// Sets the shoe position with no range check. DrawCardToWithType reads m_iCardDeck at this
    /// index.
    /// </summary>
    public void SetCardShoePointer(int val)
    {
        m_iCardDeckPointer = val;
    }
}
