/*
 * A component with no behaviour of its own, since its methods are empty.
 */
using UnityEngine;

[System.Serializable]
public class scriptFinalTrenchMusic : MonoBehaviour {
	public scriptFinalTrenchMusic() {
		
	}
	public virtual void Main () {
	}
}
