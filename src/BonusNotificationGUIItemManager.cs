/*
 * Shows the daily bonus notice. It builds a texture path from the screen manager's userdata
 * string, loads that texture from Resources into the GUITexture of the UserInfo object, and closes
 * itself after 1.25 seconds.
 */
using UnityEngine;
using System.Collections;

public class BonusNotificationGUIItemManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();//初始化资源和animation

        GameObject userInfo = GameObject.Find("UserInfo");
        string bonusValue = _screenManager.userdata;
        Debug.Log("Bonus Value :" + bonusValue);
        // The userdata text is placed between the prefix and suffix; for example, "500" gives
        // Textures/MainMenu/DailyBonus/lbl_500_chips.
        string txtresourcePath = "Textures/MainMenu/DailyBonus/lbl_" + bonusValue + "_chips";
        Debug.Log(txtresourcePath);
        Texture resourceTxt = (Texture)Resources.Load(txtresourcePath);
        userInfo.GetComponent<GUITexture>().texture = resourceTxt;
        

        StartCoroutine( CloseNotification());
	}

    IEnumerator CloseNotification()
	{
        yield return new WaitForSeconds(1.25f);
        // Null goes through subScreenDelegate here, the same call the win and tie popups use to
        // close the current screen.
        this._screenManager.subScreenDelegate(null);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void  OnSelectedEvent ( GUIItem  item  ){}
	public override void  OnExitAnimationCompleted (){}
	
	public override void  OnEntryAnimationCompleted (){}
}
