/*
 * Blinks a yellow "Good Work!" in the Franklin font for the first half of each second, and Start,
 * run as a coroutine, loads Level2Score after six seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptMission2Alert2 : MonoBehaviour {
	
	public Font Franklin;
	public scriptMission2Alert2() {
	}
	
	public IEnumerator Start () {
		
		yield return new WaitForSeconds(6);
		
		Application.LoadLevel("Level2Score");
	}
	
	public void OnGUI () {
		GUI.skin.font = Franklin;
		
		GUI.color = Color.yellow;
		
		if (Time.time % 1 < 0.5f)
			GUI.Label (new Rect(Screen.width/2 - 84, Screen.height/2 - 22.5f, 400, 45), "Good Work!");
		
		
	}
	
	
}
