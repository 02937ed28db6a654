using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
	static GameObject Panel()
	{
		var panel = Scene.Make("CountdownPanel", active: false);
		panel.AddComponent<Text>();
		return panel;
	}

	/// <summary>Starts a countdown and checks it shows 3, 2, 1 for a real second each while time runs at pausedScale.</summary>
	static void Countdown(Action start, GameObject panel, float pausedScale)
	{
		Engine.Run(0.02f);
		start();
		foreach (var shown in new[] { "3", "2", "1" })
		{
			// Samples fall 0.5, 1.5 and 2.5 s after the start, while 3, 2 and 1 show.
			Engine.Run(shown == "3" ? 0.5f : 1);
			Assert.Equal(shown, panel.GetComponent<Text>().text);
			Assert.True(panel.activeSelf);
			Assert.Equal(pausedScale, Time.timeScale);
		}
		// At 3.5 s the panel is hidden and time runs again.
		Engine.Run(1);
		Assert.False(panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CountdownRunsOnRealTimeWhilePaused()
	{
		Scene.Load("tut");
		var tutorial = Scene.Make("Tutorial").AddComponent<Tutorial>();
		tutorial.CountdownPanel = Panel();
		Countdown(tutorial.StartCount, tutorial.CountdownPanel, 0);
	}

	[Fact]
	public void SlowMotionCountdownRunsAtATenth()
	{
		Scene.Load("tut");
		var tutorial = Scene.Make("Tutorial1").AddComponent<Tutorial1>();
		tutorial.CountdownPanel = Panel();
		// At 0.1 each frame adds only 0.002 to Time.time.
		Countdown(tutorial.StartCount, tutorial.CountdownPanel, 0.1f);
	}

	[Fact]
	public void TutorialPausesWarnsOnceAboutCarsAndLoadsLevels()
	{
		Scene.Load("tut");
		var tutorial = Scene.Make("Tutorial").AddComponent<Tutorial>();
		var warning = tutorial.CarWarningPanel = Scene.Make("CarWarningPanel", active: false);
		var help = Scene.Make("Help", active: false);
		tutorial.showTut(help);
		Assert.True(help.activeSelf);
		Assert.Equal(0, Time.timeScale);
		tutorial.ResumeTime();
		Assert.Equal(1, Time.timeScale);

		// Every collider from Touch is Untagged, so only the name tells the wall from the red car.
		void Touch(string name) => tutorial.gameObject.SendMessage("OnTriggerEnter", Scene.Make(name).AddComponent<Collider>());
		Touch("Wall");
		Assert.False(warning.activeSelf);
		Touch("redcar");
		Assert.True(warning.activeSelf);
		Assert.Equal(0, Time.timeScale);
		warning.SetActive(false);
		tutorial.ResumeTime();
		// A second red car neither warns nor pauses: the warning comes once.
		Touch("redcar");
		Assert.False(warning.activeSelf);
		Assert.Equal(1, Time.timeScale);

		tutorial.Done();
		Assert.Equal("game", Application.loadedLevelName);
		tutorial.restart();
		Assert.Equal("tut", Application.loadedLevelName);
	}

	[Fact]
	public void TriggerZoneStoresFirstTimeShowsItsPanelAndPauses()
	{
		Scene.Load("tut");
		PlayerPrefs.SetInt("fstime", 0);
		var trigger = Scene.Make("Trigger").AddComponent<TutorialTrigger>();
		trigger.tut = Scene.Make("Panel", active: false);
		trigger.gameObject.SendMessage("OnTriggerEnter", Scene.Make("PLayer").AddComponent<Collider>());
		Assert.Equal(1, PlayerPrefs.GetInt("fstime"));
		Assert.True(trigger.tut.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	static GameObject TutCar(string name, int mode, float x)
	{
		var car = Scene.Make(name, "AiOrPlayer");
		car.transform.position = new Vector3(x, 0, 0);
		car.AddComponent<NavMeshAgent>();
		Scene.Make("Sprite", parent: car).AddComponent<SpriteRenderer>();
		Scene.Make("Explosion", active: false, parent: car);
		car.AddComponent<AiTut>().TargetMode = mode;
		return car;
	}

	[Fact]
	public void TutorialAiChasesByModeAndExplodesOnDestroyTags()
	{
		Scene.Load("tut");
		Scene.Make("Terrain").AddComponent<Terrain>();
		Scene.Make("PLayer", "AiOrPlayer");
		var nearest = TutCar("car1", 1, 100);
		var player = TutCar("car4", 4, 150);
		var roaming = TutCar("car5", 5, 300);
		Engine.Run(0.02f);
		// PLayer and Terrain sit at the origin: car1's target lies 50 away, as far as car4 at x
		// 150, and car4's lies 150 away, as far as the origin.
		Assert.Equal(50, nearest.GetComponent<NavMeshAgent>().remainingDistance, 3);
		Assert.Equal(150, player.GetComponent<NavMeshAgent>().remainingDistance, 3);
		Engine.Run(1);
		// The mode 5 car at x 300 has not moved after 1 s.
		Assert.Equal(300, roaming.transform.position.x);

		nearest.SendMessage("OnCollisionEnter", new Collision(Scene.Make("Wall", "DestroyWall")));
		var explosion = GameObject.Find("Explosion");
		// Find skips inactive objects, so the explosion has been activated and detached from the
		// car, which is gone.
		Assert.Null(explosion.transform.parent);
		Assert.Null(GameObject.Find("car1"));

		// The same crash in another level leaves the car in place, and no explosion shows.
		Scene.Load("Game1Level");
		var car = TutCar("car1", 1, 0);
		car.SendMessage("OnCollisionEnter", new Collision(Scene.Make("Wall", "DestroyWall")));
		Assert.NotNull(GameObject.Find("car1"));
		Assert.Null(GameObject.Find("Explosion"));

		Scene.Load("tut");
		Scene.Make("Terrain").AddComponent<Terrain>();
		var lone = TutCar("car2", 2, 0);
		Engine.Run(0.02f);
		lone.tag = "Untagged";
		Engine.Run(7);
		// The stub reports 0 both at the destination and with none set.
		Assert.Equal(0, lone.GetComponent<NavMeshAgent>().remainingDistance);
	}
}
