using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and a game whose statics are as at a new start, loads
// Loading as a person starts the game, and gives input through the player's commands.
public abstract class Play
{
	protected Play()
	{
		Start();
	}

	protected static void Start()
	{
		Engine.Reset();
		foreach (Type type in typeof(GlobalVariables).Assembly.GetTypes())
		{
			if (!typeof(MonoBehaviour).IsAssignableFrom(type)) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
		Scenes.Register();
		Engine.Load(0);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Do(command);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static CarMovement Car { get { return Get<CarMovement>("PlayerCar"); } }

	protected static float Z { get { return Find("PlayerCar").transform.position.z; } }

	// From the menu straight into a run whose countdown has just ended.
	protected static void Run(bool tutorialDone = true)
	{
		if (tutorialDone) PlayerPrefs.SetInt("Tutorial", 1);
		Do("wait 7", "click PlayButton", "wait 3.2");
	}

	// A run that hits nothing, for the jobs that need a long drive.
	protected static void Cruise()
	{
		Run();
		Get<BoxCollider>("PlayerCar").enabled = false;
	}

	// A tap on the side of the screen that x lies on.
	protected static string Toward(float x) { return x < 0 ? "tap 0.2" : "tap 0.8"; }

	// From the middle lane into the obstacle of the first sequence ahead.
	protected static void HitObstacle()
	{
		float x = Find("Obstacle").transform.position.x;
		if (x != 0) Do(Toward(x));
		Do("wait 4");
	}

	// A player who takes no battery: before each row of obstacles and batteries the car moves to
	// the lane that the row leaves empty.
	protected static void DriveEmptyLanes(float seconds)
	{
		float end = Time.time + seconds;
		while (Time.time < end)
		{
			var row = new List<GameObject>(GameObject.FindGameObjectsWithTag("Obstacle"));
			row.AddRange(GameObject.FindGameObjectsWithTag("Collectable"));
			row.RemoveAll(go => go.transform.position.z < Z - 2.5f);
			float next = row.Min(go => go.transform.position.z);
			int lane = -1;
			while (row.Exists(go => go.transform.position.z == next && go.transform.position.x == lane * 2.5f)) lane++;
			Do(lane == Car.lane ? "wait 0.1" : Toward(lane - Car.lane));
		}
	}

	protected static int Said(string line) { return Engine.log.FindAll(l => l == line).Count; }
}
