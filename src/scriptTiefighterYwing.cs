/*
 * Runs the same recycled enemy fighter as the plain variant, with two differences: it only fires
 * while YwingAlive is set, and every reset is reported to the scene manager. It flies forward at
 * 17 units per second and loses Life from rams and red lasers. When Life runs out, or when it
 * touches the station surface or turbolasers, it spawns an explosion and goes through ResetEnemy,
 * which calls YwingTFKilled and then moves the fighter back to a random start point.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptTiefighterYwing : MonoBehaviour
{
	public float TieFighterSpeed = 0.1F;
	public float Life = 30f;
	public Transform DamageFX;
	public Transform TieFighterLasers;
	public Transform ExplodedTieF;
	public Transform TieFighterLaserSocket;
	public AudioClip tieFighterLasers;
	public AudioClip DamageFXAudio;
	public GameObject managerObject;
	public GameObject YwingObject;
	public float TFshoot = 1;
	public Transform target;
	public bool playerAlive = true;
	public bool YwingAlive = true;
	public float YwingTFS = 6;
	public Transform TTransform;
	public bool exploding;
	private float nextFire = 0.0f;

	public void Awake()
	{
		TTransform = transform;
	}

	public void Update()
	{
		TTransform.Translate(Vector3.forward * Time.deltaTime * 17);
		// Besides the 50-unit range and the 15-degree cone, firing stops once YwingAlive is
		// cleared. The shot sound plays at the laser socket.
		if (target && YwingAlive && Time.timeScale > 0)
			if (Vector3.Distance(TTransform.position, target.position) < 50)
			{
				var tgtDir = target.position - TTransform.position;
				var enemyDir = TTransform.forward;
				var angle = Vector3.Angle(tgtDir, enemyDir);
				if (angle < 15)
					if (UnityEngine.Random.Range(0f, 100f) <= TFshoot)
					{
						Instantiate(TieFighterLasers, TieFighterLaserSocket.position, TieFighterLaserSocket.rotation);
						AudioSource.PlayClipAtPoint(tieFighterLasers, TieFighterLaserSocket.position);
					}
			}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Ram and laser hits count only while playerAlive is set; surface and turbolaser contacts
		// are handled regardless.
		if (playerAlive)
		{
			if (other.gameObject.tag.Equals("Xwing"))
			{
				if (!exploding)
				{
					if (DamageFX)
					{
						Instantiate(DamageFX, TTransform.position, TTransform.rotation);
						AudioSource.PlayClipAtPoint(DamageFXAudio, TTransform.position);
						var scriptManager =
							(SceneManager) managerObject.GetComponent(typeof (SceneManager));
						scriptManager.CollisionShield();
					}

					// Each ram costs 15 Life, so 30 goes to 15 and then to 0. CollisionShield is
					// called on every ram where DamageFX is assigned.
					Life -= 15;
					if (Life <= 0)
					{
						exploding = true;
						if (ExplodedTieF)
							Instantiate(ExplodedTieF, TTransform.position, TTransform.rotation);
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
						Instantiate(DamageFX, TTransform.position, TTransform.rotation);
						AudioSource.PlayClipAtPoint(DamageFXAudio, TTransform.position);
					}

					// Laser hits give no per-hit score here. The third hit takes Life from 30 to 0
					// and adds a tie and 500 points, but only when ExplodedTieF is assigned.
					Life -= 10;
					if (Life <= 0)
					{
						exploding = true;
						if (ExplodedTieF)
						{
							Instantiate(ExplodedTieF, TTransform.position, TTransform.rotation);
							SceneManager.ties += 1;
							SceneManager.score += 500;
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
					Instantiate(ExplodedTieF, TTransform.position, TTransform.rotation);
				ResetEnemy();
			}
		}


		if (other.gameObject.tag.Equals("DSTurboLaser"))
		{
			if (!exploding)
			{
				exploding = true;
				if (ExplodedTieF)
					Instantiate(ExplodedTieF, TTransform.position, TTransform.rotation);
				ResetEnemy();
			}
		}
	}

	/// <summary>
	/// YwingTFKilled runs on every reset, including crashes into the surface that scored nothing.
	/// Life then returns to 30 and exploding is cleared so the fighter is reused.
	/// </summary>
	public virtual void ResetEnemy()
	{
		var scriptManager =
			(SceneManager) managerObject.GetComponent(typeof (SceneManager));
		scriptManager.YwingTFKilled();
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
