/*
 * Each frame turns the object about the world Y axis and slides it backward along its own axis at
 * one unit per second.
 */
using UnityEngine;

[System.Serializable]
public class RotateAndRecede : MonoBehaviour {
		
	public RotateAndRecede() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(
			0, 
			-0.5f * Time.deltaTime, 
			0, 
			Space.World);
				
		transform.Translate(
			Vector3.back 
				* Time.deltaTime
				* 1);
	}

	public virtual void Main() {}
}
