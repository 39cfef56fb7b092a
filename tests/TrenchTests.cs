/*
 * Drives the X-wing trench levels (Level4 and Level5) in play mode and checks game state after set
 * amounts of simulated time. Each case starts from Quiet, which loads a fresh game and holds back
 * the random fire and the ramming fighter. A case then moves ships, touches pads or fires prefab
 * lasers with HitWith, advances time with Run, Step or RunUntil, and reads the shared SceneManager
 * counters. Those counters include shield, lives, score, ties and turrets.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 14 and 18: the trench ships and the trench run.</summary>
public class TrenchTests : Play
{
	static GameObject Ship => Find("Xwing");
	static Transform TieLaser => Get<scriptTrenchTie>("TrenchTie1").TieFighterLasers;

	/// <summary>A trench level where nothing hits the ship by chance: the fighters' shots and the
	/// heavy turret's bolts land at random times and the fighter ahead rams the ship, so each is
	/// held back and a test lets through what it counts.</summary>
	static void Quiet(string level)
	{
		NewGame(level);
		Step();
		// Zeroing TFshoot on both trench fighters stops their fire, so shield losses come only
		// from the hits a case makes.
		Get<scriptTrenchTie>("TrenchTie1").TFshoot = Get<scriptTrenchTie>("TrenchTie2").TFshoot = 0;
		Get<scriptTrenchTie>("TrenchTie2").enabled = false;
		Get<scriptDSTurboLaser>("TurboLaser").enabled = false;
	}

	[Fact]
	public void ShipResetPausesTheTrenchUntilTheShipComesBack()
	{
		Quiet("Level4");
		SceneManager.shield = 10;
		// The ship starts at shield 10 here, so this single fighter shot takes its last shield and
		// costs a life; the shield then refills to 200 and lives drop from 5 to 4.
		HitWith(TieLaser, Ship);
		Assert.Equal((200, 4), (SceneManager.shield, SceneManager.lives));
		Assert.False(scriptXwingTrench.playerAlive);
		Assert.False(Get<Renderer>("Xwing").enabled);
		float port = Find("ExhaustPort").transform.position.z;
		// This laser is left where the hidden ship sits: it is expected to survive a second
		// without lowering the refilled shield, and the port is expected to stay put.
		Transform passing = Object.Instantiate(TieLaser, Ship.transform.position, Quaternion.identity);
		Run(1);
		Assert.Equal(port, Find("ExhaustPort").transform.position.z);
		Assert.True(passing && SceneManager.shield == 200);
		// After 5 s in all, the ship is back; one further step must move the port toward negative
		// z again.
		Run(4);
		Assert.True(scriptXwingTrench.playerAlive && Get<Renderer>("Xwing").enabled);
		Step();
		Assert.True(Find("ExhaustPort").transform.position.z < port);
	}

	[Fact]
	public void ExhaustPortArmsTheTorpedoesAndTheFirePadWinsTheGame()
	{
		Quiet("Level5");
		// About 10 s into Level5, the exhaust port is expected to have armed the ProtonTorp flag.
		Run(10.1f);
		Assert.True(Get<scriptXwingTrench2>("Xwing").ProtonTorp);
		SceneManager.score = 2500;
		SceneManager.ties = 2;
		Touch("FireTouchPad", 0, 0);
		Step();
		// Firing with torpedoes armed ends the level: score and ties are expected in the running
		// totals (2500, 2) and the ending scene is loaded.
		Assert.Equal(("Level5Ending", 2500, 2), (Scene, SceneManager.totalScore, SceneManager.totalTies));
	}

	[Fact]
	public void TrenchShipMovesInsideItsBoxAndFiresItsCannons()
	{
		Quiet("Level4");
		Touch("MoveTouchPad", 1, 1);
		Run(1);
		// A full second of up-right input leaves the ship at exactly (5, 4, 0), a corner of its
		// box rather than a point still moving.
		Assert.Equal(new Vector3(5, 4, 0), Ship.transform.position);
		Touch("FireTouchPad", 0, 0);
		Step();
		// One press of the fire pad is expected to spawn four red lasers.
		Assert.Equal(4, Tagged("RedLasers"));
	}

	[Theory]
	[InlineData("Level4")]
	[InlineData("Level5")]
	public void HeavyLasersBarsAndTheChasersShotsCostTheShieldThenALife(string level)
	{
		Quiet(level);
		HitWith(Get<scriptDSTurboLaser>("TurboLaser").TurboLasers, Ship);
		// Shield costs traced from 200: a turbo laser bolt takes 20 (180), touching a trench bar
		// takes 30 (150) and a chaser shot takes 10 (140).
		Assert.Equal(180, SceneManager.shield);
		Ship.transform.position = Find("TrenchBar1").transform.position;
		Step();
		Assert.Equal(150, SceneManager.shield);
		Ship.transform.position = new Vector3(0, 1, 0);
		// The chaser's fire is switched back on with the ship moved off the bar, so the next loss
		// can only come from its shots.
		Get<scriptTrenchTie>("TrenchTie1").TFshoot = 1;
		RunUntil(() => SceneManager.shield < 150, 30);
		Assert.Equal(140, SceneManager.shield);
		SceneManager.shield = 10;
		RunUntil(() => SceneManager.lives < 5, 30);
		// Past the shield, the next hit costs a life and refills the shield, as in the reset case
		// above.
		Assert.Equal((4, 200, false), (SceneManager.lives, SceneManager.shield, scriptXwingTrench.playerAlive));
	}

	[Fact]
	public void LastTrenchLifeSavesTheScoreAndTheCountdownEndsTheGame()
	{
		// All five stored score slots hold 1000 before the run.
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetFloat("Score" + i, 1000);
		Quiet("Level4");
		SceneManager.lives = 1;
		SceneManager.shield = 10;
		SceneManager.score = 300;
		HitWith(TieLaser, Ship);
		Assert.Equal((true, 300), (SceneManager.gameOver, SceneManager.totalScore));
		// Even so, HIGHSCORE is expected to hold this game's 300 once the last life is lost.
		Assert.Equal(300, PlayerPrefs.GetFloat("HIGHSCORE"));
		Run(6);
		Assert.Equal("ScreenGameOver", Scene);
	}

	[Fact]
	public void TrenchSegmentsLoop()
	{
		Quiet("Level4");
		Run(2);
		// Back 20 a second to -36 at 1.8 s, then on from 95.
		Assert.InRange(Find("Trench1").transform.position.z, 90, 92);
		Assert.InRange(Find("Trench3").transform.position.z, 49, 51);
	}

	[Fact]
	public void BarsStartStoppedAndRespawnOnceStarted()
	{
		Quiet("Level4");
		// Left unstarted for 10 s, every bar must have scrolled past z -36 without respawning.
		Run(10);
		Assert.All(new[] { 1, 2, 3, 4, 5 }, i => Assert.True(Find("TrenchBar" + i).transform.position.z < -36));
		Assert.Equal(500, SceneManager.score);
		Get<scriptTrenchBarControl>("TrenchBarControl").StartTrenchBars();
		Assert.Equal((84f, 80f), (Respawn("TrenchBar1"), Respawn("TrenchBar3")));
	}

	/// <summary>Where the bar jumps to when it respawns, within 30 s.</summary>
	static float Respawn(string bar)
	{
		for (int i = 0; i < 1800; i++)
		{
			float z = Find(bar).transform.position.z;
			Step();
			// A forward jump of more than 50 in one step counts as the respawn. If none comes
			// within 1800 steps, the NaN returned fails the Assert.Equal.
			if (Find(bar).transform.position.z > z + 50) return Find(bar).transform.position.z;
		}
		return float.NaN;
	}

	[Fact]
	public void TrenchTurretScrollsAndScoresWhenShotOrRammed()
	{
		Quiet("Level4");
		GameObject turret = Find("TrenchTurret");
		Transform red = Get<scriptXwingTrench>("Xwing").xwinglasers;
		HitWith(red, turret);
		HitWith(red, turret);
		// Two red hits kill the turret for 100 points and one turret. It is then moved back to
		// about z -36 instead of being removed.
		Assert.Equal((100, 1), (SceneManager.score, SceneManager.turrets));
		Assert.InRange(turret.transform.position.z, -37, -36);
		turret.transform.position = Ship.transform.position;
		Step();
		// Ramming the turret also scores: 100 more points and a second turret.
		Assert.Equal((200, 2), (SceneManager.score, SceneManager.turrets));
		Assert.NotNull(Find("TrenchExplosion(Clone)"));
		float z = Find("TrenchExplosion(Clone)").transform.position.z;
		Run(1);
		// The explosion drifts back 20 along z in a second, the same rate as the trench scroll.
		Assert.Equal(z - 20, Find("TrenchExplosion(Clone)").transform.position.z, 1);
		// Once the turret has scrolled past z 0, a hit leaves the turret count at 2.
		RunUntil(() => turret.transform.position.z > 0, 60);
		HitWith(red, turret);
		Assert.Equal(2, SceneManager.turrets);
	}

	[Fact]
	public void ChaserFollowsAndTheFighterAheadRamsTheShipUnlessTheCannonsKillItFirst()
	{
		Quiet("Level4");
		Get<scriptTrenchTie>("TrenchTie2").enabled = true;
		Run(2);
		// The chaser is expected to hold 10 behind the ship along z.
		Assert.Equal(-10, Find("TrenchTie1").transform.position.z - Ship.transform.position.z, 1);
		// With the fighter ahead enabled and no cannon fire, it rams the ship for 30 (200 to 170).
		Assert.Equal(170, SceneManager.shield);
		// Quiet reloads Level4, so the second half starts from a full shield and zero score.
		Quiet("Level4");
		Get<scriptTrenchTie>("TrenchTie2").enabled = true;
		Touch("FireTouchPad", 0, 0);
		Run(2);
		// Cannons kill the fighter ahead before it rams: 800 points, one tie and an untouched
		// shield of 200.
		Assert.Equal((800, 1, 200), (SceneManager.score, SceneManager.ties, SceneManager.shield));
		Assert.Null(Find("TrenchTie2"));
	}

	[Fact]
	public void FalconCallsInThenTheExhaustPortSwapsTheMusic()
	{
		Quiet("Level5");
		// The sound cues are checked by name in Host.Sounds, in the order the timeline reaches
		// them.
		Assert.Contains("TrenchMusic", UnityEngine.Hosting.Host.Sounds);
		Run(1.05f);
		Assert.Contains("MFalconBy", UnityEngine.Hosting.Host.Sounds);
		Run(1);
		Assert.Contains("LetsBlowThis", UnityEngine.Hosting.Host.Sounds);
		Run(7);
		Assert.Null(Find("MFalcon"));
		Assert.NotNull(Find("ExhaustPort(Clone)"));
		Run(1);
		Assert.Contains("ObiWan", UnityEngine.Hosting.Host.Sounds);
		Assert.NotNull(Find("PortDist(Clone)"));
		Assert.NotNull(Find("Music"));
		Run(1);
		// About 11 s in, the Music object is gone, the torpedo alert is shown and the ObiWanMusic
		// cue has been played.
		Assert.Null(Find("Music"));
		Assert.NotNull(Find("ProtonTorpAlert(Clone)"));
		Assert.Contains("ObiWanMusic", UnityEngine.Hosting.Host.Sounds);
	}
}
