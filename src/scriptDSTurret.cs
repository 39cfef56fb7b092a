/*
 * Takes trigger hits on a turret: an Xwing contact wrecks it at once, and each RedLasers hit plays
 * damage effects and removes one Life.
 */
using UnityEngine;

[System.Serializable]
public class scriptDSTurret : MonoBehaviour {

	
	 public Transform TurboLaserExpSocket;
	 public Transform damageFX;
	 public Transform destroyedTurret;
	 public AudioClip DamageAudio;
	 public GameObject managerObject;
	 public int Life;
	 
	 public scriptDSTurret () {
		    Life 	= 2;
	}

	 
	 public virtual void  OnTriggerEnter (Collider other) {
		// This needs destroyedTurret set, and it counts the turret in SceneManager.turrets but
		// adds no score.
		if (other.gameObject.tag == "Xwing") {
			if (destroyedTurret) {
				Instantiate (destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				SceneManager.turrets += 1;
				Destroy (gameObject);
			}
		}
		if (other.gameObject.tag == "RedLasers") {
			if (damageFX) {
				Instantiate (damageFX, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				AudioSource.PlayClipAtPoint(DamageAudio, transform.position);
				Life -= 1;
				// With Life starting at 2, the second laser hit leaves the wreck, adds 100 score
				// and counts the turret.
				if (Life <= 0) {
					Instantiate (destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
					SceneManager.score += 100;
					SceneManager.turrets += 1;
					Destroy (gameObject);
				}
			}
		}
	}
}
