/*
 * Removes its own GameObject three seconds after it starts.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class scriptEXPXwing : MonoBehaviour
{
	public virtual IEnumerator Start () 
	{
		yield return new WaitForSeconds(3);
		Destroy (transform.gameObject);
	}
	
	public virtual void Main()
	{
	}
}
