using UnityEngine;

[System.Serializable]
public class SplashScreen : MonoBehaviour
{
    public Font font;
    public Texture2D logo;
    public Texture2D RAMain;
    
public void OnGUI()
{
    GUI.skin.font = font;
	
	// Draw the background
	GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), RAMain);

	// Draw the logo for the game
	GUI.DrawTexture(new Rect(Screen.width / 2 - 226, 15, 453, 139), logo);
}
}
