using UnityEngine;

/// <summary>
/// The level-5 trench ship. It differs only in the two laser hits, which go through the manager's
/// level-5 methods, so a death there runs L5SubtractLife. Deriving keeps one component that answers
/// for both types and one static playerAlive for the trench objects.
/// </summary>
[System.Serializable]
public class scriptXwingTrench2 : scriptXwingTrench {

	public override void TieLaserHit (SceneManager manager) {
		manager.TrenchTieLaserHitShield2();
	}

	public override void TurboLaserHit (SceneManager manager) {
		manager.TrenchLaserHitShield2();
	}
}
