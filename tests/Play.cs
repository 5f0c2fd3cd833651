using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes afresh and runs their frames, as the host does.
/// </summary>
static class Play
{
	/// <summary>
	/// A fresh player (tutorial 1 played unless said) and fresh input, then the scene's first frame.
	/// </summary>
	public static void Start (string scene, bool tutorialPlayed = true)
	{
		PlayerPrefs.DeleteAll();
		PreferenceManager.setHasTutorialPlayed(1, tutorialPlayed);
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		SystemInfo.deviceType = DeviceType.Desktop;
		Time.timeScale = 1f;
		Constant.isGamePaused = Constant.shouldIncreaseSpeed = Constant.shouldDoubleScore = false;
		Constant.totalKilledEnemiesCount = 0;
		Scenes.Register();
		Load(scene);
	}

	public static void Load (string scene)
	{
		Application.LoadLevel(scene);
		Runner.Step(0.02f);
	}

	public static void Run (float seconds)
	{
		for (float run = 0f; run < seconds - 0.001f; run += 0.02f)
			Runner.Step(0.02f);
	}

	public static T Find<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Log (Action action)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	/// <summary>
	/// Runs until the spawner has put a car on the road and set its stats.
	/// </summary>
	public static CarBO SpawnedCar ()
	{
		var spawner = Find<EnemySpawnerScriptCSS>("EnemySpawner");
		while (spawner.enemyLists[0].Count + spawner.enemyLists[1].Count == 0)
			Runner.Step(0.02f);
		Runner.Step(0.02f);
		return (spawner.enemyLists[0].Count > 0 ? spawner.enemyLists[0] : spawner.enemyLists[1])[0].GetComponent<CarBO>();
	}
}
