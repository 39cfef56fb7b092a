using UnityEngine;

[System.Serializable]
public class GreenLaser : MonoBehaviour
{
    public float greenlaserAliveTime;
    public bool playerAlive;
    public Transform ILaserTransform;

/// <summary>
/// Defaults only; values saved in the scene or prefab replace them.
/// </summary>
public GreenLaser ()
{
    greenlaserAliveTime = 4.0f;
    playerAlive = true;		
			
}

 
public void Awake()
{
		// Cache the laser's transform
             ILaserTransform = transform;
       
}
 
public void Update()
{
        // Move the laser forward and destroy it after it's been alive for a while
        ILaserTransform.Translate(0, 0, 2 * Time.deltaTime * 40);
        
		Destroy(gameObject, greenlaserAliveTime);
}

void OnTriggerEnter (Collider other) 
{
    if(other.gameObject.tag == "Xwing")
    {
		 playerAlive = scriptXwingTrench.playerAlive;
		 // While the X-wing's player is not alive, the shot passes through it.
		 if(playerAlive)
		 {
		 	 Destroy (gameObject);
		 }
	}

	 // destroy the ties laser if it hits a Y=wing			
	if(other.gameObject.tag == "Ywing")
	{	
 		Destroy (gameObject);
	}	
		
}
}
