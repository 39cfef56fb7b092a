using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ScriptEXP : MonoBehaviour
{
	public float radius = 20.0f;
	public float power = 1600.0f;
	
	/// <summary>
	/// Runs once when the object starts, so the blast fires a single time.
	/// </summary>
	public virtual void Start()
	{
		// grab the gameobjects position
		Vector3 explosionPosition = transform.position;
		// init a collision array that stores all colliders in
		// sphere around post
		Collider[] colliders = Physics.OverlapSphere(explosionPosition,radius);
		foreach (Collider hit in colliders)
		{
			if (!hit)
			{
				continue;
			}
			if (hit.rigidbody)
			{
				// Upward modifier 6 lifts the push point, throwing bodies up as well as outward.
				hit.rigidbody.AddExplosionForce(power,explosionPosition,radius,6.0f);
			}
		}
	}
    public virtual void Main()
    {
    }
}
