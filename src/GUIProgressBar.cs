/*
 * Draws an immediate-mode volume slider for either sound effects or background music, laid out in
 * a 534 by 401 reference space and scaled to the current screen. Start loads the stored volume
 * into hSbarValue and applies it to AudioManager. OnGUI lets the slider change hSbarValue, and
 * Update writes that value to DataHandler and AudioManager while the left mouse button is held and
 * once more when it is released.
 */
using UnityEngine;

public class GUIProgressBar : MonoBehaviour 
{
	/// <summary>
	/// Only EFFECT_SOUND and BG_MUSIC take effect; with any other type the slider moves but nothing
	/// is stored or applied.
	/// </summary>
	public GameHelper.SoundType _eSoundType;	
	public Texture2D backgroundTexture;
	public Texture2D foregroundTexture;
	
	public Texture2D frameTexture;
	public Texture2D btnTexture;
	public float minSoundVol = 0.0f;
	public float maxSoundVol = 1.0f;
	
	public Rect backGroundRect;
	public Rect foreGroundRect;
	public Rect frameRect;
	public Rect thumbRect;
	
	public float hSbarValue;
	
	public GUIStyle frameGUIStyle;
	public GUIStyle thumbGUIStyle;
	
	void Start () 
	{
		frameGUIStyle.normal.background = frameTexture;
		frameGUIStyle.fixedWidth = 0;
		frameGUIStyle.fixedHeight = 0;
		
		thumbGUIStyle.normal.background = btnTexture;
		
		float thumbResizeRatio = Screen.width/Screen.height;
		thumbGUIStyle.fixedWidth = thumbRect.width * thumbResizeRatio;
		thumbGUIStyle.fixedHeight = thumbRect.height * thumbResizeRatio;
		thumbGUIStyle.overflow.left = 10 ;
		thumbGUIStyle.overflow.top = 10 ;
		
		if( _eSoundType == GameHelper.SoundType.EFFECT_SOUND )
		{
			hSbarValue = DataHandler.GetSoundEffectVol();
			// Relies on AudioManager.sharedAudioManager already being assigned by an
			// AudioManager's Start.
			AudioManager.sharedAudioManager.SetEffectSoundVolume(hSbarValue);
		}
		else if( _eSoundType == GameHelper.SoundType.BG_MUSIC )
		{
			hSbarValue = DataHandler.GetBackGroundMusicVol();
			AudioManager.sharedAudioManager.SetBackGroundVolume(hSbarValue);
		}
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
		GetTouchLocation();
	}
	
	void GetTouchLocation()
	{
	    // The button state is read for the whole screen, not just the slider, so any held left
	    // click saves and applies the current value every frame.
	    if( Input.GetMouseButton(0))
	    {
			OnMouseDrag();
	    }
	    
	    if( Input.GetMouseButtonUp(0) )
	    {
			OnMouseUp();
	    }
	}
	
	
	private void OnMouseDrag()
	{
		if( _eSoundType == GameHelper.SoundType.EFFECT_SOUND )
		{
			DataHandler.SetSoundEffectVol(hSbarValue);
			AudioManager.sharedAudioManager.SetEffectSoundVolume(hSbarValue);
		}
		else if( _eSoundType == GameHelper.SoundType.BG_MUSIC )
		{
			DataHandler.SetBackGroundMusicVol(hSbarValue);
			AudioManager.sharedAudioManager.SetBackGroundVolume(hSbarValue);	
		}
	}
	
	private void OnMouseUp()
	{
		if( _eSoundType == GameHelper.SoundType.EFFECT_SOUND )
		{
			DataHandler.SetSoundEffectVol(hSbarValue);
			AudioManager.sharedAudioManager.SetEffectSoundVolume(hSbarValue);
		}
		else if( _eSoundType == GameHelper.SoundType.BG_MUSIC )
		{
			DataHandler.SetBackGroundMusicVol(hSbarValue);
			AudioManager.sharedAudioManager.SetBackGroundVolume(hSbarValue);	
		}
	}
	
	void OnGUI()
	{
		// The thumb is sized from the reference width on both axes, so it stays square; a width of
		// 26.7 on a 1068-pixel-wide screen gives 53.4 pixels.
		float thumbResizeX = ( thumbRect.width / /*Resize_X*/ 534f );
		thumbResizeX *= Screen.width;
		thumbGUIStyle.fixedWidth = thumbResizeX;
		thumbGUIStyle.fixedHeight = thumbResizeX;
		
		float frameVal =  (10 / 534f);
		 frameVal *= Screen.width;
		thumbGUIStyle.overflow.left = (int)frameVal;
		thumbGUIStyle.overflow.top = (int)frameVal;
		
		// The filled part is drawn over the background from the same origin, with its width scaled
		// by hSbarValue / maxSoundVol, so 0.5 out of 1.0 covers half the bar.
		GUI.DrawTexture(ResizeGUI(backGroundRect), backgroundTexture);
		
		// draw the filled-in part:
		GUI.DrawTexture(ResizeGUI ( new Rect(foreGroundRect.x, foreGroundRect.y, 
												foreGroundRect.width * (hSbarValue/ maxSoundVol),
												foreGroundRect.height)), foregroundTexture);
			
		// draw the horizontal slider:
		
		this.hSbarValue = GUI.HorizontalSlider (ResizeGUI(frameRect),
						this.hSbarValue, 
						minSoundVol, maxSoundVol,
						frameGUIStyle,thumbGUIStyle
		);
		
		
	}
	
	/// <summary>
	/// Converts a rect from reference units to pixels: x and width are scaled by Screen.width /
	/// 534, and y and height by Screen.height / 401. On a 1068 by 802 screen, x 267 becomes 534 and
	/// height 40 becomes 80.
	/// </summary>
	Rect ResizeGUI ( Rect _rect )
	{
		float rectResizeX = ( _rect.width / /*Resize_X*/ 534f ) ;
		float FinalResize_X = rectResizeX * Screen.width;
		
		float rectResizeY = ( _rect.height / /*Resize_Y*/401f );
		float FinalResize_Y = rectResizeY * Screen.height;
		
		float rectPostionX = (_rect.x/ /*Resize_X*/534f )*Screen.width;
		float rectPostionY = (  _rect.y/ /*Resize_Y*/ 401f )*Screen.height;		
	
		return new Rect( rectPostionX , rectPostionY , FinalResize_X , FinalResize_Y );
	}
}
