/*
 * Runs a row of stake chip items on top of GUIItemsManager. After the base Init, if DataHandler
 * reports staking disabled, input on the screen manager is turned off and each item's StackChips
 * stops taking raycast hits. Selections go to the screen manager's subScreenDelegate only once the
 * menu is Settled.
 */
using UnityEngine;

public class ChipStake1Manager : GUIItemsManager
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
        // Expects every entry in _menuItems to carry a StackChips component.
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
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);
            }
        }
    }

    public override void OnExitAnimationCompleted()
    {
    }

    public override void OnEntryAnimationCompleted()
    {
    }
}
