/*
 * Moves the object along its local x axis at -10 units per second and destroys it after six
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel5Intro1 : MonoBehaviour {

	
	 
	 public scriptCamMoveLevel5Intro1 () {}

	 
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(6);
		Destroy (gameObject);
	}

	
	 public virtual void  Update () {
		transform.Translate (-10*Time.deltaTime, 0, 0);
	}
}
