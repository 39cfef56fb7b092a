/*
 * Slides the camera down at 0.25 units per second, never letting y drop below -1.1, and loads
 * Level1 fourteen seconds after start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel1Intro1 : MonoBehaviour {

	
 	
	 
	 public scriptCamMoveLevel1Intro1 () {}

	 
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(14);
		Application.LoadLevel ("Level1");
	}

	
	 public virtual void  Update () {
		transform.Translate (0, -0.25f*Time.deltaTime, 0);
		if (!(transform.position.y > -1.1f)) {
			Vector3 position = transform.position;
			position.y = -1.1f;
			transform.position = position;
		}
	}
}
