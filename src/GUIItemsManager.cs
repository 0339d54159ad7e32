using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every screen. Init joins the screen's GUIItems to it and plays a short entry, after which
/// the screen is Settled and OnEntryAnimationCompleted runs.
/// </summary>
public abstract class GUIItemsManager : MonoBehaviour
{
	private const float kEntryAnimationTime = 0.1f;

	public ScreenManager _screenManager;
	public GameObject[] _menuItems;
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.EntryAnimation;

	private ArrayList mArrTabButtons = new ArrayList();

	public void Init()
	{
		foreach (GUIItem item in GetComponentsInChildren<GUIItem>(true))
		{
			item._guiItemsManager = this;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.EntryAnimation;
		StartCoroutine(PlayEntryAnimation());
	}

	private IEnumerator PlayEntryAnimation()
	{
		yield return new WaitForSeconds(kEntryAnimationTime);
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	public abstract void OnSelectedEvent(GUIItem item);

	public abstract void OnEntryAnimationCompleted();

	// Called when the screen leaves, before it is destroyed.
	public abstract void OnExitAnimationCompleted();

	public void setAsTabButton(string buttonName)
	{
		foreach (GUIItemButton button in GetComponentsInChildren<GUIItemButton>(true))
		{
			if (button.name == buttonName)
			{
				mArrTabButtons.Add(button);
			}
		}
	}

	// An active tab shows its selected texture, the others their normal one.
	public void setTabButtonActive(int index, bool isActive)
	{
		GUIItemButton button = (GUIItemButton)mArrTabButtons[index];
		button.GetComponent<GUITexture>().texture = isActive ? button._texSelectedState : button._texNormalState;
	}
}
