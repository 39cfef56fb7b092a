/*
 * Shows one entry of Models at a time based on the main camera's distance. Start hides them all,
 * and each Update recomputes the stage and calls SetLOD only when it changes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class scriptLOD : MonoBehaviour
{
	public float[] Distances;

	public GameObject[] Models;

	/// <summary>
	/// Starts below any valid stage, so the first Update always calls SetLOD.
	/// </summary>
	private int current = -2;

	public virtual void Start()
	{
		for (int i = 0; i < Models.Length; i++)
		{
			Models[i].SetActiveRecursively(false);
		}
	}

	public virtual void Update()
	{
		float distance = Vector3.Distance(Camera.main.transform.position, transform.position);
		int stage = -1;
		// Stage is the first index whose threshold exceeds the distance, or Distances.Length if
		// none does, so Models needs one extra entry; with {50,100}, a distance of 120 gives 2.
		for (int i = 0; i < Distances.Length; i++)
		{
			if (!(distance >= Distances[i]))
			{
				stage = i;
				i = Distances.Length;
			}
		}
		if (stage == -1)
		{
			stage = Distances.Length;
		}
		if (current != stage)
		{
			SetLOD(stage);
		}
	}

	public virtual void SetLOD(object stage)
	{
		Models[RuntimeServices.UnboxInt32(stage)].SetActiveRecursively(true);
		if (current >= 0)
		{
			Models[current].SetActiveRecursively(false);
		}
		current = RuntimeServices.UnboxInt32(stage);
	}

	public virtual void Main()
	{
	}
}
