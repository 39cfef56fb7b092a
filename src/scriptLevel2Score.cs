/*
 * Blinks a white "Level 2 Score" caption on for the first half of each second, and Start, run as a
 * coroutine, loads Level3Intro after six seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptLevel2Score : MonoBehaviour {
	
	public scriptLevel2Score() {
	}
	
	public IEnumerator Start () {
		
		yield return new WaitForSeconds(6);
		
		Application.LoadLevel("Level3Intro");
	}
	
	public void OnGUI () {
		GUI.color = Color.white;
		
		if (Time.time % 1 < 0.5f)
			GUI.Label (new Rect(Screen.width/2 - 100, Screen.height/2 - 90, 400, 45), "Level 2 Score");
		
		
	}
	
	
}
