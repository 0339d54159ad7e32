/*
 * Keeps the chips bet on the player area. AddChips and RemoveBetChip change the list and pass each
 * chip's value, added or negated, to GamePlayManager.SetBet, while marking the chip as added or as
 * a wrong bet. GetTotalBet sums the live chips and ResetBet destroys them and empties the list.
 * The lock and raycast switches pass through to each chip. Start has to run first, because it
 * creates the list and looks up GamePlayManager.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Player : MonoBehaviour {
	// Use this for initialization
    public GameObject _GamePlayManager;
    private GamePlayManager gamePlayManager;

    /// <summary>
    /// Holds chip GameObjects; a destroyed chip can stay as an entry that tests false, so every
    /// loop checks each entry before using it.
    /// </summary>
    private ArrayList mArrBetChips;

	void Start () {
        mArrBetChips = new ArrayList();
        if (_GamePlayManager)
        {
            gamePlayManager = _GamePlayManager.GetComponent<GamePlayManager>();
        }
	}
	
	public bool GetIsAnyBetPlaced()
    {
        if (mArrBetChips.Count > 0)
        {
            return true;
        }

        return false;

    }
    public ArrayList GetBetChipArray()
    {
        return mArrBetChips;
    }

    public int GetTotalBet() {
        
        int iTmpTotalBet = 0;
        // Destroyed entries are skipped; for example, live chips worth 10 and 50 plus one
        // destroyed chip give 60.
        foreach (GameObject tmpChip in mArrBetChips)
        {
            if (tmpChip)
            {
                int iTmpChipValue = tmpChip.GetComponent<Chips>()._value;

                iTmpTotalBet += iTmpChipValue;
            }
        }
       

        return iTmpTotalBet;
    }
    public void ResetBet()
    {
        Debug.Log("B Chips Count : " + mArrBetChips.Count);

        for (int i = 0; i < mArrBetChips.Count; ++i)
        {
            GameObject tmpChip = (GameObject)mArrBetChips[i];
            if (tmpChip)
            {
                Destroy(tmpChip);
                mArrBetChips.Remove(tmpChip);
                // Remove shifts the later entries down one place, so i steps back to read the same
                // index again.
                i--;

            }
        }

        // Clears the destroyed entries that the loop skipped.
        mArrBetChips.Clear();
        Debug.Log("A Chips Count : " + mArrBetChips.Count);

    }

    /// <summary>
    /// Removes at most one chip, the first whose local y is at or below -0.5; the break also stops
    /// the foreach before it reads the changed list.
    /// </summary>
    void RemoveChipIfPlacedAroundChipStack() {
        foreach(GameObject tmpChip in this.mArrBetChips)
        {
            if (tmpChip)
            {
                Vector3 position = tmpChip.transform.localPosition;
                if(position.y <= -0.5) {
                    Debug.Log("Checking for ChipObject "+tmpChip.name);
                    RemoveBetChip(tmpChip);
                    break;

                }
            }

        }
    }

    /// <summary>
    /// Takes the chip off the bet and lowers the total, but does not destroy the object; the
    /// trigger in RemoveBetChip destroys it right after this call.
    /// </summary>
    public void RemoveBetChip(GameObject betChip) {

        Chips tmpChipInfo = betChip.GetComponent<Chips>();
        int iValue = tmpChipInfo._value;
        gamePlayManager.SetBet(-(iValue));
        tmpChipInfo.SetIsAdded(false);
        tmpChipInfo.SetIsWrongBet(true);
        mArrBetChips.Remove(betChip);
    }

	public void SetBetChipsLocked(bool isLocked) {

		foreach(GameObject tmpChip in this.mArrBetChips) {
			if(tmpChip) {
				Chips chipScript = tmpChip.GetComponent<Chips>();
				chipScript.SetIsLocked(isLocked);
				
			}
		}

	}
    public void EnableBetChips(bool isEnable)
    {
        foreach (GameObject tmpChip in this.mArrBetChips)
        {
            if (tmpChip)
            {
                Chips chipScript = tmpChip.GetComponent<Chips>();
                chipScript.EnableRayCastHit(isEnable);

            }
        }
    }

	public void EnableCollider(bool isEnable) {

		this.gameObject.collider.enabled = isEnable;
	}

	public void AddChips(GameObject chipObject) {

		// The chip is listed before its value reaches SetBet, so GetTotalBet already counts it.
		this.mArrBetChips.Add(chipObject);

		Chips chipInfo = chipObject.GetComponent<Chips>();
		int iTmpValue = chipInfo._value;
		gamePlayManager.SetBet(iTmpValue);
        chipInfo.SetIsAdded(true);
        chipInfo.SetIsWrongBet(false);

	}
}
