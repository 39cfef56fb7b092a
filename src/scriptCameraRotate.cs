/*
 * Plays an intro spin: Start switches to camera2, mutes the main camera and nearly stops time.
 * Update later restores all three, leaving audio off if scriptMainMenu.muted is set, and removes
 * the object.
 */
using UnityEngine;

[System.Serializable]
public class scriptCameraRotate : MonoBehaviour {
		
	public Camera Maincamera1;

	public Camera camera2;
		
	public GameObject xwing;
		
	public scriptCameraRotate() {
	}

	public virtual void Start()
	{
		Maincamera1.enabled = false;
		scriptCamAudio maincamaudio = (scriptCamAudio) Maincamera1.GetComponent(typeof(scriptCamAudio));
		maincamaudio.AudioStop();
		camera2.enabled = true;
		Time.timeScale = 0.0000001f;
	}

	public virtual void Update()
	{
		// The turn is ten degrees per frame and is not scaled by deltaTime, so it keeps going
		// while timeScale is near zero.
		transform.Rotate(
			0, 
			10, 
			0, 
			Space.World);
			
		// The spin ends once the rotation quaternion's y component is no longer positive.
		if (transform.rotation.y <= 0)
		{
			Time.timeScale = 1;
			Maincamera1.enabled = true;
			scriptCamAudio maincamaudio = (scriptCamAudio) Maincamera1.GetComponent(typeof(scriptCamAudio));
			if (!scriptMainMenu.muted)
			{
				maincamaudio.AudioStart();
			}
			Destroy(gameObject);
		}
	}

	public virtual void Main() {}
}
