// The host's scenes: each one built in code as the engine's scene would hold it, with the scripts
// of src/ on named, tagged and placed objects and their public fields set. Art and sound are named
// blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Hosting;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>The build list. Level3 sits at index 9, the index scriptXwingOpen takes for the
	/// Y-wing level.</summary>
	public static readonly string[] BuildOrder = {
		"ScreenCompanyLogo", "ScreenMainMenu", "Level1Intro", "Level1", "Level1Score", "Level2Intro", "Level2",
		"Level2Score", "Level3Intro", "Level3", "Level3Score", "Level4Intro", "Level4", "Level4Score", "Level5Intro",
		"Level5", "Level5Ending", "Level5Score", "ScreenEnterName", "ScreenHighScores", "ScreenGameOver",
		"ScreenInstructions", "ScreenLoader" };

	/// <summary>
	/// Makes Register run once, however often it is called.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		// Every score screen shares one builder, and the argument only adds the level's caption
		// script; Level1Score and Level5Score get a bare caption object.
		var builders = new Dictionary<string, Action> {
			["ScreenCompanyLogo"] = CompanyLogo, ["ScreenMainMenu"] = MainMenu, ["ScreenInstructions"] = Instructions,
			["ScreenLoader"] = Loader, ["Level1Intro"] = Level1Intro, ["Level2Intro"] = Level2Intro,
			["Level3Intro"] = Level3Intro, ["Level4Intro"] = Level4Intro, ["Level5Intro"] = Level5Intro,
			["Level1"] = () => OpenSpace(1), ["Level2"] = () => OpenSpace(2), ["Level3"] = () => OpenSpace(3),
			["Level4"] = () => Trench(false), ["Level5"] = () => Trench(true), ["Level5Ending"] = Level5Ending,
			["Level1Score"] = () => Score(null), ["Level2Score"] = () => Score(g => g.With<scriptLevel2Score>()),
			["Level3Score"] = () => Score(g => g.With<scriptLevel3Score>()), ["Level4Score"] = () => Score(g => g.With<scriptLevel4Score>()),
			["Level5Score"] = () => Score(null), ["ScreenEnterName"] = EnterName, ["ScreenHighScores"] = HighScores,
			["ScreenGameOver"] = GameOver };
		// Registration walks BuildOrder, so each name there needs an entry in builders or the
		// lookup throws; an entry whose name is missing from BuildOrder is never registered.
		foreach (string name in BuildOrder) Host.RegisterScene(name, builders[name]);
	}

	// ---- placeholders and building blocks ----

	static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	static T Asset<T>(string name) where T : Object
	{
		// One instance per name for the whole run, made with a constructor taking the name; a name
		// already cached under another asset type fails the cast on the next line.
		if (!assets.TryGetValue(name, out Object a)) assets[name] = a = (T)Activator.CreateInstance(typeof(T), name);
		return (T)a;
	}

	static Texture2D Tex(string name) => Asset<Texture2D>(name);
	static AudioClip Clip(string name) => Asset<AudioClip>(name);
	static Font Franklin => Asset<Font>("Franklin");

	/// <summary>
	/// A plain scene object whose only rotation is a yaw about the vertical axis.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = null, GameObject parent = null, float yaw = 0)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// The parent is set before the local position, so x, y and z are taken relative to the
		// parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	static GameObject Pre(string name, string tag = null, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		// Built through Host.Prefab rather than new GameObject; scripts receive these as Transform
		// fields and Instantiate copies of them, as scriptXwingTrench does with its lasers and
		// effects.
		GameObject go = Host.Prefab(name, parent);
		if (tag != null) go.tag = tag;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A visible model with a trigger sphere, or a box where size is given.</summary>
	static GameObject Body(this GameObject go, float radius, Vector3 size = default)
	{
		go.AddComponent<Renderer>();
		Collider c = go.AddComponent<Collider>();
		c.radius = radius;
		// Size stays zero unless given, leaving the sphere; the trench bars pass radius 0 and a 10
		// by 1 by 1 box.
		c.size = size;
		return go;
	}

	static T With<T>(this GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		// The setter runs within this call, on the component just added, so every field is filled
		// before With returns.
		set?.Invoke(c);
		return c;
	}

	/// <summary>A sound source; the engine plays it when its object awakes unless playOnAwake is off.</summary>
	static GameObject Audio(this GameObject go, string clip, bool playOnAwake = true)
	{
		// Level scripts that only fire clips set playOnAwake off, so the source stays quiet until
		// used.
		go.With<AudioSource>(a => { a.clip = Clip(clip); a.playOnAwake = playOnAwake; });
		return go;
	}

	static Transform Explosion(string name)
	{
		GameObject e = Pre(name);
		e.With<ScriptEXP>();
		e.With<ScriptExplosion>();
		e.With<scriptDestroy6>();
		return e.transform;
	}

	/// <summary>The small damage effect: no blast, gone after six seconds.</summary>
	static Transform Spark()
	{
		GameObject s = Pre("DamageFX");
		s.With<scriptDestroy6>();
		return s.transform;
	}

	static Transform Laser(string name, string tag)
	{
		// The tag picks the script: RedLasers gets RedLaser with its impact spark, GreenLaser gets
		// GreenLaser, and any other tag gets scriptGreenTurboLaser; each call builds a new
		// template.
		GameObject l = Pre(name, tag).Body(0.5f);
		if (tag == "RedLasers") l.With<RedLaser>(r => { r.damageFX = Spark(); r.damageFXSound = Clip("LaserImpact"); });
		else if (tag == "GreenLaser") l.With<GreenLaser>();
		else l.With<scriptGreenTurboLaser>();
		return l.transform;
	}

	static Transform Message(string name, string text)
	{
		GameObject m = Pre(name);
		m.With<GUIText>(g => g.text = text);
		m.With<scriptDestroy6>();
		return m.transform;
	}

	static Joystick Pad(string name, float x) =>
		Obj(name).With<Joystick>(j => j.touchZone = new Rect(x, 0, 200, 200));

	static Joystick MovePad() => Pad("MoveTouchPad", 0);
	/// <summary>
	/// Reads Screen.width when the scene is built, putting the fire pad against the right edge.
	/// </summary>
	static Joystick FirePad() => Pad("FireTouchPad", Screen.width - 200);

	static GameObject Camera(string name, GameObject parent = null, float z = 0)
	{
		// Tagged MainCamera, 3 up; given a parent, the offsets are local, so the open-space camera
		// sits 3 above and 10 behind the ship.
		GameObject cam = Obj(name, 0, 3, z, "MainCamera", parent);
		cam.With<Camera>();
		cam.With<scriptCamAudio>();
		return cam;
	}

	/// <summary>
	/// Every level manager gets the eleven shield icons, the font and the scream clip; the optional
	/// setter runs last, so it can add or replace level fields.
	/// </summary>
	static GameObject Manager(Action<SceneManager> set = null)
	{
		GameObject m = Obj("SceneManager");
		m.With<SceneManager>(s =>
		{
			s.ShiedIcon1 = Tex("ShieldIcon1"); s.ShiedIcon2 = Tex("ShieldIcon2"); s.ShiedIcon3 = Tex("ShieldIcon3");
			s.ShiedIcon4 = Tex("ShieldIcon4"); s.ShiedIcon5 = Tex("ShieldIcon5"); s.ShiedIcon6 = Tex("ShieldIcon6");
			s.ShiedIcon7 = Tex("ShieldIcon7"); s.ShiedIcon8 = Tex("ShieldIcon8"); s.ShiedIcon9 = Tex("ShieldIcon9");
			s.ShiedIcon10 = Tex("ShieldIcon10"); s.ShiedIcon11 = Tex("ShieldIcon11");
			s.font = Franklin;
			s.r2Scream = Clip("R2Scream");
			set?.Invoke(s);
		});
		return m;
	}

	static void Hud()
	{
		// ShowScreen finds this GUIText by the name "FPS".
		GameObject fps = Obj("FPS");
		fps.With<GUIText>();
		fps.With<scriptFPS>();
		Obj("ShieldLabel").With<ShieldLabel>();
	}

	/// <summary>Four cannon sockets at the wing tips, children of the ship.</summary>
	static Transform[] Sockets(GameObject ship)
	{
		var s = new Transform[4];
		// Index 0 is at (-2, 0.6, 3), 1 at (2, 0.6, 3), 2 at (-2, -0.6, 3) and 3 at (2, -0.6, 3):
		// even indices on the left, the first two on top, all 3 ahead of the centre.
		for (int i = 0; i < 4; i++) s[i] = Obj("LaserSocket" + (i + 1), i % 2 == 0 ? -2 : 2, i < 2 ? 0.6f : -0.6f, 3, null, ship).transform;
		return s;
	}

	// ---- screens ----

	static void CompanyLogo()
	{
		Obj("CompanyLogo").With<scriptCompanyLogo>(s => s.MMLogo = Tex("CompanyLogo"));
		// The theme starts playing as soon as this object awakes, because Audio leaves playOnAwake
		// on.
		Obj("Music").Audio("ThemeMusic").With<scriptDontDestroy>();
	}

	static void MainMenu() => Obj("MainMenu").With<scriptMainMenu>(s =>
	{
		s.font = Franklin; s.logo = Tex("GameLogo"); s.RAMain = Tex("MenuBackground");
		s.SoundIconOn = Tex("SoundIconOn"); s.SoundIconOff = Tex("SoundIconOff");
	});

	static void Instructions()
	{
		Obj("Instructions").With<scriptInstructions>(s => s.font = Franklin);
		// Practice ships for the control stick and fire button the instructions describe.
		Joystick move = MovePad(), fire = FirePad();
		// Both practice ships share the same two pads, so one stick input moves them together.
		GameObject ship = Obj("PracticeXwing", 0, 1, 10).Body(1.5f).Audio("XwingLaser", false);
		Transform[] s1 = Sockets(ship);
		ship.With<scriptXwing>(x =>
		{
			x.moveTouchPad = move; x.fireTouchPad = fire; x.xwingEngines = Obj("Engines", 0, 0, -2).transform;
			x.xwinglasers = Laser("RedLaser", "RedLasers");
			x.xwingLaserSocket = s1[0]; x.xwingLaserSocket2 = s1[1]; x.xwingLaserSocket3 = s1[2]; x.xwingLaserSocket4 = s1[3];
			x.ShieldMesh = ShieldMesh(); x.explosion = Spark(); x.deathexp = Explosion("XwingExplosion");
			x.explosionSound = Clip("Damage"); x.deathExpSound = Clip("XwingExplosion");
		});
		// Placed 20 above the first ship; its shield answers Alpha2, the keyboard ship's Alpha1.
		GameObject old = Obj("PracticeXwingOld", 0, 20, 10).Body(1.5f).Audio("XwingLaser", false);
		Transform[] s2 = Sockets(old);
		old.With<scriptXwingLevel2_backup>(x =>
		{
			x.moveTouchPad = move; x.fireTouchPad = fire; x.xwingEngines = Obj("Engines2", 0, 20, 8).transform;
			x.xwinglasers = Laser("RedLaser", "RedLasers");
			x.xwingLaserSocket = s2[0]; x.xwingLaserSocket2 = s2[1]; x.xwingLaserSocket3 = s2[2]; x.xwingLaserSocket4 = s2[3];
			x.ShieldMesh = ShieldMesh(); x.ShieldKeyInput = KeyCode.Alpha2; x.explosion = Spark(); x.deathexp = Explosion("XwingExplosion");
			x.explosionSound = Clip("Damage"); x.deathExpSound = Clip("XwingExplosion");
		});
	}

	static Transform ShieldMesh()
	{
		GameObject s = Pre("ShieldMesh").Body(3);
		s.With<TieFighterShield>();
		return s.transform;
	}

	static void Loader()
	{
		Obj("Splash").With<SplashScreen>(s => { s.font = Franklin; s.logo = Tex("GameLogo"); s.RAMain = Tex("MenuBackground"); });
		GameObject loading = Obj("LoadingText");
		loading.With<GUIText>(g => g.text = "Loading...");
		// Starts inactive, so ShowScreen cannot find it by name until scriptLoader turns it on
		// through tbObjects.
		loading.active = false;
		Obj("Loader").With<scriptLoader>(s => s.tbObjects = new[] { loading });
	}

	static void Score(Action<GameObject> caption)
	{
		// Every score screen shows through scriptLevel1Score; the per-level script sits on its own
		// Caption object.
		Obj("Score").With<scriptLevel1Score>(s => s.font = Franklin);
		caption?.Invoke(Obj("Caption"));
	}

	static void EnterName()
	{
		Obj("EnterName").With<scriptEnterName>();
		Obj("HighScoresEnterName").With<scriptHighScoresEnterName>(s => s.font = Franklin);
	}

	static void HighScores() => Obj("HighScores").With<scriptHighScores>(s => s.font = Franklin);

	static void GameOver()
	{
		Obj("GameOver").With<scriptGameOver2>(s => { s.font = Franklin; s.btnTexture = Tex("Button"); });
		Obj("GameOverScreen").With<GameOverScreen>();
	}

	// ---- intros ----

	static void Level1Intro()
	{
		Obj("Caption").With<scriptLevel1Intro>();
		// Not parented, so -20 is a world z, 20 in front of nothing but the fleet.
		Camera("Main Camera", null, -20).With<scriptCamMoveLevel1Intro1>();
		Obj("XwingLeader", 0, 0, 0).Body(1.5f).With<scriptXwingLevel1Intro>();
		Obj("XwingFlat", 6, -2, 0).Body(1.5f).With<scriptXwingFlatLevel1Intro1>();
		Obj("WingmanRight", 10, 0, -4).Body(1.5f).With<scriptLevel1Intro1Rotate>();
		Obj("WingmanLeft", -10, 0, -4).Body(1.5f).With<scriptLevel1Intro1RotateL>();
		Obj("Escort1", -6, 2, -8).Body(1.5f).With<ForwardMover>();
		Obj("Escort2", 6, 2, -8).Body(1.5f).With<ForwardMover2>();
		// The station: turning and receding, its model picked by camera distance, and the mesh
		// combiner's data and markers on its parts.
		GameObject star = Obj("DeathStar", 0, 0, 200, null, null, 180);
		star.With<RotateAndRecede>();
		var models = new GameObject[3];
		// Three models but two distances: scriptLOD gets one threshold fewer than models, at 150
		// and 400.
		for (int i = 0; i < 3; i++) models[i] = Obj("DeathStarLOD" + i, 0, 0, 0, null, star).Body(100);
		star.With<scriptLOD>(l => { l.Distances = new float[] { 150, 400 }; l.Models = models; });
		star.With<CombinedObjects>();
		star.With<RootSolver>();
		star.With<BTHelper>();
		// ID 1 here and on the part's TopID ties the part to this root.
		star.With<TopLevel>(t => { t.originalObjectsID = 1; t.parentS = star.transform; });
		GameObject part = Obj("DeathStarPart", 0, 0, 0, null, star);
		part.With<OriginalObjects>();
		part.With<OriginalObjectsDynamic>();
		part.With<TopID>(t => { t.originalObjectsID = 1; t.parent = star.transform; });
		// One triangle: indices 0, 1, 2 over three vertices, all white, with all-zero UVs.
		var data = new BTDstruct { tris = new[] { 0, 1, 2 }, verts = new[] { Vector3.zero, Vector3.up, Vector3.right },
			cols = new[] { Color.white, Color.white, Color.white }, uvs = new Vector2[3], parent = star.transform,
			position = Vector3.zero, rotation = Quaternion.identity };
		part.With<BTD>(b => b.BTDdata = data);
	}

	static void Level2Intro()
	{
		Obj("Caption").With<scriptLevel2Intro>();
		Camera("CameraA", null, -30).With<scriptCamMoveLevel2IntroA>(c => c.XwingFlyby = Clip("XwingFlyby"));
		Camera("CameraB", null, 60).With<scriptCamMoveLevel2IntroB>(c =>
		{ c.TieFlyby = Clip("TieFlyby"); c.PickUp = Clip("PickUp"); c.FightersComing = Clip("FightersComing"); });
		Obj("Xwing", 0, 5, 0).Body(1.5f).With<scriptXwingLevel2Intro>();
	}

	static void Level3Intro()
	{
		Obj("Caption").With<scriptLevel3Intro>();
		Camera("CameraA", null, -30).With<scriptCamMoveLevel3IntroA>();
		Camera("CameraB", null, 40).With<scriptCamMoveLevel3IntroB>(c => { c.gotOne = Clip("GotOne"); c.Hit = Clip("Hit"); });
	}

	static void Level4Intro()
	{
		Obj("Caption").With<scriptLevel4Intro>();
		GameObject main = Camera("MainCam", null, -10);
		main.With<scriptCamMoveLevel4Intro2>(c => c.XwingBy = Clip("XwingBy"));
		// The main camera starts off; the intro camera holds it in MainCam.
		main.active = false;
		Camera("IntroCam", null, -40).With<scriptCamMoveLevel4Intro1>(c => c.MainCam = main);
		Obj("Xwing", 0, 0, 0).Body(1.5f).With<scriptXwingLevel4Intro1>();
		GameObject wingman = Obj("Wingman", 5, 0, 0).Body(1.5f);
		wingman.With<ForwardMover2>();
		wingman.With<Rigidbody>();
		GameObject towerTop = Obj("TowerTop", 5, 0, 60);
		// The wingman steers toward the tower top 60 ahead, with an avoid point 20 above its
		// start.
		wingman.With<SmoothLookAt>(s => { s.target = towerTop.transform; s.avoid1 = Obj("AvoidPoint", 5, 20, 0).transform; });
	}

	static void Level5Intro()
	{
		Obj("Caption").With<scriptLevel5Intro>();
		Camera("CameraA", null, -30).With<scriptCamMoveLevel5Intro1>();
		Camera("CameraB", null, 30).With<scriptCamMoveLevel5Intro2>(c => { c.Stabilize = Clip("Stabilize"); c.TakeThem = Clip("TakeThem"); });
		Obj("Xwing", 0, 0, 0).Body(1.5f).With<scriptXwingLevel5Intro1>();
	}

	static void Level5Ending()
	{
		Camera("EndingCamera", null, -300).With<scriptCamMoveLevel5Ending>();
		Obj("Flyby").With<scriptCamMoveLevel5Ending2>(c => c.ShipFlyby = Clip("ShipFlyby"));
		GameObject star = Obj("DeathStar", 0, 0, 0).Body(100);
		star.With<scriptDeathStarLevel5Ending>(d => { d.Explosion = Explosion("DeathStarExplosion"); d.ExplosionAudio = Clip("DeathStarExplosion"); });
		// Three pieces at x = -8, 0 and 8, each with a Rigidbody.
		for (int i = 0; i < 3; i++) Obj("Debris" + (i + 1), -8 + 8 * i, 5, -10).Body(1).With<Rigidbody>();
		Obj("Victory").With<VictoryScreen>();
	}

	// ---- open space: Level1 towers, Level2 fighter squadron, Level3 Y-wing escort ----

	static void OpenSpace(int level)
	{
		// Each open-space level builds the alerts of all three missions, whichever level it is.
		GameObject manager = Manager(s =>
		{
			s.TowersDestroyedMsg = Pre("TowersDestroyedMsg").transform;
			s.TowersDestroyedMsg.gameObject.With<scriptMission1Alert2>(a => a.Franklin = Franklin);
			s.SquadronDefeatedMsg = Pre("SquadronDefeatedMsg").transform;
			s.SquadronDefeatedMsg.gameObject.With<scriptMission2Alert2>(a => a.Franklin = Franklin);
			// Message prefabs: a copy shows in ShowScreen under its name with "(Clone)" added.
			s.YwingDestroyedMsg = Message("YwingDestroyedMsg", "Y-wing Destroyed!");
			s.YwingsDestroyedMsg = Message("YwingsDestroyedMsg", "Y-wings Destroyed!");
			s.YwingsSavedMsg = Message("YwingsSavedMsg", "Y-wings Saved!");
		});
		Joystick move = MovePad(), fire = FirePad();
		Hud();
		// Engine sound does not start on awake.
		GameObject ship = Obj("Xwing", -50, 10, 30, "Xwing").Body(2).Audio("XwingEngine", false);
		ship.With<scriptXwingSounds>();
		// Parented to the ship, so it follows 3 above and 10 behind.
		GameObject mainCam = Camera("Main Camera", ship, -10);
		GameObject sweep = Obj("SweepCamera", 0, 20, 0);
		sweep.With<scriptCameraRotate>(c => { c.Maincamera1 = mainCam.GetComponent<Camera>(); c.camera2 = sweep.With<Camera>(); c.xwing = ship; });
		var flares = new Light[4];
		for (int i = 0; i < 4; i++) flares[i] = Obj("EngineFlare" + (i + 1), i % 2 == 0 ? -1 : 1, i < 2 ? 0.5f : -0.5f, -3, null, ship).With<Light>();

		var ties = new GameObject[6];
		var ywings = new GameObject[4];
		for (int i = 0; i < 6; i++)
		{
			// Two waves behind the field, heading +z as ResetEnemy sends them back in; on the Y-wing
			// level the first two fly 40 behind their Y-wings.
			bool attacker = level == 3 && i < 2;
			// Off the Y-wing level, i = 0..2 get z -100, -140, -180 and i = 3..5 get -420, -460,
			// -500; attackers sit at z 20.
			float z = attacker ? 20 : i < 3 ? -100 - 40 * i : -300 - 40 * i;
			// Attackers take x -80 and -40 at height 15, the first two Y-wings' x and height; the
			// rest take x -50, -20, 10 at height 10.
			ties[i] = Obj("TieFighter" + (i + 1), attacker ? -80 + 40 * i : -50 + 30 * (i % 3), attacker ? 15 : 10, z, "TieFighter").Body(2);
		}
		if (level == 3)
			for (int i = 0; i < 4; i++)
			{
				// Y-wings at x -80, -40, 0 and 40, height 15, z 60.
				GameObject y = ywings[i] = Obj("Ywing" + (i + 1), -80 + 40 * i, 15, 60, "Ywing").Body(2);
				Light g1 = Obj("YwingFlare1", -0.5f, 0, -2, null, y).With<Light>(), g2 = Obj("YwingFlare2", 0.5f, 0, -2, null, y).With<Light>();
				GameObject exploded = Pre("ExplodedYwing");
				exploded.With<scriptEXPYwing>(e => { e.Explosion = Explosion("YwingExplosion"); e.ExplosionAudio = Clip("YwingExplosion"); });
				y.With<scriptLevel3Ywing>(s =>
				{
					s.ExplodedYwing = exploded.transform; s.damageFX = Spark(); s.damageFXAudio = Clip("Damage");
					// The lambda reads i while With runs it in this iteration; only Y-wings 1 and
					// 2 get a fighter, the rest null.
					s.engineGlow1 = g1; s.engineGlow2 = g2; s.managerObject = manager; s.TFighterObject = i < 2 ? ties[i] : null;
				});
			}
		// Runs after the Y-wings exist, so on level 3 fighters 1 and 2 get scriptTiefighterYwing
		// aimed at their Y-wing and the rest chase the ship.
		for (int i = 0; i < 6; i++) Fighter(ties[i], level == 3 && i < 2 ? ywings[i] : null, ship, manager);

		Transform[] sockets = Sockets(ship);
		GameObject wreck = Pre("ExplodedXwing");
		wreck.With<scriptEXPXwing>();
		scriptXwingOpen x = ship.With<scriptXwingOpen>(s =>
		{
			s.moveTouchPad = move; s.fireTouchPad = fire; s.managerObject = manager;
			s.TieFighter1 = ties[0]; s.TieFighter2 = ties[1]; s.TieFighter3 = ties[2];
			s.TieFighter4 = ties[3]; s.TieFighter5 = ties[4]; s.TieFighter6 = ties[5];
			s.ExplodedXwing = wreck.transform; s.xwinglasers = Laser("RedLaser", "RedLasers");
			s.xwingLaserSocket = sockets[0]; s.xwingLaserSocket2 = sockets[1]; s.xwingLaserSocket3 = sockets[2]; s.xwingLaserSocket4 = sockets[3];
			s.damagefx = Spark(); s.deathexp = Explosion("XwingExplosion");
			s.damagefxSound = Clip("Damage"); s.deathExpSound = Clip("XwingExplosion"); s.laserSound = Clip("XwingLaser");
			s.engineGlow1 = flares[0]; s.engineGlow2 = flares[1]; s.engineGlow3 = flares[2]; s.engineGlow4 = flares[3];
		});

		// Centre at -1 with height 2, so the top face lies at y = 0.
		Obj("DeathStarSurface", 0, -1, 0, "DStarSurface").With<Collider>(c => c.size = new Vector3(500, 2, 500));
		if (level == 1)
		{
			Obj("MissionAlert").With<scriptMission1Alert>(a => a.Franklin = Franklin);
			// (x, z) pairs; each tower stands at height 8 and gets its own wreck template.
			float[,] at = { { -50, 150 }, { 50, 150 }, { -150, 0 }, { 150, 0 }, { -100, -150 }, { 100, -150 }, { 0, -50 }, { 0, 200 } };
			for (int i = 0; i < 8; i++)
				Obj("DeflectionTower" + (i + 1), at[i, 0], 8, at[i, 1], "DeflectionTower").Body(6)
					.With<scriptDeflectionTower>(t => { t.destroyedTower = DestroyedTower(); t.managerObject = manager; });
		}
		if (level == 2)
		{
			Obj("MissionAlert").With<scriptMission2Alert>(a => a.Franklin = Franklin);
			KeyboardShip(manager);
			// Only the sixth fighter gets EnemyAI, the chaser of the keyboard ship.
			ties[5].With<EnemyAI>();
		}
		// Every open-space level gets this turret and the turbolaser below.
		GameObject turret = Obj("Turret", 80, 1, 60).Body(2);
		Transform turretSocket = Obj("TurretSocket", 0, 1, 0, null, turret).transform;
		turret.With<scriptDSTurret>(t =>
		{
			t.TurboLaserExpSocket = turretSocket; t.damageFX = Spark(); t.destroyedTurret = DestroyedTurret();
			t.DamageAudio = Clip("Damage"); t.managerObject = manager;
		});
		// At (150, 1, 150), socket 3 up, aimed at the ship.
		TurboLaser(150, 1, 150, 3, ship, manager);
	}

	static void Fighter(GameObject tie, GameObject ywing, GameObject ship, GameObject manager)
	{
		// Muzzle 3 ahead of the fighter's centre.
		Transform socket = Obj("TieLaserSocket", 0, 0, 3, null, tie).transform;
		GameObject exploded = Pre("ExplodedTie");
		exploded.With<scriptEXPTie>(e => { e.Explosion = Explosion("TieExplosion"); e.ExplosionAudio = Clip("TieExplosion"); });
		if (ywing != null)
			tie.With<scriptTiefighterYwing>(t =>
			{
				t.DamageFX = Spark(); t.TieFighterLasers = Laser("GreenLaser", "GreenLaser"); t.ExplodedTieF = exploded.transform;
				t.TieFighterLaserSocket = socket; t.tieFighterLasers = Clip("TieLaser"); t.DamageFXAudio = Clip("Damage");
				t.managerObject = manager; t.YwingObject = ywing; t.target = ywing.transform;
			});
		else
			tie.With<scriptTiefighter>(t =>
			{
				t.TieFighterLasers = Laser("GreenLaser", "GreenLaser"); t.ExplodedTieF = exploded.transform; t.DamageFX = Spark();
				t.TieFighterLaserSocket = socket; t.DamageFXAudio = Clip("Damage"); t.tieFighterLasers = Clip("TieLaser");
				t.managerObject = manager; t.target = ship.transform;
			});
	}

	/// <summary>The keyboard-flown ship of the squadron level, which the chasing fighter hunts.</summary>
	static void KeyboardShip(GameObject manager)
	{
		// Mirrors the touch ship: x 50 against -50, tagged Player.
		GameObject ship = Obj("XwingKeyboard", 50, 10, 30, "Player").Body(2);
		Transform[] s = Sockets(ship);
		ship.With<scriptXwingLevel2>(x =>
		{
			x.managerObject = manager; x.xwingEngines = Obj("KeyboardEngines", 0, 0, -2, null, ship).transform;
			x.xwinglasers = Laser("RedLaser", "RedLasers");
			x.xwingLaserSocket = s[0]; x.xwingLaserSocket2 = s[1]; x.xwingLaserSocket3 = s[2]; x.xwingLaserSocket4 = s[3];
			x.ShieldMesh = ShieldMesh(); x.ShieldKeyInput = KeyCode.Alpha1; x.damagefx = Spark(); x.deathexp = Explosion("XwingExplosion");
			x.damagefxSound = Clip("Damage"); x.deathExpSound = Clip("XwingExplosion"); x.laserSound = Clip("XwingLaser");
		});
	}

	static Transform DestroyedTower()
	{
		GameObject t = Pre("DestroyedTower");
		GameObject blast = Pre("TowerExplosion");
		blast.With<ScriptEXP>();
		blast.With<ScriptEXPDTower>();
		t.With<scriptDestroyedTower>(d =>
		{
			d.explosion = blast.transform; d.ExplosionAudio = Clip("TowerExplosion");
			// One socket on top at height 4 and four around it at height 2, 2 out on each side.
			d.explosionSocket1 = Pre("ExplosionSocket1", null, t, 0, 4, 0).transform; d.explosionSocket2 = Pre("ExplosionSocket2", null, t, 2, 2, 0).transform;
			d.explosionSocket3 = Pre("ExplosionSocket3", null, t, -2, 2, 0).transform; d.explosionSocket4 = Pre("ExplosionSocket4", null, t, 0, 2, 2).transform;
			d.explosionSocket5 = Pre("ExplosionSocket5", null, t, 0, 2, -2).transform;
		});
		return t.transform;
	}

	static Transform DestroyedTurret()
	{
		GameObject t = Pre("DestroyedTurret");
		t.With<scriptDestroyedTurret>(d => { d.Explosion = Explosion("TurretExplosion"); d.ExplosionAudio = Clip("TurretExplosion"); });
		return t.transform;
	}

	static void TurboLaser(float x, float y, float z, float socketHeight, GameObject target, GameObject manager)
	{
		GameObject t = Obj("TurboLaser", x, y, z, "DSTurboLaser").Body(3);
		t.With<Rigidbody>();
		// Socket 4 ahead of the gun at the given height.
		Transform socket = Obj("TurboLaserSocket", 0, socketHeight, 4, null, t).transform;
		Transform exp = Obj("TurboLaserExpSocket", 0, 1, 0, null, t).transform;
		t.With<scriptDSTurboLaser>(s =>
		{
			s.target = target.transform; s.TurboLasers = Laser("TurboGreenLaser", "TurboGreenLaser"); s.TurboLaserSocket = socket;
			s.TurboLaserExpSocket = exp; s.TurboLaserSound = Clip("TurboLaser"); s.explosion = Explosion("TurretExplosion");
			s.damageFX = Spark(); s.destroyedTurret = DestroyedTurret(); s.ExplosionAudio = Clip("TurretExplosion");
			s.DamageAudio = Clip("Damage"); s.managerObject = manager;
		});
	}

	// ---- the trench: Level4, and Level5 with the exhaust port ----

	static void Trench(bool level5)
	{
		GameObject manager = Manager();
		Joystick move = MovePad(), fire = FirePad();
		Hud();
		// At (0, 1, 0), inside the box scriptXwingTrench clamps to by default: x -5..5, y 0..4.
		GameObject ship = Obj("Xwing", 0, 1, 0, "Xwing").Body(1.5f);
		Camera("Main Camera", ship, -8);
		Transform[] sockets = Sockets(ship);
		// One setter for both levels; passing it as s => set(s) compiles only because
		// scriptXwingTrench2 derives from scriptXwingTrench.
		Action<scriptXwingTrench> set = s =>
		{
			s.moveTouchPad = move; s.fireTouchPad = fire; s.managerObject = manager;
			s.xwinglasers = Laser("RedLaser", "RedLasers");
			s.xwingLaserSocket = sockets[0]; s.xwingLaserSocket2 = sockets[1]; s.xwingLaserSocket3 = sockets[2]; s.xwingLaserSocket4 = sockets[3];
			s.damagefx = Spark(); s.deathexp = Explosion("XwingExplosion");
			s.damagefxSound = Clip("Damage"); s.deathExpSound = Clip("XwingExplosion"); s.laserSound = Clip("XwingLaser");
		};
		if (level5) ship.With<scriptXwingTrench2>(s => set(s)); else ship.With<scriptXwingTrench>(set);

		Obj("Trench1", 0, 0, 0).With<scriptTrench>();
		Obj("Trench2", 0, 0, 45).With<scriptTrench>();
		// The third segment is turned 180 and uses the backward script.
		Obj("Trench3", 0, 0, 90, null, null, 180).With<scriptTrenchBack>();
		var bars = new GameObject[5];
		// Bars 3 and 4, at z 55 and 85, get yaw 0 and the backward script; the others yaw 180 and
		// the forward one.
		float[] barZ = { 40, 70, 55, 85, 95 };
		for (int i = 0; i < 5; i++)
		{
			bool back = i == 2 || i == 3;
			// At height 3.5, inside the ship's vertical range up to 4, and tagged TrenchBar, which
			// the ship's trigger treats as a collision.
			bars[i] = Obj("TrenchBar" + (i + 1), 0, 3.5f, barZ[i], "TrenchBar", null, back ? 0 : 180).Body(0, new Vector3(10, 1, 1));
			if (back) bars[i].With<scriptTrenchBarBack>(); else bars[i].With<scriptTrenchBarForward>();
		}
		GameObject turret = Obj("TrenchTurret", 4, 0, 60).Body(1);
		// Turned to face down the trench, so the wreck spawned on it drifts with the corridor.
		Transform socket = Obj("TrenchTurretSocket", 0, 1, 0, null, turret, 180).transform;
		GameObject wreck = Pre("TrenchExplosion");
		wreck.With<scriptTrenchExplosion>();
		wreck.With<scriptDestroy6>();
		turret.With<scriptDSTurretTrench>(t =>
		{ t.TurboLaserExpSocket = socket; t.damageFX = Spark(); t.destroyedTurret = wreck.transform; t.DamageAudio = Clip("Damage"); });
		// The bar control holds the turret and all five bars.
		Obj("TrenchBarControl").With<scriptTrenchBarControl>(c =>
		{
			c.TurretObject = turret; c.TrenchObject1 = bars[0]; c.TrenchObject2 = bars[1]; c.TrenchObject3 = bars[2];
			c.TrenchObject4 = bars[3]; c.TrenchObject5 = bars[4];
		});
		// A chaser 10 behind the ship and 1 above it, in line for its shots, and a fighter far
		// ahead that faces the ship and rushes past it; as wide as the open-space fighters, so the
		// wing cannons reach one in line with the ship.
		for (int i = 0; i < 2; i++)
		{
			GameObject tie = i == 0 ? Obj("TrenchTie1", 0, 2, -10, "TieFighter") : Obj("TrenchTie2", 0, 1, 120, "TieFighter", null, 180);
			tie.Body(2);
			Transform tieSocket = Obj("TieLaserSocket", 0, 0, 2, null, tie).transform;
			GameObject exploded = Pre("ExplodedTie");
			exploded.With<scriptEXPTie>(e => { e.Explosion = Explosion("TieExplosion"); e.ExplosionAudio = Clip("TieExplosion"); });
			tie.With<scriptTrenchTie>(t =>
			{
				t.DamageFX = Spark(); t.DamageFXAudio = Clip("Damage"); t.TieFighterLasers = Laser("GreenLaser", "GreenLaser");
				t.ExplodedTieF = exploded.transform; t.TieFighterLaserSocket = tieSocket; t.tieFighterLasers = Clip("TieLaser");
				t.managerObject = manager; t.target = ship.transform;
			});
			// Only the chaser gets scriptTrenchTieAI, holding height 1.
			if (i == 0) tie.With<scriptTrenchTieAI>(a => { a.target = ship.transform; a.height = 1; });
		}
		// Dead ahead at z 150 with its socket at gun height.
		TurboLaser(0, 2, 150, 0, ship, manager);

		if (!level5)
		{
			// Level 4 gets only the moving port, without scriptExhaustPort, and none of the level
			// 5 objects below.
			Obj("ExhaustPort", 0, 0, 80).With<scriptExhaustPortMove>();
			return;
		}
		Obj("Music", 0, 0, 0, "M5Music").Audio("TrenchMusic").With<scriptM5Music>();
		GameObject port = Pre("ExhaustPort");
		port.With<scriptExhaustPortMove>();
		GameObject alert = Pre("ProtonTorpAlert");
		// ShowScreen reads copies of this as "ProtonTorpAlert(Clone)".
		alert.With<GUIText>(g => g.text = "Proton Torpedoes Armed");
		alert.With<scriptDestroy6>();
		GameObject music = Pre("ObiWanMusic");
		music.Audio("ObiWanMusic");
		music.With<scriptFinalTrenchMusic>();
		GameObject dist = Pre("PortDist");
		dist.With<GUIText>(g => g.text = "Exhaust Port");
		port.With<scriptExhaustPort>(p =>
		{
			p.ObiWan = Clip("ObiWan"); p.ProtonTorpAlert = alert.transform; p.ObiWanMusic = music.transform;
			// The distance label's socket is a child of the port, 5 above it.
			p.PortDist = dist.transform; p.PortDistSocket = Pre("PortDistSocket", null, port, 0, 5, 0).transform;
		});
		GameObject falcon = Obj("MFalcon", 0, 15, -30);
		falcon.With<scriptTrenchMFalcon>(f =>
		{
			f.LetsBlowThis = Clip("LetsBlowThis"); f.MFalconByAudio = Clip("MFalconBy"); f.ExhaustPort = port.transform;
			// A separate marker at z 80, where Level 4 places its port.
			f.ExhaustPortSocket = Obj("ExhaustPortSocket", 0, 0, 80).transform;
		});
	}
}
