/*
 * Turns a turret toward target, fires shots at random and destroys itself once it is rammed or has
 * taken enough hits. An Xwing contact ends it at once, while RedLasers hits spend Life; either way
 * a wreck and an explosion spawn at the explosion socket.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Look At")]
public class scriptDSTurboLaser : MonoBehaviour {
		
	public Transform target;

	public float damping;

	public bool smooth;
		
	public Transform TurboLasers;

	public Transform TurboLaserSocket;

	public Transform TurboLaserExpSocket;

	public AudioClip TurboLaserSound;

	public Transform explosion;

	public Transform damageFX;

	public Transform destroyedTurret;

	public AudioClip ExplosionAudio;

	public AudioClip DamageAudio;

	public GameObject managerObject;

	/// <summary>
	/// Starts at 2, so the second RedLasers hit destroys the turret.
	/// </summary>
	public int Life;

	public Component[] rendz;

	public bool rendOnOff;
		
		
	public scriptDSTurboLaser() {
		damping = 3f;
		smooth = true;
		Life = 2;
		rendOnOff = true;
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position 
					- transform.position);
				transform.rotation = Quaternion.Slerp(
					transform.rotation, 
					rotation, 
					Time.deltaTime * damping);
				
				// Zeroing x and then z leaves only y and w, a turn about the Y axis, so the turret
				// swivels without pitching or rolling.
				Quaternion xy = transform.rotation;
				xy.x = 0;
				transform.rotation = xy;
				
				Quaternion xyz = transform.rotation;
				xyz.z = 0;
				transform.rotation = xyz;
			}
			else
			{
				transform.LookAt(target);
			}
		}
	}
		
	public virtual void Start()
	{
		// Renderers are cached here for RendKiller, which depends on Start having run.
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void Update()
	{
		// This is about a 2% chance per frame, so the fire rate follows the frame rate: at 60
		// frames per second that is roughly 1.2 shots a second.
		if (Random.Range(0, 100f) <= 2f)
		{
			Object.Instantiate(TurboLasers, TurboLaserSocket.position, TurboLaserSocket.rotation);
			AudioSource.PlayClipAtPoint( TurboLaserSound, transform.position);
		}
	}
		
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Xwing" 
			&& this.explosion)
		{
			Object.Instantiate(this.destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			Object.Instantiate(explosion, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			AudioSource.PlayClipAtPoint( ExplosionAudio, transform.position);
			Destroy(gameObject);
		}
		
		// Destroy takes effect at the end of the frame, so this check still runs after an Xwing
		// hit.
		if (other.gameObject.tag == "RedLasers"
			&& this.damageFX)
		{
			Object.Instantiate(damageFX, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			AudioSource.PlayClipAtPoint( DamageAudio, transform.position);
			Life--;
			
			if (Life <= 0)
			{
				this.RendKiller();
				Object.Instantiate(destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				Object.Instantiate(explosion, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				AudioSource.PlayClipAtPoint( ExplosionAudio, transform.position);
				Destroy(gameObject);
			}
		}
	}
		
	public virtual void RendKiller()
	{
		// The flag flips before it is applied, so with rendOnOff starting true, the first call
		// hides every cached renderer.
		rendOnOff = !rendOnOff;
		for (int i = 0; i < rendz.Length; i++)
		{
			Renderer rend = (Renderer) rendz[i];
			rend.enabled = rendOnOff;
		}
	}

	public virtual void Main() {}

}
