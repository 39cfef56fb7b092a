using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptLoader : MonoBehaviour {
	
	public GameObject[] tbObjects;

	// Use this for initialization
	public IEnumerator Start () {
		// Every listed object, children included, is activated before the one-second wait.
		for (int i=0; i < tbObjects.Length; i++)
			tbObjects[i].SetActiveRecursively(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Level1");
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	
}
