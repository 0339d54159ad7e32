using UnityEngine;

/// <summary>
/// Enums shared by the game's scripts.
/// </summary>
public class GameHelper
{
	// None must stay 0: Card compares its type with 0.
	public enum CardType
	{
		None,
		Player,
		Banker
	}

	public enum TouchState
	{
		Began,
		Ended,
		Canceled
	}

	public enum SoundType
	{
		GAME_SCENE_SOUND,
		MAIN_MENU_SOUND,
		EFFECT_SOUND,
		BG_MUSIC
	}

	public enum ChipType
	{
		NONE,
		PLAYER,
		BANKER,
		TIE
	}
}
