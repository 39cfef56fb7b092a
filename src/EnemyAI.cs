/*
 * Each frame, sets isChasing when the first object tagged Player is within seeDistance of this
 * object.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class EnemyAI : MonoBehaviour
{
    public bool isChasing;
    public float seeDistance = 50;
    public virtual void Start()
    {
    }
	
	public virtual void Update()
	{
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		// With no ship tagged Player left, there is nothing to chase.
		if (players.Length == 0) { isChasing = false; return; }
		
		// Only this first match is measured, and any other players are ignored.
		GameObject player = players[0];
		
		float distance = Vector3.Distance(player.transform.position, transform.position);
		// The comparison is strict, so at exactly 50 units (the default) isChasing stays false.
		if (distance < seeDistance)
		{
			isChasing = true;
		}
		else
		{
			isChasing = false;
		}
	}
    public virtual void Main()
    {
    }
}
