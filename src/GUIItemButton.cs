using UnityEngine;

/// <summary>
/// A GUIItem that shows its selected texture while pressed. A disabled button ignores presses.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texHoverState;
	public Texture2D _texSelectedState;
	public bool mbIsDisabled;

	public void setDisabled(bool isDisabled)
	{
		mbIsDisabled = isDisabled;
	}

	protected override void OnMouseDown()
	{
		if (mbIsDisabled)
			return;
		GetComponent<GUITexture>().texture = _texSelectedState;
		base.OnMouseDown();
	}

	protected override void OnMouseUp()
	{
		if (mbIsDisabled)
			return;
		GetComponent<GUITexture>().texture = _texNormalState;
		base.OnMouseUp();
	}
}
