/*
 * Draws the end-of-mission summary from SceneManager's static counters and moves on when Continue
 * is pressed. The loaded scene name sets the title and decides whether per-mission or running
 * totals are shown. It also picks the next scene; Level5Score leads to name entry or the
 * high-score table.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class scriptLevel1Score : MonoBehaviour
{
	public Font font;

	/// <summary>
	/// Replaced only when the loaded scene matches one of the five score scenes; otherwise the
	/// Inspector value is shown.
	/// </summary>
	public string MissionName = "Mission Name";

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin.font = font;
		if (Application.loadedLevelName == "Level1Score")
		{
			MissionName = "DEFLECTION TOWERS";
		}
		if (Application.loadedLevelName == "Level2Score")
		{
			MissionName = "DESTROY TIE SQUADRON";
		}
		if (Application.loadedLevelName == "Level3Score")
		{
			MissionName = "PROTECT THE Y-WINGS";
		}
		if (Application.loadedLevelName == "Level4Score")
		{
			MissionName = "THE TRENCH";
		}
		if (Application.loadedLevelName == "Level5Score")
		{
			MissionName = "DESTROY THE DEATHSTAR";
		}
		GUI.color = Color.yellow;
		GUI.Label(new Rect(Screen.width / 2 - 200, 10f, 600f, 40f), MissionName);
		// Resets the tint so the later labels, box and button are drawn white instead of yellow.
		GUI.color = Color.white;
		GUI.Label(new Rect(Screen.width / 2 - 135, 60f, 600f, 40f), "Mission Complete");
		// Child rects below are relative to this group's corner. The group scales with the screen
		// while the box inside stays 500 by 275, so the box is clipped on screens narrower than
		// 750 pixels.
		GUI.BeginGroup(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 118, Screen.width / 1.5f, Screen.height / 1.5f));
		GUI.Box(new Rect(0f, 0f, 500f, 275f), string.Empty);
		if (Application.loadedLevelName == "Level5Score")
		{
			GUI.Label(new Rect(112f, 10f, 500f, 50f), RuntimeServices.op_Addition("Total Score:", SceneManager.totalScore));
			GUI.Label(new Rect(112f, 50f, 500f, 50f), RuntimeServices.op_Addition("Total Ties:", SceneManager.totalTies));
			GUI.Label(new Rect(112f, 90f, 500f, 50f), RuntimeServices.op_Addition("Total Turrets:", SceneManager.totalTurrets));
			int totalSeconds = SceneManager.totalTime;
			// Splits seconds for display: 135 gives 2 minutes and 15 seconds, shown as 02:15.
			int minutes = totalSeconds / 60;
			int seconds = totalSeconds % 60;
			string timeText = string.Format("{0:00}:{1:00}", minutes, seconds);
			GUI.Label(new Rect(112f, 130f, 500f, 50f), RuntimeServices.op_Addition("Total Time:", timeText));
		}
		else
		{
			GUI.Label(new Rect(112f, 10f, 500f, 50f), RuntimeServices.op_Addition("Score:", SceneManager.score));
			GUI.Label(new Rect(112f, 50f, 500f, 50f), RuntimeServices.op_Addition("Ties:", SceneManager.ties));
			GUI.Label(new Rect(112f, 90f, 500f, 50f), RuntimeServices.op_Addition("Turrets:", SceneManager.turrets));
			int elapsedSeconds = SceneManager.elapsedTime;
			int elapsedMinutes = elapsedSeconds / 60;
			int remainingSeconds = elapsedSeconds % 60;
			string elapsedText = string.Format("{0:00}:{1:00}", elapsedMinutes, remainingSeconds);
			GUI.Label(new Rect(112f, 130f, 500f, 50f), RuntimeServices.op_Addition("Time:", elapsedText));
		}
		if (GUI.Button(new Rect(100f, 200f, 300f, 55f), "Continue"))
		{
			if (Application.loadedLevelName == "Level1Score")
			{
				Application.LoadLevel("Level2Intro");
			}
			if (Application.loadedLevelName == "Level2Score")
			{
				Application.LoadLevel("Level3Intro");
			}
			if (Application.loadedLevelName == "Level3Score")
			{
				Application.LoadLevel("Level4Intro");
			}
			if (Application.loadedLevelName == "Level4Score")
			{
				Application.LoadLevel("Level5Intro");
			}
			if (Application.loadedLevelName == "Level5Score")
			{
				// HIGHSCORE is checked against the five saved table entries in order. Beating any
				// one of them leads to name entry; otherwise the table loads. A missing key reads
				// as 0, so an empty table accepts any positive score.
				if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score1"))
				{
					Application.LoadLevel("ScreenEnterName");
				}
				else if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score2"))
				{
					Application.LoadLevel("ScreenEnterName");
				}
				else if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score3"))
				{
					Application.LoadLevel("ScreenEnterName");
				}
				else if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score4"))
				{
					Application.LoadLevel("ScreenEnterName");
				}
				else if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score5"))
				{
					Application.LoadLevel("ScreenEnterName");
				}
				else
				{
					Application.LoadLevel("ScreenHighScores");
				}
			}
		}
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
