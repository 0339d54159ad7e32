using UnityEngine;
/// <summary>
/// Store popup. Its purchase object is hidden once the "IsRemoveAids" pref is 1.
/// </summary>
public class StorePopupGUIItemManager : GUIItemsManager 
{
    public GameObject purchaseObject;
    public GUIItem _closeBt;
	// Use this for initialization
	void Start ()
    {    
		Init();//初始化资源和animation

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty);
		if (PlayerPrefs.GetInt ("IsRemoveAids") == 1) {
			purchaseObject.SetActive(false);
		}
	}
	
    public override void  OnSelectedEvent ( GUIItem  item  )
    {
        // Events are passed on only after the popup has settled, so taps during the entry
        // animation are ignored.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)//进设置完立即接收事件
        {       
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);//将事件发送回 screen manager
            }
        }
    }
	// Update is called once per frame
	void Update () {
        // The back key acts as the close button, once for each press.
        if(Input.GetKeyDown(KeyCode.Escape))//Android back key
        {
            if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)//进设置完立即接收事件
            {
                if (_screenManager.subScreenDelegate != null)
                {
                    _screenManager.subScreenDelegate(this._closeBt);//将事件发送回 screen manager
                }
            }
        }
	}
	public override void  OnExitAnimationCompleted (){}
	public override void  OnEntryAnimationCompleted (){
    }
}
