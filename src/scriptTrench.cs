/// <summary>
/// Moves the segment back 20 units per second in physics steps; `stop` freezes it in place.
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
// At or below z -36 the segment jumps to z 95, so the corridor loops without spawning anything
// new.
if(TTransform.position.z > -36){}
else {ResetTrench();}}
}
public virtual void ResetTrench()
{
UnityEngine.Vector3 _temp_position42 = TTransform.position; float _temp_z42; _temp_position42.z = _temp_z42 = 95; TTransform.position = _temp_position42;
}
public virtual void Main(){}
}
