/*
 * Plays the same flyby clip three times, one second apart, at the object's position, then loads
 * Level4.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel4Intro2 : MonoBehaviour {

	
	 public AudioClip XwingBy;

	 
	 public scriptCamMoveLevel4Intro2 () {}

	 
	 public virtual IEnumerator Start () {	
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(this.XwingBy, transform.position);
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(this.XwingBy, transform.position);
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(this.XwingBy, transform.position);
		// After this wait, Level4 loads 8.1 seconds after start.
		yield return new WaitForSeconds(5.1f);
		Application.LoadLevel ("Level4");
	}
}
