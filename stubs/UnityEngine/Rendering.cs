// Stand-in for Unity's engine (UnityEngine): renderers, textures and the GUI classes the game uses.
// Written from the game's calls; nothing is drawn. Not Unity's code.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mMaterial = new Material();
		public Material material { get { return mMaterial; } set { mMaterial = value; } }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	// Placed by its transform's position in viewport units (0 to 1).
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public FontStyle fontStyle;
		Material mMaterial = new Material();
		public Material material { get { return mMaterial; } set { mMaterial = value; } }
	}

	// Placed by its transform's position in viewport units, its pixelInset in pixels around it.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class RectOffset
	{
		public int left, top;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset overflow = new RectOffset();
		public float fixedWidth;
		public float fixedHeight;
	}

	// Immediate-mode GUI: rects are in pixels from the top left.
	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image) { }

		// Follows the pointer while the button that went down on the slider is held.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			if (Engine.sGuiOwner != null) Engine.Sliders[Engine.sGuiOwner.gameObject] = position;
			Vector2 press = new Vector2(Engine.sPressPoint.x, Screen.height - Engine.sPressPoint.y);
			if (!Engine.sButton || !position.Contains(press)) return value;
			return leftValue + (rightValue - leftValue) * Mathf.Clamp01((Engine.sPointer.x - position.x) / position.width);
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text)
		{
			Engine.GuiButtons.Add(text);
			return false;
		}
	}
}
