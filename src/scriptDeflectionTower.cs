/*
 * Counts RedLasers hits on a deflection tower and adds 30 to the score for each. On the 40th hit
 * it notifies the SceneManager on managerObject, spawns the destroyed-tower prefab in its place
 * and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptDeflectionTower : MonoBehaviour
{
	#pragma warning disable 0649
	public Transform destroyedTower;
	public GameObject managerObject;
	#pragma warning restore 0649
	
	public int DTowerLife = 40;
	
	public virtual void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "RedLasers") 
		{
			DTowerLife -= 1;
			SceneManager.score += 30;	
			
			if(DTowerLife == 0)
			{
				var manager = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
				manager.DTowerKilled();								
				Instantiate(destroyedTower, transform.position, transform.rotation);	
				Destroy(transform.gameObject);			
			}			
		}
	}
	
	public virtual void Main()
	{
	}
}
