/*
 * Shows a fill level by scaling an anchor transform along one axis and cropping this object's
 * material texture to match. Update reapplies _Completion every frame, so callers should set that
 * field. A direct setCompletion call with any other value is replaced on the next frame.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour
{
	public enum ProgressBarType
	{
		Horizontal,
		Vertical,
	}
	public Transform _AnchorObjectTransform;
	public ProgressBarType _Type;
	public float _Completion;
	
	private Vector2 mvTextureScale 		= new Vector2(1.0f,1.0f);
	private Vector2 mvTextureOffset 	= new Vector2(0.0f,0.0f);
	private Vector3 mvAnchorScale 		= new Vector3(1.0f,1.0f,1.0f);
	
	// Use this for initialization
	void Start ()
	{
		_Completion = 0.0f;
		
		if(_AnchorObjectTransform == null)
		{
			_AnchorObjectTransform = gameObject.transform;
		}
	}
	
	public void setCompletion(float completion)
	{
		switch(_Type)
		{
		case ProgressBarType.Horizontal :
			{
				mvTextureScale.x	= completion;
				mvAnchorScale.x		= completion;
				// With scale c and offset 1 - c, the visible UV range runs from 1 - c to 1, so
				// 0.25 shows the last quarter of the texture; vertical bars keep offset 0 and show
				// the first part instead.
				mvTextureOffset.x	= 1.0f - completion;
				// mvAnchorScale holds 1 on its other axes, so the anchor's own scale on those axes
				// is replaced by 1.
				_AnchorObjectTransform.localScale	= mvAnchorScale;
				renderer.material.mainTextureScale 	= mvTextureScale;
				renderer.material.mainTextureOffset	= mvTextureOffset;
				break;
			}
		case ProgressBarType.Vertical :
			{
				mvTextureScale.y	= completion;
				mvAnchorScale.y		= completion;
				mvTextureOffset.y	= 0.0f;
				_AnchorObjectTransform.localScale	= mvAnchorScale;
				renderer.material.mainTextureScale 	= mvTextureScale;
				renderer.material.mainTextureOffset	= mvTextureOffset;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		setCompletion(_Completion);
	}
}
