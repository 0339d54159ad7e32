// The host's part of Unity's work: it runs the frames and hands the player's commands to the game
// as pointer and key input, then prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Game
{
	// Frames run after each command, so that what it started can settle.
	const float kSettleTime = 0.5f;

	// Starts the game at its first scene; PlayerPrefs are kept in prefsFile (null: in memory only).
	public Game(string prefsFile)
	{
		Engine.Reset(prefsFile);
		Scenes.Register();
		// DataHandler starts once, in a first scene of its own that the game then leaves for the menu.
		new GameObject("DataHandler").AddComponent<DataHandler>();
		Application.LoadLevel("MainMenuScene");
		Run(kSettleTime);
	}

	// Runs one command: "click NAME", "drag NAME NAME", "key Escape" or "wait SECONDS", where a
	// NAME may also be a screen point "X,Y". Returns what the screen shows afterwards.
	public string Command(string line)
	{
		string[] word = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 2 && word[0] == "click")
		{
			Engine.SetPointer(Aim(word[1]));
			Press(true);
			Press(false);
		}
		else if (word.Length == 3 && word[0] == "drag")
		{
			Vector2 from = Aim(word[1]), to = Aim(word[2]);
			Engine.SetPointer(from);
			Press(true);
			for (int i = 1; i <= 20; i++)
			{
				Engine.SetPointer(from + (to - from) * (i / 20f));
				Engine.Frame();
			}
			Press(false);
		}
		else if (word.Length == 2 && word[0] == "key")
		{
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
			Engine.SetKey(key, true);
			Engine.Frame();
			Engine.SetKey(key, false);
		}
		else if (word.Length == 2 && word[0] == "wait")
		{
			Run(float.Parse(word[1], CultureInfo.InvariantCulture) - kSettleTime);
		}
		else
		{
			throw new ArgumentException("Commands: click NAME, drag NAME NAME, key Escape, wait SECONDS");
		}
		Run(kSettleTime);
		return Screen();
	}

	void Press(bool held)
	{
		Engine.SetButton(held);
		Engine.Frame();
	}

	void Run(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / Engine.FrameTime); frames > 0; frames--) Engine.Frame();
	}

	// The screen point of a GUITexture, a volume slider's bar or a collider with that name.
	static Vector2 Aim(string name)
	{
		string[] xy = name.Split(',');
		if (xy.Length == 2) return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		foreach (GameObject go in Visible().Where(go => go.name == name))
		{
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null && texture.enabled) return texture.GetScreenRect().center;
			Rect slider;
			if (Engine.Sliders.TryGetValue(go, out slider)) return new Vector2(slider.center.x, UnityEngine.Screen.height - slider.center.y);
			if (go.collider != null) return Camera.main.WorldToScreenPoint(go.transform.position);
		}
		throw new ArgumentException("Nothing named " + name + " is on the screen");
	}

	static IEnumerable<GameObject> Visible()
	{
		return Engine.SceneObjects.Where(go => go.activeInHierarchy);
	}

	// The open screens, the buttons, texts, labels and pictures shown, the chips and the cards.
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "== {0} at {1:0.0} s ==", Application.loadedLevelName, Time.time));
		List<string> screens = new List<string>(), buttons = new List<string>(), texts = new List<string>(), pictures = new List<string>();
		List<string> sliders = new List<string>(), table = new List<string>(), stacks = new List<string>(), chips = new List<string>(), cards = new List<string>();
		foreach (GameObject go in Visible())
		{
			if (go.GetComponent<GUIItemsManager>() != null) screens.Add(go.name.Replace("(Clone)", ""));
			GUITexture texture = go.GetComponent<GUITexture>();
			GUIItemButton button = go.GetComponent<GUIItemButton>();
			if (texture != null && texture.enabled && go.GetComponent<GUIItem>() != null)
			{
				Vector3 p = go.transform.position;
				buttons.Add(string.Format(CultureInfo.InvariantCulture, "{0}@{1:0.00},{2:0.00}{3}", go.name, p.x, p.y, button != null && button.mbIsDisabled ? " (disabled)" : ""));
			}
			else if (texture != null && texture.enabled)
			{
				pictures.Add(go.name + (Shown(texture.texture) == go.name ? "" : " [" + Shown(texture.texture) + "]"));
			}
			GUIText text = go.GetComponent<GUIText>();
			CLabelAtlas label = go.GetComponent<CLabelAtlas>();
			if (text != null && text.enabled && text.text != "") texts.Add(go.name + " \"" + text.text + "\"");
			else if (text == null && label != null) texts.Add(go.name + " \"" + label.mText + "\"");
			GUIProgressBar slider = go.GetComponent<GUIProgressBar>();
			if (slider != null) sliders.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00}", go.name, slider.hSbarValue));
			Chips chip = go.GetComponent<Chips>();
			Card card = go.GetComponent<Card>();
			if (go.tag == "StackChips") stacks.Add(go.name);
			else if (chip != null) chips.Add(go.name + (chip._placedPlace == "" ? "" : " on " + chip._placedPlace));
			else if (card != null && card._eCardType != GameHelper.CardType.None)
				cards.Add(string.Format("{0} {1} = {2} [{3}]", card._eCardType, card._iCardId, card._iCardVal, Shown(go.renderer.material.mainTexture)));
			else if ((go.renderer != null && go.renderer.enabled) || go.GetComponent<SpriteData>() != null)
				table.Add(go.name + (go.renderer == null ? "" : " [" + Shown(go.renderer.material.mainTexture) + "]"));
		}
		Line(screen, "screens", screens);
		Line(screen, "buttons", buttons);
		Line(screen, "texts", texts);
		Line(screen, "pictures", pictures);
		Line(screen, "sliders", sliders);
		Line(screen, "table", table);
		Line(screen, "stacks", stacks);
		Line(screen, "chips", chips);
		Line(screen, "cards", cards);
		Line(screen, "gui", Engine.GuiButtons);
		return screen.ToString();
	}

	// A texture's file name: what the placeholder stands for.
	static string Shown(Texture texture)
	{
		return texture == null ? "" : texture.name.Split('/').Last();
	}

	static void Line(StringBuilder screen, string title, List<string> items)
	{
		if (items.Count > 0) screen.AppendLine(title + ": " + string.Join(" | ", items));
	}
}
