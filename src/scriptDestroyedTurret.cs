/*
 * Spawns the Explosion prefab and plays its sound as soon as the wreck appears, then removes the
 * wreck five seconds later.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class scriptDestroyedTurret : MonoBehaviour
{
	public Transform Explosion;
	public AudioClip ExplosionAudio;
	
	public virtual IEnumerator Start () 
	{
		Instantiate(Explosion, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(ExplosionAudio, transform.position);
			yield return new WaitForSeconds(5);
		Destroy (transform.gameObject);
	}
	
	public virtual void Main()
	{
	}
}
