/// <summary>
/// Switches five trench bars between recycling and not recycling by writing their reset chance.
/// Start sets it to 0, StartTrenchBars restores 0.05, and StopTurrets zeroes one turret's reset the
/// same way.
/// </summary>
[System.Serializable] public class scriptTrenchBarControl : UnityEngine.MonoBehaviour {
public virtual void Start()
{
	// With reset at 0, a bar past z -36 practically never returns to the far end and just keeps
	// moving until StartTrenchBars runs.
	StopTrenchBars();
}

public UnityEngine.GameObject TurretObject;
public UnityEngine.GameObject TrenchObject1;
public UnityEngine.GameObject TrenchObject2;
public UnityEngine.GameObject TrenchObject3;
public UnityEngine.GameObject TrenchObject4;
public UnityEngine.GameObject TrenchObject5;
public virtual void StopTurrets()
{
// If the object lacks this component, the cast yields null and the next line throws.
scriptDSTurretTrench turret = (scriptDSTurretTrench)TurretObject.GetComponent(typeof(scriptDSTurretTrench));
turret.reset = 0;
}
public virtual void StopTrenchBars()
{
scriptTrenchBarForward bar1 = (scriptTrenchBarForward)TrenchObject1.GetComponent(typeof(scriptTrenchBarForward));
bar1.reset = 0;
scriptTrenchBarForward bar2 = (scriptTrenchBarForward)TrenchObject2.GetComponent(typeof(scriptTrenchBarForward));
bar2.reset = 0;
// Slots 3 and 4 must hold the backward-moving bar script, while slots 1, 2 and 5 hold the forward
// one.
scriptTrenchBarBack bar3 = (scriptTrenchBarBack)TrenchObject3.GetComponent(typeof(scriptTrenchBarBack));
bar3.reset = 0;
scriptTrenchBarBack bar4 = (scriptTrenchBarBack)TrenchObject4.GetComponent(typeof(scriptTrenchBarBack));
bar4.reset = 0;
scriptTrenchBarForward bar5 = (scriptTrenchBarForward)TrenchObject5.GetComponent(typeof(scriptTrenchBarForward));
bar5.reset = 0;
}
public virtual void StartTrenchBars()
{
scriptTrenchBarForward bar1 = (scriptTrenchBarForward)TrenchObject1.GetComponent(typeof(scriptTrenchBarForward));
// This matches the bars' constructor default: a roll from 0 to 10 lands at or below 0.05 about
// once in 200 calls.
bar1.reset = 0.05f;
scriptTrenchBarForward bar2 = (scriptTrenchBarForward)TrenchObject2.GetComponent(typeof(scriptTrenchBarForward));
bar2.reset = 0.05f;
scriptTrenchBarBack bar3 = (scriptTrenchBarBack)TrenchObject3.GetComponent(typeof(scriptTrenchBarBack));
bar3.reset = 0.05f;
scriptTrenchBarBack bar4 = (scriptTrenchBarBack)TrenchObject4.GetComponent(typeof(scriptTrenchBarBack));
bar4.reset = 0.05f;
scriptTrenchBarForward bar5 = (scriptTrenchBarForward)TrenchObject5.GetComponent(typeof(scriptTrenchBarForward));
bar5.reset = 0.05f;
}
public virtual void Main(){}
}
