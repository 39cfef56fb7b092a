/*
 * Plays a one-shot timed sequence: a fly-by clip after one second, a second clip one second later,
 * then after seven more seconds it spawns the exhaust port at its socket and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class scriptTrenchMFalcon : MonoBehaviour
{
	public AudioClip LetsBlowThis;
	public AudioClip MFalconByAudio;
	public Transform ExhaustPortSocket;
	public Transform ExhaustPort;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		AudioSource.PlayClipAtPoint(MFalconByAudio, transform.position);
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(LetsBlowThis, transform.position);
		yield return new WaitForSeconds(7);
		Instantiate(ExhaustPort, ExhaustPortSocket.position, ExhaustPortSocket.rotation);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
