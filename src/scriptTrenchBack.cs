/// <summary>
/// Moves this piece along its local forward axis at 20 units per second per physics step unless
/// stopped, and snaps it to z 95 when world z reaches -36.
/// </summary>
[System.Serializable] public class scriptTrenchBack : UnityEngine.MonoBehaviour {
public UnityEngine.Transform TTransform;
public bool stop;
public virtual void Awake()
{
TTransform = transform;
}
public virtual void FixedUpdate()
{
if(!stop){TTransform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.fixedDeltaTime * 20);
// The wrap only happens if forward motion carries world z down to -36.
if(!(TTransform.position.z > -36)){ResetTrench();}}
}
public virtual void ResetTrench()
{
UnityEngine.Vector3 position = TTransform.position; position.z = 95; TTransform.position = position;
}
public virtual void Main(){}
}
