using UnityEngine;

/// <summary>
/// A pressable item of a screen. Pressed and released under the pointer, it hands itself to its
/// screen's OnSelectedEvent, unless the screen's ScreenManager has its input disabled.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public GUIItemsManager _guiItemsManager;

	protected bool mbIsPressed;

	protected virtual void OnMouseDown()
	{
		mbIsPressed = true;
	}

	protected virtual void OnMouseUp()
	{
		bool isReleasedOver = GetComponent<GUITexture>().HitTest(Input.mousePosition);
		if (mbIsPressed && isReleasedOver && _guiItemsManager != null)
		{
			ScreenManager screenManager = _guiItemsManager._screenManager;
			if (screenManager == null || screenManager.mbIsInputEnabled)
			{
				_guiItemsManager.OnSelectedEvent(this);
			}
		}
		mbIsPressed = false;
	}
}
