[System.Serializable] public class scriptTrenchBarBack : UnityEngine.MonoBehaviour {
public UnityEngine.Transform TTransform;
public float reset;
public scriptTrenchBarBack()
{
reset = 0.05f;
}
public virtual void Awake()
{
TTransform = transform;
}
public virtual void Update()
{
// Frame-rate based movement, so z seldom lands exactly on -1: the pass scores on the frame
// the bar crosses it.
float lastZ = TTransform.position.z;
TTransform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 20);
if(TTransform.position.z > -36){}
else {ResetTrenchTurret();}
if(lastZ > -1 && TTransform.position.z <= -1 && scriptXwingTrench.playerAlive){SceneManager.score += 100;}
}
public virtual void ResetTrenchTurret()
{
// Respawn fires only when a 0 to 10 roll is at most `reset`: about 0.5% of frames at 0.05,
// effectively never at 0. Until then the bar keeps moving past -36.
if(UnityEngine.Random.Range((float)0, 10f) > reset){}
else {UnityEngine.Vector3 _temp_position44 = TTransform.position; float _temp_z44; _temp_position44.z = _temp_z44 = 80; TTransform.position = _temp_position44;}
}
public virtual void Main(){}
}
