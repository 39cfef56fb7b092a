/*
 * Draws the new-high-score screen on each GUI pass. It picks a mission title from the loaded score
 * scene's name, shows the stored HIGHSCORE value, and loads the ScreenHighScores scene when
 * Continue is pressed.
 */
using UnityEngine;

[System.Serializable]
public class scriptHighScoresEnterName : MonoBehaviour {
	public Font font;
	public string MissionName;
	public scriptHighScoresEnterName() {
		MissionName = "Mission Name";
	}
	public virtual void Start () {
	}
	public virtual void OnGUI () {GUI.skin.font = font;
		// A scene name other than these five leaves MissionName at its previous value, which
		// starts as "Mission Name".
		if (Application.loadedLevelName == "Level1Score") {
			MissionName = "DEFLECTION TOWERS";
		}
		if (Application.loadedLevelName == "Level2Score") {
			MissionName = "DESTROY TIE SQUADRON";
		}
		if (Application.loadedLevelName == "Level3Score") {
			MissionName = "PROTECT THE Y-WINGS";
		}
		if (Application.loadedLevelName == "Level4Score") {
			MissionName = "THE TRENCH";
		}
		if (Application.loadedLevelName == "Level5Score") {
			MissionName = "DESTROY THE DEATHSTAR";
		}
		GUI.color = Color.blue;
		GUI.Label (new Rect (Screen.width / 2 - 100, 20, 500, 40), "HIGH SCORES");
		GUI.Label (new Rect (Screen.width / 2 - 215, 80, 400, 40), "Enter Name");
		// The group starts 250 pixels left of centre, which centres the 500-wide box. On a
		// 1024x768 screen the group starts at (262, 266).
		GUI.BeginGroup (new Rect (Screen.width / 2 - 250, Screen.height / 2 - 118, Screen.width / 1.5f, Screen.height / 1.5f));
		GUI.Box (new Rect (0, 0, 500, 275), "");
		GUI.Label (new Rect (100, 75, 300, 50), "New High Score!");
		// GetFloat returns 0 when no HIGHSCORE key has been saved.
		GUI.Label (new Rect (100, 125, 300, 50), "" + PlayerPrefs.GetFloat ("HIGHSCORE"));
		GUI.color = Color.white;
		// GUI.color was set back to white just before this, so only the button is drawn white,
		// while the labels above stay blue.
		if (GUI.Button (new Rect (100, 200, 300, 55), "Continue")) {
			Application.LoadLevel ("ScreenHighScores");
		}
		GUI.EndGroup ();
	}
	public virtual void Main () {
	}
}
