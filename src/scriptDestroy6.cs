/*
 * Destroys its game object six seconds after the object starts.
 */
using UnityEngine;

[System.Serializable]
public class scriptDestroy6 : MonoBehaviour {
	public scriptDestroy6() {
		
	}
	public virtual void Start () {Destroy (gameObject, 6);
	}
	public virtual void Main () {
	}
}
