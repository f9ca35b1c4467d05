/*
 * Drives the game's scripts end to end through Host's text actions and checks the scene name,
 * which objects are shown, texts, fills, PlayerPrefs and what the ad and store code print. The
 * constructor sends the console to a StringWriter and resets the engine, PlayerPrefs, the store
 * flag and both static ad counters, so every test starts alike; tests run one at a time because
 * all of that state is static. Host.Start picks a scene by build index, 1 to 10 being the levels,
 * and registers the scene list again. Said drains the captured output, so a check sees only what
 * the steps since its last call printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the rules they rest on. Each starts from a clean
/// state and acts through the example's actions; the console holds what the stand-ins print.
/// </summary>
public class JobTests
{
	readonly StringWriter console = new();

	public JobTests()
	{
		Console.SetOut(console);
		Engine.Reset();
		GameStat.adsCounter = 0;
		LevelsScript.adsCounter = 0;
	}

	/// <summary>
	/// Build indices after splash and the ten levels, in the order Scenes.Register adds them.
	/// </summary>
	const int MainMenu = 11, VehicleSelection = 12, LevelSelection = 13;

	static void Play(params string[] actions)
	{
		foreach (var action in actions) Host.Run(action);
	}

	/// <summary>
	/// 400 frames of stay is 8 s at 0.02 s a frame, the stay after which the pick-up test sees the
	/// passenger walk; Level1 has one passenger, so one call completes it.
	/// </summary>
	static void Deliver() => Play("stay stop_point 400", "reach abc", "stay destination 400", "reach sitting");

	static string Scene => Application.loadedLevelName;
	/// <summary>
	/// Host.Find prefers an active object, so names used twice, like "restart" and "ok", resolve to
	/// the visible one.
	/// </summary>
	static bool Shown(string name) => Host.Find(name).activeInHierarchy;
	static string Text(string name) => Host.Find(name).GetComponent<Text>().text;
	static float Fill(string name) => Host.Find(name).GetComponent<Image>().fillAmount;

	/// <summary>What was printed since the last call.</summary>
	string Said()
	{
		string text = console.ToString();
		console.GetStringBuilder().Clear();
		return text;
	}

	[Fact]
	public void Splash_loads_the_main_menu_after_three_seconds()
	{
		Host.Start();
		// 2.9 s rounds to 145 frames and 0.1 s to 5 more, so the load falls after frame 145 and by
		// frame 150, at 3 s.
		Play("wait 2.9");
		Assert.Equal("splash", Scene);
		Play("wait 0.1");
		Assert.Equal("Main menu", Scene);
	}

	[Fact]
	public void Play_opens_vehicle_selection_at_normal_speed()
	{
		Host.Start(MainMenu);
		// Set to 0 first, so the check shows that the click sets it back to 1.
		Time.timeScale = 0;
		Play("click play");
		Assert.Equal("vehicle selection", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Exit_and_escape_quit()
	{
		Host.Start(MainMenu);
		Play("click exit");
		Assert.True(Engine.quit);
		// Host.Start doesn't clear quit, so it is put back by hand before each further check.
		Engine.quit = false;
		Play("key Escape");
		Assert.True(Engine.quit);
		Engine.quit = false;
		Host.Start(LevelSelection);
		Play("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Mute_and_volume_set_the_sound_and_a_level_mutes()
	{
		Host.Start(MainMenu);
		Play("click mute");
		Assert.Equal(0, AudioListener.volume);
		Play("click volume");
		Assert.Equal(1, AudioListener.volume);
		// Volume is still 1 from the volume click, so the 0 here comes from loading Level1.
		Host.Start(1);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void More_and_rate_open_the_developer_and_store_pages()
	{
		Host.Start(MainMenu);
		Play("click more", "click rate");
		string said = Said();
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", said);
		Assert.Contains("open https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, said);
	}

	[Fact]
	public void Remove_ads_fails_unpaid_and_hides_the_button_when_paid()
	{
		Host.Start(MainMenu);
		Assert.True(Shown("no ads"));
		Play("click no ads");
		Assert.True(Shown("ads panel"));
		Play("click no");
		Assert.False(Shown("ads panel"));
		Play("click no ads", "click yes");
		Assert.True(Shown("fail panel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAds"));

		Store.paid = true;
		Play("click yes");
		Assert.True(Shown("success panel"));
		Assert.False(Shown("fail panel"));
		Assert.False(Shown("no ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAds"));
	}

	static bool[] Models() => Enumerable.Range(1, 5).Select(n => Shown("car" + n)).ToArray();

	[Fact]
	public void A_chosen_car_is_saved_and_the_only_model_shown_in_a_level()
	{
		Host.Start(VehicleSelection);
		Play("click car3");
		Assert.Equal("car3", PlayerPrefs.GetString("player"));
		Assert.Equal("Level Selection", Scene);
		Host.Start(1);
		Assert.Equal(new[] { false, false, true, false, false }, Models());
	}

	[Fact]
	public void With_no_car_saved_every_model_stays_as_placed()
	{
		Host.Start(1);
		Assert.All(Models(), Assert.True);
	}

	[Fact]
	public void Levels_open_up_to_Levelslocked_plus_one_and_start_waits_for_a_pick()
	{
		// With 2 saved, levels 1 to 3 (n <= 2 + 1) are open and 4 to 10 stay locked.
		PlayerPrefs.SetInt("Levelslocked", 2);
		Host.Start(LevelSelection);
		for (int n = 1; n <= 10; n++)
		{
			Assert.Equal(n <= 3, Host.Find(n.ToString()).GetComponent<Button>().interactable);
			Assert.Equal(n > 3, Shown("lock" + n));
		}
		Assert.False(Host.Find("start").GetComponent<Button>().interactable);
		// Level 4's button is not interactable, so Host refuses the click and its objective stays
		// hidden.
		Play("click 4");
		Assert.False(Shown("objective4"));
		Play("click 3");
		Assert.True(Host.Find("start").GetComponent<Button>().interactable);
	}

	[Fact]
	public void A_picked_level_types_its_objective_and_hides_the_one_before()
	{
		PlayerPrefs.SetInt("Levelslocked", 1);
		Host.Start(LevelSelection);
		Play("click 1");
		Assert.Equal("P", Text("objective1"));
		// 7 s is 350 frames, enough for the whole second objective to be typed.
		Play("click 2", "wait 7");
		Assert.False(Shown("objective1"));
		Assert.Equal(" Pick two Passenger from their place and drop it to their destination Place via following the map.", Text("objective2"));

		// An extra scene at index 14, built by hand with a detached LevelsScript, runs the typer
		// outside Level Selection; it is loaded through Engine.Load directly, so Host prints
		// nothing, and the next Host.Start registers the list again without it.
		Engine.scenes.Add(("Level11", () =>
		{
			var panel = new GameObject("panel");
			panel.AddComponent<Text>();
			panel.AddComponent<TextTyper>().script = new LevelsScript();
		}));
		Engine.Load(Engine.scenes.Count - 1);
		Play("wait 4");
		Assert.Equal("shoot 2 stick man running in the streets in a limmited time", Text("panel"));
	}

	[Fact]
	public void Start_or_ok_shows_loading_and_loads_the_level()
	{
		Host.Start(LevelSelection);
		// Kept from before the click, because loading replaces Engine.objects and Host.Find then
		// searches only Level1.
		var loading = Host.Find("loading");
		Play("click 1", "click start");
		Assert.True(loading.activeSelf);
		Assert.Equal("Level1", Scene);

		Host.Start(LevelSelection);
		var panel = Host.Find("objective1");
		Play("click 1", "click ok");
		Assert.False(panel.activeSelf);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void Back_shows_the_next_ad_of_its_own_rotation_and_loads_vehicle_selection()
	{
		// GameStat's counter is set ahead, yet back still shows the first ad, so Level Selection
		// keeps a rotation of its own.
		GameStat.adsCounter = 1;
		Host.Start(LevelSelection);
		Play("click back");
		Assert.Contains("Unity Ads", Said());
		Assert.Equal("vehicle selection", Scene);
	}

	[Fact]
	public void Controls_set_the_three_flags_at_normal_speed()
	{
		Host.Start(1);
		var car = GameObject.FindWithTag("car").GetComponent<RCCCarControllerV2>();
		// Each tuple is steeringWheelControl, useAccelerometerForSteer and mobileController after
		// that button.
		foreach (var (button, flags) in new[] { ("steer", (true, false, true)), ("acc", (false, true, true)), ("mobile", (false, false, true)) })
		{
			Time.timeScale = 0;
			Play("click " + button);
			Assert.Equal(flags, (car.steeringWheelControl, car.useAccelerometerForSteer, car.mobileController));
			Assert.Equal(1, Time.timeScale);
		}
	}

	/// <summary>
	/// True only when all three markers are active themselves, whatever the destination's own
	/// state.
	/// </summary>
	static bool Markers(string destination) =>
		Enumerable.Range(0, 3).All(n => Host.Find(destination).transform.GetChild(n).gameObject.activeSelf);

	[Fact]
	public void Pick_up_fills_the_meter_keeps_progress_on_leaving_and_seats_the_passenger()
	{
		Host.Start(1);
		Play("stay stop_point 100");
		Assert.True(Shown("parking meter"));
		// 100 frames give 0.3125, that is 0.003125 a frame.
		Assert.Equal(0.3125, Fill("parking meter"), 0.0001);
		Play("leave stop_point");
		Assert.False(Shown("parking meter"));
		// Leaving kept the earlier 100 frames: after 100 + 299 = 399 frames the passenger isn't
		// walking yet, and the 400th, 8 s in all, starts the walk.
		Play("stay stop_point 299");
		var man = Host.Find("man1");
		Assert.False(man.GetComponent<Animation>().IsPlaying("walk"));
		Play("stay stop_point 1");
		Assert.True(man.GetComponent<Animation>().IsPlaying("walk"));
		Assert.True(Shown("passenger camera"));
		Assert.False(Shown("car camera"));

		Play("reach abc");
		Assert.False(man.activeSelf);
		Assert.Same(Host.Find("car").transform, man.transform.parent);
		Assert.False(Shown("stop point1"));
		Assert.True(Markers("destination1"));
		Assert.True(Shown("map"));
		Assert.True(Shown("car camera"));
		Assert.False(Shown("passenger camera"));
	}

	[Fact]
	public void Drop_off_scores_500_and_sets_up_the_next_passenger()
	{
		// Level2 holds two passengers, so delivering the first sets up the second.
		Host.Start(2);
		Play("stay stop_point 400", "reach abc", "stay destination 400");
		var man = Host.Find("man1");
		Assert.True(man.activeSelf);
		Assert.Null(man.transform.parent);
		Assert.True(Shown("passenger camera"));

		Play("reach sitting");
		Assert.Equal("500", Text("score"));
		Assert.False(man.activeSelf);
		Assert.False(Shown("stop point1"));
		Assert.False(Shown("destination1"));
		Assert.False(Shown("seat1"));
		Assert.True(Shown("man2"));
		Assert.True(Shown("stop point2"));
		Assert.True(Shown("seat2"));
		Assert.True(Shown("destination2"));
		Assert.False(Markers("destination2"));
		Assert.True(Shown("car camera"));
		Play("stay stop_point 400");
		Assert.True(Shown("passenger camera"));
		Play("reach abc");
		Assert.False(Shown("man2"));
	}

	[Fact]
	public void The_last_passenger_completes_the_level()
	{
		Host.Start(1);
		Deliver();
		Assert.True(Shown("complete panel"));
		Assert.False(Shown("timer"));
		Assert.False(Shown("score"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Levelslocked"));
	}

	[Fact]
	public void Levelslocked_only_rises_and_never_by_Level10()
	{
		PlayerPrefs.SetInt("Levelslocked", 3);
		Host.Start(1);
		Deliver();
		Assert.Equal(3, PlayerPrefs.GetInt("Levelslocked"));
		Host.Start(10);
		// Level10 holds five passengers, so five deliveries complete it.
		for (int n = 0; n < 5; n++) Deliver();
		Assert.True(Shown("complete panel"));
		Assert.Equal(3, PlayerPrefs.GetInt("Levelslocked"));
	}

	[Fact]
	public void The_timer_counts_down_and_fails_the_level_at_zero()
	{
		Host.Start(1);
		// 75 frames of the 300-second clock show 04:58; 299 s more takes it past zero.
		Play("wait 1.5");
		Assert.Equal("04:58", Text("timer"));
		Play("wait 299");
		Assert.True(Shown("failed panel"));
		Assert.False(Shown("timer"));
	}

	[Fact]
	public void Hits_take_an_eighth_each_but_not_triggers_or_terrain_and_the_eighth_fails()
	{
		Host.Start(1);
		// None of these three hits changes the meter; each of the seven hits on the environment
		// copy then takes an eighth, leaving 1 - 7/8 = 0.125.
		Play("hit stop point1", "hit destination1", "hit terrain");
		Assert.Equal(1, Fill("damage"));
		for (int n = 1; n <= 7; n++) Play("hit environment(Clone)");
		Assert.Equal(0.125f, Fill("damage"));
		Assert.False(Shown("failed panel"));
		Play("hit environment(Clone)");
		Assert.True(Shown("failed panel"));
		Assert.False(Shown("timer"));
	}

	[Fact]
	public void Pause_stops_time_and_resume_brings_the_timer_and_score_back()
	{
		Host.Start(1);
		Play("click pause");
		Assert.True(Shown("pause panel"));
		Assert.False(Shown("timer"));
		Assert.False(Shown("score"));
		Assert.Equal(0, Time.timeScale);
		// While paused, timeScale 0 makes deltaTime 0, so the clock advances only after resume and
		// shows the same 04:58 as 1.5 s on a fresh start.
		Play("click resume", "wait 1.5");
		Assert.False(Shown("pause panel"));
		Assert.True(Shown("score"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("04:58", Text("timer"));
	}

	[Fact]
	public void Restart_home_and_next_leave_after_the_next_ad()
	{
		Host.Start(1);
		Play("click pause", "click restart");
		Assert.Equal("Level Selection", Scene);
		Assert.Contains("Unity Ads", Said());
		Host.Start(1);
		Play("click pause", "click home");
		Assert.Equal("Main menu", Scene);
		Assert.Contains("AdMob", Said());
		Host.Start(1);
		Deliver();
		Play("click next");
		Assert.Equal("Level Selection", Scene);
		Assert.Contains("Chartboost", Said());
	}

	[Fact]
	public void The_ad_rotation_wraps_after_Chartboost_which_caches_when_it_has_none()
	{
		// Six exits per scene run each rotation twice: the first Chartboost turn finds nothing
		// cached and caches, the second shows it. Neither the counters nor the cache are cleared
		// by Host.Start, which is what lets the rotation advance between scenes.
		var ads = new[] { "Unity Ads", "AdMob", "Chartboost: interstitial cached", "Unity Ads", "AdMob", "Chartboost: interstitial shown" };
		foreach (var (scene, exit) in new[] { (1, new[] { "click pause", "click restart" }), (LevelSelection, new[] { "click back" }) })
			foreach (var ad in ads)
			{
				Host.Start(scene);
				// Drops what loading the scene printed, so only the exit's output is checked.
				Said();
				Play(exit);
				Assert.Contains(ad, Said());
			}
	}

	[Fact]
	public void A_level_spawns_a_copy_of_its_environment_in_place()
	{
		Host.Start(1);
		// Instantiate names the copy after the original with "(Clone)" added.
		var copy = Host.Find("environment(Clone)");
		Assert.True(copy.activeSelf);
		Assert.Equal(new Vector3(40, 0, 25), copy.transform.position);
	}
}
