/*
 * Draws a game-over panel with two buttons, one that loads ScreenMainMenu and one that quits the
 * application.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptGameOver2 : MonoBehaviour
{
	#pragma warning disable 0649
	public Font font;
	public Texture btnTexture;
	#pragma warning restore 0649

	public virtual void Start () 
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin.font = font;
		// The group's left and top offsets centre the 500 by 300 box on the screen; the group's
		// size only sets how much of its contents is clipped.
		GUI.BeginGroup( new Rect (Screen.width/2-250, Screen.height/2-150, Screen.width/1.5F, Screen.height/1.5F ));
			GUI.Box( new Rect (0,0,500,300), string.Empty );				
			GUI.color = Color.yellow;
			GUI.Label (new Rect(160, 50, 300, 50), "GAME OVER" );	
			GUI.color = Color.white;		

			if(GUI.Button( new Rect(100, 125, 300, 55), "Try Again?" )) 
			{
				Application.LoadLevel("ScreenMainMenu");	
			}
							
			if (GUI.Button( new Rect(100, 200, 300, 55), "Quit Game" ))
			Application.Quit();     

		GUI.EndGroup();
	}
	public virtual void Main()
	{
	}
}
