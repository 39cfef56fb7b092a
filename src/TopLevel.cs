/*
 * Component with a public integer ID and a parent Transform, and no behavior.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class TopLevel : MonoBehaviour
{
	public int originalObjectsID;
	public Transform parentS;
}
