/*
 * Turns the object at -2 degrees per second about both y and z, then destroys it after 14 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel5Ending : MonoBehaviour {

	
	 
	 public scriptCamMoveLevel5Ending () {}

	 
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(14);
		Destroy (gameObject);
	}

	
	 public virtual void  Update () {
		transform.Rotate (0, -2*Time.deltaTime, -2*Time.deltaTime);
	}
}
