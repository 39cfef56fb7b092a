/*
 * Starts this object's audio source playing five seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptXwingSounds : MonoBehaviour {
	
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(5);
		audio.Play ();
	}
	
	void Main () {
	}
}
