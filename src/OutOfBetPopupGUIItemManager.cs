/*
 * Shows the out-of-bet notice. When it is opened from the game scene it hides the CardStack
 * object, and when OK or Escape is pressed it forwards the OK button to the owner and then
 * restores the stack with the card-cover texture. Nothing happens to the stack when userdata is
 * not "GameScene".
 */
using UnityEngine;

public class OutOfBetPopupGUIItemManager : GUIItemsManager {

	public GUIItem _okBT;
	
	void Start (){
		Init();
		
		if( _screenManager.userdata == "GameScene" ) {
			GameObject _cardStackObj = GameObject.Find("CardStack");
			_cardStackObj.renderer.enabled = false;
		}
	}
	
	public override void OnSelectedEvent( GUIItem item ) {
		
		Debug.Log( "------- IN base Class.. GUI item selected : " + item.name );
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "OkButton" && _screenManager.userdata == "GameScene" ) {
			if( _screenManager.subScreenDelegate != null ) {
				_screenManager.subScreenDelegate( item );
			}
			
			Texture2D _tex = Resources.Load("Textures/GameScene/Cards/card_cover_1") as Texture2D ;
			GameObject _cardStackObj = GameObject.Find("CardStack");
			_cardStackObj.renderer.material.mainTexture = _tex;
			_cardStackObj.renderer.enabled = true;
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
		
	}
	
	public override void OnEntryAnimationCompleted()
	{
		
	}
	
	void Update() {
		// Escape forwards the assigned _okBT, and the owner matches by name, so _okBT must be the
		// item named OkButton for this to close the popup like a real OK press.
		if( Input.GetKeyDown(KeyCode.Escape) &&  meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager.userdata == "GameScene" ) {
			if( _screenManager.subScreenDelegate != null ) {
				_screenManager.subScreenDelegate( _okBT );
			}
			
			Texture2D _tex = Resources.Load("Textures/GameScene/Cards/card_cover_1") as Texture2D ;
			GameObject _cardStackObj = GameObject.Find("CardStack");
			_cardStackObj.renderer.material.mainTexture = _tex;
			_cardStackObj.renderer.enabled = true;
		}
	}
}
