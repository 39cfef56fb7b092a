// The host: plays the engine's part for the scripts. It builds the scenes (Scenes.cs), runs frames
// of 1/60 s and reads one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Hosting;

public static class Program
{
	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.path = "PlayerPrefs.txt";
		Host.Output = Console.WriteLine;
		Scenes.Register();
		Host.LoadScene(args.Length > 0 ? args[0] : Scenes.BuildOrder[0]);
		string line;
		// The loop ends when a script asks to quit, when input runs out, or when Command returns
		// false for quit.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Splits off the verb at the first run of spaces, so "axis Horizontal 0.5" gives verb
			// "axis" and rest "Horizontal 0.5".
			string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped and not echoed.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string rest = w.Length > 1 ? w[1] : "";
			// Only bad input is caught here: an unparsable number, a missing second value or an
			// unknown key name prints a "? " line and reading goes on, while any other exception
			// ends the program.
			try { if (!Command(w[0], rest)) break; }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
		return 0;
	}

	static bool Command(string verb, string rest)
	{
		string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (verb)
		{
			// Seconds, parsed with the invariant culture set at the top of Main, so the decimal
			// point is always a dot.
			case "wait": Host.Run(float.Parse(rest)); break;
			case "click": Host.Press(rest); Host.Step(); Host.Step(); break;
			case "type": Host.Type(rest); Host.Step(); break;
			// The key name is matched case-insensitively, so "key alpha1" finds KeyCode.Alpha1.
			case "key": Host.PressKey(Enum.Parse<KeyCode>(rest, true)); Host.Step(); break;
			case "axis": Host.SetAxis(a[0], float.Parse(a[1])); break;
			case "stick": Touch(0, "MoveTouchPad", float.Parse(a[0]), float.Parse(a[1])); break;
			// Finger 1 rests on the centre of the fire pad until "fire off" lifts it with a null
			// position.
			case "fire": if (rest == "on") Touch(1, "FireTouchPad", 0, 0); else Host.SetTouch(1, null); break;
			case "load": Host.LoadScene(rest); break;
			case "screen": ShowScreen(); break;
			case "inspect": Inspect(rest); break;
			case "quit": return false;
			default: Console.WriteLine("? commands: wait S, click CAPTION, type TEXT, key NAME, axis NAME V, stick X Y, fire on|off, load SCENE, screen, inspect OBJECT, quit"); break;
		}
		return true;
	}

	/// <summary>A finger on the named pad, at x and y (each -1..1) from its centre.</summary>
	public static void Touch(int finger, string pad, float x, float y)
	{
		GameObject go = GameObject.Find(pad);
		if (!go) { Console.WriteLine("? no " + pad + " in this scene"); return; }
		// With the 200-wide pads Scenes builds, x = 0 lands at z.x + 100 and x = 1 at z.x +
		// 199.99; values below -1 are not clamped and land left of the zone.
		Rect z = go.GetComponent<Joystick>().touchZone;
		// The zone's far edges lie outside it, so a full push lands just inside.
		Host.SetTouch(finger, new Vector2(z.x + Mathf.Min(z.width * (x + 1) / 2, z.width - 0.01f),
			z.y + Mathf.Min(z.height * (y + 1) / 2, z.height - 0.01f)));
	}

	static void ShowScreen()
	{
		// Prints what the GUI drew, then the GUIText of a fixed list of names only; the (Clone)
		// names are the copies that scripts instantiate from prefabs.
		foreach (GUI.Drawn d in Host.Drawn) Console.WriteLine("  " + d);
		foreach (string name in new[] { "FPS", "LoadingText", "ProtonTorpAlert(Clone)", "PortDist(Clone)",
			"YwingDestroyedMsg(Clone)", "YwingsDestroyedMsg(Clone)", "YwingsSavedMsg(Clone)" })
		{
			GameObject go = GameObject.Find(name);
			if (go && go.GetComponent<GUIText>()) Console.WriteLine("  GUIText \"" + go.GetComponent<GUIText>().text + "\" " + name);
		}
	}

	static void Inspect(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) { Console.WriteLine("? no active object named " + name); return; }
		Console.WriteLine("  " + go.name + " tag " + go.tag + " at " + go.transform.position + " rotation " + go.transform.eulerAngles);
		// GetComponentsInChildren also returns the children's scripts, so the filter keeps only
		// those on this object.
		foreach (MonoBehaviour b in go.GetComponentsInChildren(typeof(MonoBehaviour)).Where(c => c.gameObject == go))
		{
			Console.WriteLine("  " + b.GetType().Name + (b.enabled ? "" : " (disabled)"));
			// Static fields are read with a null target, so a shared flag shows beside the
			// instance fields.
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(f => f.DeclaringType != typeof(Behaviour)))
				Console.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + Show(f.GetValue(f.IsStatic ? null : b)));
		}
	}

	/// <summary>
	/// Destroyed engine objects test false, so they print as "none" just like null; arrays print
	/// their items through Show in turn.
	/// </summary>
	static string Show(object v) => v switch
	{
		null => "none",
		UnityEngine.Object o => o ? o.name : "none",
		Array arr => "[" + string.Join(", ", arr.Cast<object>().Select(Show)) + "]",
		_ => Convert.ToString(v, CultureInfo.InvariantCulture)
	};
}
