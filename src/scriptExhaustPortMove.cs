/*
 * While the trench player is alive, this slides the object toward negative z at 20 units per
 * second. Once it passes z -36, a random roll may send it back to z 80.
 */
using UnityEngine;

[System.Serializable]
public class scriptExhaustPortMove : MonoBehaviour {
	public bool playerAlive;
	public scriptExhaustPortMove() {
		playerAlive = true;
	}
	public virtual void Start () {
	}
	public virtual void Update () {
		// Reads the static flag on scriptXwingTrench.
		playerAlive = scriptXwingTrench.playerAlive;
		if (playerAlive) {
			transform.Translate (Vector3.back * Time.deltaTime * 20);
			if (!(transform.position.z > -36)) {
				ResetTrenchTurret ();
			}
		}
	}
	/// <summary>
	/// The roll succeeds only for values up to 0.02 out of 10, about a 0.2% chance per frame, so
	/// the object usually keeps drifting past -36 first.
	/// </summary>
	public virtual void ResetTrenchTurret () {if (!(Random.Range (0f, 10f) > 0.02f)) {
			Vector3 pos = transform.position;
			pos.z = 80;
			transform.position = pos;}
	}
	public virtual void Main () {
	}
}
