/*
 * Flies the player ship from touch input and fires lasers from four sockets, each on its own
 * cooldown. It also turns the ship back at the edges of the play area and runs the
 * death-and-respawn cycle. ResetXwing sets the static playerAlive to false, which stops movement
 * and firing; Update then tells the enemy scripts the player is dead and schedules respawnCount
 * once per second. When respawnCount reaches zero it either leaves for a score or game-over scene,
 * or puts the ship back and re-arms the enemies. The lights and renderers are toggled, not set, so
 * death and respawn must alternate to keep them in step.
 */
using UnityEngine;

[System.Serializable]
public class scriptXwingOpen : MonoBehaviour {
	public Transform XwingTransform;
	[System.NonSerialized]
	public static bool playerAlive = true;
	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	public float fireRate = 0.3f;
	public float fireRate2 = 0.7f;
	public float fireRate3 = 0.6f;
	public float fireRate4 = 0.5f;
	public bool pause;
	public GameObject managerObject;
	public GameObject TieFighter1;
	public GameObject TieFighter2;
	public GameObject TieFighter3;
	public GameObject TieFighter4;
	public GameObject TieFighter5;
	public GameObject TieFighter6;
	public int Lives = 5;
	public float playerSpeedVertical = 10f;
	public float playerSpeedHorizontal = 18f;
	/// <summary>
	/// Next Time.time at which each of the four sockets may fire again; each pairs with the
	/// fireRate of the same number.
	/// </summary>
	private float nextFire = 0.3f;
	private float nextFire2 = 0.3f;
	private float nextFire3 = 0.3f;
	private float nextFire4 = 0.3f;
	public Transform ExplodedXwing;
	public Transform xwinglasers;
	public Transform xwingLaserSocket;
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	public KeyCode PauseKeyInput;
	public Transform damagefx;
	public Transform deathexp;
	public AudioClip damagefxSound;
	public AudioClip deathExpSound;
	public AudioClip laserSound;
	/// <summary>
	/// Number of respawnCount calls left before a respawn; it is reset to 600 after each respawn.
	/// </summary>
	public float spawnTime = 600;
	/// <summary>
	/// All renderers on this object and its children, gathered once in Start and switched together
	/// by RendKiller.
	/// </summary>
	public Component[] rendz;
	/// <summary>
	/// RendKiller flips this before applying it, so callers set it to the opposite of the state
	/// they want.
	/// </summary>
	public bool rendOnOff = true;
	public Light engineGlow1;
	public Light engineGlow2;
	public Light engineGlow3;
	public Light engineGlow4;
	
	void Awake(){
		XwingTransform = transform;
	}
	
	void Start () {
		
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		
		// Needed because the static flag may still be false from a death in an earlier scene.
		playerAlive = true;
	}
	
	void Update() {
		
		if(Time.timeScale > 0) {
		
		// Slerps toward a rotation that keeps only the current heading, so pitch and roll fade out
		// gradually; at 60 fps the factor is about 0.017 per frame.
		float XwingRotation = XwingTransform.eulerAngles.y;
		Quaternion TargetYRotation = Quaternion.Euler(0, XwingRotation, 0);
		XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetYRotation, Time.deltaTime * 1.0f);
		
		float yaw = 0f;
		float pitch = 0f;
		if (playerAlive) {
				// Input between 0 and 0.1 on either axis gives no turn. Example: speed 18 and
				// deltaTime 0.02 give 3 * 18 * 0.02 = 1.08 degrees that frame. Pitch also uses the
				// horizontal speed.
				if (moveTouchPad.position.x > 0.1) {
				yaw = 3 * playerSpeedHorizontal * Time.deltaTime;
			}
			if (moveTouchPad.position.x < 0) {
				yaw = -3 * playerSpeedHorizontal * Time.deltaTime;
			}
			if (moveTouchPad.position.y > 0.1) {
				pitch = 3 * playerSpeedHorizontal * Time.deltaTime;
			}
			if (moveTouchPad.position.y < 0) {
				pitch = -3 * playerSpeedHorizontal * Time.deltaTime;
			}
		}
		
		if(playerAlive)
			XwingTransform.Translate(Vector3.forward * playerSpeedHorizontal * Time.deltaTime);
		
		
		if (playerAlive) {
			// Rolls against the yaw, so the ship banks into each turn.
			XwingTransform.Rotate(pitch, yaw, -yaw);
		}
		
		
		if(playerAlive && Time.timeScale > 0) {
			
			// Each socket checks its own timer, so with rates 0.3, 0.7, 0.6 and 0.5 the four guns
			// fire out of step. Example: firing at t = 10 with rate 0.3 allows the next shot after
			// 10.3.
			if (fireTouchPad.IsFingerDown() && Time.time > nextFire) {
				nextFire = Time.time + fireRate;
				Instantiate(xwinglasers, xwingLaserSocket.position, xwingLaserSocket.rotation);	
				AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket.position);
			}
			if (fireTouchPad.IsFingerDown() && Time.time > nextFire2) {
				nextFire2 = Time.time + fireRate2;
				Instantiate(xwinglasers, xwingLaserSocket2.position, xwingLaserSocket2.rotation);	
				AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket2.position);
			}
			if (fireTouchPad.IsFingerDown() && Time.time > nextFire3) {
				nextFire3 = Time.time + fireRate3;
				Instantiate(xwinglasers, xwingLaserSocket3.position, xwingLaserSocket3.rotation);	
				AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket3.position);
			}
			if (fireTouchPad.IsFingerDown() && Time.time > nextFire4) {
				nextFire4 = Time.time + fireRate4;
				Instantiate(xwinglasers, xwingLaserSocket4.position, xwingLaserSocket4.rotation);	
				AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket4.position);
			}
		}
		
		// Corner zones, where both x and z are beyond 210. Quaternion.Slerp clamps t to 1, so
		// deltaTime * 5000 sets the target rotation at once. The target negates pitch, heading and
		// roll; a heading of 30 becomes -30.
		if (XwingTransform.position.x > 210) {
			if (XwingTransform.position.z > 210) {
				float CurrentYRot = XwingTransform.eulerAngles.y;
				float CurrentXRot = XwingTransform.eulerAngles.x;
				float CurrentZRot = XwingTransform.eulerAngles.z;
				Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
			}
		}
		if (XwingTransform.position.x < -210) {
			if (XwingTransform.position.z > 210) {
				float CurrentYRot = XwingTransform.eulerAngles.y;
				float CurrentXRot = XwingTransform.eulerAngles.x;
				float CurrentZRot = XwingTransform.eulerAngles.z;
				Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
			}
		}
		if (XwingTransform.position.x < -210) {
			if (XwingTransform.position.z < -210) {
				float CurrentYRot = XwingTransform.eulerAngles.y;
				float CurrentXRot = XwingTransform.eulerAngles.x;
				float CurrentZRot = XwingTransform.eulerAngles.z;
				Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
			}
		}
		if (XwingTransform.position.x > 210) {
			if (XwingTransform.position.z < -210) {
				float CurrentYRot = XwingTransform.eulerAngles.y;
				float CurrentXRot = XwingTransform.eulerAngles.x;
				float CurrentZRot = XwingTransform.eulerAngles.z;
				Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
			}
		}
		
		
		// Edge checks on one axis at 215. The x edges negate the heading, which reverses the
		// sideways part of the ship's travel.
		if (XwingTransform.position.x > 215) {
			float CurrentYRot = XwingTransform.eulerAngles.y;
			float CurrentXRot = XwingTransform.eulerAngles.x;
			float CurrentZRot = XwingTransform.eulerAngles.z;
			Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
			XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		if (XwingTransform.position.x < -215) {
			float CurrentYRot = XwingTransform.eulerAngles.y;
			float CurrentXRot = XwingTransform.eulerAngles.x;
			float CurrentZRot = XwingTransform.eulerAngles.z;
			Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
			XwingTransform.rotation = Quaternion.Slerp(transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		// At the z edges the heading turns by 180 degrees; for example, 30 becomes -150.
		if (XwingTransform.position.z > 215) {
			float CurrentYRot = XwingTransform.eulerAngles.y;
			float CurrentXRot = XwingTransform.eulerAngles.x;
			float CurrentZRot = XwingTransform.eulerAngles.z;
			Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,CurrentYRot -180, -CurrentZRot);
			XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		if (XwingTransform.position.z < -215) {
			float CurrentYRot = XwingTransform.eulerAngles.y;
			float CurrentXRot = XwingTransform.eulerAngles.x;
			float CurrentZRot = XwingTransform.eulerAngles.z;
			Quaternion TargetXYZRot = Quaternion.Euler(CurrentXRot,CurrentYRot -180, CurrentZRot);
			XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		
		// Ceiling at y = 70, handled like the x edges.
		if (XwingTransform.position.y > 70) {
			float CurrentYRot = XwingTransform.eulerAngles.y;
			float CurrentXRot = XwingTransform.eulerAngles.x;
			float CurrentZRot = XwingTransform.eulerAngles.z;
			Quaternion TargetXYZRot = Quaternion.Euler(-CurrentXRot,-CurrentYRot, -CurrentZRot);
			XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		//Player Death Board
		if (playerAlive == false) {
			// Starts after one second and repeats every second; CancelInvoke in respawnCount stops
			// it.
			InvokeRepeating ("respawnCount", 1.0f, 1.0f);
			// In scene index 9 the first two fighters carry scriptTiefighterYwing; every other
			// slot, and those two in other scenes, use scriptTiefighter. Unassigned slots are
			// skipped.
			if (TieFighter1)
				if (Application.loadedLevel == 9) {
					scriptTiefighterYwing tf1 = TieFighter1.GetComponent (typeof(scriptTiefighterYwing)) as scriptTiefighterYwing;
					tf1.playerAlive = false;
				} else {
				scriptTiefighter tf1 = TieFighter1.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf1.playerAlive = false;
			}
			if (TieFighter2)
				if (Application.loadedLevel == 9) {
					scriptTiefighterYwing tf2 = TieFighter2.GetComponent (typeof(scriptTiefighterYwing)) as scriptTiefighterYwing;
					tf2.playerAlive = false;
				} else {
				scriptTiefighter tf2 = TieFighter2.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf2.playerAlive = false;
			}
			if (TieFighter3) {
				scriptTiefighter tf3 = TieFighter3.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf3.playerAlive = false;
			}
			if (TieFighter4) {
				scriptTiefighter tf4 = TieFighter4.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf4.playerAlive = false;
			}
			if (TieFighter5) {
				scriptTiefighter tf5 = TieFighter5.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf5.playerAlive = false;
			}
			if (TieFighter6) {
				scriptTiefighter tf6 = TieFighter6.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
				tf6.playerAlive = false;
			}
		}
	}
}
	
	void respawnCount() {
		// How long from dying to respawn
		if ((spawnTime-=1) == 0) {
			// Reads the life count kept by SceneManager.
			Lives = SceneManager.lives;
			// The whole if/else-if chain below is this if's single statement, so the else with the
			// braces belongs to Lives <= 0 and respawns the ship when lives remain.
			if (Lives <= 0)
					if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score1")){
				Application.LoadLevel("ScreenEnterName");			//If highscore beats '1st place score' EXECUTE FUNCTION
					}
				else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score2")){
				Application.LoadLevel("ScreenEnterName");			//If highscore beats '2nd place score' EXECUTE FUNCTION
					}
				else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score3")){
				Application.LoadLevel("ScreenEnterName");			//If highscore beats '3rd place score' EXECUTE FUNCTION
					}
				else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score4")){
				Application.LoadLevel("ScreenEnterName");			//If highscore beats '4th place score' EXECUTE FUNCTION
					}
				else if(PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score5")){
				Application.LoadLevel("ScreenEnterName");			//If highscore beats '5th place score' EXECUTE FUNCTION
					}
				else
					Application.LoadLevel("ScreenGameOver"); //If highscore does not beat any, go to the game over screen
			else {
				// Stops every pending respawnCount call, so the countdown does not go on after the
				// respawn.
				CancelInvoke("respawnCount");
				transform.position = new Vector3(-50, 10, 30);
				// Toggles the lights back on, undoing the toggle in ResetXwing.
				engineGlow1.enabled = !engineGlow1.enabled; 
				engineGlow2.enabled = !engineGlow2.enabled;
				engineGlow3.enabled = !engineGlow3.enabled;
				engineGlow4.enabled = !engineGlow4.enabled;
				// RendKiller flips this to true, so every renderer is shown again.
				rendOnOff = false;
				RendKiller();
				playerAlive = true;
				
				spawnTime = 600;
				
				//Allows player audio to start running again
				audio.mute = false;
				
				// send invincibility is turned off
				if (TieFighter1)
					if (Application.loadedLevel == 9) {
						scriptTiefighterYwing tf1 = TieFighter1.GetComponent (typeof(scriptTiefighterYwing)) as scriptTiefighterYwing;
						tf1.playerAlive = true;
					} else {
					scriptTiefighter tf1 = TieFighter1.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf1.playerAlive = true;
				}
				if (TieFighter2)
					if (Application.loadedLevel == 9) {
						scriptTiefighterYwing tf2 = TieFighter2.GetComponent (typeof(scriptTiefighterYwing)) as scriptTiefighterYwing;
						tf2.playerAlive = true;
					} else {
					scriptTiefighter tf2 = TieFighter2.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf2.playerAlive = true;
				}
				if (TieFighter3) {
					scriptTiefighter tf3 = TieFighter3.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf3.playerAlive = true;
				}
				if (TieFighter4) {
					scriptTiefighter tf4 = TieFighter4.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf4.playerAlive = true;
				}
				if (TieFighter5) {
					scriptTiefighter tf5 = TieFighter5.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf5.playerAlive = true;
				}
				if (TieFighter6) {
					scriptTiefighter tf6 = TieFighter6.GetComponent (typeof(scriptTiefighter)) as scriptTiefighter;
					tf6.playerAlive = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a death: it spawns the explosion, the wrecked ship and the sound, but only when
	/// deathexp is assigned. It then turns off the lights and renderers and clears playerAlive, so
	/// the next Update begins the respawn countdown.
	/// </summary>
	public void ResetXwing (){
		// Player death spawn explosion and sound
		if(deathexp) {
			Instantiate(deathexp, XwingTransform.position, XwingTransform.rotation);
			Instantiate(ExplodedXwing, XwingTransform.position, XwingTransform.rotation);
			AudioSource.PlayClipAtPoint(deathExpSound, XwingTransform.position);
			audio.mute = true; 
		}
		// Toggled rather than switched off, so this assumes the lights are on at the moment of
		// death.
		engineGlow1.enabled = !engineGlow1.enabled; 
		engineGlow2.enabled = !engineGlow2.enabled;
		engineGlow3.enabled = !engineGlow3.enabled;
		engineGlow4.enabled = !engineGlow4.enabled;
		// Set to true so that RendKiller's flip hides all the renderers.
		rendOnOff = true;
		RendKiller();
		playerAlive = false;
	}

	//Handles collisions by shooting statements and subtraction of lives
	void OnTriggerEnter (Collider other){
		// Hits are ignored while the ship is dead or waiting to respawn.
		if(playerAlive) {
			if(other.gameObject.tag == "GreenLaser") {
				// Both laser tags pass damage to the SceneManager on managerObject; the effect and
				// sound play only when damagefx is assigned.
				SceneManager manager = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
				manager.LaserHitShield();
				if(damagefx) {
				Instantiate(damagefx, XwingTransform.position, XwingTransform.rotation);
				AudioSource.PlayClipAtPoint(damagefxSound, XwingTransform.position);
				}

			}
			if(other.gameObject.tag == "TurboGreenLaser") {
				SceneManager manager = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
				manager.TLaserHitShield();
				if(damagefx) {
						Instantiate(damagefx, XwingTransform.position, XwingTransform.rotation);
						AudioSource.PlayClipAtPoint(damagefxSound, XwingTransform.position);
				}
			}
			// Contact with these three tags removes a life through a static SceneManager call
			// instead of through the shield.
			if(other.gameObject.tag == "DStarSurface")
					SceneManager.SubtractLife();
			if(other.gameObject.tag == "DSTurboLaser")
					SceneManager.SubtractLife();
			if(other.gameObject.tag == "DeflectionTower")
					SceneManager.SubtractLife();
		}
		
		
	}

	
	void RendKiller() {
		// Flips the flag first, then applies it to every renderer found in Start.
		rendOnOff = !rendOnOff; 
		
		foreach(Renderer ObjectRenderer in rendz) {
			ObjectRenderer.enabled = rendOnOff;
		}
	}
		
	void Main () {
	}

}
