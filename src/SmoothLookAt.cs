using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour {
		
	public Transform target;

	public Transform avoid1;

	public Transform avoid2;

	public float damping;

	public bool smooth;
		
		
	public SmoothLookAt() {
		damping = 6f;
		smooth = true;
	}

	public virtual void LateUpdate()
	{
		Quaternion tempRot = transform.rotation;
		Quaternion rotationAvoid1;
				
		// Nothing turns unless a target is set and smoothing is on.
		if (target && smooth)
		{
			// The aim toward the target is refreshed only at z of 20 or more, and then on roughly
			// 15% of frames; on the others the ship holds its rotation.
			if (!(transform.position.z < 20) && Random.Range(0, 10f) <= 1.5f)
			{
				
				tempRot = Quaternion.LookRotation(target.position - transform.position);
				
			}
			
			transform.rotation = Quaternion.Slerp(transform.rotation, tempRot, Time.deltaTime * damping);
			
			rotationAvoid1 = transform.rotation;
			
			// At z of 10 or less, on roughly 89% of frames, the ship turns toward avoid1, so
			// avoid1 must be assigned.
			if (!(transform.position.z > 10) && Random.Range(0, 10f) <= 8.9f)
			{
				
				rotationAvoid1 = Quaternion.LookRotation(avoid1.position - transform.position);
				
			}

			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAvoid1, Time.deltaTime * damping);
		}
	}

	public virtual void Start()
	{
		// Freezing physics rotation keeps collisions from fighting the scripted steering.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void Main() {}
}
