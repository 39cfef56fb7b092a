/*
 * Mutes or restores all audio by setting the global listener volume to 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class scriptCamAudio : MonoBehaviour {
		
	public scriptCamAudio() {
	}
		
	public virtual void AudioStop()
	{
		AudioListener.volume = 0;
	}
		
	public virtual void AudioStart()
	{
		AudioListener.volume = 1;
	}

	public virtual void Main() {}
}
