using UnityEngine;

[System.Serializable]
public class scriptXwingLevel2_backup : MonoBehaviour {

	public Joystick moveTouchPad;		// These control the left and right joysticks
	public Joystick fireTouchPad;

	public float fireRate = 0.3f;				// These control the rate of fire
	public float fireRate2 = 0.4f;
	public float fireRate3 = 0.5f;
	public float fireRate4 = 0.6f;
	private float nextFire = 0.3f; 			// These are timers that only allow the xWing to fire after the fire buttons was pressed
	private float nextFire2 = 0.3f;
	private float nextFire3 = 0.3f;
	private float nextFire4 = 0.3f;
	public int lives = 3;				// This is the number of lives the player begins with
	public float playerSpeedVertical = 10f;				// X-Wing vertical flight speed
	public float playerSpeedHorizontal = 10f;			// X-Wing horizontal flight speed			
	public float horMin = -90;							// The angle of rotation when the X-Wing moves on the left/right axis <--->
    public float horMax = 90;							// Not really used so far...			
    public float verMin;							// Not really used so far...
	public float verMax = 4f;							// Not really used so far...
	public Transform xwingEngines;						// The three main engines of the X-Wing
	public Transform xwinglasers;						// The laser prefab
	public Transform xwingLaserSocket;					// Four spaces for laser cannons to fire (could turn into single object?)
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	/// <summary>
	/// Unlike the level 2 script, this is per instance.
	/// </summary>
	public bool playerAlive = true;						// This boolean determines if the player is alive or dead
	public int numberOfShields = 4;
	private bool shieldOn;
	public Transform ShieldMesh;						// Shield for player
	public KeyCode ShieldKeyInput;
	public Transform explosion;							// Basic explosion that happens when player is hit with laser fire
	public Transform deathexp;							// EXPLOSION!!! happens when player loses a life
	public AudioClip explosionSound;					// Sounds for the explosions
	public AudioClip deathExpSound;
	public float spawnTime = 600;						// the respawn counter, counted down once a second

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    float rootRot = transform.eulerAngles.y;
        Quaternion rootRotAngle = Quaternion.Euler(0,rootRot,0);
		transform.rotation = Quaternion.Slerp(transform.rotation, rootRotAngle, Time.deltaTime*1); 
	// This controls the xWings flight controls
		float moveHorr = 0;
		// Right and up need more than 0.1, but any negative value turns left or down.
		if( moveTouchPad.position.x > .1f ){
			moveHorr = 6 * playerSpeedHorizontal * Time.deltaTime;
		}
		if( moveTouchPad.position.x < 0 ){
			moveHorr = -6 * playerSpeedHorizontal * Time.deltaTime;
		}
		float moveVert = 0;
		if( moveTouchPad.position.y > .1f ){
			// Full deflection gives 6 * 10 = 60 degrees a second.
			moveVert = 6 * playerSpeedVertical * Time.deltaTime;
		}
		if( moveTouchPad.position.y < 0 ){
			moveVert = -6 * playerSpeedVertical * Time.deltaTime;
		}
		// move forward
		transform.Translate(Vector3.forward * playerSpeedHorizontal * Time.deltaTime);
		transform.Rotate(0,moveHorr,-moveHorr);
		transform.Rotate(moveVert,0,0);
		
	// This controls lasers 
		if (playerAlive) {
			// Each socket keeps its own cooldown. Held fire gives socket 1 about every 0.3 s and
			// socket 4 about every 0.6 s, so the cannons drift out of step. audio.Play needs an
			// AudioSource on this object.
			if( fireTouchPad.IsFingerDown() && Time.time > nextFire ) {
				nextFire = Time.time + fireRate;
				Instantiate(xwinglasers, xwingLaserSocket.position, xwingLaserSocket.rotation);
				audio.Play();
				}
			if( fireTouchPad.IsFingerDown() && Time.time > nextFire2 ) {
				nextFire2 = Time.time + fireRate2;
				Instantiate(xwinglasers, xwingLaserSocket2.position, xwingLaserSocket2.rotation);
				audio.Play();
				}
			if( fireTouchPad.IsFingerDown() && Time.time > nextFire3 ) {
				nextFire3 = Time.time + fireRate3;
				Instantiate(xwinglasers, xwingLaserSocket3.position, xwingLaserSocket3.rotation);
				audio.Play();
				}
			if( fireTouchPad.IsFingerDown() && Time.time > nextFire4 ) {
				nextFire4 = Time.time + fireRate4;
				Instantiate(xwinglasers, xwingLaserSocket4.position, xwingLaserSocket4.rotation);
				audio.Play();
				}
		}
		
	// Shield mesh
		if (Input.GetKeyDown(ShieldKeyInput)) {
			if (shieldOn == false) {
			Transform shield = (Transform)Instantiate(ShieldMesh, transform.position, transform.rotation);
			shield.transform.parent = gameObject.transform;
			shieldOn = true;
			
			}
		}
	// Respawn
		if (playerAlive == false){
			// Called every frame while dead. CancelInvoke in respawnCount removes all the repeats.
			InvokeRepeating("respawnCount", 1f, 1f);
		}
	}
	
	public void respawnCount() {	
        if((spawnTime = spawnTime - 1) == 0) {
		CancelInvoke("respawnCount");
		 transform.position = new Vector3 (0, 0, 0);
		playerAlive = true;	
		spawnTime= 600;
		}
	}
	
	public void ResetXwing() {
			if (deathexp) {
			Instantiate(deathexp, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint (deathExpSound, transform.position);
			}
			// Moves the ship far out of play until respawnCount returns it to the origin.
			transform.position = new Vector3 (0, 0, -10000);
			playerAlive = false;
	}
	public void RespawnXwing() {
		print ("Respawn");
		}
	
	/// <summary>
	/// Only plays the hit effect. No damage is reported.
	/// </summary>
	public void OnTriggerEnter (Collider other) {	// Plays an explosion when the player is hit
		if (other.gameObject.tag == "GreenLaser") {
				if (explosion) {
				Instantiate(explosion, transform.position, transform.rotation);
				AudioSource.PlayClipAtPoint (explosionSound, transform.position);
			}
		}
	}
	public void shieldState() {
		shieldOn = false;
	}		
}
