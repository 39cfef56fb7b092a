/*
 * Controls a trench fighter that creeps forward, speeds up on one heading, and fires at its
 * target. Unlike the open-space fighters, it is destroyed rather than recycled once its 60 Life is
 * spent. Rams and contact with other fighters only show damage effects; red lasers are the only
 * source of Life loss and score.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptTrenchTie : MonoBehaviour
{
	public Transform DamageFX;
	public AudioClip DamageFXAudio;
	public Transform TieFighterLasers;
	public Transform ExplodedTieF;
	public Transform TieFighterLaserSocket;
	public AudioClip tieFighterLasers;
	public GameObject managerObject;
	public float TFshoot = 1;
	public Transform target;
	public bool playerAlive = true;
	public bool TrenchTieAlive = true;
	public float TrenchSpeed = 5.2F;
	public float Life = 60f;
	public Transform TTransform;

	public void Awake()
	{
		TTransform = transform;
	}

	public void Update()
	{
		TTransform.Translate(Vector3.forward * Time.deltaTime * TrenchSpeed);
		var tieRotate = TTransform.eulerAngles.y;
		// When yaw is between 156 and 240 degrees and z has reached -20, speed jumps to 90;
		// otherwise it is set to 5. The inspector value therefore only affects the first frame.
		if (tieRotate >= 156 && TTransform.position.z >= -20 && tieRotate <= 240)
			TrenchSpeed = 90;
		else
			TrenchSpeed = 5;

		// Keeps the fighter from sinking below y = -1.6.
		if (TTransform.position.y <= -1.6f)
		{
			var pos3 = TTransform.position;
			pos3.y = -1.6F;
			TTransform.position = pos3;
		}

		// There is no distance limit here, and the firing cone is wider (25 degrees) than in the
		// open-space fighters.
		if (target && Time.timeScale > 0)
		{
			var tgtDir = target.position - TTransform.position;
			var enemyDir = TTransform.forward;
			var angle = Vector3.Angle(tgtDir, enemyDir);
			if (angle < 25 && UnityEngine.Random.Range(0f, 100f) <= TFshoot)
			{
				Instantiate(TieFighterLasers, TieFighterLaserSocket.position, TieFighterLaserSocket.rotation);
				AudioSource.PlayClipAtPoint(tieFighterLasers, TTransform.position);
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (playerAlive)
		{
			if (other.gameObject.tag.Equals("Xwing"))
				if (DamageFX)
				{
					Instantiate(DamageFX, TTransform.position, TTransform.rotation);
					AudioSource.PlayClipAtPoint(DamageFXAudio, TTransform.position);
					var scriptManager =
						(SceneManager) managerObject.GetComponent(typeof (SceneManager));
					scriptManager.TrenchCollisionShield();
				}

			if (other.gameObject.tag.Equals("RedLasers"))
			{
				if (DamageFX)
				{
					Instantiate(DamageFX, TTransform.position, TTransform.rotation);
					AudioSource.PlayClipAtPoint(DamageFXAudio, TTransform.position);
				}

				// The 50 points are given on every hit, even without DamageFX. Starting at 60, the
				// sixth hit brings Life to 0 and Killed runs.
				SceneManager.score += 50;
				Life -= 10;
				if (Life <= 0)
				{
					SceneManager.score += 500;
					SceneManager.ties += 1;
					Killed();
				}
			}


			if (other.gameObject.tag.Equals("TieFighter"))
				if (DamageFX)
				{
					Instantiate(DamageFX, TTransform.position, TTransform.rotation);
					AudioSource.PlayClipAtPoint(DamageFXAudio, TTransform.position);
				}
		}
	}

	/// <summary>
	/// Places the fighter at a random x in -3..3, y in -1..4 and z around -180 to -200, and leaves
	/// Life unchanged.
	/// </summary>
	public virtual void ResetEnemy()
	{
		var pos = TTransform.position;
		pos.z = UnityEngine.Random.Range(-180f, -200f);
		TTransform.position = pos;
		var pos2 = TTransform.position;
		pos2.x = UnityEngine.Random.Range(-3f, 3f);
		TTransform.position = pos2;
		var pos3 = TTransform.position;
		pos3.y = UnityEngine.Random.Range(-1f, 4f);
		TTransform.position = pos3;
	}

	public virtual void Killed()
	{
		if (ExplodedTieF) Instantiate(ExplodedTieF, TTransform.position, TTransform.rotation);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
