/*
 * Mirrors the other intro rotator: it turns at 3.5 degrees per second for the last 2.2 s of each
 * 3-second cycle and at -3.5 before that.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptLevel1Intro1RotateL : MonoBehaviour
{
	public float RotationSpeed = -1f;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Time.time % 3 >= 0.8f)
		{
			RotationSpeed = 3.5f;
		}
		else
		{
			RotationSpeed = -3.5f;
		}
		transform.Rotate(0f, 0f, RotationSpeed * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
