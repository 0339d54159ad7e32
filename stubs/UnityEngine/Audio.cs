// Stand-in for Unity's engine (UnityEngine): audio. Nothing is heard; each source logs what it
// plays. Not Unity's code.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		bool mPlaying;

		public void Play()
		{
			mPlaying = true;
			Debug.Log("[sound] " + name + " plays " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : "") + " at volume " + volume.ToString("0.##"));
		}

		// Logs only a looping clip's stop: an effect has already ended.
		public void Stop()
		{
			if (mPlaying && loop) Debug.Log("[sound] " + name + " stops " + clip.name);
			mPlaying = false;
		}
	}
}
