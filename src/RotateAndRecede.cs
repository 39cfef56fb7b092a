using UnityEngine;

[System.Serializable]
public class RotateAndRecede : MonoBehaviour {
		
	public RotateAndRecede() {
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Turns half a degree per second about world Y while drifting backward one unit per second.
	/// </summary>
	public virtual void Update()
	{
		((Transform) ((Component) this).transform).Rotate(
			((float) 0), 
			((float) -0.5f * Time.deltaTime), 
			((float) 0), 
			((Space) Space.World));
				
		((Transform) ((Component) this).transform).Translate(
			((Vector3) Vector3.back) 
				* Time.deltaTime
				* ((float) 1));
	}

	public virtual void Main() {}
}
