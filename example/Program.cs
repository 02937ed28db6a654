// Plays the Unity engine's part: builds the objects each scene would hold, runs frames, delivers
// what the player does, and prints what the game's scripts did. Usage: [level 0-3]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The level comes from the first argument, or 0 without one; int.Parse throws on text that is not
// a number, and no range is checked here.
int level = args.Length > 0 ? int.Parse(args[0]) : 0;

GameObject Make(string name, string tag = "Untagged", bool active = true, GameObject parent = null)
{
	var go = new GameObject(name) { tag = tag };
	go.SetActive(active);
	go.transform.parent = parent?.transform;
	return go;
}
// Prints x and y to one decimal and drops z: (60, -40, 0) becomes (60.0, -40.0).
string At(Vector3 v) => $"({v.x:0.0}, {v.y:0.0})";

// Menu: the banner shows, the starter car unlocks, the difficulty button stores the level.
Application.LoadLevel("menu");
var menu = Make("Menu");
menu.AddComponent<AdsHandler>();
menu.AddComponent<AdBannerShower>();
menu.AddComponent<StarterCarUnlocker>();
// Scripts get Awake and Start only inside an Engine.Run frame, so this 0.02 s frame must come
// before the banner and car123 are read.
Engine.Run(0.02f);
menu.AddComponent<DifficultySaver>().Hardness(level);
Console.WriteLine($"menu: banner shown {AdsHandler.Instance.BannerShown}, car123 {PlayerPrefs.GetInt("car123")}, level {PlayerPrefs.GetInt("level")}");

// Race: one AI car laps a ring of six checkpoints; the player drives through the line.
Application.LoadLevel("game");
var game = Make("Game");
// LoadLevel destroyed the menu objects, but AdsHandler.Instance is static and still points at the
// menu's handler, which the race summary reads.
game.AddComponent<AdBannerHider>();
game.AddComponent<GameController>();
var menuController = game.AddComponent<MenuController>();
menuController.position = Make("Position").AddComponent<Text>();
menuController.WinScreen = Make("WinScreen", active: false);
menuController.LoseScreen = Make("LoseScreen", active: false);
// Checkpoint i sits at angle i × 60° on a circle of radius 60 round the origin: checkpoint 0 at
// (60, 0), checkpoint 1 at about (30, 52).
var checkpoints = Enumerable.Range(0, 6).Select(i => Make("Checkpoint" + i)).ToArray();
for (int i = 0; i < 6; i++)
	checkpoints[i].transform.position = new Vector3(60 * MathF.Cos(i * MathF.PI / 3), 60 * MathF.Sin(i * MathF.PI / 3), 0);
var line = Make("Line", "Lap");
line.transform.position = checkpoints[0].transform.position;
line.AddComponent<RacePositionTracker>().Position = 1;
var aiCar = Make("AiCar", "AiOrPlayer");
// The AI car starts 30 and the player 40 below the line, both beyond the 15-unit trigger distance.
aiCar.transform.position = new Vector3(60, -30, 0);
var agent = aiCar.AddComponent<NavMeshAgent>();
Make("Sprite", parent: aiCar).AddComponent<SpriteRenderer>();
var ai = aiCar.AddComponent<Ai>();
ai.finish = checkpoints;
var player = Make("Player", "AiOrPlayer");
player.transform.position = new Vector3(60, -40, 0);
var body = player.AddComponent<Rigidbody2D>();
var drift = player.AddComponent<CarDriftController>();
drift.acceleration = 10;
drift.steering = 2;
// Full throttle for the whole race; Horizontal is never set, so Input.GetAxis gives 0 for it.
Input.SetAxis("Vertical", 1);
foreach (var go in new[] { line, aiCar, player })
	go.AddComponent<Collider>();
// Cars within 15 units of the line: each pass sends one pair of trigger messages, not one every
// frame.
var atLine = new HashSet<GameObject>();
for (int frame = 0; frame < 20000 && !menuController.LoseScreen.activeSelf; frame++)
{
	Engine.Run(0.02f);
	// Squared distances avoid a root: 15 × 15 = 225, so a car 10 units off (100) is at the line,
	// and Add returns false while it stays.
	foreach (var car in new[] { aiCar, player })
		if ((car.transform.position - line.transform.position).sqrMagnitude > 15 * 15)
			atLine.Remove(car);
		else if (atLine.Add(car))
		{
			// Both sides get OnTriggerEnter, the car's scripts first, each passing the other's
			// collider.
			car.SendMessage("OnTriggerEnter", line.GetComponent<Collider>());
			line.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		}
}
Console.WriteLine($"race: banner shown {AdsHandler.Instance.BannerShown}, AI speed {agent.speed}, AI laps {ai.lap}, lose screen {menuController.LoseScreen.activeSelf}");
Console.WriteLine($"race: player at {At(player.transform.position)}, speed {body.velocity.magnitude:0.0}, heading {At(player.transform.up)}, \"{menuController.position.text}\"");

// Tutorial: help panel, countdowns, car warning, trigger zone, AI cars chasing, a wall, leaving.
Application.LoadLevel("tut");
Make("Terrain").AddComponent<Terrain>();
Make("PLayer", "AiOrPlayer");
var tutCars = new[] { 1, 4 }.Select(mode =>
{
	var car = Make("car" + mode, "AiOrPlayer");
	car.transform.position = new Vector3(mode * 40, 100, 0);
	car.AddComponent<NavMeshAgent>();
	car.AddComponent<Collider>();
	Make("Sprite", parent: car).AddComponent<SpriteRenderer>();
	Make("Explosion", active: false, parent: car);
	car.AddComponent<AiTut>().TargetMode = mode;
	return car;
}).ToArray();
var tutorial = Make("Tutorial").AddComponent<Tutorial>();
tutorial.CarWarningPanel = Make("CarWarningPanel", active: false);
tutorial.CountdownPanel = Make("CountdownPanel", active: false);
var countdown = tutorial.CountdownPanel.AddComponent<Text>();
var tutorial1 = Make("Tutorial1").AddComponent<Tutorial1>();
tutorial1.CountdownPanel = Make("CountdownPanel1", active: false);
var countdown1 = tutorial1.CountdownPanel.AddComponent<Text>();
var trigger = Make("TutorialTrigger").AddComponent<TutorialTrigger>();
trigger.tut = Make("TriggerPanel", active: false);
var help = Make("HelpPanel", active: false);
Engine.Run(0.02f);
tutorial.showTut(help);
Console.WriteLine($"tut: help panel {help.activeSelf}, timeScale {Time.timeScale}");
tutorial.ResumeTime();
Console.WriteLine($"tut: resumed, timeScale {Time.timeScale}");
tutorial.StartCount();
Console.WriteLine($"tut: countdown \"{countdown.text}\", timeScale {Time.timeScale}");
// Run(0.5) is 25 frames and Run(1) 50, so prints fall at 0.5, 1.5, 2.5 and 3.5 s; at timeScale 0 a
// frame adds nothing to Time.time but 0.02 to realtimeSinceStartup.
for (int second = 0; second < 4; second++)
{
	Engine.Run(second == 0 ? 0.5f : 1);
	Console.WriteLine($"tut: countdown after {second + 0.5} s: panel {tutorial.CountdownPanel.activeSelf}, \"{countdown.text}\", timeScale {Time.timeScale}");
}
tutorial.gameObject.SendMessage("OnTriggerEnter", tutCars[0].GetComponent<Collider>());
Console.WriteLine($"tut: car warning {tutorial.CarWarningPanel.activeSelf}, timeScale {Time.timeScale}");
trigger.gameObject.SendMessage("OnTriggerEnter", tutCars[1].GetComponent<Collider>());
Console.WriteLine($"tut: trigger panel {trigger.tut.activeSelf}, fstime {PlayerPrefs.GetInt("fstime")}, timeScale {Time.timeScale}");
tutorial1.StartCount();
Console.WriteLine($"tut: slow countdown \"{countdown1.text}\", timeScale {Time.timeScale}");
Engine.Run(4);
Console.WriteLine($"tut: slow countdown panel {tutorial1.CountdownPanel.activeSelf}, timeScale {Time.timeScale}");
// Run(0) rounds to zero frames, so the first line shows distances as they stand; the second
// follows 3 s of frames.
foreach (var seconds in new[] { 0, 3 })
{
	Engine.Run(seconds);
	Console.WriteLine($"tut: after {seconds} s AI cars to their targets: " + string.Join(", ", tutCars.Select(car => car.GetComponent<NavMeshAgent>().remainingDistance.ToString("0.0"))));
}
tutCars[0].SendMessage("OnCollisionEnter", new Collision(Make("Wall", "DestroyWall")));
// Find skips inactive objects, so Explosion is found only once it is activated.
Console.WriteLine($"tut: explosion shows {GameObject.Find("Explosion") != null}, car1 gone {GameObject.Find("car1") == null}");
tutorial.Done();
Console.WriteLine($"tut: done, level {Application.loadedLevelName}");
