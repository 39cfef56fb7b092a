using UnityEngine;

[System.Serializable]
public class RedLaser : MonoBehaviour
{
    public float redlaserAliveTime;
    public Transform damageFX;
    public Transform RLaserTransform;
    public AudioClip damageFXSound;

public RedLaser ()
{
    // Three seconds at 90 units per second gives the shot about 270 units of range.
    redlaserAliveTime = 3.0f;
			
}

public void Awake()
{
		// Cache the laser's transform
             RLaserTransform = transform;
}

 
public void Update()
{
        // Move the laser forward and destroy it after it's been alive for a while
        RLaserTransform.Translate(0, 0, 10 * Time.deltaTime * 9);
		Destroy(gameObject, redlaserAliveTime);

	
}

			
void OnTriggerEnter (Collider other) 
{
	// kill laser if it hits a Tie
	if(other.gameObject.tag == "TieFighter")
	{	
		Destroy (gameObject);
	}
		
	// kill laser if it hits a DStar turbo laser
	if(other.gameObject.tag == "DSTurboLaser")
	{	
		Destroy (gameObject);
	}

	// destroy the red laser + FX + sound
	if( other.gameObject.tag == "DeflectionTower")
	{
		// The effect and its sound play only when a damageFX prefab is assigned, but the shot is
		// removed either way.
		if(damageFX) {
			Instantiate(damageFX,transform.position,transform.rotation);
			AudioSource.PlayClipAtPoint(damageFXSound, transform.position);
		}
 		Destroy (gameObject);
	}
		
	// destroy the red laser + FX + sound
	if( other.gameObject.tag == "DStarSurface")
	{
		if(damageFX) {
			Instantiate(damageFX,transform.position,transform.rotation);
			AudioSource.PlayClipAtPoint(damageFXSound, transform.position);
		}
 		Destroy (gameObject);
	}
	
	// destroy the red laser + FX + sound
	if( other.gameObject.tag == "TrenchBar")
	{
		if(damageFX) {
			Instantiate(damageFX,transform.position,transform.rotation);
			AudioSource.PlayClipAtPoint(damageFXSound, transform.position);
		}
 		Destroy (gameObject);
	}			
}
}
