/*
 * Moves the object along its own forward axis at eight units per second.
 */
using UnityEngine;

[System.Serializable]
public class ForwardMover2 : MonoBehaviour {
		
	public ForwardMover2() {
	}

	public virtual void Update()
	{
		transform.Translate(
			Vector3.forward * Time.deltaTime
				* 8);
	}

	public virtual void Main() {}
}
