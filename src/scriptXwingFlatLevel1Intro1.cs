/*
 * Moves the object up its local y axis at 2.5 units per second.
 */
using UnityEngine;

[System.Serializable] 

public class scriptXwingFlatLevel1Intro1 : MonoBehaviour {
	
	public void Start () {
	}
	
	public void Update () {
		transform.Translate (0, 2.5f *Time.deltaTime,  0);	
	}

} //end class
