// The host's part of the Unity engine for the game's scripts: builds the scene that they expect (the scene
// file is not written, art is absent), runs frames, turns typed commands into the player's input and tells
// what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in its constructor and keeps the objects that Status and the tests read. The
/// constructor starts with Engine.Clear, so a new Game replaces the previous scene, PlayerPrefs and
/// input.
/// </summary>
public class Game {
	public GameObject player, tap, rate, home, cut, camera, bear;
	public start st;
	public Text score, meat;
	public Animation eric, cutcam, allosaurus;
	public TextMesh fpsText;
	public Transform viewer;

	public Game() {
		// Must come before every Make: each GameObject registers itself in Engine.objects when it
		// is constructed, so clearing later would drop the new scene.
		Engine.Clear();
		player = Make("player", null, 200);
		player.AddComponent<AudioSource>();
		st = player.AddComponent<start>();
		var swipes = player.AddComponent<gesturedetection2>();
		var contacts = player.AddComponent<killplayer>();
		eric = Make("eric", player).AddComponent<Animation>();
		Make("Bip01 Pelvis", eric.gameObject).AddComponent<Collider>();
		var bigc = Make("bigc", player).AddComponent<Animation>();
		camera = Make("camera", player);
		// Spelled out because the unqualified Camera further down resolves to a global-namespace
		// script type, which outranks the imported engine Camera.
		camera.AddComponent<UnityEngine.Camera>();
		camera.AddComponent<Skybox>();
		var terrain = camera.AddComponent<mult>();
		(tap, rate, home) = (Make("tap"), Make("rate"), Make("home"));
		(score, meat) = (Make("score").AddComponent<Text>(), Make("meat").AddComponent<Text>());
		(st.tap, st.rate, st.home, st.scorev, st.coinv, st.s) = (tap, rate, home, score, meat, Clip("start"));
		(st.scoreb, st.eric, st.bigc, st.cam) = (Make("scoreboard").AddComponent<Animation>().transform, eric.transform, bigc.transform, camera.transform);
		(swipes.eric, swipes.bigc, swipes.j, swipes.s) = (eric.transform, bigc.transform, Clip("jump"), Clip("slash"));
		(contacts.eric, contacts.blood, contacts.coinv) = (eric.transform, Prefab("blood").transform, meat);
		(contacts.j, contacts.s, contacts.c) = (Clip("crash"), Clip("roar"), Clip("meat"));

		// Obstacles: the name's start tells killplayer what a contact is.
		var spawner = Make("obstacles").AddComponent<obstacle>();
		// Seventeen prefixes for the fields o1 to o17: i 2 gives the prefab att2, i 17 gives ob17,
		// and i 18 takes the name row and the field oo.
		var kinds = "ob att oj oj oj ob ob ob ob ob att att coin coin coin oj ob".Split(' ');
		for (int i = 1; i <= 18; i++) {
			var o = Prefab(i < 18 ? kinds[i - 1] + i : "row");
			o.AddComponent<Collider>();
			o.AddComponent<killob>().player = player.transform;
			typeof(obstacle).GetField(i < 18 ? "o" + i : "oo").SetValue(spawner, o.transform);
		}
		// Instantiate redirects fields that point at the source object to the clone, so each
		// spawned row gets itself in e.
		spawner.oo.gameObject.AddComponent<killb>().e = spawner.oo.gameObject;

		// Terrain: the first tile in the scene at z 0, the others prefabs; forest and snow skies.
		for (int i = 1; i <= 5; i++) {
			var t = i == 1 ? Make("tile1") : Prefab("tile" + i);
			t.AddComponent<killerrain>().player = player.transform;
			typeof(mult).GetField("t" + i).SetValue(terrain, t.transform);
		}
		(terrain.sunny, terrain.ice) = (new Material { name = "sunny" }, new Material { name = "ice" });

		bear = Make("bear", null, 170);
		bear.AddComponent<bear>().an = Make("bear model", bear).AddComponent<Animation>().transform;
		Make("dino", null, 300).AddComponent<dino>();
		Make("dragon", null, 300).AddComponent<dragon>();
		var whale = Make("whale", null, 600);
		whale.AddComponent<Animation>();
		whale.AddComponent<whal>();
		Make("mover", null, 500).AddComponent<move>();
		Make("coinpick", null, 250).AddComponent<coinpick>();
		Make("coinrotation", null, 250).AddComponent<coinrotation>();
		var settings = Make("settings");
		settings.AddComponent<SetFPS>();
		settings.AddComponent<backButton>();
		var counter = Make("fps").AddComponent<fps>();
		// One TextMesh serves as both counter.aj and fpsText, so Status prints whatever the fps
		// script writes there.
		counter.aj = fpsText = counter.gameObject.AddComponent<TextMesh>();

		// The intro: the cutscene and its objects, the hell object hidden until the cutscene shows it.
		cut = Make("cut");
		var scene = cut.AddComponent<cutscene>();
		var copter = Make("copter", cut);
		copter.AddComponent<Animation>();
		(scene.copter, scene.e1, scene.e2) = (copter, Prefab("explosion").transform, Prefab("fire").transform);
		(scene.plane, scene.pott, scene.d1, scene.d2) = (Animated("plane"), Make("pott", cut).transform, Make("d1", cut).transform, Make("d2", cut).transform);
		(scene.cam, scene.d, scene.dd, scene.h) = (Animated("cutcam"), Animated("d"), Animated("dd"), Make("h", cut).transform);
		cutcam = scene.cam.GetComponent<Animation>();
		var hellObject = Make("hell", cut);
		(scene.h2, hellObject.active) = (hellObject.transform, false);
		var hellScript = hellObject.AddComponent<hell>();
		(hellScript.e, hellScript.e1) = (scene.e1, scene.e2);
		var intro = Make("initial").AddComponent<initial>();
		(intro.player, intro.cut) = (player.transform, cut.transform);

		// The animation viewer.
		allosaurus = Make("Allosaurus").AddComponent<Animation>();
		allosaurus.transform.position = new Vector3(100, 0, 0);
		var orbit = Make("viewer").AddComponent<Camera>();
		viewer = orbit.transform;
		viewer.position = new Vector3(100, 3, -10);
		(orbit.selectTargetObject, orbit.selectAnimatedObject) = (allosaurus.transform, allosaurus);
		// The player and the three buttons start hidden, so their behaviours get no Start or
		// Update until they are set active.
		player.active = tap.active = rate.active = home.active = false;
	}

	/// <summary>
	/// The parent is set first, so z ends up relative to it; with no parent it is the world z.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float z = 0) {
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(0, 0, z);
		return o;
	}

	Transform Animated(string name) => Make(name, cut).AddComponent<Animation>().transform;

	/// <summary>
	/// Constructing registers the object, so removing it leaves a template: frames skip its
	/// behaviours and Find misses it, while its Instantiate clones are registered and run.
	/// </summary>
	static GameObject Prefab(string name) {
		var o = new GameObject(name);
		Engine.objects.Remove(o);
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The touch lasts exactly one frame, at (400 + x, 400 + y). A swipe is two calls: Began at
	/// (400, 400), then Moved at the offset, one frame each.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float y) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(400 + x, 400 + y) } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	// A UI button's click comes at the frame's end, after the scripts' Update.
	static void Press(GameObject button, Action pressed) {
		// Visibility is read before the frame, so a button the frame hides still gets its press,
		// and one the frame shows does not.
		var shown = button.active;
		Engine.Frame();
		if (shown) pressed();
	}

	/// <summary>
	/// Gives the first registered object with that name, or null; templates and destroyed objects
	/// are not found.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

	// One typed command, then the status line.
	public string Run(string line) {
		var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0]) {
		case "frames":
			for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
			break;
		case "touch":
			Touch(TouchPhase.Began, 0, 0);
			break;
		case "swipe":
			// The distance defaults to 100: swipe up gives (0, 100), swipe left 40 gives (-40, 0),
			// and any other direction word counts as right.
			var d = w.Length > 2 ? float.Parse(w[2]) : 100;
			var (x, y) = w[1] switch { "up" => (0, d), "down" => (0, -d), "left" => (-d, 0), _ => (d, 0f) };
			Touch(TouchPhase.Began, 0, 0);
			Touch(TouchPhase.Moved, x, y);
			break;
		case "tap": Press(tap, st.tapf); break;
		case "home": Press(home, st.homef); break;
		case "rate": Press(rate, st.ratef); break;
		case "hit":
			var target = Find(w[1]);
			var name = string.Join(' ', w.Skip(2));
			var other = Find(name);
			// With no object of that name, a registered one is made at the target's position and
			// stays, so hit player coin leaves an object coin beside the player.
			if (other == null) (other = Make(name)).transform.position = target.transform.position;
			// The message reaches every behaviour on the target along with the other object's
			// Collider, which is added if missing; an unknown target name throws here.
			target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
			Engine.Frame();
			break;
		case "key":
			Input.keyDown = Enum.Parse<KeyCode>(w[1]);
			Engine.Frame();
			Input.keyDown = null;
			break;
		case "click":
			GUI.click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
			Engine.Frame();
			GUI.click = null;
			break;
		default:
			return "unknown command: " + line;
		}
		return Status();
	}

	// What the screen shows.
	public string Status() {
		var buttons = string.Join(",", new[] { tap, rate, home }.Where(b => b.active).Select(b => b.name));
		var p = player.transform.position;
		// Reading cutcam.current can switch it to its queued clip. The intro part appears only
		// while cut is active.
		var s = (cut.activeInHierarchy ? $"intro {cutcam.current} | " : "")
			+ $"{score.text} | {meat.text} | buttons: {buttons} | eric: {eric.current} | lane {gesturedetection2.lane} x {p.x:0.0} z {p.z:0.0}"
			+ $" | sounds: {string.Join(",", AudioSource.played)} | sky: {camera.GetComponent<Skybox>().material?.name} | fps {fpsText.text}"
			+ $" | viewer {viewer.position} {allosaurus.current}"
			+ (Application.openedURL != null ? " | url: " + Application.openedURL : "") + (Application.quitting ? " | quit" : "");
		// Sounds and the opened URL are cleared after each report, so every status line shows only
		// what came since the previous one; quitting is not cleared.
		AudioSource.played.Clear();
		Application.openedURL = null;
		return s;
	}
}
