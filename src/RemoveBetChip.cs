/*
 * Trigger area that takes chips off the table. When an object tagged BetChips enters it, a chip
 * already added to a bet is removed from the Player, Banker or Tie owner that matches its type and
 * destroyed. A NONE chip is simply destroyed. A chip not yet added is marked as a wrong bet and
 * pushed to z = -0.1, and it is destroyed as well if its type is NONE.
 */
using UnityEngine;

public class RemoveBetChip : MonoBehaviour {

    public GameObject _GamePlayManager;
    private GamePlayManager gamePlayManagerScr;
	// Use this for initialization
    void Start()
    {
        if (_GamePlayManager)
        {
            // Later lookups of _Player, _Banker and _Tie go through this reference.
            gamePlayManagerScr = _GamePlayManager.GetComponent<GamePlayManager>();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other) { 

        Debug.Log("BG Collider  Trigger Enter");

        if(other.gameObject.tag == "BetChips"){
            Chips chipInfo = other.gameObject.GetComponent<Chips>();
            bool isRemoved = false;
            if(chipInfo.GetIsAdded()) {
                // Each of the four cases sets isRemoved and leads to the early return; an added
                // chip of any other type falls through to the checks below with nothing changed.
                switch(chipInfo.meChipType) {
                    case GameHelper.ChipType.PLAYER:
                        gamePlayManagerScr._Player.GetComponent<Player>().RemoveBetChip(other.gameObject);
                        Destroy(other.gameObject);
                        isRemoved = true;
                    break;
                    case GameHelper.ChipType.BANKER:
                        gamePlayManagerScr._Banker.GetComponent<Banker>().RemoveBetChip(other.gameObject);
                        Destroy(other.gameObject);
                        isRemoved = true;
                    break;
                    case GameHelper.ChipType.TIE:
                        gamePlayManagerScr._Tie.GetComponent<Tie>().RemoveBetChip(other.gameObject);
                        Destroy(other.gameObject);
                        isRemoved = true;
                    break;
                    case GameHelper.ChipType.NONE:
                        Destroy(other.gameObject);
                        isRemoved = true;
                    break;
                }
            }  
            if(isRemoved) {
                return;
            } 

            // An added chip never passes this test, so only chips that were not yet part of a bet
            // get flagged and moved.
            if(!chipInfo.GetIsAdded()) {
                chipInfo.SetIsWrongBet(true); 
                Debug.Log("IS Added :"+chipInfo.meChipType);
                Vector3 newPosition = other.gameObject.transform.position;
                // Only the depth changes; the chip keeps its x and y.
                newPosition.z = -0.1f;
                other.gameObject.transform.position = newPosition;
            }
            // A NONE chip reaches this point only when it was not added, since added NONE chips
            // were destroyed in the switch.
            if(chipInfo.meChipType == GameHelper.ChipType.NONE) {
                Destroy(other.gameObject);
                return;
            }
            
        }

    }
}
