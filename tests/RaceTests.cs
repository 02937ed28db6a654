using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	MenuController menu;
	GameObject[] checkpoints;

	/// <summary>The race scene without cars: its controllers and six checkpoints in a ring.</summary>
	GameController Race(int level)
	{
		Scene.Load("game");
		PlayerPrefs.SetInt("level", level);
		var game = Scene.Make("Game");
		menu = game.AddComponent<MenuController>();
		menu.position = Scene.Make("Position").AddComponent<Text>();
		menu.LoseScreen = Scene.Make("LoseScreen", active: false);
		checkpoints = Enumerable.Range(0, 6).Select(i => Scene.Make("Checkpoint" + i)).ToArray();
		for (int i = 0; i < 6; i++)
			checkpoints[i].transform.position = new Vector3(60 * MathF.Cos(i * MathF.PI / 3), 60 * MathF.Sin(i * MathF.PI / 3), 0);
		return game.AddComponent<GameController>();
	}

	Ai AiCar()
	{
		var car = Scene.Make("AiCar", "AiOrPlayer");
		car.AddComponent<NavMeshAgent>();
		Scene.Make("Sprite", parent: car).AddComponent<SpriteRenderer>();
		var ai = car.AddComponent<Ai>();
		ai.finish = checkpoints;
		Engine.Run(0.02f);
		return ai;
	}

	[Theory]
	[InlineData(0, 18, 29, 41, 55)]
	[InlineData(1, 18, 37, 41, 60)]
	[InlineData(2, 29, 34, 49, 68)]
	[InlineData(7, 17, 44, 41, 60)]
	public void AiAgentIsTunedByTheStoredLevel(int level, int minSpeed, int maxSpeed, float minAcceleration, float maxAcceleration)
	{
		Race(level);
		var agent = AiCar().GetComponent<NavMeshAgent>();
		Assert.InRange(agent.speed, minSpeed, maxSpeed);
		Assert.InRange(agent.angularSpeed, 190, 239);
		// The acceleration bounds grow with the drawn speed: at level 0 a speed of 20 allows 41 +
		// 3 = 44 up to 55 + 3 = 58.
		Assert.InRange(agent.acceleration, minAcceleration + 0.15f * agent.speed, maxAcceleration + 0.15f * agent.speed);
	}

	[Fact]
	public void AiWaitsForGoThenDrivesTheCheckpointsInTurn()
	{
		var gc = Race(0);
		Engine.Run(0.02f);
		// GameController's Start sets Go in the first frame, so it is cleared only after that
		// frame.
		gc.Go = false;
		var car = AiCar().transform;
		Engine.Run(1);
		Assert.Equal(0, car.position.sqrMagnitude);

		gc.Go = true;
		// Starting at -1 lets Last() work before any checkpoint; a checkpoint within 16 units is
		// added only when it differs from the last, so eight entries mean the ring and back to 0.
		var reached = new[] { -1 }.ToList();
		for (int frame = 0; frame < 2000 && reached.Count < 8; frame++)
		{
			Engine.Run(0.02f);
			int near = Array.FindIndex(checkpoints, c => (c.transform.position - car.position).sqrMagnitude < 16 * 16);
			if (near >= 0 && near != reached.Last())
				reached.Add(near);
		}
		Assert.Equal(new[] { -1, 0, 1, 2, 3, 4, 5, 0 }, reached);
	}

	[Fact]
	public void AiCountsLapTriggersAndLosesFromLapFour()
	{
		Race(0);
		var ai = AiCar();
		var line = Scene.Make("Line", "Lap").AddComponent<Collider>();
		var wall = Scene.Make("Wall", "Wall").AddComponent<Collider>();
		ai.gameObject.SendMessage("OnTriggerEnter", wall);
		for (int lap = 1; lap <= 3; lap++)
			ai.gameObject.SendMessage("OnTriggerEnter", line);
		Engine.Run(0.02f);
		Assert.Equal(3, ai.lap);
		Assert.False(menu.LoseScreen.activeSelf);
		ai.gameObject.SendMessage("OnTriggerEnter", line);
		Engine.Run(0.02f);
		Assert.True(menu.LoseScreen.activeSelf);
	}

	[Fact]
	public void PositionCountsCarsShowsThePlayersAndRestartsAfterTwelve()
	{
		Race(0);
		var tracker = Scene.Make("Line", "Lap").AddComponent<RacePositionTracker>();
		tracker.Position = 1;
		void Enter(string name, string tag = "AiOrPlayer") => tracker.gameObject.SendMessage("OnTriggerEnter", Scene.Make(name, tag).AddComponent<Collider>());
		Enter("AiCar");
		Enter("Wall", "Wall");
		Assert.Equal(2, tracker.Position);
		Enter("Player");
		Assert.Equal("Position 2/12", menu.position.text);
		Assert.Equal(2, tracker.Position);
		// Ten more AI cars and a frame bring Position back to 1, the restart after twelve in the
		// test's name.
		for (int car = 0; car < 10; car++)
			Enter("AiCar");
		Engine.Run(0.02f);
		Assert.Equal(1, tracker.Position);
	}

	[Fact]
	public void PlayerCarAcceleratesSteersByDirectionAndDampsSideways()
	{
		Scene.Load("game");
		var car = Scene.Make("Player", "AiOrPlayer");
		var body = car.AddComponent<Rigidbody2D>();
		var drift = car.AddComponent<CarDriftController>();
		drift.acceleration = 10;
		drift.steering = 2;
		// Each drive resets velocity and rotation so runs do not carry over, and returns the
		// rotation reached.
		float Drive(float vertical, float horizontal, Vector2 velocity, float seconds)
		{
			Input.SetAxis("Vertical", vertical);
			Input.SetAxis("Horizontal", horizontal);
			body.velocity = velocity;
			body.rotation = 0;
			Engine.Run(seconds);
			return body.rotation;
		}
		Drive(1, 0, new Vector2(), 1);
		// Acceleration 10 for 50 frames of 0.02 s on the stub's unit-mass body gives about 10
		// along y.
		Assert.InRange(body.velocity.y, 9, 11);
		Assert.InRange(body.velocity.x, -0.01f, 0.01f);
		// The same Horizontal input turns the body opposite ways when rolling forward or backward.
		Assert.True(Drive(0, 1, new Vector2(0, 5), 0.1f) < 0);
		Assert.True(Drive(0, 1, new Vector2(0, -5), 0.1f) > 0);
		Drive(0, 0, new Vector2(5, 0), 0.5f);
		Assert.InRange(body.velocity.x, -0.1f, 0.1f);
	}
}
