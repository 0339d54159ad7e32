/*
 * Same stake-chip menu logic as the first stake row. It runs the base Init, turns off input and
 * raycast hits when DataHandler says staking is disabled, and forwards selections to
 * subScreenDelegate only in the Settled state. It also writes debug logs of the selected item.
 */
using UnityEngine;

public class ChipStake2Manager : GUIItemsManager
{
    
	// Use this for initialization
    void Start()
    {
        Init();
        if (!DataHandler.GetStakeEnable())
        {
            _screenManager.DisableInput();
            EnableButtonHit(false);
        }
    }

    public void EnableButtonHit(bool hit)
    {
        for (int i = 0; i < _menuItems.Length; i++)
        {
            GameObject menuItem = _menuItems[i];
            StackChips script = menuItem.GetComponent<StackChips>();
            script.SetRayCastHit(hit);
        }

    }

    ///////////////////////////////////////
    // -------- OVERRIDEN METHODS -------
    ///////////////////////////////////////

    //Choose which ScreenManager to call
    public override void OnSelectedEvent(GUIItem item)
    {
        Debug.Log("------- IN base Class.. GUI item selected : " + item.name);
        // Selections made while the menu is not Settled are dropped, and nothing happens if no
        // delegate is set.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            Debug.Log(" item= " + item.name);
            
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);
            }
        }
        
    }
    
    /// <summary>
    /// Left empty: this manager takes no action when its exit or entry animation ends.
    /// </summary>
    public override void OnExitAnimationCompleted()
    {
    }
    
    public override void OnEntryAnimationCompleted()
    {
    }
}
