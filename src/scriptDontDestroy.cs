/*
 * Keeps its game object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

[System.Serializable]
public class scriptDontDestroy : MonoBehaviour {
	public scriptDontDestroy() {
		
	}
	public virtual void Awake () {DontDestroyOnLoad (transform.gameObject);
	}
	public virtual void Main () {
	}
}
