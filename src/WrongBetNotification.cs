using UnityEngine;

/// <summary>
/// Wrong-bet notice. OK or the back key sends _okBT on.
/// </summary>
public class WrongBetNotification : GUIItemsManager {

    public GUIItem _okBT;
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public override void  OnSelectedEvent ( GUIItem  item  ){

        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)//进设置完立即接收事件
		{		
			// Unlike Update, this calls the delegate without a null check.
			_screenManager.subScreenDelegate (item);
		}
	}	
	public override void  OnExitAnimationCompleted (){
	}
	
	public override void  OnEntryAnimationCompleted (){}

    void Update()
    {
        // GetKeyDown fires once for each press, however long the key is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)//进设置完立即接收事件
            {
                if (_screenManager.subScreenDelegate != null)
                {
                    _screenManager.subScreenDelegate(this._okBT);//将事件发送回 screen manager
                }
            }
        }
    }
}
