/// <summary>
/// Drifts the object forward along its local axis at 20 units per second each frame.
/// </summary>
[System.Serializable] public class scriptTrenchExplosion : UnityEngine.MonoBehaviour {
public virtual void Update()
{
transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * 20);
}
public virtual void Main(){}
}
