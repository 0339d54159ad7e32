/*
 * Shows the out-of-chips notice and forwards an OK press, or Escape through the assigned _okBT, to
 * the owner's delegate, but only once the screen has settled and a delegate is set.
 */
using UnityEngine;

public class OutOfChipsPopupGUIItemManager : GUIItemsManager {
	public GUIItem _okBT;
	void Start (){
		Init();
	}
	
	public override void OnSelectedEvent( GUIItem item ) {
		Debug.Log( "------- IN base Class.. GUI item selected : " + item.name );
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "OkButton" && _screenManager.subScreenDelegate != null ) {
			_screenManager.subScreenDelegate( item );
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
		
	}
	
	public override void OnEntryAnimationCompleted()
	{
		
	}
	
	void Update() {
		if( Input.GetKeyDown(KeyCode.Escape) &&  meState == eGUI_ITEMS_MANAGER_STATE.Settled &&  _screenManager.subScreenDelegate != null ) {
			_screenManager.subScreenDelegate( _okBT );
		}
	}
}
