/*
 * Inserts the last run's score into a five-place table kept in PlayerPrefs and draws that table
 * with a button back to the main menu. Start reads HIGHSCORE and NAME, finds the highest entry
 * from Score1 to Score5 that the new score beats, moves each lower entry down one place and writes
 * the new pair in. OnGUI only reads the table, so it shows what Start stored.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptHighScores : MonoBehaviour
{
	public Font font;
	public string MissionName = "Mission Name";

	public virtual void Start () 
	{
		// Each branch copies from the bottom up, Score4 into Score5 first, so no entry is
		// overwritten before it has moved, and the old fifth entry drops off. For example, a table
		// of 500, 400, 300, 200, 100 with HIGHSCORE 350 fails the first two tests and takes the
		// third branch, giving 500, 400, 350, 300, 200. A missing key reads as 0, so on an empty
		// table any positive score goes into Score1.
		if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score1"))			
		{
			PlayerPrefs.SetFloat("Score5", PlayerPrefs.GetFloat("Score4"));
			PlayerPrefs.SetString("Name5", PlayerPrefs.GetString("Name4"));
			
			PlayerPrefs.SetFloat("Score4", PlayerPrefs.GetFloat("Score3"));
			PlayerPrefs.SetString("Name4", PlayerPrefs.GetString("Name3"));
			
			PlayerPrefs.SetFloat("Score3", PlayerPrefs.GetFloat("Score2"));
			PlayerPrefs.SetString("Name3", PlayerPrefs.GetString("Name2"));
			
			PlayerPrefs.SetFloat("Score2", PlayerPrefs.GetFloat("Score1"));
			PlayerPrefs.SetString("Name2", PlayerPrefs.GetString("Name1"));
			
			PlayerPrefs.SetFloat("Score1", PlayerPrefs.GetFloat("HIGHSCORE"));
			PlayerPrefs.SetString("Name1", PlayerPrefs.GetString("NAME"));	
		}
		else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score2"))
		{
			PlayerPrefs.SetFloat("Score5", PlayerPrefs.GetFloat("Score4"));	
			PlayerPrefs.SetString("Name5", PlayerPrefs.GetString("Name4"));
		
			PlayerPrefs.SetFloat("Score4", PlayerPrefs.GetFloat("Score3"));	
			PlayerPrefs.SetString("Name4", PlayerPrefs.GetString("Name3"));
		
			PlayerPrefs.SetFloat("Score3", PlayerPrefs.GetFloat("Score2"));	
			PlayerPrefs.SetString("Name3", PlayerPrefs.GetString("Name2"));
		
			PlayerPrefs.SetFloat("Score2", PlayerPrefs.GetFloat("HIGHSCORE"));	
			PlayerPrefs.SetString("Name2", PlayerPrefs.GetString("NAME"));	
		}
		else if(PlayerPrefs.GetFloat("HIGHSCORE") >PlayerPrefs.GetFloat("Score3"))
		{
			PlayerPrefs.SetFloat("Score5", PlayerPrefs.GetFloat("Score4"));		
			PlayerPrefs.SetString("Name5", PlayerPrefs.GetString("Name4"));
		
			PlayerPrefs.SetFloat("Score4", PlayerPrefs.GetFloat("Score3"));		
			PlayerPrefs.SetString("Name4", PlayerPrefs.GetString("Name3"));		
		
			PlayerPrefs.SetFloat("Score3", PlayerPrefs.GetFloat("HIGHSCORE"));
			PlayerPrefs.SetString("Name3", PlayerPrefs.GetString("NAME"));	
		}
		else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score4"))
		{
			PlayerPrefs.SetFloat("Score5", PlayerPrefs.GetFloat("Score4"));		
			PlayerPrefs.SetString("Name5", PlayerPrefs.GetString("Name4"));
			
			PlayerPrefs.SetFloat("Score4", PlayerPrefs.GetFloat("HIGHSCORE"));		
			PlayerPrefs.SetString("Name4", PlayerPrefs.GetString("NAME"));	
		}
		else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score5"))
		{
			// Every test is a strict greater-than, so a score equal to an entry goes below it, and
			// a score not above Score5 leaves the table unchanged.
			PlayerPrefs.SetFloat("Score5", PlayerPrefs.GetFloat("HIGHSCORE"));
			PlayerPrefs.SetString("Name5", PlayerPrefs.GetString("NAME"));
		}
	}	
	
	public virtual void OnGUI()
	{
		GUI.skin.font = font;
		
		// Maps the score scene's name to a mission title; a scene not in this list keeps the
		// current value, which starts as "Mission Name".
		if(Application.loadedLevelName == "Level1Score") MissionName = "DEFLECTION TOWERS";
		if(Application.loadedLevelName == "Level2Score") MissionName = "DESTROY TIE SQUADRON";
		if(Application.loadedLevelName == "Level3Score") MissionName = "PROTECT THE Y-WINGS";
		if(Application.loadedLevelName == "Level4Score") MissionName = "THE TRENCH";
		if(Application.loadedLevelName == "Level5Score") MissionName = "DESTROY THE DEATHSTAR";
		
		GUI.color = Color.blue;
		GUI.Label (new Rect(Screen.width/2-100, 20, 600, 40), "HIGH SCORES");
		
		GUI.BeginGroup( new Rect (Screen.width/2-250, Screen.height/2-118, Screen.width/1.5F, Screen.height/1.5F ));
			GUI.Box( new Rect (0,0,500,375), string.Empty );
			
			// Names sit at x 112 and scores at 312 inside the group, at any screen width.
			GUI.Label (new Rect(112, 10, 250, 50), string.Empty + PlayerPrefs.GetString("Name1"));
			GUI.Label (new Rect(312, 10, 250, 50), string.Empty + PlayerPrefs.GetFloat("Score1"));
			
			GUI.Label (new Rect(112, 50, 250, 50), string.Empty +PlayerPrefs.GetString("Name2"));
			GUI.Label (new Rect(312, 50, 250, 50), string.Empty +PlayerPrefs.GetFloat("Score2"));
			
			GUI.Label (new Rect(112, 90, 250, 50), string.Empty +PlayerPrefs.GetString("Name3"));
			GUI.Label (new Rect(312, 90, 250, 50), string.Empty +PlayerPrefs.GetFloat("Score3"));
						
			GUI.Label (new Rect(112, 130, 250, 50), string.Empty +PlayerPrefs.GetString("Name4"));
			GUI.Label (new Rect(312, 130, 250, 50), string.Empty +PlayerPrefs.GetFloat("Score4"));
			
			GUI.Label (new Rect(112, 170, 250, 50), string.Empty + PlayerPrefs.GetString("Name5"));
			GUI.Label (new Rect(312, 170, 250, 50), string.Empty +PlayerPrefs.GetFloat("Score5"));
			
			// The blue set above covers the title, box and rows; white is restored here so the
			// button is drawn in white.
			GUI.color = Color.white;				
			if (GUI.Button( new Rect(100, 250, 300, 55), "Continue" ))
				Application.LoadLevel("ScreenMainMenu");
		GUI.EndGroup();			
	}
	
	public virtual void Main()
	{
	}
}
