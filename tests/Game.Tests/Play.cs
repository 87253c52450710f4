using System;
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

	protected static int Said(string line) { return Engine.log.FindAll(l => l == line).Count; }
}
