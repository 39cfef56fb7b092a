/*
 * Shows an instructions screen: yellow captions name the HUD areas, and one white paragraph of
 * help text is shown at a time. The constructor fills eight fixed paragraph strings and starts on
 * the first. OnGUI redraws every frame. Each click of Next moves CurrentPar one step along the
 * sequence, wrapping from the eighth back to the first. Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class scriptInstructions : MonoBehaviour {

	public Font font;
// strings defined below to contain each paragraph of the instructions
// and then assigned into "currentPar" to be displayed in the GUI label
	private string par1;
	private string par2;
	private string par3;
	private string par4;
	private string par5;
	private string par6;
	private string par7;
	private string par8;
	/// <summary>
	/// Always holds the same string as one of par1 to par8, and OnGUI compares it against them to
	/// find the current position in the sequence.
	/// </summary>
	private string CurrentPar;
	
	public scriptInstructions() {
		par1 = "Your HUD consists of four main areas: The control stick, " +
			"the fire button, the deflector/lives meter and " + 
			" the pause button.";

		par2 = "Pushing  the control stick up points your starfighter's nose down, " +
			"pushing the stick down points the nose up.  Pushing the control stick " +
				"to the right will cause the craft to bank right and pushing " +
				"the stick left will make the craft bank left.";

		par3 = "Tapping the fire button once will fire a linked quad blast from your laser cannons, " +
			"while holding the fire button down will produce rapid single fire laser blasts from " +
				"each cannon in sequence.";

		par4 = "Just before you are to launch torpedoes into the exhaust port at the end of the trench sequence, " +
				"the weapons system will automatically switch to your proton torpedoes. " +
				"Tapping the fire button once will fire one torpedo, while holding the " +
				"fire button down will fire torpedoes until your supply is depleted. Your fighter is loaded " +
				"with six torpedoes.";

		par5 = "As your deflector shields take damage, your shield meter will be reduced until eventually " +
				"your craft will have no deflector power left.  If your shields are depleted your hull will " +
				"start to take damage and will change color from GREEN for full strength to YELLOW for medium damage " +
				"and finally RED for critical damage.";

		par6 = "The deflector meter will also display how many lives you have left, you start the game with five lives. " +
				"If all five lives have been lost, your game will be over and you must restart from the beginning.";

		par7 = "As visually finding and tracking enemy starfighters can be difficult, your HUD also comes equipped with sensors " +
				"that detect and mark enemy craft with a RED targeting  box, line these up with the GREEN targeting reticle " +
				"and blast away!";

		par8 = "Pressing the pause button will pause the game and bring up the pause menu, where you can turn the game sound on or off, " +
				"resume the game or quit to the main menu. To exit these instructions, just press pause and then press the quit button.";

// initalize the first paragraph to soon be displayed
		CurrentPar = par1;
	}

	public void Start () {
	
	}

	public void Update () {
	
	}

	public void OnGUI () {
		GUI.skin.font = font;
		// In IMGUI, lower depth values draw on top, so a depth of 5 places these controls behind
		// any OnGUI script that uses a smaller depth.
		GUI.depth = 5;

		GUI.color = Color.yellow;

		// Offsetting the 180-wide label by half its width centers the title; on an 800-pixel-wide
		// screen, x is 310.
		GUI.Label (new Rect (Screen.width/2 - 90, 25, 180, 30), "INSTRUCTIONS");

		GUI.Label (new Rect (10, 125, 200, 200), "DEFLECTOR METER");

		// These positions are measured from the right and bottom edges, so the captions stay near
		// the screen corners at any resolution.
		GUI.Label (new Rect (Screen.width - 125, 125, 100, 200), "PAUSE BUTTON");

		GUI.Label (new Rect (85, Screen.height - 35, 200, 30), "CONTROL STICK");

		GUI.Label (new Rect (Screen.width - 250, Screen.height - 35, 200, 30), "FIRE BUTTON");




		GUI.color = Color.white;
// display of the paragraph to be read 
		GUI.Label (new Rect (Screen.width/2 - 262.5f, Screen.height/2 - 150, 550, 300), CurrentPar);


		// GUI.Button returns true on the frame it is clicked, so each click advances one
		// paragraph. Its y of 375 is fixed and does not follow screen height. Because C# string
		// equality compares contents, the chain below works only while no two paragraphs have
		// identical text.
		if (GUI.Button (new Rect (Screen.width/2 - 75, 375, 150, 45), "Next")) {
// increment down the list of paragraphs displayed versus how many there are in total
			if (CurrentPar == par1) {
				CurrentPar = par2;
			} else if (CurrentPar == par2) {
				CurrentPar = par3;
			} else if (CurrentPar == par3) {
				CurrentPar = par4;
			} else if (CurrentPar == par4) {
				CurrentPar = par5;
			} else if (CurrentPar == par5) {
				CurrentPar = par6;
			} else if (CurrentPar == par6) {
				CurrentPar = par7;
			} else if (CurrentPar == par7) {
				CurrentPar = par8;
			} else if (CurrentPar == par8) {
				// After the eighth paragraph the cycle wraps back to the first, so Next never runs
				// past the end.
				CurrentPar = par1;
			}
			

		}
	
	}
}
