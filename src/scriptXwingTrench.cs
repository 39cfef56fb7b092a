using UnityEngine;

/// <summary>
/// Player ship in the trench. Moves inside a box from the touch stick, fires four cannons on
/// separate timers, launches the torpedoes once the exhaust port arms them, and runs the death and
/// respawn cycle. Hits go through the manager's trench shield methods.
/// </summary>
[System.Serializable]
public class scriptXwingTrench : MonoBehaviour {
	/// <summary>
	/// Static, so the trench objects read one value. Start and each respawn set it back to true.
	/// </summary>
	public static bool playerAlive = true;
	public bool ProtonTorp;
	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	public float fireRate = 0.3f;
	public float fireRate2 = 0.7f;
	public float fireRate3 = 0.6f;
	public float fireRate4 = 0.5f;
	public GameObject managerObject;
	public float playerSpeedVertical = 10f;
	public float playerSpeedHorizontal = 10f;
	public float horMin = -5;
	public float horMax = 5;
	public float verMin;
	public float verMax = 4f;
	private float nextFire = 0.3f;
	private float nextFire2 = 0.3f;
	private float nextFire3 = 0.3f;
	private float nextFire4 = 0.3f;
	public Transform xwinglasers;
	public Transform xwingLaserSocket;
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	public Transform damagefx;
	public Transform deathexp;
	public AudioClip damagefxSound;
	public AudioClip deathExpSound;
	public AudioClip laserSound;
	public float spawnTime = 600;
	public Component[] rendz;
	public bool rendOnOff = true;

	void Start () {
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		playerAlive = true;
	}

	void Update () {
		if (playerAlive) {
			if (moveTouchPad.position.x > 0.1)
				transform.Translate(playerSpeedHorizontal * Time.deltaTime, 0, 0);
			if (moveTouchPad.position.x < 0)
				transform.Translate(-playerSpeedHorizontal * Time.deltaTime, 0, 0);
			if (moveTouchPad.position.y > 0.1)
				transform.Translate(0, playerSpeedVertical * Time.deltaTime, 0);
			if (moveTouchPad.position.y < 0)
				transform.Translate(0, -playerSpeedVertical * Time.deltaTime, 0);
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, horMin, horMax), Mathf.Clamp(transform.position.y, verMin, verMax), transform.position.z);

			if (ProtonTorp) {
				// The torpedoes replace the cannons once the exhaust port is in range.
				if (fireTouchPad.IsFingerDown()) {
					SceneManager manager = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
					manager.Win();
				}
			} else {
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
		} else {
			// As in scriptXwingOpen, every frame while dead adds another repeating call.
			InvokeRepeating("respawnCount", 1.0f, 1.0f);
		}
	}

	void respawnCount () {
		if ((spawnTime -= 1) == 0) {
			if (SceneManager.lives <= 0)
				if (PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score1")
					|| PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score2")
					|| PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score3")
					|| PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score4")
					|| PlayerPrefs.GetFloat("HIGHSCORE") > PlayerPrefs.GetFloat("Score5"))
					Application.LoadLevel("ScreenEnterName");
				else
					Application.LoadLevel("ScreenGameOver");
			else {
				CancelInvoke("respawnCount");
				// RendKiller flips this to true and shows the renderers again.
				rendOnOff = false;
				RendKiller();
				playerAlive = true;
				spawnTime = 600;
			}
		}
	}

	/// <summary>
	/// Death handler, called by the manager. Hides the ship and clears playerAlive; the next Update
	/// starts the countdown.
	/// </summary>
	public void ResetXwing () {
		if (deathexp) {
			Instantiate(deathexp, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(deathExpSound, transform.position);
		}
		// RendKiller flips this to false and hides the renderers.
		rendOnOff = true;
		RendKiller();
		playerAlive = false;
	}

	void OnTriggerEnter (Collider other) {
		if (playerAlive) {
			SceneManager manager = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
			if (other.gameObject.tag == "GreenLaser") {
				TieLaserHit(manager);
				DamageEffect();
			}
			if (other.gameObject.tag == "TurboGreenLaser") {
				TurboLaserHit(manager);
				DamageEffect();
			}
			if (other.gameObject.tag == "TrenchBar") {
				manager.TrenchCollisionShield();
				DamageEffect();
			}
		}
	}

	public virtual void TieLaserHit (SceneManager manager) {
		manager.TrenchTieLaserHitShield();
	}

	public virtual void TurboLaserHit (SceneManager manager) {
		manager.TrenchLaserHitShield();
	}

	void DamageEffect () {
		if (damagefx) {
			Instantiate(damagefx, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(damagefxSound, transform.position);
		}
	}

	void RendKiller () {
		rendOnOff = !rendOnOff;
		foreach (Renderer ObjectRenderer in rendz) {
			ObjectRenderer.enabled = rendOnOff;
		}
	}
}
