/*
 * Draws a name box that takes at most five characters and saves the text under the PlayerPrefs key
 * NAME, which scriptHighScores then stores beside a new score.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptEnterName : MonoBehaviour
{
	public static string entName= string.Empty;
	
	public virtual void OnGUI () 
	{
		entName = GUI.TextField(new Rect (Screen.width/2-25, 80, 200, 45), entName, 5);
		PlayerPrefs.SetString("NAME", entName);
	}
	
	public virtual void Main()
	{
	}
}
