/*
 * Waits 6.5 seconds after the object starts, then spawns the Explosion prefab, plays its sound at
 * the object's position and destroys the object.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class scriptDeathStarLevel5Ending : MonoBehaviour
{
	public Transform Explosion;
	public AudioClip ExplosionAudio;
	
	public virtual IEnumerator Start () 
	{
		yield return new WaitForSeconds(6.5F);
		Instantiate(Explosion, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(ExplosionAudio, transform.position);
		Destroy (transform.gameObject);
	}
	
	public virtual void Main()
	{
	}
}
