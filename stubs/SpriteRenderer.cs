// Stand-in for the 2D sprite renderer the game draws its atlas sprites and digit labels with.
// Written from the game's calls; nothing is drawn. A label keeps the text it was given, which is
// what its screen shows.
using UnityEngine;

public class LinkedSpriteManager : MonoBehaviour { }

public class SpriteAtlasDataHandler : MonoBehaviour { }

public class SpriteData : MonoBehaviour
{
	public SpriteAtlasDataHandler _SpriteAtlasDataHandler;
	public LinkedSpriteManager _SpriteManager;
	public string _SpriteFrameName;
	public int _ZOrder;
	public bool mbIsVisible = true;

	public void Init() { }

	public void setScale(Vector2 scale)
	{
		transform.localScale = new Vector3(scale.x, scale.y, transform.localScale.z);
	}

	public void setVisible(bool isVisible) { mbIsVisible = isVisible; }
}

public class CLabelAtlas : MonoBehaviour
{
	public enum LabelTextAlignment { Left, Center, Right }

	public LabelTextAlignment mCurrentTextAlignment;
	public string mText;
	public string _FrameName;
	public float mfSpacing;

	public static CLabelAtlas create(string text, LinkedSpriteManager spriteManager, SpriteAtlasDataHandler atlas, string frameName, float spacing)
	{
		CLabelAtlas label = new GameObject("CLabelAtlas").AddComponent<CLabelAtlas>();
		label.mText = text;
		label._FrameName = frameName;
		label.mfSpacing = spacing;
		return label;
	}

	public void setString(string text) { mText = text; }
	public void setSpacing(float spacing) { mfSpacing = spacing; }
	public void setPosition(Vector3 position) { transform.position = position; }
	public void setScale(Vector2 scale) { transform.localScale = new Vector3(scale.x, scale.y, 1f); }
	public void setScale(float scale) { setScale(new Vector2(scale, scale)); }
	public void addParent(GameObject parent) { transform.parent = parent.transform; }
}
