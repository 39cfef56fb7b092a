/*
 * Rolls the object at 5 degrees per second, activates the assigned MainCam after 3.2 seconds, then
 * destroys itself 0.4 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel4Intro1 : MonoBehaviour {

	
	 public GameObject MainCam;
	 
	 public scriptCamMoveLevel4Intro1 () {}

	 
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(3.2f);
		MainCam.active = true;
		yield return new WaitForSeconds(0.4f);
		Destroy (gameObject);
	}

	
	 public virtual void  Update () {
		transform.Rotate (0, 0, 5*Time.deltaTime);
	}
}
