/// <summary>
/// Scrolls this trench piece along its local back axis at 20 units per second each physics step
/// unless stop is set, snapping it back to z 95 once z reaches -36.
/// </summary>
[System.Serializable] public class scriptTrench : UnityEngine.MonoBehaviour {
public UnityEngine.Transform TTransform;
public bool stop;
public virtual void Awake()
{
TTransform = transform;
}
public virtual void FixedUpdate()
{
if(!stop){TTransform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.fixedDeltaTime * 20);
// The wrap keeps x and y, so z -36.3 becomes 95.
if(!(TTransform.position.z > -36)){ResetTrench();}}
}
public virtual void ResetTrench()
{
UnityEngine.Vector3 position = TTransform.position; position.z = 95; TTransform.position = position;
}
public virtual void Main(){}
}
