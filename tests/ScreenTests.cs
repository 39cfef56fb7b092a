/*
 * Tests that drive each menu and in-between screen through the host, then check the drawn
 * captions, the loaded scene and the PlayerPrefs values. Every test starts from the Play base
 * constructor's reset: a fresh host, an empty prefs file and cleared statics. A test then loads a
 * scene, advances it with Step, Run or Click, and reads Texts or Scene. Click presses a caption
 * and steps two frames, so a scene change it causes is visible right after.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>Jobs 1-9: start-up, menu, instructions, intros, alerts, score, names, high scores, end.</summary>
public class ScreenTests : Play
{
	[Fact]
	public void LogoShowsThenMainMenuLoadsAfterFiveSeconds()
	{
		Load("ScreenCompanyLogo");
		Run(4.9f);
		Assert.Equal("ScreenCompanyLogo", Scene);
		Assert.Contains("CompanyLogo", Texts);
		Run(0.2f);
		Assert.Equal("ScreenMainMenu", Scene);
	}

	[Fact]
	public void LoaderShowsSplashActivatesItsObjectsThenLoadsLevel1()
	{
		Load("ScreenLoader");
		// One frame is needed before Texts holds anything, since captions are recorded as the
		// scene draws.
		Step();
		Assert.Equal(new[] { "MenuBackground", "GameLogo" }, Texts);
		Assert.NotNull(Find("LoadingText"));
		// The loader must finish within 1.05 s of its first frame.
		Run(1.05f);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void PlayResetsTheRunAndLoadsLevel1Intro()
	{
		// Every run value and the saved high score start non-zero, so the expected tuple of 5
		// lives, 200 shield and zeros proves that Play reset each of them.
		SceneManager.lives = 1; SceneManager.shield = 40; SceneManager.score = 900; SceneManager.ties = 3;
		SceneManager.totalScore = 5000; SceneManager.totalTime = 80;
		PlayerPrefs.SetFloat("HIGHSCORE", 5000);
		Load("ScreenMainMenu");
		Click("Play");
		Assert.Equal("Level1Intro", Scene);
		Assert.Equal((5, 200, 0, 0, 0, 0), (SceneManager.lives, SceneManager.shield, SceneManager.score, SceneManager.ties, SceneManager.totalScore, SceneManager.totalTime));
		Assert.Equal(0, PlayerPrefs.GetFloat("HIGHSCORE"));
	}

	[Fact]
	public void InstructionsAlsoResetTheRunAndQuitEnds()
	{
		// Zero lives going in makes the expected 5 show that the Instructions button resets the
		// run too.
		SceneManager.lives = 0;
		Load("ScreenMainMenu");
		Click("Instructions");
		Assert.Equal(("ScreenInstructions", 5), (Scene, SceneManager.lives));
		Load("ScreenMainMenu");
		Click("Quit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void SoundIconTogglesTheVolumeAndItsPicture()
	{
		Load("ScreenMainMenu");
		// The first click mutes (volume 0, muted flag set) and swaps the drawn icon, so the second
		// click has to name SoundIconOff to reach the same button and unmute.
		Click("SoundIconOn");
		Assert.Equal((0f, true), (AudioListener.volume, scriptMainMenu.muted));
		Assert.Contains("SoundIconOff", Texts);
		Click("SoundIconOff");
		Assert.Equal((1f, false), (AudioListener.volume, scriptMainMenu.muted));
	}

	[Fact]
	public void NextPagesThroughEightParagraphsAndWraps()
	{
		Load("ScreenInstructions");
		Step();
		Assert.Equal(Color.yellow, Host.Drawn.First(d => d.text == "INSTRUCTIONS").color);
		// The paragraph is the single label longer than 60 characters, which keeps the short title
		// and button captions out of it.
		string Paragraph() => Host.Drawn.Single(d => d.kind == "Label" && d.text.Length > 60).text;
		var seen = new System.Collections.Generic.List<string> { Paragraph() };
		// One start page plus eight Next clicks gives nine samples: the first eight must all
		// differ and the ninth must match the first, so the pages run in a cycle of exactly eight.
		for (int i = 0; i < 8; i++) { Click("Next"); seen.Add(Paragraph()); }
		Assert.Equal(8, seen.Take(8).Distinct().Count());
		Assert.Equal(seen[0], seen[8]);
	}

	[Theory]
	[InlineData("Level1Intro", "Level 1 Intro", "Level1")]
	[InlineData("Level2Intro", "Level 2 Intro", "Level2")]
	[InlineData("Level3Intro", "Level 3 Intro", "Level3")]
	[InlineData("Level4Intro", "Level 4 Intro", "Level4")]
	[InlineData("Level5Intro", "Level 5 Intro", "Level5")]
	[InlineData("Level2Score", "Level 2 Score", "Level3Intro")]
	[InlineData("Level3Score", "Level 3 Score", "Level4Intro")]
	[InlineData("Level4Score", "Level 4 Score", "Level5Intro")]
	public void CaptionBlinksThenTheNextSceneLoadsAtSixSeconds(string scene, string caption, string next)
	{
		// The checks come at 0.2 s (caption shown), 0.7 s (caption hidden, so it blinks), 5.9 s
		// (same scene) and 6.1 s (next scene); score screens 2 to 4 lead to the next level's
		// intro.
		Load(scene);
		Run(0.2f);
		Assert.Contains(caption, Texts);
		Run(0.5f);
		Assert.DoesNotContain(caption, Texts);
		Run(5.2f);
		Assert.Equal(scene, Scene);
		Run(0.2f);
		Assert.Equal(next, Scene);
	}

	[Theory]
	[InlineData("Level1", "Destroy The Deflection Towers!")]
	[InlineData("Level2", "Destroy The Tie Fighters!")]
	public void AlertFlashesTheObjectiveAndGoesAtSixSeconds(string level, string objective)
	{
		NewGame(level);
		// PastSweep comes first because the camera sweep holds time still; the 60 sampled frames
		// must then contain both shown and hidden objectives, so a caption that never blinks
		// fails.
		PastSweep();
		var shown = Enumerable.Range(0, 60).Select(_ => { Step(); return Texts.Contains(objective); }).ToList();
		Assert.Contains(true, shown);
		Assert.Contains(false, shown);
		// The further 4.7 s and 0.4 s bracket the moment the MissionAlert object is removed.
		Run(4.7f);
		Assert.NotNull(Find("MissionAlert"));
		Run(0.4f);
		Assert.Null(Find("MissionAlert"));
	}

	[Theory]
	[InlineData("Level1", "Level1Score")]
	[InlineData("Level2", "Level2Score")]
	public void GoodWorkThenTheScoreScreen(string level, string score)
	{
		NewGame(level);
		PastSweep();
		SceneManager manager = Get<SceneManager>("SceneManager");
		// Level1 is won by 8 tower kills and Level2 by 16 TIE kills, each reported straight to the
		// manager.
		if (level == "Level1") for (int i = 0; i < 8; i++) manager.DTowerKilled();
		else for (int i = 0; i < 16; i++) manager.TFKilled();
		Run(0.3f);
		Assert.Contains("Good Work!", Texts);
		// The level is still loaded 5.8 s after the win and the score screen is loaded after 6.2
		// s.
		Run(5.5f);
		Assert.Equal(level, Scene);
		Run(0.4f);
		Assert.Equal(score, Scene);
	}

	[Fact]
	public void ScoreScreenShowsTheLevelAndContinuesToTheNextIntro()
	{
		// An elapsedTime of 125 seconds is 2 minutes 5 seconds, so it must be drawn as Time:02:05.
		SceneManager.score = 1234; SceneManager.ties = 3; SceneManager.turrets = 2; SceneManager.elapsedTime = 125;
		Load("Level1Score");
		Step();
		// Assert.Subset takes the superset first, so each listed string must be among the drawn
		// texts, while other texts may appear too.
		Assert.Subset(Texts.ToHashSet(), new[] { "DEFLECTION TOWERS", "Score:1234", "Ties:3", "Turrets:2", "Time:02:05" }.ToHashSet());
		Click("Continue");
		Assert.Equal("Level2Intro", Scene);
	}

	[Theory]
	[InlineData(950, "ScreenEnterName")]
	[InlineData(150, "ScreenEnterName")]
	[InlineData(50, "ScreenHighScores")]
	public void FinalScoreScreenShowsTotalsAndRoutesByTheTable(float highScore, string next)
	{
		// With a table of 900 to 100, a high score of 950 or 150 beats at least the last entry and
		// leads to name entry; 50 beats none and goes straight to the table.
		float[] table = { 900, 700, 500, 300, 100 };
		for (int i = 0; i < 5; i++) PlayerPrefs.SetFloat("Score" + (i + 1), table[i]);
		PlayerPrefs.SetFloat("HIGHSCORE", highScore);
		// A totalTime of 185 seconds is drawn as 03:05.
		SceneManager.totalScore = 4200; SceneManager.totalTime = 185;
		Load("Level5Score");
		Step();
		Assert.Contains("Total Score:4200", Texts);
		Assert.Contains("Total Time:03:05", Texts);
		Click("Continue");
		Assert.Equal(next, Scene);
	}

	[Fact]
	public void NameEntryKeepsFiveCharactersAndShowsTheHighScore()
	{
		PlayerPrefs.SetFloat("HIGHSCORE", 4200);
		Load("ScreenEnterName");
		// Nine letters are typed, but only the first five, SKYWA, are saved and drawn.
		Host.Type("SKYWALKER");
		Step();
		Assert.Equal("SKYWA", PlayerPrefs.GetString("NAME"));
		Assert.Contains("SKYWA", Texts);
		Assert.Contains("4200", Texts);
		Click("Continue");
		Assert.Equal("ScreenHighScores", Scene);
	}

	[Theory]
	[InlineData(1000, 1)]
	[InlineData(800, 2)]
	[InlineData(600, 3)]
	[InlineData(400, 4)]
	[InlineData(200, 5)]
	[InlineData(50, 0)]
	public void HighScoreTakesItsSlotAndLowerEntriesMoveDown(float highScore, int slot)
	{
		float[] table = { 900, 700, 500, 300, 100 };
		for (int i = 0; i < 5; i++) { PlayerPrefs.SetFloat("Score" + (i + 1), table[i]); PlayerPrefs.SetString("Name" + (i + 1), "N" + (i + 1)); }
		PlayerPrefs.SetFloat("HIGHSCORE", highScore);
		PlayerPrefs.SetString("NAME", "LUKE");
		Load("ScreenHighScores");
		Step();
		var expected = table.ToList();
		var names = new System.Collections.Generic.List<string> { "N1", "N2", "N3", "N4", "N5" };
		// Inserting at slot − 1 and then checking only five entries drops the old fifth entry. For
		// example, 600 in slot 3 gives 900, 700, 600, 500, 300, and 100 with N5 falls off. Slot 0
		// (score 50) leaves the table as it was.
		if (slot > 0) { expected.Insert(slot - 1, highScore); names.Insert(slot - 1, "LUKE"); }
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(expected[i], PlayerPrefs.GetFloat("Score" + (i + 1)));
			Assert.Equal(names[i], PlayerPrefs.GetString("Name" + (i + 1)));
		}
		Assert.Contains(expected[0].ToString(), Texts);
		Click("Continue");
		Assert.Equal("ScreenMainMenu", Scene);
	}

	[Fact]
	public void GameOverOffersTryAgainAndQuit()
	{
		Load("ScreenGameOver");
		Step();
		Assert.Contains("GAME OVER", Texts);
		// The screen has both a "Try Again?" and a "Try Again" button, and each must return to the
		// menu; the scene is reloaded before each click because every click leaves it.
		Click("Try Again?");
		Assert.Equal("ScreenMainMenu", Scene);
		Load("ScreenGameOver");
		Click("Try Again");
		Assert.Equal("ScreenMainMenu", Scene);
		Load("ScreenGameOver");
		Click("Quit Game");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void VictoryScreenShowsTheScoreAndLeadsToTheMainMenu()
	{
		PlayerPrefs.SetFloat("HIGHSCORE", 4200);
		// The victory screen's Score line comes from the saved HIGHSCORE, here 4200.
		Load("Level5Ending");
		Step();
		Assert.Contains("VICTORY!", Texts);
		Assert.Contains("Score:4200", Texts);
		Click("Main Menu");
		Assert.Equal("ScreenMainMenu", Scene);
	}
}
