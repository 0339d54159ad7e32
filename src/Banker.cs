/*
 * Keeps the list of chip objects placed on this bet area and passes each addition or removal to
 * GamePlayManager's bet through SetBet. Chip values come from each chip's Chips component, which
 * this class also flags as added, wrong-bet, locked or raycast-enabled. Start must run before any
 * other call, because it creates the list and looks up the manager.
 */
using UnityEngine;
using System.Collections;

public class Banker : MonoBehaviour 
{
	// Reference
	public GameObject _GamePlayManager;	
	private GamePlayManager gamePlayManager;
	
	// *********************
	
	// Bet Chips Element
	ArrayList mArrBetChips;
	
	// #########################################
	
	void Start () 
	{
		mArrBetChips = new ArrayList();
		
		if(_GamePlayManager)
		{
			gamePlayManager = _GamePlayManager.GetComponent<GamePlayManager>();
		}
	}
	
	// Any Bet Placed Or Not
	public bool GetIsAnyBetPlaced()
	{
		if( mArrBetChips.Count > 0 )
		{
			return true;
		}
		return false;
	}
	
	
	// Total Bet
	public int GetTotalBet()
	{
		int totalBet = 0;
		
		// A destroyed chip compares false in Unity and is skipped, so it adds nothing; chips of 10
		// and 25 plus one destroyed chip give 35.
		foreach( GameObject chipObject in mArrBetChips )
		{
			if(chipObject)
			{
				int chipValue = chipObject.GetComponent<Chips>()._value;
				
				totalBet += chipValue;
			}
		}
		
		return totalBet;
	}
	
	
	
	// Reset Bet
	public void ResetBet()
	{
		Debug.Log("B Chips Count : " + mArrBetChips.Count);
		// Remove shifts later items left, so i is stepped back to visit the same index again.
		// Destroy only takes effect at the end of the frame, so each chip still tests true here.
		// Clear then drops any destroyed entries that the loop skipped.
		for(int i=0;i<mArrBetChips.Count;++i)
		{	
			GameObject chipObject = (GameObject)mArrBetChips[i];
			if(chipObject)
			{
				Destroy(chipObject);
				mArrBetChips.Remove(chipObject);
				i--;
				Debug.Log("A Chips Count : " + mArrBetChips.Count);
			}
		}
		mArrBetChips.Clear();
	}
	
	
	
	// Remove Chip If Placed Around Chip Stack
	private void RemoveChipIfPlacedAroundChipStack()
	{
		foreach( GameObject chipObject in mArrBetChips )
		{
			if(chipObject)
			{
				Vector3 chipLocalPos = chipObject.transform.localPosition;
			
				if(chipLocalPos.y <= -0.5f)
				{	
					this.RemoveBetChip(chipObject);
					// The loop must end right after one removal, because changing an ArrayList
					// while a foreach runs over it throws; only the first chip at or below -0.5 is
					// removed per call.
					break;
				}
			}
		}
	}
	
	// Remove Chip If Placed Around Chip Stack
	public void RemoveBetChip(GameObject betChip)
	{
		Chips chipData = betChip.GetComponent<Chips>();
		int chipValue = chipData._value;
		// The negative value undoes what AddChips added, so a 50 chip lowers the bet by 50.
		gamePlayManager.SetBet( -chipValue );
		chipData.SetIsAdded(false);
		chipData.SetIsWrongBet(true);
		mArrBetChips.Remove( betChip );
	}
	
	// Set False Locked To All Bet Chips Element
	public void SetBetChipsLocked(bool isLocked)
	{
		foreach( GameObject chipObject in mArrBetChips )
		{
			if(chipObject)
			{
				chipObject.GetComponent<Chips>().SetIsLocked(isLocked);
			}
		}
	}
	
	// Enable RayCasting False In Chips
	public void EnableBetChips(bool isEnable)
	{
		foreach( GameObject chipObject in mArrBetChips )
		{
			if(chipObject)
			{
				chipObject.GetComponent<Chips>().EnableRayCastHit(isEnable);
			}
		}
	}
	
	// Enable RayCasting False In Chips
	public void EnableCollider(bool isEnable)
	{
		gameObject.collider.enabled	= isEnable;
	}
	
	// Add Chips
	public void AddChips(GameObject chipObject)
	{
		mArrBetChips.Add(chipObject);
		Chips chipData = chipObject.GetComponent<Chips>();
		int chipValue = chipData._value;
		gamePlayManager.SetBet(chipValue);
		chipData.SetIsAdded(true);
		chipData.SetIsWrongBet(false);
	}
}
