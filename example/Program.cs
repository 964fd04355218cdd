// The start: does the part that Unity and the scene files would do (build the scenes, wire the
// scripts' public fields, run frames, hand on taps as NGUI's buttons do) and plays input lines.
// The screen's buttons lie on a plane in front of the cameras, one screen pixel to a world unit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene from code and drives the engine with text commands. The static constructor
/// registers the scene builders by build index, start resets the engine's static state and loads
/// scene 0, and Main hands each input line to play. play turns a command into mouse, touch or
/// object changes and then runs one frame, while wait runs many frames and state and show only
/// print. The levels builder reads kind, which the level command sets, to choose the variant of the
/// mission it wires. Both builders hand the scripts the same saves object, and taps reach scripts
/// through on_click, which maps a button object to the method it calls.
/// </summary>
public static class Program {
	public static Save_score saves;
	static string kind = "car";
	static readonly Dictionary<GameObject, Action> on_click = new Dictionary<GameObject, Action>();
	/// <summary>
	/// World z of the UI cameras. Buttons sit 100 units in front of it, so a ray from a camera with
	/// identity rotation, facing +z, meets them.
	/// </summary>
	const float screen = -1000;

	// NGUI's camera: a tap on a button calls the method that the scene wires to it.
	class ngui_camera : MonoBehaviour {
		void Update() {
			// Raycast picks the nearest collider on the ray, and a hit on an object with no
			// on_click entry does nothing. Input.pressed is cleared at the end of every frame, so
			// each click fires once.
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) && on_click.TryGetValue(hit.transform.gameObject, out var tap)) tap();
		}
	}

	static Program() {
		// Order gives the build index: LoadLevel(0) in start builds the menu, and level_selection
		// builds no objects at all.
		Application.levels.Add(("menu", menu));
		Application.levels.Add(("level_selection", () => { }));
		Application.levels.Add(("levels", levels));
	}

	public static void Main() {
		start();
		string line;
		while ((line = Console.ReadLine()) != null) play(line);
	}

	public static void start() {
		// Clearing objects and touches lets tests call start again on an empty scene. Coroutines
		// from a previous run are dropped at the next load, because their owners are no longer in
		// objects.
		Engine.objects.Clear();
		Input.touches.Clear();
		Time.timeScale = 1;
		// With saves null, the menu builder makes a new Save_score object instead of reusing the
		// old one.
		saves = null;
		Application.LoadLevel(0);
		// A load only happens inside a frame, so this frame builds the menu and runs each script's
		// Start and first Update.
		Engine.frame();
	}

	static GameObject make(string name, float x = 0, float y = 0, float z = 0, bool active = true) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject box(string name, float x, float y, float z, float width, float height, float depth, bool trigger = false, string tag = "Untagged") {
		var g = make(name, x, y, z);
		g.tag = tag;
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(width, height, depth);
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Every button is an 80 by 40 box centred on its screen point. For example, play_btn at (200,
	/// 100) answers clicks with x between about 160 and 240.
	/// </summary>
	static GameObject button(string name, float x, float y) => box(name, x, y, screen + 100, 80, 40, 1);

	static void ui_camera() {
		var g = make("UICamera", 0, 0, screen);
		g.AddComponent<Camera>();
		g.AddComponent<ngui_camera>();
	}

	static void menu() {
		ui_camera();
		if (saves == null) {
			var s = make("saves");
			s.AddComponent<AudioSource>();
			saves = s.AddComponent<Save_score>();
		}
		make("menu").AddComponent<menu_script>().saves = saves;
		var names = new[] { "sound_btn", "play_btn", "more_btn", "high_btn", "relax_btn" };
		// From x 100 the buttons lie in the order of names, 100 apart: sound, play, more, high,
		// relax. None of them is put in on_click.
		for (int i = 0; i < names.Length; i++) button(names[i], 100 + 100 * i, 100);
		var rate = button("rate_btn", 600, 100).AddComponent<rate_btn>();
		on_click[rate.gameObject] = rate.on_rate_link;
	}

	static void levels() {
		ui_camera();
		make("missionCamera", 0, 0, screen).AddComponent<Camera>();
		make("UIexamine", 0, 0, screen).AddComponent<Camera>();
		var mission = button("mission", 100, 300);
		var controls = make("controls", active: false);
		// Helicopter levels get an active DualJoysticks object, and the others get an inactive
		// Wheely. Either one goes to Mission_script's wheel field.
		var wheel = kind == "heli" ? make("DualJoysticks") : make("Wheely", active: false);
		var examine_ui = make("examineUI", active: false);
		var m = mission.AddComponent<Mission_script>();
		(m.saves, m.UI, m.controls, m.wheel, m.examineUI) = (saves, mission, controls, wheel, examine_ui);
		(m.examine_mission, m.heli_control, m.briefing) = (kind == "examine", kind == "heli", kind == "briefing");

		var result = make("result").AddComponent<level_complete>();
		(result.saves, result.UI) = (saves, make("UI"));
		var names = new[] { "quit_btn", "more_btn", "select_btn", "next_btn", "reset_btn" };
		for (int i = 0; i < names.Length; i++) button(names[i], 100 + 100 * i, 100);
		foreach (var sprite in new[] { "more_s", "next_s", "select_s", "level_comp", "back_s", "counter" }) make(sprite).AddComponent<UISprite>();

		var missile = new GameObject("missile");
		// Taken out of the scene at once, so the template is never found, updated or hit. It only
		// serves as the original held in Spawner's missile field.
		Engine.objects.Remove(missile);
		var spawner = make("spawner", 0, 500).AddComponent<Spawner>();
		(spawner.missile, spawner.saves) = (missile, saves);

		var examine = make("examine").AddComponent<Examine_UI>();
		(examine.saves, examine.examineUI) = (saves, examine_ui);
		button("examine_look", 100, 200);
		on_click[button("examine_btn", 200, 200)] = examine.examine_person;
		make("Cam1", 1000, 0, 0);
		box("Friend", 1000, 0, 20, 10, 10, 10, tag: "Friend").AddComponent<Renderer>();
		box("Enemy", 1100, 0, 20, 10, 10, 10, tag: "Enemy").AddComponent<Renderer>();

		var spot = box("second", 2100, 0, 0, 10, 10, 10, trigger: true);
		// The parking trigger at x 2100 starts inactive on helicopter levels.
		spot.SetActive(kind != "heli");
		make("parking_spot2", 2100, 0, 0);
		var extinguisher = box("extinguisher", 2000, 0, 300, 10, 10, 10).AddComponent<Extengusher>();
		(extinguisher.saves, extinguisher.water_ex, extinguisher.parking_spot) = (saves, make("water_ex"), spot);
		extinguisher.water_ex.tag = "Water";
		extinguisher.fire_ob = box("fire", 2000, 0, 200, 10, 10, 10, trigger: true, tag: "Fire");

		// The vehicle starts 100 units from the parking trigger, which it overlaps when moved to x
		// 2100. It also overlaps the Wall obstacle when moved to z -100.
		var vehicle = box("vehicle", 2000, 0, 0, 10, 10, 10);
		vehicle.AddComponent<Rigidbody>();
		var parking = vehicle.AddComponent<ParkingSpot>();
		(parking.saves, parking.heli_park) = (saves, kind == "heli");
		box("obstacle", 2000, 0, -100, 10, 10, 10, trigger: true, tag: "Wall");
	}

	public static void play(string line) {
		Console.WriteLine("> " + line);
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Parses with the invariant culture, so "0.5" reads the same under any locale.
		float f(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w.FirstOrDefault()) {
		case "click":
			Input.mousePosition = new Vector3(f(1), f(2), 0);
			Input.pressed = true;
			break;
		case "touch":
			Input.touches.Add(new Touch { position = new Vector3(f(1), f(2), 0) });
			break;
		case "release":
			Input.touches.Clear();
			break;
		case "move":
			// Finds the first object of that name, active or not. An unknown name gives null, and
			// setting its position throws.
			Engine.objects.Find(g => g.name == w[1]).transform.position = new Vector3(f(2), f(3), f(4));
			break;
		case "speed":
			GameObject.Find("vehicle").GetComponent<Rigidbody>().velocity = new Vector3(f(1), 0, 0);
			break;
		case "wait":
			// Runs frames while i is below seconds divided by 1/16. For example, wait 0.1 gives
			// 0.1 / 0.0625 = 1.6, so two frames run, and wait 3 runs 48.
			for (int i = 0; i < f(1) / Engine.delta_time; i++) Engine.frame();
			return;
		case "level":
			saves.current_lvl = int.Parse(w[1]);
			kind = w[2];
			// The new scene is built in the frame that play runs after the switch.
			Application.LoadLevel("levels");
			break;
		case "crash":
			PlayerPrefs.SetInt("dead", 1);
			break;
		case "restart":
			start();
			return;
		case "state":
			Console.WriteLine($"scene {Application.loadedLevelName}, timeScale {Time.timeScale}, lvl_num {saves.lvl_num}, current_lvl {saves.current_lvl}, game_mode {saves.game_mode}, mute {saves.mute}/{saves.audio.mute}, level_comp {saves.level_comp}, level_failed {saves.level_failed}, water {saves.water}");
			return;
		case "show":
			var all = Engine.objects.Where(g => g.name == w[1]).ToList();
			var o = all.FirstOrDefault();
			Console.WriteLine($"{w[1]}: {all.Count} there, active {o?.activeSelf}, sprite {o?.GetComponent<UISprite>()?.spriteName}, colour {o?.GetComponent<Renderer>()?.material.color}");
			return;
		default:
			return;
		}
		Engine.frame();
	}
}
