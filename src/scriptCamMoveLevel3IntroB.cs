/*
 * Rolls the object about its z axis at -3 degrees per second, plays two clips at 1 and 6 seconds,
 * and loads Level3 at 15.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel3IntroB : MonoBehaviour {

	
	 public AudioClip gotOne;
	 public AudioClip Hit;

	 
	 public scriptCamMoveLevel3IntroB () {}

	 
	 public virtual IEnumerator Start () {	
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(this.gotOne, transform.position);
		yield return new WaitForSeconds(5);
		AudioSource.PlayClipAtPoint(this.Hit, transform.position);
		yield return new WaitForSeconds(9);
		Application.LoadLevel ("Level3");
	}

	
	 public virtual void  Update () {
		transform.Rotate (0, 0, -3*Time.deltaTime);
	}
}
