using UnityEngine;

[System.Serializable]
public class VictoryScreen : MonoBehaviour {
		
	public string LoseQuote;
		
	public VictoryScreen() {
		LoseQuote = "Victory!";
	}
		
	public virtual void OnGUI()
	{
		// Child rects below are offsets from this origin, which sits 100 pixels left of and above
		// screen centre.
		GUI.BeginGroup( new Rect( (float) (Screen.width / 2 - 100), (float) (Screen.height / 2 - 100), (float)600, (float)300));
		GUI.Box( new Rect( (float)0, (float)0, (float)300, (float)200), "VICTORY!");
		// The run's score, which SceneManager saves as HIGHSCORE.
		GUI.Label( new Rect( (float) 10, (float) 30, (float) 200, (float) 50), "Score:" + PlayerPrefs.GetFloat("HIGHSCORE"));
		if (GUI.Button( new Rect( (float) 60, (float) 60, (float) 160, (float) 40), "Main Menu"))
		{
			Application.LoadLevel("ScreenMainMenu");
		}
		GUI.EndGroup();
	}

	public virtual void Main() {}
}
