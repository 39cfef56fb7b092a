/*
 * Draws a victory panel showing the saved score, with a button that loads the main menu scene.
 */
using UnityEngine;

[System.Serializable]
public class VictoryScreen : MonoBehaviour {
		
	public string LoseQuote;
		
	public VictoryScreen() {
		LoseQuote = "Victory!";
	}
		
	public virtual void OnGUI()
	{
		// The group's origin is 100 pixels left of and above screen center, and the rects inside
		// it are relative to that origin.
		GUI.BeginGroup( new Rect( Screen.width / 2 - 100, Screen.height / 2 - 100, 600, 300));
		GUI.Box( new Rect( 0, 0, 300, 200), "VICTORY!");
		// The run's score, which SceneManager saves as HIGHSCORE.
		GUI.Label( new Rect( 10, 30, 200, 50), "Score:" + PlayerPrefs.GetFloat("HIGHSCORE"));
		if (GUI.Button( new Rect( 60, 60, 160, 40), "Main Menu"))
		{
			Application.LoadLevel("ScreenMainMenu");
		}
		GUI.EndGroup();
	}

	public virtual void Main() {}
}
