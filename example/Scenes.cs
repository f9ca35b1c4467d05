// The editor's part: each scene's objects, tags and inspector fields, in the build order.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Rebuilds the build list from scratch, which fixes the indices Engine.Load takes: 0 is
	/// splash, 1 to 10 are Level1 to Level10, 11 Main menu, 12 vehicle selection and 13 Level
	/// Selection. Application.LoadLevel finds the same entries by name, so renaming one breaks
	/// every script that loads it.
	/// </summary>
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(("splash", () => Make("splash").AddComponent<splash_script>()));
		for (int n = 1; n <= 10; n++)
		{
			// A C# for loop has one variable for all its passes, so without this copy every
			// builder would see n after the loop, 11.
			int level = n;
			Engine.scenes.Add(("Level" + n, () => Level(level)));
		}
		Engine.scenes.Add(("Main menu", MainMenu));
		Engine.scenes.Add(("vehicle selection", VehicleSelection));
		Engine.scenes.Add(("Level Selection", LevelSelection));
	}

	/// <summary>
	/// Runs inside the scene builders, which Engine.Load calls with building set, so SetActive only
	/// records the flag here; Awake, OnEnable and Start come after the whole scene is built.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string name, Action click, GameObject parent = null)
	{
		var o = Make(name, parent);
		o.AddComponent<Button>().onClick = click;
		return o;
	}

	static GameObject Meter(string name, bool active)
	{
		var o = Make(name, active: active);
		o.AddComponent<Image>();
		return o;
	}

	static void MainMenu()
	{
		var menu = Make("menu").AddComponent<menuscript>();
		Button("play", menu.play);
		Button("exit", menu.menu_exit);
		Button("mute", menu.mute_button);
		Button("volume", menu.volume_button);
		Button("more", menu.More);
		Button("rate", menu.RateUs);
		menu.noAdsButton = Button("no ads", menu.ShowAdsRemover);
		menu.adsPanel = Make("ads panel", active: false);
		// Children of the ads panel, so they are hidden and unclickable while the panel is.
		Button("yes", menu.YesRemoveAds, menu.adsPanel);
		Button("no", menu.NoRemoveAds, menu.adsPanel);
		menu.adsSuccessful = Make("success panel", active: false);
		menu.adsFail = Make("fail panel", active: false);
	}

	static void VehicleSelection()
	{
		var selection = Make("vehicles").AddComponent<vehicle_selection>();
		// All five buttons share one handler, which tells them apart by the selected object's
		// name, the one Host sets before calling onClick; car1 to car5 match the model names under
		// the car in each level.
		for (int n = 1; n <= 5; n++) Button("car" + n, selection.get_car);
	}

	static void LevelSelection()
	{
		var levels = Make("levels").AddComponent<LevelsScript>();
		levels.Levels = new GameObject[10];
		levels.LockedLevels = new GameObject[10];
		levels.objective_panel_array = new GameObject[10];
		for (int n = 0; n < 10; n++)
		{
			// Each pass makes button "n", "lockn" and panel "objectiven" for n from 1 to 10; every
			// panel gets its own child named "ok", and Host clicks the one that is active.
			levels.Levels[n] = Button((n + 1).ToString(), levels.get_button);
			levels.LockedLevels[n] = Make("lock" + (n + 1));
			var panel = levels.objective_panel_array[n] = Make("objective" + (n + 1), tag: "objective", active: false);
			var typer = panel.AddComponent<TextTyper>();
			typer.textComp = panel.AddComponent<Text>();
			typer.script = levels;
			Button("ok", levels.ok, panel);
		}
		levels.start_button = Button("start", levels.start);
		Button("back", levels.back);
		levels.loading_panel = Make("loading", active: false);
		Make("admob", tag: "Admob").AddComponent<AdmobAds>();
	}

	/// <summary>LevelN holds ((N-1) mod 5)+1 passengers, each with a stop point, a destination and a seat.</summary>
	static void Level(int level)
	{
		// Level7 gives (7 - 1) % 5 + 1 = 2 passengers; Level5 and Level10 give 5, Level6 gives 1.
		int count = (level - 1) % 5 + 1;
		var stat = Make("game").AddComponent<GameStat>();
		stat.playerScore = Make("score");
		var car = Make("car", tag: "car");
		// The pickup trigger rides on the car under tag "abc", the tag Host's "reach abc" sends
		// OnTriggerEnter to.
		var pickup = Make("abc", car, "abc").AddComponent<collider>();
		var carCamera = Make("car camera");
		Make("passenger camera", tag: "car_cam");
		var mover = Make("move").AddComponent<move>();
		mover.goal2 = Make("walk goal").transform;
		mover.rcccam = pickup.rcccam = carCamera;
		pickup.move_scr = mover;
		pickup.map = Make("map", active: false);

		var dest = car.AddComponent<on_destination>();
		dest.script = mover;
		dest.parking = Meter("parking meter", false);
		dest.parking2 = Meter("parking meter2", false);
		dest.player_score = stat.playerScore.AddComponent<Text>();
		dest.man = new GameObject[count];
		dest.stop_point = new GameObject[count];
		dest.destination = new GameObject[count];
		dest.sitting = new GameObject[count];
		// Every part of each passenger starts inactive; index k of each array belongs to passenger
		// k + 1.
		for (int k = 0; k < count; k++)
		{
			string n = (k + 1).ToString();
			dest.man[k] = Make("man" + n, tag: "man", active: false);
			dest.man[k].AddComponent<NavMeshAgent>();
			dest.man[k].AddComponent<Animation>();
			dest.stop_point[k] = Make("stop point" + n, tag: "stop_point", active: false);
			dest.destination[k] = Make("destination" + n, tag: "destination", active: false);
			for (int m = 1; m <= 3; m++) Make("marker" + m, dest.destination[k]);
			dest.sitting[k] = Make("seat" + n, tag: "sitting", active: false);
			var seat = dest.sitting[k].AddComponent<sitting>();
			seat.scri = stat;
			seat.rccmaincam = carCamera;
			// Host's stay, leave and reach actions take a Collider from the tagged object, so each
			// of the four needs one.
			foreach (var trigger in new[] { dest.man[k], dest.stop_point[k], dest.destination[k], dest.sitting[k] })
				trigger.AddComponent<Collider>();
		}

		var damage = car.AddComponent<van_collider>();
		damage.power = Meter("damage", true);
		damage.script = stat;
		car.AddComponent<RCCCarControllerV2>();
		var models = car.AddComponent<show_car_on_level>();
		models.players = new GameObject[5];
		// Children of the car, so they are hidden whenever the car is; names match what
		// vehicle_selection saves.
		for (int n = 0; n < 5; n++) models.players[n] = Make("car" + (n + 1), car);

		stat.failed_panel = Make("failed panel", active: false);
		stat.complete_panel = Make("complete panel", active: false);
		stat.pause_panel = Make("pause panel", active: false);
		stat.timer = Make("timer");
		var clock = stat.timer.AddComponent<timerscriptt>();
		clock.timetext = stat.timer.AddComponent<Text>();
		clock.time = 300;
		clock.level_failed = stat.failed_panel;
		clock.timer = stat.timer;

		Button("pause", stat.pause);
		Button("resume", stat.resume, stat.pause_panel);
		Button("restart", stat.restart, stat.pause_panel);
		Button("home", stat.pause_home, stat.pause_panel);
		// A second "restart", under the failed panel; Host clicks only the active one.
		Button("restart", stat.restart, stat.failed_panel);
		Button("next", stat.next, stat.complete_panel);
		var handle = Make("controls").AddComponent<handleScript>();
		Button("steer", handle.steer);
		Button("acc", handle.acc);
		Button("mobile", handle.mobile);

		// The environment is a prefab: an asset outside the scene, which enviroment copies into it.
		var environment = Make("environment");
		environment.transform.position = new Vector3(40, 0, 25);
		// Out of the scene's list, the original gets no lifecycle calls and is invisible to
		// FindWithTag, Host.Find and Host's printing, while envir still holds it for copying; the
		// copy Instantiate makes joins the list as "environment(Clone)" at (40, 0, 25).
		Engine.objects.Remove(environment);
		Make("enviroment").AddComponent<enviroment>().envir = environment;
		Make("terrain");
		Make("admob", tag: "Admob").AddComponent<AdmobAds>();
	}
}
