using UnityEngine;

[System.Serializable] 

public class scriptXwing : MonoBehaviour {

	public Joystick moveTouchPad; //for mobile
	public Joystick fireTouchPad; //for mobile
	public float fireRate = .3f; //for mobile
	public float fireRate2 = .6f; //for mobile
	public float fireRate3 = .9f; //for mobile
	public float fireRate4 = 1.2f; //for mobile
	public bool playerAlive = true;
	public int lives = 3;
	public float playerSpeedVertical = 10.0f; //for mobile
	public float playerSpeedHorizontal = 10.0f; //for mobile
	public float horMin = -5;
	public float horMax = 5;
	public float verMin;
	public float verMax = 4.0f;
	public Transform xwingEngines; //for mobile
	public Transform xwinglasers;
	public Transform xwingLaserSocket;
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	public int numberOfShields = 4;
	public Transform ShieldMesh;
	public KeyCode ShieldKeyInput = KeyCode.Alpha1;
	public Transform explosion;
	public Transform deathexp;
	public AudioClip explosionSound;
	public AudioClip deathExpSound;
	public float spawnTime = 600;


	private bool shieldOn = false;
	private float nextFire = 0.3f;
	private float nextFire2 = 0.3f;
	private float nextFire3 = 0.3f;
	private float nextFire4 = 0.3f;

	public void Start ()
	{
		xwingEngines.parent = this.gameObject.transform; //for mobile
	}

	public void Update ()
	{

		// The dead zone is asymmetric: moving right needs more than 0.1, but any negative value
		// moves left.
		if (!(moveTouchPad.position.x <= 0.1))
		{
			transform.Translate (playerSpeedHorizontal * Time.deltaTime,0,0); 
		 } //for mobile
		
		// Both tests can't pass in one frame, so at most one horizontal step is taken per frame.
		if (!(moveTouchPad.position.x >= 0)) //for mobile
		{
			transform.Translate (-playerSpeedHorizontal * Time.deltaTime,0,0); 
		} //for mobile
		
		
		if (!(moveTouchPad.position.y <= 0.1)) //for mobile
		{
			transform.Translate (0,playerSpeedVertical * Time.deltaTime,0); 
		} //for mobile

		if (!(moveTouchPad.position.y >= 0)) //for mobile
		{
			transform.Translate (0,-playerSpeedVertical * Time.deltaTime,0); 
		} //for mobile

		//clamp screen motion within these x and y axes
		transform.position = new Vector3 (Mathf.Clamp (transform.position.x, horMin, horMax), transform.position.y, transform.position.z);
		// Clamping runs after the moves, so a frame's translate can overshoot but the position is
		// pulled back before render.
		transform.position = new Vector3 (transform.position.x, Mathf.Clamp (transform.position.y, verMin, verMax), transform.position.z);

		//fire lasers for mobile
		if (playerAlive)
		{

			// Each cannon has its own timer, so with rates 0.3, 0.6, 0.9 and 1.2 a held finger
			// fires socket one four times for each shot of socket four.
			if (fireTouchPad.IsFingerDown() && Time.time > nextFire) { //lasers with mobile
				nextFire = Time.time + fireRate; //lasers with mobile
				Instantiate(xwinglasers, xwingLaserSocket.position, xwingLaserSocket.rotation); //lasers with mobile
				// Every cannon restarts the same AudioSource, so shots in one frame cut each other
				// off.
				audio.Play(); //lasers with mobile
			} 

			if (fireTouchPad.IsFingerDown() && Time.time > nextFire2) { //lasers with mobile
				nextFire2 = Time.time + fireRate2; //lasers with mobile
				Instantiate(xwinglasers, xwingLaserSocket2.position, xwingLaserSocket2.rotation); //lasers with mobile
				audio.Play(); //lasers with mobile
			} 

			if (fireTouchPad.IsFingerDown() && Time.time > nextFire3) { //lasers with mobile
				nextFire3 = Time.time + fireRate3; //lasers with mobile
				Instantiate(xwinglasers, xwingLaserSocket3.position, xwingLaserSocket3.rotation); //lasers with mobile
				audio.Play(); //lasers with mobile
			} 

			if (fireTouchPad.IsFingerDown() && Time.time > nextFire4) { //lasers with mobile
				nextFire4 = Time.time + fireRate4; //lasers with mobile
				Instantiate(xwinglasers, xwingLaserSocket4.position, xwingLaserSocket4.rotation); //lasers with mobile 
				audio.Play(); //lasers with mobile
			} 
		}

		//set shield: on/off
		if (Input.GetKeyDown(ShieldKeyInput) && !shieldOn)
		{
			Transform clone; 
			clone = Instantiate(ShieldMesh, transform.position, transform.rotation) as Transform; 
			clone.transform.parent = this.gameObject.transform;

			shieldOn = true;
		}

		//respawn player
		if (!playerAlive) 
		{
			// This runs every frame while dead, so the schedule is requested again each frame.
			InvokeRepeating("respawnCount", 1.0f, 1.0f);
		}
				
	} //end update


	public void respawnCount()
	{ //respawn count
		// Counts down from 600 one step per call; the reset only happens when it lands exactly on
		// zero.
		if ((--spawnTime) == 0)
		{
			CancelInvoke("respawnCount");
			transform.position = new Vector3(0,0,0);
			playerAlive = true;
			spawnTime = 600; //resent the respawn clock
		}
	}
	
	public void ResetXwing () {
		if (deathexp)	{
			Instantiate(deathexp, transform.position,transform.rotation);
			AudioSource.PlayClipAtPoint(deathExpSound, transform.position);			
		}
		
		// Parking far off the camera hides the ship without disabling the script, so Update keeps
		// running.
		transform.position = new Vector3(0, 0, -10000); //hard reset - off camera
		
		playerAlive = false;			

	}
	
	public void RespawnXwing () {
		print ("Respawn");
	}

//	collision-ish
	public void OnTriggerEnter(Collider other)	{
		if (other.gameObject.tag == "GreenLaser")	{	
			if (explosion)	{
				Instantiate(explosion, transform.position,transform.rotation);
				AudioSource.PlayClipAtPoint(explosionSound, transform.position);
			}		
		}	
	}

	public void shieldState ()
	{
		// Lets the shield key spawn a new shield.
		shieldOn = false;
	}
} //end class
