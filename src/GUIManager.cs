/*
 * Builds the table's fixed pieces and its bet and point labels on the first frame, then shows the
 * bet limits and hand points that GamePlayManager sends it. Update calls InitWithGUIItems once.
 * That places a card-bin cover and the dealer shoe sprite, then calls CreateGUILabelItems. The
 * point setters keep the last value in a field, so the Show methods can blank the text and later
 * restore it.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	public GameObject _GameManager;

	public SpriteAtlasDataHandler _spriteAtlasDataHandler;
	public LinkedSpriteManager _spriteManager;

	CLabelAtlas lbl_minBet;
	CLabelAtlas lbl_maxBet;
	CLabelAtlas lbl_player;
	CLabelAtlas lbl_banker;
	/// <summary>
	/// Set on the first Update so the one-time setup never repeats.
	/// </summary>
	bool mIsInit=false;

	GUIText player_text;
	GUIText banker_text;
	int player_point=0;
	int banker_point=0;

	void Start ()
	{
	}
	
	void Update ()
	{
		// Waiting for the first Update lets the scene objects' Start methods run first, so
		// GamePlayManager has already loaded the credit balance that CreateGUILabelItems reads.
		if (!mIsInit) {
			mIsInit=true;
			InitWithGUIItems();
		}
	}

	void InitWithGUIItems()
	{
		//Loading Card
		GameObject cardPrefab = Resources.Load("Prefabs/CardPrefab") as GameObject;
		GameObject cardBinCover = Instantiate(cardPrefab, new Vector3(-3.5f, 3.3f, -0.01f), Quaternion.identity) as GameObject;
		cardBinCover.name="CardBinCover";
		cardBinCover.GetComponent<Card>()._iDeckCover=1;
		cardBinCover.GetComponent<Card>().ShowCardCover();
		cardBinCover.GetComponent<Card>()._eCardType=GameHelper.CardType.None;
		cardBinCover.transform.localScale=new Vector3(0.1f,0.1f,0.14f);
		cardBinCover.transform.localEulerAngles=new Vector3(90f,270f,90f);
		// With its mesh collider destroyed, the cover is no longer hit by physics raycasts.
		MeshCollider collider=cardBinCover.GetComponent<MeshCollider>();
		if(collider)
		{
			Destroy(collider);
		}

		GameObject obj_CardBin=new GameObject();
		obj_CardBin.name = "Dealer Shoe";
		obj_CardBin.transform.position = new Vector3 (3.48642f,4.815146f,-5.2f);
		obj_CardBin.transform.localScale = new Vector3 (0.5f, 0.5f, 0);

		SpriteData obj_sprite = obj_CardBin.AddComponent<SpriteData>();
		obj_sprite._SpriteAtlasDataHandler = _spriteAtlasDataHandler;
		obj_sprite._SpriteManager = _spriteManager;
		obj_sprite._SpriteFrameName = "dealershoe.png";
		obj_sprite._ZOrder = 3;
		obj_sprite.Init ();
		obj_sprite.setScale (new Vector2 (0.55f, 0.5f));

		CreateGUILabelItems ();
	}

	void CreateGUILabelItems()
	{
		lbl_minBet = CLabelAtlas.create ("1", _spriteManager, _spriteAtlasDataHandler, "common_strip.png", -1);
		lbl_minBet.name = "Min Bet Label"; 
		lbl_minBet.mCurrentTextAlignment = CLabelAtlas.LabelTextAlignment.Center;
		lbl_minBet.addParent (gameObject);
		lbl_minBet.setPosition (new Vector3 (-2.98659f, 2.689297f, 5f)); 
		lbl_minBet.setScale (new Vector2(0.4f, 0.3f));
	
		// Rounded down, as SetMaxBet does: a balance of 12.5 shows 12.
		int maxInitBet = (int)Mathf.Floor (_GameManager.GetComponent<GamePlayManager> ().GetCreditBal ());
		lbl_maxBet = CLabelAtlas.create (maxInitBet.ToString (), _spriteManager, _spriteAtlasDataHandler, "common_strip.png", -1);
		lbl_maxBet.name = "Max Bet Label"; 
		lbl_maxBet.mCurrentTextAlignment = CLabelAtlas.LabelTextAlignment.Left;
		lbl_maxBet.addParent (gameObject);
		lbl_maxBet.setPosition (new Vector3 (-3.05f, 2.442f, 5f)); 
		lbl_maxBet.setSpacing (0f);
		lbl_maxBet.setScale (new Vector2(0.4f, 0.3f));

		lbl_player = CLabelAtlas.create ("5", _spriteManager, _spriteAtlasDataHandler, "common_strip.png", -1);
		lbl_player.name = "Player Point Label";		
		lbl_player.addParent (gameObject);
		// Offsets are scaled from a 1024x768 layout: on a 2048-wide screen the x of -0.26 becomes
		// -0.52.
		lbl_player.setPosition (new Vector3 (-0.26f * Screen.width / 1024f, 1.85f * Screen.height / 768f, 5f)); 
		lbl_player.setScale (0.4f);

		lbl_banker = CLabelAtlas.create ("9", _spriteManager, _spriteAtlasDataHandler, "common_strip.png", -1);
		lbl_banker.name = "Banker Point Label";		
		lbl_banker.addParent (gameObject);
		lbl_banker.setPosition (new Vector3 (0.36f * Screen.width / 1024f, 1.86f * Screen.height / 768f, -5.2f)); 
		lbl_banker.setScale (0.4f);

		// The point digits are drawn by these GUIText components, which SetPlayerPoint and
		// SetBankerPoint write to.
		player_text=lbl_player.gameObject.AddComponent<GUIText>();
		banker_text=lbl_banker.gameObject.AddComponent<GUIText>();

		// GUIText reads its transform position as viewport coordinates from 0 to 1, so 0.525 and
		// 0.655 put the banker value just right of center and above the middle of the screen.
		lbl_banker.gameObject.transform.localPosition=new Vector3(0.525f,0.655f,0f);
		lbl_banker.gameObject.transform.localScale=new Vector3(0.5f,0.5f,1f);
		banker_text.fontSize=20;
		banker_text.fontStyle=FontStyle.Bold;

		lbl_player.gameObject.transform.localPosition=new Vector3(0.467f,0.655f,0f);
		lbl_player.gameObject.transform.localScale=new Vector3(0.5f,0.5f,1f);
		player_text.fontSize=20;
		player_text.fontStyle=FontStyle.Bold;

	}

	public void SetMinBet(int p_bet)
	{
		lbl_minBet.setString (p_bet.ToString ());
	}

	public void SetMaxBet(float p_maxBet)
	{
		// Fractional credit, such as a banker payout, is cut off: 104.75 shows as 104.
		int maxInitBet = (int)Mathf.Floor (p_maxBet);
		lbl_maxBet.setString (maxInitBet.ToString ());
	}

	/// <summary>
	/// The value is stored as well as shown, so ShowPlayerPoints(true) can restore it after it has
	/// been hidden.
	/// </summary>
	public void SetPlayerPoint(int point){
		player_text.text=string.Empty+point;
		player_point=point;
	}

	public void ShowPlayerPoints(bool isVisible){
		if(!isVisible){
			// Hiding clears the text but keeps player_point, so showing it again needs no new
			// value.
			player_text.text=string.Empty;
		}
		else{
			player_text.text=string.Empty+player_point;
		}
	}

	public void SetBankerPoint(int point){
		banker_text.text=string.Empty+point;
		banker_point=point;
	}

	public void ShowBankerPoints(bool isVisible){
		if(!isVisible){
			banker_text.text=string.Empty;
		}
		else{
			banker_text.text=string.Empty+banker_point;
		}
	}
}
