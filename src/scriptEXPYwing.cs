/*
 * Spawns an explosion and plays its sound right away, then destroys this object after four
 * seconds.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class scriptEXPYwing : MonoBehaviour
{
	public Transform Explosion;
	public AudioClip ExplosionAudio;
	
	
	public virtual IEnumerator Start () 
	{
		Instantiate(Explosion, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(ExplosionAudio, transform.position);
		yield return new WaitForSeconds(4);
		Destroy (transform.gameObject);
	}
	
	public virtual void Main()
	{
	}
}
