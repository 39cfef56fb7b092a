/*
 * Spawns the explosion prefab and plays the explosion sound at the first socket when the destroyed
 * tower starts.
 */
using UnityEngine;

[System.Serializable]
public class scriptDestroyedTower : MonoBehaviour {
	public Transform explosion;
	public Transform explosionSocket1;
	public Transform explosionSocket2;
	public Transform explosionSocket3;
	public Transform explosionSocket4;
	public Transform explosionSocket5;
	public AudioClip ExplosionAudio;
	public scriptDestroyedTower() {
		
	}
	/// <summary>
	/// Only explosionSocket1 is used, both for the prefab's position and rotation and for where the
	/// sound plays.
	/// </summary>
	public virtual void Start () {Instantiate (explosion, explosionSocket1.position, explosionSocket1.rotation);
		AudioSource.PlayClipAtPoint (ExplosionAudio, explosionSocket1.position);
	}
	public virtual void Main () {
	}
}
