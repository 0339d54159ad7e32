/*
 * Routes betting chips dragged over the table to the Player, Banker or Tie areas held by
 * GamePlayManager. SettingHover highlights the area under a chip while it moves. PlaceChip commits
 * or discards the chip on drop, based on GamePlayManager's over flags. OnSelectingPlacedChip takes
 * a placed chip back out. Each chip's Chips._placedPlace string records which area holds it, which
 * is how a later pick-up knows where to remove it from.
 */
using UnityEngine;

public class ChipPlacingManager : MonoBehaviour {
	public Player _currentPlayerSCR;
	public Tie _currentTieSCR;
	public Banker _currentBankerSCR;
	
	private GamePlayManager m_gamePlayManager;
	
	public GameObject _SelectedPlcedChipObject;
	
	// Use this for initialization
	void Start ()
	{
		// Expects GamePlayManager on the same GameObject. Every other method uses it.
		m_gamePlayManager = GetComponent<GamePlayManager> ();
	}
	
	public void SettingHover (GameObject selectedGO)
	{
		if (selectedGO == null) {
			return;
		}
		
		// Casts along +z from the chip for up to 50 units and matches the hit object's name. Any
		// other hit, or a miss, clears all three highlights.
		Ray ray = new Ray (selectedGO.transform.position, Vector3.forward);
		RaycastHit hit;
		
		
		if (Physics.Raycast (ray, out hit, 50.0f)) {
			string hitName = hit.transform.name;
			switch (hitName) {
			case "Player": {
				m_gamePlayManager.EnableBankerHover (false);
				m_gamePlayManager.EnableTieHover (false);
				m_gamePlayManager.EnablePlayerHover (true);
				break;
			}
				
			case "Banker": {
				m_gamePlayManager.EnableBankerHover (true);
				m_gamePlayManager.EnableTieHover (false);
				m_gamePlayManager.EnablePlayerHover (false);
				break;
			}
				
			case "Tie": {
				m_gamePlayManager.EnableBankerHover (false);
				m_gamePlayManager.EnableTieHover (true);
				m_gamePlayManager.EnablePlayerHover (false);
				break;
			}
				
			default: {
				m_gamePlayManager.EnableBankerHover (false);
				m_gamePlayManager.EnableTieHover (false);
				m_gamePlayManager.EnablePlayerHover (false);
				break;
			}
			}      
		} else {
			m_gamePlayManager.EnableBankerHover (false);
			m_gamePlayManager.EnableTieHover (false);
			m_gamePlayManager.EnablePlayerHover (false);
		}
	}
	
	public void PlaceChip (GameObject chipObject)
	{
			
			Debug.Log ("Placing Object " + chipObject.name);
		// A chip dropped outside all three areas is destroyed at the end of the frame. With no
		// over flag set, none of the checks below run.
		if (m_gamePlayManager.GetIsPlayerOver () || m_gamePlayManager.GetIsBankerOver () || m_gamePlayManager.GetIsTieOver ())
			
		{
		} else {
			Destroy (chipObject);
		}
		
		if (m_gamePlayManager.GetIsPlayerOver ()) {
			// Player and Banker bets exclude each other: the chip is removed and a notice raised
			// if the opposite side already holds any bet.
			if(IsWrongBet("Player"))
												{
				Destroy(chipObject);
				m_gamePlayManager.NotifyWithWrongBet();
				return;
			}
			m_gamePlayManager._Player.GetComponent<Player> ().AddChips (chipObject);
			chipObject.GetComponent<Chips> ()._placedPlace = "Player";
			chipObject.GetComponent<Chips> ().SetIsAdded (true);
		}
		
		
		
		if (m_gamePlayManager.GetIsBankerOver ()) {
			
			if(IsWrongBet("Banker"))
				{
				Destroy(chipObject);
				m_gamePlayManager.NotifyWithWrongBet();
				return;
			}
			m_gamePlayManager._Banker.GetComponent<Banker> ().AddChips (chipObject);
			chipObject.GetComponent<Chips> ().SetIsAdded (true);
			chipObject.GetComponent<Chips> ()._placedPlace = "Banker";
		}
		
		
		
		if (m_gamePlayManager.GetIsTieOver ()) {
			// Tie has no exclusion check and always accepts the chip.
			m_gamePlayManager._Tie.GetComponent<Tie> ().AddChips (chipObject);
			chipObject.GetComponent<Chips> ()._placedPlace = "Tie";
			chipObject.GetComponent<Chips> ().SetIsAdded (true);
		} 
	}
	
	public void OnSelectingPlacedChip (GameObject chipObject)
	{
		if (chipObject.GetComponent<Chips> ()._placedPlace == "Player") {
			m_gamePlayManager._Player.GetComponent<Player> ().RemoveBetChip (chipObject);
			// Clearing the place string marks the chip free and also stops the following checks
			// from matching, so a chip leaves at most one area.
			chipObject.GetComponent<Chips> ()._placedPlace = string.Empty;
			chipObject.GetComponent<Chips> ().SetIsRemove (true);
		}
		
		if (chipObject.GetComponent<Chips> ()._placedPlace == "Banker") {
			m_gamePlayManager._Banker.GetComponent<Banker> ().RemoveBetChip (chipObject);
			chipObject.GetComponent<Chips> ()._placedPlace = string.Empty;
			chipObject.GetComponent<Chips> ().SetIsRemove (true);
		}
		
		if (chipObject.GetComponent<Chips> ()._placedPlace == "Tie") {
			m_gamePlayManager._Tie.GetComponent<Tie> ().RemoveBetChip (chipObject);
			chipObject.GetComponent<Chips> ()._placedPlace = string.Empty;
			chipObject.GetComponent<Chips> ().SetIsRemove (true);
		}
	}
	
	private bool IsWrongBet (string placedAt)
	{
		// Returns true only for Player when the Banker total is above 0, or for Banker when the
		// Player total is above 0. Tie and any other name return false.
		switch (placedAt) {
		case "Player": {
			if (m_gamePlayManager._Banker.GetComponent<Banker> ().GetTotalBet () > 0) {
				return true;
			}
			break;
		}
		case "Banker": {
			if (m_gamePlayManager._Player.GetComponent<Player> ().GetTotalBet () > 0) {
				return true;
			}
			break;
		}
		case "Tie": {
			break;
		}
		}
		return false;
	}
}
