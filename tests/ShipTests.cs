/*
 * Tests for the HUD, the manager's shield, lives and score, and the player ships in Levels 1 to 5
 * and the practice screen. Each test starts a run with NewGame, mostly waits out the camera sweep,
 * and then either calls manager methods directly or moves ships, touches pads and presses keys
 * through the host. The checks read static SceneManager counters, the saved prefs, the drawn
 * texts, the played sounds and object transforms. Hits are made by cloning a laser prefab onto a
 * ship with HitWith.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>Jobs 10-14: the HUD, the manager's score, shield and lives, and the player ships.</summary>
public class ShipTests : Play
{
	/// <summary>
	/// Each access finds the object by name again, so it has to follow the NewGame call that loads
	/// the scene.
	/// </summary>
	static scriptXwingOpen Ship => Get<scriptXwingOpen>("Xwing");
	static SceneManager Manager => Get<SceneManager>("SceneManager");
	/// <summary>
	/// This is the TIE's laser prefab, which HitWith clones onto a target; it is not a live shot.
	/// </summary>
	static Transform TieLaser => Get<scriptTiefighter>("TieFighter3").TieFighterLasers;

	[Fact]
	public void HudShowsTheGaugeTheLivesTheShieldLabelAndTheFrameRate()
	{
		NewGame("Level1");
		PastSweep();
		// The first three drawn texts, in order, are the gauge icon, the lives count of a new run,
		// and the Shield label.
		Assert.Equal(new[] { "ShieldIcon1", "5", "Shield:" }, Texts.Take(3));
		Assert.Equal("60.0", Get<GUIText>("FPS").text);
	}

	/// <summary>
	/// The cases fit icon = 11 − (shield / 20 rounded down): 200 → 1, 179 → 11 − 8 = 3, 19 → 11 − 0
	/// = 11.
	/// </summary>
	[Theory]
	[InlineData(200, 1)]
	[InlineData(199, 2)]
	[InlineData(179, 3)]
	[InlineData(100, 6)]
	[InlineData(20, 10)]
	[InlineData(19, 11)]
	public void ShieldGaugePicksItsIconInTwentyPointBands(int shield, int icon)
	{
		NewGame("Level1");
		SceneManager.shield = shield;
		Step();
		Assert.Equal("ShieldIcon" + icon, Texts[0]);
	}

	[Fact]
	public void LaserHitsDrainTheShieldToALifeLossThatResetsTheShip()
	{
		NewGame("Level1");
		PastSweep();
		// Each TIE laser costs 10 points, so 19 hits leave 10 of the 200. The twentieth empties
		// the shield and costs a life, which refills the shield to 200, hides the ship and plays
		// the explosion.
		for (int i = 0; i < 19; i++) HitWith(TieLaser, Find("Xwing"));
		Assert.Equal((10, 5), (SceneManager.shield, SceneManager.lives));
		HitWith(TieLaser, Find("Xwing"));
		Assert.Equal((200, 4), (SceneManager.shield, SceneManager.lives));
		Assert.False(scriptXwingOpen.playerAlive);
		Assert.False(Get<Renderer>("Xwing").enabled);
		Assert.Contains("XwingExplosion", Host.Sounds);
	}

	[Fact]
	public void LastLifeFoldsTheLevelIntoTheTotalsSetsGameOverAndSavesTheScore()
	{
		NewGame("Level1");
		SceneManager.totalScore = 300;
		PastSweep();
		// With one life, a collision plus eight turbolaser hits must not end the run, and the
		// ninth must. The level score of 700 then joins the 300 carried total, giving 1000, which
		// is also saved as HIGHSCORE.
		SceneManager.lives = 1; SceneManager.score = 700;
		Manager.CollisionShield();
		for (int i = 0; i < 8; i++) Manager.TLaserHitShield();
		Assert.Equal(1, SceneManager.lives);
		Manager.TLaserHitShield();
		Assert.Equal((0, true, 1000), (SceneManager.lives, SceneManager.gameOver, SceneManager.totalScore));
		Assert.Equal(1000, PlayerPrefs.GetFloat("HIGHSCORE"));
	}

	[Fact]
	public void LowShieldWarningPlaysOnlyWhenTheHitDoesNotCostALife()
	{
		NewGame("Level1");
		Step();
		// From 40, the first hit plays nothing and the second plays R2Scream. From 10, the hit
		// costs a life, and no scream may play.
		SceneManager.shield = 40;
		Manager.LaserHitShield();
		Assert.Empty(Host.Sounds);
		Manager.LaserHitShield();
		Assert.Equal(new[] { "R2Scream" }, Host.Sounds);
		Host.Sounds.Clear();
		SceneManager.shield = 10;
		Manager.LaserHitShield();
		Assert.DoesNotContain("R2Scream", Host.Sounds);
	}

	[Fact]
	public void MilestonesShowTheirMessageAddToTheTotalsAndRefill()
	{
		NewGame("Level3");
		PastSweep();
		// The first milestone folds the level score of 50 into totalScore once. The tower
		// milestone adds 80000 to both score and totalScore: 50 + 80000 = 80050.
		SceneManager.score = 50;
		for (int i = 0; i < 16; i++) Manager.TFKilled();
		Assert.Equal((16f, 50), (SceneManager.TieSquadronRemaining, SceneManager.totalScore));
		// A later milestone in the same level does not add the level's counts again.
		for (int i = 0; i < 6; i++) Manager.YwingTFKilled();
		Assert.Equal((6f, 50), (SceneManager.YwingTFS, SceneManager.totalScore));
		for (int i = 0; i < 8; i++) Manager.DTowerKilled();
		Assert.Equal((8f, 80050, 80050), (SceneManager.DTowers, SceneManager.score, SceneManager.totalScore));
		for (int i = 0; i < 4; i++) Manager.YwingKilled();
		Assert.Equal(4f, SceneManager.Ywings);
		// The step lets the spawned message clones appear before they are looked up by name.
		Step();
		Assert.All(new[] { "SquadronDefeatedMsg(Clone)", "YwingsSavedMsg(Clone)", "TowersDestroyedMsg(Clone)", "YwingsDestroyedMsg(Clone)", "YwingDestroyedMsg(Clone)" },
			name => Assert.NotNull(Find(name)));
	}

	[Fact]
	public void WithNoLivesLeftLostYwingsShowTheSingleMessageAndKeepFalling()
	{
		NewGame("Level3");
		Step();
		// With no lives left, five Y-wing losses must bring Ywings to −1, and the plural destroyed
		// message must not be spawned.
		SceneManager.lives = 0;
		for (int i = 0; i < 5; i++) Get<SceneManager>("SceneManager").YwingKilled();
		Assert.Equal(-1f, SceneManager.Ywings);
		Step();
		Assert.Null(Find("YwingsDestroyedMsg(Clone)"));
	}

	[Fact]
	public void WinFoldsTheLevelIntoTheTotalsLoadsTheEndingAndSavesTheScore()
	{
		NewGame("Level5");
		Step();
		SceneManager.AddScore();
		// AddScore and the extra 400 must fold into a total of 500 with one tie when Win runs.
		SceneManager.score += 400;
		Manager.Win();
		Step();
		Assert.Equal(("Level5Ending", 500, 1), (Scene, SceneManager.totalScore, SceneManager.totalTies));
		Assert.Equal(500, PlayerPrefs.GetFloat("HIGHSCORE"));
	}

	[Fact]
	public void ElapsedTimeCountsWholeSecondsFromTheLevelStart()
	{
		// Three seconds of play before the level starts must not count, so 2.1 s into Level4 reads
		// as 2 whole seconds.
		Run(3);
		NewGame("Level4");
		Run(2.1f);
		Assert.Equal(2, SceneManager.elapsedTime);
	}

	[Fact]
	public void OpenSpaceShipSteersFiresFourCannonsAndTurnsAtTheWalls()
	{
		NewGame("Level1");
		PastSweep();
		Touch("MoveTouchPad", 1, 0);
		// Half a second of full right on the move pad must yaw the ship to between 10 and 40
		// degrees.
		Run(0.5f);
		Assert.InRange(Find("Xwing").transform.eulerAngles.y, 10, 40);
		Lift("MoveTouchPad");
		Touch("FireTouchPad", 0, 0);
		Run(1.1f);
		Lift("FireTouchPad");
		// Timers of 0.3, 0.7, 0.6 and 0.5 s: 4 + 2 + 2 + 3 shots in 1.1 s.
		Assert.Equal(11, Host.Sounds.Count(s => s == "XwingLaser"));
		// At x 216 heading 90 the ship must be turned round to about 270 within one frame; at
		// height 71 pitched −20 it must be pitched to about +20.
		Find("Xwing").transform.position = new Vector3(216, 10, 0);
		Find("Xwing").transform.rotation = Quaternion.Euler(0, 90, 0);
		Step();
		Assert.InRange(Find("Xwing").transform.eulerAngles.y, 260, 280);
		Find("Xwing").transform.position = new Vector3(0, 71, 0);
		Find("Xwing").transform.rotation = Quaternion.Euler(-20, 0, 0);
		Step();
		Assert.InRange(Find("Xwing").transform.eulerAngles.x, 15, 25);
	}

	[Fact]
	public void OpenSpaceShipHitsGoThroughTheManager()
	{
		NewGame("Level1");
		PastSweep();
		// A TIE laser costs 10 (200 → 190) and a turbolaser costs 20 (190 → 170); putting the ship
		// at height 0.5 costs a life, and the TIE fighters see the player as dead.
		HitWith(TieLaser, Find("Xwing"));
		Assert.Equal(190, SceneManager.shield);
		HitWith(Get<scriptDSTurboLaser>("TurboLaser").TurboLasers, Find("Xwing"));
		Assert.Equal(170, SceneManager.shield);
		Find("Xwing").transform.position = new Vector3(0, 0.5f, 0);
		Step();
		Assert.Equal(4, SceneManager.lives);
		Assert.False(Get<scriptTiefighter>("TieFighter1").playerAlive);
	}

	[Fact]
	public void ShipRespawnsWhenTheStackedCountdownRunsOut()
	{
		NewGame("Level1");
		PastSweep();
		Ship.ResetXwing();
		// After the reset the ship is still down at 4.4 s and back by 5.0 s, at its start point
		// with its renderer and engine flare on again.
		Run(4.4f);
		Assert.False(scriptXwingOpen.playerAlive);
		Run(0.6f);
		Assert.True(scriptXwingOpen.playerAlive);
		Assert.Equal(new Vector3(-50, 10, 30), Find("Xwing").transform.position);
		Assert.True(Get<Renderer>("Xwing").enabled && Get<Light>("EngineFlare1").enabled);
		Assert.True(Get<scriptTiefighter>("TieFighter1").playerAlive);
	}

	[Fact]
	public void WithNoLivesAndATableScoreTheCountdownEndsOnNameEntry()
	{
		NewGame("Level1");
		PastSweep();
		// A fresh prefs file has an empty table, so a HIGHSCORE of 500 qualifies and the
		// countdown, with no lives left, must end on name entry.
		PlayerPrefs.SetFloat("HIGHSCORE", 500);
		SceneManager.lives = 0;
		Ship.ResetXwing();
		Run(6);
		Assert.Equal("ScreenEnterName", Scene);
	}

	[Fact]
	public void GameOverScreenShowsTheScoreOfTheRunThatEnded()
	{
		// A table full of 5000 keeps 1234 out of it, so losing the last life must end on the
		// game-over screen showing that run's score.
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetFloat("Score" + i, 5000);
		NewGame("Level1");
		PastSweep();
		SceneManager.lives = 1;
		SceneManager.score = 1234;
		Find("Xwing").transform.position = new Vector3(0, 0.5f, 0);
		Run(6);
		Assert.Equal("ScreenGameOver", Scene);
		Step();
		Assert.Contains("Score:1234", Texts);
	}

	[Fact]
	public void KeyboardShipSteersFiresOnSpaceRaisesItsShieldAndRespawns()
	{
		NewGame("Level2");
		PastSweep();
		Host.SetAxis("Horizontal", 1);
		Run(0.3f);
		Assert.InRange(Find("XwingKeyboard").transform.eulerAngles.y, 10, 60);
		Host.PressKey(KeyCode.Space);
		Step();
		// One Space press must fire four lasers from four distinct positions.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("RedLasers").Select(l => l.transform.position).Distinct().Count());
		Host.PressKey(KeyCode.Alpha1);
		Step();
		// Alpha1 must raise a shield parented to the ship.
		Assert.Same(Find("XwingKeyboard").transform, Find("ShieldMesh(Clone)").transform.parent);
		HitWith(TieLaser, Find("XwingKeyboard"));
		Assert.Equal(190, SceneManager.shield);
		var ship = Get<scriptXwingLevel2>("XwingKeyboard");
		ship.ResetXwing();
		Assert.False(Get<Renderer>("XwingKeyboard").enabled);
		Run(5);
		Assert.True(scriptXwingLevel2.playerAlive && Get<Renderer>("XwingKeyboard").enabled);
	}

	[Fact]
	public void PracticeShipsMoveInsideTheirBoxFireAndRaiseShields()
	{
		Load("ScreenInstructions");
		Touch("MoveTouchPad", 1, 1);
		Run(2);
		// Two seconds of full up-right must bring the practice ship to the corner of its box at
		// (5, 4, 10).
		Assert.Equal(new Vector3(5, 4, 10), Find("PracticeXwing").transform.position);
		Assert.InRange(Find("PracticeXwingOld").transform.eulerAngles.y, 20, 340);
		Touch("FireTouchPad", 0, 0);
		Step();
		// One fire touch must give eight red lasers, four from each practice ship.
		Assert.Equal(8, Tagged("RedLasers"));
		Host.PressKey(KeyCode.Alpha1);
		Host.PressKey(KeyCode.Alpha2);
		Step();
		// Alpha1 and Alpha2 must together raise exactly one shield per practice ship.
		Assert.Equal(2, Find("PracticeXwing").transform.root.GetComponentsInChildren(typeof(TieFighterShield)).Length
			+ Find("PracticeXwingOld").GetComponentsInChildren(typeof(TieFighterShield)).Length);
	}

	[Fact]
	public void ShieldWearsOutAfterThreeFighterContacts()
	{
		NewGame("Level2");
		PastSweep();
		Host.PressKey(KeyCode.Alpha1);
		Step();
		GameObject shield = Find("ShieldMesh(Clone)"), tie = Find("TieFighter4");
		for (int i = 0; i < 3; i++)
		{
			// The TIE is moved away after each contact, so each of the three passes counts as a
			// new contact.
			tie.transform.position = shield.transform.position;
			Step();
			tie.transform.position = new Vector3(0, 60, -400);
			Step();
		}
		Step();
		// The shield object then tests false because it has been destroyed.
		Assert.False(shield);
	}
}
