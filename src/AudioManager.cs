/*
 * Plays one looping background track and one sound effect at a time, through two child
 * AudioSources built from prefabs in Start. The first instance to start becomes the static
 * sharedAudioManager that other scripts call. Volumes and on/off switches are read from
 * DataHandler. meSoundType picks the background clip and decides whether most game-table effects
 * play at all. Each effect method reuses the single effect source, so starting a new effect cuts
 * off the one still playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	
	//Audio Components
	public GameHelper.SoundType meSoundType;
	/// <summary>
	/// Index 0 is the default background clip and index 2 is the title effect, so the array needs
	/// at least three entries when those paths run.
	/// </summary>
	public AudioClip[] audioClips;
	public AudioClip _gameTune;
	public AudioClip menuTune;
	public AudioClip bankerWin;
	public AudioClip ButtonClick;
	public AudioClip CardPlace;
	public AudioClip chipSetting;
	public AudioClip DaileyBonouse;
	public AudioClip dealPress;
	public AudioClip playerWin;
	public AudioClip wrongKeyPoup;
	public GameObject _BGAudioSourcePrefab;
	/// <summary>
	/// Assigned only when _BGAudioSourcePrefab is set; the background methods below assume it was.
	/// </summary>
	private AudioSource backGroundAudioSource;
	public GameObject _SFXAudioSourcePrefab;
	private AudioSource effectSoundAudioSource;
	
	// Instance
	public static AudioManager sharedAudioManager = null;
	
	void Start()
	{
		// Only the first instance registers; a later AudioManager still builds its own sources but
		// cannot be reached through sharedAudioManager.
		if(!sharedAudioManager)
		{
			sharedAudioManager = this;
		}
		
		if(_BGAudioSourcePrefab)
		{
			GameObject pBGAudioSource = (GameObject) Instantiate(_BGAudioSourcePrefab);
			pBGAudioSource.name = "BackGroundMusic";
			backGroundAudioSource = pBGAudioSource.GetComponent<AudioSource>();
			pBGAudioSource.transform.parent = gameObject.transform;
			backGroundAudioSource.volume = DataHandler.GetBackGroundMusicVol();
			// The clip starts as audioClips[0]; the two checks below replace it for the game and
			// menu types, so any other type keeps this default.
			backGroundAudioSource.audio.clip = audioClips[0];
			if(meSoundType==GameHelper.SoundType.GAME_SCENE_SOUND)
			{
				backGroundAudioSource.audio.clip = _gameTune;
			}
			if(meSoundType==GameHelper.SoundType.MAIN_MENU_SOUND)
			{
				backGroundAudioSource.audio.clip = menuTune;
			}
			
			backGroundAudioSource.audio.rolloffMode = AudioRolloffMode.Linear;
			backGroundAudioSource.loop = true;
		}
		if(_SFXAudioSourcePrefab)
		{
			GameObject pBGAudioSource = (GameObject) Instantiate( _SFXAudioSourcePrefab );
			pBGAudioSource.name = "EffectSound";
			effectSoundAudioSource = pBGAudioSource.GetComponent<AudioSource>();	
			pBGAudioSource.transform.parent = gameObject.transform;
			effectSoundAudioSource.volume = DataHandler.GetSoundEffectVol();
			effectSoundAudioSource.audio.rolloffMode = AudioRolloffMode.Linear;
		}
		// Init comes after both sources exist because it starts the background source built above.
		Init();
	}
	// Initialization
	void Init()
	{
		PlayBackGroundSound();
	}
	
	// set background volume
	public void SetBackGroundVolume(float vol)
	{
		backGroundAudioSource.volume = vol;
	}
	
	// set effect sound volume
	public void SetEffectSoundVolume(float vol)
	{
		effectSoundAudioSource.volume = vol;
	}
	
	//Play BackGround Sound
	public void PlayBackGroundSound()
	{
		// In the game scene the stored bgmusic switch is honoured; for every other type the track
		// plays without checking it.
		if(meSoundType == GameHelper.SoundType.GAME_SCENE_SOUND)
		{
			if(DataHandler.GetBackGroundMusic())
			{
				backGroundAudioSource.Play();
			}
		}
		else
		{
			backGroundAudioSource.Play();
		}
	}
	
	//Stop BackGround Sound
	public void StopBackGroundSound()
	{
		backGroundAudioSource.Stop();
	}
	
	// Stop Any Sound Effect
	public void StopSoundEffect()
	{
		effectSoundAudioSource.Stop();
	}
	
	//Play Button Click Tap Sound
	public void PlayButtonClickSound()
	{
		if(!DataHandler.GetSfx())return;
		// The source is stopped before the clip is swapped, so the effect starts again from its
		// beginning even if the same clip is already playing.
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = ButtonClick;
		effectSoundAudioSource.Play();
	}
	
    public void DealButtonClickSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = dealPress;
		effectSoundAudioSource.Play();
	}
	
	public void CardPlacingSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = CardPlace;
		effectSoundAudioSource.Play();
	}
	
	
	public void NewDealButtonClickSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		effectSoundAudioSource.audio.clip = ButtonClick;
		effectSoundAudioSource.Play();
	}
	
	public void NotificationSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = wrongKeyPoup;
		effectSoundAudioSource.Play();
	}
	
	public void PickAChipSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = chipSetting;
		effectSoundAudioSource.Play();
	}
	
	public void PutAChipSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = chipSetting;
		effectSoundAudioSource.Play();
	}
	
	public void PlayerWinSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = playerWin;
		effectSoundAudioSource.Play();
	}
		
	public void BankerWinSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = bankerWin;
		effectSoundAudioSource.Play();
	}
	
	public void TieWinSound()
	{
		if( meSoundType != GameHelper.SoundType.GAME_SCENE_SOUND )return;
		if(!DataHandler.GetSfx())return;
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = playerWin;
		effectSoundAudioSource.Play();
	}
	
	public  void GameTitleActionSound()
	{
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = audioClips[2];	
		effectSoundAudioSource.Play();
	}
	
	/// <summary>
	/// Plays in any scene and does not check the sfx switch, while PlayButtonClickSound plays the
	/// same clip only when sfx is on.
	/// </summary>
	public void ButtonActionSound()
	{
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = ButtonClick;
		effectSoundAudioSource.Play();
	}
	
	public void DaileyBonousSound()
	{
		effectSoundAudioSource.Stop();
		effectSoundAudioSource.audio.clip = DaileyBonouse;		
		effectSoundAudioSource.Play();
	}
	
}
