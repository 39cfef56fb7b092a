/*
 * Draws the main menu: a full-screen background, a logo, a sound toggle and three buttons. Play
 * and Instructions both reset every SceneManager counter, set shield to 200 and lives to 5, and
 * zero the stored HIGHSCORE before loading their scene. Quit exits.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptMainMenu : MonoBehaviour
{
	public Font font;

	public Texture2D logo;

	public Texture2D RAMain;

	public Texture2D SoundIconOn;

	public Texture2D SoundIconOff;

	public Texture2D SoundIcon;

	/// <summary>
	/// Static, so the mute state is shared by all instances and lasts across scene loads while the
	/// process runs.
	/// </summary>
	[NonSerialized]
	public static bool muted;

	public virtual void OnGUI()
	{
		GUI.skin.font = font;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), RAMain);
		GUI.DrawTexture(new Rect(Screen.width / 2 - 226, 15f, 453f, 139f), logo);
		if (muted)
		{
			SoundIcon = SoundIconOff;
		}
		else
		{
			SoundIcon = SoundIconOn;
		}
		// Changes global volume through AudioListener. The icon was chosen before this button, so
		// it updates on the next OnGUI pass.
		if (GUI.Button(new Rect(50f, 20f, 64f, 64f), SoundIcon))
		{
			if (!muted)
			{
				AudioListener.volume = 0f;
				muted = true;
			}
			else
			{
				AudioListener.volume = 1f;
				muted = false;
			}
		}
		// Changes the label style of the current skin itself, not a copy owned by this menu.
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		GUI.BeginGroup(new Rect(Screen.width / 2 - 200, 150f, Screen.width / 1.5f, Screen.height / 1.5f));
		GUI.Box(new Rect(0f, 0f, 400f, 275f), string.Empty);
		if (GUI.Button(new Rect(50f, 20f, 300f, 55f), "Play"))
		{
			SceneManager.ties = 0;
			SceneManager.turrets = 0;
			SceneManager.elapsedTime = 0;
			SceneManager.score = 0;
			SceneManager.shield = 200;
			SceneManager.lives = 5;
			SceneManager.totalScore = 0;
			SceneManager.totalTies = 0;
			SceneManager.totalTurrets = 0;
			SceneManager.totalTime = 0;
			PlayerPrefs.SetFloat("HIGHSCORE", 0f);
			Application.LoadLevel("Level1Intro");
		}
		if (GUI.Button(new Rect(50f, 105f, 300f, 55f), "Instructions"))
		{
			SceneManager.ties = 0;
			SceneManager.turrets = 0;
			SceneManager.elapsedTime = 0;
			SceneManager.score = 0;
			SceneManager.shield = 200;
			SceneManager.lives = 5;
			SceneManager.totalScore = 0;
			SceneManager.totalTies = 0;
			SceneManager.totalTurrets = 0;
			SceneManager.totalTime = 0;
			PlayerPrefs.SetFloat("HIGHSCORE", 0f);
			Application.LoadLevel("ScreenInstructions");
		}
		if (GUI.Button(new Rect(50f, 190f, 300f, 55f), "Quit"))
		{
			Application.Quit();
		}
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
