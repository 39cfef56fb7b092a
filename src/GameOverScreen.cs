/*
 * Draws a game-over box that shows the saved HIGHSCORE and a Try Again button, which loads
 * ScreenMainMenu.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class GameOverScreen : MonoBehaviour
{
	public string LoseQuote = "You Were Defeated!";
	
	public virtual void OnGUI()
	{
		// Rects inside the group are relative to its corner; on a 1920x1080 screen the group
		// starts at (860, 440).
		GUI.BeginGroup(new Rect(Screen.width/2 - 100,Screen.height/2-100,200,100));
		GUI.Box(new Rect(0,0,200,100), "GAME OVER");
		// Shows the run's score, which SceneManager saves as HIGHSCORE.
		GUI.Label(new Rect(10,30,200,50), "Score:" + PlayerPrefs.GetFloat("HIGHSCORE"));
		if (GUI.Button(new Rect(60,60,80,30), "Try Again"))
		{
			Application.LoadLevel("ScreenMainMenu");
		}
		GUI.EndGroup();
	}
    public virtual void Main()
    {
    }
}
