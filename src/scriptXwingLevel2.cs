/*
 * Flies a player ship forward every frame, steers it from the Horizontal and Vertical input axes,
 * fires lasers from four sockets when space is pressed, and turns it back when it crosses the
 * arena bounds. The static playerAlive flag gates movement, firing and trigger hits. ResetXwing
 * hides the ship and clears the flag. Update then keeps scheduling respawnCount once a second
 * until the countdown reaches zero and the ship reappears. Hits report to a SceneManager, and
 * shieldState reopens shield spawning.
 */
using UnityEngine;

[System.Serializable]
public class scriptXwingLevel2 : MonoBehaviour {

	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	public float fireRate = 0.3f;
	public float fireRate2 = 0.5f;
	public float fireRate3 = 0.3f;
	public float fireRate4 = 0.5f;
	private float nextFire = 0.3f;
	private float nextFire2 = 0.3f;
	private float nextFire3 = 0.3f;
	private float nextFire4 = 0.3f;
	public GameObject managerObject;
	public int lives = 3;
	public float playerSpeedVertical = 10f;
	public float playerSpeedHorizontal = 18f;
	public float horMin = -90;
	public float horMax = 90;
	public float verMin;
	public float verMax = 4f;
	public Transform xwingEngines;
	public Transform xwinglasers;
	public Transform xwingLaserSocket;
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	/// <summary>
	/// Static, so every instance shares this flag, and it outlives any single object.
	/// </summary>
	public static bool playerAlive = true;
	public int numberOfShields = 4;
	private bool shieldOn;
	public Transform ShieldMesh;
	public KeyCode ShieldKeyInput;
	public Transform damagefx;
	public Transform deathexp;
	public AudioClip damagefxSound;
	public AudioClip deathExpSound;
	public AudioClip laserSound;
	/// <summary>
	/// Counted down by one on each respawnCount call and put back to 600 on respawn.
	/// </summary>
	public float spawnTime = 600;
	public Component[] rendz;
	/// <summary>
	/// RendKiller inverts this before applying it, so true going in leaves renderers disabled.
	/// </summary>
	public bool rendOnOff = true;
	public Light engineGlow1, engineGlow2, engineGlow3, engineGlow4;// find flare objects on start
	
	// Use this for initialization
	void Start ()
	{
		// flare objects...
		engineGlow1 = GameObject.Find("EngineFlare1").light;
		engineGlow2 = GameObject.Find("EngineFlare2").light;
		engineGlow3 = GameObject.Find("EngineFlare3").light;
		engineGlow4 = GameObject.Find("EngineFlare4").light;
		// callls all child renders and saves them to an array....
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		// Reset here because the static value could still be false from an earlier instance.
		playerAlive = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float rootRot = transform.eulerAngles.y;
		Quaternion rootRotAngle = Quaternion.Euler (0, rootRot, 0);
		// Eases toward a yaw-only rotation, slowly levelling pitch and roll; at 60 fps t is about
		// 0.017.
		transform.rotation = Quaternion.Slerp (transform.rotation, rootRotAngle, Time.deltaTime * 1);
		
		if (playerAlive == true) {
			// Forward thrust uses the horizontal speed, 18 units per second by default.
			transform.Translate (Vector3.forward * playerSpeedHorizontal * Time.deltaTime);
		}
		float moveVert = 0;
		float moveHorr = 0;
		if (playerAlive == true) {
			// Axis value times speed times frame time times 6; full right at 60 fps gives 1 * 18 *
			// (1/60) * 6 = 1.8 degrees per frame.
			moveVert = Input.GetAxis ("Vertical") * playerSpeedVertical * Time.deltaTime * 6;
			moveHorr = Input.GetAxis ("Horizontal") * playerSpeedHorizontal * Time.deltaTime * 6;
		}
		
		if (playerAlive == true) {
			// Yaw and opposite roll are applied together, so a turn also banks the ship.
			transform.Rotate (0, moveHorr, -moveHorr);
			transform.Rotate (moveVert, 0, 0);
		}

		if (playerAlive == true) {
			// All four blocks test the same key press, so one press spawns four lasers and four
			// sounds, one per socket.
			if (Input.GetKeyDown ("space")) {
				nextFire = Time.time + fireRate;
				Instantiate (xwinglasers, xwingLaserSocket.position, xwingLaserSocket.rotation);
				AudioSource.PlayClipAtPoint (laserSound, transform.position);
			}
			if (Input.GetKeyDown ("space")) {
				nextFire2 = Time.time + fireRate2;
				Instantiate (xwinglasers, xwingLaserSocket2.position, xwingLaserSocket2.rotation);
				AudioSource.PlayClipAtPoint (laserSound, transform.position);
			}
			if (Input.GetKeyDown ("space")) {
				nextFire3 = Time.time + fireRate3;
				Instantiate (xwinglasers, xwingLaserSocket3.position, xwingLaserSocket3.rotation);
				AudioSource.PlayClipAtPoint (laserSound, transform.position);
			}
			if (Input.GetKeyDown ("space")) {
				nextFire4 = Time.time + fireRate4;
				Instantiate (xwinglasers, xwingLaserSocket4.position, xwingLaserSocket4.rotation);
				AudioSource.PlayClipAtPoint (laserSound, transform.position);
			}
		}
	// code to torture player trying to keep them inside arena...	
		if (transform.position.x > 215) {
			float CurrentYRot = transform.eulerAngles.y;
			float CurrentXRot = transform.eulerAngles.x;
			float CurrentZRot = transform.eulerAngles.z;
			
			Quaternion TargetXYZRot = Quaternion.Euler (-CurrentXRot, -CurrentYRot, -CurrentZRot);
			transform.rotation = Quaternion.Slerp (transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		if (transform.position.x < -215) {
			float CurrentYRot = transform.eulerAngles.y;
			float CurrentXRot = transform.eulerAngles.x;
			float CurrentZRot = transform.eulerAngles.z;
			
			Quaternion TargetXYZRot = Quaternion.Euler (-CurrentXRot, -CurrentYRot, -CurrentZRot);
			transform.rotation = Quaternion.Slerp (transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		// On z crossings, 180 is subtracted from yaw instead, so yaw 0 (heading +z) becomes -180
		// (heading -z).
		if (transform.position.z > 215) {
			float CurrentYRot = transform.eulerAngles.y;
			float CurrentXRot = transform.eulerAngles.x;
			float CurrentZRot = transform.eulerAngles.z;
			
			Quaternion TargetXYZRot = Quaternion.Euler (-CurrentXRot, CurrentYRot - 180, -CurrentZRot);
			transform.rotation = Quaternion.Slerp (transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		if (transform.position.z < -215) {
			float CurrentYRot = transform.eulerAngles.y;
			float CurrentXRot = transform.eulerAngles.x;
			float CurrentZRot = transform.eulerAngles.z;
			
			// Unlike the other bounds, this one keeps the x and z angles unchanged.
			Quaternion TargetXYZRot = Quaternion.Euler (CurrentXRot, CurrentYRot - 180, CurrentZRot);
			transform.rotation = Quaternion.Slerp (transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		if (transform.position.y > 70) {
			float CurrentYRot = transform.eulerAngles.y;
			float CurrentXRot = transform.eulerAngles.x;
			float CurrentZRot = transform.eulerAngles.z;
			
			Quaternion TargetXYZRot = Quaternion.Euler (-CurrentXRot, -CurrentYRot, -CurrentZRot);
			transform.rotation = Quaternion.Slerp (transform.rotation, TargetXYZRot, Time.deltaTime * 5000);
		}
		
//shield start		
		if (Input.GetKeyDown (ShieldKeyInput))
		{
			// shieldOn blocks a second shield until shieldState clears it.
			if (shieldOn == false)
			{
				Transform shield = (Transform)Instantiate(ShieldMesh, transform.position, transform.rotation);
				// Parenting makes the shield follow the ship.
				shield.transform.parent = gameObject.transform;
				shieldOn = true;
			}
		}
//new across all levels respawn routine
		if (playerAlive == false){
				// Runs on every frame while dead; the CancelInvoke by name in respawnCount stops
				// every repetition queued this way.
				InvokeRepeating("respawnCount", 1f , 1f);
			}
		
	}
	
	public void respawnCount() {	
		// Decrements, then tests for exact zero; whole steps down from 600 reach 0.0 exactly.
		if((spawnTime = spawnTime - 1) == 0){
			CancelInvoke("respawnCount");
			transform.position = new Vector3 (-50, 10, 30);
			// These toggle rather than set, so they depend on ResetXwing having turned the lights
			// off.
			engineGlow1.enabled = !engineGlow1.enabled;
			engineGlow2.enabled = !engineGlow2.enabled;
			engineGlow3.enabled = !engineGlow3.enabled;
			engineGlow4.enabled = !engineGlow4.enabled;
			// Set to false so RendKiller flips it to true and shows the ship again.
			rendOnOff = false;
			RendKiller();
			playerAlive = true;	
			spawnTime= 600;
			}
	}
	
	public void ResetXwing() {
		// The death effect only spawns if a prefab is assigned; the lights and renderers are
		// hidden either way.
		if (deathexp) {
			Instantiate (deathexp, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint (deathExpSound, transform.position);
		}
		engineGlow1.enabled = !engineGlow1.enabled;
		engineGlow2.enabled = !engineGlow2.enabled;
		engineGlow3.enabled = !engineGlow3.enabled;
		engineGlow4.enabled = !engineGlow4.enabled;
		rendOnOff = true;
		RendKiller();
		playerAlive = false;
	}
	public void RespawnXwing() {
		print ("Respawn");
	}
	
	public void OnTriggerEnter (Collider other) {
		// Each tag is checked independently. Laser hits report to the manager instance, while
		// surface, turbolaser and tower contacts call the static SubtractLife.
		if (playerAlive) {
		if (other.gameObject.tag == "GreenLaser") {
			// managerObject must carry a SceneManager, or SC is null.
			SceneManager SC = (SceneManager)managerObject.GetComponent (typeof(SceneManager));
			SC.LaserHitShield();
			if (damagefx) {
				Instantiate (damagefx, transform.position, transform.rotation);
				AudioSource.PlayClipAtPoint (damagefxSound, transform.position);
					}
				}
		if(other.gameObject.tag == "TurboGreenLaser"){
		SceneManager SC = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
				SC.TLaserHitShield();
				if(damagefx){
					Instantiate (damagefx, transform.position, transform.rotation);
				AudioSource.PlayClipAtPoint (damagefxSound, transform.position);
			}
	    }
		if(other.gameObject.tag == "DStarSurface"){
				SceneManager.SubtractLife();
		}
		if(other.gameObject.tag == "DSTurboLaser"){
				SceneManager.SubtractLife();
		}
		if(other.gameObject.tag == "DeflectionTower"){
				SceneManager.SubtractLife();
			}
		}
	}	
	public void RendKiller() {
		// Flips first, then applies the result to every cached renderer.
		rendOnOff = !rendOnOff;
		int i = 0;
		while (i < rendz.Length) {
			// The cast holds because rendz was filled by
			// GetComponentsInChildren(typeof(Renderer)).
			Renderer newRend = rendz[i] as Renderer;
			newRend.enabled = rendOnOff;
			i++;
		}
	}
	public void shieldState() {
		// Clearing the flag lets the next shield key press spawn a new shield.
		shieldOn = false;
	}
}
