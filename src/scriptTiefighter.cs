/*
 * Runs an enemy fighter that flies forward at 17 units per second, fires at its target when it is
 * close and facing it, and loses Life from trigger contacts. When Life runs out, or when it
 * touches the station surface or turbolasers, it spawns an explosion, and ResetEnemy moves the
 * same object back to a random start point instead of destroying it.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptTiefighter : MonoBehaviour
{
	public Transform TieFighterLasers;
	public Transform ExplodedTieF;
	public Transform DamageFX;
	public Transform TieFighterLaserSocket;
	public AudioClip DamageFXAudio;
	public AudioClip tieFighterLasers;
	public GameObject managerObject;
	public float TFshoot = 1;
	public Transform target;
	public bool playerAlive = true;

	public float Life = 30;
	public Transform TFTransform;
	public bool exploding;

	public void Awake()
	{
		TFTransform = transform;
	}

	public void Update()
	{
		TFTransform.Translate(Vector3.forward * Time.deltaTime * 17);
		// Firing needs the target within 50 units and inside a 15-degree cone around forward. With
		// TFshoot at 1, the roll passes about once per hundred frames, so the fire rate follows
		// the frame rate. A zero time scale stops firing.
		if (target && Time.timeScale > 0)
			if (Vector3.Distance(TFTransform.position, target.position) < 50)
			{
				var tgtDir = target.position - TFTransform.position;
				var enemyDir = TFTransform.forward;
				var angle = Vector3.Angle(tgtDir, enemyDir);
				if (angle < 15)
					if (UnityEngine.Random.Range(0f, 100f) <= TFshoot)
					{
						Instantiate(TieFighterLasers, TieFighterLaserSocket.position, TieFighterLaserSocket.rotation);
						AudioSource.PlayClipAtPoint(tieFighterLasers, TFTransform.position);
					}
			}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Ram and laser hits count only while playerAlive is set; the surface and turbolaser cases
		// below apply either way.
		if (playerAlive)
		{
			if (other.gameObject.tag.Equals("Xwing"))
			{
				if (!exploding)
				{
					if (DamageFX)
					{
						Instantiate(DamageFX, transform.position, transform.rotation);
						AudioSource.PlayClipAtPoint(DamageFXAudio, transform.position);
						var scriptManager =
							(SceneManager) managerObject.GetComponent(typeof (SceneManager));
						scriptManager.CollisionShield();
					}

					// Starting at 30 Life, a second ram reaches 0 and resets the fighter.
					Life -= 15;
					if (Life <= 0)
					{
						exploding = true;
						if (ExplodedTieF)
							Instantiate(ExplodedTieF, transform.position, transform.rotation);
						ResetEnemy();
					}
				}
			}


			if (other.gameObject.tag.Equals("RedLasers"))
			{
				if (!exploding)
				{
					if (DamageFX)
					{
						Instantiate(DamageFX, transform.position, transform.rotation);
						AudioSource.PlayClipAtPoint(DamageFXAudio, transform.position);
						SceneManager.score += 50;
					}

					// Three hits take Life from 30 to 20 to 10 to 0. The 50-point hit bonus needs
					// DamageFX assigned, and the kill bonus needs ExplodedTieF assigned.
					Life -= 10;
					if (Life <= 0)
					{
						exploding = true;
						if (ExplodedTieF)
						{
							Instantiate(ExplodedTieF, transform.position, transform.rotation);
							var scriptManager =
								(SceneManager) managerObject.GetComponent(typeof (SceneManager));
							SceneManager.score += 500;
							SceneManager.ties += 1;
							if (Application.loadedLevelName == "Level2")
								scriptManager.TFKilled();
						}

						ResetEnemy();
					}
				}
			}
		}

		if (other.gameObject.tag.Equals("DStarSurface"))
		{
			if (!exploding)
			{
				exploding = true;
				if (ExplodedTieF)
					Instantiate(ExplodedTieF, transform.position, transform.rotation);
				ResetEnemy();
			}
		}


		if (other.gameObject.tag.Equals("DSTurboLaser"))
		{
			if (!exploding)
			{
				exploding = true;
				if (ExplodedTieF)
					Instantiate(ExplodedTieF, transform.position, transform.rotation);
				ResetEnemy();
			}
		}
	}

	/// <summary>
	/// Picks a random x in -100..100, y in 10..70 and z around -400 to -450, then clears exploding
	/// and restores Life to 30 so the object can be reused.
	/// </summary>
	public virtual void ResetEnemy()
	{
		var pos = transform.position;
		pos.z = UnityEngine.Random.Range(-400f, -450f);
		transform.position = pos;
		var pos2 = transform.position;
		pos2.x = UnityEngine.Random.Range(-100f, 100f);
		transform.position = pos2;
		var pos3 = transform.position;
		pos3.y = UnityEngine.Random.Range(10f, 70f);
		transform.position = pos3;
		exploding = false;
		Life = 30;
	}


	public virtual void Main()
	{
	}
}
