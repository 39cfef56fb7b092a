using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes through the stand-in's host side, with its own prefs file.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Scenes.Register();
		Host.Reset();
		PlayerPrefs.path = prefs;
		UnityEngine.Random.seed = 7;
		scriptMainMenu.muted = false;
		scriptEnterName.entName = "";
		// Statics that only a scene's Start or a game over sets: open-space lasers read the
		// trench ship's flag, and gameOver is never cleared.
		scriptXwingTrench.playerAlive = true;
		SceneManager.gameOver = false;
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(Host.Errors);
	}

	/// <summary>A new run, as the menu's Play button starts it, then the given scene.</summary>
	protected static void NewGame(string scene)
	{
		Host.LoadScene("ScreenMainMenu");
		Click("Play");
		Host.LoadScene(scene);
	}

	protected static void Load(string scene) => Host.LoadScene(scene);
	protected static void Run(float seconds) => Host.Run(seconds);
	protected static void Step() => Host.Step();

	/// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
	protected static void RunUntil(Func<bool> done, float seconds)
	{
		for (int i = (int)(seconds / Host.frameTime); i > 0 && !done(); i--) Host.Step();
	}
	protected static string Scene => Application.loadedLevelName;

	protected static void Click(string caption)
	{
		Host.Press(caption);
		Host.Step();
		Host.Step();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	protected static List<string> Texts => Host.Drawn.Select(d => d.text).ToList();
	protected static int Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>Puts a copy of a prefab where the target is, so their triggers meet next frame.</summary>
	protected static void HitWith(Transform prefab, GameObject target)
	{
		UnityEngine.Object.Instantiate(prefab, target.transform.position, Quaternion.identity);
		Step();
	}

	/// <summary>A finger on a touch pad at x, y (each -1..1), or lifted.</summary>
	protected static void Touch(string pad, float x, float y) => Program.Touch(pad == "MoveTouchPad" ? 0 : 1, pad, x, y);

	protected static void Lift(string pad) => Host.SetTouch(pad == "MoveTouchPad" ? 0 : 1, null);

	/// <summary>Open-space levels start with the camera sweep, which freezes time for 36 frames.</summary>
	protected static void PastSweep() => Run(0.7f);
}
