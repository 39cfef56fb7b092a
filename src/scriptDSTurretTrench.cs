/*
 * Moves a trench turret toward negative z each frame and, once it reaches z = -36, gives it a
 * small chance each frame to come back at z = 96 with full life. Hits from objects tagged
 * RedLasers use up its life. A collision with the X-wing destroys it at once, but only while the
 * static player flag is set. Either kind of kill adds 100 to SceneManager.score, counts one turret
 * and parks the turret at z = -36, so the respawn roll takes over from there.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptDSTurretTrench : MonoBehaviour
{
	#pragma warning disable 0649
	public Transform TurboLaserExpSocket;
	public Transform damageFX;
	public Transform destroyedTurret;
	public AudioClip DamageAudio;

	public int Life = 2;
	public bool playerAlive = true;
	public Transform TTransform;
	#pragma warning restore 0649
	public float reset = 0.03F;
	
	public virtual void Awake()
	{
		TTransform = transform;
	}
	
	public virtual void Update()
	{	
		// Translate works in local space by default, so this moves 20 units per second along the
		// turret's own back axis, while the check below reads world z.
		TTransform.Translate(Vector3.back * Time.deltaTime * 20);	
		if(TTransform.position.z <= -36) ResetTrenchTurret();
	}
	
	public virtual void ResetTrenchTurret()
	{
		// Range(0, 10) against 0.03 gives about a 0.3% chance per frame to jump back to z = 96,
		// where it again takes two laser hits.
		if(UnityEngine.Random.Range(0,10.0f) <= reset)
		{
			Life = 2;
			transform.position = new Vector3(transform.position.x, transform.position.y, 96.0f);
		}
	}

	public virtual void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Xwing")
		{
			// Reads the static flag on scriptXwingTrench.
			playerAlive = scriptXwingTrench.playerAlive;
			if(playerAlive && destroyedTurret)
			{
				Instantiate(destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				SceneManager.turrets += 1;
				SceneManager.score += 100;
				transform.position  = new Vector3(transform.position.x, transform.position.y, -36.0f);
			}
		}
		// A hit only does damage when damageFX is assigned; with Life starting at 2, the second
		// hit takes the kill branch.
		if(other.gameObject.tag == "RedLasers" && damageFX)
		{
			Instantiate(damageFX, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);		
			AudioSource.PlayClipAtPoint(DamageAudio, TTransform.position);
			Life--;
			if(Life <= 0)			
			{						
				if(destroyedTurret)
				{
					Instantiate(destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);			
				}
				SceneManager.score += 100;
				SceneManager.turrets += 1;
				transform.position  = new Vector3(transform.position.x, transform.position.y, -36.0f);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
