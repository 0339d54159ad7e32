/*
 * Second about page. Once the base manager is Settled, a tap on the item named PreviousButton
 * plays the click sound and asks the screen manager to load AboutPage1.
 */
using UnityEngine;

public class AboutPage2GUIItemManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();//初始化资源和animation
	}
	
	public override void  OnSelectedEvent ( GUIItem  item  )
	{
		Debug.Log("------- IN Derived Class.. GUI item selected : " + item.name);
		
		// Taps that arrive before the manager settles are only logged by the line above.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)//进设置完立即接收事件
        {       
			Debug.Log ("item = " + item.name);
			
            if (item.name == "PreviousButton")
            {
				AudioManager.sharedAudioManager.PlayButtonClickSound();
				this._screenManager.LoadScreen ("AboutPage1");			
            }
        }
	}
	
	public override void  OnExitAnimationCompleted (){
	}
	
	public override void  OnEntryAnimationCompleted (){}
}
