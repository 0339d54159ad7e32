/*
 * Drives one card on the table. CardManager fills the public fields right after instantiating the
 * card, then calls ShowCard and PlaceToTable. Update then eases the card toward its table spot
 * each frame and, for a third card, tells the Dealer when it arrives. Later calls move the card to
 * a target spot or flip it back face down into the bin. These use chained CAction sequences whose
 * final callbacks set the m_bIsTarget and m_bIsInCardBin flags, which the manager polls.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
	// Card variables regarding to the card values
	public int _iCardId;
	public int _iCardVal;
	public int _index;
	/// <summary>
	/// Which draw of its side this card was (1, 2 or 3 from CardManager). The value 3 marks a third
	/// card and triggers the Dealer callbacks in Update.
	/// </summary>
	public int _iDrawnAtSet;
	public int _iDeckCover;

    /// <summary>
    /// While this stays at its zero value, Init skips the tilt-and-settle rotation.
    /// </summary>
    public GameHelper.CardType _eCardType=0;

    //to check is card drag to right position..
    private bool m_bIsTarget;
    private bool m_bIsInCardBin;
    private bool m_bIsInit;
    /// <summary>
    /// Set as soon as ShowCard starts, not when the flip finishes. CardManager's reveal and scoring
    /// methods test it, so the card counts toward points from that moment.
    /// </summary>
    public bool m_bIsRevealed;

    //should fix the problem of deeling card
    private bool placeToTable;

    //real time callback
    public CardManager _cardManagerSCR;

    /// <summary>
    /// Table destination in world x/y. The card keeps its own z while it moves there.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0.1f, 0.1f, 0.14f);
        Debug.Log("Card Values are ");
    }

    public void EnableCollider()
    {
        // Layer 0 is Unity's Default layer and layer 2 is Ignore Raycast. Together with the
        // collider state, this makes the card clickable or not.
        gameObject.layer = 0;
        gameObject.transform.collider.enabled = true;
    }

    public void DisbaleCollider()
    {
        gameObject.layer = 2;
        gameObject.collider.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Runs Init exactly once, on the card's first frame.
        if (!m_bIsInit)
        {
            m_bIsInit = true;
            Init();
        }

        if (placeToTable)
        {
            Vector2 originalVel = new Vector2(targetPos.x - transform.position.x, targetPos.y - transform.position.y);
            float distance = Vector2.Distance(targetPos, transform.position);
            // Each frame covers 17.5% of the remaining x/y distance, so the card slows as it nears
            // the target. From 1 unit away it moves 0.175, then about 0.144, and so on, until it
            // is within 0.0025 and stops.
            if (distance > 0.0025)
            {
                originalVel = Vector3.Normalize(originalVel);
                originalVel = originalVel * distance * 0.175f;
                Vector3 nextPos = new Vector3(originalVel.x + transform.position.x, originalVel.y + transform.position.y, transform.position.z);
                gameObject.transform.position = nextPos;
            }
            else
            {
                placeToTable = false;
                // Snaps to the final table orientation once the card is close enough.
                transform.eulerAngles = new Vector3(90, 270, 90);
                Debug.Log("Card " + gameObject.name + " is placed at Table ");
                // Only third cards report their arrival, so the Dealer learns when the extra card
                // for that side has landed.
                if (_eCardType == GameHelper.CardType.Player && _iDrawnAtSet == 3)
                {
                    Debug.Log("Finishing Player 3rd ");
                    GameObject dealer = GameObject.Find("Dealer");
                    if (dealer != null)
                    {
                        dealer.GetComponent<Dealer>().player3rdcardCallback();
                    }

                }
                if (_eCardType == GameHelper.CardType.Banker && _iDrawnAtSet == 3)
                {
                    Debug.Log("Finishing Banker 3rd ");
                    GameObject dealer = GameObject.Find("Dealer");
                    if (dealer != null)
                    {
                        dealer.GetComponent<Dealer>().banker3rdcardCallback();
                    }

                }
            }
        }
    }

    // private funcs..
    void Init()
    {
        // Tilts a typed card, then rotates it to (90, 270, 90) after a 0.2 s delay. Every card
        // gets the cover texture here.
        if (_eCardType != 0)
        {
            gameObject.transform.Rotate(new Vector3(68.6592f, 270, 90));
            CDelayTime delayAction = CDelayTime.create(0.2f);
            var rotateto = CRotateTo.create(gameObject, new Vector3(90, 270, 90), 0.25f);
            CSequence seq = CSequence.create(new CAction[] { delayAction, rotateto });
            seq.runAction();
        }
        ShowCardCover();
    }

    public void PlaceToTable(Vector2 p_pos)
    {
        placeToTable = true;
        targetPos = p_pos;
        AudioManager.sharedAudioManager.CardPlacingSound();
    }

    /// <summary>
    /// Flips the card: it rotates to edge-on (90, 270, 0), ShowCardFace swaps in the face texture
    /// at that midpoint, and then it rotates on to (90, 180, 0).
    /// </summary>
    public void ShowCard()
    {
        m_bIsRevealed = true;
        CDelayTime delayAction = null;
        if (_eCardType == GameHelper.CardType.Player)
        {
            delayAction = CDelayTime.create(0.01f);
        }
        else
        {
            delayAction = CDelayTime.create(0.01f);
        }

        var rotato270 = CRotateTo.create(gameObject, new Vector3(90, 270, 0), 0.25f);
        CCallFunc cFunc = CCallFunc.create(ShowCardFace);
        var rotato180 = CRotateTo.create(gameObject, new Vector3(90, 180, 0), 0.25f);
        CSequence seq = CSequence.create(new CAction[] { delayAction, rotato270, cFunc, rotato180 });
        seq.runAction();
    }

    public void PlaceToTargetPosition(Vector2 targetPos)
    {
        // Duration shrinks with distance: from 2 units away it is 0.75 - 0.30 = 0.45 s. Move and
        // scale run together through the spawn, and then setIsTarget marks the card.
        float timeValue = 0.15f * Vector2.Distance(gameObject.transform.position, targetPos);
        float time = 0.75f - timeValue;
        CMoveTo mto = CMoveTo.create(gameObject, targetPos, time);
        CScaleTo scaleTo = CScaleTo.create(gameObject, new Vector3(0.084f, 0.122f, 0.115f), time);
        CSpawnAction spawn = CSpawnAction.create(new CAction[] { mto, scaleTo });

        CCallFunc finishedCallFunc = CCallFunc.create(setIsTarget);

        CSequence seq = CSequence.create(new CAction[] { spawn, finishedCallFunc });
        seq.runAction();
    }

    public void ShowCardCover()
    {
            Texture2D newTexture = Resources.Load("Textures/GameScene/Cards/card_cover_1") as Texture2D;
            this.gameObject.transform.renderer.material.mainTexture = newTexture;
    }

    private void ShowCardFace()
    {
        // The face texture is picked by _iCardId, so each id needs a matching card_ resource. The
        // method also moves the card to layer 2 and disables its collider, so a revealed card
        // cannot be clicked again.
        string textureName = "Textures/GameScene/Cards/card_" + _iCardId.ToString();
        Texture2D newTexture = Resources.Load(textureName) as Texture2D;
        this.gameObject.transform.renderer.material.mainTexture = newTexture;
        gameObject.layer = 2;
        gameObject.collider.enabled = false;
     }

    public void PlaceToCardBin()
    {
        // Flips the card back: edge-on, then the cover texture, then scale, final rotation and the
        // move to the bin at (-3.5, 3.3) all together. setIsInCardBin runs last, so CardManager
        // only sees finished cards as binned.
        var rotato270 = CRotateTo.create(gameObject, new Vector3(90, 270, 0), 0.35f);
        CCallFunc cFunc = CCallFunc.create(ShowCardCover);
        var scaleTo = CScaleTo.create(gameObject, new Vector3(0.1f, 0.14f, 0.14f), 0.35f);
        var rotato180 = CRotateTo.create(gameObject, new Vector3(90, 180, 0), 0.35f);
        CMoveTo mto = CMoveTo.create(gameObject, new Vector2(-3.5f, 3.3f), 0.35f);

        CSpawnAction spawn = CSpawnAction.create(new CAction[] { scaleTo, rotato180, mto });

        CCallFunc finishedCallFunc = CCallFunc.create(setIsInCardBin);

        CSequence seq = CSequence.create(new CAction[] { rotato270, cFunc, spawn, finishedCallFunc });
        seq.runAction();
    }

    public void Destroy()
    {
        // Removes the whole card GameObject, not just this component. CardManager calls this when
        // purging binned cards.
        Destroy(gameObject);
    }

    public void setIsTarget()
    {
        m_bIsTarget = true;
    }

    public bool getIsTarget()
    {
        return m_bIsTarget;
    }

    public void setIsInCardBin()
    {
        m_bIsInCardBin = true;

        // Finds the bin cover by name only if the manager has none yet. It then copies this card's
        // current texture onto the cover, so the bin shows the last card that arrived.
        if(_cardManagerSCR._CardBinCoverObject == null)
        {
            _cardManagerSCR._CardBinCoverObject = GameObject.Find("CardBinCover");
        }
        _cardManagerSCR._CardBinCoverObject.renderer.material.mainTexture = this.gameObject.renderer.material.mainTexture;
    }

    public bool getIsInCardBin()
    {
        return m_bIsInCardBin;
    }
}
