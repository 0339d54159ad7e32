/*
 * Win popup for the player side. After Start it waits 1.4 seconds and, if a subScreenDelegate is
 * set, sends null to close itself. When the exit animation ends it finds GamePlayManager and calls
 * SetGameForNextDeal with 1.
 */
using UnityEngine;
using System.Collections;

public class PlayerWinPopupGUIItemManager : GUIItemsManager {

	public delegate void callBack();	//全局
	public callBack CallBackFunc;	//全局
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
	
	public override void  OnExitAnimationCompleted (){
        GameObject mainGMObj = GameObject.Find("GamePlayManager");
        mainGMObj.GetComponent<GamePlayManager>().SetGameForNextDeal(1);
	}
    public override void  OnEntryAnimationCompleted (){
	}
}
