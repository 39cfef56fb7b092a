/*
 * Plays two clips at the object's position, one and seven seconds after start; it moves nothing
 * and loads no scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel5Intro2 : MonoBehaviour {


	public AudioClip Stabilize;
	public AudioClip TakeThem;


	public scriptCamMoveLevel5Intro2 () {} 

	 
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(this.Stabilize, transform.position);
		yield return new WaitForSeconds(6);
		AudioSource.PlayClipAtPoint(this.TakeThem, transform.position);
	}
}
