/*
 * Shows the smoothed frame rate in the attached GUIText. For example, a smoothed frame time of
 * 0.0167 seconds reads 59.9.
 */
using UnityEngine;

[System.Serializable]
public class scriptFPS : MonoBehaviour {
	public scriptFPS() {
		
	}
	public virtual void Update () {float fps = 1 / Time.smoothDeltaTime;
		guiText.text = fps.ToString ("#,##0.0");
	}
	public virtual void Main () {
	}
}
