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
if(!(TTransform.position.z > -36)){ResetTrenchTurret();}
if(lastZ > -1 && TTransform.position.z <= -1 && scriptXwingTrench.playerAlive){SceneManager.score += 100;}
}
public virtual void ResetTrenchTurret()
{
// Respawn fires only when a 0 to 10 roll is at most `reset`: about 0.5% of frames at 0.05,
// effectively never at 0. Until then the bar keeps moving past -36.
if(!(UnityEngine.Random.Range(0, 10f) > reset)){UnityEngine.Vector3 position = TTransform.position; position.z = 80; TTransform.position = position;}
}
public virtual void Main(){}
}
