/*
 * Shows the logo texture for five seconds, then loads ScreenMainMenu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCompanyLogo : MonoBehaviour {

	
	 public Texture2D MMLogo;
	 
	 public scriptCompanyLogo () {}

	 
	 public virtual IEnumerator Start () {	
		yield return new WaitForSeconds(5);
		Application.LoadLevel ("ScreenMainMenu");
	}

	
	 public virtual void  OnGUI () {
		// The offsets 141 and 60 are half of 282 by 120, which centres the rectangle.
		GUI.DrawTexture (new Rect((Screen.width/2)-141, (Screen.height/2)-60,282,120), MMLogo);
	}
}
