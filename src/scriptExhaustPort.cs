/*
 * Runs a two-second sequence once the exhaust port appears. After one second it plays the ObiWan
 * clip, turns on proton torpedoes on the X-wing found by tag and spawns PortDist at its socket.
 * After another second it stops the M5 music and spawns the torpedo alert and the ObiWanMusic
 * object.
 */
using System.Collections;
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class scriptExhaustPort : MonoBehaviour
{
	#pragma warning disable 0649
	public AudioClip ObiWan;
	public GameObject XwingObject;
	public Transform ProtonTorpAlert;
	public Transform ObiWanMusic;
	public Transform PortDist;
	public Transform PortDistSocket;
	#pragma warning restore 0649

	public virtual IEnumerator Start () 
	{
		yield return new WaitForSeconds(1);
		AudioSource.PlayClipAtPoint(ObiWan, transform.position);

		var XwingObject = GameObject.FindWithTag("Xwing");	
		scriptXwingTrench Xwing = (scriptXwingTrench)XwingObject.GetComponent(typeof(scriptXwingTrench));
		Xwing.ProtonTorp = true;			
		Instantiate(PortDist, PortDistSocket.position, PortDistSocket.rotation);	
		
		yield return new WaitForSeconds(1);
		var M5MusicObject = GameObject.FindWithTag("M5Music");
		var Music = (scriptM5Music)M5MusicObject.GetComponent(typeof(scriptM5Music));
		Music.Destroy();
		
		Instantiate(ProtonTorpAlert, transform.position, transform.rotation);
		Instantiate(ObiWanMusic, transform.position, transform.rotation);		
	}
	
	public virtual void Main()
	{
	}
}
