/*
 * Plays the flyby clip where the object starts, then flies it along local x at 65.4 units per
 * second while pitching, destroying it after seven seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel2IntroA : MonoBehaviour {

	
	 public AudioClip XwingFlyby;
	 
	 public scriptCamMoveLevel2IntroA () {}

	 
	 public virtual IEnumerator Start () {
		AudioSource.PlayClipAtPoint(XwingFlyby, transform.position);
		yield return new WaitForSeconds(7);
		Destroy (gameObject);
	}

	
	 public virtual void  Update () {
		transform.Translate (65.4f*Time.deltaTime, 0, 0);
		transform.Rotate (2.25f*Time.deltaTime, 0, 0);
		// Any frame ending below y = -1.1 snaps back to that height.
		if (!(transform.position.y > -1.1f)) {
			Vector3 position = transform.position;
			position.y = -1.1f;
			transform.position = position;
		}
	}
}
