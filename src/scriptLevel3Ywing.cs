/*
 * Flies a Y-wing forward while it is alive and wears down its shield when lasers or an X-wing
 * enter its trigger. At zero shield, Destroy spawns the wreck, hides the model and lights, retags
 * the object, updates an optional linked TIE fighter script and notifies the SceneManager on
 * managerObject.
 */
using UnityEngine;

[System.Serializable]
public class scriptLevel3Ywing : MonoBehaviour {
	/// <summary>
	/// Laser hits cost 10 and X-wing contact costs 30, so a shield of 300 lasts 30 laser hits or 10
	/// rams.
	/// </summary>
	public float shield = 300;
	public Transform ExplodedYwing;
	public Transform damageFX;
	public AudioClip damageFXAudio;
	public bool YwingAlive = true;
	public Component[] rendz;
	public bool rendOnOff = true;
	public Light engineGlow1;
	public Light engineGlow2;
	public GameObject managerObject;
	public Transform YwingTransform;
	public GameObject TFighterObject;

	public void Awake() {
		
		YwingTransform = transform;
	}

	public void Start () {
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
	}

	public void Update () {
		if (YwingAlive) {
			// Moves 16.75 units per second along the object's own forward axis; Time.deltaTime
			// keeps the speed independent of frame rate.
			YwingTransform.Translate(Vector3.forward * 16.75f * Time.deltaTime);
		}
	}

	public void OnTriggerEnter(Collider other) {
		if (YwingAlive) {
			if ((other.gameObject.tag == "GreenLaser") && damageFX) {
				Instantiate(damageFX, YwingTransform.position, YwingTransform.rotation);
				
				AudioSource.PlayClipAtPoint(damageFXAudio, YwingTransform.position);
				
				shield -= 10;
				if (shield <= 0)
					Destroy();
			}
			
			if ((other.gameObject.tag == "RedLasers") && damageFX) {
				Instantiate(damageFX, YwingTransform.position, YwingTransform.rotation);
				
				AudioSource.PlayClipAtPoint(damageFXAudio, YwingTransform.position);
				
				shield -= 10;
				if (shield <= 0)
					Destroy();
			}
			
			// Here damage is applied before the effect, and unlike the laser branches, this branch
			// does not need damageFX to take damage.
			if (other.gameObject.tag == "Xwing")
			{
				shield -= 30;
				if (shield <= 0)
					Destroy();
				
				if (damageFX)
				{
					Instantiate(damageFX, YwingTransform.position, YwingTransform.rotation);
					
					AudioSource.PlayClipAtPoint(damageFXAudio, YwingTransform.position);
				}
			}
		}
	}

	public void Destroy() {
		Instantiate(ExplodedYwing, YwingTransform.position, YwingTransform.rotation);
		engineGlow1.enabled = !engineGlow1.enabled;
		engineGlow2.enabled = !engineGlow2.enabled;
		// Forced to true so that RendKiller's toggle lands on false and hides every renderer.
		rendOnOff = true;
		RendKiller();
		YwingAlive = false;
		scriptTiefighterYwing tieFighter;
		if (TFighterObject) {
			tieFighter = (scriptTiefighterYwing) TFighterObject.GetComponent(typeof(scriptTiefighterYwing));
			tieFighter.YwingAlive = false;
		}

		gameObject.tag = "DeadYwing";
		
		SceneManager scene = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
		scene.YwingKilled();

	}

	public void RendKiller() {
		rendOnOff = !rendOnOff;
		foreach (Renderer rend in rendz) {
			rend.enabled = rendOnOff;
		}
	}

}
