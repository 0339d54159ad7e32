/*
 * Tie result popup. After Start it waits 1.4 seconds and, if a subScreenDelegate is set, sends
 * null to close itself. Once the exit animation ends it calls SetGameForNextDeal with 3 on
 * GamePlayManager.
 */
using UnityEngine;
using System.Collections;

public class TiePopupGUIItemManager : GUIItemsManager {

	// Use this for initialization
	void  Start (){
		Init();//初始化资源和animation
		StartCoroutine (Close ());
	}
	
	IEnumerator Close(){
		yield return new WaitForSeconds (1.4f);
		if (_screenManager.subScreenDelegate != null) {
			_screenManager.subScreenDelegate(null);//关闭当前界面
			}
	}
	
	public override void  OnSelectedEvent ( GUIItem  item  ){
		
	}
	
	public override void  OnExitAnimationCompleted () {
        GameObject mainGMObj = GameObject.Find("GamePlayManager");
        mainGMObj.GetComponent< GamePlayManager >().SetGameForNextDeal(3);
	}
    public override void OnEntryAnimationCompleted (){}
}
