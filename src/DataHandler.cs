/*
 * Stores player settings and game state in PlayerPrefs through static getters and setters, so any
 * script can use them without an instance. Flags are saved as the integers 1 and 0 and read back
 * as true only when the stored value is exactly 1, so a key never written reads as false. Numbers
 * never written read as 0, and strings never written read as empty. Most setters call
 * PlayerPrefs.Save at once; the active-frame and achievement setters leave saving to a later Save.
 */
using UnityEngine;
using System.Collections;

public class DataHandler : MonoBehaviour 
{
	/// <summary>
	/// Each time this component starts, it turns sound effects and background music back on, marks
	/// the lobby active, turns higher stakes off and resets the card pointer and deck number to 1,
	/// replacing whatever was stored.
	/// </summary>
	void Start () 
	{
		SetSfx(true);
		SetBackGroundMusic(true);
		SetIsLobbyActive(true);
		SetIsHigherStackes(false);
		SetCardPointer(1);
		SetCardDeckNum(1);
		Debug.Log("DataHandler Start");
	}
	
	//Save ActiveFrameNoPower
	public static void SetActiveFrameNo(int no)
	{
		PlayerPrefs.SetInt("ActiveFrameNoPower", no);
	}		
	//get ActiveFrameNoPower
	public static int GetActiveFrameNo()
	{
		return PlayerPrefs.GetInt("ActiveFrameNoPower");
	}
	
	
	//Set Achivement
	public static void SetAchivement(int achivmentNo)
	{
		// Each achievement gets its own key by appending the number, so achievement 3 uses
		// Achivementname3; only the value 1 is ever written.
		PlayerPrefs.SetInt("Achivementname"+achivmentNo,1);
	}
	
	public static int GetAchivement(int achivmentNo)
	{
		// Returns 1 for an achievement that was set and 0 for one that never was.
		return PlayerPrefs.GetInt("Achivementname"+achivmentNo);
	}
	
	/// <summary>
	/// Credit is only ever raised here: a stored 250 becomes 1000, while 5000 is kept. Both volumes
	/// are set to full, which matters because a volume never written reads as 0.
	/// </summary>
	public static void InitWithDefaultData()
	{
		SetIsLobbyActive(true);
		SetIsHigherStackes(false);
		if(GetCredit()<1000)
		SetCredit(1000);
		SetCardDeckNum(1);
		SetCardPointer(1);
		SetBackGroundMusicVol(1);
		SetSoundEffectVol(1);
	}
	
	
	/// <summary>
	/// Resets only the deck number and card pointer, leaving credit, volumes and flags as they are.
	/// </summary>
	public static void ContinueWithGameFirstTime()
	{
		SetCardDeckNum(1);
		SetCardPointer(1);
		Debug.Log("Continue Game");
	}
	
	public static void SetCardDeckNum(int deckNum)
	{
		PlayerPrefs.SetInt("Deck",deckNum);
		PlayerPrefs.Save();
	}
	public static int GetCardDeckNum()
	{
		return PlayerPrefs.GetInt("Deck");
	}
	
	public static void SetCardPointer(int card_pointer)
	{
		PlayerPrefs.SetInt("CardPointer",card_pointer);	
		PlayerPrefs.Save();
	}
	public static int GetCardPointer()
	{
		return PlayerPrefs.GetInt("CardPointer");
	}
	
	
	/// <summary>
	/// Volumes are stored as floats and used by AudioManager and GUIProgressBar as AudioSource
	/// volumes; nothing here clamps the value.
	/// </summary>
	public static void SetBackGroundMusicVol(float val)
	{
		PlayerPrefs.SetFloat("bg_music",val);
		PlayerPrefs.Save();		
	}
	
	public static float GetBackGroundMusicVol()
	{
		return PlayerPrefs.GetFloat("bg_music");
	}
	
	public static void SetSoundEffectVol(float val)
	{
		PlayerPrefs.SetFloat("sfx_sound",val);
		PlayerPrefs.Save();		
	}
	
	public static float GetSoundEffectVol()
	{
		return PlayerPrefs.GetFloat("sfx_sound");
	}
	
	
	/// <summary>
	/// Credit is stored as a float; GetCredit returns 0 until a value is stored.
	/// </summary>
	public static void SetCredit(float val)
	{
		PlayerPrefs.SetFloat("credit",val);
		PlayerPrefs.Save();		
	}
	
	public static float GetCredit()
	{
		return PlayerPrefs.GetFloat("credit");
	}
	
	public static void SetIsFirstInit(bool isFirstInit)
	{
		if(isFirstInit)
		{
			PlayerPrefs.SetInt("isFirstInit",1);
		}
		else
		{
			PlayerPrefs.SetInt("isFirstInit",0);
		}	
		PlayerPrefs.Save();		
	}
	public static bool GetIsFirstInit()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("isFirstInit");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	public static void SetIsSoundEnable(bool isEnable)
	{
		if(isEnable)
		{
			PlayerPrefs.SetInt("SoundOn",1);
		}
		else
		{
			PlayerPrefs.SetInt("SoundOn",0);
		}	
		PlayerPrefs.Save();		
	}
	
	public static bool GetIsSoundEnable()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("SoundOn");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	public static void SetSfx(bool isEnable)
	{
		if(isEnable)
		{
			PlayerPrefs.SetInt("sfx",1);
		}
		else
		{
			PlayerPrefs.SetInt("sfx",0);
		}	
		PlayerPrefs.Save();		
	}
	
	public static bool GetSfx()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("sfx");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	public static void SetBackGroundMusic(bool isEnable)
	{
		if(isEnable)
		{
			PlayerPrefs.SetInt("bgmusic",1);
		}
		else
		{
			PlayerPrefs.SetInt("bgmusic",0);
		}	
		PlayerPrefs.Save();		
	}
	
	public static bool GetBackGroundMusic()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("bgmusic");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	//Stack Higher Lower
	public static void SetIsHigherStackes(bool isEnable)
	{
		if(isEnable)
		{
			PlayerPrefs.SetInt("higherstackes",1);
		}
		else
		{
			PlayerPrefs.SetInt("higherstackes",0);
		}	
		PlayerPrefs.Save();		
	}
	
	public static bool GetIsHigherStackes()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("higherstackes");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	//Stake Enable
	public static void SetStakeEnable(bool enable)
	{
		if(enable)
		{
			PlayerPrefs.SetInt("STAKE_ENABLE",1);
		}
		else
		{
			PlayerPrefs.SetInt("STAKE_ENABLE",0);
		}	
		PlayerPrefs.Save();		
	}
	public static bool GetStakeEnable()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("STAKE_ENABLE");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	//Lobby Active
	public static void SetIsLobbyActive(bool isActive)
	{
		if(isActive)
		{
			PlayerPrefs.SetInt("lobbyactive",1);
		}
		else
		{
			PlayerPrefs.SetInt("lobbyactive",0);
		}	
		PlayerPrefs.Save();		
	}
	
	public static bool GetIsLobbyActive()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("lobbyactive");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
		
	public static void SetIsBonusClaimed(bool isClaimed)
	{
		if(isClaimed)
		{
			PlayerPrefs.SetInt("BONUS_CLAIMED",1);
		}
		else
		{
			PlayerPrefs.SetInt("BONUS_CLAIMED",0);
		}		
		PlayerPrefs.Save();
	}
			
	public static bool GetIsBonusClaimed()
	{
		bool isClaimed = false;
		int val = PlayerPrefs.GetInt("BONUS_CLAIMED");
		if(val == 1)
		{
			isClaimed = true;
		}
		else
		{
			isClaimed = false;	
		}		
		return isClaimed;
	}	
	
	/// <summary>
	/// The string is stored as given, so its format is set by the caller; a key never written reads
	/// back as an empty string.
	/// </summary>
	public static void SetClaimedBonusTime(string time)
	{		
		PlayerPrefs.SetString("BONUS_CLAIMED_TIME",time);
		PlayerPrefs.Save();
	}
	
	public static string GetClaimedBonusTime()
	{
		return PlayerPrefs.GetString("BONUS_CLAIMED_TIME");
	}
	
	public static void SetActiveProgressFrame(int frameNum)
	{
		PlayerPrefs.SetInt("ACTIVE_PROGRESS_FRAME",frameNum);
		PlayerPrefs.Save();
	}
	
	public static int GetActiveProgressFrame()
	{
		return PlayerPrefs.GetInt("ACTIVE_PROGRESS_FRAME");
	}
	
	//Won Notification
	
	
	public static bool GetIsWinNotification()
	{
		bool isEnable = false;
		int val = PlayerPrefs.GetInt("WIN_NOTIFY");
		if(val == 1)
		{
			isEnable = true;
		}
		else
		{
			isEnable = false;
		}
		return isEnable;
	}
	
	public static void SetIsWinNotification(bool isEnable)
	{
		if(isEnable)
		{
			PlayerPrefs.SetInt("WIN_NOTIFY",1);
		}
		else
		{
			PlayerPrefs.SetInt("WIN_NOTIFY",0);
		}		
		PlayerPrefs.Save();
	}
	
	public static int GetWinAmount()
	{
		int val = PlayerPrefs.GetInt("WIN_AMT");
		return val;
	}
	
	public static void SetWinAmount(int winAmt)
	{
		PlayerPrefs.SetInt("WIN_AMT",winAmt);		
		PlayerPrefs.Save();
	}
}
