/*
 * Counts trigger hits from objects tagged TieFighter, starting at three, and removes the object in
 * the Update after the count reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class TieFighterShield : MonoBehaviour {
		
	public int shieldStrength;
		
		
	public TieFighterShield() {
		shieldStrength = 3;
	}
		
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "TieFighter")
		{
			shieldStrength--;
		}
	}

	public virtual void Update()
	{
		if (shieldStrength <= 0)
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main() {}
}
