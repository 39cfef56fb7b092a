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
		if ((bool) ((UnityEngine.Object) target))
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position 
					- ((Component) ((Component) this).transform).position);
				((Component) this).transform.rotation = Quaternion.Slerp(
					((Component) ((Component) this).transform).rotation, 
					rotation, 
					Time.deltaTime * damping);
				
				// Clearing the x and z components keeps the turret turning only about its vertical
				// axis.
				float newX = (float)0;
				Quaternion xy = ((Component) this).transform.rotation;
				xy.x = newX;
				((Component) this).transform.rotation = xy;
				
				float newZ = (float)0;
				Quaternion xyz = ((Component) this).transform.rotation;
				xyz.z = newZ;
				((Component) this).transform.rotation = xyz;
			}
			else
			{
				((Component) this).transform.LookAt(target);
			}
		}
	}
		
	public virtual void Start()
	{
		// Renderers are collected once here, so children added later are not hidden by RendKiller.
		rendz = ((Component) this).gameObject.GetComponentsInChildren(typeof(Renderer));
		if ((bool) ((UnityEngine.Object) ((Component) this).rigidbody))
		{
			((Component) this).rigidbody.freezeRotation = true;
		}
	}

	public virtual void Update()
	{
		// There is about a 2% chance to fire each frame, so the firing rate rises with frame rate.
		if (Random.Range((float) 0, 100f) <= 2f)
		{
			Object.Instantiate((UnityEngine.Object) TurboLasers, TurboLaserSocket.position, TurboLaserSocket.rotation);
			AudioSource.PlayClipAtPoint( TurboLaserSound, ((Component) this).transform.position);
		}
	}
		
	public virtual void OnTriggerEnter(Collider other)
	{
		// Contact with an Xwing destroys the turret at once, whatever Life is left. This needs
		// explosion to be assigned.
		if (((Component) other).gameObject.tag == "Xwing" 
			&& (bool) ((UnityEngine.Object) this.explosion))
		{
			Object.Instantiate((UnityEngine.Object) this.destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			Object.Instantiate((UnityEngine.Object) explosion, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			AudioSource.PlayClipAtPoint( ExplosionAudio, ((Component) this).transform.position);
			Destroy(((Component) this).gameObject);
		}
		
		// Each RedLasers hit costs one Life. With the default of 2, the second hit destroys the
		// turret.
		if (((Component) other).gameObject.tag == "RedLasers"
			&& (bool) ((UnityEngine.Object) this.damageFX))
		{
			Object.Instantiate((UnityEngine.Object) damageFX, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
			AudioSource.PlayClipAtPoint( DamageAudio, ((Component) this).transform.position);
			Life--;
			
			if (Life <= 0)
			{
				// The turret's renderers are hidden before the wreck prefab is spawned in its
				// place.
				this.RendKiller();
				Object.Instantiate((UnityEngine.Object) destroyedTurret, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				Object.Instantiate((UnityEngine.Object) explosion, TurboLaserExpSocket.position, TurboLaserExpSocket.rotation);
				AudioSource.PlayClipAtPoint( ExplosionAudio, ((Component) this).transform.position);
				Destroy(((Component) this).gameObject);
			}
		}
	}
		
	public virtual void RendKiller()
	{
		// This toggles the flag rather than setting it, so a second call would show the renderers
		// again.
		rendOnOff = !rendOnOff;
		Component[] components = rendz;
		for (int i = 0; i < ((System.Array) components).Length; i++)
		{
			// Every entry is a Renderer, because Start collected only that type.
			Renderer rend = (Renderer) ((Renderer) components[i]);
			rend.enabled = rendOnOff;
		}
	}

	public virtual void Main() {}

}
