/*
 * Removes its own game object seven seconds after start and does nothing else.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel3IntroA : MonoBehaviour {

	
	 
	 public scriptCamMoveLevel3IntroA () {}

	 
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(7);
		Destroy (gameObject);
	}
}
