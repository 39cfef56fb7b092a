/*
 * Checks the open-space levels, intro and ending cinematics, enemies, defences, lasers, explosions
 * and presentation in play mode. Gameplay cases load through NewGame and get past the opening
 * sweep with PastSweep before acting. Cinematics use Load, sometimes through Cinematic, which
 * holds back the caption script. Each case then advances time with Run or Step and checks scene
 * objects, the SceneManager statics and the sound names collected in Host.Sounds. Several timings
 * are bracketed by two checks: Run(11.9f) then Run(0.2f) pins a scene change between 13.9 s and
 * 14.1 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>Jobs 4 and 15-21: intro moves, fighters, defences, lasers, Y-wings, explosions,
/// camera and presentation, mesh data.</summary>
public class WorldTests : Play
{
	/// <summary>
	/// The player's red laser prefab, read from the X-wing's scriptXwingOpen, serves as the shot
	/// for HitWith and as a spawnable laser.
	/// </summary>
	static Transform RedLaser => Get<scriptXwingOpen>("Xwing").xwinglasers;

	/// <summary>Loads an intro with its caption script held back, so the camera's own timeline runs.</summary>
	static void Cinematic(string scene)
	{
		Load(scene);
		Get<MonoBehaviour>("Caption").enabled = false;
	}

	[Fact]
	public void Level1IntroCameraDescendsAndLoadsLevel1At14Seconds()
	{
		Cinematic("Level1Intro");
		Run(2);
		// After 2 s the camera is expected at height 2.5.
		Assert.Equal(2.5f, Find("Main Camera").transform.position.y, 1);
		Run(11.9f);
		Assert.Equal("Level1Intro", Scene);
		Run(0.2f);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void Level2IntroCamerasCueTheirSoundsAndLoadLevel2At14Seconds()
	{
		Cinematic("Level2Intro");
		Run(2.05f);
		// Comparing the whole sequence checks both the order of the cues and that nothing else
		// sounded in the first 2.05 s.
		Assert.Equal(new[] { "XwingFlyby", "PickUp" }, Host.Sounds);
		Run(5);
		Assert.Null(Find("CameraA"));
		Assert.Null(Find("Xwing"));
		Run(3);
		Assert.Equal(new[] { "XwingFlyby", "PickUp", "FightersComing", "TieFlyby" }, Host.Sounds);
		Run(4);
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void Level3IntroCamerasCueTheirSoundsAndLoadLevel3At15Seconds()
	{
		Cinematic("Level3Intro");
		Run(6.05f);
		Assert.Equal(new[] { "GotOne", "Hit" }, Host.Sounds);
		Run(1);
		Assert.Null(Find("CameraA"));
		// Timeline traced: 6.05 + 1 + 7.8 = 14.85 s still in the intro; 0.2 s later (15.05 s)
		// Level3 is loaded.
		Run(7.8f);
		Assert.Equal("Level3Intro", Scene);
		Run(0.2f);
		Assert.Equal("Level3", Scene);
	}

	[Fact]
	public void Level4IntroEnablesTheMainCameraWhichCuesAndLoadsLevel4()
	{
		Cinematic("Level4Intro");
		Run(3.1f);
		// MainCam appears between 3.1 s and 3.3 s, and IntroCam is gone by 3.7 s.
		Assert.Null(Find("MainCam"));
		Run(0.2f);
		Assert.NotNull(Find("MainCam"));
		Run(0.4f);
		Assert.Null(Find("IntroCam"));
		Run(3);
		// Three XwingBy cues are expected by 6.7 s, and Level4 loads by 11.4 s.
		Assert.Equal(3, Host.Sounds.Count(s => s == "XwingBy"));
		Run(4.7f);
		Assert.Equal("Level4", Scene);
	}

	[Fact]
	public void Level5IntroCamerasCueTheirSoundsAndTheShipLeaves()
	{
		Cinematic("Level5Intro");
		Run(6.1f);
		Assert.Null(Find("CameraA"));
		Assert.NotNull(Find("Xwing"));
		Run(1);
		Assert.Equal(new[] { "Stabilize", "TakeThem" }, Host.Sounds);
		Assert.Null(Find("Xwing"));
	}

	[Fact]
	public void EndingCamerasCueTheFlybysAndLoadTheFinalScoreAt34Seconds()
	{
		Load("Level5Ending");
		Run(14.1f);
		Assert.Null(Find("EndingCamera"));
		Run(1.5f);
		Assert.Equal(2, Host.Sounds.Count(s => s == "ShipFlyby"));
		// 14.1 + 1.5 + 18.3 = 33.9 s is still the ending; by 34.1 s the score screen is loaded.
		Run(18.3f);
		Assert.Equal("Level5Ending", Scene);
		Run(0.2f);
		Assert.Equal("Level5Score", Scene);
	}

	[Fact]
	public void IntroShipsMoveAndRock()
	{
		Load("Level1Intro");
		Run(1);
		// Positions after one second give each intro ship's drift from its start, for example the
		// Death Star at z 201.
		Assert.Equal(2.5f, Find("XwingLeader").transform.position.z, 1);
		Assert.Equal(0.5f, Find("XwingFlat").transform.position.y, 1);
		Assert.Equal(-4, Find("Escort1").transform.position.z, 1);
		Assert.Equal(0, Find("Escort2").transform.position.z, 1);
		Assert.Equal(201, Find("DeathStar").transform.position.z, 1);
		// +3.5 degrees a second for the first 0.8 s, then -3.5.
		Assert.InRange(Find("WingmanRight").transform.eulerAngles.z, 1.9, 2.1);
		// eulerAngles reports angles in 0 to 360, so a roll of -2 degrees reads as 358.
		Assert.InRange(Find("WingmanLeft").transform.eulerAngles.z, 357.9, 358.1);
		Load("Level4Intro");
		Run(1);
		Vector3 p = Find("Xwing").transform.position;
		// The Level4 intro ship must be ahead (z over 15) yet within 25 of the origin after a
		// second.
		Assert.True(p.z > 15 && p.magnitude < 25);
	}

	[Fact]
	public void FighterFliesAndFiresOnlyAtATargetInRangeAhead()
	{
		NewGame("Level1");
		PastSweep();
		GameObject tie = Find("TieFighter4"), ship = Find("Xwing");
		var ai = tie.GetComponent<scriptTiefighter>();
		float z = tie.transform.position.z;
		Run(1);
		// A fighter flies 17 along z per second.
		Assert.Equal(z + 17, tie.transform.position.z, 1);
		ai.TFshoot = 100;
		int before = Tagged("GreenLaser");
		// Placed 60 behind the ship the fighter holds fire; at 30 behind it fires one green laser;
		// turned 20 degrees about y it fires no more.
		tie.transform.position = ship.transform.position + new Vector3(0, 0, -60);
		Step();
		Assert.Equal(before, Tagged("GreenLaser"));
		tie.transform.position = ship.transform.position + new Vector3(0, 0, -30);
		Step();
		Assert.Equal(before + 1, Tagged("GreenLaser"));
		tie.transform.rotation = Quaternion.Euler(0, 20, 0);
		Step();
		Assert.Equal(before + 1, Tagged("GreenLaser"));
	}

	[Theory]
	[InlineData(true, 650, 1)]
	[InlineData(false, 0, 0)]
	public void FighterScoresHitsAndKillsOnlyWithItsPrefabsAndResetsBehindTheField(bool prefabs, int score, int ties)
	{
		NewGame("Level2");
		PastSweep();
		GameObject tie = Find("TieFighter1");
		var ai = tie.GetComponent<scriptTiefighter>();
		// Without the damage and wreck prefabs, hits neither score nor count a kill, yet the
		// fighter still resets with its life restored to 30.
		if (!prefabs) ai.DamageFX = ai.ExplodedTieF = null;
		// With prefabs, three hits score 650 and one tie.
		for (int i = 0; i < 3; i++) HitWith(RedLaser, tie);
		Assert.Equal((score, ties), (SceneManager.score, SceneManager.ties));
		Assert.InRange(tie.transform.position.z, -450, -400);
		Assert.Equal(30, ai.Life);
		float z = tie.transform.position.z;
		Run(1);
		Assert.Equal(z + 17, tie.transform.position.z, 1);
		// Only a kill with prefabs lowers the squadron count, 16 to 15.
		Assert.Equal(prefabs ? 15 : 16, SceneManager.TieSquadronRemaining);
	}

	[Fact]
	public void RammingFighterCostsTheShieldAndHalfItsLife()
	{
		NewGame("Level1");
		PastSweep();
		GameObject tie = Find("TieFighter4");
		tie.transform.position = Find("Xwing").transform.position;
		Step();
		// Ramming costs the ship 30 shield (200 to 170) and halves the fighter's life from 30 to
		// 15.
		Assert.Equal((170, 15f), (SceneManager.shield, tie.GetComponent<scriptTiefighter>().Life));
	}

	[Fact]
	public void YwingAttackerFiresAtItsYwingReportsEveryResetAndStopsOnceItIsGone()
	{
		NewGame("Level3");
		PastSweep();
		GameObject tie = Find("TieFighter1"), ywing = Find("Ywing1");
		var ai = tie.GetComponent<scriptTiefighterYwing>();
		ai.TFshoot = 100;
		int before = Tagged("GreenLaser");
		Step();
		// With TFshoot at 100 the Y-wing attacker fires a green laser on the very next step.
		Assert.Equal(before + 1, Tagged("GreenLaser"));
		for (int i = 0; i < 3; i++) HitWith(RedLaser, tie);
		// A kill scores 500 and one tie, and YwingTFS reads 5.
		Assert.Equal((500, 1, 5f), (SceneManager.score, SceneManager.ties, SceneManager.YwingTFS));
		// With YwingAlive false, the fighter is expected to hold fire even when placed 30 behind
		// the Y-wing.
		ai.YwingAlive = false;
		tie.transform.position = ywing.transform.position + new Vector3(0, 0, -30);
		before = Tagged("GreenLaser");
		Step();
		Assert.Equal(before, Tagged("GreenLaser"));
		// Level3 is build index 9, where the player's death reaches the Y-wing attackers.
		Get<scriptXwingOpen>("Xwing").ResetXwing();
		Step();
		// The X-wing reset is expected to reach the attacker within one step and clear its
		// playerAlive flag.
		Assert.False(ai.playerAlive);
	}

	[Fact]
	public void ChasingFighterSeesThePlayerWithinItsDistance()
	{
		NewGame("Level2");
		PastSweep();
		var ai = Get<EnemyAI>("TieFighter6");
		// Starting 60 ahead of the ship the chaser does not chase; at 40 ahead it does, so its
		// reach lies between the two.
		Find("TieFighter6").transform.position = Find("XwingKeyboard").transform.position + new Vector3(0, 0, 60);
		Step();
		Assert.False(ai.isChasing);
		Find("TieFighter6").transform.position -= new Vector3(0, 0, 20);
		Step();
		Assert.True(ai.isChasing);
		Object.Destroy(Find("XwingKeyboard"));
		// Two steps are taken because Object.Destroy removes the ship only after the frame it is
		// called in.
		Step();
		Step();
		Assert.False(ai.isChasing);
	}

	[Fact]
	public void TowerTakesFortyHitsScoringEachAndReportsItsKill()
	{
		NewGame("Level1");
		PastSweep();
		GameObject tower = Find("DeflectionTower3");
		for (int i = 0; i < 39; i++) HitWith(RedLaser, tower);
		// Each of the first 39 hits scores 30, so 39 × 30 = 1170.
		Assert.Equal(1170, SceneManager.score);
		HitWith(RedLaser, tower);
		Step();
		// The 40th hit adds its 30 plus 10000 for the kill: 1170 + 30 + 10000 = 11200. DTowers
		// reads 7 after the kill.
		Assert.Equal((11200, 7f), (SceneManager.score, SceneManager.DTowers));
		Assert.False(tower);
		Assert.NotNull(Find("DestroyedTower(Clone)"));
		// The explosion appears one step after the wreck, at (-150, 12, 0).
		Step();
		Assert.Equal(new Vector3(-150, 12, 0), Find("TowerExplosion(Clone)").transform.position);
		Assert.Contains("TowerExplosion", Host.Sounds);
	}

	[Fact]
	public void SurfaceTurretDiesOnTheSecondHitOrOnContact()
	{
		NewGame("Level1");
		PastSweep();
		HitWith(RedLaser, Find("Turret"));
		HitWith(RedLaser, Find("Turret"));
		Step();
		Assert.Equal((100, 1), (SceneManager.score, SceneManager.turrets));
		Assert.Null(Find("Turret"));
		NewGame("Level1");
		PastSweep();
		Find("Turret").transform.position = Find("Xwing").transform.position;
		Step();
		Step();
		// Ramming the turret counts it as destroyed but scores nothing.
		Assert.Equal((0, 1), (SceneManager.score, SceneManager.turrets));
		Assert.Null(Find("Turret"));
	}

	[Fact]
	public void TurboLaserTurnsToItsTargetFiresAndDiesOnTheSecondHit()
	{
		NewGame("Level1");
		PastSweep();
		GameObject turbo = Find("TurboLaser");
		Run(3);
		Vector3 toShip = Find("Xwing").transform.position - turbo.transform.position;
		// Height is dropped so that only the turret's horizontal heading is compared with the
		// direction to the ship.
		toShip.y = 0;
		Assert.True(Vector3.Angle(turbo.transform.forward, toShip) < 10);
		Assert.Contains("TurboLaser", Host.Sounds);
		HitWith(RedLaser, turbo);
		Vector3 at = turbo.transform.position;
		Run(1);
		// After the first hit the turret is expected to stay where it is for the next second.
		Assert.Equal(at, turbo.transform.position);
		HitWith(RedLaser, turbo);
		Step();
		Assert.False(turbo);
		Assert.NotNull(Find("DestroyedTurret(Clone)"));
	}

	[Fact]
	public void LasersFlyExpireAndStopOnWhatTheyHit()
	{
		NewGame("Level1");
		PastSweep();
		Transform red = Object.Instantiate(RedLaser, new Vector3(0, 40, 0), Quaternion.identity);
		Transform green = Object.Instantiate(Get<scriptTiefighter>("TieFighter4").TieFighterLasers, new Vector3(0, 45, 0), Quaternion.identity);
		Transform turbo = Object.Instantiate(Get<scriptDSTurboLaser>("TurboLaser").TurboLasers, new Vector3(0, 50, 0), Quaternion.identity);
		Run(1);
		// Spawned pointing along z, the lasers cover 90, 80 and 160 in a second: the red, green
		// and turbo speeds.
		Assert.Equal((90f, 80f, 160f), (red.position.z, green.position.z, turbo.position.z));
		// The turbo bolt is gone by 2.05 s, the red laser by 3.05 s and the green one by 4.05 s.
		Run(1.05f);
		Assert.False(turbo);
		Run(1);
		Assert.False(red);
		Run(1);
		Assert.False(green);
		GameObject tower = Find("DeflectionTower1");
		// Lasers spawned inside a tower, the ship or a fighter must all be removed within two
		// steps.
		Transform stopped = Object.Instantiate(RedLaser, tower.transform.position, Quaternion.identity);
		Transform stoppedTurbo = Object.Instantiate(Get<scriptDSTurboLaser>("TurboLaser").TurboLasers, tower.transform.position, Quaternion.identity);
		Transform stoppedGreen = Object.Instantiate(Get<scriptTiefighter>("TieFighter4").TieFighterLasers, Find("Xwing").transform.position, Quaternion.identity);
		Transform stoppedByTie = Object.Instantiate(RedLaser, Find("TieFighter4").transform.position, Quaternion.identity);
		Step();
		Step();
		Assert.False(stopped || stoppedTurbo || stoppedGreen || stoppedByTie);
	}

	[Fact]
	public void YwingFliesAndWhenDestroyedStopsItsAttackerAndReportsTheLoss()
	{
		NewGame("Level3");
		PastSweep();
		GameObject ywing = Find("Ywing1");
		float z = ywing.transform.position.z;
		Run(1);
		// A Y-wing flies 16.75 along z per second.
		Assert.Equal(z + 16.75f, ywing.transform.position.z, 1);
		// Its attacker follows 40 behind and fires at it; thirty hits bring it down.
		RunUntil(() => ywing.tag != "Ywing", 90);
		// Once downed, the Y-wing is retagged DeadYwing and drops the Ywings count to 3. It also
		// reaches its attacker, and its renderer and flare are switched off.
		Assert.Equal(("DeadYwing", 3f, 0f), (ywing.tag, SceneManager.Ywings, ywing.GetComponent<scriptLevel3Ywing>().shield));
		Assert.False(Get<scriptTiefighterYwing>("TieFighter1").YwingAlive);
		Assert.False(ywing.GetComponent<Renderer>().enabled || Get<Light>("YwingFlare1").enabled);
		Step();
		Assert.NotNull(Find("YwingDestroyedMsg(Clone)"));
		Assert.NotNull(Find("ExplodedYwing(Clone)"));
	}

	[Fact]
	public void BlastPushesTheBodiesInItsRadius()
	{
		Load("Level5Ending");
		// By 6.6 s the Death Star is gone and Debris1 has been given a velocity with negative x,
		// positive y and negative z.
		Run(6.6f);
		Assert.Null(Find("DeathStar"));
		Assert.Contains("DeathStarExplosion", Host.Sounds);
		Vector3 v = Get<Rigidbody>("Debris1").velocity;
		Assert.True(v.x < 0 && v.y > 0 && v.z < 0);
	}

	[Theory]
	[InlineData("ExplodedTie", 5)]
	[InlineData("ExplodedYwing", 4)]
	[InlineData("ExplodedXwing", 3)]
	[InlineData("TowerExplosion", 7)]
	[InlineData("DestroyedTurret", 5)]
	[InlineData("DamageFX", 6)]
	public void WrecksAndExplosionsRemoveThemselves(string prefab, float seconds)
	{
		// Only TowerExplosion is taken from Level1; the other sources are read from Level3, which
		// holds Ywing1.
		NewGame(prefab == "TowerExplosion" ? "Level1" : "Level3");
		PastSweep();
		Transform source = prefab switch
		{
			"ExplodedTie" => Get<scriptTiefighter>("TieFighter4").ExplodedTieF,
			"ExplodedYwing" => Get<scriptLevel3Ywing>("Ywing1").ExplodedYwing,
			"ExplodedXwing" => Get<scriptXwingOpen>("Xwing").ExplodedXwing,
			"TowerExplosion" => Get<scriptDeflectionTower>("DeflectionTower1").destroyedTower.GetComponent<scriptDestroyedTower>().explosion,
			"DestroyedTurret" => Get<scriptDSTurret>("Turret").destroyedTurret,
			_ => Get<scriptXwingOpen>("Xwing").damagefx,
		};
		Transform copy = Object.Instantiate(source, new Vector3(0, 100, 0), Quaternion.identity);
		// The window 0.1 s either side of the given lifetime checks that each copy removes itself
		// on time.
		Run(seconds - 0.1f);
		Assert.True(copy);
		Run(0.2f);
		Assert.False(copy);
	}

	[Fact]
	public void SweepFreezesTimeAndSilencesThenRestoresUnlessMuted()
	{
		NewGame("Level1");
		Step();
		// During the sweep, time is almost stopped, the main camera is off and the volume is 0.
		// PastSweep must restore all three and remove SweepCamera.
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal((false, 0f), (Get<Camera>("Main Camera").enabled, AudioListener.volume));
		PastSweep();
		Assert.Equal((1f, true, 1f), (Time.timeScale, Get<Camera>("Main Camera").enabled, AudioListener.volume));
		Assert.Null(Find("SweepCamera"));
		// muted is static, so it carries into the next NewGame and keeps the volume at 0.
		scriptMainMenu.muted = true;
		NewGame("Level1");
		Run(1);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void LookAtShipTurnsAwayFromWhatItAvoids()
	{
		Load("Level4Intro");
		Run(1);
		Assert.True(Get<Rigidbody>("Wingman").freezeRotation);
		// The intro wingman's rotation is frozen on its rigidbody, and its nose is tilted up by
		// more than 0.2 in y.
		Assert.True(Find("Wingman").transform.forward.y > 0.2f);
	}

	[Fact]
	public void LevelOfDetailShowsTheModelForTheCameraDistance()
	{
		Load("Level1Intro");
		GameObject star = Find("DeathStar");
		// Reads which of the three Death Star models are present, index 0 to 2.
		bool[] Shown() => Enumerable.Range(0, 3).Select(i => Find("DeathStarLOD" + i) != null).ToArray();
		Step();
		Assert.Equal(new[] { false, true, false }, Shown());
		star.transform.position = new Vector3(0, 0, 100);
		Step();
		// Moved to z 100 the nearest model (LOD0) shows; at z 500 the farthest (LOD2). The start
		// shows LOD1.
		Assert.Equal(new[] { true, false, false }, Shown());
		star.transform.position = new Vector3(0, 0, 500);
		Step();
		Assert.Equal(new[] { false, false, true }, Shown());
	}

	[Fact]
	public void ThemeMusicPlaysOnAwakeAndOutlivesTheSceneWhileTheEngineSoundWaitsFiveSeconds()
	{
		Load("ScreenCompanyLogo");
		Assert.Equal(new[] { "ThemeMusic" }, Host.Sounds);
		Run(5.1f);
		Assert.Equal("ScreenMainMenu", Scene);
		// The Music object is expected to survive the switch from the logo screen to the main
		// menu.
		Assert.NotNull(Find("Music"));
		NewGame("Level1");
		PastSweep();
		Run(4.8f);
		// The engine sound starts between 4.8 s and 5.1 s after the sweep.
		Assert.DoesNotContain("XwingEngine", Host.Sounds);
		Run(0.3f);
		Assert.Contains("XwingEngine", Host.Sounds);
	}

	[Fact]
	public void MeshDataIsCopiedFromItsStruct()
	{
		Load("Level1Intro");
		var btd = Get<BTD>("DeathStarPart");
		btd.SetData(btd.BTDdata);
		// After SetData, the tris, verts and parent fields must equal those of the BTDdata struct
		// passed in.
		Assert.Equal((btd.BTDdata.tris, btd.BTDdata.verts, btd.BTDdata.parent), (btd.tris, btd.verts, btd.parent));
	}
}
