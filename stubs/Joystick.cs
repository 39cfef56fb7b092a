// Stand-in for the touch-pad script of the engine's mobile sample assets: not that script. It is
// fed by the host's touches inside its screen zone.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	/// <summary>The pad's area on screen, in pixels with the origin at the bottom left.</summary>
	public Rect touchZone;

	/// <summary>Where the finger is on the pad, each axis -1..1; zero with no finger on it.</summary>
	public new Vector2 position
	{
		get
		{
			foreach (Vector2 t in Input.touches.Values)
				if (touchZone.Contains(t))
					return new Vector2(Mathf.Clamp((t.x - touchZone.x) / touchZone.width * 2 - 1, -1, 1),
						Mathf.Clamp((t.y - touchZone.y) / touchZone.height * 2 - 1, -1, 1));
			return Vector2.zero;
		}
	}

	public bool IsFingerDown()
	{
		foreach (Vector2 t in Input.touches.Values)
			if (touchZone.Contains(t)) return true;
		return false;
	}
}
