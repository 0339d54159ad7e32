using UnityEngine;
 

/// <summary>
/// Loading screen with no buttons: it only runs the base class setup.
/// </summary>
public class LoadingScreen : GUIItemsManager 
{
 
	void Start () {
		Init();  // call base class.  
	}
	
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	
	
	#region implemented abstract members of GUIItemsManager
	public override void OnSelectedEvent(GUIItem item)
    {				 
	}

    public override void OnExitAnimationCompleted()
    {
    }
	
	public override void OnEntryAnimationCompleted()
    {
    }
	
	#endregion
 
	
}
