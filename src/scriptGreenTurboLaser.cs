/*
 * Moves a green laser forward and destroys it when it hits a deflection tower or a trench bar, or
 * the X-wing while scriptXwingOpen reports the player alive.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptGreenTurboLaser : MonoBehaviour
{
	public float greenlaserAliveTime = 2.0F;
	public bool playerAlive = true;
	public Transform TLaserTransform;
	
	public virtual void Awake()
	{
		TLaserTransform = transform;
	}
	
	public virtual void Update()
	{	
		// 2 * 80 gives 160 units per second along the laser's local z axis.
		TLaserTransform.Translate(0,0,2 * Time.deltaTime * 80);	
		Destroy (transform.gameObject, greenlaserAliveTime);
	}
	
	public virtual void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Xwing")
		{
			playerAlive = scriptXwingOpen.playerAlive;
			if(playerAlive) Destroy(transform.gameObject);
		}
		if(other.gameObject.tag == "DeflectionTower")
		{
			Destroy(transform.gameObject);	
		}
		if(other.gameObject.tag == "TrenchBar")
		{
			Destroy(transform.gameObject);	
		}
	}
	
	public virtual void Main()
	{
	}
}
