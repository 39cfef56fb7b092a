/// <summary>
/// Moves a bar forward 20 units per second each frame. Past z -36 it may respawn at z 84, and
/// crossing z -1 while the player lives scores 100.
/// </summary>
[System.Serializable] public class scriptTrenchBarForward : UnityEngine.MonoBehaviour {
public UnityEngine.Transform TTransform;
public float reset;
public scriptTrenchBarForward()
{
reset = 0.05f;
}
public virtual void Awake()
{
TTransform = transform;
}
public virtual void Update()
{
float lastZ = TTransform.position.z;
TTransform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * 20);
// This runs on every frame that z stays at or below -36, so even the small chance eventually
// succeeds.
if(!(TTransform.position.z > -36)){ResetTrenchTurret();}
if(lastZ > -1 && TTransform.position.z <= -1 && scriptXwingTrench.playerAlive){SceneManager.score += 100;}
}
public virtual void ResetTrenchTurret()
{
if(!(UnityEngine.Random.Range(0, 10f) > reset)){UnityEngine.Vector3 position = TTransform.position; position.z = 84; TTransform.position = position;}
}
public virtual void Main(){}
}
