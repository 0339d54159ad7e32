/*
 * Draggable bet chip that polls the left mouse button each frame, raycasts to learn whether a
 * press landed on itself, follows the cursor while held and hands itself to the game manager's
 * chip placing script when released. mbTouch is the shared drag flag: it is set when a drag begins
 * and cleared on release. enableRayCastHit gates both the per-frame input handling and the drag
 * itself. Dragging into one region, or releasing under certain flags, destroys the chip, and every
 * release turns the banker, tie and player hover highlights off.
 */
using UnityEngine;

public class Chips : MonoBehaviour 
{

	public int _value;
	public string _placedPlace = string.Empty;
	
	/// <summary>
	/// Gates Update's HandleTouches and the body of OnMouseDrag; with it false, a release still
	/// places a chip already marked as dragged, through the check at the top of Update.
	/// </summary>
	bool enableRayCastHit = true;
	public GameHelper.ChipType meChipType = GameHelper.ChipType.NONE;
	
	public bool mbIsRemove = false;
	public bool mbTouch = false;
	bool mbStartingTouch = false;
	public bool mbIsLocked = false;
	/// <summary>
	/// Starts true, so the destroy-on-release checks in OnMouseUp only apply after
	/// SetIsAdded(false) has been called.
	/// </summary>
	public bool mbIsAdded = true;
	public bool mbIsWrongBet = false;
	public bool mbIsFirstTouch = false;
	
	public GamePlayManager _currentGamePlayManager;
	
	GameObject m_currentColisionObject;

	// Use this for initialization
	void Start () 
	{

	}
	
	public void EnableRayCastHit(bool isEnable)
	{
		enableRayCastHit = isEnable;
	}

	public bool GetIsRayCastHit()
	{
		return enableRayCastHit;
	}


	// Update is called once per frame
	void Update () 
	{
		//for releasing of selected chip
		if(Input.GetMouseButtonUp(0))
		{
			// On release while mbTouch is set the chip is placed and mbTouch cleared, so that
			// OnMouseUp and the ray check do not place it again for the same drop.
			if(mbTouch)
			{
				Debug.Log("Placing Chip "+_value);
				_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
				mbTouch = false;
			}
		}

		if(enableRayCastHit)
		{
			HandleTouches ();
		}
	}
	
	void HandleTouches()
	{
		if(Input.GetMouseButtonDown(0)){
				
			// Layer 0 is Unity's Default layer; resetting it on press puts the chip back within
			// reach of the raycast after a drag moved it to layer 2.
			this.gameObject.layer = 0;

			CheckForRayCast( Input.mousePosition, GameHelper.TouchState.Began);

		} 
		
		// This only continues a drag already marked by mbTouch; the flag is first set through
		// SetIsTouch or by OnMouseDrag itself, which Unity also sends to a pressed collider.
		if(Input.GetMouseButton(0) && ( mbTouch)){
			OnMouseDrag();
		} 

		if(Input.GetMouseButtonUp(0)){
			CheckForRayCast( Input.mousePosition, GameHelper.TouchState.Ended);
			OnMouseUp();
		}
	}
	
	/// <summary>
	/// On the first drag frame it tells the manager the chip is selected. It then moves the chip to
	/// the cursor's world point, keeping its own z, and asks the manager to update hover. Layer 2
	/// is Unity's Ignore Raycast layer, so a dragged chip does not block rays aimed at what lies
	/// under it.
	/// </summary>
	void OnMouseDrag() 
	{
		if(enableRayCastHit){
			if(!mbTouch)
			{
				mbTouch = true;
				_currentGamePlayManager._chipPlacingmanagerSCR.OnSelectingPlacedChip(gameObject);
				
				Debug.Log("Chip "+name+" Selecting For Relocation ");
			}

			Vector3 MousePosition = Camera.main.ScreenToWorldPoint( Input.mousePosition);
			Vector3 ObjPos = gameObject.transform.position;

			// World region x < 2.65 and y > 2.7 removes the chip, e.g. a chip dragged to (1.0,
			// 3.0) is destroyed.
			if(ObjPos.x < 2.65 && ObjPos.y > 2.7f)
			{
				Debug.Log("Destroyed  On Card Bin");
				Destroy(gameObject);
			}
			MousePosition.z = ObjPos.z;
				gameObject.transform.position = MousePosition;
			gameObject.layer = 2;

			Debug.Log (" Selected Moved Object is "+this.name);
			
			_currentGamePlayManager._chipPlacingmanagerSCR.SettingHover(gameObject);
		}
	}
	
	void OnMouseUp()
	{
		if(mbTouch)
		{
			Debug.Log("Droping Again The Object "+this.name);
			_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
		}
		mbTouch = false;
		if(mbStartingTouch)
		{	
			mbStartingTouch = false;
			_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
		}

		Vector3 ObjPos = gameObject.transform.position;

		// A chip never added is discarded when flagged as a wrong bet or dropped at y ≤ -0.8, e.g.
		// at y = -1.0.
		if(!mbIsAdded && mbIsWrongBet)
		{
			Debug.Log("Destroyed  On Wrong Placing1");
			Destroy(gameObject);
		}
		if(!mbIsAdded && ObjPos.y <= -0.8f)
		{
			Debug.Log("Destroyed  On Wrong Placing2");
			Destroy(gameObject);
		}

		this.gameObject.layer = 0;
		
		_currentGamePlayManager.EnableBankerHover(false);
		_currentGamePlayManager.EnableTieHover(false);
		_currentGamePlayManager.EnablePlayerHover(false);
	}
	
	#region RayCast 

	/// <summary>
	/// Rays reach at most 2 units. Every chip runs this check, but only the chip whose own collider
	/// is the nearest hit and is tagged BetChips reacts: a press selects it, and a release while it
	/// is marked as dragged places it.
	/// </summary>
	void CheckForRayCast(Vector2 position, GameHelper.TouchState p_state)
	{
		RaycastHit hit;

		Ray ray = Camera.main.ScreenPointToRay(position);

		if(Physics.Raycast(ray, out hit, 2))
		{
			if(hit.collider.tag == "BetChips" && hit.collider.gameObject == gameObject)
			{
				Debug.Log ("chip ray cast Hello");
				if(p_state == GameHelper.TouchState.Began)
				{
					_currentGamePlayManager._chipPlacingmanagerSCR.OnSelectingPlacedChip(gameObject);
				}

				if(p_state == GameHelper.TouchState.Ended && mbTouch)
				{
					_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
					mbTouch = false;
					if(mbStartingTouch)
					{	
						mbStartingTouch = false;
						_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
					}
				}

				if(p_state == GameHelper.TouchState.Canceled)
				{
					_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
					mbTouch = false;
					if(mbStartingTouch)
					{	
						mbStartingTouch = false;
						_currentGamePlayManager._chipPlacingmanagerSCR.PlaceChip(gameObject);
					}
				}
			}
		}
	}
	#endregion

	void OnCollisionStay(Collision collisionInfo)
	{
		Debug.Log("Colliding with in OnCollision Enter" + collisionInfo.transform.name);
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		Debug.Log("Colliding with " + collisionInfo.transform.name);
	}

	#region field accessor
	public void SetIsTouch(bool touch)
	{
		this.mbTouch = touch;
	}
	public bool GetIsTouch()
	{
		return this.mbTouch;
	}

	public void SetIsRemove(bool isRemove)
	{
		this.mbIsRemove = isRemove;
	}
	public bool GetIsRemove()
	{
		return this.mbIsRemove;
	}

	public void SetIsLocked(bool isLocked)
	{
		this.mbIsLocked = isLocked;
	}
	public bool GetIsLocked()
	{
		return this.mbIsLocked;
	}

	public void SetIsAdded(bool isAdded)
	{
		this.mbIsAdded = isAdded;
	}
	public bool GetIsAdded()
	{
		return this.mbIsAdded;
	}

	public void SetIsWrongBet(bool isWrongBet)
	{
		this.mbIsWrongBet = isWrongBet;
	}
	public bool GetIsWrong()
	{
		return this.mbIsWrongBet;
	}

	#endregion
}
