/*
 * Flashes a yellow tower-mission prompt at screen centre during the first half of each second, and
 * destroys its own object six seconds after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptMission1Alert : MonoBehaviour
{
	public Font Franklin;

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(gameObject, 6f);
	}

	public virtual void OnGUI()
	{
		GUI.skin.font = Franklin;
		GUI.color = Color.yellow;
		if (!(Time.time % 1 >= 0.5f))
		{
			GUI.Label(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 22.5f, 500f, 45f), "Destroy The Deflection Towers!");
		}
	}

	public virtual void Main()
	{
	}
}
