/// <summary>
/// Makes the object trail its target like a follow camera. Each LateUpdate it eases its yaw and
/// height toward the target's, then places itself distance units behind the target along the eased
/// yaw.
/// </summary>
[System.Serializable] public class scriptTrenchTieAI : UnityEngine.MonoBehaviour {
public UnityEngine.Transform target;
public float distance;
public float height;
public float heightDamping;
public float rotationDamping;
public scriptTrenchTieAI()
{
distance = 10f;
height = 5f;
heightDamping = 2f;
rotationDamping = 3f;
}
public virtual void LateUpdate()
{
// With no target the object stays where it is.
if(!target){return;}
var wantedRotationAngle = target.eulerAngles.y;
var wantedHeight = target.position.y + height;
var currentRotationAngle = transform.eulerAngles.y;
var currentHeight = transform.position.y;
// Damping times deltaTime is the lerp fraction: at 60 fps, rotationDamping 3 closes 5% of the yaw
// gap per frame.
currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * UnityEngine.Time.deltaTime);
currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, heightDamping * UnityEngine.Time.deltaTime);
var currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
transform.position = target.position;
transform.position -= currentRotation * UnityEngine.Vector3.forward * distance;
// The eased height overrides the y taken from the target position.
var position = transform.position; position.y = currentHeight; transform.position = position;
}
public virtual void Main(){}
}
