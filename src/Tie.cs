/*
 * Keeps the chips bet on the tie area. AddChips and RemoveBetChip change the list and pass each
 * chip's value, added or negated, to GamePlayManager.SetBet, and they mark the chip as added or as
 * a wrong bet. GetTotalBet adds up the chips still alive, and ResetBet destroys them all. Locking
 * and raycast toggles are sent to every live chip. Start has to run before the other members,
 * because it creates the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Tie: MonoBehaviour {

    public GameObject _GamePlayManager;
    private GamePlayManager gamePlayManager;

    /// <summary>
    /// Entries are chip GameObjects; destroyed ones can remain and test false, which is why each
    /// loop checks before use.
    /// </summary>
    private ArrayList mArrBetChips;
    // Use this for initialization
    void Start () {
        mArrBetChips = new ArrayList();
        if (_GamePlayManager)
        {
            gamePlayManager = _GamePlayManager.GetComponent<GamePlayManager>();
        }
    }
    
    public int GetTotalBet() {
        
        int iTmpTotalBet = 0;
        // For example, a 100 chip and a 20 chip give 120; destroyed entries add nothing.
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
                // Remove shifts the later entries down, so stepping i back re-reads the index that
                // now holds the next chip.
                i--;
                Debug.Log("A Chips Count : " + mArrBetChips.Count);

            }
        }

        // Drops any destroyed entries the loop passed over.
        mArrBetChips.Clear();

    }
    /// <summary>
    /// Removes only the first chip at local y -0.5 or lower, then breaks so the foreach does not
    /// continue over the changed list.
    /// </summary>
    void RemoveChipIfPlacedAroundChipStack()
    {

        foreach (GameObject tmpChip in this.mArrBetChips)
        {

            if (tmpChip)
            {

                Vector3 position = tmpChip.transform.localPosition;
                if (position.y <= -0.5)
                {
                    this.RemoveBetChip(tmpChip);
                    break;
                    
                }
            }

        }
    }

    /// <summary>
    /// Lowers the bet total by the chip's value and marks the chip as not added and as a wrong bet;
    /// the GameObject itself is left for the caller to destroy.
    /// </summary>
    public void RemoveBetChip(GameObject betChip)
    {

        Chips tmpChipInfo = betChip.GetComponent<Chips>();
        int iValue = tmpChipInfo._value;
        gamePlayManager.SetBet(-(iValue));
        tmpChipInfo.SetIsAdded(false);
        tmpChipInfo.SetIsWrongBet(true);
        mArrBetChips.Remove(betChip);
    }

    public void SetBetChipsLocked(bool isLocked)
    {
        foreach (GameObject tmpChip in this.mArrBetChips)
        {
            if (tmpChip)
            {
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

    public void EnableCollider(bool isEnable)
    {

        this.gameObject.collider.enabled = isEnable;
    }

    public void AddChips(GameObject chipObject)
    {

        // Adding before SetBet keeps the list and the reported total in step.
        this.mArrBetChips.Add(chipObject);

        Chips chipInfo = chipObject.GetComponent<Chips>();
        int iTmpValue = chipInfo._value;
        gamePlayManager.SetBet(iTmpValue);
        chipInfo.SetIsAdded(true);
        chipInfo.SetIsWrongBet(false);

    }
}
