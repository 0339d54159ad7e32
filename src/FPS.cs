using UnityEngine;


public class FPS : MonoBehaviour 
{
	/// <summary>
	/// Counts frames over at least updateInterval seconds of real time and shows the average rate
	/// as a red on-screen button.
	/// </summary>
	private float lastInterval;//minium interval for check fps
	private int frames=0;//frames per second default 0
	public float updateInterval = 0.5f;
	public float fps;//current fps	
	void Start()
	{
		switch (Application.platform) 
		{
			case RuntimePlatform.Android:
			QualitySettings.SetQualityLevel(3, true);			
			break;
			case RuntimePlatform.IPhonePlayer:
			QualitySettings.SetQualityLevel(2, true);
			break;
		}
		
		// Target rate and anti-aliasing apply on every platform, after the platform-specific
		// quality level.
		Application.targetFrameRate = 60;
		QualitySettings.antiAliasing = 4;
		
		lastInterval = Time.realtimeSinceStartup;//get real time when game loaded
		frames =0; //set frame to 0
	}	
	void OnGUI ()
	{
		GUI.depth = -1000;
		GUI.color = Color.red;
		string txt = Mathf.FloorToInt(fps).ToString();
		GUILayout.Button(txt);
	}	
	void Update () 
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;//get current  time
		// Real time is used so a changed Time.timeScale does not skew the rate; e.g. 31 frames
		// over 0.52 s gives about 59.6.
		if (timeNow > lastInterval + updateInterval)// to make sure its updating and fps is stable
		{
			fps = frames / (timeNow-lastInterval);//find fps
			frames = 0;
			lastInterval = timeNow;
		}		
	}	
}
