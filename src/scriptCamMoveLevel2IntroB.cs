/*
 * Backs the object along its local z at 60.25 units per second while rolling, and a timed
 * coroutine plays three clips before loading Level2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCamMoveLevel2IntroB : MonoBehaviour {

	
	 public AudioClip TieFlyby;
	 public AudioClip PickUp;
	 public AudioClip FightersComing;

	 
	 public scriptCamMoveLevel2IntroB () {}

	 
	 /// <summary>
	 /// The pauses add up: clips fire at 2, 6 and 10 seconds and Level2 loads at 14, so changing
	 /// one wait shifts everything after it.
	 /// </summary>
	 public virtual IEnumerator Start () {
		yield return new WaitForSeconds(2);
		AudioSource.PlayClipAtPoint(this.PickUp, transform.position);
		yield return new WaitForSeconds(4);
		AudioSource.PlayClipAtPoint(this.FightersComing, transform.position);
		yield return new WaitForSeconds(4);
		AudioSource.PlayClipAtPoint(this.TieFlyby, transform.position);
		yield return new WaitForSeconds(4);
		Application.LoadLevel ("Level2");
	}

	
	 public virtual void  Update () {
		transform.Translate (0, 0, -60.25f*Time.deltaTime);
		transform.Rotate (0, 0, 2.25f*Time.deltaTime);
		// Only y is corrected here; x and z keep their motion.
		if (!(transform.position.y > -1.1f)) {
			Vector3 position = transform.position;
			position.y = -1.1f;
			transform.position = position;
		}
	}
}
