using UnityEngine;

public class scriptXwingLevel4Intro1 : MonoBehaviour {
	public float uporDown = -0.001f;
	public float leftorRight = 5;

	// Update is called once per frame
	void Update () {
		// Climbs 3 units and advances 20.5 units a second along its own axes.
		transform.Translate(0,3 * Time.deltaTime,(20.5f) * Time.deltaTime);
		// Rolls 60 degrees a second, which curves the local-space climb into a spiral.
		transform.Rotate(0,0,-60 * Time.deltaTime);
	}
}
