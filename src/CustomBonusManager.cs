using UnityEngine;

/// <summary>
/// Bonus popup manager. A selection after settling has no effect.
/// </summary>
public class CustomBonusManager : GUIItemsManager

{
	
	// Use this for initialization
	void Start ()
	{		
		base.Init ();//初始化资源和animation
	}

	// Update is called once per frame
	void Update ()
	{	
	}
	
	public override void OnSelectedEvent (GUIItem  item  )	{
	
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)	{			
          
		}
	}
	public override void  OnExitAnimationCompleted (){}
	
	public override void  OnEntryAnimationCompleted (){}
}
